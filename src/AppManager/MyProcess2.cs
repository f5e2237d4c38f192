/*
 * Finds a visible, enabled top-level window owned by a given process id through the Win32
 * EnumWindows call. FindWindowsHandle puts the pid in a PID2H object and passes it with
 * HandleReport as the callback. EnumWindows then calls HandleReport for each top-level window
 * until it returns false. The first matching handle is written back into the same PID2H object. If
 * no window matches, Handle stays 0 and IntPtr.Zero is returned.
 */
using System;
using System.Runtime.InteropServices;
using I4Framework;

namespace APPManager
{
    class MyProcess2
    {
        [DllImport("user32.dll")]
        public static extern int EnumWindows(FindHandleCallBack callPtr, PID2H lPar);
        [DllImport("user32.dll")]
        public static extern uint GetWindowThreadProcessId(IntPtr hWnd, ref uint lpdwProcessId);
        [DllImport("user32.dll")]
        public static extern Boolean IsWindowVisible(IntPtr hWnd);
        [DllImport("user32.dll")]
        public static extern Boolean IsWindowEnabled(IntPtr hWnd);

        public delegate bool FindHandleCallBack(IntPtr hwnd, PID2H lParam);
        /// <summary>
        /// Carries the pid into the callback and the found handle back out; Handle keeps its
        /// default 0 until a match is seen.
        /// </summary>
        public class PID2H
        {
            public int Handle;
            public int PID;
        }

        /// <summary>
        /// Returning true tells EnumWindows to continue with the next window, and returning false
        /// stops it.
        /// </summary>
        public bool HandleReport(IntPtr hwnd, PID2H lParam)
        {
            UInt32 r = 0;
            GetWindowThreadProcessId(hwnd, ref r);
            // A window qualifies only if its owning process id equals the requested pid and it is
            // both visible and enabled.
            if (r == lParam.PID && IsWindowVisible(hwnd) && IsWindowEnabled(hwnd))
            {
                lParam.Handle = (int)hwnd;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 利用PID去取得主Window Handle
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public IntPtr FindWindowsHandle(int pid)
        {
            IntPtr _Result = IntPtr.Zero;
            try
            {
                // The delegate is held in a local for the length of the synchronous EnumWindows
                // call that uses it.
                FindHandleCallBack pCallBack = new FindHandleCallBack(this.HandleReport);
                PID2H pHandle = new PID2H();
                pHandle.PID = pid;
                EnumWindows(pCallBack, pHandle);
                // Still zero here when no window matched, so callers get IntPtr.Zero. The same
                // value is returned after a logged exception.
                _Result = (IntPtr)pHandle.Handle;
            }
            catch (Exception ex)
            {
                Func.SystemLogger(Define.LogStatus.Error, this, new String[] { ex.ToString() });
            }
            return _Result;
        }
    }
}
