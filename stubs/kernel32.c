/*
 * Stand-in for the two calls of Windows' kernel32 that IniFile makes:
 * GetPrivateProfileString and WritePrivateProfileString, with Windows' behaviour for them:
 * section and key matched without case, blanks around names and values trimmed, the default
 * when the file, section or key is missing, and a write that creates the file, the section or
 * the key. Backslashes in the path are folder separators. Built into libkernel32.so beside the
 * program, where Mono finds it for [DllImport("kernel32")].
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define MAX_LINES 4096
#define MAX_LINE 10240

static void unix_path(const char *in, char *out, size_t size)
{
    size_t i;
    for (i = 0; in[i] && i < size - 1; i++)
        out[i] = in[i] == '\\' ? '/' : in[i];
    out[i] = 0;
}

/* Trims blanks and the line end in place and returns the start. */
static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s))
        s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1]))
        *--end = 0;
    return s;
}

/* Reads the file as lines; returns the count, or -1 when it cannot be opened. */
static int read_lines(const char *path, char **lines)
{
    char buf[MAX_LINE];
    int count = 0;
    FILE *f = fopen(path, "r");
    if (!f)
        return -1;
    while (count < MAX_LINES && fgets(buf, sizeof buf, f)) {
        buf[strcspn(buf, "\r\n")] = 0;
        lines[count++] = strdup(buf);
    }
    fclose(f);
    return count;
}

/* Whether a line opens a section; sets *name to its trimmed name (inside copy). */
static int section_of(const char *line, char *name, size_t size)
{
    char copy[MAX_LINE], *s, *close;
    strncpy(copy, line, sizeof copy - 1);
    copy[sizeof copy - 1] = 0;
    s = trim(copy);
    if (*s != '[' || !(close = strchr(s, ']')))
        return 0;
    *close = 0;
    strncpy(name, trim(s + 1), size - 1);
    name[size - 1] = 0;
    return 1;
}

/* Whether a line is "key=value" for the key; sets *value to its trimmed value. */
static int key_of(const char *line, const char *key, char *value, size_t size)
{
    char copy[MAX_LINE], *s, *eq;
    strncpy(copy, line, sizeof copy - 1);
    copy[sizeof copy - 1] = 0;
    s = trim(copy);
    if (*s == ';' || !(eq = strchr(s, '=')))
        return 0;
    *eq = 0;
    if (strcasecmp(trim(s), key) != 0)
        return 0;
    if (value) {
        strncpy(value, trim(eq + 1), size - 1);
        value[size - 1] = 0;
    }
    return 1;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *ret, int size, const char *file)
{
    char path[4096], name[MAX_LINE], value[MAX_LINE];
    char *lines[MAX_LINES];
    const char *result = def ? def : "";
    int count, i, in_section = 0, found = 0;

    if (size <= 0)
        return 0;
    unix_path(file, path, sizeof path);
    count = read_lines(path, lines);
    for (i = 0; i < count; i++) {
        if (!found && section_of(lines[i], name, sizeof name))
            in_section = strcasecmp(name, section) == 0;
        else if (!found && in_section && key_of(lines[i], key, value, sizeof value)) {
            result = value;
            found = 1;
        }
        free(lines[i]);
    }
    strncpy(ret, result, size - 1);
    ret[size - 1] = 0;
    return (int)strlen(ret);
}

long WritePrivateProfileString(const char *section, const char *key, const char *val,
                               const char *file)
{
    char path[4096], name[MAX_LINE];
    char *lines[MAX_LINES];
    int count, i, start = -1, end = -1, at = -1;
    FILE *f;

    unix_path(file, path, sizeof path);
    count = read_lines(path, lines);
    if (count < 0)
        count = 0;
    for (i = 0; i < count; i++) {
        if (section_of(lines[i], name, sizeof name)) {
            if (start >= 0)
                break;
            if (strcasecmp(name, section) == 0)
                start = end = i;
        } else if (start >= 0) {
            if (*trim(strcpy(name, lines[i])))
                end = i;
            if (at < 0 && key_of(lines[i], key, NULL, 0))
                at = i;
        }
    }
    f = fopen(path, "w");
    if (!f)
        return 0;
    for (i = 0; i < count; i++) {
        if (i != at)
            fprintf(f, "%s\r\n", lines[i]);
        else
            fprintf(f, "%s=%s\r\n", key, val);
        if (at < 0 && i == end)
            fprintf(f, "%s=%s\r\n", key, val);
        free(lines[i]);
    }
    if (start < 0)
        fprintf(f, "[%s]\r\n%s=%s\r\n", section, key, val);
    fclose(f);
    return 1;
}
