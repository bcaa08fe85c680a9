/* Stand-in for the modem-control lines (DTR, RTS, CTS, DSR, CD) of a real serial port, for a program
 * that opens one end of a pty pair (socat) as its COM port. Mono's SerialPort sets DTR and RTS when it
 * opens a port and fails when the ioctl fails, which it does on a pty (ENOTTY). Loaded with
 * LD_PRELOAD, this keeps the modem-control word itself for such a device (TIOCMGET/TIOCMSET/TIOCMBIS/
 * TIOCMBIC; CTS, DSR and CD read as set); every other ioctl, and these on a real port, go through
 * unchanged. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int lines = TIOCM_CTS | TIOCM_DSR | TIOCM_CD;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...) = 0;
    va_list ap;
    void *arg;
    int r;
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    r = real_ioctl(fd, request, arg);
    if (r == -1 && errno == ENOTTY && arg)
    {
        int *p = (int *)arg;
        switch (request)
        {
        case TIOCMGET: *p = lines; return 0;
        case TIOCMSET: lines = *p; return 0;
        case TIOCMBIS: lines |= *p; return 0;
        case TIOCMBIC: lines &= ~*p; return 0;
        }
    }
    return r;
}
