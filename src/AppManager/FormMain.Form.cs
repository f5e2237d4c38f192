/*
 * Sets up the main form's window control, tray, screen-blanking and shutdown handlers. For each
 * row in the memorized list, the handlers store the window bounds typed in, then move or raise the
 * matching process windows by process name with Win32 calls. listViewMem rows are paired with
 * sys.Parameter.ProcessInfoList entries by index, so both must stay in the same order. The
 * screen-blanking flow counts reopen attempts in BreakCounterFormBlackOpen and reapplies
 * brightness and taskbar auto-hide afterwards. Exit is either a move to the task tray or a full
 * shutdown that undoes system changes one step at a time, each in its own try, before
 * Application.Exit.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AppManager;

namespace AppManager
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Applies the four typed bounds to the selected entry, then to every running window of
        /// that process name. A single listViewMem selection is needed because its index is used
        /// directly as the ProcessInfoList index.
        /// </summary>
        private void btnSmall_Click ( Object sender, EventArgs e )
        {


            if ( this.listViewMem.SelectedItems.Count != 1 ) {
                return;
            }

            int index = this.listViewMem.SelectedItems[0].Index;

            //	選択したアプリケーションのデータオブジェクトを取得する
            ProcessInfo app = sys.Parameter.ProcessInfoList[index];

            //	数値でない欄（空欄を含む）があれば、何も書き込まずに終わる
            int nXs, nYs, nWidth, nHeight;
            // The || chain stops at the first field that fails to parse, so an empty or
            // non-numeric box beeps and leaves the stored entry untouched, name included, since
            // the name is only written after all four parse.
            if ( !int.TryParse ( this.txtXs.Text, out nXs ) || !int.TryParse ( this.txtYs.Text, out nYs )
                || !int.TryParse ( this.txtWidth.Text, out nWidth ) || !int.TryParse ( this.txtHeight.Text, out nHeight ) ) {
                System.Console.Beep ();
                return;
            }

            //	テキストボックスのデータを、データオブジェクトに書き込む
            app.Name = this.txtName.Text;
            // The values are saved into the ProcessInfo before any window is touched, so they stay
            // stored even if no process is found.
            app.Xs = nXs;
            app.Ys = nYs;
            app.Width = nWidth;
            app.Height = nHeight;

            // プロセス名からプロセスを取り出す
            foreach ( System.Diagnostics.Process p in System.Diagnostics.Process.GetProcessesByName ( app.Name ) ) {

                // Processes without a main window, such as background instances of the same name,
                // are skipped rather than passed to the window APIs.
                IntPtr ptr = p.MainWindowHandle;
                if ( ptr == IntPtr.Zero ) {
                    continue;
                }

                // Restores a maximized or minimized window first, so the following move changes
                // its normal bounds instead of acting on the maximized or iconic state.
                ShowWindow ( ptr, Win32Api.SW_SHOWNORMAL );


                int xs = app.Xs;
                int ys = app.Ys;
                int width = app.Width;
                int height = app.Height;

                // The final 1 is the repaint argument of MoveWindow, so the window is redrawn at
                // the new position and size.
                MoveWindow ( ptr, xs, ys, width, height, 1 );

            }
            // Runs even when no matching process was found, so the list always shows the values
            // just stored.
            this.DispList ( index );


        }



        //	ウインドウの表示順（Z-Order）を決定する配列値をListView から取得する
        private System.Collections.Generic.List<int> getOrderList ( )
        {

            // Builds the Z-order values in list order by reading column index 5 of each
            // listViewMem row, so entry i lines up with row i and with ProcessInfoList[i].
            System.Collections.Generic.List<int> o = new System.Collections.Generic.List<int> ();
            for ( int i = 0; i < this.listViewMem.Items.Count; i++ ) {

                // int.Parse throws on an empty or non-numeric cell, and nothing here catches it,
                // so that column must always hold an integer.
                int ord = int.Parse ( this.listViewMem.Items[i].SubItems[5].Text );
                o.Add ( ord );
            }

            return o;

        }


        //	指定された値が OrderList の最小値か確認する
        private bool checkMinOrder ( int order )
        {
            // Min() throws on an empty sequence; callers reach here only after confirming one
            // selected row, so the list has at least one item. Ties count as minimum, so with
            // orders 1, 1, 3 either row holding 1 returns true.
            return ( getOrderList ().Min () == order );
        }


        /// <summary>
        /// Pins the selected row's process window as topmost unless that row already has the
        /// smallest order value or its window rectangle fails the checks below.
        /// </summary>
        private void btnOrder_Click ( Object sender, EventArgs e )
        {


            if ( this.listViewMem.SelectedItems.Count != 1 ) {
                return;
            }

            int index = this.listViewMem.SelectedItems[0].Index;


            // Column 1 of the row supplies the process name used for the lookup; btnSmall_Click
            // uses ProcessInfo.Name instead.
            string s = this.listViewMem.Items[index].SubItems[1].Text;

            int order = getOrderList ()[index];

            // The row with the lowest order value is left alone and no window call is made for it.
            if ( checkMinOrder ( order ) ) {
                return;
            }


            System.Diagnostics.Process[] found = System.Diagnostics.Process.GetProcessesByName ( s );
            if ( found.Length == 0 ) {
                return;
            }

            // Only the first process returned by name is used, even when several instances are
            // running.
            System.Diagnostics.Process process = found[0];
            string processName = process.ProcessName;
            IntPtr ptr = process.MainWindowHandle;

            if ( ptr == IntPtr.Zero ) {
                return;
            }


            RECT r = new RECT ();
            // GetWindowRect fills r in screen coordinates, and the checks below read its edges.
            GetWindowRect ( ptr, out r );


            //	ウインドウの矩形が不正な場合は処理を中断する
            if ( cbAdvancedSearch.Checked == true ) {//	拡張検知モード：ON
                // With advanced detection on, the method stops only when the window has a title,
                // at least one edge is 0, and the process name equals SysProcessName; any other
                // process passes even with a zero edge.
                if ( process.MainWindowTitle.Length != 0 ) {
                    if (
                        ( ( r.left == 0 || r.right == 0 || r.top == 0 || r.bottom == 0 ) && ( processName == SysProcessName ) )
                    ) {
                        return;
                    }
                }
            }
            else { //	拡張検知モード：OFF
                // With advanced detection off, any window whose left edge is 0 or whose width or
                // height is 0 is skipped; for example a rectangle of (0, 0, 800, 600) stops here
                // because left is 0.
                if (
                    ( r.left == 0 || r.left == r.right || r.top == r.bottom )
                ) {
                    return;
                }
            }


            // The NOSIZE and NOMOVE flags make the zero coordinates irrelevant, so only the
            // Z-order changes, to the topmost band.
            SetWindowPos ( ptr, Win32Api.HWND_TOPMOST, 0, 0, 0, 0, Win32Api.SWP_NOSIZE | Win32Api.SWP_NOMOVE );

            return;

        }




        /// <summary>
        /// Copies the selected entry back into the edit boxes so that btnSmall_Click can then edit
        /// and apply it.
        /// </summary>
        private void listViewMem_Click ( object sender, EventArgs e )
        {




            if ( this.listViewMem.SelectedItems.Count != 1 ) {
                return;
            }


            int index = this.listViewMem.SelectedItems[0].Index;

            //	選択したアプリケーションのデータオブジェクトを取得する
            ProcessInfo app = sys.Parameter.ProcessInfoList[index];

            //	テキストボックスに選択したアプリのデータをセットする
            this.txtName.Text = app.Name;
            // Numbers are written with ToString so they round-trip through the int.TryParse checks
            // in btnSmall_Click.
            this.txtXs.Text = app.Xs.ToString ();
            this.txtYs.Text = app.Ys.ToString ();
            this.txtWidth.Text = app.Width.ToString ();
            this.txtHeight.Text = app.Height.ToString ();


        }





        /// <summary>
        /// Raises the border overlay and black-screen forms above everything else, marshalling to
        /// the UI thread first, and processes the overlay last so it ends on top.
        /// </summary>
        public static void BringDesktopBorderOverlayToFront ()
        {
            // 1) GUIパネルを拾う（まずこれが最重要）
            Form anchor = null;
            try {
                // The main form instance is the preferred anchor for thread marshalling; the
                // checks avoid touching a disposed form or one without a handle, which
                // InvokeRequired and BeginInvoke need.
                if ( Instance != null && !Instance.IsDisposed && Instance.IsHandleCreated )
                    anchor = Instance;
            }
            catch { }

            // 2) それでも取れないなら、OpenFormsから探すフォールバック
            if ( anchor == null ) {
                // Falls back to any open form that already has a handle. If none exists, anchor
                // stays null and the method continues on the current thread.
                anchor = Application.OpenForms
                    .Cast<Form>()
                    .FirstOrDefault ( f => f != null && !f.IsDisposed && f.IsHandleCreated )
                    ;
            }

            // When called from a worker thread, the method re-queues itself on the anchor's UI
            // thread and returns; the requeued call then sees InvokeRequired false and does the
            // work.
            if ( anchor != null && anchor.InvokeRequired ) {
                anchor.BeginInvoke ( new Action ( ( ) => BringDesktopBorderOverlayToFront () ) );
                return;
            }

            // 3) 対象フォームを集める（Name/型名の両方を見る）
            var targets = Application.OpenForms
                .Cast<Form> ()
                .Where ( f => f != null && !f.IsDisposed )
                .Where ( f =>
                {
                    // Matches on either the form's Name or its type name, so a form is found even
                    // if its Name property was never set to the type name.
                    string nm = (f.Name ?? "");
                    string tn = (f.GetType ().Name ?? "");

                    bool isOverlay = (nm == "DesktopBorderOverlay" || tn == "DesktopBorderOverlay");
                    bool isBlack = (nm == "FormBlackScreen" || tn == "FormBlackScreen");

                    return isOverlay || isBlack;
                } )
                .OrderBy ( f =>
                {
                    // Overlay を最後に処理する
                    string nm = (f.Name ?? "");
                    string tn = (f.GetType ().Name ?? "");
                    bool isOverlay = (nm == "DesktopBorderOverlay" || tn == "DesktopBorderOverlay");
                    // OrderBy is a stable sort, so black-screen forms keep their OpenForms order
                    // with key 0 and every overlay form comes after them with key 1.
                    return isOverlay ? 1 : 0;
                } )
                .ToArray ();

            // The form list was copied with ToArray, so calling Show or creating a handle inside
            // the loop cannot change the sequence being iterated.
            foreach ( var f in targets ) {
                try {
                    if ( f.IsDisposed ) continue;

                    // ハンドルが無いなら作る（Z順操作に必要）
                    if ( !f.IsHandleCreated ) {
                        // Reading Handle forces window creation; a form that still has no handle
                        // afterwards is skipped because the Z-order calls need one.
                        _ = f.Handle; // 生成
                        if ( !f.IsHandleCreated ) continue;
                    }

                    if ( !f.Visible )
                        f.Show ();

                    if ( f.WindowState == FormWindowState.Minimized )
                        f.WindowState = FormWindowState.Normal;

                    // 最上に持ってくるのはこの2行が本体
                    f.TopMost = true;
                    f.BringToFront ();

                    // The Win32 call repeats the topmost placement with NOACTIVATE, so the forms
                    // rise without taking keyboard focus from the user's current window.
                    SetWindowPos (
                        f.Handle,
                        Win32Api.HWND_TOPMOST,
                        0, 0, 0, 0,
                        Win32Api.SWP_NOMOVE | Win32Api.SWP_NOSIZE | Win32Api.SWP_NOACTIVATE | Win32Api.SWP_SHOWWINDOW
                    );
                }
                catch {
                    // 個別失敗は握りつぶし（Z順は環境で完全保証できない）
                }
            }
        }



        // 対象（最前面へ持ってくるフォーム）を判定する
        private static bool IsOverlayTarget ( Form f )
        {
            // Checks only the Name property, unlike the filter inside
            // BringDesktopBorderOverlayToFront, which also accepts the type name.
            return (f.Name == "DesktopBorderOverlay" || f.Name == "FormBlackScreen");
        }

        // BringToFront は「一番最後に実行したもの」が最前面になりやすい
        // Overlay を一番最後に実行するために優先度を付ける
        private static int GetOverlayPriority ( Form f )
        {
            // Gives the overlay key 1 and everything else key 0, the same ordering key used inline
            // by BringDesktopBorderOverlayToFront.
            return (f.Name == "DesktopBorderOverlay") ? 1 : 0; // Overlayだけ最後へ
        }

        /// <summary>
        /// Puts the machine into suspend, first asking the sleep-blocking form to stop so its block
        /// does not keep the system awake. Each step swallows its own errors, so a failed stop
        /// still tries to suspend.
        /// </summary>
        public void SleepNow_UserFunc ( )
        {
            // 念のため、スリープ抑止担当へ停止だけ要求してからスリープへ
            try {

                if ( FormSleepBlocker.Instance != null && !FormSleepBlocker.Instance.IsDisposed ) {
                    FormSleepBlocker.Instance.StopSleepBlockerCore_UserFunc ( false, null );
                }
            }
            catch {
                // 握りつぶし
            }

            try {
                // Suspend rather than hibernate; the two false arguments mean the request is not
                // forced and wake events stay enabled.
                Application.SetSuspendState ( PowerState.Suspend, false, false );
            }
            catch {
                // 握りつぶし
            }

        }


        /// <summary>
        /// Handles the close button: during a Windows session end it exits at once, otherwise it
        /// asks whether to exit, minimize to the tray, or cancel.
        /// </summary>
        public void btnClose_Click ( Object sender, System.EventArgs e )
        {
            try {
                // Windows終了 / Windowsが終了中：確認なしで終了する
                bool isSessionEnding = IsWindowsShuttingDown == true || GlobalObject_002.Instance?.SerializeVar?.Form_Main_SystemEvents_SessionEnding_FLG == true || SystemEvents_SessionEnding_FLG == true;

                // isSessionEnding is true if any one of the three flags is set, and the same value
                // is passed on so the exit routine can skip saving settings during shutdown.
                if ( isSessionEnding == false ) {
                    // ユーザー操作で終了（×ボタン押下）→ いいえ：タスクトレイへしまうが、「はい」：本当に終了する
                    DialogResult answer = MessageBox.Show ( "「 タスクトレイ 」にしまわず、終了しますか？ \n" +
                                                                          "\n" +
                                                                           "「はい」　　　 →　アプリを終了する \n" +
                                                                           "「いいえ」　　 →　タスクトレイにしまう \n" +
                                                                           "「キャンセル」　→　何もしないで閉じる \n",
                                                                                   "アプリ終了確認",
                                                                                   MessageBoxButtons.YesNoCancel,
                                                                                   MessageBoxIcon.Question, MessageBoxDefaultButton.Button3 );
                    // The dialog's default button is Button3, Cancel, so pressing Enter does
                    // nothing. "No" hides this form and shows the tray form instead of exiting.
                    if ( answer == DialogResult.No ) {
                        // ユーザー操作で終了 → タスクトレイへしまう
                        try { this.Visible = false; }
                        catch { }
                        try { Modal_FLG = false; }
                        catch { }
                        try {
                            if ( FormToTaskTray.Instance != null && !FormToTaskTray.Instance.IsDisposed ) {
                                FormToTaskTray.Instance.TopMost = false;
                                FormToTaskTray.Instance.Visible = true;
                            }
                        }
                        catch { }
                        return;
                    }
                    // Any result other than Yes or No (Cancel, or closing the box) leaves the app
                    // open and changes nothing; sleep blocking keeps running.
                    if ( answer != DialogResult.Yes ) {
                        // キャンセル
                        return;
                    }
                }

                // The tray icon is hidden before exit so it does not linger in the notification
                // area after the process ends.
                if ( notifyIcon != null )
                    notifyIcon.Visible = false;

                // This flag is set before ExecuteAppExit_UserFunc runs, so handlers that check it
                // treat the coming close as a real exit rather than a hide.
                _allowRealClose_UserFunc = true;
                ExecuteAppExit_UserFunc ( sender, e, isSessionEnding );
            }
            catch ( System.Exception ex )
            {
                // An exception anywhere in the close flow clears the modal flag and only beeps and
                // logs, leaving the app running.
                try {
                    Modal_FLG = false;
                }
                catch { }

                try {
                    Console.Beep ();
                }
                catch { }

                try {
                    Console.WriteLine  ( "btnClose_Click Error: " + ex.Message );
                }
                catch { }
            }
        }




        /// <summary>
        /// Shuts the application down in a fixed order: audio stops first, companion windows are
        /// hidden, system settings are restored, settings are saved unless Windows is ending the
        /// session, and Application.Exit comes last. Every step has its own try, so one failure
        /// never skips the steps after it.
        /// </summary>
        private void ExecuteAppExit_UserFunc ( object sender, System.EventArgs e, bool isSessionEnding )
        {

            // ★ 終了中フラグ（可能なら）
            try { Modal_FLG = true; } catch { }
            // Sleep-prevention cleanup runs early so the system's power state is returned even if
            // a later step hangs or fails.
            try { FormSleepBlocker.CleanupSleepProhibitionForAppExit (); } catch { }

            // ★ 常時の音楽/音量チェックが残っていると、終了処理中にまた触ってしまうので最優先で止める
            try { GlobalObject_002.Instance.SerializeVar.AudioMediaManager_All_Stop_Flag = true; } catch { }
            // The stop flag is raised and the volume limiter is turned off before monitoring is
            // disposed, so the monitor cannot act on audio again while shutdown is under way.
            try {
                if ( Form_ON_OFF_Music.Instance != null && !Form_ON_OFF_Music.Instance.IsDisposed ) {
                    try { Form_ON_OFF_Music.Instance.CheckVolumeLimiterAndHighlight ( false ); } catch { }
                }
            }
            catch { }
            try {
                if ( Form_ON_OFF_Music.Instance != null && !Form_ON_OFF_Music.Instance.IsDisposed ) {
                    Form_ON_OFF_Music.Instance.StopMonitoringAndDispose ();
                }
            }
            catch ( ObjectDisposedException ) { /* 握りつぶし */ }
            catch ( Exception ex ) {
                try { Console.WriteLine  ( "Form_ON_OFF_Music stop error: " + ex.Message ); } catch { }
            }


            // グローバルで参照してるフォーム類はnull参照が有る為、念の為クローンコレクションから判断してるのでトラブル少ない
            // ★ FormMusicPlayer（ミニプレイヤー）の終了処理
            try {
                // ToArray takes a snapshot because closing a form removes it from
                // Application.OpenForms, which would otherwise change the collection during the
                // foreach.
                foreach ( var f in Application.OpenForms.Cast<Form> ().ToArray () ) {
                    try {
                        if ( f is FormMusicPlayer mp ) {
                            try { mp.stopButton_Click ( sender, e ); } catch { }
                            try { mp.timer1.Stop (); } catch { }
                            try { mp.Close (); } catch { }
                        }
                    }
                    catch { }
                }
            }
            catch { }


            // Helper windows are hidden and have TopMost cleared, so none stays visible on top
            // while the exit completes.
            try {
                if ( FormToTaskTray.Instance != null && !FormToTaskTray.Instance.IsDisposed ) {
                    FormToTaskTray.Instance.TopMost = false;
                    FormToTaskTray.Instance.Visible = false;
                }
            }
            catch { }

            try {
                if ( Form_TimeSynchronization.Instance != null && !Form_TimeSynchronization.Instance.IsDisposed ) {
                    Form_TimeSynchronization.Instance.TopMost = false;
                    Form_TimeSynchronization.Instance.Visible = false;
                }
            }
            catch { }

            try {
                if ( Form_OFF_Music_Snooze.Instance != null && !Form_OFF_Music_Snooze.Instance.IsDisposed ) {
                    Form_OFF_Music_Snooze.Instance.TopMost = false;
                    Form_OFF_Music_Snooze.Instance.Visible = false;
                }
            }
            catch { }

            try {
                if ( LicensePurchaseApp.Instance != null && !LicensePurchaseApp.Instance.IsDisposed ) {
                    LicensePurchaseApp.Instance.TopMost = false;
                    LicensePurchaseApp.Instance.Visible = false;
                }
            }
            catch { }

            // Taskbar auto-hide goes back to the state recorded at startup in
            // AppStarted_TaskBarAutoHide.
            try {
                if ( GlobalObject_002.Instance.SerializeVar.AppStarted_TaskBarAutoHide == true ) {
                    new AppManager.ShowTaskBar ().TaskBar_AutoHide_ON_Setting ( );
                }
                else {
                    new AppManager.ShowTaskBar ().TaskBar_AutoHide_OFF_Setting ( );
                }
            }
            catch ( Exception ) {
            }




            // Brightness is reset to the saved end value only when manual brightness control is
            // enabled; otherwise it is left as it is.
            try {
                //	終了時の明るさに戻す
                if ( GlobalObject_002.Instance.SerializeVar.BrightnessSetFLG == true ) {
                    BrightnessController brightnessController = new BrightnessController ();
                    brightnessController.SetBrightness ( GlobalObject_002.Instance.SerializeVar.BrightnessSet_END );
                }
            }
            catch ( Exception ) {

            }

            // Resets the elapsed counter and sets the off-timer reset flag back to true on the
            // shared main instance.
            try {
                // カウンタと満了フラグをクリアして初期化する
                if ( Instance != null && !Instance.IsDisposed ) {
                    Instance.KeepElapsedSec = 0;

                    // ★ここは必ず
                    Instance.gBoolOffTimer_ResetFLG = true; // true に戻しておく
                }
            }
            catch { }
            // The thread execution state is reset only when the sleep-time checkbox is on.
            try {
                //	スリープ抑止をリセット（元の設定に戻す）
                if ( cbSleepTime.Checked ) {
                    FormMain.Win32ApiExecutionState.Reset ();
                }
            }
            catch ( System.Exception ) {
            }




            // Settings are written only on a user-requested exit; during a Windows session end the
            // save is skipped.
            if ( isSessionEnding == false ) {

                try {
                    //テーブル１：  SystemWriteXml 定義 xml	メインファイル
                    GlobalObject_002.Instance.Write_and_Backup_002 ( GlobalObject_002.SysFileName, true );
                }
                catch {
                }
            }


            // The black screen is hidden before this form so no topmost blank window remains over
            // the desktop.
            try {
                if ( FormBlack.Instance != null && !FormBlack.Instance.IsDisposed ) {
                    FormBlack.Instance.TopMost = false;
                    FormBlack.Instance.Visible = false;
                }
            }
            catch { }

            try {
                if ( notifyIcon != null )
                    notifyIcon.Visible = false;
            }
            catch { }



            // TopMost is cleared before the form is hidden, and Modal_FLG is cleared, before the
            // message loop is stopped.
            try { TopMost = false; } catch { }
            try { Visible = false; } catch { }
            try { Modal_FLG = false; } catch { }

            try { Application.Exit (); } catch { }

        }



        /// <summary>
        /// Kills every other process that shares the current executable's process name, waits for
        /// each to exit, and returns how many were killed; the current process is skipped by Id.
        /// </summary>
        private static int TerminateExistingProcesses ( )
        {
            int count = 0;
            Process current = Process.GetCurrentProcess ();
            string name = current.ProcessName;
            Process[] processes = Process.GetProcessesByName ( name );
            foreach ( Process process in processes ) {
                if ( process.Id == current.Id ) {
                    continue;
                }

                try {
                    // WaitForExit with no timeout blocks until the killed process is gone, so the
                    // count covers only processes confirmed to have exited.
                    process.Kill ();
                    process.WaitForExit ();
                    Console.WriteLine  ( string.Format ( "プロセス {0} ({1}) を終了しました。" , process.Id , name ) );
                    count++;
                }
                catch ( InvalidOperationException ex ) {
                    Console.WriteLine  ( string.Format ( "プロセス {0} は既に終了しています: {1}" , process.Id , ex.Message ) );
                }
                catch ( Win32Exception ex ) {
                    Console.WriteLine  ( string.Format ( "プロセス {0} を終了する権限がありません: {1}" , process.Id , ex.Message ) );
                }
                catch ( Exception ex ) {
                    Console.WriteLine  ( string.Format ( "プロセス {0} の終了中にエラーが発生しました: {1}" , process.Id , ex.Message ) );
                }
            }

            return count;
        }






        /// <summary>
        /// メインフォーム閉じてタスクトレイへしまう処理
        /// （TopMost解除、非表示にして、タスクトレイ用フォームを表示する）
        /// </summary>
        private void MoveToTaskTray_UserFunc ( )
        {
            // Each step is wrapped separately so a failure to hide this form still leads to the
            // tray form being shown.
            try { this.TopMost = false; }
            catch { }
            try { this.Visible = false; }
            catch { }
            try { Modal_FLG = false; }
            catch { }

            try {

                if ( FormToTaskTray.Instance != null && !FormToTaskTray.Instance.IsDisposed ) {
                    FormToTaskTray.Instance.TopMost = false;
                    FormToTaskTray.Instance.Visible = true;
                }
            }
            catch { }
        }



        /// <summary>
        /// Runs after the black screen closes with OK: the main form is hidden, the tray form's
        /// visibility follows the saved preference, and taskbar auto-hide is reapplied.
        /// </summary>
        public void btnExecFormBlack_DialogResult_OK_Func ( )
        {
            try {
                // HWND_NOTOPMOST_Fix runs before the visibility change, as it does in both
                // outcomes of btnExecFormBlack_Click_Func.
                HWND_NOTOPMOST_Fix ( );
                if ( Instance != null && !Instance.IsDisposed ) {
                    this.Visible = false;
                }

                // The tray form is set explicitly in both branches, so its visibility always ends
                // up matching FormToTaskTray_Visible.
                if ( FormToTaskTray.Instance != null && !FormToTaskTray.Instance.IsDisposed ) {

                    // ★ FormToTaskTray が「表示指定」なら表示し直す
                    if ( GlobalObject_002.Instance.SerializeVar.FormToTaskTray_Visible ) {
                        FormToTaskTray.Instance.Visible = true;
                    }
                    else {
                        // 非表示設定なら、そのまま隠したままにしておく
                        FormToTaskTray.Instance.Visible = false;
                    }
                }

                if ( GlobalObject_002.Instance.SerializeVar.AppStarted_TaskBarAutoHide == true ) {
                    new AppManager.ShowTaskBar ().TaskBar_AutoHide_ON_Setting ( );
                }
                else {
                    new AppManager.ShowTaskBar ().TaskBar_AutoHide_OFF_Setting ( );
                }

            }
            catch ( System.Exception )
            {
            }
        }


        /// <summary>
        /// Cancel counterpart of the OK handler: the main form is shown again instead of hidden,
        /// and the tray and taskbar steps are the same.
        /// </summary>
        public void btnExecFormBlack_DialogResult_Cancel_Func ( )
        {
            try {
                if ( Instance != null && !Instance.IsDisposed ) {
                    this.Visible = true;
                }
                if ( FormToTaskTray.Instance != null && !FormToTaskTray.Instance.IsDisposed ) {
                    // ★ FormToTaskTray が「表示指定」なら表示し直す
                    if ( GlobalObject_002.Instance.SerializeVar.FormToTaskTray_Visible ) {
                        FormToTaskTray.Instance.Visible = true;
                    }
                    else {
                        // 非表示設定なら、そのまま隠したままにしておく
                        FormToTaskTray.Instance.Visible = false;
                    }
                }

                if ( GlobalObject_002.Instance.SerializeVar.AppStarted_TaskBarAutoHide == true ) {
                    new AppManager.ShowTaskBar ().TaskBar_AutoHide_ON_Setting ( );
                }
                else {
                    new AppManager.ShowTaskBar ().TaskBar_AutoHide_OFF_Setting ( );
                }
            }
            catch ( System.Exception ex ) {
                System.Console.WriteLine ( ex.Message );
            }
        }

        /// <summary>
        /// Opens the black screen as a modal dialog. When an existing instance is passed, it closes
        /// that instance and calls itself again with null, and the retry counter limits how many
        /// times this can happen.
        /// </summary>
        private void btnExecFormBlack_Click_Func ( System.Object sender , System.EventArgs e , System.Windows.Forms.Form formBlackInstance )
        {
            // The counter rises on every call, recursive ones included. Starting at 0 with an
            // existing instance, the first call makes it 1 and the recursive call makes it 2; the
            // reopen path is taken while the value is 3 or lower.
            BreakCounterFormBlackOpen = BreakCounterFormBlackOpen + 1;
            if ( formBlackInstance == null ) {
                // A fresh FormBlack is built only on the null path, and its Name is set for later
                // lookups.
                formBlackInstance = new FormBlack ();

                formBlackInstance.Name = "FormBlack";

                //	手動で明るさ設定が未設定の場合明るさを変更しない
                if ( GlobalObject_002.Instance.SerializeVar.BrightnessSetFLG == true ) {
                    //	明るさ変更
                    BrightnessController brightnessController2 = new BrightnessController ();
                    // Applies the before-blanking brightness only when manual brightness is
                    // enabled.
                    brightnessController2.SetBrightness ( GlobalObject_002.Instance.SerializeVar.BrightnessSet_Before );
                }

                // ShowDialog blocks until the black screen closes, so everything after it runs
                // with that dialog's result.
                DialogResult dialog = formBlackInstance.ShowDialog ();
                formBlackInstance.Dispose ();   // ShowDialog で開いた画面は、閉じても破棄されない


                // Both outcomes reset the topmost state and then apply brightness: the saved
                // after-value when manual brightness is enabled, otherwise a fixed 50. They differ
                // only in hiding or showing this form.
                if ( dialog == DialogResult.OK ) {

                    HWND_NOTOPMOST_Fix ( );
                    this.Visible = false;

                    if ( GlobalObject_002.Instance.SerializeVar.BrightnessSetFLG == true ) {
                        //	明るさ変更
                        BrightnessController brightnessController = new BrightnessController ();
                        brightnessController.SetBrightness ( GlobalObject_002.Instance.SerializeVar.BrightnessSet_After );
                    }
                    else {
                        BrightnessController brightnessController = new BrightnessController ();
                        brightnessController.SetBrightness ( 50 );

                    }
                }
                else {

                    HWND_NOTOPMOST_Fix ( );
                    this.Visible = true;
                    this.Refresh ();

                    if ( GlobalObject_002.Instance.SerializeVar.BrightnessSetFLG == true ) {
                        //	明るさ変更
                        BrightnessController brightnessController = new BrightnessController ();
                        brightnessController.SetBrightness ( GlobalObject_002.Instance.SerializeVar.BrightnessSet_After );
                    }
                    else {
                        BrightnessController brightnessController = new BrightnessController ();
                        brightnessController.SetBrightness ( 50 );

                    }

                }

                // Taskbar auto-hide is reapplied from the startup setting whichever way the dialog
                // closed.
                if ( GlobalObject_002.Instance.SerializeVar.AppStarted_TaskBarAutoHide == true ) {
                    new AppManager.ShowTaskBar ().TaskBar_AutoHide_ON_Setting ( );
                }
                else {
                    new AppManager.ShowTaskBar ().TaskBar_AutoHide_OFF_Setting ( );
                }

                return;

            }
            else {//	---------------------------------------------------

                // When the counter is 3 or lower, the old instance is closed and dropped, a
                // running off-timer is re-armed, and the method recurses with null to open a new
                // black screen.
                if ( BreakCounterFormBlackOpen <= 3 ) {
                    formBlackInstance.Visible = true;
                    formBlackInstance.Close ();
                    formBlackInstance = null;
                    this.StartPosition = FormStartPosition.CenterScreen;


                    if ( this.btnStartTimer.Text == "オフタイマーを停止" || GlobalObject_002.Instance.SerializeVar.gBoolOffTimer ) {
                        this.Refresh ();
                        // If the off-timer is re-enabled, the main form goes topmost and the
                        // button caption returns to its start label.
                        if ( EnableOffTimer_Func () ) {
                            // オフタイマーの終了直後から、「黒い画面」の (Paint) - (Load) - (Shown) へ飛んで行って、
                            // 隣の処理まで実行して、差分経過時間の加算設定が行われいていた為、下記の処理を入れ込んでいる処理

                            TopMost = true;
                            btnStartTimer.Text = "オフタイマー 実行";
                        }
                    }
                    btnExecFormBlack_Click_Func ( sender , e , formBlackInstance );
                }
                else {

                    // Past the retry limit, a fading message is shown, no new black screen is
                    // opened, and the counter goes back to 0 so a later call can try again.
                    var confirmStatusFrame = new ConfirmStatusFrame ();
                    confirmStatusFrame.DoFade ( "エラーが発生した為、黒い画面を閉じます", null );

                    confirmStatusFrame.Dispose ();

                    BreakCounterFormBlackOpen = 0;
                }
            }//	---------------------------------------------------
        }




        //  黒い画面を手動実行時の処理
        [Obsolete]
        private void btnExecFormBlack_Click ( System.Object sender , System.EventArgs e )
        {
            // Delegates to ShowScreensaverManually with false.
            ShowScreensaverManually ( false );
        }


        /// <summary>
        /// Shows the existing black screen instance, with the guide arrows, tray form and optional
        /// voice prompt, and re-arms the off-timer. When isProgrammaticCall is false the taskbar is
        /// forced to stay visible.
        /// </summary>
        [Obsolete]
        public async void btnExecFormBlack_Click ( object sender , EventArgs e , bool isProgrammaticCall = false )
        {
            try {
                //黒い画面を開いた際の音声

                if ( FormEnabledSpeak.Instance != null && !FormEnabledSpeak.Instance.IsDisposed ) {
                    FormEnabledSpeak.Instance.Visible = false;
                }

                // The reopen counter used by btnExecFormBlack_Click_Func is reset here, so each
                // manual start gets a full set of retries.
                this.BreakCounterFormBlackOpen = 0;

                //	手動実行の場合は、黒い画面実行中でも必ずタスクバーを表示する
                if ( isProgrammaticCall == false ) {
                    // Only manual calls set bool_TaskBar_Show; programmatic calls leave the black
                    // screen's taskbar setting as it was.
                    if ( FormBlack.Instance != null && !FormBlack.Instance.IsDisposed ) {
                        FormBlack.Instance.bool_TaskBar_Show = true;
                    }
                }

                //強制的に更新アイコン表示を消す
                if ( FormCheckUpdate.Instance != null && !FormCheckUpdate.Instance.IsDisposed ) {
                    FormCheckUpdate.Instance.ClosePopup ();
                }

                //ガイドを表示する
                this.pictureBox_Arrow.Visible = true;
                this.label_Front.Visible = true;
                this.label_Back.Visible = true;

                // The tray form is made fully opaque and topmost so it stays reachable above the
                // black screen.
                if ( FormToTaskTray.Instance != null && !FormToTaskTray.Instance.IsDisposed ) {
                    FormToTaskTray.Instance.TopMost = true;
                    FormToTaskTray.Instance.Visible = true;
                    FormToTaskTray.Instance.Opacity = 1.0;
                }

                if ( FormBlack.Instance != null && !FormBlack.Instance.IsDisposed ) {

                    FormBlack.Instance.Visible = true;
                    // The elapsed-time difference is zeroed before the Load handler is invoked
                    // directly, so the handler starts from zero instead of a leftover value.
                    FormBlack.Instance.DiffElapsedSec = 0;  // ★ここ大事（ずれの原因になりがちなので）
                    FormBlack.Instance.FormBlack_Load ( sender , e );


                    // The instance is checked again because the Load handler may close or dispose
                    // the form.
                    if ( FormBlack.Instance != null && !FormBlack.Instance.IsDisposed ) {

                        if ( GlobalObject_002.Instance.SerializeVar.chkLong_FormBlackEnabledSpeak == true ) {

                            string speakMessage = "液晶保護機能（黒い画面）を解除するには、（黒い画面の上で）マウスの左ボタンをダブルクリックしてください。（この音声ガイドをOFFにするには、右クリックメニュー の・・・「音声ガイドを設定」 ・・・からOFFにしてください）";

                            bool cancelPlayback = true;

                            // The voice guide is awaited inside the try, so an error during speech
                            // is caught by the catch below and beeps instead of escaping the async
                            // void method.
                            await FormSpeakSetting.Instance.SpeakMessageAsync ( speakMessage , cancelPlayback , FormBlack.Instance );

                        }
                    }

                }


                // A running off-timer, shown by the button caption or the saved flag, is
                // re-enabled, with the reset flag cleared first.
                if ( this.btnStartTimer.Text == "オフタイマーを停止" || GlobalObject_002.Instance.SerializeVar.gBoolOffTimer == true ) {

                    gBoolOffTimer_ResetFLG = false;

                    this.Refresh ();

                    // If the timer is re-enabled, TopMost is cleared and the caption returns to
                    // the start label.
                    if ( EnableOffTimer_Func () ) {

                        // オフタイマーの終了直後から、「黒い画面」の (Paint) - (Load) - (Shown) へ飛んで行って、
                        // 隣の処理まで実行して、差分経過時間の加算設定が行われいていた為、下記の処理を入れ込んでいる処理

                        TopMost = false;

                        btnStartTimer.Text = "オフタイマー 実行";
                    }
                }


                if ( Instance != null && !Instance.IsDisposed ) {
                    Instance.Visible = false;
                }

                // Whichever branch ran, gBoolOffTimer_ResetFLG is false when the method finishes
                // without an exception.
                if ( this.gBoolOffTimer_ResetFLG == true ) {
                    gBoolOffTimer_ResetFLG = false;
                }

            }
            catch ( System.Exception ) {
                System.Console.Beep ();
            }

        }


        /// <summary>
        /// 明示的に「アプリ → パス」のレジストリから対象のパスを取得する。
        /// </summary>
        /// <param name="appName">探しているアプリケーションの名称(例: chrome.exe )</param>
        /// <returns>対象 アプリケーションの格納先、見つからない場合は "Not Found"</returns>
        private static string GetAppPath ( string appName )
        {
            // Looks up the executable's registration under App Paths in HKEY_LOCAL_MACHINE, where
            // the key name is the file name such as chrome.exe.
            string baseKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\" + appName;

            using ( var rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey ( baseKey ) ) {
                // GetValue("") reads the key's default value. A key whose default value is missing
                // or not a string gives null, which differs from the "Not Found" text returned
                // when the key itself is absent.
                if ( rk != null )
                    return rk.GetValue ( "" ) as string;
            }

            return "Not Found";
        }





        /// <summary>
        /// Starts or finds each enabled entry's process, places its window at the stored bounds,
        /// then stacks the windows so the first list entry ends up in front.
        /// </summary>
        [Obsolete]
        private void btnBootUp_Click ( Object sender, EventArgs e )
        {
            try {
                pictureBox_Arrow.Visible = true;
                label_Front.Visible = true;
                label_Back.Visible = true;

                // The button is disabled while windows are being placed, to stop a second run from
                // starting, and re-enabled when the method finishes normally.
                btnBootUp.Enabled = false;
                if ( OffTime_Fix () == false ) {
                    btnBootUp.Enabled = true;
                    return;
                }

                // n tracks the ProcessInfoList index so FixErrorColor marks the right row. It goes
                // up exactly once per entry: either at the early continue or at the end of the
                // loop body.
                int n = 0;

                FixAdd_IsDragAndDrop ();

                foreach ( ProcessInfo item in sys.Parameter.ProcessInfoList ) {
                    if ( item.Enable == true ) {
                        string sFileName = item.FileName;
                        string sName = item.Name;

                        try {
                            Process[] ps = Process.GetProcessesByName ( sName );
                            Process p = null;

                            // An already running instance with a main window is reused; if every
                            // match lacks a window, the file is started again.
                            if ( ps.Length >= 1 ) {
                                //	メインウインドウを持つプロセスを探す
                                foreach ( Process process in ps ) {
                                    if ( process.MainWindowHandle != IntPtr.Zero ) {
                                        p = process;
                                        break;
                                    }
                                }
                                if ( p == null ) {
#pragma warning disable IDISP001
                                    p = Process.Start ( sFileName );

                                    try
                                    {
                                        // WaitForInputIdle gives the new process time to create
                                        // its main window before MainWindowHandle is read; its
                                        // exceptions, such as for processes without a message
                                        // loop, are ignored.
                                        p.WaitForInputIdle ();
                                    }
                                    catch ( Exception )
                                    {
                                        // 処理なし（無視）
                                    }
#pragma warning restore
                                }
                            }
                            else {//見つからなかったので、プロセスが開始される処理

#pragma warning disable IDISP001

                                p = Process.Start ( sFileName );


                                try
                                {
                                    p.WaitForInputIdle ();
                                }
                                catch ( Exception )
                                {
                                    // 処理なし（無視）
                                }

#pragma warning restore
                            }



                            IntPtr ptr = p.MainWindowHandle;

                            // A process that still has no main window is skipped without being
                            // moved, and n is advanced because the continue bypasses the increment
                            // at the end of the loop.
                            if ( ptr == IntPtr.Zero ) {
                                n++;
                                continue;
                            }

                            //	指定の座標へウィンドウ移動
                            PreCheckMaxmized ( ptr , sName );
                            MoveWindow ( ptr , item.Xs , item.Ys , item.Width , item.Height , 1 );
                        } //try
                        catch ( Exception ) {

                            System.Console.Beep ();
                            FixErrorColor ( n );
                        }
                    } //if(row.Enable == true)
                    // Disabled entries and entries whose placement threw both reach this line,
                    // keeping n aligned with the list index.
                    n++;
                }

                this.Refresh ();

                //	表示順を整える（リストの後ろから前面へ持ってくる）
                for ( int xx = 0 ; xx < sys.Parameter.ProcessInfoList.Count ; xx++ ) {

                    // Walks the list from last to first. With entries A, B, C it raises C, then B,
                    // then A, so A, raised last, ends up in front.
                    ProcessInfo item = sys.Parameter.ProcessInfoList[sys.Parameter.ProcessInfoList.Count - xx - 1];
                    if ( item.Enable == true ) {
                        string sName = item.Name;

                        try {
                            Process[] ps = Process.GetProcessesByName ( sName );
                            Process p = null;
                            if ( ps.Length >= 1 ) {
                                foreach ( Process process in ps ) {
                                    if ( process.MainWindowHandle != IntPtr.Zero ) {
                                        p = process;
                                        break;
                                    }
                                }
                            }
                            if ( p == null ) {
                                continue;
                            }

                            IntPtr ptr = p.MainWindowHandle;
                            if ( ptr == IntPtr.Zero ) {
                                continue;
                            }

                            // HWND_TOP with NOSIZE and NOMOVE changes only the stacking, and
                            // SetForegroundWindow then tries to activate the same window.
                            SetWindowPos ( ptr , Win32Api.HWND_TOP , 0 , 0 , 0 , 0 , Win32Api.SWP_NOSIZE | Win32Api.SWP_NOMOVE );
                            SetForegroundWindow ( ptr );
                        } //try
                        catch ( Exception ) {

                            // The error row index is computed the same way as the reverse lookup
                            // above, so the highlight falls on the failed entry.
                            FixErrorColor ( sys.Parameter.ProcessInfoList.Count - xx - 1 );
                            Console.Beep ();
                        }
                    } //if(row.Enable == true)
                }

                // Zorder_Fix_002 runs only after all windows have been stacked.
                Zorder_Fix_002 ();

                TopMost = true;

                // The fade-in runs only when at least one of the two lists has items.
                if ( listViewMem.Items.Count >= 1 || dataGridView.RowCount >= 1 ) {
                    this.Fader ( "in" );
                }

                btnBootUp.Enabled = true;
            }
            catch ( Exception ) {
                System.Console.Beep ();
            }
        }










        /// <summary>
        /// Shows a window as restored, normal, maximized or minimized. Stored ProcessInfo flags are
        /// used when an enabled entry is given; otherwise the flags passed in are used.
        /// </summary>
        public void Fix_IsZoomed_or_IsIconic ( System.IntPtr handle , ProcessInfo process , bool IsZoomed , bool IsIconic , bool IsRestore )
        {

            // In this branch the IsZoomed and IsIconic arguments are ignored and only IsRestore is
            // still read. In both branches maximized wins over minimized, so both flags true gives
            // SW_MAXIMIZE.
            if ( process != null && process.Enable == true ) {

                //0:通常
                if ( !process.IsZoomed && !process.IsIconic ) {
                    //1:元に戻す
                    if ( IsRestore == true ) {
                        ShowWindow ( handle , SW_RESTORE );
                    }
                    else {
                        ShowWindow ( handle , Win32Api.SW_SHOWNORMAL );
                    }


                }
                else if ( process.IsZoomed ) {
                    ShowWindow ( handle , SW_MAXIMIZE );
                }
                else if ( process.IsIconic ) {
                    ShowWindow ( handle , Win32Api.SW_SHOWMINIMIZED );
                }
                return;
            }

            //0:通常
            if ( !IsZoomed && !IsIconic ) {
                //1:元に戻す
                if ( IsRestore == true ) {
                    ShowWindow ( handle , SW_RESTORE );
                }
                else {
                    ShowWindow ( handle , Win32Api.SW_SHOWNORMAL );
                }


            }
            else if ( IsZoomed ) {
                ShowWindow ( handle , SW_MAXIMIZE );
            }
            else if ( IsIconic ) {
                ShowWindow ( handle , Win32Api.SW_SHOWMINIMIZED );
            }
        }



        private void btnSave_Click ( Object sender, EventArgs e )
        {
            try {
                if ( radioButton1_Setting.Checked == true ) {
                    GlobalObject_002.Instance.SerializeVar.Select_Setting_Num = "1";
                }

                if ( radioButton2_Setting.Checked == true ) {
                    GlobalObject_002.Instance.SerializeVar.Select_Setting_Num = "2";
                }
                if ( radioButton3_Setting.Checked == true ) {
                    GlobalObject_002.Instance.SerializeVar.Select_Setting_Num = "3";
                }

                string befoFileName = "ユーザー設定X";				//	名前設定を書き換えられる様に、ここで、設定名を取得する

                // The current name of the selected slot becomes the input box's default text; the
                // placeholder is used only if no radio button is checked.
                if ( radioButton1_Setting.Checked == true ) {
                    befoFileName = GlobalObject_002.Instance.SerializeVar.Setting_1_Name;
                }

                if ( radioButton2_Setting.Checked == true ) {
                    befoFileName = GlobalObject_002.Instance.SerializeVar.Setting_2_Name;
                }
                if ( radioButton3_Setting.Checked == true ) {
                    befoFileName = GlobalObject_002.Instance.SerializeVar.Setting_3_Name;
                }


                //入力ボックスが画面のどこに表示されるか
                int inputBoxX = Screen.PrimaryScreen.Bounds.Width / 2 - 200;
                // Offsets the box 200 left of and 100 above the primary screen's center; a
                // 1920x1080 screen gives X=760 and Y=440.
                int inputBoxY = Screen.PrimaryScreen.Bounds.Height / 2 - 100;

                // TopMost is cleared while the input box is open so this form cannot cover the
                // prompt, and it is set again afterwards.
                this.TopMost = false;

                // Interaction.InputBox returns an empty string on Cancel, which skips the whole
                // rename branch.
                string input = Microsoft.VisualBasic.Interaction.InputBox("ユーザー設定の名称を変える事ができます\n（全角で２０文字以内にして下さい）", "設定名変更", befoFileName, inputBoxX, inputBoxY);
                if ( input != null && input != string.Empty ) {
                    // Keeps asking until the name fits. A cancel during a re-prompt returns an
                    // empty string, which is 0 bytes, so the loop exits and the IsNullOrEmpty
                    // check below skips the rename.
                    while ( true ) {
                        Modal_FLG = true;


                        //ShiftJis バイト数チェック　全角で20文字以内
                        var byteCount = System.Text.Encoding.GetEncoding ( 932 ).GetByteCount ( input );
                        // Code page 932 is Shift_JIS, where full-width characters take 2 bytes, so
                        // 40 bytes means 20 full-width characters, or up to 40 half-width ones.
                        if ( byteCount <= 40 ) {
                            break;
                        }
                        input = Microsoft.VisualBasic.Interaction.InputBox("ユーザー設定の名称を変える事ができます\n（全角で２０文字以内にして下さい）", "文字数超過", input, inputBoxX, inputBoxY);

                    }

                    // The new name goes both into the saved settings and into the radio button
                    // caption for the checked slot.
                    if ( !string.IsNullOrEmpty ( input ) ) {

                        if ( radioButton1_Setting.Checked == true ) {
                            if ( input == null || input == "" ) {
                                input = "ユーザー設定１";
                            }
                            GlobalObject_002.Instance.SerializeVar.Setting_1_Name = input;
                            radioButton1_Setting.Text = input;
                        }

                        if ( radioButton2_Setting.Checked == true ) {
                            if ( input == null || input == "" ) {
                                input = "ユーザー設定２";
                            }
                            GlobalObject_002.Instance.SerializeVar.Setting_2_Name = input;
                            radioButton2_Setting.Text = input;
                        }
                        if ( radioButton3_Setting.Checked == true ) {
                            if ( input == null || input == "" ) {
                                input = "ユーザー設定３";
                            }
                            GlobalObject_002.Instance.SerializeVar.Setting_3_Name = input;
                            radioButton3_Setting.Text = input;
                        }
                    }
                }

                // Modal_FLG is cleared and TopMost restored whether or not a new name was
                // accepted.
                Modal_FLG = false;

                this.TopMost = true;

                //テーブル１：  SystemWriteXml 定義 xml	メインファイル
                GlobalObject_002.Instance.Write_and_Backup_002 ( GlobalObject_002.SysFileName, true );

                // The per-slot data file path is rebuilt from the selected number, for example
                // DataPath\SystemData_2.xml for slot 2, after the main settings file has been
                // written.
                GlobalObject.SysFileName = GlobalObject.DataPath + "\\SystemData_" + GlobalObject_002.Instance.SerializeVar.Select_Setting_Num + ".xml";
                GlobalObject.Instance.SystemData.Write ( GlobalObject.SysFileName );


            }
            catch ( Exception ) {
                System.Console.Beep ();
            }
        }
        /// <summary>
        /// Handles row keys: Delete asks for confirmation before removing the entry, and Left or
        /// Right moves the entry one place and redraws with the moved index.
        /// </summary>
        private void listViewMem_KeyDown ( object sender, KeyEventArgs e )
        {


            if ( this.listViewMem.SelectedItems.Count != 1 ) {
                return;
            }
            int index = this.listViewMem.SelectedItems[0].Index;



            // Delete is compared with KeyData, so Shift+Delete or Ctrl+Delete does nothing here,
            // while the arrow checks use KeyCode and also respond with modifiers held.
            if ( e.KeyData == Keys.Delete ) {

                ProcessInfo View_ProcessInfo0 = sys.Parameter.ProcessInfoList[index];

                string Message = $"アプリをリスト上から削除しますか？\n「いいえ」を押すと何もせずにこの処理を中断します" + "\n";

                Message += "\n" + "プロセスネーム　【 " + View_ProcessInfo0.Name + " 】" +  "\n";

                string sFormTitle = $"削除確認";

                using ( CustomDialogBox customDialog     =     new CustomDialogBox ( View_ProcessInfo0 , Message , sFormTitle ) ) {
                    if ( customDialog.ShowDialog () == DialogResult.Yes ) {

                        if ( index >= 0 ) {
                            if ( dataGridView.SelectedRows.Count == 1 ) {
                                sys.Parameter.ProcessInfoList.RemoveAt ( index );
                            }
                            // DispList is called with -1 after the removal.
                            this.DispList ( -1 );
                        }

                    }
                    else {
                        // Declining the dialog deselects the row.
                        if ( index >= 0 ) {
                            this.listViewMem.Items[index].Selected = false;
                        }
                    }
                }
            }
            else if ( e.KeyCode == Keys.Left ) {
                // The first entry cannot move earlier; otherwise ProcessMovePre moves it and the
                // list is redrawn with index - 1.
                if ( index == 0 ) {
                    return;
                }
                sys.ProcessMovePre ( index );
                this.DispList ( index - 1 );
            }
            else if ( e.KeyCode == Keys.Right ) {
                int count = sys.Parameter.ProcessInfoList.Count;
                // Blocks moving the last entry; with 5 entries, index 4 is greater than 3, so the
                // method returns.
                if ( index > count - 2 ) {
                    return;
                }
                sys.ProcessMoveNext ( index );
                this.DispList ( index + 1 );
            }


        }


    }
}
