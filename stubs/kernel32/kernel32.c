/* Stand-in for kernel32's GetPrivateProfileString, which Linux lacks; on Windows the system's
 * kernel32 is used and this file is not built. ANSI strings, as Mono passes them (UTF-8): copies
 * the value of key in section of the INI file, or else the default, cut to fit size with its
 * terminator, and returns the count of characters copied. */
#include <stdio.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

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

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *retVal, int size, const char *filePath)
{
    char line[1024];
    const char *value = def ? def : "";
    char found[1024];
    int inSection = 0;
    int count;
    FILE *file = fopen(filePath, "r");

    if (file) {
        while (fgets(line, sizeof line, file)) {
            char *text = trim(line);
            char *equals;
            if (*text == '[') {
                char *close = strchr(text, ']');
                if (close)
                    *close = '\0';
                inSection = strcasecmp(trim(text + 1), section) == 0;
            } else if (inSection && (equals = strchr(text, '=')) != NULL) {
                *equals = '\0';
                if (strcasecmp(trim(text), key) == 0) {
                    strcpy(found, trim(equals + 1));
                    value = found;
                    break;
                }
            }
        }
        fclose(file);
    }

    if (size <= 0)
        return 0;
    count = (int)strlen(value);
    if (count > size - 1)
        count = size - 1;
    memcpy(retVal, value, count);
    retVal[count] = '\0';
    return count;
}
