/* Stand-in for FlexiScript.dll (the native script tokenizer, not in the repository) that 023
 * FlexiScriptBuilder's Tokenizer P/Invokes. It compiles nothing: the "token" form of a script is
 * its text behind a length header ("<length>:<text>", no zero byte, because the callers cut a
 * buffer at its first zero and hand detokenize no length), detokenize gives the text back, and the
 * metadata call gives the script's metadata lines (the lines starting with '@'), one per line.
 * A buffer without a valid header is refused: -1, or NULL for the metadata.
 * Build: stubs/FlexiScript/build.sh (gcc) -> bin/libFlexiScript.so. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef void (*output_cb)(int msg, int loc, int param);
typedef void (*log_cb)(const char *log);
typedef void (*tokenize_cb)(int row, int col);

enum { FLEXI_BUFFER_FULL = 21, FLEXI_INVALID = 30 };

static output_cb output;
static log_cb logger;
static int tab_size = 4;
static __thread char *meta;

void FlexiSetOutputCallback(output_cb cb) { output = cb; }
void FlexiSetCallback(log_cb cb) { logger = cb; }
void FlexiSetTabSize(int size) { tab_size = size; }

/* Writes "<length>:<text>" and gives the index of its last byte; -1 when the text is empty or
 * doesn't fit. */
int FlexiTokenize(const char *in, unsigned char *out, int capacity, tokenize_cb cb)
{
    (void)cb;
    size_t n = strlen(in);
    char header[24];
    int h = snprintf(header, sizeof header, "%zu:", n);
    if (n == 0 || (size_t)h + n > (size_t)capacity) {
        if (output) output(FLEXI_BUFFER_FULL, 0, 0);
        return -1;
    }
    memcpy(out, header, h);
    memcpy(out + h, in, n);
    return (int)(h + n - 1);
}

/* The length the header announces and where the text starts; -1 for a buffer without one. */
static long header(const unsigned char *in, const unsigned char **text)
{
    long n = 0;
    const unsigned char *p = in;
    if (*p < '0' || *p > '9') return -1;
    while (*p >= '0' && *p <= '9' && n < 0x1000000) n = n * 10 + (*p++ - '0');
    if (*p != ':') return -1;
    *text = p + 1;
    return n;
}

int FlexiDetokenize(const unsigned char *in, char *out, int capacity)
{
    const unsigned char *text;
    long n = header(in, &text);
    if (n <= 0 || n + 1 > capacity || memchr(text, 0, n)) {
        if (output) output(FLEXI_INVALID, 0, 0);
        return -1;
    }
    memcpy(out, text, n);
    out[n] = 0;
    return (int)n;
}

/* The metadata lines of a tokenized script, valid until the next call on this thread. */
const char *FlexiMetaData(const char *in)
{
    const unsigned char *text;
    long n = header((const unsigned char *)in, &text);
    if (n <= 0 || (long)strlen((const char *)text) < n) return NULL;
    free(meta);
    meta = calloc(n + 1, 1);
    if (!meta) return NULL;
    size_t o = 0;
    for (long i = 0; i < n;) {
        long end = i;
        while (end < n && text[end] != '\n') end++;
        long s = i;
        while (s < end && (text[s] == ' ' || text[s] == '\t' || text[s] == '\r')) s++;
        if (s < end && text[s] == '@') {
            long e = end;
            while (e > s && text[e - 1] == '\r') e--;
            memcpy(meta + o, text + s, e - s);
            o += e - s;
            meta[o++] = '\n';
        }
        i = end + 1;
    }
    meta[o] = 0;
    return meta;
}
