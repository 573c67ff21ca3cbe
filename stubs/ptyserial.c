/*
 * Stand-in for a serial line's modem control on a pseudo-terminal. Mono's SerialPort.Open sets
 * DTR and RTS with the TIOCMGET and TIOCMSET ioctls, which a Linux pty refuses with ENOTTY.
 * Preloaded (LD_PRELOAD), this ioctl calls the real one and, only where that refuses those two
 * requests with ENOTTY, succeeds instead, with TIOCMGET reading all lines low.
 * Build: gcc -shared -fPIC -o stubs/ptyserial.so stubs/ptyserial.c -ldl
 */
#define _GNU_SOURCE
#include <asm/ioctls.h>
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list args;
    void *arg;
    int result;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY && (request == TIOCMGET || request == TIOCMSET)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return result;
}
