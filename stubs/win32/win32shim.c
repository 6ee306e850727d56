/* Stand-in for the Windows API (kernel32.dll / user32.dll) entry points that the program calls on
 * its job paths under Mono: GetCurrentProcessId (LogAccess), mouse_event (mainForm.WndProc),
 * LoadLibrary/GetProcAddress/FreeLibrary/GetModuleHandle (native encoder plug-ins).
 * Mono maps the DLL names here with <dllmap> entries in WelviVik.dll.config / AdminCenter.exe.config.
 * Strings: CharSet.Unicode imports (...W) pass UTF-16, the others UTF-8. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

unsigned int GetCurrentProcessId(void) { return (unsigned int)getpid(); }

/* Windows path -> Unix path: backslashes become slashes. Caller frees. */
static char *unix_path(const char *path)
{
    char *p = strdup(path), *c;
    for (c = p; *c; c++) if (*c == '\\') *c = '/';
    return p;
}

static char *from_utf16(const uint16_t *w)
{
    size_t n = 0, i, o = 0;
    while (w[n]) n++;
    char *s = malloc(n * 3 + 1);
    for (i = 0; i < n; i++) {
        uint16_t c = w[i];
        if (c < 0x80) s[o++] = (char)c;
        else if (c < 0x800) { s[o++] = 0xC0 | (c >> 6); s[o++] = 0x80 | (c & 0x3F); }
        else { s[o++] = 0xE0 | (c >> 12); s[o++] = 0x80 | ((c >> 6) & 0x3F); s[o++] = 0x80 | (c & 0x3F); }
    }
    s[o] = 0;
    return s;
}

static void *open_library(const char *name, int flags)
{
    if (!name) return dlopen(NULL, RTLD_NOW);
    char *p = unix_path(name);
    void *h = dlopen(p, flags);
    free(p);
    return h;
}

void *LoadLibrary(const char *name) { return open_library(name, RTLD_NOW | RTLD_LOCAL); }
void *LoadLibraryA(const char *name) { return LoadLibrary(name); }
void *LoadLibraryW(const uint16_t *name)
{
    char *s = name ? from_utf16(name) : NULL;
    void *h = LoadLibrary(s);
    free(s);
    return h;
}
void *LoadLibraryExW(const uint16_t *name, void *file, unsigned int flags) { return LoadLibraryW(name); }

/* A module that is already loaded, without loading it (and without keeping a reference). */
void *GetModuleHandle(const char *name)
{
    void *h = open_library(name, RTLD_LAZY | RTLD_NOLOAD);
    if (h && name) dlclose(h);
    return h;
}
void *GetModuleHandleA(const char *name) { return GetModuleHandle(name); }
void *GetModuleHandleW(const uint16_t *name)
{
    char *s = name ? from_utf16(name) : NULL;
    void *h = GetModuleHandle(s);
    free(s);
    return h;
}

/* Finds "name" and also a stdcall-decorated "_name@N" by its undecorated name. */
void *GetProcAddress(void *module, const char *name)
{
    void *f = dlsym(module, name);
    if (f || !name) return f;
    const char *start = name[0] == '_' ? name + 1 : name;
    const char *at = strrchr(start, '@');
    size_t len = at ? (size_t)(at - start) : strlen(start);
    char *plain = strndup(start, len);
    f = dlsym(module, plain);
    free(plain);
    return f;
}

int FreeLibrary(void *module) { return dlclose(module) == 0; }

/* mouse_event: the buttons are pressed at the pointer's position through the X test extension
 * (what Windows does without MOUSEEVENTF_MOVE); nothing happens when there is no X display. */
#define MOUSEEVENTF_LEFTDOWN 0x02
#define MOUSEEVENTF_LEFTUP 0x04
void mouse_event(unsigned int flags, unsigned int dx, unsigned int dy, unsigned int data, uintptr_t extra)
{
    static void *x11, *xtst;
    if (!x11) x11 = dlopen("libX11.so.6", RTLD_NOW);
    if (!xtst) xtst = dlopen("libXtst.so.6", RTLD_NOW);
    if (!x11 || !xtst) return;
    void *(*open_display)(const char *) = (void *(*)(const char *))dlsym(x11, "XOpenDisplay");
    int (*button)(void *, unsigned int, int, unsigned long) = (int (*)(void *, unsigned int, int, unsigned long))dlsym(xtst, "XTestFakeButtonEvent");
    int (*flush)(void *) = (int (*)(void *))dlsym(x11, "XFlush");
    int (*close_display)(void *) = (int (*)(void *))dlsym(x11, "XCloseDisplay");
    void *display = open_display ? open_display(NULL) : NULL;
    if (!display || !button) return;
    if (flags & MOUSEEVENTF_LEFTDOWN) button(display, 1, 1, 0);
    if (flags & MOUSEEVENTF_LEFTUP) button(display, 1, 0, 0);
    flush(display);
    close_display(display);
}
