/* Stand-in for the three kernel32.dll calls the program makes (LoadLibrary, GetProcAddress,
   FreeLibrary, src/CBT.cs), over dlopen/dlsym/dlclose. Built as libkernel32.so next to
   GARVITIA.exe; src/App.config maps kernel32.dll to it under Mono. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdlib.h>
#include <string.h>

/* The program passes a Windows path (StartupPath + "\\LACprimb.dll"): turn backslashes into '/'.
   RTLD_NODELETE keeps the code mapped after the last FreeLibrary, so a calculation thread that is
   still inside the library when the window closes does not fault. */
void *LoadLibrary(const char *path)
{
    char *p, *c;
    void *h;
    if (!path) return NULL;
    p = strdup(path);
    for (c = p; *c; c++) if (*c == '\\') *c = '/';
    h = dlopen(p, RTLD_NOW | RTLD_LOCAL | RTLD_NODELETE);
    free(p);
    return h;
}

void *GetProcAddress(void *h, const char *name)
{
    return h ? dlsym(h, name) : NULL;
}

int FreeLibrary(void *h)
{
    return h && dlclose(h) == 0;
}
