/*
 * Stand-in for the Windows system DLLs (user32, kernel32, dwmapi, ntdll, shell32) under Mono on
 * Linux. It is NOT Windows: every entry point that the program declares with DllImport is here
 * with the declared signature, does nothing, and gives the neutral answer: no window found and
 * no rectangle for queries, success for calls that only ask Windows to do something.
 * src/AppManager/App.config maps the DLL names to this library with Mono's dllmap entries.
 * Built with: gcc -shared -fPIC -o libwin32stub.so win32stub.c
 */
#include <stdint.h>
#include <string.h>

typedef int BOOL;
typedef void *HANDLE;

/* ---------- user32 ---------- */

BOOL SetWindowPos(HANDLE hWnd, HANDLE hWndInsertAfter, int x, int y, int cx, int cy, unsigned int flags) { return 1; }
BOOL SetForegroundWindow(HANDLE hWnd) { return 1; }
BOOL ShowWindow(HANDLE hWnd, int nCmdShow) { return 0; }
BOOL MoveWindow(HANDLE hWnd, int x, int y, int w, int h, int repaint) { return 1; }
BOOL RegisterHotKey(HANDLE hWnd, int id, unsigned int mods, unsigned int vk) { return 1; }
BOOL UnregisterHotKey(HANDLE hWnd, int id) { return 1; }
HANDLE SetFocus(HANDLE hWnd) { return 0; }
BOOL PostMessage(HANDLE hWnd, int msg, intptr_t wParam, intptr_t lParam) { return 1; }
intptr_t SendMessage(HANDLE hWnd, int msg, intptr_t wParam, intptr_t lParam) { return 0; }
unsigned int SendInput(unsigned int nInputs, void *inputs, int cbSize) { return nInputs; }

/* queries: nothing found */
BOOL EnumDisplayDevices(const void *device, int devNum, void *displayDevice, int flags) { return 0; }
HANDLE FindWindow(const void *className, const void *windowName) { return 0; }
HANDLE FindWindowEx(HANDLE parent, HANDLE childAfter, const void *className, const void *windowName) { return 0; }
BOOL EnumWindows(void *callback, intptr_t lParam) { return 1; }
HANDLE GetWindow(HANDLE hWnd, unsigned int cmd) { return 0; }
BOOL IsZoomed(HANDLE hWnd) { return 0; }
BOOL IsIconic(HANDLE hWnd) { return 0; }

BOOL GetWindowRect(HANDLE hWnd, int *rect)
{
    memset(rect, 0, 4 * sizeof(int));
    return 0;
}

BOOL GetWindowInfo(HANDLE hWnd, void *info) { return 0; }

intptr_t SendMessageTimeout(HANDLE hWnd, int msg, intptr_t wParam, intptr_t lParam, int flags, int timeout, intptr_t *result)
{
    *result = 0;
    return 0;
}

unsigned int GetWindowThreadProcessId(HANDLE hWnd, unsigned int *processId)
{
    *processId = 0;
    return 0;
}

BOOL ClientToScreen(HANDLE hWnd, int *point) { return 0; }
BOOL ScreenToClient(HANDLE hWnd, int *point) { return 0; }

/* display power notification: a dummy registration handle */
HANDLE RegisterPowerSettingNotification(HANDLE hRecipient, const void *powerSettingGuid, int flags) { return (HANDLE)1; }
BOOL UnregisterPowerSettingNotification(HANDLE handle) { return 1; }

/* ---------- kernel32 ---------- */

/* no process to open, so nothing to allocate, read or write */
HANDLE OpenProcess(unsigned int access, BOOL inheritHandle, unsigned int processId) { return 0; }
void *VirtualAllocEx(HANDLE process, void *address, size_t size, unsigned int allocationType, unsigned int protect) { return 0; }
BOOL VirtualFreeEx(HANDLE process, void *address, size_t size, unsigned int freeType) { return 1; }

BOOL ReadProcessMemory(HANDLE process, const void *address, void *buffer, size_t size, size_t *read)
{
    memset(buffer, 0, size);
    *read = 0;
    return 0;
}

BOOL WriteProcessMemory(HANDLE process, void *address, const void *buffer, size_t size, size_t *written)
{
    *written = 0;
    return 0;
}

BOOL CloseHandle(HANDLE handle) { return 1; }

/* the previous state: ES_CONTINUOUS */
unsigned int SetThreadExecutionState(unsigned int esFlags) { return 0x80000000u; }

/* ---------- dwmapi ---------- */

int DwmSetWindowAttribute(HANDLE hWnd, int attr, unsigned int *value, int size) { return 0; }

/* ---------- ntdll ---------- */

/* STATUS_NOT_IMPLEMENTED: no version to report */
int RtlGetVersion(void *versionInfo) { return (int)0xC0000002; }

/* ---------- shell32 ---------- */

/* ABM_GETSTATE: no state bits; ABM_SETSTATE: nothing to do */
uintptr_t SHAppBarMessage(unsigned int dwMessage, void *data) { return 0; }
