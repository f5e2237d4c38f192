/*
 * Static helpers for a WinForms app: bringing a form to the front, finding the app root folder,
 * appending log lines under its Data folder, opening a file through the shell, and shutting the
 * app down in order. ShutdownManager.Arm starts a watchdog thread that kills the process. It then
 * posts a UI-thread call to FormCloser, which closes owned forms before their owners, followed by
 * Application.Exit. AppTaskHub shares one cancellation source across background tasks so they can
 * all be cancelled together. Monitors are counted two ways: DisplayUtil walks adapters and their
 * outputs with EnumDisplayDevices, while DisplayChangeWatcher listens for WM_DISPLAYCHANGE on a
 * form's window and compares Screen.AllScreens counts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using System.Runtime.CompilerServices;



namespace AppManager
{
    public static class AppTool
    {
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Special insert-after handles for SetWindowPos: -1 puts the window in the topmost band
        /// and -2 takes it back out.
        /// </summary>
        private static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);
        private static readonly IntPtr HWND_NOTOPMOST = new IntPtr(-2);
        /// <summary>
        /// SetWindowPos flags; NOSIZE and NOMOVE make the zero X, Y, cx and cy arguments ignored,
        /// so only the z-order changes.
        /// </summary>
        private const uint SWP_NOSIZE = 0x0001;
        private const uint SWP_NOMOVE = 0x0002;
        private const uint SWP_NOZORDER = 0x0004;
        private const uint SWP_NOACTIVATE = 0x0010;
        private const uint SWP_SHOWWINDOW = 0x0040;

        // 前面表示を保証（必要なら最前面固定）
        public static void BringToFrontSurely(Form f, bool keepTopMost = false, bool focus = true)
        {
            if (f == null || f.IsDisposed) return;
            // Form members must be touched on the thread that owns the handle, so calls from other
            // threads re-post themselves with BeginInvoke and return at once, without waiting for
            // the work.
            if (f.InvokeRequired)
            {
                f.BeginInvoke(new Action(() => BringToFrontSurely(f, keepTopMost, focus)));
                return;
            }

            // A hidden or minimized window would still not be seen after the z-order change, so it
            // is shown and restored first.
            if (!f.Visible) f.Show();
            if (f.WindowState == FormWindowState.Minimized) f.WindowState = FormWindowState.Normal;

            // まず前面へ
            SetWindowPos(f.Handle, HWND_TOPMOST, 0, 0, 0, 0,
                SWP_NOSIZE | SWP_NOMOVE | SWP_SHOWWINDOW);

            // Going into the topmost band and straight back out leaves the window at the top of
            // the normal windows without pinning it above them.
            if (!keepTopMost)
            {
                // キープしないなら直後に戻す
                SetWindowPos(f.Handle, HWND_NOTOPMOST, 0, 0, 0, 0,
                    SWP_NOSIZE | SWP_NOMOVE | SWP_SHOWWINDOW);
            }
            else
            {
                // With keepTopMost, the TopMost property is also set, so WinForms keeps the window
                // topmost when it recreates the handle.
                if (!f.TopMost) f.TopMost = true;
            }

            if (focus)
            {
                // Each activation step is wrapped on its own, so a failure in one does not stop
                // the next.
                try { f.Activate(); } catch { }
                try { f.BringToFront(); } catch { }
                try { SetForegroundWindow(f.Handle); } catch { }
            }
        }

        /// <summary>
        /// Returns the working directory, but when that directory lies inside a bin\Debug,
        /// bin\Release, bin\x64\Debug or bin\x64\Release build folder, it returns the part before
        /// "\bin". For example, C:\work\App\bin\x64\Debug gives C:\work\App.
        /// </summary>
        public static string GetRootFolder()
        {
            string Folder = FileManager.GetCurrentDirectory();
            if (Folder.IndexOf(@"bin\Debug") >= 0 ||
                Folder.IndexOf(@"bin\Release") >= 0 ||
                Folder.IndexOf(@"bin\x64\Debug") >= 0 ||
                Folder.IndexOf(@"bin\x64\Release") >= 0)//開発環境で起動した場合
            {
                // The cut is made at the first "\bin" in the path, so any earlier folder whose
                // name starts with bin would shorten the result further.
                int pos = FileManager.GetCurrentDirectory().IndexOf(@"\bin");
                Folder = FileManager.GetCurrentDirectory().Substring(0, pos);
            }
            return Folder;
        }

        //指定されたファイルを既定のアプリで表示
        public static void OpenTextFile(string filePath)
        {
            // Starting explorer.exe with the quoted path makes the shell open the file with its
            // associated app. The quotes keep paths that contain spaces intact. Results go only to
            // the console, and nothing is returned to the caller.
            try
            {
                // ファイルが存在する場合
                if (File.Exists(filePath))
                {
                    // 既定のアプリでファイルを開く
                    Process.Start("explorer.exe", $"\"{filePath}\"");

                    Console.WriteLine("ファイルが開かれました。");
                }
                else
                {
                    Console.WriteLine("指定されたファイルが見つかりませんでした。");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("ファイルを開く際にエラーが発生しました: " + ex.Message);
            }
        }

        // 全フォームの最前面固定を解除
        public static void SetAllFormsTopMostFalse()
        {
            // The open-forms collection is copied into an array first, so forms that close during
            // the loop do not disturb the enumeration.
            Form[] forms = Application.OpenForms.Cast<Form>().ToArray();
            foreach (var f in forms)
            {
                if (f == null || f.IsDisposed) continue;
                if (f.InvokeRequired)
                {
                    try
                    {
                        // The disposed check is repeated inside the posted action because the form
                        // may close before the UI thread runs it.
                        f.BeginInvoke(new Action(() =>
                        {
                            if (f.IsDisposed) return;
                            f.TopMost = false;
                        }));
                    }
                    catch { }
                }
                else
                {
                    f.TopMost = false;
                }
            }
        }

        #region ログ出力

        public static class Logger
        {

            /// <summary>
            /// Appends "timestamp: message" to Data\log.txt under the root folder. The folder is
            /// created if it is missing. IO errors fall back to a timestamped backup file, and any
            /// other error is only written to the console, so logging never throws.
            /// </summary>
            public static void Log(string message)
            {
                try
                {
                    // GlobalObject.DataPath is reassigned on every call, so other code that reads
                    // it sees this folder once anything has been logged.
                    GlobalObject.DataPath = GetRootFolder() + "\\Data";
                    FileManager.CheckExistDirectoryAndCreate(GlobalObject.DataPath);
                    File.AppendAllText(GlobalObject.DataPath + "\\log.txt", $"{DateTime.Now}: {message}{Environment.NewLine}");
                }
                catch (IOException ioEx)
                {
                    Console.WriteLine("ログファイルに書き込めません: " + ioEx.Message);

                    // バックアップファイルへ書き込む
                    RetryWritingLog(message, ioEx);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("予期しないエラーが発生しました: " + ex.Message);
                }
            }

            /// <summary>
            /// The backup name carries the time to the second, so messages that fail within the
            /// same second share one backup file.
            /// </summary>
            private static void RetryWritingLog(string message, IOException ioEx)
            {
                // 簡単なリトライ例（ファイル名を変える）
                string backupLogPath = Path.Combine(GlobalObject.DataPath, $"log_backup_{DateTime.Now:yyyyMMdd_HHmmss}.txt");
                try
                {
                    File.AppendAllText(backupLogPath, $"{DateTime.Now}: {message}{Environment.NewLine}");
                    Console.WriteLine("ログメッセージをバックアップファイルに保存しました: " + backupLogPath);
                }
                catch (Exception ex)
                {
                    // バックアップファイルへの書き込みも失敗した場合
                    Console.WriteLine("バックアップファイルへの書き込みも失敗しました: " + ex.Message);
                }
            }
        }

        #endregion

        #region フォーム終了処理

        // フォーム終了処理
        public static class FormCloser
        {
            // どのスレッドから呼んでもOK（WinFormsを触るので UIスレッドにポストする）
            public static void CloseAllForms_UIThread()
            {
                // Any live form with a handle is enough to find the UI thread; if none exists,
                // nothing can be marshalled and the call returns.
                Form anyUiForm = null;
                try
                {
                    anyUiForm = Application.OpenForms
                        .Cast<Form>()
                        .FirstOrDefault(f => f != null && !f.IsDisposed && f.IsHandleCreated);
                }
                catch { return; }

                if (anyUiForm == null) return;

                // まだ別スレッドなら、UI側へ寄せて終了
                if (anyUiForm.InvokeRequired)
                {
                    // Re-posts this same method, so the rest of the method runs on the UI thread.
                    try { anyUiForm.BeginInvoke(new Action(CloseAllForms_UIThread)); }
                    catch { }
                    return;
                }

                // --- ここからは必ず UIスレッド ---
                int guard = 0;

                // Closing can open, cancel or leave forms behind, so the open list is re-read and
                // closed again on each pass.
                while (true)
                {
                    List<Form> opens;
                    try
                    {
                        opens = Application.OpenForms
                            .Cast<Form>()
                            .Where(f => f != null && !f.IsDisposed)
                            .ToList();
                    }
                    catch
                    {
                        break;
                    }

                    if (opens.Count == 0) break;

                    // The guard is raised after the empty check, so at most ten closing passes run
                    // before the loop gives up.
                    guard++;
                    if (guard > 10) break; // 無限ループ防止

                    // ownerなしを優先して先に閉じる（所有フォームを後回しにする）
                    Form parent = opens.FirstOrDefault(f => f.Owner == null) ?? opens[opens.Count - 1];

                    // parent以外を順に強制終了処理
                    foreach (var f in opens)
                    {
                        if (f == null || f.IsDisposed) continue;
                        if (ReferenceEquals(f, parent)) continue;
                        ForceCloseForm(f);
                    }

                    // 最後に親
                    if (parent != null && !parent.IsDisposed)
                    {
                        ForceCloseForm(parent);
                    }
                }
            }

            /// <summary>
            /// Closes the form's owned forms first, then the form itself. Any form that is still
            /// not disposed after Close is hidden and disposed. This covers a close cancelled in
            /// FormClosing, or a form shown with ShowDialog, where Close only hides it. Every step
            /// swallows its exceptions.
            /// </summary>
            private static void ForceCloseForm(Form f)
            {
                if (f == null) return;

                try
                {
                    // 所有フォームを先にClose → dispose を試す（順番が重要）
                    try
                    {
                        // OwnedForms is copied to a list because closing an owned form removes it
                        // from the owner's array during the loop.
                        var owned = f.OwnedForms ?? Array.Empty<Form>();
                        foreach (var o in owned.ToList())
                        {
                            try
                            {
                                if (o == null || o.IsDisposed) continue;

                                o.Close();
                                if (!o.IsDisposed)
                                {
                                    // それでも残るなら強制的に破棄
                                    try { o.Hide(); } catch { }
                                    try { o.Dispose(); } catch { }
                                }
                            }
                            catch { }
                        }
                    }
                    catch { }

                    // 親Close（通常ルート）
                    try { f.Close(); } catch { }

                    // 残ってたら強制的に破棄
                    if (!f.IsDisposed)
                    {
                        try { f.Hide(); } catch { }
                        try { f.Dispose(); } catch { }
                    }
                }
                catch { }
            }
        }
        #endregion

        /// <summary>
        /// One cancellation source is shared by every task started through Run. Cancelling it
        /// reaches all of those tasks at once, and ResetTokenSource starts a fresh source
        /// afterwards.
        /// </summary>
        public static class AppTaskHub
        {
            private static CancellationTokenSource _cts = new CancellationTokenSource();
            /// <summary>
            /// Tasks are only ever added to this bag, never removed, so finished tasks stay in it
            /// and are filtered out when waiting.
            /// </summary>
            private static readonly System.Collections.Concurrent.ConcurrentBag<Task> _tasks
                = new System.Collections.Concurrent.ConcurrentBag<Task>();
            public static CancellationToken Token => _cts.Token;

            public static Task Run(Func<CancellationToken, Task> work)
            {
                // The token is read when Run is called. A task started before ResetTokenSource
                // therefore keeps the old, cancelled token.
                var t = Task.Run(() => work(_cts.Token), _cts.Token);
                _tasks.Add(t);
                return t;
            }
            /// <summary>
            /// Signals cancellation, then blocks for up to maxWait on tasks that are still
            /// unfinished. A timeout, or a task that faulted or was cancelled, is swallowed, so the
            /// caller cannot tell whether everything stopped.
            /// </summary>
            public static void CancelAllAndWait(TimeSpan maxWait)
            {
                try { _cts.Cancel(); } catch { }
                try
                {
                    var running = _tasks.Where(t => t != null && !t.IsCompleted).ToArray();
                    if (running.Length > 0) Task.WaitAll(running, maxWait);
                }
                catch { }
            }
            /// <summary>
            /// Call after CancelAllAndWait so that later Run calls get a token that is not already
            /// cancelled.
            /// </summary>
            public static void ResetTokenSource()
            {
                try { _cts.Dispose(); } catch { }
                _cts = new CancellationTokenSource();
            }
        }

        // --- モニター数取得 ---
        public static class DisplayUtil
        {
            // Win32 APIを直接呼ぶためのPInvoke
            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
            private struct DISPLAY_DEVICE
            {
                /// <summary>
                /// cb must hold the struct's marshalled size before each EnumDisplayDevices call,
                /// or the call fails.
                /// </summary>
                public int cb;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string DeviceName;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)] public string DeviceString;
                public int StateFlags;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)] public string DeviceID;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)] public string DeviceKey;
            }

            private const int DISPLAY_DEVICE_ATTACHED_TO_DESKTOP = 0x00000001;
            private const int DISPLAY_DEVICE_MIRRORING_DRIVER = 0x00000008;
            private const int DISPLAY_DEVICE_ACTIVE = 0x00000001;

            [DllImport("user32.dll", CharSet = CharSet.Unicode)]
            private static extern bool EnumDisplayDevices(string lpDevice, int iDevNum, ref DISPLAY_DEVICE lpDisplayDevice, int dwFlags);

            /// 物理ディスプレイ数を取得する
            public static int GetMonitorCount()
            {
                // まずアクティブなデバイスを列挙
                int attached = GetAttachedDisplayCount();
                // A zero from the adapter walk falls back to the count of screens WinForms
                // reports.
                if (attached > 0) return attached;

                // フォールバック（ほぼここには来ない）
                return System.Windows.Forms.Screen.AllScreens.Length;
            }

            /// EnumDisplayDevices を使ってアクティブな画面の数を数える
            private static int GetAttachedDisplayCount()
            {
                int count = 0;
                int devNum = 0;
                // The outer loop walks display adapters by index with a null device name, and
                // stops at the first index the API rejects.
                while (true)
                {
                    DISPLAY_DEVICE dd = new DISPLAY_DEVICE();
                    dd.cb = Marshal.SizeOf(dd);

                    // アダプタを順に列挙（GPUごとに列挙）
                    if (!EnumDisplayDevices(null, devNum, ref dd, 0)) break;

                    // 切断中はスキップ、ミラーリングドライバーは除外
                    if ((dd.StateFlags & DISPLAY_DEVICE_ATTACHED_TO_DESKTOP) == 0) { devNum++; continue; }
                    // Adapters that are not attached to the desktop, and mirroring drivers, are
                    // skipped without walking their outputs, so they add nothing to the count.
                    if ((dd.StateFlags & DISPLAY_DEVICE_MIRRORING_DRIVER) != 0) { devNum++; continue; }

                    // このGPUに紐づく各モニター（出力）を列挙
                    int sub = 0;
                    while (true)
                    {
                        DISPLAY_DEVICE mon = new DISPLAY_DEVICE();
                        mon.cb = Marshal.SizeOf(mon);
                        // Passing the adapter's DeviceName lists the monitors on that adapter by
                        // sub-index, until the API returns false.
                        if (!EnumDisplayDevices(dd.DeviceName, sub, ref mon, 0)) break;

                        // Only monitor entries with this state bit set are counted. For example,
                        // an attached adapter with two flagged outputs and one unflagged output
                        // adds 2.
                        if ((mon.StateFlags & DISPLAY_DEVICE_ACTIVE) != 0) count++;
                        sub++;
                    }

                    devNum++;
                }
                return count;
            }
        }

        // アプリケーションを終了させるクラス
        public static class ShutdownManager
        {
            /// <summary>
            /// Ints used as once-only flags through Interlocked.Exchange, because Arm may be called
            /// from several threads or several times.
            /// </summary>
            static int _watchdogStarted;
            static int _closePosted;
            /// <summary>
            /// Set on the first Arm call and never cleared here; other code can read it to stop
            /// starting new work.
            /// </summary>
            public static volatile bool IsShuttingDown;

            /// <summary>
            /// Starts shutdown: the watchdog is started only on the first call, while posting the
            /// close is tried again on later calls if an earlier attempt failed.
            /// </summary>
            public static void Arm(Form uiOwner, int killAfterMs = 1500)
            {
                IsShuttingDown = true;

                // 1) watchdog は1度だけ
                if (Interlocked.Exchange(ref _watchdogStarted, 1) == 0)
                {
                    // The background thread sleeps killAfterMs, with negative values treated as
                    // zero, then kills the process. It does not check whether the normal close has
                    // already finished. For example, with the default 1500, the process is killed
                    // after about 1.5 seconds.
                    var th = new Thread(() =>
                    {
                        try
                        {
                            Thread.Sleep(Math.Max(0, killAfterMs));
                            try { Process.GetCurrentProcess().Kill(); } catch { }
                        }
                        catch { }
                    });
                    th.IsBackground = true;
                    th.Start();
                }

                // 2) UIに終了命令（WinFormsを触るのはUIスレッドだけ）
                TryPostClose(uiOwner);
            }

            /// <summary>
            /// Posts FormCloser and Application.Exit to the UI thread. If no usable form is found,
            /// or posting throws, the flag is cleared so a later Arm can try again.
            /// </summary>
            private static void TryPostClose(Form uiOwner)
            {
                // 1回だけ（押しても増えない）
                if (Interlocked.Exchange(ref _closePosted, 1) != 0) return;

                var f = uiOwner;
                // A disposed owner, or one without a handle, cannot post, so any live form that
                // has a handle is used in its place.
                if (f == null || f.IsDisposed || !f.IsHandleCreated)
                {
                    try
                    {
                        f = Application.OpenForms
                            .Cast<Form>()
                            .FirstOrDefault(x => x != null && !x.IsDisposed && x.IsHandleCreated);
                    }
                    catch { f = null; }
                }

                if (f == null)
                {
                    // UI取れないなら何もできないのでフラグを戻して終わり
                    Interlocked.Exchange(ref _closePosted, 0);
                    return;
                }

                Action ui = () =>
                {
                    // 1) 全フォームを閉じにいく
                    try { FormCloser.CloseAllForms_UIThread(); } catch { }

                    // 2) 正規に終了ループを抜ける
                    try { Application.Exit(); } catch { }
                };

                try
                {
                    // When already on the UI thread, the close runs right away, inside this call.
                    if (f.InvokeRequired) f.BeginInvoke(ui);
                    else ui();
                }
                catch
                {
                    // ここで失敗しても watchdog があるので落ちない
                    Interlocked.Exchange(ref _closePosted, 0);
                }
            }
        }


        // --- 表示変更ウォッチャー（WM_DISPLAYCHANGE受信→台数が変わったらイベント） ---
        public sealed class DisplayChangeWatcher : IDisposable
        {
            /// <summary>
            /// The form whose window handle is watched for display messages.
            /// </summary>
            private readonly Form _owner;
            private readonly System.Windows.Forms.Timer _debounceTimer;
            private readonly int _debounceMs;
            private bool _disposed;
            private readonly MessageWindow _window = new MessageWindow();

            /// <summary>
            /// Starts at -1, so the first refresh always differs from it and raises
            /// MonitorCountChanged even without forceRaise. In the constructor, that first event
            /// reaches no handler, because no handler has subscribed yet.
            /// </summary>
            public int CurrentMonitorCount { get; private set; } = -1;
            public event EventHandler<MonitorCountChangedEventArgs> MonitorCountChanged;

            /// <summary>
            /// Hooks the owner's handle events so the watcher follows handle recreation. If the
            /// handle already exists, it attaches and records the current count at once.
            /// </summary>
            public DisplayChangeWatcher(Form owner, int debounceMs = 200)
            {
                _owner = owner ?? throw new ArgumentNullException(nameof(owner));

                // デバウンス用タイマー
                _debounceMs = Math.Max(0, debounceMs);
                _debounceTimer = new System.Windows.Forms.Timer();
                // The timer needs an interval of at least 1, so a zero debounce is handled in
                // OnDisplayChangeMessage and never uses the timer.
                _debounceTimer.Interval = Math.Max(1, _debounceMs);
                // A WinForms timer ticks on the UI thread; stopping it first turns each burst of
                // messages into a single refresh.
                _debounceTimer.Tick += (_, __) =>
                {
                    _debounceTimer.Stop();
                    RefreshAndRaiseIfChanged();
                };

                // オーナーのHandle生成/破棄に合わせてメッセージウィンドウを用意
                _owner.HandleCreated += Owner_HandleCreated;
                _owner.HandleDestroyed += Owner_HandleDestroyed;

                // 既にHandleがある場合はここで設定
                if (_owner.IsHandleCreated)
                {
                    _window.Assign(_owner.Handle, OnDisplayChangeMessage);
                    RefreshAndRaiseIfChanged(forceRaise: false); // 初期台数を保存
                }
            }

            /// <summary>
            /// The handle can be recreated during the form's life, so the message window
            /// re-attaches to the new handle and records the count again.
            /// </summary>
            private void Owner_HandleCreated(object sender, EventArgs e)
            {
                if (_disposed) return;
                _window.Assign(_owner.Handle, OnDisplayChangeMessage);
                RefreshAndRaiseIfChanged(false);
            }

            private void Owner_HandleDestroyed(object sender, EventArgs e)
            {
                if (_disposed) return;
                _window.Release();
            }

            /// <summary>
            /// Called from the message window's WndProc on the owner's UI thread.
            /// </summary>
            private void OnDisplayChangeMessage()
            {
                if (_disposed) return;

                // 待ち時間が0ならその場で、そうでないならデバウンス
                if (_debounceMs <= 0)
                {
                    // With no debounce, the refresh is posted rather than run inside WndProc, so
                    // it happens after the current message has been handled.
                    _owner.BeginInvoke(new Action(() => RefreshAndRaiseIfChanged()));
                    return;
                }

                // システムが何度も投げてくるので短時間に潰す
                _debounceTimer.Stop();
                _debounceTimer.Start();
            }

            /// <summary>
            /// Counts screens with Screen.AllScreens, not DisplayUtil. The new count is stored
            /// before the event fires, so handlers already see it through CurrentMonitorCount. For
            /// example, going from 2 to 1 raises an event with OldCount 2 and NewCount 1.
            /// </summary>
            public void RefreshAndRaiseIfChanged(bool forceRaise = false)
            {
                if (_disposed) return;
                int oldCount = CurrentMonitorCount;
                int newCount = System.Windows.Forms.Screen.AllScreens.Length;

                CurrentMonitorCount = newCount;

                if (forceRaise || oldCount != newCount)
                {
                    MonitorCountChanged?.Invoke(this, new MonitorCountChangedEventArgs(oldCount, newCount));
                }
            }

            /// <summary>
            /// Stops and frees the timer and unhooks the owner events, so nothing refreshes after
            /// disposal. A second call does nothing.
            /// </summary>
            public void Dispose()
            {
                if (_disposed) return;
                _disposed = true;

                _debounceTimer.Stop();
                _debounceTimer.Dispose();

                if (_owner != null)
                {
                    _owner.HandleCreated -= Owner_HandleCreated;
                    _owner.HandleDestroyed -= Owner_HandleDestroyed;
                }

                _window.Release();
            }

            // WM_DISPLAYCHANGE 受け取り用のウィンドウ
            private sealed class MessageWindow : NativeWindow
            {
                private const int WM_DISPLAYCHANGE = 0x007E;
                private Action _onDisplayChange;

                /// <summary>
                /// Any earlier handle is released first, then the owner's existing window is
                /// subclassed; no new window is created.
                /// </summary>
                public void Assign(IntPtr handle, Action onDisplayChange)
                {
                    _onDisplayChange = onDisplayChange;
                    try { ReleaseHandle(); } catch { /* 未割当なら無視 */ }
                    AssignHandle(handle);
                }

                public void Release()
                {
                    _onDisplayChange = null;
                    try { ReleaseHandle(); } catch { }
                }

                protected override void WndProc(ref Message m)
                {
                    if (m.Msg == WM_DISPLAYCHANGE)
                    {
                        _onDisplayChange?.Invoke();
                    }
                    // Every message, including WM_DISPLAYCHANGE, is passed on to the owner's
                    // original window procedure.
                    base.WndProc(ref m);
                }
            }
        }

        // --- モニター数変更イベントの情報を渡す入れ物 ---
        public sealed class MonitorCountChangedEventArgs : EventArgs
        {
            public int OldCount { get; }
            public int NewCount { get; }
            public MonitorCountChangedEventArgs(int oldCount, int newCount)
            {
                OldCount = oldCount;
                NewCount = newCount;
            }
        }


        // ====== 著作権文字列を生成 ======
        public static string BuildCopyrightText(
            int startYear,
            string owner = "Sample",
            string rightsText = "All rights reserved.",
            bool useEnDash = true // "2025–2030" を使う。ハイフンにしたい場合は false
            )
        {
            // The upper year is the current year of the local clock.
            int current = DateTime.Now.Year;

            // 保険：開始年が未来でも "2025-2025" や "2025–2025" にしない
            if (startYear <= 0) startYear = current;
            // A start year that is zero, negative or in the future becomes the current year, and
            // then only one year is printed.
            if (startYear > current) startYear = current;

            string dash = useEnDash ? "–" : "-";
            // A start year before the current one gives "start–current", or a hyphen when
            // useEnDash is false; otherwise only the single year is printed.
            string years = (current <= startYear) ? $"{startYear}" : $"{startYear}{dash}{current}";

            return $"© {years} {owner} {rightsText}";
        }

        // ====== Controlに適用 ======
        public static void ApplyCopyright(
            Control target,
            int startYear,
            string owner = "Sample",
            string rightsText = "All rights reserved.",
            bool useEnDash = true
            )
        {
            // The text is built with BuildCopyrightText, so the same year clamping applies.
            if (target == null) throw new ArgumentNullException(nameof(target));

            target.Text = BuildCopyrightText(startYear, owner, rightsText, useEnDash);
        }
    }
}
