// Stand-in for the NModbus and NModbus.Serial packages, which the NuGet registry here does not serve:
// a small Modbus RTU master over System.IO.Ports.SerialPort with only the members frmMain calls.
using System.IO.Ports;

namespace NModbus
{
    public interface IModbusMaster
    {
        ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints);
        void WriteSingleRegister(byte slaveAddress, ushort registerAddress, ushort value);
        void WriteMultipleRegisters(byte slaveAddress, ushort startAddress, ushort[] data);
    }

    public class ModbusFactory
    {
    }

    internal class RtuMaster : IModbusMaster
    {
        private readonly SerialPort _port;

        public RtuMaster(SerialPort port)
        {
            _port = port;
        }

        /// <summary>
        /// This stub accepts any numberOfPoints, unlike NModbus, which throws an ArgumentException
        /// for a count outside 1 to 125.
        /// </summary>
        public ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            // Reply: slave, function, byte count, the registers, CRC.
            byte[] reply = Request(slaveAddress, 3, 5 + 2 * numberOfPoints,
                Word(startAddress), Word(numberOfPoints));
            if (reply[2] != 2 * numberOfPoints)
                throw new IOException($"Modbus reply holds {reply[2]} bytes, not {2 * numberOfPoints}.");
            var registers = new ushort[numberOfPoints];
            for (int i = 0; i < numberOfPoints; i++)
                registers[i] = (ushort)(reply[3 + 2 * i] << 8 | reply[4 + 2 * i]);
            return registers;
        }

        public void WriteSingleRegister(byte slaveAddress, ushort registerAddress, ushort value)
        {
            Request(slaveAddress, 6, 8, Word(registerAddress), Word(value));
        }

        public void WriteMultipleRegisters(byte slaveAddress, ushort startAddress, ushort[] data)
        {
            var words = new List<byte[]> { Word(startAddress), Word((ushort)data.Length), new[] { (byte)(2 * data.Length) } };
            words.AddRange(data.Select(Word));
            Request(slaveAddress, 16, 8, words.ToArray());
        }

        private static byte[] Word(ushort value) => new[] { (byte)(value >> 8), (byte)value };

        // Sends one request frame and returns the whole reply frame of the given length, checked.
        private byte[] Request(byte slaveAddress, byte function, int replyLength, params byte[][] data)
        {
            // Each request is sent once with no retry, unlike NModbus, whose transport retries a
            // failed or timed-out request.
            var frame = new List<byte> { slaveAddress, function };
            foreach (byte[] part in data)
                frame.AddRange(part);
            frame.AddRange(Word(Crc(frame, frame.Count)).Reverse());
            // A reply that came after an earlier request timed out is not this request's reply.
            _port.DiscardInBuffer();
            _port.Write(frame.ToArray(), 0, frame.Count);

            var reply = new byte[Math.Max(replyLength, 5)];
            ReadExactly(reply, 0, 2);
            bool exception = reply[1] == (function | 0x80);
            int length = exception ? 5 : replyLength;
            ReadExactly(reply, 2, length - 2);
            if (Crc(reply, length - 2) != (reply[length - 1] << 8 | reply[length - 2]))
                throw new IOException("Modbus reply has a wrong CRC.");
            if (reply[0] != slaveAddress || (!exception && reply[1] != function))
                throw new IOException($"Modbus reply is from slave {reply[0]} with function {reply[1]}, not slave {slaveAddress} with function {function}.");
            // An exception reply becomes an IOException in this stub, unlike NModbus, which throws
            // its SlaveException carrying the exception code.
            if (exception)
                throw new IOException($"Modbus slave {slaveAddress} answered function {function} with exception code {reply[2]}.");
            return reply;
        }

        private void ReadExactly(byte[] buffer, int offset, int count)
        {
            while (count > 0)
            {
                int read = _port.Read(buffer, offset, count);
                offset += read;
                count -= read;
            }
        }

        // CRC-16/MODBUS of the first count bytes.
        private static ushort Crc(IList<byte> bytes, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < count; i++)
            {
                crc ^= bytes[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (ushort)(crc >> 1 ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }
    }
}

namespace NModbus.Serial
{
    public static class ModbusFactoryExtensions
    {
        public static IModbusMaster CreateRtuMaster(this ModbusFactory factory, SerialPort port) => new RtuMaster(port);
    }
}
