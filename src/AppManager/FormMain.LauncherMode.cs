/*
 * Drives the main form's tray, screen-blanking and launcher-mode behaviour from menu, button,
 * window and power events. Screen-blank handlers set FormBlack taskbar and top-most choices in the
 * shared settings object GlobalObject_002.Instance.SerializeVar and then call
 * ShowScreensaverManually. Handle creation registers the Ctrl+L hotkey (id 1) and the display
 * power notification, and handle destruction undoes both. A display power-off clears idle-tracking
 * fields and cancels any pending brightness restore; power-on clears them again and schedules a
 * restore on a retrying WinForms timer. Closing only ends the form for shutdown, explicit exit or
 * Task Manager; otherwise it hides the form and leaves the tray form visible. The launcher toggle
 * switches control visibility between the list view and the tab view, using the button caption as
 * the mode marker.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.Devices;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using static System.Net.WebRequestMethods;
using File = System.IO.File;

namespace AppManager
{
    public partial class FormMain
    {

        /// <summary>
        /// Guidance or the re-run happens when no row or one row is selected. With more than one
        /// row selected, nothing happens.
        /// </summary>
        [Obsolete]
        private void 専念モードを再実行ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // More than one selected row ends the handler here, before the guidance message or the
            // taskbar restore can run.
            if (dataGridView.SelectedRows.Count > 1)
            {
                return;
            }

            // 「最後に専念モードにしたIDX」の値が「-1」なら案内だけを表示して終了.
            if (OneAPL_TOPMOST_LastRowIDX == -1)
            {
                // A stored index of -1 means no row has been recorded for the focus mode, so only
                // a fading status notice is shown. The frame is disposed as soon as DoFade
                // returns.
                ConfirmStatusFrame confirm_status_frame_Instance = new ConfirmStatusFrame();
                confirm_status_frame_Instance.DoFade("最後に「専念モード」にしたアプリを 再度「専念モード」にします");
                confirm_status_frame_Instance.Dispose();

                return;
            }

            // タスクバー復帰
            new ShowTaskBar().ShowTaskBar_INIT();

            // The taskbar is brought back just above, before the recorded row is put into focus
            // mode again.
            if (OneAPL_TOPMOST_LastRowIDX != -1)
            {
                // Re-runs focus mode on the row index stored by the last run, not on the current
                // grid selection.
                OneAPL_TOPMOST(OneAPL_TOPMOST_LastRowIDX);
            }
        }

        /// <summary>
        /// Hides the taskbar and blanks the screen. It resets the break counter, stores
        /// FormBlack_TopMost = true in the shared settings and clears gBoolOffTimer_ResetFLG. It
        /// tells an existing FormBlack not to show the taskbar, then starts the screensaver
        /// manually. When FormBlack is missing or disposed, only the settings flag carries the
        /// choice. Any exception is reduced to a beep.
        /// </summary>
        [Obsolete]
        private void btnHide_TaskBar_Click(object sender, EventArgs e)
        {
            try
            {
                BreakCounterFormBlackOpen = 0;

                // 初期化
                GlobalObject_002.Instance.SerializeVar.FormBlack_TopMost = true;
                gBoolOffTimer_ResetFLG = false;

                // フォーム設定
                if (FormBlack.Instance != null && !FormBlack.Instance.IsDisposed)
                {
                    FormBlack.Instance.bool_TaskBar_Show = false;
                }

                ShowScreensaverManually(true);
            }
            catch (Exception)
            {
                Console.Beep();
            }
        }

        /// <summary>
        /// Mirror of the hide button: it stores FormBlack_TopMost = false and asks FormBlack to
        /// keep the taskbar visible before blanking. It has no try/catch, so an exception here
        /// reaches WinForms' normal handling instead of beeping.
        /// </summary>
        [Obsolete]
        private void btnShow_TaskBar_Click(object sender, EventArgs e)
        {
            BreakCounterFormBlackOpen = 0;

            // 初期化
            GlobalObject_002.Instance.SerializeVar.FormBlack_TopMost = false;
            gBoolOffTimer_ResetFLG = false;

            // フォーム設定
            if (FormBlack.Instance != null && !FormBlack.Instance.IsDisposed)
            {
                FormBlack.Instance.bool_TaskBar_Show = true;
            }

            ShowScreensaverManually(true);
        }

        /// <summary>
        /// Same steps as btnHide_TaskBar_Click, except that gBoolOffTimer_ResetFLG is left
        /// unchanged and there is no try/catch.
        /// </summary>
        [Obsolete]
        private void タスクバーを非表示にして液晶保護実行toolStripMenuItem_Click(object sender, EventArgs e)
        {
            BreakCounterFormBlackOpen = 0;

            // 初期化
            GlobalObject_002.Instance.SerializeVar.FormBlack_TopMost = true;

            // フォーム設定
            if (FormBlack.Instance != null && !FormBlack.Instance.IsDisposed)
            {
                FormBlack.Instance.bool_TaskBar_Show = false;
            }

            ShowScreensaverManually(true);
        }

        public void btntBrightness_Click(object sender, EventArgs e)
        {
            try
            {
                // Setting TopMost to true and then straight back to false raises the brightness
                // window above others once, without pinning it there.
                if (CustomOption_Brightness.Instance != null && !CustomOption_Brightness.Instance.IsDisposed)
                {
                    CustomOption_Brightness.Instance.Visible = true;
                    CustomOption_Brightness.Instance.TopMost = true;       // ✅ 最前面にする
                    CustomOption_Brightness.Instance.TopMost = false;      // 最前面を解除
                    CustomOption_Brightness.Instance.WindowState = FormWindowState.Normal;
                }

                // The caption carries a check-mark prefix only while BrightnessSetFLG is true.
                // FormMain_Activated repeats this so the caption catches up whenever the main form
                // regains focus.
                if (GlobalObject_002.Instance.SerializeVar.BrightnessSetFLG == true)
                {
                    btntBrightness.Text = "✔ 画面の明るさ設定";
                }
                else
                {
                    btntBrightness.Text = "画面の明るさ設定";
                }

                btntBrightness.Refresh();
            }
            catch (Exception)
            {
                Console.Beep();
            }
        }

        private void 画面の明るさ設定toolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The context-menu entry reuses the button handler, so both paths show the window and
            // refresh the caption the same way.
            btntBrightness_Click(sender, e);
        }

        private void UpdateTaskTrayFormPosition()
        {
        }

        private void FormMain_Activated(object sender, EventArgs e)
        {
            // Re-reads BrightnessSetFLG on each activation, because the brightness window can
            // change it while the main form is inactive.
            if (GlobalObject_002.Instance.SerializeVar.BrightnessSetFLG == true)
            {
                btntBrightness.Text = "✔ 画面の明るさ設定";
            }
            else
            {
                btntBrightness.Text = "画面の明るさ設定";
            }
            btntBrightness.Refresh();
        }

        // Ctrl + L
        protected override void OnHandleCreated(EventArgs e)
        {
            // The base call runs first so the window handle exists before it is passed to
            // RegisterHotKey.
            base.OnHandleCreated(e);

            // ✅ Ctrl + L ホットキー登録
            if (GlobalObject_002.Instance.SerializeVar.chkLoad_CustomTemp_Brightness_Ctrl_LL == true)
            {
                // Registers Ctrl+L under hotkey id 1 only when the setting is on. ApplyCtrlLHotKey
                // and UnregisterCtrlLHotKeyOnly use the same id, so all three act on one
                // registration.
                RegisterHotKey(this.Handle, 1, MOD_CONTROL, VK_L);
            }

            // ✅ ディスプレイ電源通知の登録（物理的な電源OFF/ON検知）
            RegisterDisplayPowerNotification_UserFunc();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Unregisters id 1 whether or not it was registered. This runs before
            // base.OnHandleDestroyed, while this.Handle still refers to the live window.
            UnregisterHotKey(this.Handle, 1);

            // ✅ ディスプレイ電源通知の解除
            UnregisterDisplayPowerNotification_UserFunc();

            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Called on both display power-off and power-on. Every field sits in its own try so a
        /// failure on one still resets the rest. The last-dismiss time becomes now, the
        /// manual-dismiss latch becomes DateTime.MinValue, and the screensaver is marked not
        /// showing with no origin.
        /// </summary>
        private void ResetIdleStateForDisplayPowerChange_UserFunc()
        {
            // スクリーンセーバー表示/非表示で不整合が残ると、復帰直後から誤検知・暴走の原因になるため状態を初期化する
            try { _consecutiveActiveTicks = 0; } catch { }
            try { _lastUserDismissUtc = DateTime.UtcNow; } catch { }
            try { _manualDismissLatchUtc = DateTime.MinValue; } catch { }
            try { _allowMouseMoveDismiss = false; } catch { }
            try { _manualLockActive = false; } catch { }
            try { _isShowingScreensaver = false; } catch { }
            try { _screensaverOrigin = ScreensaverOrigin.None; } catch { }

            // 監視タイマーの間隔を既定値に戻す
            try { _idleCheckTimer.Interval = CheckIntervalMs; } catch { }

            // 経過秒数をリセットする
            try { KeepElapsedSec = 0; } catch { }

            // Sets gBoolOffTimer_ResetFLG to true, whereas the screen-blank handlers above set it
            // to false before blanking.
            try { gBoolOffTimer_ResetFLG = true; } catch { }
        }

        /// <summary>
        /// Order matters here. The pause flag is raised first, a pending brightness restore is
        /// cancelled, idle state is reset, and a visible FormBlack is hidden temporarily. The
        /// monitor panel is hidden only when its feature is in use, and the red-frame keep-alive is
        /// stopped. The outer catch swallows everything, so a failure silently skips the remaining
        /// steps.
        /// </summary>
        private void OnDisplayPowerOff_UserFunc()
        {
            try
            {
                _displayPowerOffPauseActive = true;

                // もし復帰後の明度復元予約が残っていたらキャンセル（電源OFF中に余計な処理をさせない）
                try { CleanupResumeBrightnessTimer_UserFunc(); } catch { }

                ResetIdleStateForDisplayPowerChange_UserFunc();
                // 既に FormBlack 画面表示中なら、ディスプレイオフ中は一旦「見えなく」しておく
                try
                {
                    if (FormBlack.Instance != null && !FormBlack.Instance.IsDisposed)
                    {
                        FormBlack.Instance.HideTemporarilyForMonitorPowerOff_UserFunc(true);
                    }
                }
                catch { }

                // モニターパネル機能を使う設定の場合のみ
                if (GlobalObject_002.Instance.SerializeVar.cbDo_not_Use_the_FormMonitorPanel_Func == false)
                {
                    // Runs only when cbDo_not_Use_the_FormMonitorPanel_Func is false, meaning the
                    // monitor-panel feature is enabled.
                    try { FormBlackScreen.BeginSystemPowerTransitionHideOnly_UserFunc(this, true); } catch { }
                }

                // 赤枠KeepAliveも一旦止める（ディスプレイオフ中に赤枠操作が走らないようにする）
                FormSleepBlocker.StopRedFrameKeepAlive_UserFunc(true);
            }
            catch { }
        }

        /// <summary>
        /// Undoes power-off. It clears the pause flag, resets idle state again, un-hides FormBlack,
        /// and calls the FormBlackScreen transition with false regardless of the monitor-panel
        /// setting. It then re-shows the tray icon and, when allowed, schedules the brightness
        /// restore.
        /// </summary>
        private void OnDisplayPowerOn_UserFunc()
        {
            try
            {
                _displayPowerOffPauseActive = false;

                // 状態リセット
                ResetIdleStateForDisplayPowerChange_UserFunc();

                try
                {
                    if (FormBlack.Instance != null && !FormBlack.Instance.IsDisposed)
                    {
                        FormBlack.Instance.HideTemporarilyForMonitorPowerOff_UserFunc(false);
                    }
                }
                catch { }

                try { FormBlackScreen.BeginSystemPowerTransitionHideOnly_UserFunc(this, false); } catch { }

                try
                {
                    // Toggling Visible off and on makes the tray icon show again after the display
                    // returns.
                    if (notifyIcon != null) { notifyIcon.Visible = false; notifyIcon.Visible = true; }
                }
                catch { }
                // 設定有効時のみ、ディスプレイオン直後に明るさ復元をスケジュールする
                if (GlobalObject_002.Instance.SerializeVar.cbDo_not_Reset_Display_Brightness_Flag == false)
                {
                    // Skipped when cbDo_not_Reset_Display_Brightness_Flag is true. In that case
                    // the brightness left after power-on is kept.
                    try { ScheduleRestoreBrightnessAfterResume_UserFunc(); } catch { }
                }
            }
            catch { }
        }

        /// <summary>
        /// Rebuilds the tray icon. It marshals itself onto the UI thread with BeginInvoke when
        /// called from another thread, disposes the old NotifyIcon, creates a new one through
        /// InitializeNotifyIcon_UserFunc, and then forces it visible.
        /// </summary>
        private void RefreshNotifyIconAfterResume_UserFunc()
        {
            try
            {
                if (this.IsDisposed == true) return;

                if (this.InvokeRequired == true)
                {
                    try { this.BeginInvoke((Action)(() => { RefreshNotifyIconAfterResume_UserFunc(); })); } catch { }
                    return;
                }

                try
                {
                    if (notifyIcon != null)
                    {
                        try { notifyIcon.Visible = false; } catch { }
                        try { notifyIcon.Dispose(); } catch { }
                        // The field is nulled before reinitialising, so if
                        // InitializeNotifyIcon_UserFunc throws, notifyIcon stays null and the null
                        // checks below and elsewhere skip it.
                        notifyIcon = null;
                    }
                }
                catch { }

                try { InitializeNotifyIcon_UserFunc(); } catch { }

                // 再表示を強制
                try
                {
                    if (notifyIcon != null)
                    {
                        notifyIcon.Visible = false;
                        notifyIcon.Visible = true;
                    }
                }
                catch { }
            }
            catch { }
        }

        /// <summary>
        /// Stops the timer, unhooks its Tick handler, disposes it and nulls the field. After this,
        /// ScheduleRestoreBrightnessAfterResume_UserFunc sees null and builds a fresh timer.
        /// </summary>
        private void CleanupResumeBrightnessTimer_UserFunc()
        {
            try
            {
                if (_resumeBrightnessTimer != null)
                {
                    _resumeBrightnessTimer.Stop();
                    _resumeBrightnessTimer.Tick -= ResumeBrightnessTimer_Tick_UserFunc;
                    _resumeBrightnessTimer.Dispose();
                    _resumeBrightnessTimer = null;
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns true whenever no further attempt is wanted, including when the settings object
        /// is missing or BrightnessSetFLG is off. It returns false only when something inside
        /// throws, which is the retry signal for the timer tick.
        /// </summary>
        private bool RestoreBrightnessAfterResume_UserFunc()
        {
            try
            {
                if (GlobalObject_002.Instance == null) return true;
                if (GlobalObject_002.Instance.SerializeVar == null) return true;
                if (GlobalObject_002.Instance.SerializeVar.BrightnessSetFLG == false) return true;

                // BrightnessSet_END is the stored brightness value that is re-applied after the
                // display comes back.
                int targetBrightness = GlobalObject_002.Instance.SerializeVar.BrightnessSet_END;

                var bc = new BrightnessController();
                bc.SetBrightness(targetBrightness);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Creates the timer lazily. Every call resets the retry count and restarts at
        /// ResumeBrightnessFirstDelayMs, so repeated power-on events restart one sequence rather
        /// than stacking timers. Timer here is the WinForms timer, so Tick runs on the UI thread.
        /// </summary>
        private void ScheduleRestoreBrightnessAfterResume_UserFunc()
        {
            try
            {
                if (this.IsDisposed == true) return;

                if (_resumeBrightnessTimer == null)
                {
                    _resumeBrightnessTimer = new Timer();
                    _resumeBrightnessTimer.Interval = ResumeBrightnessFirstDelayMs;
                    _resumeBrightnessTimer.Tick += ResumeBrightnessTimer_Tick_UserFunc;
                }

                _resumeBrightnessRetryCount = 0;

                _resumeBrightnessTimer.Stop();
                _resumeBrightnessTimer.Interval = ResumeBrightnessFirstDelayMs;
                _resumeBrightnessTimer.Start();
            }
            catch { }
        }

        /// <summary>
        /// The timer is stopped on entry, so each tick acts once and is re-armed only for a retry.
        /// If every attempt fails: the first failure sets the count to 1 and re-arms at
        /// ResumeBrightnessRetryDelayMs, the second sets it to 2 and re-arms, and the third sets it
        /// to 3 and stops. That makes at most three attempts.
        /// </summary>
        private void ResumeBrightnessTimer_Tick_UserFunc(object sender, EventArgs e)
        {
            try
            {
                if (_resumeBrightnessTimer != null)
                {
                    _resumeBrightnessTimer.Stop();
                }

                if (RestoreBrightnessAfterResume_UserFunc() == true)
                {
                    _resumeBrightnessRetryCount = 0;
                    return;
                }

                _resumeBrightnessRetryCount++;

                if (_resumeBrightnessRetryCount < 3)
                {
                    if (_resumeBrightnessTimer != null)
                    {
                        _resumeBrightnessTimer.Interval = ResumeBrightnessRetryDelayMs;
                        _resumeBrightnessTimer.Start();
                    }
                }
                else
                {
                    // The counter is reset after giving up, so the next scheduled sequence starts
                    // from zero.
                    _resumeBrightnessRetryCount = 0;
                }
            }
            catch
            {
                // Applies the same counting and re-arm rule when the tick itself throws outside
                // the restore call. Its own catch keeps a second failure from escaping the timer
                // event.
                try
                {
                    _resumeBrightnessRetryCount++;

                    if (_resumeBrightnessRetryCount < 3)
                    {
                        if (_resumeBrightnessTimer != null)
                        {
                            _resumeBrightnessTimer.Stop();
                            _resumeBrightnessTimer.Interval = ResumeBrightnessRetryDelayMs;
                            _resumeBrightnessTimer.Start();
                        }
                    }
                    else
                    {
                        _resumeBrightnessRetryCount = 0;
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Reading Handle forces window creation, which runs OnHandleCreated and may already
        /// register id 1. Unregistering first clears any such registration before registering
        /// again. It returns true only when registration succeeds, and false both when disabling
        /// and when registration fails; a failure also beeps.
        /// </summary>
        public bool ApplyCtrlLHotKey(bool enable)
        {
            // ✅ ハンドルが未作成なら、ここで作成を強制（起動時1回だけ）
            if (!this.IsHandleCreated)
            {
                var tmp = this.Handle;
            }

            if (enable == true)
            {
                UnregisterCtrlLHotKeyOnly();

                if (RegisterHotKey(this.Handle, 1, MOD_CONTROL, VK_L))
                {
                    _ctrlLHotkeyRegistered = true;

                    ConfirmStatusFrame confirm_status_frame_Instance = new ConfirmStatusFrame();
                    confirm_status_frame_Instance.DoFade("Ctrl + L のホットキー登録");
                    confirm_status_frame_Instance.Dispose();

                    return true;
                }
                else
                {
                    int err = Marshal.GetLastWin32Error();
                    _ctrlLHotkeyRegistered = false;

                    Console.Beep();
                    return false;
                }
            }
            else
            {
                UnregisterCtrlLHotKeyOnly();
                return false;
            }
        }

        /// <summary>
        /// Checks IsHandleCreated first so that reading Handle does not create a window just to
        /// unregister from it. The registered flag is cleared either way the unregister call goes.
        /// </summary>
        private void UnregisterCtrlLHotKeyOnly()
        {
            if (!this.IsHandleCreated) return;

            UnregisterHotKey(this.Handle, 1);
            _ctrlLHotkeyRegistered = false;
        }

        /// <summary>
        /// Brings the quick brightness window forward. It restores it from minimized, shows it
        /// owned by this form if hidden, then makes it briefly top-most and activates it.
        /// </summary>
        private void 画面の明るさ設定_クイック調整_toolStripMenuItem_Click(object sender, EventArgs e)
        {
            var f = CustomTemp_Brightness.Instance;
            if (f == null || f.IsDisposed) return;

            // 最小化されていたら戻す
            if (f.WindowState == FormWindowState.Minimized)
            {
                f.WindowState = FormWindowState.Normal;
            }

            // 非表示なら表示
            if (!f.Visible)
            {
                // Showing it with this form as owner keeps it above the main form in Z-order.
                f.Show(this); // オーナー指定するとZオーダー管理がラク
            }

            // 「手前に設定する」が本命
            try
            {
                f.TopMost = true;
                f.BringToFront();
                f.Activate();
                f.Focus();
            }
            finally
            {
                // 最前面を解除
                f.BeginInvoke((Action)(() =>
                {
                    if (!f.IsDisposed) f.TopMost = false;
                }));
            }
        }

        private void FormMain_LocationChanged(object sender, EventArgs e)
        {
        }

        //--------------------------------------------------------------
        private async void FormMain_VisibleChanged(object sender, EventArgs e)
        {
            if (FormToTaskTray.Instance != null && !FormToTaskTray.Instance.IsDisposed)
            {
                var test = FormToTaskTray.Instance.Visible;
            }

            // Acts only when the main form becomes hidden. Speech playback is cancelled unless the
            // session is ending. If the startup-clock setting is on, the time-sync form is shown
            // and its Load handler is run again.
            if (this.Visible == false)
            {
                // Skips the speech cancel while the persisted session-ending flag is set.
                if (GlobalObject_002.Instance.SerializeVar.Form_Main_SystemEvents_SessionEnding_FLG == false)
                {
                    if (FormMain.Instance != null)
                    {
                        if (!FormMain.Instance.IsDisposed)
                        {
                            // 音声ガイドを再生中なら停止
                            FormSpeakSetting.Instance.TemporarilyCancelPlayback();
                        }
                    }
                }

                if (GlobalObject_002.Instance.SerializeVar.Form_TimeSynchronization_StartUpClock == true && Form_TimeSynchronization.Instance != null && !Form_TimeSynchronization.Instance.IsDisposed)
                {
                    Form_TimeSynchronization.Instance.Visible = true;
                    Form_TimeSynchronization.Instance.Form_TimeSynchronization_Load(sender, e);
                }
            }
        }
        //--------------------------------------------------------------

        private void FormMain_Resize(object sender, EventArgs e)
        {
            // ウィンドウが最小化されたか
            if (this.WindowState == FormWindowState.Minimized)
            {
                // On minimize, the tray form is shown in normal state. Its top-most button caption
                // is set before its click handler is invoked directly with this form's sender and
                // arguments.
                if (FormToTaskTray.Instance != null && !FormToTaskTray.Instance.IsDisposed)
                {
                    FormToTaskTray.Instance.Visible = true;
                    FormToTaskTray.Instance.WindowState = FormWindowState.Normal;
                    FormToTaskTray.Instance.btnTopMost.Text = "最前面へ";
                    FormToTaskTray.Instance.btnTopMost_Click(sender, e);
                }
            }
            // サイズが元に戻された
            else if (this.WindowState == FormWindowState.Normal)
            {

            }
            // 最大画面化
            else if (this.WindowState == FormWindowState.Maximized)
            {

            }
        }
        // --------------------------------------------------------------------------------------------

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // In the third term, && binds tighter than ||, so the null checks guard only the
            // persisted session-ending flag. Either of the first two conditions alone marks a
            // shutdown.
            var isShutdown = (e.CloseReason == CloseReason.WindowsShutDown) ||
                    SystemEvents_SessionEnding_FLG ||
                    GlobalObject_002.Instance != null &&
                    GlobalObject_002.Instance.SerializeVar != null &&
                    GlobalObject_002.Instance.SerializeVar.Form_Main_SystemEvents_SessionEnding_FLG == true;

            // Besides shutdown, the form may really close only when _allowRealClose_UserFunc is
            // set, Application.Exit was called, or Task Manager is ending it.
            bool allowRealFormClosing = (_allowRealClose_UserFunc == true) ||
                             (e.CloseReason == CloseReason.ApplicationExitCall) ||
                             (e.CloseReason == CloseReason.TaskManagerClosing);

            // Real close path: each cleanup sits in its own try so a failed step cannot keep the
            // form open. The debounce and brightness timers are cancelled, the FormBlack and tray
            // forms are hidden, the tray icon is hidden and modal mode is cleared, and then the
            // close goes ahead.
            if (isShutdown || allowRealFormClosing)
            {
                // 実際に終了させる処理
                // (OSのシャットダウン、コードからの明示的な終了[Application.Exit()]、タスクマネージャーからの終了)
                try
                {
                    CancelDisplayPowerOnDebounce_UserFunc();
                }
                catch { }

                try
                {
                    CleanupResumeBrightnessTimer_UserFunc();
                }
                catch { }

                try
                {
                    if (FormBlack.Instance != null && !FormBlack.Instance.IsDisposed)
                    {
                        FormBlack.Instance.TopMost = false;
                        FormBlack.Instance.Visible = false;
                    }
                }
                catch { }
                try
                {
                    if (FormToTaskTray.Instance != null && !FormToTaskTray.Instance.IsDisposed)
                    {
                        FormToTaskTray.Instance.TopMost = false;
                        FormToTaskTray.Instance.Visible = false;
                    }
                }
                catch { }
                try
                {
                    if (notifyIcon != null)
                    {
                        // アイコン非表示.
                        notifyIcon.Visible = false;
                    }
                }
                catch { }

                try
                {
                    // モーダルモードを無効
                    Modal_FLG = false;
                }
                catch { }

                e.Cancel = false;
                return;
            }

            // 終了処理の二重発火を防ぐため、早期リターン
            if (_isSuspending_UserFunc)
            {
                // While a suspend is in progress, any close that is not a real close is cancelled
                // here, before the user-close handling below.
                e.Cancel = true;
                return;
            }


            // --------------------------------------------------------------------
            // "×"ボタンをクリックしたときのイベント.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Clicking × (or Esc) does not close the form. The close is cancelled and the form
                // is hidden, and the tray form is shown top-most at full opacity so the app stays
                // reachable.
                e.Cancel = true;

                try
                {
                    CancelDisplayPowerOnDebounce_UserFunc();
                }
                catch { }

                // フォーム非表示.(×ボタンクリックの時と、ESCキーを押してフォームを閉じる時のイベント)
                try
                {
                    this.TopMost = false;
                }
                catch { }
                try
                {
                    this.Visible = false;
                }
                catch { }
                try
                {
                    // モーダルモードを無効
                    Modal_FLG = false;
                }
                catch { }

                try
                {
                    if (FormToTaskTray.Instance != null && !FormToTaskTray.Instance.IsDisposed)
                    {
                        // タスクトレイのフォームを最前面で表示しておく.
                        FormToTaskTray.Instance.TopMost = true;
                        FormToTaskTray.Instance.Visible = true;
                        FormToTaskTray.Instance.Opacity = 1;
                    }
                }
                catch { }
            }
            else
            {
                try
                {
                    CancelDisplayPowerOnDebounce_UserFunc();
                }
                catch { }

                try
                {
                    CleanupResumeBrightnessTimer_UserFunc();
                }
                catch { }

                // Any other close reason, such as an owner or MDI parent closing, is also
                // cancelled. Only the two timers are stopped in that case, and the form stays as
                // it is.
                e.Cancel = true;
            }
        }
        // --------------------------------------------------------------------------------------------

        // ----------------------------------------------------------------
        // 初期が「黒い画面」を自動で表示する.
        private void cbHideTaskbarByDefault_CheckedChanged(object sender, EventArgs e)
        {
            // The setting is written to the settings file with backup on every toggle, not
            // deferred to exit.
            GlobalObject_002.Instance.SerializeVar.cbHideTaskbarByDefault = cbHideTaskbarByDefault.Checked;
            GlobalObject_002.Instance.Write_and_Backup_002(GlobalObject_002.SysFileName, true);
        }
        // ----------------------------------------------------------------

        private void FormMain_MouseClick(object sender, MouseEventArgs e)
        {
        }
        // --------------------------------------------------------------------------------------------

        // ランチャーモードとの切り替え
        public void Launcher_Visible(bool isVisibled)
        {
            // Passing false hides the list-view controls and disables several action buttons;
            // btnLauncher_Click does this when switching into the launcher tab view. Passing true
            // brings them back.
            frameBtns.Visible = isVisibled;
            frameBtnSet.Visible = isVisibled;

            btnHide.Visible = isVisibled;
            btnToBack.Visible = isVisibled;
            btnOneAPL.Visible = isVisibled;

            btnMyPosition.Visible = isVisibled;
            btnDelete.Visible = isVisibled;
            btnDeleteAllItems.Visible = isVisibled;
            btnToFront.Visible = isVisibled;

            cbAdvancedSearch.Visible = isVisibled;

            pictureBox_Arrow.Visible = isVisibled;

            dataGridView.Visible = isVisibled;

            label_Back.Visible = isVisibled;
            label_Front.Visible = isVisibled;

            btnHide.Visible = isVisibled;
            btnShow.Visible = isVisibled;

            frameMySetting.Visible = isVisibled;

            btnTroubleshooting.Visible = isVisibled;
            btnRecovery.Visible = isVisibled;

            // These buttons stay on screen in launcher mode but are disabled instead of hidden.
            btnWinSize.Enabled = isVisibled;
            btnBootUp.Enabled = isVisibled;
            btnStartTimer.Enabled = isVisibled;

            btnQuickExec.Enabled = isVisibled;
        }

        private void btnLauncher_Click(object sender, EventArgs e)
        {
            // The current mode is read from the button caption, not from a field. The strings set
            // at the end of each branch must stay identical to this comparison, or the toggle will
            // stop switching back.
            if (this.btnLauncher.Text == "【 マ ニ ア ッ ク ・ ラ ン チ ャ ー ・ モ ー ド  】")
            {
                Launcher_Visible(false);

                tabLauncher.Visible = true;
                btnLoadData.Visible = true;
                btnSaveData.Visible = true;

                chkQuickExecMode.Visible = true;
                chkExecMode_HWND_TOPMOST.Visible = true;
                btnDeleteDataInCurrentTab.Visible = true;

                // 再更新
                this.btnRefresh.Text = "EXE 検出";
                this.btnRefresh.ForeColor = System.Drawing.Color.Red;
                // A new Font is built from the current one with only the style changed, so family
                // and size are kept. The list branch does the same with Regular.
                this.btnRefresh.Font = new System.Drawing.Font(this.btnRefresh.Font, System.Drawing.FontStyle.Bold);

                // ランチャーモードの
                btnCurFolderOpen.Visible = true;

                // FormMainのモードに合わせて、ランチャーモードの音声ガイドオプションをマウスホバーに対応させるか.
                chkAllFormDisabledSpeak.Visible = true;

                // This option stays hidden in both modes, since both branches set it to false.
                chkNotifyIcon_ShowPanel_RightClick.Visible = false;
                chkDisabledWhiteDialog.Visible = true;

                btnLauncherData_Fix_and_BackUp.Visible = true;

                btnLauncher.Text = "ラ ン チ ャ ー ・ モ ー ド ・ 切 り 替 え";
            }
            else
            {
                Launcher_Visible(true);

                tabLauncher.Visible = false;
                btnLoadData.Visible = false;
                btnSaveData.Visible = false;

                chkQuickExecMode.Visible = false;
                chkExecMode_HWND_TOPMOST.Visible = false;
                btnDeleteDataInCurrentTab.Visible = false;

                // 再更新
                this.btnRefresh.Text = "リスト 更新";
                this.btnRefresh.ForeColor = System.Drawing.Color.Black;
                this.btnRefresh.Font = new System.Drawing.Font(this.btnRefresh.Font, System.Drawing.FontStyle.Regular);

                // ランチャーモードの
                btnCurFolderOpen.Visible = false;

                // FormMainのモードに合わせて、ランチャーモードの音声ガイドオプションをマウスホバーに対応させるか.
                chkAllFormDisabledSpeak.Visible = false;

                chkNotifyIcon_ShowPanel_RightClick.Visible = false;
                chkDisabledWhiteDialog.Visible = false;

                btnLauncherData_Fix_and_BackUp.Visible = false;

                btnLauncher.Text = "【 マ ニ ア ッ ク ・ ラ ン チ ャ ー ・ モ ー ド  】";
            }
        }
        // --------------------------------------------------------------------------------------------

        public void btnLoadData_Click(object sender, EventArgs e)
        {
            // Resizes the icons before reloading, so the reloaded items come from data the resize
            // step has already processed.
            ResizeAllIconsTo64();

            UpdateLauncherData();
        }
        // --------------------------------------------------------------------------------------------

        private void btnSaveData_Click(object sender, EventArgs e)
        {
            SaveData();
        }
        // --------------------------------------------------------------------------------------------

        // それぞれの数量を取得して64x64にサイズ変更する.
        private void btnResizeIcons_Click(object sender, EventArgs e)
        {
            ResizeAllIconsTo64();
        }
        // --------------------------------------------------------------------------------------------

        // ランチャーのアイコンを64x64にサイズ変更.
        private void ResizeAllIconsTo64()
        {

        }
        // --------------------------------------------------------------------------------------------

        // ランチャーモードの「クイック実行」及び「BACK_TOP_MOST」トグルボタンのボタン.
        private async void chkQuickExecMode_CheckedChanged(object sender, EventArgs e)
        {
            // When both quick execution and launch-top-most are on, a caution is given instead of
            // the mode description. That caution is spoken only under the long-guide setting,
            // while the mode descriptions follow the short-guide setting; otherwise a fading
            // notice shows the same text.
            if (chkQuickExecMode.Checked && chkExecMode_HWND_TOPMOST.Checked)
            {
                if (GlobalObject_002.Instance.SerializeVar.chkLong_FormMainEnabledSpeak)
                {
                    //// 音声ガイドを再生する
                    string message = "「最前面で起動」モードとの併用には、ご注意ください！";
                    bool cancelPlayback = true;
                    await FormSpeakSetting.Instance.SpeakMessageAsync(message, cancelPlayback);
                }
                else
                {
                    var confirmStatusFrame = new ConfirmStatusFrame();
                    confirmStatusFrame.DoFade("「最前面で起動」モードとの併用には、ご注意ください！");
                    confirmStatusFrame.Dispose();
                }
            }
            else
            {
                //--------------------------------
                // 音声ガイドオプション有効の場合
                //--------------------------------
                if (GlobalObject_002.Instance.SerializeVar.chkShort_FormMainEnabledSpeak)
                {
                    //// 音声ガイドを再生する
                    if (chkQuickExecMode.Checked)
                    {
                        string message = "シングルクリックでアイテムを起動します";
                        bool cancelPlayback = true;
                        await FormSpeakSetting.Instance.SpeakMessageAsync(message, cancelPlayback);
                    }
                    else
                    {
                        string message = "300ミリ秒のプレスでアイテムを起動します";
                        bool cancelPlayback = true;
                        await FormSpeakSetting.Instance.SpeakMessageAsync(message, cancelPlayback);
                    }
                }
                else
                {
                    //--------------------
                    // 案内音声を無効の場合
                    //--------------------
                    if (chkQuickExecMode.Checked)
                    {
                        var confirmStatusFrame = new ConfirmStatusFrame();
                        confirmStatusFrame.DoFade("シングルクリックでアイテムを起動します");
                        confirmStatusFrame.Dispose();
                    }
                    else
                    {
                        var confirmStatusFrame = new ConfirmStatusFrame();
                        confirmStatusFrame.DoFade("300ミリ秒のプレスでアイテムを起動します");
                        confirmStatusFrame.Dispose();
                    }
                }
            }

            //// シリアライズ
            GlobalObject_002.Instance.SerializeVar.Form_Main_chkQuickExecMode = chkQuickExecMode.Checked;
            // The setting is saved after the awaited speech finishes, so a long guide delays the
            // write but does not skip it.
            GlobalObject_002.Instance.Write_and_Backup_002(GlobalObject_002.SysFileName, true);
        }
        // --------------------------------------------------------------------------------------------

        // 「現在のタブ内のアイテムを削除」
        private async void btnDeleteDataInCurrentTab_Click(object sender, EventArgs e)
        {
            // 選択されているタブを取得
            TabPage currentTab = tabLauncher.SelectedTab;

            // SelectedTab is null when the control has no tabs, and then nothing is removed or
            // saved.
            if (currentTab != null)
            {
                // ゴミ箱以外のアイコンと名前ラベルを外して破棄する
                RemoveLauncherItems(currentTab);

                if (GlobalObject_002.Instance.SerializeVar.chkShort_FormMainEnabledSpeak)
                {
                    //// 音声ガイドを再生する
                    string message = "現在のタブ内のアイテムを削除";
                    bool cancelPlayback = true;
                    await FormSpeakSetting.Instance.SpeakMessageAsync(message, cancelPlayback);
                }
                else
                {
                    //--------------------
                    // 案内音声を無効の場合
                    //--------------------
                    var confirmStatusFrame = new ConfirmStatusFrame();
                    confirmStatusFrame.DoFade("現在のタブ内のアイテムを削除");
                    confirmStatusFrame.Dispose();
                }

                // Saves after clearing, so the stored launcher data matches the emptied tab.
                SaveData();
            }
        }
        // --------------------------------------------------------------------------------------------

        private async void DeleteAllLauncherItemsAndData()
        {
            // すべてのタブをループして、アイテムを削除（アイコン画像も破棄するので、画像ファイルを消せる）
            foreach (TabPage tabPage in tabLauncher.TabPages)
            {
                // Every tab is cleared before any file is deleted.
                RemoveLauncherItems(tabPage);
            }

            try
            {
                // launcherData.datファイルを削除する
                if (File.Exists(dataFilePath))
                {
                    // The data file and every file directly inside the data folder are deleted,
                    // while subfolders are left in place. A single failed delete stops the rest,
                    // because the whole block shares one catch, which logs, beeps and returns
                    // without the completion notice.
                    File.Delete(dataFilePath);
                    Console.WriteLine("Deleted " + dataFilePath);
                }

                // launcherData内のすべてのファイルを削除する
                if (Directory.Exists(dataFolderPath))
                {
                    string[] files = Directory.GetFiles(dataFolderPath);
                    foreach (var file in files)
                    {
                        File.Delete(file);
                        Console.WriteLine("Deleted " + file);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error deleting files: " + ex.Message);
                Console.Beep();
                return;
            }

            // The completion notice is reached only when no delete threw, because the catch
            // returns early.
            if (GlobalObject_002.Instance.SerializeVar.chkShort_FormMainEnabledSpeak)
            {
                //// 音声ガイドを再生する
                string message = "すべて削除しました";
                bool cancelPlayback = true;
                await FormSpeakSetting.Instance.SpeakMessageAsync(message, cancelPlayback);
            }
            else
            {
                //--------------------
                // 案内音声を無効の場合
                //--------------------
                var confirmStatusFrame = new ConfirmStatusFrame();
                confirmStatusFrame.DoFade("すべて削除しました");
                confirmStatusFrame.Dispose();
            }
        }
        // --------------------------------------------------------------------------------------------

        private void chkEnabledSpeak_CheckedChanged(object sender, EventArgs e)
        {
        }
        // --------------------------------------------------------------------------------------------

        // 「マニアック・ランチャー」モード専用:「コンパクト」/「元に戻す」ボタン
        private void btnMiniWin_Click(object sender, EventArgs e)
        {
            Form form = this;
            if (form != null)
            {
                // 通常サイズにしておく.
                form.WindowState = FormWindowState.Normal;

                // コンパクト表示にする
                if (btnMiniWin.Text == "<< コンパクト")
                {
                    // Compact mode is 800×300. Scrolling is turned on with a minimum scroll area
                    // of 300 wide by 800 high, so the full content can still be reached.
                    form.Height = 300;
                    form.Width = 800;

                    btnMiniWin.Text = "元に戻す >>";

                    //// スクロール可能にする
                    this.AutoScroll = true;
                    this.AutoScrollMinSize = new Size(300, 800);
                }
                else
                {
                    // Restores the full 1405×858 size and turns scrolling off. The WindowState is
                    // set to Normal first so the explicit size applies to a normal window rather
                    // than a maximized one.
                    form.Height = 858;
                    form.Width = 1405;

                    btnMiniWin.Text = "<< コンパクト";

                    //// スクロール可能にする解除
                    this.AutoScroll = false;
                }
            }

        }
        // --------------------------------------------------------------------------------------------

        // ライセンス購入ボタン
        private void btnPurchase_Click(object sender, EventArgs e)
        {
            // The main form is hidden and the purchase form is shown top-most; if the purchase
            // form is missing or disposed, nothing changes.
            if (LicensePurchaseApp.Instance != null)
            {
                if (LicensePurchaseApp.Instance.IsDisposed == false)
                {
                    this.Visible = false;

                    LicensePurchaseApp.Instance.TopMost = true;
                    LicensePurchaseApp.Instance.Visible = true;
                }
            }
        }

        // アップデートを確認する
        private void toolStripMenuItemアップデートを確認する_Click(object sender, EventArgs e)
        {
            if (FormCheckUpdate.Instance != null)
            {
                if (FormCheckUpdate.Instance.IsDisposed == false)
                {
                    // インスタンスは構築済み. もし最小化されていたら通常サイズに戻しておく.
                    if (FormCheckUpdate.Instance.WindowState != FormWindowState.Normal)
                    {
                        // RestoreBounds is read before the state changes, then reapplied with a
                        // manual start position, so the window comes back at its earlier place and
                        // size.
                        var oldBounds = FormCheckUpdate.Instance.RestoreBounds;
                        FormCheckUpdate.Instance.WindowState = FormWindowState.Normal;

                        FormCheckUpdate.Instance.StartPosition = FormStartPosition.Manual;
                        FormCheckUpdate.Instance.Bounds = oldBounds;
                    }

                    // ⇒ 最前面で表示
                    if (FormCheckUpdate.Instance != null)
                    {
                        // TopMost is set to true and then cleared after BringToFront, lifting the
                        // window above others once without pinning it.
                        FormCheckUpdate.Instance.TopMost = true;
                        FormCheckUpdate.Instance.Visible = true;
                        FormCheckUpdate.Instance.WindowState = FormWindowState.Normal;
                        FormCheckUpdate.Instance.BringToFront();
                        FormCheckUpdate.Instance.TopMost = false;
                    }
                }
            }
        }
        // --------------------------------------------------------------------------------------------

        // ランチャーモードの「クイック実行」及び「BACK_TOP_MOST」トグルボタンのボタン.
        private async void chkExecMode_HWND_TOPMOST_CheckedChanged(object sender, EventArgs e)
        {
            // Gives the same caution as the quick-execution checkbox when both options end up on.
            // The new value is saved whether or not a caution was given.
            if (chkQuickExecMode.Checked && chkExecMode_HWND_TOPMOST.Checked)
            {
                if (GlobalObject_002.Instance.SerializeVar.chkLong_FormMainEnabledSpeak)
                {
                    //// 音声ガイドを再生する
                    string message = "「シングルクリックで起動」モードとの併用には、ご注意ください！";
                    bool cancelPlayback = true;
                    await FormSpeakSetting.Instance.SpeakMessageAsync(message, cancelPlayback);
                }
                else
                {
                    var confirmStatusFrame = new ConfirmStatusFrame();
                    confirmStatusFrame.DoFade("「シングルクリックで起動」モードとの併用には、ご注意ください！");
                    confirmStatusFrame.Dispose();
                }
            }

            GlobalObject_002.Instance.SerializeVar.Form_Main_chkExecMode_HWND_TOPMOST = chkExecMode_HWND_TOPMOST.Checked;
            GlobalObject_002.Instance.Write_and_Backup_002(GlobalObject_002.SysFileName, true);
        }
        // --------------------------------------------------------------------------------------------

        // タブ内の再読込
        private async void tabLauncher_KeyDown(object sender, KeyEventArgs e)
        {
            // キーがF5キーか判定
            if (e.KeyCode == Keys.F5)
            {
                // F5 reloads the launcher data. A spoken confirmation follows only under the
                // short-guide setting, with no fading notice when speech is off.
                UpdateLauncherData();
                if (GlobalObject_002.Instance.SerializeVar.chkShort_FormMainEnabledSpeak)
                {
                    //// 音声ガイドを再生する
                    string message = "タブ内のランチャーアイテムを更新しました";
                    bool cancelPlayback = true;
                    await FormSpeakSetting.Instance.SpeakMessageAsync(message, cancelPlayback);
                }
            }
        }
        // --------------------------------------------------------------------------------------------

        // 音声ガイドの有効化と無効化にそれぞれ「FormEnabledSpeak」を表示する
        private async void chkEnabledSpeak_Click(object sender, EventArgs e)
        {
            //-------------------------
            // 「FormEnabledSpeak」を表示する
            if (FormMain.Instance != null)
            {
                if (!FormMain.Instance.IsDisposed)
                {
                    // Reads the checkbox on FormMain.Instance rather than on this. When it is
                    // checked, the speech settings form opens at the cursor; when unchecked, any
                    // current playback is cancelled.
                    if (FormMain.Instance.chkEnabledSpeak.Checked)
                    {
                        // フォームのサイズを調整します
                        if (FormEnabledSpeak.Instance != null && !FormEnabledSpeak.Instance.IsDisposed)
                        {
                            // 基準の座標
                            Point mPoint = System.Windows.Forms.Cursor.Position;
                            FormEnabledSpeak.Instance.Location = mPoint;

                            FormEnabledSpeak.Instance.AdjustFormSize(1);
                        }
                    }
                    else
                    {
                        if (FormEnabledSpeak.Instance != null && !FormEnabledSpeak.Instance.IsDisposed)
                        {
                            // 音声ガイドを再生中なら停止
                            FormSpeakSetting.Instance.TemporarilyCancelPlayback();
                        }
                    }
                }
            }
        }
        // --------------------------------------------------------------------------------------------

        // コンテキストメニューの「音声ガイドを設定」
        private void toolStrip音声ガイドを設定MenuItem_002_Click(object sender, EventArgs e)
        {
            // 最前面で表示する
            if (FormEnabledSpeak.Instance != null && !FormEnabledSpeak.Instance.IsDisposed)
            {
                // 基準の座標
                Point mPoint = System.Windows.Forms.Cursor.Position;
                FormEnabledSpeak.Instance.Location = mPoint;

                // Opens the speech settings form at the cursor like the right-click paths, but
                // passes 99 to AdjustFormSize where those pass 1.
                FormEnabledSpeak.Instance.AdjustFormSize(99);
            }
        }
        // --------------------------------------------------------------------------------------------

        private void FormMain_MouseDown(object sender, MouseEventArgs e)
        {
            // Right-clicks on the form's own surface open the speech settings form at the cursor.
            // Child controls get the same behaviour through AddMouseDownEventToAllControls.
            if (e.Button == MouseButtons.Right)
            {
                if (FormEnabledSpeak.Instance != null && !FormEnabledSpeak.Instance.IsDisposed)
                {
                    // 基準の座標
                    Point mPoint = System.Windows.Forms.Cursor.Position;
                    FormEnabledSpeak.Instance.Location = mPoint;

                    FormEnabledSpeak.Instance.AdjustFormSize(1);
                }
            }
        }
        // --------------------------------------------------------------------------------------------

        // FormMain 内の子供すべてのコントロールに対して、クリック時の処理をセットする.
        private void AddMouseDownEventToAllControls(Control parent)
        {
            // Recurses through all nested controls. tabLauncher and dataGridView themselves get no
            // handler, but their children are still visited because the HasChildren check sits
            // outside the name test. Each call adds one more subscription per control.
            foreach (Control control in parent.Controls)
            {
                if (control.Name != "tabLauncher" && control.Name != "dataGridView")
                {
                    control.MouseDown += Control_MouseDown;
                }

                // コントロールが他のコントロールを含んでいる（例えばPanelに他のコントロールが含まれている）場合、再帰的にメソッドを呼び出して孫コントロールにもイベントを追加
                if (control.HasChildren)
                {
                    AddMouseDownEventToAllControls(control);
                }
            }
        }

        // --------------------------------------------------------------------------------------------
        // マウスが押された時に発生するイベントハンドラ
        private void Control_MouseDown(object sender, MouseEventArgs e)
        {
            // 右クリックが押されたか確認
            if (e.Button == MouseButtons.Right)
            {
                // Same action as FormMain_MouseDown, attached to child controls so a right-click
                // anywhere in the form, except the excluded controls, opens the speech settings
                // form at the cursor.
                if (FormEnabledSpeak.Instance != null && !FormEnabledSpeak.Instance.IsDisposed)
                {
                    // 基準の座標
                    Point mPoint = System.Windows.Forms.Cursor.Position;
                    FormEnabledSpeak.Instance.Location = mPoint;

                    FormEnabledSpeak.Instance.AdjustFormSize(1);
                }
            }
        }
    }
}
