/*
 * Declares the user32 window functions and constants that FormMain uses to show, move, raise and
 * find windows and to register a hotkey. GetWindowZOrder gives a window's stacking position by
 * walking GetWindow with GW_HWNDNEXT and counting every window below it. A larger value means the
 * window is nearer the front.
 */
using System;
using System.Runtime.InteropServices;

namespace AppManager
{
    // FormMain が使う user32 / kernel32 の宣言と定数
    public partial class FormMain
    {
        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error read the failure code after this call
        /// returns false.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);

        [DllImport("user32.dll")]
        private static extern bool GetWindowInfo(IntPtr hWnd, ref WINDOWINFO pwi);

        /// <summary>
        /// IsZoomed and IsIconic are declared as int, so callers must test for a nonzero result
        /// rather than for 1.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int IsZoomed(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern int IsIconic(IntPtr hWnd);

        /// <summary>
        /// bRepaint is an int, and any nonzero value asks the window to repaint after the move.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool MoveWindow(IntPtr hWnd, int X, int Y, int nWidth, int nHeight, int bRepaint);

        [DllImport("user32.dll")]
        private static extern bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk);

        [DllImport("user32.dll")]
        private static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        [DllImport("user32.dll")]
        private static extern IntPtr GetWindow(IntPtr hWnd, uint uCmd);

        /// <summary>
        /// GW_HWNDNEXT returns the next window lower in the Z-order, and zero after the bottom
        /// window.
        /// </summary>
        private const uint GW_HWNDNEXT = 2;

        private const int SW_SHOWNORMAL = 1;
        private const int SW_MAXIMIZE = 3;
        private const int SW_RESTORE = 9;

        /// <summary>
        /// These values are passed as hWndInsertAfter to SetWindowPos. The value -1 places the
        /// window above all non-topmost windows, and -2 removes the topmost state.
        /// </summary>
        public static readonly IntPtr HWND_TOP = new IntPtr(0);
        public static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);
        public static readonly IntPtr HWND_NOTOPMOST = new IntPtr(-2);

        /// <summary>
        /// Combined as 0x0003, these flags keep the current size and position, so SetWindowPos
        /// changes only the stacking order.
        /// </summary>
        private const uint SWP_NOSIZE = 0x0001;
        private const uint SWP_NOMOVE = 0x0002;

        /// <summary>
        /// Together with RegisterHotKey, MOD_CONTROL and VK_L describe the Ctrl+L key combination.
        /// </summary>
        private const uint MOD_CONTROL = 0x0002;
        private const uint VK_L = 0x4C;

        // 重なり順（後ろに重なるウィンドウの数：最背面が 0 で、前面ほど大きい）を求める。
        // リストは背面から前面の順（SortProcessList は小さい順）
        private static bool GetWindowZOrder(IntPtr hWnd, out int zOrder)
        {
            // The out parameter must be set before the early return, so a zero handle yields false
            // with an order of 0.
            zOrder = 0;
            if (hWnd == IntPtr.Zero) return false;
            // Example: with three windows below hWnd the loop runs three times and zOrder becomes
            // 3, while the bottom window gets 0. The cost grows with the number of windows below.
            IntPtr h = GetWindow(hWnd, GW_HWNDNEXT);
            while (h != IntPtr.Zero)
            {
                zOrder++;
                h = GetWindow(h, GW_HWNDNEXT);
            }
            return true;
        }
    }
}
