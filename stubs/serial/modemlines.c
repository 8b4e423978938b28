/* Part of the serial-interface stand-in (stubs/serial): preloaded into the program, it answers the
 * modem-line requests (TIOCMGET, TIOCMSET, TIOCMBIS, TIOCMBIC) that a pseudo-terminal refuses, keeping
 * the lines' state itself, and reports each change of RTS and DTR on standard error. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stdio.h>
#include <sys/ioctl.h>

static int lines;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    va_start(args, request);
    int *bits = va_arg(args, int *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int result = real_ioctl(fd, request, bits);
    if (result == 0 || errno != ENOTTY)
        return result;
    int old = lines;
    switch (request) {
    case TIOCMGET: *bits = lines; return 0;
    case TIOCMSET: lines = *bits; break;
    case TIOCMBIS: lines |= *bits; break;
    case TIOCMBIC: lines &= ~*bits; break;
    default: return result;
    }
    if (lines != old)
        fprintf(stderr, "serial stand-in: RTS %d DTR %d\n", !!(lines & TIOCM_RTS), !!(lines & TIOCM_DTR));
    return 0;
}
