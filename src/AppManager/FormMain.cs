/*
 * Runs the main window of a launcher and off-timer tool. The constructor sets up the form's look,
 * a hold timer, mouse-down hooks, an idle-check timer and a display watcher, whose monitor count
 * is cached and copied to the option form's label. OffTime_Fix moves each enabled off-timer time
 * onto today's date and, if that time has passed, asks the user once whether to move it to
 * tomorrow. On the launcher tabs, dropped files become 64x64 PictureBox icons with an overlay
 * label and a file-name label, and each one is appended to a JSON file. A per-icon right-click
 * menu copies an icon to another tab, deletes it, or shows it in Explorer. Process_Close_Func_001
 * brings the windows of a named process to the front and then asks each of its processes to close
 * its main window.
 */
using System;
using System.Linq;

namespace AppManager
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        //===============================================================
        // 共有データ
        //===============================================================
        private SystemData sys = GlobalObject.Instance.SystemData;
        private int _lastDisplayPowerOffTick_UserFunc = int.MinValue;
        private int _lastDisplayPowerOnTick_UserFunc = int.MinValue;
        private int _lastDisplayPowerState_UserFunc = -1;
        /// <summary>
        /// Because the field is readonly, any code that locks on it always sees the same object
        /// instance.
        /// </summary>
        private readonly object _displayPowerLock_UserFunc = new object();
        /// <summary>
        /// While this stays true, Fader repaints the form and then returns without fading, so no
        /// opacity animation runs until something clears the flag.
        /// </summary>
        public bool FirstExecFLG = true;
        public string APL_Title_Text = "";

        //==============================
        // ここからアイドル監視の設定
        //==============================
        // アイドルと判定する最小経過時間（未操作時間の閾値）
        public System.TimeSpan IdleThreshold = System.TimeSpan.FromMinutes(10);
        // 定期チェックのタイマー（後で CheckIntervalMs を基に Interval を設定）
        private readonly System.Windows.Forms.Timer _idleCheckTimer = new System.Windows.Forms.Timer();
        // 直近のユーザー操作を手動で却下したUTC時刻を記録しておくための補助（任意）
        private System.DateTime _lastUserDismissUtc = System.DateTime.MinValue;
        private System.DateTime _manualDismissLatchUtc = System.DateTime.MinValue; // 手動解除でラッチする時刻
        // 任意のユーザー操作(マウス/キー/ホイール等を含む)を検知したら解除するモード
        private bool _dismissByAnyActivity = true;
        private System.DateTime _dismissFlagSetUtc = System.DateTime.MinValue;
        private System.DateTime _lastMouseMoveDismissAttemptUtc = System.DateTime.MinValue;
        /// <summary>
        /// Zero here means no notification handle has been stored yet.
        /// </summary>
        private System.IntPtr _displayPowerNotifyHandle = System.IntPtr.Zero;
        //==============================
        // ここまでアイドル監視の設定
        //==============================
        public string lastClick_L_or_R = "";
        public int doubleClickInterval = 500;
        private System.DateTime lastClickTime = System.DateTime.MinValue;
        public bool gBoolOffTimer_ResetFLG = true;
        public bool FormToTaskTray_Visible = true;
        public int LastRowIndex = -1;
        public int LastColumnIndex = -1;
        public int OneAPL_TOPMOST_LastRowIDX = -1;
        private System.DateTime _lastCtrlLTime = System.DateTime.MinValue; // 直近の Ctrl+L 実行時刻
        //--------------------------------------------------------
        //  FormMain コンストラクタ
        //--------------------------------------------------------
        [System.Obsolete]
        public FormMain()
        {
            // The form is hidden before InitializeComponent runs, so it does not show until code
            // elsewhere makes it visible.
            this.Visible = false;
            InitializeComponent();
            System.Diagnostics.FileVersionInfo _fileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
            this.AllowDrop = true;
            // Publishes this form through Instance, the same pattern FormOption.Instance and
            // FormToTaskTray.Instance follow, so other forms can reach the live main window.
            Instance = this;
            // The tray form is touched only when it exists and is not disposed; it is shown at
            // half opacity and its buttons are refreshed.
            if (FormToTaskTray.Instance != null && !FormToTaskTray.Instance.IsDisposed)
            {
                FormToTaskTray.Instance.Visible = true;
                FormToTaskTray.Instance.Opacity = 0.5;
                FormToTaskTray.Instance.TaskTray_Button_VisibleFunc();
            }
            // 固定ダイアログ枠で最大化・最小化ボタンを有効に設定
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog; // 固定ダイアログ枠
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen; // 中央表示
            this.WindowState = System.Windows.Forms.FormWindowState.Normal; // 通常表示
            this.MaximizeBox = true; // 最大化ボタンを有効に
            this.MinimizeBox = true; // 最小化ボタンを有効に
            // Together with AutoScrollMinSize, scroll bars appear whenever the client area is
            // smaller than 1383 by 816 pixels (765 plus 51).
            this.AutoScroll = true;
            // スクロールのための最小サイズを設定
            this.AutoScrollMinSize = new System.Drawing.Size(1383, 765 + 51);
            // ホールド判定タイマー初期化
            holdTimer = new System.Windows.Forms.Timer();
            holdTimer.Interval = 300; // 300msホールドで移動モード開始
            holdTimer.Tick += HoldTimer_Tick;
            //--------------------------------------------------------
            // マウスダウンイベントを再帰的にフォームおよびその子コントロールに登録する
            //--------------------------------------------------------
            AddMouseDownEventToAllControls(this);
            // ここでチェック間隔を適用
            _idleCheckTimer.Interval = CheckIntervalMs;
            // Only the interval and handler are set here. A Windows Forms Timer is created
            // disabled, so no ticks arrive until the timer is started.
            _idleCheckTimer.Tick += IdleCheckTimer_Tick;

            // ディスプレイ変更監視
            _displayWatcher = new AppTool.DisplayChangeWatcher(this, debounceMs: 200);
            // The handler is attached before the forced refresh below, so the baseline event
            // raised during construction already reaches DisplayWatcher_MonitorCountChanged and
            // fills the cached count.
            _displayWatcher.MonitorCountChanged += DisplayWatcher_MonitorCountChanged;
            // 初期ベースライン確立
            _displayWatcher.RefreshAndRaiseIfChanged(forceRaise: true);
        }

        #region // --- ここから追記: モニタ枚数の保持/UI連携 ---

        /// <summary>
        /// Caches the monitor count from the watcher and mirrors it to the option form's label.
        /// </summary>
        private void DisplayWatcher_MonitorCountChanged(object sender, AppTool.MonitorCountChangedEventArgs e)
        {
            // GetLastMonitorCountOrNow reads this cache, so it is updated before the UI step,
            // which may return early.
            _lastMonitorCount = e.NewCount;

            UpdateFormOptionMonitorCountLabel(_lastMonitorCount);
        }

        /// <summary>
        /// Writes the count into FormOption's label when that form is open. It works from any
        /// thread because it re-posts itself to the option form's UI thread.
        /// </summary>
        private void UpdateFormOptionMonitorCountLabel(int count)
        {
            var fo = FormOption.Instance;
            // When the option form is closed or disposed the label is not updated, but the count
            // is still cached.
            if (fo == null || fo.IsDisposed) return;

            if (fo.InvokeRequired)
            {
                // BeginInvoke queues the same call on the option form's thread without blocking
                // the caller. On that thread InvokeRequired is false, so the recursive call falls
                // through and sets the text.
                fo.BeginInvoke(new Action(() => UpdateFormOptionMonitorCountLabel(count)));
                return;
            }

            fo.labelCurMonitorCount.Text = $"現在使用しているモニターの数： {count} 台";
        }

        // FormMain が短絡しやすいビジー状態でも使えるアクセサ
        public int GetLastMonitorCountOrNow()
        {
            // A negative cache value is treated as not yet known. Any count stored by the watcher
            // event is returned without querying the screens.
            if (_lastMonitorCount >= 0) return _lastMonitorCount;
            // Asks Windows Forms for the current screen list directly, for example 2 when two
            // monitors are attached.
            return System.Windows.Forms.Screen.AllScreens.Length; // 念のためフォールバック
        }

        #endregion // --- ここまで追記: モニタ枚数の保持/UI連携 ---



        #region // --- ここから追記: 通知領域アイコン（NotifyIcon）を初期化する処理 ---
        /// <summary>
        /// 通知領域アイコンを初期化します。
        /// </summary>
        [System.Obsolete]
