/* Stand-in helper for the serial line to the actuator controller (not part of XA_PA4).
 * LD_PRELOAD library that lets Mono's SerialPort open the pseudo-terminal of the controller
 * stand-in (stubs/controller): a pty has no modem lines, so TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC
 * fail there with ENOTTY and SerialPort.Open() throws. Only where the real call fails with
 * ENOTTY, the modem bits are kept in a variable and 0 is returned. A pty's input queue holds only
 * 4095 bytes, so a longer reply (0RM of a long program) could never be "all there" for
 * CommProc.StartSendAndDoEvent: when FIONREAD on a tty says the queue is full it reports more instead
 * (reads still return only what is there). Everything else is untouched.
 * Build: make -C stubs/ptyfix (gives ptyfix.so; ./start and ./test run it). */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

static int s_nLines = TIOCM_DTR | TIOCM_RTS;

int ioctl(int fd, unsigned long req, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list ap;
    va_start(ap, req);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real) real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int r = real(fd, req, arg);
    if (r == 0 && req == FIONREAD && arg && *(int *)arg >= 4095 && isatty(fd))
        *(int *)arg = 1 << 16;
    if (r == -1 && errno == ENOTTY && arg) {
        int *p = (int *)arg;
        switch (req) {
        case TIOCMGET: *p = s_nLines; return 0;
        case TIOCMSET: s_nLines = *p; return 0;
        case TIOCMBIS: s_nLines |= *p; return 0;
        case TIOCMBIC: s_nLines &= ~*p; return 0;
        }
    }
    return r;
}
