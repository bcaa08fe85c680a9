/* Stand-in for what a real serial port gives the program beyond its data, for a program that opens
 * one end of a pty pair (socat) as its COM port under Mono (loaded with LD_PRELOAD):
 * - the modem-control lines (DTR, RTS, CTS, DSR, CD): Mono's SerialPort sets DTR and RTS when it opens
 *   a port and fails when that ioctl fails, which it does on a pty (ENOTTY). For such a device this
 *   keeps the modem-control word itself (TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC; CTS, DSR, CD set).
 * - a zero-byte read that returns at once, as SerialPort.Read(buf, 0, 0) does on .NET: Mono first
 *   waits in poll() for data. For the ports marked above, a poll for input only returns at once as
 *   readable; read() itself still waits for data when more than zero bytes are asked for.
 * Every other call, and these on a real port, go through unchanged. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <poll.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int lines = TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
static unsigned char serial_fd[4096];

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
        int handled = 1;
        switch (request)
        {
        case TIOCMGET: *p = lines; break;
        case TIOCMSET: lines = *p; break;
        case TIOCMBIS: lines |= *p; break;
        case TIOCMBIC: lines &= ~*p; break;
        default: handled = 0;
        }
        if (handled)
        {
            if (fd >= 0 && fd < (int)sizeof serial_fd) serial_fd[fd] = 1;
            return 0;
        }
    }
    return r;
}

int close(int fd)
{
    static int (*real_close)(int) = 0;
    if (!real_close)
        real_close = (int (*)(int))dlsym(RTLD_NEXT, "close");
    if (fd >= 0 && fd < (int)sizeof serial_fd) serial_fd[fd] = 0;
    return real_close(fd);
}

int poll(struct pollfd *fds, nfds_t nfds, int timeout)
{
    static int (*real_poll)(struct pollfd *, nfds_t, int) = 0;
    if (!real_poll)
        real_poll = (int (*)(struct pollfd *, nfds_t, int))dlsym(RTLD_NEXT, "poll");
    if (nfds == 1 && fds[0].fd >= 0 && fds[0].fd < (int)sizeof serial_fd && serial_fd[fds[0].fd] && fds[0].events == POLLIN)
    {
        fds[0].revents = POLLIN;
        return 1;
    }
    return real_poll(fds, nfds, timeout);
}
