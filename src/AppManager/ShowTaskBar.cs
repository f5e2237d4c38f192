/*
 * Controls the Windows taskbar through the shell's app-bar messages: it shows the tray window,
 * reads whether auto-hide is on, and switches between auto-hide and always-on-top.
 * ShowTaskBar_INIT first makes the taskbar visible and then applies the auto-hide choice kept in
 * GlobalObject_002. Every native call is wrapped in a try, so a failure is swallowed and the
 * taskbar stays as it was.
 */
using System;
using System.Runtime.InteropServices;

namespace AppManager
{
    // タスクバーの表示と自動的に隠す設定
    public class ShowTaskBar
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct APPBARDATA
        {
            public uint cbSize;
            public IntPtr hWnd;
            public uint uCallbackMessage;
            public uint uEdge;
            public RECT rc;
            public IntPtr lParam;
        }

        [DllImport("shell32.dll")]
        private static extern UIntPtr SHAppBarMessage(uint dwMessage, ref APPBARDATA pData);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        private const uint ABM_GETSTATE = 0x00000004;
        private const uint ABM_SETSTATE = 0x0000000A;
        private const int ABS_AUTOHIDE = 0x0000001;
        private const int ABS_ALWAYSONTOP = 0x0000002;
        private const int SW_SHOW = 5;

        // タスクバーを表示する（起動時の「自動的に隠す」の状態に戻す）
        public void ShowTaskBar_INIT()
        {
            try
            {
                IntPtr tray = FindWindow("Shell_TrayWnd", null);
                if (tray != IntPtr.Zero) ShowWindow(tray, SW_SHOW);
            }
            catch { }

            if (GlobalObject_002.Instance.SerializeVar.AppStarted_TaskBarAutoHide)
            {
                TaskBar_AutoHide_ON_Setting();
            }
            else
            {
                TaskBar_AutoHide_OFF_Setting();
            }
        }

        public void TaskBar_AutoHide_ON_Setting()
        {
            SetState_UserFunc(ABS_AUTOHIDE);
        }

        public void TaskBar_AutoHide_OFF_Setting()
        {
            SetState_UserFunc(ABS_ALWAYSONTOP);
        }

        // 今、タスクバーが「自動的に隠す」になっているか
        public bool IsAutoHide_UserFunc()
        {
            try
            {
                var data = new APPBARDATA();
                // cbSize must hold the struct's marshalled size, or SHAppBarMessage will not
                // accept the data.
                data.cbSize = (uint)Marshal.SizeOf(typeof(APPBARDATA));
                // ABM_GETSTATE returns the state flags, and only the auto-hide bit is tested. Any
                // exception counts as not auto-hidden.
                return (SHAppBarMessage(ABM_GETSTATE, ref data).ToUInt32() & ABS_AUTOHIDE) != 0;
            }
            catch
            {
                return false;
            }
        }

        // 今と同じ状態なら何もしない（設定し直すとタスクバーが並べ直されてちらつく）
        private void SetState_UserFunc(int state)
        {
            try
            {
                var data = new APPBARDATA();
                data.cbSize = (uint)Marshal.SizeOf(typeof(APPBARDATA));
                data.hWnd = FindWindow("Shell_TrayWnd", null);
                if (data.hWnd == IntPtr.Zero) return;

                // Example: asking for ABS_ALWAYSONTOP while auto-hide is already off compares
                // false with false, so the method returns without sending anything.
                if (IsAutoHide_UserFunc() == ((state & ABS_AUTOHIDE) != 0)) return;

                // The wanted flags go in lParam, and ABM_SETSTATE replaces the whole state, so the
                // OFF setting leaves only always-on-top set.
                data.lParam = (IntPtr)state;
                SHAppBarMessage(ABM_SETSTATE, ref data);
            }
            catch { }
        }
    }
}
