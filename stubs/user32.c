/*
 * Stand-in for Windows' user32.dll, which is the host under Mono and can't be had here.
 * It holds only the functions the program imports; each does nothing and answers as a
 * window with nothing to move, scroll or bring forward would. Built into libuser32.so
 * beside RpaRobotSimulator.exe, where Mono finds it for [DllImport("user32.dll")].
 */
#include <stdint.h>

typedef int (*EnumThreadWndProc)(intptr_t hWnd, intptr_t lParam);

typedef struct { int32_t left, top, right, bottom; } RECT;

int SendMessage(intptr_t hWnd, int msg, int wParam, int lParam) { return 0; }
int ReleaseCapture(void) { return 1; }
int SetForegroundWindow(intptr_t hWnd) { return 1; }
int GetScrollPos(int hWnd, int nBar) { return 0; }
int SetScrollPos(intptr_t hWnd, int nBar, int nPos, int bRedraw) { return 0; }
int PostMessageA(intptr_t hWnd, int msg, int wParam, int lParam) { return 1; }

/* No native dialogs exist under Mono, so the enumeration finds none. */
int EnumThreadWindows(int threadId, EnumThreadWndProc callback, intptr_t lParam) { return 1; }
int GetClassNameW(intptr_t hWnd, uint16_t *name, int maxCount) { if (maxCount > 0) name[0] = 0; return 0; }
int GetWindowRect(intptr_t hWnd, RECT *rect) { rect->left = rect->top = rect->right = rect->bottom = 0; return 0; }
int MoveWindow(intptr_t hWnd, int x, int y, int width, int height, int repaint) { return 0; }
