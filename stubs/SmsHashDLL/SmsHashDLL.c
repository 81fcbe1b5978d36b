/* Stand-in for SmsHashDLL (a native Windows library, not in the repository) that RentaNex's
 * SMSPackageManager P/Invokes as "SmsHashDLL.dll" to sign and check the sms.ldf of a staging
 * package. Only the called export, KeyHashFile_MD5, is here: the keyed MD5 (HMAC-MD5, OpenSSL
 * libcrypto) of the file's bytes under the key the caller hands in.
 * The caller passes the file name as a UTF-16 string (Marshal.StringToHGlobalUni), may use '\'
 * as separator, reads *HashBufferSize bytes from the returned pointer and frees nothing, so the
 * hash lives in a per-thread buffer here; a file that can't be read gives NULL and size 0.
 * Build: stubs/SmsHashDLL/build.sh (gcc, libssl-dev) -> bin/libSmsHashDLL.so. */
#include <stdio.h>
#include <stdlib.h>
#include <stdint.h>
#include <openssl/evp.h>
#include <openssl/hmac.h>

static __thread unsigned char hash[EVP_MAX_MD_SIZE];

/* UTF-16 name to a UTF-8 path with '/' separators; NULL if out of memory. */
static char *to_path(const uint16_t *name)
{
    size_t n = 0, o = 0;
    while (name[n]) n++;
    char *path = malloc(n * 3 + 1);
    if (!path) return NULL;
    for (size_t i = 0; i < n; i++) {
        uint32_t c = name[i];
        if (c >= 0xD800 && c < 0xDC00 && name[i + 1] >= 0xDC00 && name[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (name[++i] - 0xDC00);
        if (c == '\\') c = '/';
        if (c < 0x80) path[o++] = (char)c;
        else if (c < 0x800) { path[o++] = 0xC0 | c >> 6; path[o++] = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { path[o++] = 0xE0 | c >> 12; path[o++] = 0x80 | (c >> 6 & 0x3F); path[o++] = 0x80 | (c & 0x3F); }
        else { path[o++] = 0xF0 | c >> 18; path[o++] = 0x80 | (c >> 12 & 0x3F); path[o++] = 0x80 | (c >> 6 & 0x3F); path[o++] = 0x80 | (c & 0x3F); }
    }
    path[o] = 0;
    return path;
}

unsigned char *KeyHashFile_MD5(const uint16_t *FileNameWithPath, const unsigned char *KeyByteBuffer,
                               uint32_t KeyByteBufferSize, uint32_t *HashBufferSize)
{
    *HashBufferSize = 0;
    char *path = to_path(FileNameWithPath);
    FILE *file = path ? fopen(path, "rb") : NULL;
    free(path);
    if (!file) return NULL;

    unsigned char *data = NULL;
    long size = fseek(file, 0, SEEK_END) == 0 ? ftell(file) : -1;
    if (size >= 0 && fseek(file, 0, SEEK_SET) == 0 && (data = malloc(size ? size : 1))
        && fread(data, 1, size, file) == (size_t)size) {
        unsigned int length = 0;
        if (HMAC(EVP_md5(), KeyByteBuffer, (int)KeyByteBufferSize, data, (size_t)size, hash, &length))
            *HashBufferSize = length;
    }
    free(data);
    fclose(file);
    return *HashBufferSize ? hash : NULL;
}
