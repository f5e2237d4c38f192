/*
 * Runs the black-screen (液晶保護) screensaver, idle watching, sleep blocking and power notifications
 * for the main form. IdleCheckTimer_Tick is the central loop. Each tick it renews sleep blocking,
 * records cursor movement, and then does one of two things. While black screens are showing, it
 * ends them when they are all closed or when the mouse moves on two ticks in a row. Otherwise it
 * shows them on every non-primary monitor once IdleThreshold has passed with no activity. WndProc
 * routes hotkey id 1 to the Ctrl + L handler, display-state power changes to
 * HandleDisplayPowerState_UserFunc, and suspend to the power-mode handler.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

namespace AppManager
{
    /// <summary>
    /// IdleCheckTimer_Tick sets Idle when it opens the black screens, and
    /// EndScreensaverState_UserFunc sets it back to None.
    /// </summary>
    public enum ScreensaverOrigin { None, Manual, Idle }

    // 液晶保護・アイドル監視・電源の処理
    public partial class FormMain
    {
        // スリープ抑止（SetThreadExecutionState）
        public static class Win32ApiExecutionState
        {
            /// <summary>
            /// The deadline and the execution state are static, so they are shared by every
            /// FormMain instance. SetThreadExecutionState applies to the calling thread, so Set and
            /// Reset should run on the same thread; the idle tick runs on the UI thread.
            /// </summary>
            [DllImport("kernel32.dll")]
            private static extern uint SetThreadExecutionState(uint esFlags);

            /// <summary>
            /// ES_CONTINUOUS keeps the requested state until the next call; together with
            /// ES_SYSTEM_REQUIRED it keeps the system from sleeping.
            /// </summary>
            private const uint ES_CONTINUOUS = 0x80000000;
            private const uint ES_SYSTEM_REQUIRED = 0x00000001;

            // スリープ抑止を終える時刻（MinValue の時は抑止していない）
            private static DateTime _untilUtc = DateTime.MinValue;

            internal static bool IsSet { get { return _untilUtc != DateTime.MinValue; } }
            /// <summary>
            /// KeepSleepTimeBlock_UserFunc checks this once per idle tick, so an expiry is noticed
            /// up to one tick late.
            /// </summary>
            internal static bool IsExpired { get { return IsSet && DateTime.UtcNow >= _untilUtc; } }

            // hours 時間スリープしない（ES_CONTINUOUS なので、このスレッドで Reset するまで続く）
            internal static void Set(int hours)
            {
                // Set(3) at 10:00 UTC gives a deadline of 13:00 UTC. With 0 or a negative value
                // the deadline is already past, so the next tick sees IsExpired.
                _untilUtc = DateTime.UtcNow.AddHours(hours);
                // A failed call is swallowed, but the deadline is still recorded, so IsSet stays
                // true.
                try { SetThreadExecutionState(ES_CONTINUOUS | ES_SYSTEM_REQUIRED); } catch { }
            }

            // スリープ抑止を解除（元の設定に戻す）
            public static void Reset()
            {
                _untilUtc = DateTime.MinValue;
                // ES_CONTINUOUS on its own clears the earlier continuous ES_SYSTEM_REQUIRED
                // request.
                try { SetThreadExecutionState(ES_CONTINUOUS); } catch { }
            }
        }

        // ディスプレイ電源の通知（WM_POWERBROADCAST / PBT_POWERSETTINGCHANGE）
        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr RegisterPowerSettingNotification(IntPtr hRecipient, ref Guid powerSettingGuid, int flags);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool UnregisterPowerSettingNotification(IntPtr handle);

        /// <summary>
        /// This is a mutable static rather than readonly because it is passed by ref to
        /// RegisterPowerSettingNotification.
        /// </summary>
        private static Guid GUID_CONSOLE_DISPLAY_STATE = new Guid("6FE69556-704A-47A0-8F24-C28D936FDA47");
        /// <summary>
        /// A value of 0 means hRecipient is a window handle, so notifications arrive as
        /// WM_POWERBROADCAST in WndProc.
        /// </summary>
        private const int DEVICE_NOTIFY_WINDOW_HANDLE = 0;
        private const int WM_POWERBROADCAST = 0x0218;
        private const int WM_HOTKEY = 0x0312;
        private const int PBT_APMSUSPEND = 0x0004;
        private const int PBT_POWERSETTINGCHANGE = 0x8013;
        // 同じ状態の通知が続けて来た時に、重複とみなす間隔
        private const int DisplayPowerRepeatMs = 2000;
        // ディスプレイ ON の通知から処理するまでの待ち（OFF/ON がばたつく間は待つ）
        private const int DisplayPowerOnDebounceMs = 1000;
        // Ctrl + L を押したままの連続した通知は１回とみなす間隔
        private const int CtrlLRepeatMs = 1000;

        private int CheckIntervalMs = 1000;
        private int _lastMonitorCount = -1;
        /// <summary>
        /// Counts ticks in a row with cursor movement while black screens are shown; two are needed
        /// to dismiss them.
        /// </summary>
        private int _consecutiveActiveTicks;
        private int _resumeBrightnessRetryCount;
        private int ResumeBrightnessFirstDelayMs = 1500;
        private int ResumeBrightnessRetryDelayMs = 1000;
        public int BreakCounterFormBlackOpen;
        private System.Windows.Forms.Timer _resumeBrightnessTimer;
        private System.Windows.Forms.Timer _displayPowerOnDebounceTimer_UserFunc;
        private AppTool.DisplayChangeWatcher _displayWatcher;
        private ScreensaverOrigin _screensaverOrigin = ScreensaverOrigin.None;
        // マウスカーソルの位置と、最後に動いた時刻（アイドル監視）
        private Point _lastCursorPosition_UserFunc = Point.Empty;
        /// <summary>
        /// Starts at construction time, so the first idle period is counted from when the form is
        /// created.
        /// </summary>
        private DateTime _lastCursorMoveUtc_UserFunc = DateTime.UtcNow;

        private int _powerExitArmed_UserFunc;
        private int _powerModeHooked_UserFunc;
        private int _PowerSuspend_Once;
        private int _SessionEnding_Once;
        private int _powerKillScheduled_UserFunc;

        public bool SystemEvents_SessionEnding_FLG;
        public bool IsWindowsShuttingDown;
        private bool _isSuspending_UserFunc;
        private bool _allowRealClose_UserFunc;
        private bool _ctrlLHotkeyRegistered;
        private bool _displayPowerOffPauseActive;
        private bool _allowMouseMoveDismiss;
        private bool _manualLockActive;
        private bool _isShowingScreensaver;

        // 黒い画面（FormBlack）の右クリックメニュー（「アプリの画面へ戻る」）
        internal ContextMenuStrip FormBlackContextMenu_UserFunc { get { return contextMenuStrip3; } }

        /// <summary>
        /// Every black-screen button, tray item and the panel's 液晶保護 come here. True is for the
        /// tray, menus and timers, which set FormBlack.bool_TaskBar_Show beforehand; false is a manual
        /// run, which always keeps the taskbar.
        /// </summary>
        public void ShowScreensaverManually(bool isProgrammaticCall)
        {
#pragma warning disable CS0618 // 型またはメンバーが旧型式です
            // Any exception in either step only produces a beep; no state here is rolled back.
            try
            {
                // 準備（ガイド・操作パネル・オフタイマーのボタン）と、黒い画面の表示
                btnExecFormBlack_Click(this, EventArgs.Empty, isProgrammaticCall);

                // 黒い画面が出ていない時は、作り直して開く（残っている画面は閉じてから）
                if (FormBlack.Instance == null || FormBlack.Instance.IsDisposed || !FormBlack.Instance.Visible)
                {
                    // Runs only if the first call left no visible black screen; it is passed the
                    // current instance, which may be null or disposed.
                    btnExecFormBlack_Click_Func(this, EventArgs.Empty, FormBlack.Instance);
                }
            }
            catch (Exception)
            {
                Console.Beep();
            }
#pragma warning restore CS0618 // 型またはメンバーが旧型式です
        }

        // アイドル監視（CheckIntervalMs 毎）
        private void IdleCheckTimer_Tick(object sender, EventArgs e)
        {
            // The empty catch means a failure in one tick does not stop the timer; the next tick
            // simply tries again.
            try
            {
                // Runs before the pause checks, so sleep blocking is renewed even while the
                // display is off or the system is suspending.
                KeepSleepTimeBlock_UserFunc();

                DateTime now = DateTime.UtcNow;
                Point pos = Cursor.Position;
                // Movement is recorded before the early returns, so moving the mouse while the
                // display is off still restarts the idle count.
                bool moved = pos != _lastCursorPosition_UserFunc;
                if (moved)
                {
                    _lastCursorPosition_UserFunc = pos;
                    _lastCursorMoveUtc_UserFunc = now;
                }

                // ディスプレイ OFF 中・スリープ移行中は何もしない
                if (_displayPowerOffPauseActive || _isSuspending_UserFunc) return;

                // Falls back to the shared singleton when this form has no manager assigned.
                MonitorPanelManager mgr = MonitorPanelMgr ?? MonitorPanelManager.Instance;

                if (_isShowingScreensaver)
                {
                    var blacks = FormBlackScreen.VisibleBlackScreens_UserFunc();
                    // ダブルクリックなどで全部解除された
                    if (blacks.Length == 0)
                    {
                        EndScreensaverState_UserFunc(now);
                        return;
                    }

                    // マウスを動かしたら解除（続けて２回動いた時だけ。手を触れた程度の揺れでは解除しない）
                    if (moved && _dismissByAnyActivity && _allowMouseMoveDismiss && now >= FormBlackScreen.ActivityDismissBlockedUntilUtc)
                    {
                        // For example, a move on tick 1 gives a count of 1 and a move on tick 2
                        // gives 2, which dismisses the screens. A still tick between them resets
                        // the count to 0. A move blocked by the other conditions leaves the count
                        // unchanged.
                        _consecutiveActiveTicks++;
                        if (_consecutiveActiveTicks >= 2)
                        {
                            foreach (var f in blacks)
                            {
                                // Each monitor is dismissed separately, so one failure does not
                                // stop the rest.
                                try { mgr?.DismissBlack(f._monitorKey); } catch { }
                            }
                            EndScreensaverState_UserFunc(now);
                        }
                    }
                    else if (!moved)
                    {
                        _consecutiveActiveTicks = 0;
                    }
                    return;
                }

                // 「N 分間マウスを動かさなかったら、外部モニターにて、液晶保護画面をスクリーンセーバーとして起動」
                if (GlobalObject_002.Instance.SerializeVar.FormOption_cbUseFormBlackScreenAsScreensaver_Flag == false) return;
                if (FormBlackScreen.IsScreensaverStopped) return;
                if (mgr == null) return;

                // With only the primary screen attached, idle detection does nothing.
                Screen[] externals = Screen.AllScreens.Where(s => !s.Primary).ToArray();
                if (externals.Length == 0) return;

                // 未操作の時間は、最後にマウスが動いた時か、最後に解除した時から数える
                DateTime from = _lastCursorMoveUtc_UserFunc > _lastUserDismissUtc ? _lastCursorMoveUtc_UserFunc : _lastUserDismissUtc;
                if (now - from < IdleThreshold) return;

                foreach (Screen s in externals)
                {
                    // Failures for single monitors are skipped. The screensaver state below is set
                    // even if every ShowBlack call failed.
                    try { mgr.ShowBlack(MonitorKeyUtil.GetKey(s)); } catch { }
                }
                _isShowingScreensaver = true;
                _screensaverOrigin = ScreensaverOrigin.Idle;
                _allowMouseMoveDismiss = true;
                _consecutiveActiveTicks = 0;
            }
            catch
            {
            }
        }

        // スクリーンセーバーが解除された後の状態（ここから未操作の時間を数え直す）
        private void EndScreensaverState_UserFunc(DateTime now)
        {
            _isShowingScreensaver = false;
            _screensaverOrigin = ScreensaverOrigin.None;
            _allowMouseMoveDismiss = false;
            _consecutiveActiveTicks = 0;
            // Restarts the idle count from the dismissal, so the screens do not reopen on the very
            // next tick.
            _lastUserDismissUtc = now;
        }

        // オプションの「スクリーンセーバーをスタート」：保存した分数で、未操作の時間を今から数え直す
        internal void ResetScreensaverIdle_UserFunc()
        {
            // A value of 0 or less keeps the previous IdleThreshold, but the count is still
            // restarted below.
            int minutes = GlobalObject_002.Instance.SerializeVar.FormOption_numericUpDown_For_FormBlackScreen;
            if (minutes > 0)
            {
                IdleThreshold = TimeSpan.FromMinutes(minutes);
            }
            _lastUserDismissUtc = DateTime.UtcNow;
        }

        // スリープ禁止（cbSleepTime）：✔の間、numericUpDown_ForSleepTIme 時間だけスリープさせない
        private void KeepSleepTimeBlock_UserFunc()
        {
            if (cbSleepTime.Checked == false) return;

            if (Win32ApiExecutionState.IsSet == false)
            {
                // Only the first tick after checking the box sets the deadline. Changing the hours
                // while blocking is active does not move the deadline.
                Win32ApiExecutionState.Set(decimal.ToInt32(numericUpDown_ForSleepTIme.Value));
            }
            else if (Win32ApiExecutionState.IsExpired)
            {
                // 時間が過ぎたら✔を外す（CheckedChanged が解除して保存する）
                cbSleepTime.Checked = false;
            }
        }

        private void RegisterDisplayPowerNotification_UserFunc()
        {
            try
            {
                // Registers only once; later calls return while a handle is held.
                if (_displayPowerNotifyHandle != IntPtr.Zero) return;
                // Reading this.Handle creates the window handle if it does not exist yet.
                _displayPowerNotifyHandle = RegisterPowerSettingNotification(this.Handle, ref GUID_CONSOLE_DISPLAY_STATE, DEVICE_NOTIFY_WINDOW_HANDLE);
            }
            catch
            {
                _displayPowerNotifyHandle = IntPtr.Zero;
            }
        }

        private void UnregisterDisplayPowerNotification_UserFunc()
        {
            try
            {
                // Also drops any pending display-ON action, so it cannot fire after unregistering.
                CancelDisplayPowerOnDebounce_UserFunc();
                if (_displayPowerNotifyHandle != IntPtr.Zero)
                {
                    UnregisterPowerSettingNotification(_displayPowerNotifyHandle);
                }
            }
            catch { }
            // Cleared even when unregistering throws, so a later Register call can register again.
            _displayPowerNotifyHandle = IntPtr.Zero;
        }

        private void CancelDisplayPowerOnDebounce_UserFunc()
        {
            try
            {
                if (_displayPowerOnDebounceTimer_UserFunc != null)
                {
                    _displayPowerOnDebounceTimer_UserFunc.Stop();
                    _displayPowerOnDebounceTimer_UserFunc.Dispose();
                    _displayPowerOnDebounceTimer_UserFunc = null;
                }
            }
            catch { }
        }

        // GUID_CONSOLE_DISPLAY_STATE の値（0:OFF 1:ON 2:暗転）
        private void HandleDisplayPowerState_UserFunc(int state)
        {
            // The lock guards only the last-state and tick fields; the OFF and ON actions run
            // outside it.
            lock (_displayPowerLock_UserFunc)
            {
                // TickCount wraps around, and the unchecked subtraction still gives the right
                // elapsed time. Example: ON at 5000 and ON again at 6500 gives 1500, which is
                // under 2000, so it is ignored; at 7100 it is handled.
                int tick = Environment.TickCount;
                // State 2 (dimmed) is compared with the ON tick and is recorded as the last state,
                // but no branch below acts on it.
                int lastTick = (state == 0) ? _lastDisplayPowerOffTick_UserFunc : _lastDisplayPowerOnTick_UserFunc;
                // 同じ状態の通知が短い間に重なったら無視する
                if (state == _lastDisplayPowerState_UserFunc && lastTick != int.MinValue && unchecked(tick - lastTick) < DisplayPowerRepeatMs) return;
                _lastDisplayPowerState_UserFunc = state;
                if (state == 0) _lastDisplayPowerOffTick_UserFunc = tick;
                if (state == 1) _lastDisplayPowerOnTick_UserFunc = tick;
            }

            if (state == 0)
            {
                // Cancelling first means a quick OFF, ON, OFF sequence ends with only the OFF
                // action.
                CancelDisplayPowerOnDebounce_UserFunc();
                OnDisplayPowerOff_UserFunc();
            }
            else if (state == 1)
            {
                CancelDisplayPowerOnDebounce_UserFunc();
                // Each ON notification restarts a one-shot wait of 1 s. The timer disposes itself
                // on its first tick, so OnDisplayPowerOn_UserFunc runs once after the
                // notifications settle.
                _displayPowerOnDebounceTimer_UserFunc = new System.Windows.Forms.Timer();
                _displayPowerOnDebounceTimer_UserFunc.Interval = DisplayPowerOnDebounceMs;
                _displayPowerOnDebounceTimer_UserFunc.Tick += (s, ev) =>
                {
                    CancelDisplayPowerOnDebounce_UserFunc();
                    OnDisplayPowerOn_UserFunc();
                };
                _displayPowerOnDebounceTimer_UserFunc.Start();
            }
        }

        // Ctrl + L（クイック調整の明るさ設定を開く）
        private void OnCtrlLHotKey_UserFunc()
        {
            DateTime now = DateTime.Now;
            // The time is updated only when a press is accepted. A key repeating every 0.5 s is
            // accepted at 0 s and 1.0 s, and the repeats at 0.5 s and 1.5 s are ignored.
            if ((now - _lastCtrlLTime).TotalMilliseconds < CtrlLRepeatMs) return;
            _lastCtrlLTime = now;

            画面の明るさ設定_クイック調整_toolStripMenuItem_Click(this, EventArgs.Empty);
        }

        protected override void WndProc(ref Message m)
        {
            try
            {
                // Only hotkey id 1 is handled here.
                if (m.Msg == WM_HOTKEY && m.WParam.ToInt64() == 1)
                {
                    OnCtrlLHotKey_UserFunc();
                }
                else if (m.Msg == WM_POWERBROADCAST)
                {
                    int evt = (int)m.WParam.ToInt64();
                    if (evt == PBT_POWERSETTINGCHANGE && m.LParam != IntPtr.Zero)
                    {
                        // POWERBROADCAST_SETTING { GUID PowerSetting; DWORD DataLength; UCHAR Data[] }
                        byte[] guid = new byte[16];
                        // The first 16 bytes of POWERBROADCAST_SETTING are the setting GUID.
                        Marshal.Copy(m.LParam, guid, 0, 16);
                        if (new Guid(guid) == GUID_CONSOLE_DISPLAY_STATE)
                        {
                            // Offset 20 is the 16-byte GUID plus the 4-byte DataLength, so this
                            // reads the first DWORD of Data.
                            HandleDisplayPowerState_UserFunc(Marshal.ReadInt32(m.LParam, 20));
                        }
                    }
                    else if (evt == PBT_APMSUSPEND)
                    {
                        // スリープ直前：終了の処理を始める
                        HandlePowerModeChanged_OnMain_UserFunc(PowerModes.Suspend);
                    }
                }
            }
            catch
            {
            }

            // Called for every message, including handled ones and those whose handling threw, so
            // default processing always happens.
            base.WndProc(ref m);
        }
    }
}
