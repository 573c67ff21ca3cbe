#!/usr/bin/env python3
"""Stand-in for the serial Modbus device: a Modbus RTU slave with id 1 on a pseudo-terminal.

Usage: modbus_slave.py PATH. It makes PATH a symlink to the pty's device, prints PATH, and
serves 65536 holding registers, all 0 at start, with functions 3, 6 and 16 until it is stopped.
"""
import os
import select
import struct
import sys
import tty

SLAVE_ID = 1
registers = [0] * 65536


def crc(data):
    value = 0xFFFF
    for byte in data:
        value ^= byte
        for _ in range(8):
            value = (value >> 1) ^ 0xA001 if value & 1 else value >> 1
    return struct.pack("<H", value)


def answer(request):
    """Returns the reply PDU for a request PDU (function code and data)."""
    function, data = request[0], request[1:]
    if function in (3, 6, 16) and len(data) >= 4:
        address, count = struct.unpack(">HH", data[:4])  # for function 6, count is the value
        if function == 6 and len(data) == 4:
            registers[address] = count
            return request
        if function == 3 and len(data) == 4 or function == 16 and len(data) == 5 + 2 * count and data[4] == 2 * count:
            if not 1 <= count <= (125 if function == 3 else 123):
                return bytes([function | 0x80, 3])
            if address + count > len(registers):
                return bytes([function | 0x80, 2])
            if function == 3:
                return bytes([3, 2 * count]) + struct.pack(">%dH" % count, *registers[address:address + count])
            registers[address:address + count] = struct.unpack(">%dH" % count, data[5:])
            return request[:5]
        return bytes([function | 0x80, 3])
    return bytes([function | 0x80, 1])


def main():
    path = sys.argv[1]
    master, slave = os.openpty()
    tty.setraw(slave)
    if os.path.lexists(path):
        os.remove(path)
    os.symlink(os.ttyname(slave), path)
    print(path, flush=True)
    while True:
        # An RTU frame ends with a silence on the line.
        frame = os.read(master, 512)
        while select.select([master], [], [], 0.05)[0]:
            frame += os.read(master, 512)
        if len(frame) < 4 or frame[0] != SLAVE_ID or crc(frame[:-2]) != frame[-2:]:
            continue
        reply = bytes([SLAVE_ID]) + answer(frame[1:-2])
        os.write(master, reply + crc(reply))


if __name__ == "__main__":
    main()
