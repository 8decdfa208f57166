/* crt.c - stand-in for a few Microsoft C runtime calls whose Linux form differs.
 *
 * Not the real CRT.  Wide strings are UTF-16 (2-byte units, zero-terminated)
 * as on Windows, and are converted to UTF-8 for glibc.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>

/* Returns a malloc'd UTF-8 copy of s, or NULL.  Lone surrogates become U+FFFD. */
static char *to_utf8(const uint16_t *s)
{
    size_t n = 0, i = 0;
    char *out, *o;

    if (!s)
        return NULL;
    while (s[n])
        n++;
    out = malloc(n * 3 + 1);     /* no unit or pair expands beyond 3 bytes each */
    if (!out)
        return NULL;
    o = out;
    while (i < n) {
        uint32_t c = s[i++];

        if (c >= 0xD800 && c <= 0xDBFF && i < n && s[i] >= 0xDC00 && s[i] <= 0xDFFF)
            c = 0x10000 + ((c - 0xD800) << 10) + (s[i++] - 0xDC00);
        else if (c >= 0xD800 && c <= 0xDFFF)
            c = 0xFFFD;
        if (c < 0x80) {
            *o++ = (char)c;
        } else if (c < 0x800) {
            *o++ = (char)(0xC0 | (c >> 6));
            *o++ = (char)(0x80 | (c & 0x3F));
        } else if (c < 0x10000) {
            *o++ = (char)(0xE0 | (c >> 12));
            *o++ = (char)(0x80 | ((c >> 6) & 0x3F));
            *o++ = (char)(0x80 | (c & 0x3F));
        } else {
            *o++ = (char)(0xF0 | (c >> 18));
            *o++ = (char)(0x80 | ((c >> 12) & 0x3F));
            *o++ = (char)(0x80 | ((c >> 6) & 0x3F));
            *o++ = (char)(0x80 | (c & 0x3F));
        }
    }
    *o = 0;
    return out;
}

FILE *_wfopen(const uint16_t *path, const uint16_t *mode)
{
    char *p = to_utf8(path), *m = to_utf8(mode);
    FILE *f = NULL;

    if (p && m)
        f = fopen(p, m);
    free(p);
    free(m);
    return f;
}

int _wremove(const uint16_t *path)
{
    char *p = to_utf8(path);
    int r = -1;

    if (p)
        r = remove(p);
    free(p);
    return r;
}

/* origin 0/1/2 equal SEEK_SET/SEEK_CUR/SEEK_END in glibc too. */
int fseek32(FILE *f, int32_t offset, int origin)
{
    return fseek(f, (long)offset, origin);
}

/* In this program the worker is a managed thread whose procedure returns
 * right after calling _endthreadex, so the stand-in simply returns. */
void _endthreadex(uint32_t code)
{
    (void)code;
}
