/*
 * Holds FormMain's handlers for shutdown and power transitions, error highlighting of grid rows,
 * the tray, the off-timer, recovery, and a "focus mode" that launches one listed program, pins its
 * window topmost and restores its saved placement. Row indexes are used for both dataGridView and
 * sys.Parameter.ProcessInfoList, so the code expects the two to stay in the same order.
 * OneAPL_TOPMOST and btnTroubleshooting_Click read or write grid cells by column position, which
 * must match the cell order built in FixAdd_IsDragAndDrop. One-shot guards use
 * Interlocked.Exchange on int fields, so a handler that fires repeatedly or from another thread
 * acts only once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Diagnostics;
using System.Speech.Synthesis;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using AppManager;
using System.Management;

namespace AppManager
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Hides and closes the other open windows whose runtime type name is FormBlackScreen,
        /// FormMonitorPanel or FormBlack, ignoring every error. Application.OpenForms is first
        /// copied into an array because closing a form removes it from that collection, which would
        /// shift the indexes of a loop running over the live collection.
        /// </summary>
        private void TryHideAndClosePowerSensitiveForms_OnMain_UserFunc()
        {
            try
            {
                int n = Application.OpenForms.Count;
                Form[] arr = new Form[n];
                for (int i = 0; i < n; i++)
                {
                    arr[i] = Application.OpenForms[i];
                }
                for (int i = 0; i < arr.Length; i++)
                {
                    Form f = arr[i];
                    if (f == null) continue;
                    if (f.IsDisposed) continue;
                    // The main form is skipped here;
                    // TryHideMainFormForPowerTransition_OnMain_UserFunc hides it without closing
                    // it.
                    if (ReferenceEquals(f, this)) continue;
                    // If reading the type name fails, tn stays empty and matches none of the three
                    // names, so that form is left alone.
                    string tn = "";
                    try
                    {
                        tn = f.GetType().Name;
                    }
                    catch
                    {
                    }
                    // Matching is by exact type name string, so a subclass or renamed form type is
                    // not caught.
                    if (tn == "FormBlackScreen" || tn == "FormMonitorPanel" || tn == "FormBlack")
                    {
                        // Each step has its own try so that one failure, for example on a form
                        // already being torn down, does not stop the later steps; the window drops
                        // topmost, turns fully transparent and hides before Close runs.
                        try
                        {
                            f.TopMost = false;
                        }
                        catch
                        {
                        }
                        try
                        {
                            f.Opacity = 0.0;
                        }
                        catch
                        {
                        }
                        try
                        {
                            f.Hide();
                        }
                        catch
                        {
                        }
                        try
                        {
                            f.Close();
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Takes the main form out of sight without closing it: no longer topmost, no taskbar
        /// button, minimized, transparent, then hidden. Every step is wrapped separately, so a
        /// failing property set still lets the remaining steps run.
        /// </summary>
        private void TryHideMainFormForPowerTransition_OnMain_UserFunc()
        {
            try
            {
                TopMost = false;
            }
            catch
            {
            }
            try
            {
                ShowInTaskbar = false;
            }
            catch
            {
            }
            try
            {
                WindowState = FormWindowState.Minimized;
            }
            catch
            {
            }
            try
            {
                Opacity = 0.0;
            }
            catch
            {
            }
            try
            {
                Hide();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Schedules a hard kill of this process after dueMs milliseconds on the thread pool.
        /// Interlocked.Exchange stores 1 and returns the old value, so only the first call ever
        /// schedules; later calls return at once even when they pass a different delay. Example: a
        /// first call with 3000 kills the process about 3 s later, and a second call with 500
        /// changes nothing.
        /// </summary>
        private void StartForceKillTimer_OnMain_UserFunc(int dueMs)
        {
            if (Interlocked.Exchange(ref _powerKillScheduled_UserFunc, 1) != 0)
            {
                return;
            }
            try
            {
                Task.Run(async () =>
                {
                    try
                    {
                        // A dueMs of -1 makes Task.Delay wait forever, so the kill never runs; any
                        // other negative value throws, the catch swallows it, and the kill follows
                        // at once.
                        await Task.Delay(dueMs).ConfigureAwait(false);
                    }
                    catch
                    {
                    }
                    try
                    {
                        System.Diagnostics.Process.GetCurrentProcess().Kill();
                    }
                    catch
                    {
                    }
                });
            }
            catch
            {
            }
        }
        /// <summary>
        /// Tries a normal exit first; Environment.Exit does not return when it succeeds, so the
        /// Kill below is reached only if Exit throws.
        /// </summary>
        private void ForceTerminateProcessNow_OnMain_UserFunc()
        {
            try
            {
                Environment.Exit(0);
            }
            catch
            {
            }
            try
            {
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Marks that Windows is ending the session by setting three flags: the
        /// IsWindowsShuttingDown property, this form's own flag, and a copy in the serialized
        /// settings that other code reads. Exchanging _SessionEnding_Once to 1 means only the first
        /// event does this. e.Cancel is never touched, so the session end is not blocked.
        /// </summary>
        private void SystemEvents_SessionEnding(object sender, SessionEndingEventArgs e)
        {
            { if (Interlocked.Exchange(ref _SessionEnding_Once, 1) != 0) { return; } }
            try
            {
            // Each flag is set in its own try, so a failure writing one still lets the next be
            // set.
            try
            {
                IsWindowsShuttingDown = true;
            }
            catch
            {
            }
            try
            {
                this.SystemEvents_SessionEnding_FLG = true;  //シャットダウンシグナル受け取り状態変更
            }
            catch
            {
            }
            try
            {
                GlobalObject_002.Instance.SerializeVar.Form_Main_SystemEvents_SessionEnding_FLG = true;  //参照用
            }
            catch
            {
            }
            }
            catch
            {
                }
        }

        /// <summary>
        /// Loops until the shared cancellationTokenSource is cancelled, checking the token once per
        /// second. The delay itself is not given the token, so cancellation is seen only after the
        /// current one-second wait ends and the loop exits through its condition.
        /// </summary>
        public static async Task PerformLongRunningTask()
        {
            try
            {
                while (!cancellationTokenSource.Token.IsCancellationRequested)
                {
                    // 何らかの非同期処理
                    await Task.Delay(1000);
                }
            }
            catch (TaskCanceledException)
            {
                // キャンセルされた場合の処理
            }
        }

        /// <summary>
        /// Logs screen lock and unlock to the console with the current local time; every other
        /// switch reason falls through the switch silently.
        /// </summary>
        private static void SystemEvents_SessionSwitch(object sender, SessionSwitchEventArgs e)
        {
            switch (e.Reason)
            {
                case SessionSwitchReason.SessionLock:
                    Console.WriteLine(DateTime.Now.ToString() + "：画面ロック");
                    break;
                case SessionSwitchReason.SessionUnlock:
                    Console.WriteLine(DateTime.Now.ToString() + "：画面ロック解除");
                    break;
            }
        }
        //エラーのアプリを灰色表示にする
        public Boolean FixErrorColor(String TargetProcessName)
        {
            // An empty name resets every row to white background and black text and returns true.
            // Otherwise only the first row whose ProcessName cell text equals the name exactly is
            // greyed with red text, deselected, unchecked in the Enable column, and
            // ReedError_AppLists is set; false means no row matched.
            if (TargetProcessName == "")
            {
                for (int j = 0; j < dataGridView.Rows.Count; j++)
                {
                    dataGridView.Rows[j].DefaultCellStyle.BackColor = Color.White;
                    dataGridView.Rows[j].DefaultCellStyle.ForeColor = Color.Black;
                }
                dataGridView.Refresh();
                return true;
            }

            for (int j = 0; j < dataGridView.Rows.Count; j++)
            {
                if (dataGridView[ProcessName.Index, j].Value.ToString() == TargetProcessName)
                {
                    dataGridView.Rows[j].DefaultCellStyle.BackColor = Color.LightGray;
                    dataGridView.Rows[j].DefaultCellStyle.ForeColor = Color.Red;
                    dataGridView.Rows[j].Selected = false;
                    dataGridView[Enable.Index, j].Value = false;
                    dataGridView.Refresh();
                    ReedError_AppLists = true;
                    return true;
                }
            }
            return false;
        }

        //エラーのアプリを灰色表示にする
        public void FixErrorColor(int k)
        {
            // Applies the same error styling as the name-based overload, but to row k directly; k
            // must be a valid row index or the Rows indexer throws.
            this.dataGridView.Rows[k].DefaultCellStyle.BackColor = Color.LightGray;
            this.dataGridView.Rows[k].DefaultCellStyle.ForeColor = Color.Red;
            this.dataGridView.Rows[k].Selected = false;
            this.dataGridView[Enable.Index, k].Value = false;
            this.dataGridView.Refresh();
            ReedError_AppLists = true;
        }

        /// <summary>
        /// Starts each program in ProcessInfoList and, when its window passes the checks, captures
        /// its current placement into its own entry; nothing runs unless exactly one item is
        /// selected in listViewMem.
        /// </summary>
        public void FixAdd_IsDragAndDrop()
        {
            // Returns before starting anything unless the memory list has exactly one selection.
            if (listViewMem.SelectedItems.Count != 1)
            {
                return;
            }
            foreach (var info in sys.Parameter.ProcessInfoList)
            {
                // The window handle is read right after starting, with no wait, so a program whose
                // window has not been created yet yields zero and its entry is skipped unchanged.
                System.Diagnostics.Process process = System.Diagnostics.Process.Start(info.FileName);
                System.IntPtr hWnd = process == null ? System.IntPtr.Zero : process.MainWindowHandle;
                if (hWnd == System.IntPtr.Zero)
                {
                    continue;
                }
                // The window is restored to normal first so the rectangle read next is its normal
                // placement, not a minimized or maximized one.
                ShowWindow(hWnd, SW_SHOWNORMAL);

                RECT rect = new RECT();
                //size初期設定
                GetWindowRect(hWnd, out rect);
                // With advanced search off, a window is accepted only if its left edge is not 0
                // and it has nonzero width and height: (10,20,810,620) passes, (0,0,800,600)
                // fails. With advanced search on, it is accepted if its title is empty or all four
                // edges are nonzero.
                if (
                    (cbAdvancedSearch.Checked == false || process.MainWindowTitle.Length == 0
                    || (rect.left != 0 && rect.right != 0 && rect.top != 0 && rect.bottom != 0))
                    && (cbAdvancedSearch.Checked == true
                    || !(rect.left == 0 || rect.left == rect.right || rect.top == rect.bottom))
                )
                {
                    int z = 0;//default
                    // Entries whose z-order cannot be read are skipped and keep their old values.
                    if (GetWindowZOrder(hWnd, out z))
                    {
                        //　ウィンドウスタイルを取得する
                        WINDOWINFO windowInfo = new WINDOWINFO();
                        GetWindowInfo(hWnd, ref windowInfo);

                        //最大化かどうかを判断する
                        bool windowMode = false;
                        // IsZoomed and IsIconic are treated as true when they return a positive
                        // value.
                        if (IsZoomed(hWnd) > 0)
                        {
                            windowMode = true;
                        }
                        //最小化かどうかを判断する
                        bool minMode = false;
                        if (IsIconic(hWnd) > 0)
                        {
                            minMode = true;
                        }

                        //設定されたWindSizeを取得する
                        int width = rect.right - rect.left;
                        // Size comes from the edges, e.g. left 10 and right 810 give width 800.
                        int height = rect.bottom - rect.top;

                        // Refresh discards cached process details so MainModule and ProcessName
                        // are read fresh.
                        process.Refresh();

                        // FileName is replaced by the running module path, and IsDragAndDrop also
                        // stores that same path; the off-timer flag is always cleared for a
                        // captured entry.
                        info.Enable = true;
                        info.ICON_Image = GetICON_ByFileName(process.MainModule.FileName);
                        info.ID = process.Id;
                        info.Name = process.ProcessName;
                        info.Xs = rect.left;
                        info.Ys = rect.top;
                        info.Width = width;
                        info.Height = height;
                        info.Zorder = z;
                        info.FileName = process.MainModule.FileName;
                        info.IsZoomed = windowMode;
                        info.IsIconic = minMode;
                        info.EnableOffTimer = false;
                        info.IsDragAndDrop = process.MainModule.FileName;

                        // info is already in the list being walked, so it is updated in place, not
                        // added again; the row below is replaced by DispList at the end.
                        // Cell order must match the grid columns, because OneAPL_TOPMOST reads
                        // them back by position.
                        dataGridView.Rows.Add(new object[] {
                        info.Enable,
                        info.ICON_Image,
                        info.ID.ToString(),
                        info.Name,
                        info.Xs.ToString(),
                        info.Ys.ToString(),
                        info.Width.ToString(),
                        info.Height.ToString(),
                        info.IsZoomed,
                        info.IsIconic,
                        info.EnableOffTimer,
                        info.IsDragAndDrop
                    });
                    }
                }
            }
            // DispList(-1) rebuilds the grid from ProcessInfoList, so the raw rows added above are
            // only transient.
            DispList(-1);  //リストの表示を更新する。
        }

        private void cbMyProcess_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Collapses the button frame and the arrow, front/back labels and advanced-search box,
        /// leaving only btnShow; btnShow_Click reverses exactly these changes.
        /// </summary>
        private void btnHide_Click(object sender, EventArgs e)
        {
            frameBtns.Visible = false;
            btnShow.Visible = true;

            pictureBox_Arrow.Visible = false;
            label_Front.Visible = false;
            label_Back.Visible = false;
            cbAdvancedSearch.Visible = false;

        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            frameBtns.Visible = true;
            btnShow.Visible = false;

            pictureBox_Arrow.Visible = true;
            label_Front.Visible = true;
            label_Back.Visible = true;
            cbAdvancedSearch.Visible = true;
        }

        /// <summary>
        /// Opens the full-screen black screen by hand from the menu, after resetting the idle
        /// counter so idle timing starts over.
        /// </summary>
        [Obsolete]
        private void 液晶保護実行ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BreakCounterFormBlackOpen = 0;//アイドルタイムカウンタ初期化
            // The taskbar flag is set only when a live FormBlack instance exists;
            // ShowScreensaverManually runs either way.
            if (FormBlack.Instance != null && !FormBlack.Instance.IsDisposed)
            {
                FormBlack.Instance.bool_TaskBar_Show = true;
            }
            ShowScreensaverManually(true);    // window 全体に表示
        }

        [Obsolete]
        private void リスト内のアプリの起動と復元ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.btnBootUp_Click(sender, e);
        }

        [Obsolete]
        private void ワンタッチ実行ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // RightClick_MenuFLG is true only for the duration of the call, so btnQuickExec_Click
            // can tell it was started from the menu; it is cleared afterwards on normal return.
            RightClick_MenuFLG = true;
            this.btnQuickExec_Click(sender, e);
            RightClick_MenuFLG = false;
        }

        private void 今開いているメニューを閉じるToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        [Obsolete]
        private void cbTaskTrayOption_CheckedChanged(object sender, EventArgs e)
        {
            // The tray option follows the checkbox.
            GlobalObject_002.Instance.SerializeVar.TaskTrayOption = cbTaskTrayOption.Checked;
            // On first use the tray icon is built by setComponents, and the lines after it
            // dereference notifyIcon, so setComponents must leave it assigned. Mouse handlers are
            // attached only in this branch, which runs once per icon creation.
            if (notifyIcon == null)
            {
                // タスクバーにアイコンを表示しない
                ShowInTaskbar = false;

                setComponents();
                //メニューの登録
                notifyIcon.ContextMenuStrip = this.contextMenuStrip2;

                //通知領域のアイコンのイベントハンドラの追加
                notifyIcon.MouseDown += new MouseEventHandler(this.NotifyIcon_MouseDown);
                notifyIcon.MouseUp += new MouseEventHandler(this.NotifyIcon_MouseUp);
                notifyIcon.MouseClick += new MouseEventHandler(this.NotifyIcon_MouseClick);
            }
            // The icon is made visible whether the box was just checked or cleared.
            if (notifyIcon.Visible != true)
            {
                notifyIcon.Visible = true;
            }
            // The changed option is written to the settings file straight away.
            GlobalObject_002.Instance.Write_and_Backup_002(GlobalObject_002.SysFileName, true);
        }

        private void アプリの画面へ戻るToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Brings the tray form back to normal size and calls its topmost button handler after
            // setting that button's label; the black screen, if alive, is then hidden.
            if (FormToTaskTray.Instance != null && !FormToTaskTray.Instance.IsDisposed)
            {
                //表示したままは、戻らない！
                FormToTaskTray.Instance.LockBackMove(40);
                FormToTaskTray.Instance.Visible = true;
                FormToTaskTray.Instance.WindowState = FormWindowState.Normal;
                FormToTaskTray.Instance.btnTopMost.Text = "最前面へ";
                FormToTaskTray.Instance.btnTopMost_Click(sender, e);
            }
            if (FormBlack.Instance != null && !FormBlack.Instance.IsDisposed)
            {
                FormBlack.Instance.Visible = false;
            }
        }

        [Obsolete]
        private void アプリを終了するToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.btnClose_Click(sender, e);
        }

        [Obsolete]
        public void btnToTaskTray_Click(object sender, EventArgs e)
        {
            // Hides the main window and shows the tray form at its saved position, creating the
            // tray icon first if needed.
            if (notifyIcon == null)
            {
                // タスクバーにアイコンを表示しない
                ShowInTaskbar = false;

                setComponents();
            }
            // Removing a handler that is not attached is a no-op in C#, so after any number of
            // calls each mouse handler is attached exactly once.
            if (notifyIcon != null)
            {
                //メニューの登録
                notifyIcon.ContextMenuStrip = this.contextMenuStrip2;

                //通知領域のアイコンのイベントハンドラの追加（呼ぶたびに重ならないよう、先に外す）
                notifyIcon.MouseDown -= new MouseEventHandler(this.NotifyIcon_MouseDown);
                notifyIcon.MouseUp -= new MouseEventHandler(this.NotifyIcon_MouseUp);
                notifyIcon.MouseClick -= new MouseEventHandler(this.NotifyIcon_MouseClick);
                notifyIcon.MouseDown += new MouseEventHandler(this.NotifyIcon_MouseDown);
                notifyIcon.MouseUp += new MouseEventHandler(this.NotifyIcon_MouseUp);
                notifyIcon.MouseClick += new MouseEventHandler(this.NotifyIcon_MouseClick);

                if (notifyIcon.Visible != true)
                {
                    notifyIcon.Visible = true;
                }
            }
            //画面非表示
            this.Visible = false;

            // The tray form is shown only if it exists and is not disposed; its position comes
            // from the saved FormToTaskTray_Left and FormToTaskTray_Top.
            if (FormToTaskTray.Instance != null && !FormToTaskTray.Instance.IsDisposed)
            {
                FormToTaskTray.Instance.Visible = true;
                if (FormToTaskTray.Instance.Visible == true)
                {
                    FormToTaskTray.Instance.Left = GlobalObject_002.Instance.SerializeVar.FormToTaskTray_Left;
                    FormToTaskTray.Instance.Top = GlobalObject_002.Instance.SerializeVar.FormToTaskTray_Top;
                }
            }

            //起動時・システムON状態を表示するなら
            if (GlobalObject_002.Instance.SerializeVar.Form_TimeSynchronization_StartUpClock &&
                Form_TimeSynchronization.Instance != null
                && !Form_TimeSynchronization.Instance.IsDisposed)
            {
                // The clock window is shown only when its startup setting is on, and its Load
                // handler is called directly to rerun its setup.
                Form_TimeSynchronization.Instance.Visible = true;
                Form_TimeSynchronization.Instance.Form_TimeSynchronization_Load(sender, e);
            }
        }

        /// <summary>
        /// Opens the startup-registration dialog while the main window is hidden; the using block
        /// disposes the dialog however it closes, and any exception only beeps.
        /// </summary>
        private void btnStartUp_Click(object sender, EventArgs e)
        {
            try
            {
                using (FormStartUpSetting frm = new FormStartUpSetting())
                {
                    //グレーアウト対応　表画面を非表示
                    this.Visible = false;
                    TopMost = true;
                    TopMost = false;

                    //開く時は通常フォーム
                    frm.WindowState = FormWindowState.Normal;
                    // OK leaves the main window hidden. Any other result shows it again, refreshes
                    // the button label from cbStartUp_Checked and saves the settings file.
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        //グレーアウト対応　表画面を非表示
                        this.Visible = false;
                        TopMost = false;
                    }
                    else
                    {
                        //グレーアウト対応　表画面を表示
                        this.Visible = true;   //グレーアウト対応
                        TopMost = true;
                        if (GlobalObject_002.Instance.SerializeVar.cbStartUp_Checked == true)
                        {
                            btnStartUp.Text = "✔ スタートアップに登録済み";
                        }
                        else
                        {
                            btnStartUp.Text = "スタートアップに登録する";
                        }
                        GlobalObject_002.Instance.Write_and_Backup_002(GlobalObject_002.SysFileName, true);
                        TopMost = false;
                    }
                }
            }
            catch (Exception)
            {
                Console.Beep();
            }
        }

        /// <summary>
        /// When the form loses focus while the list or grid holds at least one item, it takes focus
        /// back.
        /// </summary>
        private void FormMain_Leave(object sender, EventArgs e)
        {
            if (listViewMem.Items.Count >= 1 || dataGridView.RowCount >= 1)
            {
                this.Focus();
            }
        }

        private void オフタイマーToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Acts only when exactly one grid row is selected; that row index is also used as the
            // ProcessInfoList index.
            if (dataGridView.SelectedRows.Count != 1)
            {
                return;
            }
            int n = dataGridView.SelectedRows[0].Index;
            SetOffTimer(n);
        }
        /// <summary>
        /// Edits a copy of the entry in the off-timer dialog, so Cancel leaves the original
        /// untouched; only OK copies the edits back and redraws the grid.
        /// </summary>
        private void SetOffTimer(int row)
        {
            // Negative rows return at once, such as the -1 passed when nothing was picked yet.
            if (row < 0)//初回はrow=-1
            {
                return;
            }
            ProcessInfo info = sys.Parameter.ProcessInfoList[row];
            ProcessInfo infoCopy = new ProcessInfo();
            info.CopyTo(ref infoCopy);
            using (FormOffTimerSetting frm = new FormOffTimerSetting(infoCopy))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    //変更した時だけセットする。
                    infoCopy.CopyTo(ref info);
                    DispList(-1);//リストの表示を更新する。
                }
            }
        }

        /// <summary>
        /// Ctrl plus double click on a row starts focus mode for that row, provided exactly one row
        /// is selected.
        /// </summary>
        [Obsolete]
        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            //コントロールキーを押しながら、ダブルクリックで専念モード
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                {
                    //《２．この最前面にしたいプログラム１つだけを選択して、このボタンを押します。》
                    //★プログラム列の  専念モードにする  右クリックをする★
                    if (dataGridView.SelectedRows.Count != 1)
                    {
                        return;
                    }
                    new ShowTaskBar().ShowTaskBar_INIT();//何かの起動時しかTaskBarを表示しない
                    int rowindex = dataGridView.SelectedRows[0].Index;
                    OneAPL_TOPMOST(rowindex);
                }
            }
        }
        [Obsolete]
        private void 一つのアプリだけを最前面にToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView.SelectedRows.Count != 1)
            {
                return;
            }
            new ShowTaskBar().ShowTaskBar_INIT();//何かの起動時しかTaskBarを表示しない
            int rowindex = dataGridView.SelectedRows[0].Index;
            OneAPL_TOPMOST(rowindex);
        }

        /// <summary>
        /// Focus mode for one grid row: syncs the row into its ProcessInfoList entry, confirms with
        /// the user, launches the program if needed, then makes its window topmost, activates it
        /// and moves it to the saved placement. Both confirmation dialogs return early on any
        /// answer but Yes.
        /// </summary>
        [Obsolete]
        public void OneAPL_TOPMOST(int rowindex)
        {
            ProcessInfo info = sys.Parameter.ProcessInfoList[rowindex];
            // keepEnable remembers the Enable checkbox as it was before this run, so
            // OneAPL_TOPMOST_END can uncheck it again if it was only turned on for this run.
            bool keepEnable = false;//起動したらOFFにするか、ONを維持するか？
            try
            {
                OneAPL_TOPMOST_LastRowIDX = rowindex;
                int k = 0;
                // Cells are read by position: 0 Enable, 1 icon (skipped, the icon is reloaded from
                // the file), 2 ID, 3 Name, 4 to 7 X, Y, width, height as strings, 8 zoomed, 9
                // iconic, 10 off-timer, 11 drag-and-drop path. A parse or cast error beeps and
                // leaves the remaining fields with their earlier values.
                info.Enable = (bool)dataGridView[k++, rowindex].Value;//起動対象
                keepEnable = info.Enable;
                info.ICON_Image = GetICON_ByFileName(info.FileName);
                k++;
                info.ID = int.Parse(((string)dataGridView[k++, rowindex].Value));
                info.Name = (string)dataGridView[k++, rowindex].Value;
                info.Xs = int.Parse(((string)dataGridView[k++, rowindex].Value));
                info.Ys = int.Parse(((string)dataGridView[k++, rowindex].Value));
                info.Width = int.Parse(((string)dataGridView[k++, rowindex].Value));
                info.Height = int.Parse(((string)dataGridView[k++, rowindex].Value));
                info.IsZoomed = (bool)dataGridView[k++, rowindex].Value;//IsZoomed
                info.IsIconic = (bool)dataGridView[k++, rowindex].Value;//IsIconic
                info.EnableOffTimer = (bool)dataGridView[k++, rowindex].Value;//起動するときに検討
                info.IsDragAndDrop = (string)dataGridView[k++, rowindex].Value;
            }
            catch (Exception)
            {
                Console.Beep();
            }
            // The name is kept separately so the matching loop below compares against the name
            // read from the grid.
            String myProcessName = info.Name;

            //プロセス名が見つかれば
            if (System.Diagnostics.Process.GetProcessesByName(info.Name).Length < 1)
            {
                //プロセスが見つからなかったので、起動してみる。
                this.TopMost = false;

                string OsuSure_Messege = "アプリを最前面にして、専念モードにしますか？" +
                    "\nアプリが起動するまで最大２０秒、待ちます。" +
                            "\n「いいえ」を押すと何もせずにこの処理を中断します" +
                            "\n\nプロセスネーム　【 " + info.Name + " 】\n";
                // When the row is not checked as a launch target, the message also says the
                // checkbox will be turned on.
                if (info.Enable == false)
                {
                    OsuSure_Messege = "アプリを最前面にして、専念モードにしますか？" +
                    "\nアプリが起動するまで最大２０秒、待ちます。" +
                            "\n「いいえ」を押すと何もせずにこの処理を中断します" +
                            "\n\nプロセスネーム　【 " + info.Name + " 】\n" +
                            "\n\n（起動対象のチェックボックスをＯＮにします）";
                }
                string Form_Name = "アプリを起動待ち";
                using (CustomDialogBox dlg = new CustomDialogBox(info, OsuSure_Messege, Form_Name))
                {
                    if (dlg.ShowDialog() == DialogResult.Yes)
                    {
                        // Checking Enable is written to both the entry and column 0; the
                        // one-second sleep and the wait loop below run on the UI thread, so the
                        // form does not respond during them.
                        if (info.Enable == false)
                        {
                            info.Enable = true;
                            int k = 0;
                            dataGridView[k++, rowindex].Value = true;//起動対象
                            dataGridView.Refresh();
                            System.Threading.Thread.Sleep(1000);
                        }
                        try
                        {
                            IntPtr hWnd = System.IntPtr.Zero;
                            //アプリが可視状態になるまでループで待つ
                            var rp = System.Diagnostics.Process.Start(info.FileName);
                            // A null result from starting the process ends focus mode with no
                            // cleanup call.
                            if (rp == null)
                            {
                                return;
                            }
                            // Polls once per second up to 20 times, so at most about 20 s pass
                            // before continuing, with or without a window.
                            for (int i = 0; i < 20; i++)
                            {
                                if (rp.MainWindowHandle != System.IntPtr.Zero)
                                {
                                    break;
                                }
                                System.Threading.Thread.Sleep(1000);
                            }
                        }
                        catch (Exception)
                        {
                            Console.Beep();
                        }
                    }
                    else
                    {
                        return;
                    }
                }
            }
            else
            {
                string OsuSure_Messege = "アプリを最前面にして、専念モードにしますか？" +
                    "\n「いいえ」を押すと何もせずにこの処理を中断します" +
                            "\n\nプロセスネーム　【 " + info.Name + " 】\n";
                if (info.Enable == false)
                {
                    OsuSure_Messege = "アプリを最前面にして、専念モードにしますか？" +
                            "\n「いいえ」を押すと何もせずにこの処理を中断します" +
                            "\n\nプロセスネーム　【 " + info.Name + " 】\n" +
                            "\n\n「はい」を選択した場合は、起動対象のチェックボックスをＯＮにします";
                }
                string Form_Name = "専念モード";
                using (CustomDialogBox dlg = new CustomDialogBox(info, OsuSure_Messege, Form_Name))
                {
                    // The process is already running here, so only the confirmation is asked.
                    this.TopMost = false;
                    if(dlg.ShowDialog() == DialogResult.Yes)
                    {
                        if (info.Enable == false)
                        {
                            info.Enable = true;
                            int k = 0;
                            dataGridView[k++, rowindex].Value = true;//起動対象
                            dataGridView.Refresh();
                        }
                    }
                    else
                    {
                        return;
                    }
                }
            }
            //-----------------------------

            for (int j = 0; j < sys.Parameter.ProcessInfoList.Count; j++)
            {
                // The list is walked from last to first, and every entry with the same name
                // repeats the window handling below. Example: with 5 entries, j = 0 checks index
                // 4.
                if (sys.Parameter.ProcessInfoList[sys.Parameter.ProcessInfoList.Count - j - 1].Name != myProcessName)
                {
                    continue;
                }
                else
                {
                    try
                    {
                        System.Diagnostics.Process[] ps2 = System.Diagnostics.Process.GetProcessesByName(myProcessName);
                        System.Diagnostics.Process myProcess = null;
                        // Prefers the first running instance that already has a main window; if
                        // none has one, a new instance is started and waited on until idle, and
                        // WaitForInputIdle errors, such as for a program with no message loop, are
                        // ignored.
                        if (ps2.Length >= 1)//2022_3_29bug防止
                        {
                            //？？ゴーストウインドウ対策
                            foreach (System.Diagnostics.Process processM in ps2)
                            {
                                if (processM.MainWindowHandle != System.IntPtr.Zero)
                                {
                                    myProcess = processM;
                                    break;
                                }
                            }

                            if (myProcess == null)
                            {
                                //起動しなおす
                                myProcess = System.Diagnostics.Process.Start(info.FileName);
                                try { myProcess.WaitForInputIdle(); } catch (Exception) { }
                            }
                        }
                        else {
                            //起動しなおす
                            myProcess = System.Diagnostics.Process.Start(info.FileName);
                            try
                            {
                                myProcess.WaitForInputIdle();
                            }
                            catch (Exception) { }
                        }

                        // The loop visits the processes found before any new start, so a process
                        // started just above because none was running is not in ps2 and is not
                        // positioned here.
                        foreach (System.Diagnostics.Process process in ps2)
                        {
                            System.IntPtr hWnd = process.MainWindowHandle;
                            // The 20-second wait for a window applies only when at most one
                            // instance was found; with several, each is used with whatever handle
                            // it has now.
                            if (ps2.Length <= 1)//Mainのみ
                            {
                                //　アプリが可視状態になるまでループで待つ
                                for (int i = 0; i < 20; i++)
                                {
                                    hWnd = process.MainWindowHandle;
                                    if (hWnd != System.IntPtr.Zero)
                                    {
                                        break;
                                    }
                                    System.Threading.Thread.Sleep(1000);
                                }
                            }
                            if (ps2.Length <= 1)//Mainのみ
                            {
                                //まだ起動しない場合・・２０秒待っても起動しない。
                                if (hWnd == System.IntPtr.Zero)
                                {
                                    // Still no window after the wait: focus mode ends as a
                                    // failure, which greys the row and may uncheck Enable.
                                    this.TopMost = true;
                                    OneAPL_TOPMOST_END(keepEnable, info, rowindex, false);
                                    return;
                                }
                            }
                            // Placement is reread from columns 4 to 7, the order
                            // FixAdd_IsDragAndDrop writes them in.
                            info.Xs = int.Parse((string)dataGridView[4, rowindex].Value);
                            info.Ys = int.Parse((string)dataGridView[5, rowindex].Value);
                            info.Width = int.Parse((string)dataGridView[6, rowindex].Value);
                            info.Height = int.Parse((string)dataGridView[7, rowindex].Value);
                            int X = info.Xs;
                            int Y = info.Ys;
                            int W = info.Width;
                            int H = info.Height;
                            // A zero width or height starts another instance and stores it in
                            // ps2[0]; hWnd still belongs to the process this iteration is
                            // handling.
                            if (W == 0 || H == 0)//２１８デフォルトサイズ
                            {
                                ps2[0] = System.Diagnostics.Process.Start(info.FileName);
                                try
                                {
                                    ps2[0].WaitForInputIdle();
                                }
                                catch (Exception) { }
                            }
                            if (hWnd != System.IntPtr.Zero)
                            {
                                // Restore and show bring the window out of minimized state,
                                // SWP_NOSIZE | SWP_NOMOVE limit SetWindowPos to the z-order
                                // change, and the window is then activated.
                                ShowWindow(hWnd, SW_RESTORE);
                                ShowWindow(hWnd, SW_SHOWNORMAL);
                                SetWindowPos(hWnd, HWND_TOPMOST, 0, 0, 0, 0, SWP_NOSIZE | SWP_NOMOVE);
                                SetForegroundWindow(hWnd);

                                // The saved position and size are applied only when exactly one
                                // instance exists; the last argument asks MoveWindow to repaint.
                                if (ps2.Length == 1)//Mainのみ
                                {
                                    MoveWindow(hWnd, X, Y, W, H, 1);//サイズ０対策
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        Console.Beep();
                    }
                }
            }
            // Reached after the loop finishes normally, so it reports success even when no entry
            // matched the name.
            this.TopMost = true;
            OneAPL_TOPMOST_END(keepEnable, info, rowindex, true);
        }

        /// <summary>
        /// Finishes focus mode. On success it clears the black screen's topmost setting and shows
        /// the black screen over the whole screen; on failure it greys the row. Either way, a row
        /// that was unchecked before the run is unchecked again, e.g. unchecked at start, checked
        /// during confirmation, unchecked here.
        /// </summary>
        [Obsolete]
        public void OneAPL_TOPMOST_END(bool KeepEnable, ProcessInfo info, int rowindex, bool NotError)
        {
            if (NotError)
            {
                GlobalObject_002.Instance.SerializeVar.FormBlack_TopMost = false;

                //Not TOPMOST
                if (FormBlack.Instance != null && !FormBlack.Instance.IsDisposed)
                {
                    FormBlack.Instance.bool_TaskBar_Show = true;
                }
                ShowScreensaverManually(true);    // window 全体に表示
            }
            else
            {
                FixErrorColor(rowindex);
            }

            if (KeepEnable == false)
            {
                //起動対象にチェックをいれたが、Offの状態で終了する。
                info.Enable = false;
                int k = 0;
                dataGridView[k++, rowindex].Value = false;//起動対象
                dataGridView.Refresh();
            }
        }

        public static void w_SetForegroundWindow(String myProcessName)
        {
            // プロセスの取得
            foreach (System.Diagnostics.Process p in System.Diagnostics.Process.GetProcesses())
            {
                // Names match exactly as ProcessName gives them, without extension; the loop stops
                // at the first match even if that process has no main window.
                if (p.ProcessName == myProcessName)
                {
                    // 最前面表示
                    SetForegroundWindow(p.MainWindowHandle);
                    break;
                }
            }
        }

        /// <summary>
        /// Removes topmost from every main window of every process whose name appears in the list,
        /// walking the list from last to first.
        /// </summary>
        public void HWND_NOTOPMOST_Fix()
        {
            for (int j = 0; j < sys.Parameter.ProcessInfoList.Count; j++)
            {
                String myProcessName = sys.Parameter.ProcessInfoList[sys.Parameter.ProcessInfoList.Count - j - 1].Name;
                try
                {
                    // All running instances with the name are changed, not just one; SWP_NOSIZE |
                    // SWP_NOMOVE keep each window's size and position.
                    System.Diagnostics.Process[] ps = System.Diagnostics.Process.GetProcessesByName(myProcessName);
                    if (ps.Length >= 1)
                    {
                        foreach (System.Diagnostics.Process process in ps)
                        {
                            if (process.MainWindowHandle != System.IntPtr.Zero)
                            {
                                System.IntPtr hWnd = process.MainWindowHandle;
                                if (!(hWnd == System.IntPtr.Zero))
                                {
                                    SetWindowPos(hWnd, HWND_NOTOPMOST, 0, 0, 0, 0, SWP_NOSIZE | SWP_NOMOVE);
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    Console.Beep();
                    // j counts from the front while the name came from the back, so the failed row
                    // is counted from the back as well.
                    FixErrorColor(sys.Parameter.ProcessInfoList.Count - j - 1);
                }
            }
        }

        /// <summary>
        /// Clicking the arrow or either of the two labels hides all three hint controls together.
        /// </summary>
        private void pictureBox_Arrow_Click(object sender, EventArgs e)
        {
            pictureBox_Arrow.Visible = false;
            label_Front.Visible = false;
            label_Back.Visible = false;

        }

        private void label_Front_Click(object sender, EventArgs e)
        {
            pictureBox_Arrow.Visible = false;
            label_Front.Visible = false;
            label_Back.Visible = false;
        }

        private void label_Back_Click(object sender, EventArgs e)
        {
            pictureBox_Arrow.Visible = false;
            label_Front.Visible = false;
            label_Back.Visible = false;
        }

        [Obsolete]
        private void dataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report a negative row or column index and are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            // With Ctrl held, a single click on a cell starts focus mode the same way as the menu
            // and double click.
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                {
                    //《２．この最前面にしたいプログラム１つだけを選択して、このボタンを押します。》
                    //★プログラム列の  専念モードにする  右クリックをする★
                    if (dataGridView.SelectedRows.Count != 1)
                    {
                        return;
                    }
                    new ShowTaskBar().ShowTaskBar_INIT();//何かの起動時しかTaskBarを表示しない
                    int rowindex = dataGridView.SelectedRows[0].Index;
                    OneAPL_TOPMOST(rowindex);
                }
            }
        }

        /// <summary>
        /// The button text is the timer state: "オフタイマー 実行" means stopped and "オフタイマーを停止" means
        /// running. Starting needs at least one off-timer entry and a time setting, as checked by
        /// EnableOffTimer_Func, plus a Yes answer.
        /// </summary>
        [Obsolete]
        public void btnStartTimer_Click(object sender, EventArgs e)
        {
            try
            {

                // Without a valid setup the label is reset, the user is told what to check, and
                // wBoolOffTimer is cleared whatever button they press.
                if (!EnableOffTimer_Func())
                {
                    btnStartTimer.Text = "オフタイマー 実行";
                    MessageBox.Show("リスト内の 「 OFFタイマー 」 に １つ以上 ✔ を入れて設定してください。\n"
                        + "また「 時刻設定 」「 時間設定 」のいずれかに ✔ を入れてください\n",
                        "オフタイマーの未設定", MessageBoxButtons.OKCancel);
                    wBoolOffTimer = false;
                }
                else
                {   //少しでも✔があるなら、
                    if (btnStartTimer.Text == "オフタイマー 実行")
                    {
                        if (MessageBox.Show("オフタイマーを実行しますか？\n" +
                            "液晶保護も同時に実行しますが、\n" +
                            "戻るには、「 Esc キー 」か\n" +
                            "「 左ダブルクリック 」を\n" +
                            "押しても解除されます。\n",
                            "オフタイマーの設定", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            // The label is checked again after the modal box in case it changed
                            // while the box was open.
                            if (btnStartTimer.Text == "オフタイマー 実行")//♪再チェック
                            {
                                ConfirmStatusFrame frm2 = new ConfirmStatusFrame();
                                frm2.DoFade("オフタイマーを実行（右クリックメニューで戻る）");
                                frm2.Dispose();

                                // The target time is computed before the window hides and the
                                // running flags are set.
                                GlobalObject.Instance.SystemData.SetOffTimeSetTime();//PCコントロール設定時間求める
                                TopMost = false;
                                this.Visible = false;
                                btnStartTimer.Text = "オフタイマーを停止";
                                GlobalObject_002.Instance.SerializeVar.gBoolOffTimer = true;
                                gBoolOffTimer_ResetFLG = true;
                                wBoolOffTimer = true;
                                if (FormBlack.Instance != null && !FormBlack.Instance.IsDisposed)
                                {
                                    if (Instance != null && !Instance.IsDisposed)
                                    {
                                        // The chained assignment zeroes KeepElapsedSec and then
                                        // ElapsedSec, only when this form's Instance is alive;
                                        // DiffElapsedSec is zeroed whenever FormBlack is alive.
                                        FormBlack.Instance.ElapsedSec =
                                            Instance.KeepElapsedSec = 0;
                                    }
                                    FormBlack.Instance.DiffElapsedSec = 0;
                                }
                                if (FormBlack.Instance != null && !FormBlack.Instance.IsDisposed)
                                {
                                    FormBlack.Instance.bool_TaskBar_Show = true;
                                }
                                // The black screen opens non-topmost with the taskbar flag set.
                                GlobalObject_002.Instance.SerializeVar.FormBlack_TopMost = false;
                                ShowScreensaverManually(true);    // window 全体に表示
                            }
                        }
                    }
                    else if (btnStartTimer.Text == "オフタイマーを停止")
                    {
                        btnStartTimer.Text = "オフタイマー 実行";
                    }
                }
            }
            catch (Exception)
            {
                Console.Beep();
            }
        }

        [Obsolete]
        private void 位置とサイズを設定するToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView.SelectedRows.Count != 1)
            {
                return;
            }
            // The selected row index is passed to GetMyPosition, which sets that row's position
            // and size.
            int n = dataGridView.SelectedRows[0].Index;
            GetMyPosition(n);
        }

        /// <summary>
        /// Opens the data-file backup dialog modally and disposes it on close; errors only beep.
        /// </summary>
        private void btnBackUpFile_Click(object sender, EventArgs e)
        {
            try
            {
                using (CopySystemDataFile frm = new CopySystemDataFile())
                {
                    frm.ShowDialog();
                }
            }
            catch (Exception)
            {
                Console.Beep();
            }
        }

        [Obsolete]
        private void btnOneAPL_Click(object sender, EventArgs e)
        {
            // With zero or several rows selected, a fading hint asks for exactly one and nothing
            // else happens.
            if (dataGridView.SelectedRows.Count != 1)
            {
                {
                    ConfirmStatusFrame frm2 = new ConfirmStatusFrame();
                    frm2.DoFade("１つだけ最前面にしたいアプリを選択してください");
                    frm2.Dispose();
                }
                return;
            }
            if (dataGridView.SelectedRows.Count != 1)
            {
                return;
            }
            new ShowTaskBar().ShowTaskBar_INIT();//何かの起動時しかTaskBarを表示しない
            int rowindex = dataGridView.SelectedRows[0].Index;
            OneAPL_TOPMOST(rowindex);
        }

        /// <summary>
        /// With zero or several rows selected only a fading hint appears; otherwise GetMyPosition
        /// runs for the selected row.
        /// </summary>
        [Obsolete]
        private void btnMyPosition_Click(object sender, EventArgs e)
        {
            if (dataGridView.SelectedRows.Count != 1)
            {
                {
                    ConfirmStatusFrame frm2 = new ConfirmStatusFrame();
                    frm2.DoFade("選択アイテムの位置とサイズを変更します");
                    frm2.Dispose();
                }
                return;
            }
            if (dataGridView.SelectedRows.Count != 1)
            {
                return;
            }
            int n = dataGridView.SelectedRows[0].Index;
            GetMyPosition(n);
        }

        /// <summary>
        /// After btnWinSize_Click, every row's X and Y cells become "0", and width or height cells
        /// that are empty or "0" become "400". Example: width "" and height "600" become "400" and
        /// "600". Non-string cells give null from the as cast and are left alone, and only the grid
        /// is changed, not ProcessInfoList.
        /// </summary>
        private void btnTroubleshooting_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("トラブルシューティングを実行しますか？\n",
                    "トラブルシューティング", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                {
                    //動かないアプリがあるようだから、400サイズに変更する。

                    btnWinSize_Click(sender, e);//ウインドウの表示サイズ変更(&デラックス表示の採用)
                    for (int j = 0; j < dataGridView.Rows.Count; j++)
                    {
                        dataGridView[4, j].Value = 0.ToString();
                        dataGridView[5, j].Value = 0.ToString();
                        if ((dataGridView[6, j].Value as string) == "" || (dataGridView[6, j].Value as string) == "0")
                        {
                            dataGridView[6, j].Value = 400.ToString();
                        }
                        if ((dataGridView[7, j].Value as string) == "" || (dataGridView[7, j].Value as string) == "0")
                        {
                            dataGridView[7, j].Value = 400.ToString();
                        }
                    }
                }
            }
            catch (Exception)
            {
                Console.Beep();
            }
        }

        /// <summary>
        /// Resets to settings slot "0" and reloads that slot's file. The last focus row index is
        /// reset to -1, the Data folder under the root folder is created if missing,
        /// SystemData_0.xml is read, and the list and grid are cleared and rebuilt.
        /// </summary>
        private void btnRecovery_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("トラブルシューティングを実行しますか？\n",
                    "トラブルシューティング", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                {
                    OneAPL_TOPMOST_LastRowIDX = -1;//条件リセット
                    GlobalObject_002.Instance.SerializeVar.Select_Setting_Num = "0";

                    // 保存先のフォルダのパスを取得　カレントフォルダと同じ場所に保存
                    GlobalObject.DataPath = AppTool.GetRootFolder() + $@"\Data";
                    //フォルダが存在しなければ作る
                    FileManager.CheckExistDirectoryAndCreate(GlobalObject.DataPath);

                    //ファイルを探して開く
                    GlobalObject.SysFileName = GlobalObject.DataPath + "\\SystemData_" + GlobalObject_002.Instance.SerializeVar.Select_Setting_Num + ".xml";
                    // The file is read before the controls are cleared, so a read that throws
                    // leaves the current display as it was.
                    GlobalObject.Instance.SystemData.Read(GlobalObject.SysFileName);

                    //ファイルを探してみて読みだしを試みる
                    this.Cursor = Cursors.WaitCursor;
                    listViewMem.Items.Clear();           //リストに表示されているアイテムを消去徹底
                    // The grid is emptied and its columns reset before DispList refills it from
                    // the data just read.
                    dataGridView_Rows_Clear_And_ColumnsSet();
                    DispList(-1);//リストの表示を更新する。
                    this.Cursor = Cursors.Default;
                }
            }
            catch (Exception)
            {
                Console.Beep();
            }
        }
    }
}
