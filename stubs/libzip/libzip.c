/* Stand-in for libzip.dll, which no registry serves: ZipExtractItem reads one entry of a zip file
 * (an .apk) into memory through the libzip library, and ZipFreeBuffer frees it. Paths come as
 * UTF-16 (CharSet.Unicode) and go to libzip as UTF-8. */
#include <stdint.h>
#include <stdlib.h>
#include <zip.h>

#ifdef _WIN32
#define EXPORT __declspec(dllexport)
#else
#define EXPORT
#endif

/* A malloc'ed UTF-8 copy of a UTF-16 string. */
static char *to_utf8(const uint16_t *text)
{
    size_t length = 0;
    char *result, *out;
    while (text[length])
        length++;
    out = result = malloc(length * 3 + 1);
    if (!result)
        return NULL;
    while (*text) {
        uint32_t c = *text++;
        if (c >= 0xD800 && c < 0xDC00 && *text >= 0xDC00 && *text < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*text++ - 0xDC00);
        if (c < 0x80) {
            *out++ = (char)c;
        } else if (c < 0x800) {
            *out++ = (char)(0xC0 | (c >> 6));
            *out++ = (char)(0x80 | (c & 0x3F));
        } else if (c < 0x10000) {
            *out++ = (char)(0xE0 | (c >> 12));
            *out++ = (char)(0x80 | ((c >> 6) & 0x3F));
            *out++ = (char)(0x80 | (c & 0x3F));
        } else {
            *out++ = (char)(0xF0 | (c >> 18));
            *out++ = (char)(0x80 | ((c >> 12) & 0x3F));
            *out++ = (char)(0x80 | ((c >> 6) & 0x3F));
            *out++ = (char)(0x80 | (c & 0x3F));
        }
    }
    *out = '\0';
    return result;
}

/* Returns the entry's size and a buffer for ZipFreeBuffer, or 0 and NULL when it can't be read. */
EXPORT int ZipExtractItem(const uint16_t *sourceFile, const uint16_t *entryName, void **buffer)
{
    char *path = to_utf8(sourceFile);
    char *name = to_utf8(entryName);
    zip_t *archive = path ? zip_open(path, ZIP_RDONLY, NULL) : NULL;
    zip_stat_t stat;
    zip_file_t *entry;
    int size = 0;

    *buffer = NULL;
    if (archive && name && zip_stat(archive, name, 0, &stat) == 0 && (stat.valid & ZIP_STAT_SIZE)
        && stat.size > 0 && (entry = zip_fopen(archive, name, 0)) != NULL) {
        *buffer = malloc(stat.size);
        if (*buffer && zip_fread(entry, *buffer, stat.size) == (zip_int64_t)stat.size) {
            size = (int)stat.size;
        } else {
            free(*buffer);
            *buffer = NULL;
        }
        zip_fclose(entry);
    }
    if (archive)
        zip_close(archive);
    free(path);
    free(name);
    return size;
}

EXPORT void ZipFreeBuffer(void *buffer)
{
    free(buffer);
}
