/* Stand-in for the host's user32.dll (window management of the Windows desktop). It is built as
   libuser32.so and libUser32.so beside ScanManage.exe, so Mono answers DllImport("user32.dll")
   and DllImport("User32.dll") with it. There is no Windows desktop here: the calls report success
   and change nothing. */
#include <stdint.h>

int ShowWindowAsync(void *hwnd, int cmdShow) { return 1; }

int SetForegroundWindow(void *hwnd) { return 1; }

/* SendMessageA: no window receives the message; 0 is what an unhandled message returns. */
intptr_t SendMessageA(void *hwnd, int msg, intptr_t wParam, intptr_t lParam) { return 0; }
