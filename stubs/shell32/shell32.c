/* A stand-in for shell32's SHGetFileInfo (FunClass.GetFileInfomation.GetTypeName), because shell32 is Windows' own:
 * start.sh builds this into libshell32.so on LD_LIBRARY_PATH, where Mono finds it for DllImport("shell32.dll").
 * It fills only szTypeName, from the file's extension ("TXT 文件"). */
#include <ctype.h>
#include <string.h>

typedef struct {
    void *hIcon;
    int iIcon;
    int dwAttributes;
    char szDisplayName[260];
    char szTypeName[80];
} SHFILEINFO;

int SHGetFileInfo(const char *pszPath, int dwFileAttributes, SHFILEINFO *psfi, int cbFileInfo, int uFlags)
{
    const char *dot = strrchr(pszPath, '.');
    int i = 0;
    if (dot == NULL || strchr(dot, '/') != NULL) {
        strcpy(psfi->szTypeName, "文件");
        return 1;
    }
    for (dot++; *dot && i < 60; dot++) psfi->szTypeName[i++] = toupper((unsigned char)*dot);
    strcpy(psfi->szTypeName + i, " 文件");
    return 1;
}
