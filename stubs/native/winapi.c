/*
 * Windows API (USER32, ADVAPI32, KERNEL32) の代替。Dencho と ImageConnectionsForHome が
 * P/Invoke する関数だけを持つ。Mono は exe の .config の <dllmap> でここへつなぐ。
 * 文字列は Mono が UTF-8 の char* で渡す(StringBuilder のバッファも、容量+1 バイト)。
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

/* ---- USER32: ウィンドウもシステムメニューも Windows のものは無い ---- */
void *GetSystemMenu(void *hWnd, unsigned bRevert) { return 0; }
unsigned RemoveMenu(void *hMenu, unsigned nPosition, unsigned wFlags) { return 0; }
void *FindWindow(const char *lpClassName, const char *lpWindowName) { return 0; }
int SendMessage(void *hWnd, unsigned Msg, unsigned wParam, void *lParam) { return 0; }

/* ---- ADVAPI32: レジストリは無いので、どのキーも見つからない(ERROR_FILE_NOT_FOUND) ---- */
int RegOpenKeyEx(void *hKey, const char *lpSubKey, unsigned ulOptions, unsigned samDesired, void **phkResult)
{
    *phkResult = 0;
    return 2;
}
int RegQueryValueEx(void *hKey, const char *lpValueName, void *lpReserved, unsigned *lpType, char *lpData, unsigned *lpcbData) { return 2; }
int RegCloseKey(void *hKey) { return 0; }

/* ---- KERNEL32 ---- */
unsigned GetTempPath(int nBufferLength, char *lpBuffer)
{
    const char *dir = getenv("TMPDIR");
    return snprintf(lpBuffer, nBufferLength, "%s/", dir && *dir ? dir : "/tmp");
}

static char *trim(char *s)
{
    char *e = s + strlen(s);
    while (isspace((unsigned char)*s)) s++;
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}

/* ini ファイルの 1 行を読む。[セクション] なら *in をそれが lpAppName かどうかにし、
   lpAppName のセクションの lpKeyName=値 なら値を返す。line は書き換える。 */
static char *ini_value(char *line, const char *lpAppName, const char *lpKeyName, int *in)
{
    char *s = trim(line), *eq;
    if (*s == '[') {
        s[strcspn(s, "]")] = 0;
        *in = !strcasecmp(trim(s + 1), lpAppName);
    } else if (*in && (eq = strchr(s, '=')) != NULL) {
        *eq = 0;
        if (!strcasecmp(trim(s), lpKeyName)) return trim(eq + 1);
    }
    return NULL;
}

int GetPrivateProfileString(const char *lpAppName, const char *lpKeyName, const char *lpDefault,
                            char *lpReturnedString, unsigned nSize, const char *lpFileName)
{
    char line[4096], *value = NULL;
    int in = 0;
    FILE *f = fopen(lpFileName, "r");
    while (f && !value && fgets(line, sizeof line, f)) value = ini_value(line, lpAppName, lpKeyName, &in);
    if (f) fclose(f);
    snprintf(lpReturnedString, nSize, "%s", value ? value : lpDefault ? lpDefault : "");
    return strlen(lpReturnedString);
}

unsigned GetPrivateProfileInt(const char *lpAppName, const char *lpKeyName, int nDefault, const char *lpFileName)
{
    char value[64];
    if (!GetPrivateProfileString(lpAppName, lpKeyName, "", value, sizeof value, lpFileName)) return nDefault;
    return strtol(value, NULL, 10);
}

/* キーがあれば値を置き換え、無ければセクションの末尾(セクションも無ければファイルの末尾)に足す */
int WritePrivateProfileString(const char *lpAppName, const char *lpKeyName, const char *lpString, const char *lpFileName)
{
    char line[4096], copy[4096], *out = NULL;
    size_t outLen = 0;
    int in = 0, done = 0;
    FILE *f = fopen(lpFileName, "r"), *o = open_memstream(&out, &outLen);
    while (f && fgets(line, sizeof line, f)) {
        line[strcspn(line, "\r\n")] = 0;
        strcpy(copy, line);
        int wasIn = in;
        char *value = ini_value(copy, lpAppName, lpKeyName, &in);
        if (!done && wasIn && !in) {
            fprintf(o, "%s=%s\n", lpKeyName, lpString);
            done = 1;
        }
        if (!done && value) {
            fprintf(o, "%s=%s\n", lpKeyName, lpString);
            done = 1;
            continue;
        }
        fprintf(o, "%s\n", line);
    }
    if (f) fclose(f);
    if (!done) {
        if (!in) fprintf(o, "[%s]\n", lpAppName);
        fprintf(o, "%s=%s\n", lpKeyName, lpString);
    }
    fclose(o);
    f = fopen(lpFileName, "w");
    if (f) {
        fwrite(out, 1, outLen, f);
        fclose(f);
    }
    free(out);
    return f != NULL;
}
