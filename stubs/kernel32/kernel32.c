/*
 * Stand-in for Windows' kernel32.dll on other systems: only GetPrivateProfileString, the one
 * call that UninstallTool makes to read the shortcut list of uninstall.ini. Built as
 * libkernel32.so beside Uninstall.exe so that DllImport("kernel32") finds it under Mono.
 */
#include <ctype.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s))
        s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1]))
        *--end = '\0';
    return s;
}

/* Copies the value of key in [section] of file, or def when there is none, into buffer of size
 * characters, and returns the length copied. Names are compared without regard to case. */
int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *buffer, int size, const char *file)
{
    char line[4096];
    char *found = NULL;
    int in_section = 0;
    FILE *f = fopen(file, "r");
    int length;

    if (size <= 0)
        return 0;
    while (f != NULL && found == NULL && fgets(line, sizeof line, f) != NULL)
    {
        char *text = trim(line);
        char *equals;
        if (*text == '[')
        {
            char *close = strchr(text, ']');
            if (close != NULL)
                *close = '\0';
            in_section = strcasecmp(trim(text + 1), section) == 0;
        }
        else if (in_section && (equals = strchr(text, '=')) != NULL)
        {
            *equals = '\0';
            if (strcasecmp(trim(text), key) == 0)
                found = trim(equals + 1);
        }
    }
    if (found == NULL)
        found = (char *)(def != NULL ? def : "");
    length = (int)strlen(found);
    if (length > size - 1)
        length = size - 1;
    memcpy(buffer, found, length);
    buffer[length] = '\0';
    if (f != NULL)
        fclose(f);
    return length;
}
