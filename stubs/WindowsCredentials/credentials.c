/*
 * Stand-in for the Windows credential store (advapi32.dll: CredReadW, CredWriteW, CredDeleteW,
 * CredFree) and the Windows credential prompt (credui.dll: CredUIPromptForWindowsCredentialsW,
 * CredPackAuthenticationBufferW, CredUnPackAuthenticationBufferW), for Mono on Linux, where
 * DllImport("Advapi32.dll") loads libAdvapi32.so and DllImport("credui.dll") loads libcredui.so.
 * Written from the Win32 signatures that TcCredentialManager calls; not Windows code.
 *
 * The store keeps generic credentials in one file, one line each, so that a credential written by
 * one process is read by the next. Its path is VALDANO_CREDENTIAL_STORE, or ~/.valdano-credentials.
 * The prompt is a console stand-in for the Windows dialog: it reads the user name and the password
 * as two lines from standard input, and cancels when there is no input. It never invents a credential.
 * Strings are UTF-16, as CharSet.Unicode passes them; errors are reported through errno, which Mono
 * returns from Marshal.GetLastWin32Error.
 */
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_INVALID_PARAMETER 87
#define ERROR_NOT_FOUND 1168
#define ERROR_CANCELLED 1223
#define CREDUIWIN_CHECKBOX 0x2
#define FIELD_COUNT 4 /* target, user name, comment, secret */

typedef uint16_t wchar;

typedef struct {
    uint32_t Flags;
    uint32_t Type;
    wchar *TargetName;
    wchar *Comment;
    uint32_t LastWritten[2];
    uint32_t CredentialBlobSize;
    uint8_t *CredentialBlob;
    uint32_t Persist;
    uint32_t AttributeCount;
    void *Attributes;
    wchar *TargetAlias;
    wchar *UserName;
} Credential;

typedef struct {
    uint32_t Type, Persist;
    size_t size[FIELD_COUNT];
    uint8_t *data[FIELD_COUNT];
} Record;

static size_t wide_bytes(const wchar *s)
{
    size_t n = 0;
    while (s && s[n]) n++;
    return n * sizeof(wchar);
}

static const char *store_path(char *buffer, size_t size)
{
    const char *path = getenv("VALDANO_CREDENTIAL_STORE");
    if (path && *path) return path;
    snprintf(buffer, size, "%s/.valdano-credentials", getenv("HOME") ? getenv("HOME") : ".");
    return buffer;
}

/* A line: type, persistence, then each field as hexadecimal bytes, separated by spaces. */
static int read_record(FILE *file, Record *record)
{
    if (fscanf(file, "%u %u", &record->Type, &record->Persist) != 2) return 0;
    for (int i = 0; i < FIELD_COUNT; i++) {
        char hex[8192];
        if (fscanf(file, " %8191[0-9a-f-]", hex) != 1) return 0;
        size_t length = hex[0] == '-' ? 0 : strlen(hex) / 2;
        record->size[i] = length;
        record->data[i] = calloc(length + sizeof(wchar), 1);
        for (size_t j = 0; j < length; j++) {
            unsigned byte;
            sscanf(hex + 2 * j, "%2x", &byte);
            record->data[i][j] = (uint8_t)byte;
        }
    }
    return 1;
}

static void write_record(FILE *file, const Record *record)
{
    fprintf(file, "%u %u", record->Type, record->Persist);
    for (int i = 0; i < FIELD_COUNT; i++) {
        fputc(' ', file);
        if (record->size[i] == 0) fputc('-', file);
        for (size_t j = 0; j < record->size[i]; j++) fprintf(file, "%02x", record->data[i][j]);
    }
    fputc('\n', file);
}

static void free_record(Record *record)
{
    for (int i = 0; i < FIELD_COUNT; i++) free(record->data[i]);
}

static int same_target(const Record *record, const wchar *target, uint32_t type)
{
    size_t size = wide_bytes(target);
    return record->Type == type && record->size[0] == size && memcmp(record->data[0], target, size) == 0;
}

/* Copies every record except the one for target into a new store; adds the given one if any. */
static int rewrite_store(const wchar *target, uint32_t type, const Record *replacement)
{
    char buffer[4096], temporary[4200];
    const char *path = store_path(buffer, sizeof buffer);
    snprintf(temporary, sizeof temporary, "%s.%d", path, (int)getpid());
    FILE *out = fopen(temporary, "w");
    if (!out) return 0;
    int found = 0;
    FILE *in = fopen(path, "r");
    Record record;
    while (in && read_record(in, &record)) {
        if (same_target(&record, target, type)) found = 1;
        else write_record(out, &record);
        free_record(&record);
    }
    if (in) fclose(in);
    if (replacement) write_record(out, replacement);
    fclose(out);
    rename(temporary, path);
    return found;
}

