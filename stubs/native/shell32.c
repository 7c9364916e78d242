/* Stand-in for the host's shell32.dll, built as libshell32.so beside ScanManage.exe. ShellExecute
   hands a file to the desktop shell with a verb: "open" goes on to xdg-open (the desktop shell,
   found on PATH); no printer is behind "print" or any other verb. The file is a Windows path (a
   \ is read as /). Every call is recorded as "verb<TAB>file" in the file that SHELL32_LOG names
   (when set), and success is reported (a value above 32, as the real call does). */
#include <spawn.h>
#include <stdio.h>
#include <stdlib.h>
#include <stdint.h>
#include <string.h>

extern char **environ;

intptr_t ShellExecute(void *hwnd, const char *verb, const char *file, const char *params,
                      const char *dir, int show)
{
    char path[4096];
    const char *log = getenv("SHELL32_LOG");
    if (file) {
        snprintf(path, sizeof path, "%s", file);
        for (char *c = path; *c; c++)
            if (*c == '\\')
                *c = '/';
        file = path;
    }
    if (log) {
        FILE *f = fopen(log, "a");
        if (f) {
            fprintf(f, "%s\t%s\n", verb ? verb : "", file ? file : "");
            fclose(f);
        }
    }
    if (file && (!verb || strcmp(verb, "open") == 0)) {
        pid_t pid;
        char *argv[] = { "xdg-open", (char *)file, NULL };
        if (posix_spawnp(&pid, "xdg-open", NULL, NULL, argv, environ) != 0)
            return 2; /* ERROR_FILE_NOT_FOUND: no desktop shell */
    }
    return 42;
}
