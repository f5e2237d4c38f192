/*
 * Gathers helpers for a form that switches sound on and off. The helpers read the real Windows
 * version, mute or unmute NAudio output endpoints, and build a text report that sorts devices by
 * keywords in their names. Other helpers replace a combo box's native drop-down with a callback,
 * append log lines under the app's Data folder, shrink fonts until text fits, and route the Delete
 * key to a handler. The static fields at the end hold audio watchers, window handles and off-timer
 * state, and every instance of the form shares them. The helpers only meet through that shared
 * static state.
 */
using AudioMediaManager;
using NAudio.CoreAudioApi;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AppManager
{
    public partial class Form_ON_OFF_Music : Form
    {
        /// <summary>
        /// Reads the OS version from ntdll's RtlGetVersion, which reports the running version
        /// directly and is not shaped by the application manifest the way GetVersionEx is.
        /// </summary>
        private class OSVersionHelper_002
        {
            /// <summary>
            /// Sequential layout keeps the fields in the same order as the native version
            /// structure, so the call can fill them in place.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            public struct OSVERSIONINFOEX
            {
                public uint dwOSVersionInfoSize;

                public uint dwMajorVersion;

                public uint dwMinorVersion;

                public uint dwBuildNumber;

                public uint dwPlatformId;

                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
                public string szCSDVersion;
            }

            [DllImport("ntdll.dll", SetLastError = true)]
            private static extern int RtlGetVersion(ref OSVERSIONINFOEX versionInfo);

            public static Version GetWindowsVersion()
            {
                OSVERSIONINFOEX versionInfo = default(OSVERSIONINFOEX);

                // The size field must be set before the call, because the native function reads it
                // to learn which structure variant it was given.
                versionInfo.dwOSVersionInfoSize = (uint)Marshal.SizeOf(typeof(OSVERSIONINFOEX));

                // RtlGetVersion returns an NTSTATUS code, and 0 is STATUS_SUCCESS; any other value
                // falls through to the exception below.
                if (RtlGetVersion(ref versionInfo) == 0)
                {
                    // The build number becomes the third component, so Windows 10 build 19045
                    // yields 10.0.19045.
                    return new Version((int)versionInfo.dwMajorVersion, (int)versionInfo.dwMinorVersion, (int)versionInfo.dwBuildNumber);
                }

                throw new Exception("Failed to get OS version");
            }

            public static bool IsWindows10OrGreater()
            {
                try
                {
                    // Version compares major, then minor, then build, so Windows 8.1 (6.3.9600)
                    // gives false and any 10.0 build from 10240 upward gives true.
                    return GetWindowsVersion() >= new Version(10, 0, 10240);
                }
                catch (Exception)
                {
                    // When the version cannot be read, the check assumes Windows 10 or later and
                    // records that assumption in the shared settings flag.
                    GlobalObject_002.Instance.SerializeVar.IsWindows10OrGreater_Flag = true;
                    return true;
                }
            }
        }

        /// <summary>
        /// Matches the EnumWindows callback signature; returning true asks Windows to continue the
        /// enumeration.
        /// </summary>
        public delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

        /// <summary>
        /// Field order matches the Win32 MARGINS structure: left, right, top, bottom widths in
        /// pixels.
        /// </summary>
        public struct MARGINS
        {
            public int cxLeftWidth;

            public int cxRightWidth;

            public int cyTopHeight;

            public int cyBottomHeight;
        }

        /// <summary>
        /// Same layout as the Win32 RECT; Right and Bottom are edge coordinates, so width is Right
        /// minus Left.
        /// </summary>
        public struct RECT
        {
            public int Left;

            public int Top;

            public int Right;

            public int Bottom;
        }

        /// <summary>
        /// Holds one MMDeviceEnumerator created in the constructor and reused by every method,
        /// except the session listing, which opens and disposes its own.
        /// </summary>
        public class PCMuteController
        {
            private MMDeviceEnumerator deviceEnumerator;

            public PCMuteController()
            {
                deviceEnumerator = new MMDeviceEnumerator();
            }

            public void MutePC()
            {
                try
                {
                    // Only active render (output) endpoints are visited, so disabled or unplugged
                    // devices keep their state. The try wraps the whole loop, so an error on one
                    // device skips every device after it.
                    foreach (MMDevice item in deviceEnumerator.EnumerateAudioEndPoints(DataFlow.Render, DeviceState.Active))
                    {
                        if (item.AudioEndpointVolume != null)
                        {
                            item.AudioEndpointVolume.Mute = true;
                            Console.WriteLine(item.FriendlyName + " のオーディオをミュートしました。");
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("ミュート中にエラーが発生しました: " + ex.Message);
                }
            }

            public void UnmutePC()
            {
                try
                {
                    foreach (MMDevice item in deviceEnumerator.EnumerateAudioEndPoints(DataFlow.Render, DeviceState.Active))
                    {
                        if (item.AudioEndpointVolume != null)
                        {
                            item.AudioEndpointVolume.Mute = false;
                            Console.WriteLine(item.FriendlyName + " のオーディオミュートを解除しました。");
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("ミュート解除中にエラーが発生しました: " + ex.Message);
                }
            }

            public void UnmuteSystemAudio()
            {
                try
                {
                    // Unlike UnmutePC, this touches only the default multimedia output device.
                    MMDevice defaultAudioEndpoint = deviceEnumerator.GetDefaultAudioEndpoint(DataFlow.Render, Role.Multimedia);
                    if (defaultAudioEndpoint != null)
                    {
                        // The state is checked first so an already unmuted device is left
                        // unwritten and only reported.
                        if (defaultAudioEndpoint.AudioEndpointVolume.Mute)
                        {
                            defaultAudioEndpoint.AudioEndpointVolume.Mute = false;
                            Console.WriteLine(defaultAudioEndpoint.FriendlyName + " のミュートを解除しました。");
                        }
                        else
                        {
                            Console.WriteLine(defaultAudioEndpoint.FriendlyName + " は既にミュート解除されています。");
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("システムのオーディオミュート解除中にエラーが発生しました: " + ex.Message);
                }
            }

            /// <summary>
            /// Produces text shaped like "yyyy/MM/dd (full Japanese weekday) HH:mm:ss". The
            /// invariant culture keeps the slashes and colons fixed whatever the user's locale is.
            /// </summary>
            public string TimeStamp()
            {
                DateTime now = DateTime.Now;
                string arg = now.ToString("dddd", new CultureInfo("ja-JP"));
                return now.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture) + " (" + arg + ") " + now.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
            }

            /// <summary>
            /// Returns the friendly names of the active output endpoints, one per line. On any
            /// error it returns an empty string and drops any names already gathered.
            /// </summary>
            public string Output_EnableHeadphoneInfo_002()
            {
                string text = "";
                try
                {
                    foreach (MMDevice item in deviceEnumerator.EnumerateAudioEndPoints(DataFlow.Render, DeviceState.Active))
                    {
                        if (item.AudioEndpointVolume == null)
                        {
                            continue;
                        }
                        // Matching is done on a lowercased copy; the Japanese keywords have no
                        // case and are unaffected.
                        string lowerName = item.FriendlyName.ToLower();
                        text = text + item.FriendlyName + "\n";
                        if (!lowerName.Contains("headphone") && !lowerName.Contains("headset") && !lowerName.Contains("earphone") && !lowerName.Contains("audio jack") && !lowerName.Contains("sound device") && !lowerName.Contains("ヘッドホン") && !lowerName.Contains("ヘッドフォン") && !lowerName.Contains("ヘッドセット") && !lowerName.Contains("イヤホン") && !lowerName.Contains("イヤフォン") && !lowerName.Contains("bluetooth") && !lowerName.Contains("speakers") && !lowerName.Contains("comp") && !lowerName.Contains("asio") && !lowerName.Contains("スピーカー"))
                        {
                            _ = item.AudioEndpointVolume.Mute;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("ヘッドフォンの有効化中にエラーが発生しました: " + ex.Message);
                    text = "";
                }
                return text;
            }

            /// <summary>
            /// Builds a multi-section report: a header with the timestamp and assembly version, the
            /// device list with each device's classification, the mute state of each app session on
            /// the default device, and the default device's own state, followed by a footer. Each
            /// section has its own try, so a failure in one section still lets the others appear.
            /// </summary>
            public string Output_EnableHeadphoneInfo()
            {
                string text = "";
                text += TimeStamp();
                text += "                    ";
                text = text + "液晶保護アプリ  Ver." + AssemblyInfo.GetAssemblyVersion();
                text += "\n\n";
                text += "■ヘッドフォンを有効にし、スピーカーをミュートにするための設定情報（「🎧設定」でカスタマイズする前の設定）";
                text += "\n\n\n";
                text += "【ＰＣの音源一覧】";
                text += "\n\n";
                try
                {
                    foreach (MMDevice item in deviceEnumerator.EnumerateAudioEndPoints(DataFlow.Render, DeviceState.Active))
                    {
                        if (item.AudioEndpointVolume == null)
                        {
                            continue;
                        }
                        string lowerName = item.FriendlyName.ToLower();
                        text = text + item.FriendlyName + "\t\t";
                        // The headphone keywords are tested before the speaker keywords, so order
                        // matters. "Speakers (Bluetooth Audio)" lowercases to a name containing
                        // "bluetooth" and lands in this first branch, not the speaker branch.
                        // "comp" matches any name that contains those four letters.
                        if (lowerName.Contains("headphone") || lowerName.Contains("headset") || lowerName.Contains("earphone") || lowerName.Contains("audio jack") || lowerName.Contains("sound device") || lowerName.Contains("ヘッドホン") || lowerName.Contains("ヘッドフォン") || lowerName.Contains("ヘッドセット") || lowerName.Contains("イヤホン") || lowerName.Contains("イヤフォン") || lowerName.Contains("bluetooth"))
                        {
                            text += "【液晶保護アプリがミュート解除】\tFalse\n";
                        }
                        else if (lowerName.Contains("speakers") || lowerName.Contains("comp") || lowerName.Contains("asio") || lowerName.Contains("スピーカー"))
                        {
                            text += "【液晶保護アプリがミュート】\tTrue\n";
                        }
                        else if (item.AudioEndpointVolume.Mute)
                        {
                            text += "【そのまま】ミュート\tTrue\n";
                        }
                        else
                        {
                            text += "【そのまま】ミュート解除\tFalse\n";
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("ヘッドフォンの有効化中にエラーが発生しました: " + ex.Message);
                }
                text += "\n\n";
                text += "【アプリ：ミュート状態】";
                text += "\n\n";
                try
                {
                    // This enumerator and default device are disposed when the block ends; the
                    // class's own enumerator field is not affected.
                    using (MMDeviceEnumerator mMDeviceEnumerator = new MMDeviceEnumerator())
                    using (MMDevice defaultDevice = mMDeviceEnumerator.GetDefaultAudioEndpoint(DataFlow.Render, Role.Multimedia))
                    {
                        SessionCollection sessions = defaultDevice.AudioSessionManager.Sessions;
                        for (int i = 0; i < sessions.Count; i++)
                        {
                            AudioSessionControl audioSessionControl = sessions[i];
                            if (!string.IsNullOrEmpty(audioSessionControl.GetSessionIdentifier))
                            {
                                // Keeps the text after the last backslash, then the part before
                                // the first dot. An identifier ending in
                                // "\windows\system32\foo.exe%b{…}" yields "foo".
                                string appName = audioSessionControl.GetSessionIdentifier.ToLower().Split('\\').LastOrDefault()?.Split('.')
                                    .FirstOrDefault() ?? "Unknown";
                                string sessionLine = appName + "\t\t";
                                if (audioSessionControl.SimpleAudioVolume.Mute)
                                {
                                    sessionLine += "ミュート\tTrue\n";
                                }
                                else
                                {
                                    sessionLine += "ミュート解除\tFalse\n";
                                }
                                // The line is added only if no identical line already follows a
                                // newline. Two sessions of the same app with the same mute state
                                // print once; if their states differ, both print.
                                if (!text.Contains("\n" + sessionLine))
                                {
                                    text += sessionLine;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("アプリの音源の有効化中にエラーが発生しました: " + ex.Message);
                }
                text += "\n\n";
                text += "【ＰＣのデフォルトスピーカー：ミュート状態】";
                text += "\n\n";
                try
                {
                    // Uses the shared enumerator field and only reports the default device's
                    // state; the mute setting is not changed here.
                    MMDevice defaultAudioEndpoint = deviceEnumerator.GetDefaultAudioEndpoint(DataFlow.Render, Role.Multimedia);
                    if (defaultAudioEndpoint != null)
                    {
                        string deviceLine = defaultAudioEndpoint.FriendlyName + "\t\t";
                        if (defaultAudioEndpoint.AudioEndpointVolume.Mute)
                        {
                            deviceLine += "ミュート\tTrue\n";
                        }
                        else
                        {
                            deviceLine += "ミュート解除\tFalse\n";
                        }
                        text = text + deviceLine + "\n";
                        Console.WriteLine(defaultAudioEndpoint.FriendlyName + " のミュートを解除しました。");
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("システムのオーディオミュート解除中にエラーが発生しました: " + ex.Message);
                }
                text += "\n";
                text += "________________________________\n";
                text += "\n";
                text += "もし、ヘッドホンとして登録したいデバイスがある場合は、設定情報をメールしていただければ 可能な限りこちらで対応いたします。\n";
                text += "（上記の【ＰＣの音源一覧】の一番左の列が、デバイス名です。）\n";
                text += "\n";
                text += "今後は各自でも設定できるように考えております。\n";
                text += "\n";
                text += "support.";
                text += "desk";
                text += "@";
                text += "contact.example";
                text += "\n";
                return text;
            }
        }

        /// <summary>
        /// Subclasses the combo box's window through NativeWindow and turns every attempt to open
        /// the native list into a call to the supplied action. It re-attaches when the handle is
        /// recreated and detaches when the handle is destroyed.
        /// </summary>
        internal sealed class ComboDropDownInterceptor : NativeWindow
        {
            /// <summary>
            /// The constants are the standard Win32 message values: CB_SHOWDROPDOWN 0x14F,
            /// WM_LBUTTONDOWN 0x201, WM_LBUTTONDBLCLK 0x203, WM_SYSKEYDOWN 0x104, WM_KEYDOWN 0x100.
            /// </summary>
            private const int CB_SHOWDROPDOWN = 335;

            private const int WM_LBUTTONDOWN = 513;

            private const int WM_LBUTTONDBLCLK = 515;

            private const int WM_SYSKEYDOWN = 260;

            private const int WM_KEYDOWN = 256;

            private readonly ComboBox _combo;

            private readonly Action _onShowMenu;

            /// <summary>
            /// True from the start of a menu request until the queued callback finishes. It blocks
            /// a second request while the list is being closed or the callback is running.
            /// </summary>
            private bool _busy = false;

            public ComboDropDownInterceptor(ComboBox combo, Action onShowMenu)
            {
                _combo = combo ?? throw new ArgumentNullException("combo");
                _onShowMenu = onShowMenu ?? throw new ArgumentNullException("onShowMenu");
                // If the handle already exists it is attached now; otherwise attachment waits for
                // HandleCreated.
                if (_combo.IsHandleCreated)
                {
                    base.AssignHandle(_combo.Handle);
                }
                _combo.HandleCreated += delegate
                {
                    base.AssignHandle(_combo.Handle);
                };
                _combo.HandleDestroyed += delegate
                {
                    ReleaseHandle();
                };
            }

            protected override void WndProc(ref Message m)
            {
                if ((m.Msg == WM_LBUTTONDOWN || m.Msg == WM_LBUTTONDBLCLK) && !_busy)
                {
                    // The low word of lParam is the client x coordinate; the cast to short keeps
                    // its sign. With a client width of 120 and a scroll bar width of 17, clicks at
                    // x of 103 or more count as the arrow button.
                    short clickX = (short)(m.LParam.ToInt32() & 0xFFFF);
                    int width = _combo.ClientSize.Width;
                    int verticalScrollBarWidth = SystemInformation.VerticalScrollBarWidth;
                    if (clickX >= width - verticalScrollBarWidth)
                    {
                        ShowMenuSafely();
                        // Returning without calling base.WndProc swallows the message, so the
                        // native list never opens.
                        m.Result = IntPtr.Zero;
                        return;
                    }
                }
                if ((m.Msg == WM_SYSKEYDOWN || m.Msg == WM_KEYDOWN) && !_busy)
                {
                    // WParam carries the virtual-key code. Alt+Down arrives as WM_SYSKEYDOWN, and
                    // it and F4 are the keyboard ways to open a combo list.
                    Keys key = (Keys)(int)m.WParam;
                    if ((key == Keys.Down && (Control.ModifierKeys & Keys.Alt) == Keys.Alt) || key == Keys.F4)
                    {
                        ShowMenuSafely();
                        m.Result = IntPtr.Zero;
                        return;
                    }
                }
                // Only show requests (nonzero wParam) are captured. Hide requests, such as the one
                // DroppedDown = false sends, still reach the native control. Show requests
                // arriving while _busy is set are swallowed and change nothing.
                if (m.Msg == CB_SHOWDROPDOWN && m.WParam != IntPtr.Zero)
                {
                    ShowMenuSafely();
                    m.Result = IntPtr.Zero;
                }
                else
                {
                    base.WndProc(ref m);
                }
            }

            private void ShowMenuSafely()
            {
                if (_busy)
                {
                    return;
                }
                _busy = true;
                try
                {
                    // Closes any list that is already open; a failure here is ignored so the menu
                    // is still scheduled.
                    _combo.DroppedDown = false;
                }
                catch
                {
                }
                // BeginInvoke runs the callback after the current message returns, so the menu is
                // never shown from inside WndProc. The finally clears _busy even when the callback
                // throws.
                _combo.BeginInvoke(new Action(delegate
                {
                    try
                    {
                        _onShowMenu();
                    }
                    finally
                    {
                        _busy = false;
                    }
                }));
            }
        }

        /// <summary>
        /// These are the special insert-after values SetWindowPos accepts: -1 topmost, -2 not
        /// topmost, 0 top of the order, 1 bottom.
        /// </summary>
        private static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);

        private static readonly IntPtr HWND_NOTOPMOST = new IntPtr(-2);

        private static readonly IntPtr HWND_TOP = new IntPtr(0);

        private static readonly IntPtr HWND_BOTTOM = new IntPtr(1);

        /// <summary>
        /// Static, so all instances of the form share one manager, one watcher and one window list.
        /// </summary>
        private static AudioDeviceManager deviceManager = null;

        private static AudioDeviceWatcher audioDeviceWatcher = null;

        public static List<IntPtr> windows = new List<IntPtr>();

        /// <summary>
        /// Each call rebuilds the shared DataPath from the app root, creates the Data folder if
        /// needed, and appends "timestamp: message" to log.txt. Errors are written to the console
        /// and never thrown to the caller.
        /// </summary>
        public static class Logger
        {
            public static void Log(string message)
            {
                try
                {
                    GlobalObject_002.DataPath = AppTool.GetRootFolder() + "\\Data";
                    FileManager.CheckExistDirectoryAndCreate(GlobalObject_002.DataPath);
                    File.AppendAllText(GlobalObject_002.DataPath + "\\log.txt", $"{DateTime.Now}: {message}{Environment.NewLine}");
                }
                catch (IOException ex)
                {
                    Console.WriteLine("ログファイルに書き込めません: " + ex.Message);
                    // Only an IOException, such as a locked log file, triggers the backup attempt;
                    // any other error just goes to the console.
                    RetryWritingLog(message, ex);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("予期しないエラーが発生しました: " + ex.Message);
                }
            }

            private static void RetryWritingLog(string message, IOException ioEx)
            {
                // The name has one-second resolution, so failures within the same second append to
                // the same backup file.
                string backupPath = Path.Combine(GlobalObject_002.DataPath, $"log_backup_{DateTime.Now:yyyyMMdd_HHmmss}.txt");
                try
                {
                    File.AppendAllText(backupPath, $"{DateTime.Now}: {message}{Environment.NewLine}");
                    Console.WriteLine("ログメッセージをバックアップファイルに保存しました: " + backupPath);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("バックアップファイルへの書き込みも失敗しました: " + ex.Message);
                }
            }
        }

        public class FontAdjuster
        {
            /// <summary>
            /// Shrinks the control's font in 0.5-point steps until the measured text fits the
            /// client area, and never enlarges it. A 12pt label that first fits at 10.5pt is
            /// measured at 12, 11.5, 11 and 10.5. Controls with empty text are left as they are.
            /// </summary>
            public static void AdjustFontSizeToFit(Control control)
            {
                if (string.IsNullOrEmpty(control.Text))
                {
                    return;
                }
                Size clientSize = control.ClientSize;
                float fontSize = control.Font.Size;
                using (Graphics graphics = control.CreateGraphics())
                {
                    Font font = new Font(control.Font.FontFamily, fontSize, control.Font.Style);
                    while (true)
                    {
                        SizeF sizeF = graphics.MeasureString(control.Text, font);
                        if (sizeF.Width <= clientSize.Width && sizeF.Height <= clientSize.Height)
                        {
                            break;
                        }
                        fontSize -= 0.5f;
                        // The loop stops at 1pt without measuring that size. If 1.5pt still does
                        // not fit, the result is 1pt even if the text overflows.
                        if (fontSize <= 1f)
                        {
                            fontSize = 1f;
                            break;
                        }
                        font.Dispose();
                        font = new Font(control.Font.FontFamily, fontSize, control.Font.Style);
                    }
                    font.Dispose();
                    // A new Font object is assigned; the family and style stay those of the
                    // control's current font.
                    control.Font = new Font(control.Font.FontFamily, fontSize, control.Font.Style);
                }
            }

            /// <summary>
            /// Walks the tree depth-first and adjusts only the descendants, never the parent
            /// itself. A control skipped for having empty text still has its children visited.
            /// </summary>
            public static void AdjustAllControlsFontSize(Control parent)
            {
                foreach (Control control in parent.Controls)
                {
                    AdjustFontSizeToFit(control);
                    if (control.HasChildren)
                    {
                        AdjustAllControlsFontSize(control);
                    }
                }
            }

            /// <summary>
            /// Applies the adjustment to the descendants of every form in Application.OpenForms.
            /// </summary>
            public static void AdjustFontSizeForAllForms()
            {
                foreach (Form openForm in Application.OpenForms)
                {
                    AdjustAllControlsFontSize(openForm);
                }
            }
        }

        /// <summary>
        /// A message filter, registered through Application.AddMessageFilter, sees keyboard
        /// messages before any control does.
        /// </summary>
        private sealed class DeleteKeyFilter : IMessageFilter
        {
            private readonly Form _owner;

            private readonly Func<bool> _canHandle;

            private readonly Action _onDelete;

            public DeleteKeyFilter(Form owner, Func<bool> canHandle, Action onDelete)
            {
                _owner = owner;
                _canHandle = canHandle;
                _onDelete = onDelete;
            }

            public bool PreFilterMessage(ref Message m)
            {
                // 256 is WM_KEYDOWN and 46 is the Delete key's virtual-key code (Keys.Delete).
                if (m.Msg == 256 && (int)m.WParam == 46)
                {
                    // Once the owner form is gone, the key is passed on untouched.
                    if (_owner == null || _owner.IsDisposed)
                    {
                        return false;
                    }
                    // A null predicate counts as always allowed. Returning true consumes the
                    // keystroke, so the focused control never receives Delete.
                    if (_canHandle == null || _canHandle())
                    {
                        _onDelete?.Invoke();
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Reasons an off-timer can stop; None is the default value 0.
        /// </summary>
        private enum OffTimerStopReason
        {
            None,
            CountdownReached,
            Manual,
            System,
            Error
        }

        /// <summary>
        /// A static lock object, so every instance of the form takes the same lock.
        /// </summary>
        private static readonly object _timerGate = new object();

        /// <summary>
        /// Shared by all instances along with _timerGate; it starts at 0.
        /// </summary>
        private static int _isTicking = 0;
    }
}