int CredReadW(const wchar *target, uint32_t type, uint32_t flags, Credential **credential)
{
    char buffer[4096];
    FILE *in = fopen(store_path(buffer, sizeof buffer), "r");
    Record record;
    while (in && read_record(in, &record)) {
        if (same_target(&record, target, type)) {
            fclose(in);
            size_t total = sizeof(Credential);
            for (int i = 0; i < FIELD_COUNT; i++) total += record.size[i] + sizeof(wchar);
            Credential *result = calloc(1, total);
            uint8_t *cursor = (uint8_t *)(result + 1);
            uint8_t *fields[FIELD_COUNT];
            for (int i = 0; i < FIELD_COUNT; i++) {
                fields[i] = cursor;
                memcpy(cursor, record.data[i], record.size[i]);
                cursor += record.size[i] + sizeof(wchar);
            }
            result->Type = record.Type;
            result->Persist = record.Persist;
            result->TargetName = (wchar *)fields[0];
            result->UserName = (wchar *)fields[1];
            result->Comment = record.size[2] ? (wchar *)fields[2] : NULL;
            result->CredentialBlob = record.size[3] ? fields[3] : NULL;
            result->CredentialBlobSize = (uint32_t)record.size[3];
            free_record(&record);
            *credential = result;
            return 1;
        }
        free_record(&record);
    }
    if (in) fclose(in);
    *credential = NULL;
    errno = ERROR_NOT_FOUND;
    return 0;
}

int CredWriteW(const Credential *credential, uint32_t flags)
{
    if (!credential || !credential->TargetName) {
        errno = ERROR_INVALID_PARAMETER;
        return 0;
    }
    Record record = { credential->Type, credential->Persist,
        { wide_bytes(credential->TargetName), wide_bytes(credential->UserName), wide_bytes(credential->Comment), credential->CredentialBlobSize },
        { (uint8_t *)credential->TargetName, (uint8_t *)credential->UserName, (uint8_t *)credential->Comment, credential->CredentialBlob } };
    rewrite_store(credential->TargetName, credential->Type, &record);
    return 1;
}

int CredDeleteW(const wchar *target, uint32_t type, uint32_t flags)
{
    if (rewrite_store(target, type, NULL)) return 1;
    errno = ERROR_NOT_FOUND;
    return 0;
}

int CredFree(void *buffer)
{
    free(buffer);
    return 1;
}

/* The prompt's packed form: the user name, a zero, the password, a zero (UTF-16). */
int CredPackAuthenticationBufferW(uint32_t flags, const wchar *userName, const wchar *password, uint8_t *packed, uint32_t *packedSize)
{
    size_t user = wide_bytes(userName), secret = wide_bytes(password);
    uint32_t needed = (uint32_t)(user + secret + 2 * sizeof(wchar));
    if (!packed || *packedSize < needed) {
        *packedSize = needed;
        errno = ERROR_INSUFFICIENT_BUFFER;
        return 0;
    }
    memset(packed, 0, needed);
    memcpy(packed, userName, user);
    memcpy(packed + user + sizeof(wchar), password, secret);
    *packedSize = needed;
    return 1;
}

static int copy_out(const wchar *source, wchar *target, uint32_t *length)
{
    uint32_t needed = (uint32_t)(wide_bytes(source) / sizeof(wchar) + 1);
    if (!target || *length < needed) {
        *length = needed;
        return 0;
    }
    memcpy(target, source, needed * sizeof(wchar));
    *length = needed;
    return 1;
}

int CredUnPackAuthenticationBufferW(uint32_t flags, const uint8_t *packed, uint32_t packedSize, wchar *userName, uint32_t *userNameLength,
    wchar *domainName, uint32_t *domainNameLength, wchar *password, uint32_t *passwordLength)
{
    const wchar *user = (const wchar *)packed;
    const wchar *secret = (const wchar *)(packed + wide_bytes(user) + sizeof(wchar));
    const wchar empty = 0;
    int copied = copy_out(user, userName, userNameLength);
    copied &= copy_out(&empty, domainName, domainNameLength);
    copied &= copy_out(secret, password, passwordLength);
    if (!copied) errno = ERROR_INSUFFICIENT_BUFFER;
    return copied;
}

typedef struct {
    uint32_t Size;
    void *Parent;
    const wchar *MessageText;
    const wchar *CaptionText;
    void *Banner;
} CredUiInfo;

static void print_wide(const wchar *text)
{
    for (; text && *text; text++) fputc(*text < 128 ? (char)*text : '?', stderr);
}

/* Reads one line from file descriptor 0 without buffering; returns 0 at the end of the input. */
static int read_line(wchar *line, size_t capacity)
{
    size_t length = 0;
    unsigned char c;
    ssize_t got;
    while ((got = read(0, &c, 1)) == 1 && c != '\n') {
        if (c != '\r' && length + 1 < capacity) line[length++] = c;
    }
    line[length] = 0;
    return got == 1 || length > 0;
}

uint32_t CredUIPromptForWindowsCredentialsW(const CredUiInfo *info, uint32_t authError, uint32_t *authPackage, const uint8_t *inBuffer,
    uint32_t inBufferSize, uint8_t **outBuffer, uint32_t *outBufferSize, int *save, uint32_t flags)
{
    wchar userName[513], password[513];
    if (info) {
        print_wide(info->CaptionText);
        fputs(": ", stderr);
        print_wide(info->MessageText);
        fputc('\n', stderr);
    }
    fputs("User name: ", stderr);
    if (!read_line(userName, 513)) return ERROR_CANCELLED;
    if (!userName[0] && inBuffer && inBufferSize) memcpy(userName, inBuffer, wide_bytes((const wchar *)inBuffer) + sizeof(wchar));
    fputs("Password: ", stderr);
    if (!read_line(password, 513)) return ERROR_CANCELLED;
    if (save && !(flags & CREDUIWIN_CHECKBOX)) *save = 0;
    *outBufferSize = 0;
    CredPackAuthenticationBufferW(0, userName, password, NULL, outBufferSize);
    *outBuffer = malloc(*outBufferSize);
    CredPackAuthenticationBufferW(0, userName, password, *outBuffer, outBufferSize);
    return 0;
}
