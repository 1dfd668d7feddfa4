/* Stand-in for Windows kernel32.dll on Linux/Mono: GetPrivateProfileString,
 * which IniFile uses to read INI-style files such as .pls playlists.
 *
 * It reads the file for real: section and key names match without regard to
 * ASCII case, spaces around names and values are dropped, a value in matching
 * quotes loses them, and lines starting with ';' are comments. Mono passes
 * the strings as UTF-8 and the StringBuilder as a char buffer of `size`
 * bytes. As on Windows, a NULL section lists the section names and a NULL key
 * lists the keys of the section, each NUL-terminated, the list ending in an
 * extra NUL. */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static char *trim(char *s)
{
    char *e = s + strlen(s);
    while (isspace((unsigned char)*s))
        s++;
    while (e > s && isspace((unsigned char)e[-1]))
        *--e = 0;
    return s;
}

/* Copies s into buf of size bytes, cut to size-1; returns the count copied. */
static int copy_value(char *buf, int size, const char *s)
{
    int n = (int)strlen(s);
    if (n > size - 1)
        n = size - 1;
    memcpy(buf, s, n);
    buf[n] = 0;
    return n;
}

/* Appends s and a NUL to the list in buf; *used counts the bytes before the
 * final NUL. Returns 0 once the list is full. */
static int list_add(char *buf, int size, int *used, const char *s)
{
    int n = (int)strlen(s) + 1;
    if (*used + n > size - 1) {
        n = size - 1 - *used; /* the part that fits, then the two NULs */
        if (n > 1) {
            memcpy(buf + *used, s, n - 1);
            buf[*used + n - 1] = 0;
            *used += n;
        }
        return 0;
    }
    memcpy(buf + *used, s, n);
    *used += n;
    return 1;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *buf, int size, const char *file)
{
    FILE *f;
    char *line = NULL, *name, *value, *eq, *end, *deflt;
    size_t cap = 0;
    int in_section = 0, found = 0, used = 0, full = 0, lines = 0, n = 0;

    if (!buf || size <= 0)
        return 0;
    buf[0] = 0;
    if (size > 1)
        buf[1] = 0;

    f = file ? fopen(file, "r") : NULL;
    while (f && !found && !full && getline(&line, &cap, f) != -1) {
        name = line;
        if (lines++ == 0 && !strncmp(name, "\xEF\xBB\xBF", 3)) /* UTF-8 BOM */
            name += 3;
        name = trim(name);
        if (*name == '[') {
            end = strchr(name, ']');
            if (end)
                *end = 0;
            name = trim(name + 1);
            if (!section) {
                full = !list_add(buf, size, &used, name);
                continue;
            }
            if (in_section)
                break; /* the first section of that name is the one read */
            in_section = strcasecmp(name, section) == 0;
            continue;
        }
        if (!in_section || !*name || *name == ';')
            continue;
        eq = strchr(name, '=');
        if (eq)
            *eq = 0;
        value = eq ? trim(eq + 1) : "";
        name = trim(name);
        if (!key) {
            full = !list_add(buf, size, &used, name);
            continue;
        }
        if (strcasecmp(name, key) == 0) {
            size_t len = strlen(value);
            if (len >= 2 && (value[0] == '"' || value[0] == '\'') && value[len - 1] == value[0]) {
                value[len - 1] = 0;
                value++;
            }
            n = copy_value(buf, size, value);
            found = 1;
        }
    }
    if (f)
        fclose(f);
    free(line);

    if (!section || !key) { /* a list: NUL after the last entry */
        if (size < 2) {
            buf[0] = 0;
            return 0;
        }
        buf[used] = 0;
        return full ? size - 2 : used;
    }
    if (found)
        return n;
    /* The default, without trailing blanks, as Windows gives it. */
    deflt = strdup(def ? def : "");
    if (!deflt)
        return 0;
    end = deflt + strlen(deflt);
    while (end > deflt && end[-1] == ' ')
        *--end = 0;
    n = copy_value(buf, size, deflt);
    free(deflt);
    return n;
}
