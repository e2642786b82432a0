/*
 * Stand-in for Mono's removed MONO_IOMAP: the program builds its paths with Windows backslashes
 * ("...\\Config\\X.xml"), which Mono 6.8 on Linux passes to the C library as they are. Loaded with
 * LD_PRELOAD, this library turns every '\\' in a path argument of the file calls Mono and libgdiplus
 * use into '/', and leaves other paths alone. Build: gcc -shared -fPIC -O2 -o libiomap.so iomap.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <fcntl.h>
#include <stdarg.h>
#include <stdio.h>
#include <string.h>
#include <sys/stat.h>
#include <dirent.h>

static __thread char buf1[4096], buf2[4096];

static const char *fix(const char *path, char *buf)
{
    if (path == NULL || strchr(path, '\\') == NULL || strlen(path) >= 4096) return path;
    char *d = buf;
    for (const char *s = path; *s; s++) *d++ = *s == '\\' ? '/' : *s;
    *d = 0;
    return buf;
}

#define REAL(ret, name, ...) static ret (*real)(__VA_ARGS__); if (!real) real = dlsym(RTLD_NEXT, #name)

#define WRAP1(ret, name, T2) \
    ret name(const char *p, T2 a) { REAL(ret, name, const char *, T2); return real(fix(p, buf1), a); }
#define WRAP0(ret, name) \
    ret name(const char *p) { REAL(ret, name, const char *); return real(fix(p, buf1)); }
#define WRAPAT(ret, name, T3) \
    ret name(int fd, const char *p, T3 a, int f) { REAL(ret, name, int, const char *, T3, int); return real(fd, fix(p, buf1), a, f); }
#define WRAP2(ret, name) \
    ret name(const char *p, const char *q) { REAL(ret, name, const char *, const char *); return real(fix(p, buf1), fix(q, buf2)); }

/* A Windows path names every missing folder at once: create the parents too. */
int mkdir(const char *p, mode_t m)
{
    REAL(int, mkdir, const char *, mode_t);
    const char *f = fix(p, buf1);
    if (f != p)
        for (char *s = buf1 + 1; (s = strchr(s, '/')) != NULL; s++) { *s = 0; real(buf1, m); *s = '/'; }
    return real(f, m);
}
int open(const char *p, int flags, ...)
{
    va_list ap; va_start(ap, flags); mode_t m = va_arg(ap, mode_t); va_end(ap);
    REAL(int, open, const char *, int, mode_t); return real(fix(p, buf1), flags, m);
}
int open64(const char *p, int flags, ...)
{
    va_list ap; va_start(ap, flags); mode_t m = va_arg(ap, mode_t); va_end(ap);
    REAL(int, open64, const char *, int, mode_t); return real(fix(p, buf1), flags, m);
}
int openat(int fd, const char *p, int flags, ...)
{
    va_list ap; va_start(ap, flags); mode_t m = va_arg(ap, mode_t); va_end(ap);
    REAL(int, openat, int, const char *, int, mode_t); return real(fd, fix(p, buf1), flags, m);
}
WRAP1(int, __open_2, int)
WRAP1(int, __open64_2, int)
WRAP1(int, creat, mode_t)
WRAP1(int, creat64, mode_t)
WRAP1(FILE *, fopen, const char *)
WRAP1(FILE *, fopen64, const char *)
WRAP1(int, stat, struct stat *)
WRAP1(int, lstat, struct stat *)
WRAP1(int, stat64, struct stat64 *)
WRAP1(int, lstat64, struct stat64 *)
WRAPAT(int, fstatat, struct stat *)
WRAPAT(int, fstatat64, struct stat64 *)
WRAP1(int, access, int)
WRAP1(int, chmod, mode_t)
WRAP1(int, truncate, off_t)
WRAP0(int, rmdir)
WRAP0(int, unlink)
WRAP0(int, remove)
WRAP0(int, chdir)
WRAP0(DIR *, opendir)
WRAP2(int, rename)
WRAP2(int, link)
WRAP2(int, symlink)
char *realpath(const char *p, char *r) { REAL(char *, realpath, const char *, char *); return real(fix(p, buf1), r); }
ssize_t readlink(const char *p, char *b, size_t n) { REAL(ssize_t, readlink, const char *, char *, size_t); return real(fix(p, buf1), b, n); }
int utimensat(int fd, const char *p, const struct timespec t[2], int f) { REAL(int, utimensat, int, const char *, const struct timespec *, int); return real(fd, fix(p, buf1), t, f); }
int __xstat(int v, const char *p, struct stat *s) { REAL(int, __xstat, int, const char *, struct stat *); return real(v, fix(p, buf1), s); }
int __lxstat(int v, const char *p, struct stat *s) { REAL(int, __lxstat, int, const char *, struct stat *); return real(v, fix(p, buf1), s); }
int __xstat64(int v, const char *p, struct stat64 *s) { REAL(int, __xstat64, int, const char *, struct stat64 *); return real(v, fix(p, buf1), s); }
int __lxstat64(int v, const char *p, struct stat64 *s) { REAL(int, __lxstat64, int, const char *, struct stat64 *); return real(v, fix(p, buf1), s); }
