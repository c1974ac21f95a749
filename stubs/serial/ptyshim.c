/* Stand-in plumbing for serial devices: an LD_PRELOAD shim that lets Mono's SerialPort open a pty.
   A pty has no modem lines, so TIOCMGET/SET/BIS/BIC fail with ENOTTY; here they act on remembered lines.
   Build: gcc -shared -fPIC -o libptyshim.so ptyshim.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
static int lines = TIOCM_DTR | TIOCM_RTS;
int ioctl(int fd, unsigned long req, ...) {
  static int (*real)(int, unsigned long, ...);
  if (!real) real = dlsym(RTLD_NEXT, "ioctl");
  va_list ap; va_start(ap, req); void *arg = va_arg(ap, void *); va_end(ap);
  int r = real(fd, req, arg);
  if (r == -1 && (errno == ENOTTY || errno == EINVAL) &&
      (req == TIOCMGET || req == TIOCMSET || req == TIOCMBIS || req == TIOCMBIC)) {
    int *p = arg;
    if (req == TIOCMGET) *p = lines; else if (req == TIOCMSET) lines = *p;
    else if (req == TIOCMBIS) lines |= *p; else lines &= ~*p;
    errno = 0; return 0;
  }
  return r;
}
