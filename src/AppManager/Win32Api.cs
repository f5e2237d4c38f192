/*
 * Shared Win32 values for positioning and showing windows, plus the RECT and WINDOWINFO structs
 * used with native window calls. Their field order and types must match the native definitions,
 * because sequential layout marshals them by position.
 */
using System;
using System.Runtime.InteropServices;

namespace AppManager
{
    // SetWindowPos / ShowWindow に渡す Win32 の定数
    public static class Win32Api
    {
        public static readonly IntPtr HWND_TOP = new IntPtr(0);
        /// <summary>
        /// HWND_TOPMOST is the handle value -1, which SetWindowPos uses to place a window above all
        /// windows that are not topmost.
        /// </summary>
        public static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);

        public const uint SWP_NOSIZE = 0x0001;
        public const uint SWP_NOMOVE = 0x0002;
        public const uint SWP_NOACTIVATE = 0x0010;
        public const uint SWP_SHOWWINDOW = 0x0040;

        public const int SW_SHOWNORMAL = 1;
        public const int SW_SHOWMINIMIZED = 2;
    }

    // GetWindowRect の矩形
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    // GetWindowInfo のウィンドウ情報
    [StructLayout(LayoutKind.Sequential)]
    public struct WINDOWINFO
    {
        public uint cbSize;
        public RECT rcWindow;
        public RECT rcClient;
        public uint dwStyle;
        public uint dwExStyle;
        public uint dwWindowStatus;
        public uint cxWindowBorders;
        public uint cyWindowBorders;
        public ushort atomWindowType;
        public ushort wCreatorVersion;
    }
}