#pragma warning disable CS0618 // 型またはメンバーが旧型式です
        private void InitializeNotifyIcon()
        {

            // Unlike setComponents, this replaces the notifyIcon field every time it runs, and it
            // uses the stock Information icon instead of the application resource.
            this.notifyIcon = new System.Windows.Forms.NotifyIcon();

            this.notifyIcon.Icon = System.Drawing.SystemIcons.Information; // 表示用のアイコン
            this.notifyIcon.Visible = true;            // とりあえず表示
        }
#pragma warning restore CS0618 // 型またはメンバーが旧型式です
        #endregion

        #region // --- ここから追記: 処理生起時刻のうち、起動時刻のみ終了時刻の経過可否判定に変更する処理 処理追加関数です ---
        /// <summary>
        /// オフタイマーの設定時刻が現在時刻より前に設定されようとしている場合、
        /// ユーザーに確認ダイアログを表示し、はい/いいえの選択に応じてオフタイマーの時刻を調整します。
        /// </summary>
        /// <returns>Boolean型の処理結果。
        /// 処理が正常に終了した場合はtrue、
        /// ユーザーが「いいえ」を選択した場合はfalseを返します。</returns>
        /// <remarks>
        /// この関数は、ユーザーが設定した時刻が現在時刻と整合性が取れていない場合、
        /// オフタイマーの設定を一日進めることで整合性を保とうとします。
        /// ユーザーが「はい」を選択すると、オフタイマーの時刻が一日進められます。
        /// ただし、OffTime_Before_Now_Fixの状態がtrueの場合、ダイアログは表示されず、
        /// 時刻は単純に一日進められます。
        /// </remarks>
        public bool OffTime_Fix()
        {
            // Walks every process record. The loop rewrites OffTime in place, so records are
            // changed even when the method later returns false.
            foreach (ProcessInfo rec in sys.Parameter.ProcessInfoList)
            {
                // Only records that are enabled, have the off timer on, and use a fixed time of
                // day are adjusted. Records using only the elapsed-term mode are skipped.
                if ((rec.Enable) && (rec.EnableOffTimer) && (rec.EnableOffTimerTime))
                {
                    DateTime _Now = DateTime.Now;
                    // Keeps only the hour and minute; the seconds are forced to 00.
                    var wOffTime = rec.OffTime.ToString("HH:mm:00");
                    var wOffDateTime = rec.OffTime;

                    // Rebuilds OffTime on today's date from the "yyyy-MM-ddT" prefix plus the
                    // time. For example, with the clock at 14:00, a stored 08:30 becomes today at
                    // 08:30 (already past), and 23:15 becomes today at 23:15 (still ahead).
                    rec.OffTime = DateTime.Parse(_Now.ToString("yyyy-MM-ddT") + wOffTime);

                    // Uses >=, so an off time equal to the current minute counts as passed.
                    if (_Now >= rec.OffTime)
                    {
                        // Once the user has accepted one shift, this flag is set, and every later
                        // passed record is moved a day ahead without asking.
                        if (!OffTime_Before_Now_Fix)
                        {
                            // If Modal_FLG is already set, no dialog opens; the record keeps
                            // today's passed time and the loop goes on.
                            if (!Modal_FLG)
                            {
                                // Set before the dialog opens, so any other call that reaches this
                                // point while it is true skips showing a second dialog.
                                Modal_FLG = true;
                                //＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
                                var w_TITLE_TEXT = "時刻不整合";
                                var message = "オフタイマーの時刻が 現在時刻より前に設定されようと\n" +
                                          "しています。" +
                                          "オフタイマーの時刻を１日進めますか？ \n\n" +
                                          "プロセスネーム ： 【 " + rec.Name + " 】\n" +
                                          _Now.ToString("現在時刻：yyyy/MM/dd HH:mm:00") + "\n" +
                                          rec.OffTime.ToString("設定時刻：yyyy/MM/dd HH:mm:00") + "\n\n" +
                                          rec.OffTime.AddDays(1).ToString("修正時刻：yyyy/MM/dd HH:mm:00") + "\n";
                                //＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
                                //入った時はMSGBOX表示

                                using (CustomDialogBox okModalForm = new CustomDialogBox(rec, message, w_TITLE_TEXT))
                                {
                                    // Blocks until the dialog closes. Only DialogResult.Yes shifts
                                    // the time; every other result falls to the else branch.
                                    var w_result = okModalForm.ShowDialog();
                                    if (w_result == System.Windows.Forms.DialogResult.Yes)
                                    {
                                        rec.OffTime = rec.OffTime.AddDays(1);
                                        OffTime_Before_Now_Fix = true;
                                        // Moves on to the next record after pushing this one to
                                        // the same time tomorrow, for example today at 08:30
                                        // becoming tomorrow at 08:30.
                                        continue;
                                    }
                                    else
                                    {
                                        // Ends the whole method at once. This record and the
                                        // earlier ones keep the today-based time already written,
                                        // and the later records are not visited.
                                        return false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            rec.OffTime = rec.OffTime.AddDays(1);
                        }
                    }
                }
            }

            // Reached only when no dialog was refused, including when the list is empty or no
            // record qualifies.
            return true;
        }
        #endregion                                                   // OffTime_Fix

        #region // --- ここから追記: 処理生起時刻のうち、起動時刻のみ終了時刻の経過可否判定に処理追加関数です --- 
        /// <summary>
        /// 指定されたプロセス名に基づいて、該当するプロセスを検索し、
        /// 見つかった場合にはそのプロセスのメインウィンドウを閉じる処理を行います。
        /// </summary>
        /// <param name="ProcessName">閉じるプロセスの名前。</param>
        /// <remarks>
        /// プロセスが見つからないか、または特定の例外（例: プロセスにメインウィンドウが存在しない）発生時には、
        /// 適切な例外処理を行います。
        /// </remarks>
        [System.Obsolete]
        public static void Process_Close_Func_001(string ProcessName)
        {
            // The outer handler swallows only Win32Exception and FileNotFoundException and
            // rethrows anything else.
            try
            {
                // プロセス名からプロセスを検索
                System.Diagnostics.Process[] localByName = System.Diagnostics.Process.GetProcessesByName(ProcessName);
                // Failures while bringing windows forward are caught here, so the closing loop
                // below still runs.
                try
                {
                    // 検索されたプロセスのうち、メインウィンドウを持つものを表示して最前面に出す
                    System.Diagnostics.Process[] p = localByName;
                    System.Diagnostics.Process workProc = null;
                    if (p.Length >= 1)
                    {
                        foreach (System.Diagnostics.Process proc in p)
                        {
                            // Only processes that have a main window are brought forward; the
                            // others are still closed below.
                            if (proc.MainWindowHandle != System.IntPtr.Zero)
                            {

                                workProc = proc;
                                try
                                {
                                    // WaitForInputIdle throws for processes without a message
                                    // loop. That exception is ignored so the window can still be
                                    // shown.
                                    workProc.WaitForInputIdle();
                                }
                                catch (System.Exception)
                                {
                                }
                                // Initialize gets the main window handle
                                System.IntPtr MAIN = workProc.MainWindowHandle;
                                // The handle is read again after waiting, because it may have
                                // become zero in the meantime.
                                if (MAIN != System.IntPtr.Zero)
                                {
                                    // Hide(0) Normal(1) ShowMinimized(2) Maximize(3) ShowMaximized(3) ShowNoActivate(4) Show(5) Minimize(6) ShowMinNoActive(7)
                                    ShowWindow(MAIN, SW_SHOWNORMAL);
                                    // Shows the window in normal state and then restores it, so a
                                    // minimized or maximized window ends up in its normal position
                                    // before it is placed topmost.
                                    ShowWindow(MAIN, SW_RESTORE);
                                    // 最前面にもってくる。z-orderをTOPMOSTにする（位置・サイズは変更しない）
                                    // http://msdn.microsoft.com/ja-jp/library/windows/desktop/ms633545(v=vs.85).aspx
                                    // 明示しないと、aplが起動されないことがある。
                                    SetWindowPos(MAIN, HWND_TOPMOST, 0, 0, 0, 0, SWP_NOSIZE | SWP_NOMOVE);
                                }
                            }
                        }
                    }
                }
                catch (System.Exception)
                {
                    // A beep is the only sign that the showing phase failed; closing continues
                    // either way.
                    System.Console.Beep();
                }
                // Every process found by name is visited here, including those that had no main
                // window above.
                foreach (System.Diagnostics.Process p1 in localByName)
                {
                    int i;
                    // Polls up to 5 times with 2-second sleeps, so each process can block the
                    // calling thread for about 10 seconds unless it exits earlier.
                    for (i = 0; i < 5; i++)
                    {
                        if (p1.HasExited) { break; }
                        // Refresh discards cached process data so that HasExited and WorkingSet
                        // reflect the current state on each pass.
                        p1.Refresh();
                        System.Console.WriteLine(string.Format("Physical Memory Usage: {0}", p1.WorkingSet));
                        System.Threading.Thread.Sleep(2000);
                    }
                    // CloseMainWindow only sends a close request to the main window; it does not
                    // force the process to end.
                    p1.CloseMainWindow();

                    // Close releases this Process object's resources; the external process itself
                    // is not terminated by this call.
                    p1.Close();
                }
            }
            catch (System.Exception exp)
            {
                // Only these two exception types are logged to the console. Anything else is
                // rethrown with a bare throw, which keeps its original stack trace.
                if (!((exp is System.ComponentModel.Win32Exception) || (exp is System.IO.FileNotFoundException)))
                    throw; // 現在の例外を再スロー
                System.Console.WriteLine("The following exception was raised: ");

                System.Console.WriteLine(exp.Message);
            }
        }                                                               // CloseProcess_Func_001
        #endregion                                                      // CloseProcess_Func_001

        #region // --- ここから追記: 処理生起時刻のうち、起動時刻のみ終了時刻の経過可否判定に処理追加関数です ---
        /// <summary>
        /// オフタイマー機能を有効にする条件をチェックします。
        /// </summary>
        /// <remarks>
        /// この関数は、ProcessInfoListに含まれる各ProcessInfoオブジェクトをループ処理し、
        /// それぞれのオブジェクトに対して以下の条件をチェックします：
        /// - オブジェクトが有効である (`Enable` プロパティが`true`)
        /// - オフタイマーが有効である (`EnableOffTimer` プロパティが`true`)
        /// - オフタイマーの経過時間または時刻が有効である (`EnableOffTimerTerm`または`EnableOffTimerTime`プロパティが`true`)
        /// </remarks>
        /// <returns>
        /// オフタイマー機能を有効にする条件に合致するオブジェクトが一つでも存在する場合は<c>true</c>、
        /// そうでなければ<c>false</c>を返します。
        /// </returns>
        public bool EnableOffTimer_Func()
        {
            // Starts false, so an empty list or a list with no qualifying record returns false.
            // The loop does not stop at the first match, but the result is the same.
            bool retv = false;

            // ProcessInfoListに含まれる各ProcessInfoオブジェクトをループ処理し、オフタイマー機能の条件をチェックします。
            foreach (ProcessInfo rec in GlobalObject.Instance.SystemData.Parameter.ProcessInfoList)
            {
                // オブジェクトが有効である、かつオフタイマーが有効である場合にのみ、以下の条件をチェックします。
                if ((rec.Enable == true) && (rec.EnableOffTimer == true))
                {
                    // オフタイマーの経過時間または時刻が有効な場合にのみ、retv変数をtrueに設定します。
                    if (((rec.EnableOffTimerTerm == true) || (rec.EnableOffTimerTime == true)))
                    {
                        // One enabled record with the off timer on and either the term mode or the
                        // time mode set is enough to make the result true.
                        retv = true;
                    }
                }
            }
            // オフタイマー機能の条件に合致するオブジェクトが一つでも存在する場合はtrue、そうでなければfalseを返します。
            return retv;
        }
        #endregion                               // EnableOffTimer_Func

        #region // --- ここから追記: 画面のフェード処理は画面処理の直前に使われます --- 
        /// <summary>
        /// 画面のフェード処理
        /// 画面処理の直前に使われます
        /// </summary>
        public void Fader(string In_or_Out)
        {
            // The repaint happens before the FirstExecFLG check, so the form is refreshed even
            // when no fade runs.
            this.Refresh();
            if (FirstExecFLG) { return; }
            // The argument must match "out" or "in" exactly, including case. Any other value only
            // repaints.
            if (In_or_Out == "out")
            {
                // Each of the ten steps sets the opacity to 0.1 times i and waits 100 ms on the UI
                // thread, so the form does not respond while fading.
                for (int i = 10; i >= 0; i--)
                {
                    this.Opacity = 0.1 * i;
                    System.Threading.Thread.Sleep(100);                      // 1 / 10 = 0.1; 0.1*10 = 1の為
                }
            }
            // Mirrors the fade-out, raising opacity from 0 to 1 with the same 100 ms waits on the
            // UI thread.
            if (In_or_Out == "in")
            {
                for (int i = 0; i <= 10; i++)
                {
                    this.Opacity = 0.1 * i;
                    System.Threading.Thread.Sleep(100);                      // 1 / 10 = 0.1; 0.1*10 = 1の為
                }
            }
        }// Fader
        #endregion                                           // Fader
        #region // --- ここから追記: コンポーネント関数 --- 
        /// <summary>
        /// Creates the tray icon only when the field is still null, so repeated calls keep a single
        /// icon with the application's resource image and tooltip.
        /// </summary>
        [System.Obsolete]
        private void setComponents()
        {
            if (this.notifyIcon == null)
            {
                System.Drawing.Icon myIcon = AppManager.Properties.Resources.APL_ICON_002;
                notifyIcon = new System.Windows.Forms.NotifyIcon();
                notifyIcon.Icon = myIcon;
                notifyIcon.Text = "液晶保護アプリ";
                notifyIcon.Visible = true;
            }
        }// setComponents
        #endregion                                                      // component
        #region // --- ここから追記: タイムスタンプ関数 ---        
        /// <summary>
        /// Joins the date and the time with no separator, so the day digits run straight into the
        /// time, as in "…/0714:05:09".
        /// </summary>
        public string TimeStamp()
        {
            System.DateTime n = System.DateTime.Now;
            return n.ToString("yyyy/MM/dd") + n.ToString("HH:mm:ss");
        }                                          // TimeStamp
        #endregion                               // TimeStamp

        #region // --- ここから追記: ドラッグ＆ドロップイベントハンドラ ---
        /// <summary>
        /// Classifies a drag as internal when the cursor is currently inside tabLauncher's client
        /// area and as external otherwise. Exactly one of the two flags ends up true.
        /// </summary>
        private void tabLauncher_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (IsMousePointerInsideTabControl())
            {
                isDraggingInternal = true;
                isDraggingExternal = false;
            }
            else
            {
                isDraggingExternal = true;
                isDraggingInternal = false;
            }

            // The Copy effect is offered for any data format; the drop path checks for FileDrop
            // before acting.
            e.Effect = System.Windows.Forms.DragDropEffects.Copy;
        }

        /// <summary>
        /// Uses the same classification as the tab control's handler, so entering either a page or
        /// the control sets the flags the same way.
        /// </summary>
        private void tabPage_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (IsMousePointerInsideTabControl())
            {
                isDraggingInternal = true;
                isDraggingExternal = false;
            }
            else
            {
                isDraggingExternal = true;
                isDraggingInternal = false;
            }

            e.Effect = System.Windows.Forms.DragDropEffects.Copy;
        }

        private void tabLauncher_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            System.Drawing.Point clientPoint = tabLauncher.PointToClient(new System.Drawing.Point(e.X, e.Y));
        }

        /// <summary>
        /// The tab control itself acts only on external drags, while the page handler below accepts
        /// either kind. Both clear the flags after handling a drop.
        /// </summary>
        private void tabLauncher_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (isDraggingExternal)
            {
                HandleDragDrop(sender, e);
                isDraggingExternal = false;
                isDraggingInternal = false;
            }
        }

        private void tabPage_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (isDraggingExternal || isDraggingInternal)
            {
                HandleDragDrop(sender, e);
                isDraggingExternal = false;
                isDraggingInternal = false;
            }
        }

        /// <summary>
        /// Cursor.Position is in screen coordinates, so it is converted to tabLauncher client
        /// coordinates before the hit test.
        /// </summary>
        private bool IsMousePointerInsideTabControl()
        {
            System.Drawing.Point clientPoint = tabLauncher.PointToClient(System.Windows.Forms.Cursor.Position);
            return tabLauncher.ClientRectangle.Contains(clientPoint);
        }

        /// <summary>
        /// Shows a preview of the first dropped file: its cached PNG icon, a shortened name and the
        /// status label.
        /// </summary>
        private void HandleDragEnter(System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(System.Windows.Forms.DataFormats.FileDrop))
            {
                try
                {
                    string[] files = (string[])e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop);
                    // Only files[0] is previewed, even when several files are dragged.
                    if (files.Length > 0)
                    {
                        string droppedFile = files[0];
                        // The cached PNG is named after the file name without its extension, so
                        // "tool.exe" and "tool.lnk" both map to "tool.png" in dataFolderPath.
                        string imagePath = System.IO.Path.Combine(dataFolderPath, System.IO.Path.GetFileNameWithoutExtension(droppedFile) + ".png");

                        if (!System.IO.File.Exists(imagePath))
                        {
                            // The icon is extracted only when no cached PNG exists yet; an
                            // existing PNG is reused unchanged.
                            SaveIcon(droppedFile);
                        }

                        // Disposes the previous image first; an image from Image.FromFile keeps
                        // its file open until it is disposed.
                        dragPictureBox.Image?.Dispose();
                        dragPictureBox.Image = System.Drawing.Image.FromFile(imagePath);
                        dragPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
                        dragPictureBox.Size = new System.Drawing.Size(64, 64);
                        dragPictureBox.BackColor = System.Drawing.Color.Transparent;
                        dragPictureBox.Visible = true;
                        string fileName = System.IO.Path.GetFileName(droppedFile);
                        dragLabel.Text = ShortenFileName(fileName, 10);
                        dragLabel.Visible = true;
                        statusLabel.Visible = true;
                    }
                }
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>
        /// Turns the mouse position into tabLauncher client coordinates by way of screen
        /// coordinates, then moves the dragged icon.
        /// </summary>
        private void HandleDragMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            System.Drawing.Point mousePosition = System.Drawing.Point.Empty;

            if (sender is System.Windows.Forms.PictureBox)
            {
                mousePosition = tabLauncher.PointToClient((sender as System.Windows.Forms.PictureBox).PointToScreen(e.Location));
            }
            else if (sender is System.Windows.Forms.DragEventArgs)
            {
                mousePosition = tabLauncher.PointToClient(new System.Drawing.Point((sender as System.Windows.Forms.DragEventArgs).X, (sender as System.Windows.Forms.DragEventArgs).Y));
            }

            // Point.Empty is (0,0), so a real position exactly at the tab's top-left corner is
            // also treated as no position and ignored.
            if (!mousePosition.IsEmpty)
            {
                HandleDragMove(mousePosition);
            }
        }

        /// <summary>
        /// Moves the dragged icon and its labels so that the grab point stays under the cursor,
        /// clamped to the tab area, and then updates its link state from overlaps.
        /// </summary>
        private void HandleDragMove(System.Drawing.Point clientPoint)
        {
            if (dragPictureBox != null)
            {
                // The stored grab offset is subtracted; for example, cursor (100,50) with offset
                // (20,10) puts the icon's corner at (80,40).
                int newLeft = clientPoint.X - offset.X;
                int newTop = clientPoint.Y - offset.Y;

                // Max and then Min clamp the icon inside the tab. With a client width of 800 and
                // an icon width of 64, the left edge stays between 0 and 736. Because Min is
                // applied last, a tab narrower than the icon gives a negative left edge.
                newLeft = System.Math.Max(0, newLeft);
                newTop = System.Math.Max(0, newTop);

                var clientSize = tabLauncher.ClientSize;
                newLeft = System.Math.Min(clientSize.Width - dragPictureBox.Width, newLeft);
                newTop = System.Math.Min(clientSize.Height - dragPictureBox.Height, newTop);

                dragPictureBox.Left = newLeft;
                dragPictureBox.Top = newTop;

                if (dragLabel != null)
                {
                    dragLabel.Left = newLeft;
                    // The name label sits directly below the icon, offset by the icon's height.
                    dragLabel.Top = newTop + dragPictureBox.Height;
                }

                if (statusLabel != null)
                {
                    // The status label is placed 30 pixels to the right of the icon's left edge,
                    // level with its top.
                    statusLabel.Left = newLeft + 30;
                    statusLabel.Top = newTop;
                }

                // ドラッグ中のアイコンが他のアイコンと重なっているか確認
                foreach (System.Windows.Forms.Control control in tabLauncher.SelectedTab.Controls)
                {
                    var pictureBox = control as System.Windows.Forms.PictureBox;
                    if (pictureBox != null && pictureBox != dragPictureBox)
                    {
                        var iconData = pictureBox.Tag as IconData;
                        // Only icons whose status is exactly "EXE" are targets for linking.
                        if (iconData != null && iconData.Status == "EXE")
                        {
                            var dragIconData = dragPictureBox?.Tag as IconData;
                            if (dragIconData != null && dragPictureBox.Bounds.IntersectsWith(pictureBox.Bounds))
                            {
                                // Linking needs both icons under the same parent control; an
                                // overlap across different containers is ignored.
                                if (pictureBox.Parent == dragPictureBox.Parent)
                                {
                                    // Links the dragged item to the target's file path and marks
                                    // it "+". The link stays even after the icons stop
                                    // overlapping, unless the trash check clears it.
                                    dragIconData.EXE_Path = iconData.FilePath;
                                    dragIconData.Status = "+";

                                    // Remembers the dragged controls in the w_ fields so that code
                                    // run after the drag can find them.
                                    w_dragPictureBox = dragPictureBox;
                                    w_dragLabel = dragLabel;
                                    w_statusLabel = statusLabel;

                                    // The overlay label is a child of the PictureBox (AddFileIcon
                                    // adds it there), so updating child labels changes the mark
                                    // drawn on the icon.
                                    foreach (System.Windows.Forms.Control childControl in dragPictureBox.Controls)
                                    {
                                        var label = childControl as System.Windows.Forms.Label;
                                        if (label != null)
                                        {
                                            label.Text = "+";
                                            label.BackColor = System.Drawing.Color.Black;
                                            label.ForeColor = System.Drawing.Color.White;
                                        }
                                    }
                                }
                            }

                            // ゴミ箱画像との重なりを確認
                            if (dragIconData != null && dragPictureBox.Bounds.IntersectsWith(trashPictureBox.Bounds))
                            {
                                // Overlapping the trash picture clears both the link and the
                                // status, and the overlay text becomes empty.
                                dragIconData.EXE_Path = "";
                                dragIconData.Status = "";

                                w_dragPictureBox = dragPictureBox;
                                w_dragLabel = dragLabel;
                                w_statusLabel = statusLabel;

                                foreach (System.Windows.Forms.Control childControl in dragPictureBox.Controls)
                                {
                                    var label = childControl as System.Windows.Forms.Label;
                                    if (label != null)
                                    {
                                        label.Text = "";
                                        label.BackColor = System.Drawing.Color.Black;
                                        label.ForeColor = System.Drawing.Color.White;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }





        private void tabPage_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            System.Drawing.Point clientPoint = tabLauncher.PointToClient(new System.Drawing.Point(e.X, e.Y));
        }

        /// <summary>
        /// Centers the dragged picture on the cursor and applies the same link and trash rules as
        /// HandleDragMove, but scans every tab page.
        /// </summary>
        private void HandleDragOver(System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(System.Windows.Forms.DataFormats.FileDrop))
            {
                System.Drawing.Point clientPoint = tabLauncher.PointToClient(new System.Drawing.Point(e.X, e.Y));
                // Half the size is subtracted to center the icon; for example, cursor (200,150)
                // with a 64x64 box gives the corner (168,118).
                dragPictureBox.Location = new System.Drawing.Point(clientPoint.X - (dragPictureBox.Width / 2), clientPoint.Y - (dragPictureBox.Height / 2));

                foreach (System.Windows.Forms.TabPage tab in tabLauncher.TabPages)
                {
                    foreach (System.Windows.Forms.Control control in tab.Controls)
                    {
                        var pictureBox = control as System.Windows.Forms.PictureBox;
                        if (pictureBox != null && pictureBox != dragPictureBox)
                        {
                            var iconData = pictureBox.Tag as IconData;
                            if (iconData != null && iconData.Status == "EXE")
                            {
                                var dragIconData = dragPictureBox?.Tag as IconData;
                                if (dragIconData != null && dragPictureBox.Bounds.IntersectsWith(pictureBox.Bounds))
                                {
                                    if (pictureBox.Parent == dragPictureBox.Parent)
                                    {
                                        // This branch does not store the w_ fields; only the trash
                                        // branch below does.
                                        dragIconData.EXE_Path = iconData.FilePath;
                                        dragIconData.Status = "+";

                                        foreach (System.Windows.Forms.Control childControl in dragPictureBox.Controls)
                                        {
                                            var label = childControl as System.Windows.Forms.Label;
                                            if (label != null)
                                            {
                                                label.Text = "+";
                                                label.BackColor = System.Drawing.Color.Black;
                                                label.ForeColor = System.Drawing.Color.White;
                                            }
                                        }
                                    }
                                }

                                if (dragIconData != null && dragPictureBox.Bounds.IntersectsWith(trashPictureBox.Bounds))
                                {
                                    dragIconData.EXE_Path = "";
                                    dragIconData.Status = "";

                                    w_dragPictureBox = dragPictureBox;
                                    w_dragLabel = dragLabel;
                                    w_statusLabel = statusLabel;

                                    foreach (System.Windows.Forms.Control childControl in dragPictureBox.Controls)
                                    {
                                        var label = childControl as System.Windows.Forms.Label;
                                        if (label != null)
                                        {
                                            label.Text = "";
                                            label.BackColor = System.Drawing.Color.Black;
                                            label.ForeColor = System.Drawing.Color.White;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds every dropped file as an icon on the selected tab, fanned out so the icons do not
        /// stack, then saves and refreshes the launcher data once.
        /// </summary>
        private async void HandleDragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(System.Windows.Forms.DataFormats.FileDrop))
            {
                string[] files = (string[])e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop);
                var targetTabPage = tabLauncher.SelectedTab;
                var dropPosition = tabLauncher.PointToClient(new System.Drawing.Point(e.X, e.Y));

                for (int i = 0; i < files.Length; i++)
                {
                    string file = files[i];

                    // アイコンを重ならないように配置
                    int offsetXMultiplier = i % 5;
                    int offsetYMultiplier = i / 5;
                    int offsetX = dropPosition.X + (offsetXMultiplier * 10);
                    int offsetY = dropPosition.Y + (offsetYMultiplier * 10);

                    // ドロップ位置がタブページの範囲内に収まるように調整
                    System.Drawing.Rectangle tabBounds = targetTabPage.ClientRectangle;
                    // These 64-pixel sizes match the PictureBox size AddFileIcon creates.
                    int iconWidth = 64; // アイコンの幅（実際のアイコンサイズに合わせて調整）
                    int iconHeight = 64; // アイコンの高さ（実際のアイコンサイズに合わせて調整）

                    // Only the right and bottom edges are clamped; a drop near the left or top
                    // keeps its offsets.
                    if (offsetX + iconWidth > tabBounds.Right)
                    {
                        offsetX = tabBounds.Right - iconWidth;
                    }

                    if (offsetY + iconHeight > tabBounds.Bottom)
                    {
                        offsetY = tabBounds.Bottom - iconHeight;
                    }

                    System.Drawing.Point offsetDropPosition = new System.Drawing.Point(offsetX, offsetY);
                    // The position is adjusted against the icons already on the page, and
                    // AddFileIcon adjusts it again against the page as it is at that moment.
                    var iconData = AdjustItemPosition(GetExistingItems(targetTabPage), new IconData { FilePath = file, Location = offsetDropPosition });
                    // The same file is passed both to AddFileIcon, which builds its own fuller
                    // IconData for the control's Tag, and to the JSON save.
                    AddFileIcon(targetTabPage, file, iconData.Location.X, iconData.Location.Y, "", "");

                    // ファイルの情報をJSONに保存
                    SaveIconDataToJson(iconData);
                }

                // Runs once after all files are added, not once per file.
                SaveData();
                UpdateLauncherData(); // 更新メソッドを呼び出し
            }
        }




        /// <summary>
        /// Overwrites the data file with the whole list as indented JSON. Errors are written to the
        /// console and not thrown, unlike SaveIconDataToJson.
        /// </summary>
        private static void SaveIconDataListToJson(System.Collections.Generic.List<IconData> iconDataList)
        {
            try
            {
                string jsonData = Newtonsoft.Json.JsonConvert.SerializeObject(
                    iconDataList,
                    Newtonsoft.Json.Formatting.Indented
                );
                // WriteAllText replaces the previous file content entirely.
                System.IO.File.WriteAllText(dataFilePath, jsonData);
                System.Console.WriteLine("JSONファイルを更新しました。");
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine("JSONデータの保存中にエラーが発生しました: " + e.Message);
            }
        }



        #endregion                                              // ドラッグ＆ドロップイベントハンドラ

        #region // --- ここから追記: 右クリックメニュー処理 --- 
        /// <summary>
        /// Builds a new menu for this picture box on each call: one copy item per tab, then delete,
        /// then show in Explorer. The shared contextMenu field ends up holding the most recently
        /// built menu.
        /// </summary>
        private void AddContextMenuToPictureBox(System.Windows.Forms.PictureBox pictureBox)
        {
            System.Console.WriteLine("Adding context menu to PictureBox");
            contextMenu = new System.Windows.Forms.ContextMenuStrip();

            // 別のランチャータブページにコピーするメニュー項目を追加
            for (int tabIndex = 0; tabIndex < tabLauncher.TabPages.Count; tabIndex++)
            {
                // ここで `tabIndex` を明示的にキャプチャしています。
                int localTabIndex = tabIndex;
                // Turns the tab number into full-width digits by adding each digit to U+FF10; for
                // example, index 11 becomes "12", shown as "１２".
                string tabLabel = new string((tabIndex + 1).ToString().Select(c => (char)(0xFF10 + (c - '0'))).ToArray());
                var copyToMenuItem = new System.Windows.Forms.ToolStripMenuItem($"【 タブ {tabLabel} 】にコピー");

                copyToMenuItem.Click += (sender, e) =>
                {
                    // コンソールにデバッグ情報を出力
                    System.Console.WriteLine($"Copy to Tab {localTabIndex}");
                    // Uses the tab index captured when the menu was built, so the menu matches the
                    // tab count at that moment.
                    CopyIconToTab(pictureBox, localTabIndex);
                };

                contextMenu.Items.Add(copyToMenuItem);
            }

            // 削除メニュー項目の追加
            var deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem("このランチャーアイテムを削除する");
            // The handler is async only so that the speech call below can be awaited.
            deleteMenuItem.Click += async (sender, e) =>
            {
                IconData selectedIconData = pictureBox.Tag as IconData;
                if (selectedIconData != null)
                {
                    // 現在のタブに関連するアイコンを削除
                    foreach (System.Windows.Forms.TabPage tabPage in tabLauncher.TabPages)
                    {
                        // Every page is visited, but only the selected one is changed.
                        if (tabPage == tabLauncher.SelectedTab)
                        {
                            // コレクションを変更して削除対象のアイテムを取得
                            var toRemove = new System.Collections.Generic.List<System.Windows.Forms.Control>();

                            foreach (var control in tabPage.Controls)
                            {
                                var pb = control as System.Windows.Forms.PictureBox;
                                if (pb != null)
                                {
                                    var iconData = pb.Tag as IconData;
                                    // Matches on both FilePath and TabIndex, so copies of the same
                                    // file on other tabs are left in place.
                                    if (iconData != null && iconData.FilePath == selectedIconData.FilePath && iconData.TabIndex == selectedIconData.TabIndex)
                                    {
                                        // 関連する`Label`も削除
                                        foreach (var statusControl in tabPage.Controls)
                                        {
                                            // Only labels tagged with IconData match. File-name
                                            // labels carry a string tag, and overlay labels live
                                            // inside the picture box, so neither is collected
                                            // here.
                                            var label = statusControl as System.Windows.Forms.Label;
                                            if (label != null)
                                            {
                                                var labelData = label.Tag as IconData;
                                                if (labelData != null && iconData.FilePath == labelData.FilePath && iconData.TabIndex == labelData.TabIndex)
                                                {
                                                    toRemove.Add(label);
                                                }
                                            }
                                        }
                                        toRemove.Add(pb);
                                    }
                                }
                            }

                            // 削除対象をコレクションから削除
                            foreach (var control in toRemove)
                            {
                                // Removing from a separate list avoids changing Controls while it
                                // is enumerated. The image is disposed explicitly, and disposing
                                // the PictureBox also disposes the overlay label it contains.
                                tabPage.Controls.Remove(control);
                                (control as System.Windows.Forms.PictureBox)?.Image?.Dispose();
                                control.Dispose();
                            }
                        }
                    }

                    // JSONファイルから関連するアイコンデータを削除
                    var existingIconData = LoadExistingIconData();
                    // Drops every entry from the loaded list that matches both the file path and
                    // the tab index.
                    existingIconData.RemoveAll(icon => icon.FilePath == selectedIconData.FilePath && icon.TabIndex == selectedIconData.TabIndex);
                    SaveData();
                    UpdateLauncherData(); // 更新メソッドを呼び出し
                    
                    // 音声通知、または確認表示
                  if (GlobalObject_002.Instance.SerializeVar.chkShort_FormMainEnabledSpeak)
                    {
                        var message = "ランチャーアイテムを削除しました";  // その後に要約して発声したい文章
                        var cancelPlayback = true; // 再生中の音声ガイドを止めてから読み上げる
                        await FormSpeakSetting.Instance.SpeakMessageAsync(message, cancelPlayback);
                    }
                    else
                    {
                        // DoFade runs before Dispose, so the frame is released only after the
                        // message call returns.
                        ConfirmStatusFrame frm = new ConfirmStatusFrame();
                        frm.DoFade("ランチャーアイテムを削除しました");
                        frm.Dispose();
                    }
                    System.Console.WriteLine("ランチャーアイテムを削除しました。");
                }
            };

            contextMenu.Items.Add(deleteMenuItem);

            // 場所表示のメニュー項目の追加
            var showLocationMenuItem = new System.Windows.Forms.ToolStripMenuItem("このランチャーアイテムをエクスプローラーで表示する");
            // "/select," makes Explorer open the containing folder with the file highlighted; the
            // path is quoted so that spaces survive.
            showLocationMenuItem.Click += (sender, e) =>
            {
                // 右クリックされたアイコンのデータを取得
                var selectedIconData = pictureBox.Tag as IconData;
                if (selectedIconData != null)
                {
                    // Explorer is launched only for a non-empty path to an existing file;
                    // otherwise a fading "file not found" notice is shown.
                    if (!string.IsNullOrEmpty(selectedIconData.FilePath) && System.IO.File.Exists(selectedIconData.FilePath))
                    {
                        System.Diagnostics.Process.Start("explorer.exe", $"/select,\"{selectedIconData.FilePath}\"");
                        // Hides the main form and brings the tray form back in normal state. It
                        // sets the top-most button's text and then calls that button's click
                        // handler directly with this menu's sender and arguments.
                        this.Visible = false;
                        if (FormToTaskTray.Instance != null && !FormToTaskTray.Instance.IsDisposed)
                        {
                            FormToTaskTray.Instance.Visible = true;
                            FormToTaskTray.Instance.WindowState = System.Windows.Forms.FormWindowState.Normal;
                            FormToTaskTray.Instance.btnTopMost.Text = "最前面へ";
                            FormToTaskTray.Instance.btnTopMost_Click(sender, e);
                        }
                    }
                    else
                    {
                        ConfirmStatusFrame frm = new ConfirmStatusFrame();
                        frm.DoFade("ファイルが存在しません");
                        frm.Dispose();
                    }
                }
            };

            contextMenu.Items.Add(showLocationMenuItem);

            pictureBox.ContextMenuStrip = contextMenu;
            // Right clicks show this icon's own menu (its ContextMenuStrip) at the click point.
            pictureBox.MouseClick += (sender, e) =>
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    System.Console.WriteLine("Right-click detected");
                    pictureBox.ContextMenuStrip.Show(pictureBox, e.Location);
                }
            };
        }

        /// <summary>
        /// 指定されたアイコンを異なるタブにコピーします。
        /// アイコンの元の情報を維持しつつ、選択された新しいタブに配置されます。
        /// </summary>
        /// <param name="sourcePictureBox">アイコンを持つ PictureBox。</param>
        /// <param name="targetTabIndex">新しいアイコンを配置するターゲットタブのインデックス。</param>
        private void CopyIconToTab(System.Windows.Forms.PictureBox sourcePictureBox, int targetTabIndex)
        {
            // A null box or a missing Tag ends the copy with only a console message.
            if (sourcePictureBox == null || sourcePictureBox.Tag == null)
            {
                System.Console.WriteLine("sourcePictureBox is null or has no tag.");
                return;
            }

            var originalIconData = sourcePictureBox.Tag as IconData;
            if (originalIconData == null)
            {
                System.Console.WriteLine("originalIconData is null.");
                return;
            }

            // The TabPages indexer throws when the index is out of range.
            var targetTabPage = tabLauncher.TabPages[targetTabIndex];

            // すべてのプロパティを元の情報から引き継ぐ
            var newIconData = new IconData
            {
                TabIndex = targetTabIndex,
                FilePath = originalIconData.FilePath,
                Location = originalIconData.Location,
                Status = originalIconData.Status,
                EXE_Path = originalIconData.EXE_Path,
                TargetPath = originalIconData.TargetPath
            };

            // AddFileIcon recomputes the status and may shift the position, so the control's Tag
            // can differ from newIconData, which is what is saved.
            AddFileIcon(targetTabPage, newIconData.FilePath, newIconData.Location.X, newIconData.Location.Y, newIconData.EXE_Path, newIconData.Status);
            SaveIconDataToJson(newIconData);

            // 操作後、タブを切り替えてユーザーに新しいアイコンを表示
            tabLauncher.SelectedTab = targetTabPage;

            System.Console.WriteLine($"Icon copied to tab {targetTabIndex + 1} at location {newIconData.Location}");
        }

        /// <summary>
        /// Reads the whole file, appends one entry and writes it all back. There is no duplicate
        /// check, so saving the same icon twice gives two entries, and IO errors reach the caller.
        /// </summary>
        private void SaveIconDataToJson(IconData iconData)
        {
            var existingData = LoadExistingIconData();
            existingData.Add(iconData);
            string jsonData = Newtonsoft.Json.JsonConvert.SerializeObject(existingData, Newtonsoft.Json.Formatting.Indented);
            System.IO.File.WriteAllText(dataFilePath, jsonData);
        }

        /// <summary>
        /// Returns an empty list when the file is missing or holds JSON null. Malformed JSON throws
        /// from the deserializer.
        /// </summary>
        private static System.Collections.Generic.List<IconData> LoadExistingIconData()
        {
            if (System.IO.File.Exists(dataFilePath))
            {
                string jsonData = System.IO.File.ReadAllText(dataFilePath);
                return Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<IconData>>(jsonData) ?? new System.Collections.Generic.List<IconData>();
            }
            return new System.Collections.Generic.List<IconData>();
        }
        #endregion                                              // 右クリックメニュー処理


        /// <summary>
        /// Creates one launcher icon on a page: a 64x64 PictureBox with an overlay status label, a
        /// file-name label below it, mouse handlers and a right-click menu.
        /// </summary>
        private void AddFileIcon(System.Windows.Forms.TabPage tabPage, string filePath, int x, int y, string w_EXE_Path = null, string plusMark = null)
        {
            try
            {
                // アイコン画像が存在しない場合はアイコンを抽出しPNG形式で保存。pngファイル名はファイル名.png
                string imagePath = System.IO.Path.Combine(dataFolderPath, System.IO.Path.GetFileNameWithoutExtension(filePath) + ".png");
                // Extracts and caches the PNG only when it is missing, so later calls reuse the
                // cached image.
                if (!System.IO.File.Exists(imagePath))
                {
                    SaveIcon(filePath);
                }

                // TabIndex is the page's position in tabLauncher, or -1 if the page is not in it.
                // Status comes from GetStatusLabel using the plusMark argument.
                var iconData = new IconData { TabIndex = tabLauncher.TabPages.IndexOf(tabPage), FilePath = filePath, Location = new System.Drawing.Point(x, y), Status = GetStatusLabel(filePath, null, plusMark), EXE_Path = w_EXE_Path };

                if (iconData.Status == "EXE")
                {
                    iconData = AdjustItemPosition(GetExistingItems(tabPage), iconData);
                }
                else
                {
                    iconData = AdjustItemPosition(GetExistingItems(tabPage), iconData);
                }

                // Image.FromFile keeps the PNG open until the image is disposed, which the delete
                // menu item does.
                var pb = new System.Windows.Forms.PictureBox
                {
                    Image = System.Drawing.Image.FromFile(imagePath),
                    Location = iconData.Location,
                    Size = new System.Drawing.Size(64, 64),
                    SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage,
                    Tag = iconData,
                    BackColor = System.Drawing.Color.Transparent // 背景を透明に設定
                };

                // The overlay is drawn in bold Arial 15 at (15,30) inside the 64x64 box.
                var statusLabel = new System.Windows.Forms.Label
                {
                    Text = iconData.Status,
                    AutoSize = true,
                    Font = new System.Drawing.Font("Arial", 15, System.Drawing.FontStyle.Bold),
                    ForeColor = System.Drawing.Color.White,
                    BackColor = System.Drawing.Color.Black,
                    Location = new System.Drawing.Point(15, 30)
                };
                // The label is added as a child of the picture box, so it moves with the icon and
                // is disposed along with it.
                pb.Controls.Add(statusLabel);

                // The Paint closure captures the w_EXE_Path argument, so later changes to the
                // Tag's EXE_Path, such as those made while dragging, do not change what this
                // handler passes.
                pb.Paint += (sender, e) => DrawExeIcon(sender, e, w_EXE_Path);

                // Both the overlay label and the picture box receive the down, move, up and click
                // handlers, because the label covers part of the icon.
                statusLabel.MouseDown += StatusLabel_MouseDown;
                statusLabel.MouseMove += StatusLabel_MouseMove;
                statusLabel.MouseUp += StatusLabel_MouseUp;
                statusLabel.MouseClick += StatusLabel_MouseClick;

                pb.MouseDown += PictureBox_MouseDown;
                pb.MouseMove += PictureBox_MouseMove;
                pb.MouseUp += PictureBox_MouseUp;
                pb.MouseClick += PictureBox_MouseClick;

                tabPage.Controls.Add(pb);

                // The name label is placed on the page itself, 64 pixels below the icon, with a
                // string tag so that lookups expecting IconData tags skip it.
                var label = new System.Windows.Forms.Label
                {
                    Text = ShortenFileName(System.IO.Path.GetFileName(filePath), 10),
                    Location = new System.Drawing.Point(iconData.Location.X, iconData.Location.Y + 64),
                    AutoSize = true,
                    BackColor = System.Drawing.Color.Transparent, // 背景色を透明に設定
                    Tag = "FileNameLabel" // タグを追加して描画対象を識別できるように
                };
                tabPage.Controls.Add(label);

                // Each icon gets its own menu, and its actions refer to this picture box.
                AddContextMenuToPictureBox(pb); // 右クリックメニューを追加
            }
            catch (System.Exception ex)
            {
                // エラーメッセージを出力
                System.Console.WriteLine("データの読み込み中にエラーが発生しました: " + ex.Message);
            }
            finally
            {
                // Runs after success and after any caught exception; nothing in this method sets
                // the flag to true.
                _AddFileIconRunning = false;
            }
        }//AddFileIcon


        /// <summary>
        /// Collects the IconData tags of the page's direct PictureBox children; labels are skipped,
        /// and an empty page gives an empty list.
        /// </summary>
        private System.Collections.Generic.List<IconData> GetExistingItems(System.Windows.Forms.TabPage tabPage)
        {
            var existingItems = new System.Collections.Generic.List<IconData>();
            foreach (var control in tabPage.Controls)
            {
                var pb = control as System.Windows.Forms.PictureBox;
                if (pb != null)
                {
                    var iconData = pb.Tag as IconData;
                    if (iconData != null)
                    {
                        existingItems.Add(iconData);
                    }
                }
            }
            return existingItems;
        }      //GetExistingItems
    }       // Form;
}               // namespace AppManager
