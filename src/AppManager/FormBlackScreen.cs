/*
 * Covers one monitor with a borderless, topmost black form that shows a notice and an HH:mm clock.
 * A left double-click or Esc either raises DismissRequested or closes the form. A one-second timer
 * drives RefreshClock_UserFunc, which updates the time and on every 20th call recentres the notice
 * and clock, or moves them to a random spot when the burn-in option is on. Static members act on
 * all open instances through Application.OpenForms: they resize clocks, hide screens while the
 * display is off and show them again, stop the screensaver and reopen screens. ShowOnScreen must
 * run after construction to give the form its screen, bounds and a running timer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AppManager
{
    // モニターごとの黒い画面（外部モニターの焼き付き防止・スクリーンセーバー）
    public partial class FormBlackScreen : Form
    {
        /// <summary>
        /// None keeps the 24-point font but hides the clock, and layout then uses only the notice's
        /// size.
        /// </summary>
        public enum ClockSizePreset { Small, Medium, Large, None }

        // オプションの保存で立てる：次の時計の更新で、全部の黒い画面の大きさと位置を直す
        public static bool TimeRefresh_FLG;

        // 「スクリーンセーバーを終了」した（「スタート」するまで、アイドル監視では表示しない）
        internal static bool IsScreensaverStopped { get; private set; }
        // この時刻までは、マウスを動かしてもスクリーンセーバーを解除しない
        internal static DateTime ActivityDismissBlockedUntilUtc = DateTime.MinValue;

        // 焼き付き対策：注意文と時計を動かす間隔（秒）
        private const int BurnInMoveSeconds = 20;
        private static readonly Random _random = new Random();
        /// <summary>
        /// Null until SetDefaultClockSizePreset runs; once it is set, new forms take it instead of
        /// parsing the saved setting.
        /// </summary>
        private static ClockSizePreset? _defaultClockSizePreset;
        // ディスプレイ OFF の間だけ隠している黒い画面
        private static readonly List<FormBlackScreen> _hiddenForPowerTransition = new List<FormBlackScreen>();
        /// <summary>
        /// True from a display-off call until EndSystemPowerTransitionPause_UserFunc; while it is
        /// set, ResumeAfterSleepBlockerStop_UserFunc leaves the hidden screens hidden.
        /// </summary>
        private static bool _powerTransitionPaused;

        /// <summary>
        /// This key is passed to DismissRequested, and
        /// RestartVisibleBlackScreensForSleepBlocker_UserFunc reads it back to reopen the same
        /// monitor.
        /// </summary>
        public readonly string _monitorKey;
        /// <summary>
        /// Only ShowOnScreen sets this, so a form that has not been shown has null here and the
        /// device-name lookups below skip it.
        /// </summary>
        public Screen AttachedScreen { get; private set; }

        // 解除の要求（左ダブルクリック・Esc キー）。MonitorPanelManager が画面を閉じる
        public event Action<string> DismissRequested;

        private ClockSizePreset _clockSizePreset;
        private int _secondsSinceMove;

        public FormBlackScreen(string monitorKey)
        {
            InitializeComponent();
            _monitorKey = monitorKey;
            this.Tag = monitorKey;
            // Enum.TryParse fails on null or unknown text, so a missing setting gives Small.
            _clockSizePreset = _defaultClockSizePreset ?? ParseClockSizePreset_UserFunc(GlobalObject_002.Instance.SerializeVar.SetDefaultClockSizePreset);
        }

        public void ShowOnScreen(Screen screen)
        {
            AttachedScreen = screen;
            // StartPosition is Manual, so these bounds are kept when the form is shown.
            this.Bounds = screen.Bounds;
            // The font is applied before layout so the autosized clock has its final size when
            // RefreshClock_UserFunc places it.
            ApplyClockSizePreset_UserFunc(_clockSizePreset);
            this.Show();
            // This runs after Show so ClientSize already matches the monitor, and true places the
            // notice and clock at once instead of after 20 ticks.
            RefreshClock_UserFunc(true);
            timerClock.Start();
        }

        // 保存した文字列（"Small" など）から。分からない時は Small
        private static ClockSizePreset ParseClockSizePreset_UserFunc(string text)
        {
            ClockSizePreset preset;
            return Enum.TryParse(text, out preset) ? preset : ClockSizePreset.Small;
        }

        private void ApplyClockSizePreset_UserFunc(ClockSizePreset preset)
        {
            _clockSizePreset = preset;
            float size = 24F;
            if (preset == ClockSizePreset.Medium) size = 48F;
            if (preset == ClockSizePreset.Large) size = 96F;
            labelClock.Font = new Font("MS UI Gothic", size, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            labelClock.Visible = preset != ClockSizePreset.None;
        }

        // 時計を更新し、焼き付き対策が ON なら 20 秒毎に注意文と時計をランダムな位置へ動かす
        private void RefreshClock_UserFunc(bool moveNow)
        {
            labelClock.Text = DateTime.Now.ToString("HH:mm");
            // Forced calls count too and every move resets the counter, so the next timed move
            // comes 20 calls after the last move of any kind.
            _secondsSinceMove++;
            if (!moveNow && _secondsSinceMove < BurnInMoveSeconds) return;
            _secondsSinceMove = 0;

            // The block is as wide as the wider visible label, and as tall as both labels plus an
            // 8-pixel gap. Example: a 300x32 notice and a 90x33 clock on a 1920x1080 form give w
            // 300 and h 73, which centres them at x 810, y 503.
            int w = Math.Max(labelNotice.Width, labelClock.Visible ? labelClock.Width : 0);
            int h = labelNotice.Height + (labelClock.Visible ? labelClock.Height + 8 : 0);
            int x = (ClientSize.Width - w) / 2;
            int y = (ClientSize.Height - h) / 2;
            if (FormMain.cbImplement_Measures_to_Prevent_BurnIn_on_External_Displays)
            {
                // Math.Max keeps the upper bound at least 1, so a block wider than the form lands
                // at 0 instead of passing a negative bound to Random.Next. With 1920 and 300, x
                // falls between 0 and 1619.
                x = _random.Next(0, Math.Max(1, ClientSize.Width - w));
                y = _random.Next(0, Math.Max(1, ClientSize.Height - h));
            }
            labelNotice.Location = new Point(x, y);
            // The clock is placed under the notice even when hidden, so showing it again needs no
            // extra layout.
            labelClock.Location = new Point(x, y + labelNotice.Height + 8);
        }

        private void timerClock_Tick(object sender, EventArgs e)
        {
            // The flag is static, so the first form to tick after it is set clears it and re-lays
            // out every open form; that form then skips its own counted refresh this tick.
            if (TimeRefresh_FLG)
            {
                TimeRefresh_FLG = false;
                foreach (var f in Application.OpenForms.OfType<FormBlackScreen>().ToArray())
                {
                    if (!f.IsDisposed) f.RefreshClock_UserFunc(true);
                }
                return;
            }
            RefreshClock_UserFunc(false);
        }

        private void FormBlackScreen_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) RequestDismiss_UserFunc();
        }

        private void FormBlackScreen_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) RequestDismiss_UserFunc();
        }

        private void RequestDismiss_UserFunc()
        {
            // With no subscriber the form closes itself, so dismissal still works when nothing
            // listens.
            if (DismissRequested != null)
            {
                DismissRequested(_monitorKey);
            }
            else
            {
                this.Close();
            }
        }

        internal static FormBlackScreen[] VisibleBlackScreens_UserFunc()
        {
            // Hidden forms are left out, so screens hidden for a display-off pause are neither
            // counted nor touched by callers of this list.
            return Application.OpenForms.OfType<FormBlackScreen>().Where(f => !f.IsDisposed && f.Visible).ToArray();
        }

        public static void SetDefaultClockSizePreset(ClockSizePreset preset)
        {
            _defaultClockSizePreset = preset;
        }

        public static void ApplyClockSizePresetToAllOpenForms(ClockSizePreset preset)
        {
            foreach (var f in Application.OpenForms.OfType<FormBlackScreen>().ToArray())
            {
                if (f.IsDisposed) continue;
                f.ApplyClockSizePreset_UserFunc(preset);
                // The layout is forced at once because the new font changes the clock's size.
                f.RefreshClock_UserFunc(true);
            }
        }

        // スリープからの復帰：表示中の黒い画面を閉じる（パネルは戻さない）
        public static void HideAllVisibleBlackScreens_NoRestorePanels_UserFunc(FormMain owner)
        {
            foreach (var f in VisibleBlackScreens_UserFunc())
            {
                // Exceptions are swallowed per form so one failed Close does not leave the rest
                // open.
                try { f.Close(); } catch { }
            }
        }

        // ディスプレイ OFF（displayOff = true）：黒い画面とパネルを一時的に隠す。ON：元に戻す
        public static void BeginSystemPowerTransitionHideOnly_UserFunc(FormMain owner, bool displayOff)
        {
            if (!displayOff)
            {
                // Turning the display back on only ends the pause, and that end call does nothing
                // when no pause was begun.
                EndSystemPowerTransitionPause_UserFunc();
                return;
            }

            _powerTransitionPaused = true;
            // Prefers the owner's manager and falls back to the shared instance; either may be
            // null, and the ?. calls below allow for that.
            MonitorPanelManager mgr = (owner != null ? owner.MonitorPanelMgr : null) ?? MonitorPanelManager.Instance;
            try { mgr?.BeginPowerTransition_UserFunc(); } catch { }

            // Only visible screens are hidden and recorded, so a repeated display-off call does
            // not record the already hidden ones twice.
            foreach (var f in VisibleBlackScreens_UserFunc())
            {
                try
                {
                    f.Hide();
                    _hiddenForPowerTransition.Add(f);
                }
                catch { }
            }

            // 遷移中はパネルも隠れる
            try { mgr?.ApplyPanelVisibilityByBlackState_UserFunc(); } catch { }
        }

        public static void EndSystemPowerTransitionPause_UserFunc()
        {
            // Returns at once unless a pause is active, so an extra call neither reshows screens
            // nor calls EndPowerTransition_UserFunc again.
            if (!_powerTransitionPaused) return;
            _powerTransitionPaused = false;

            ShowBackHiddenBlackScreens_UserFunc();

            // 少し待ってからパネルを作り直す（MonitorPanelManager の settle タイマー）
            try { MonitorPanelManager.Instance?.EndPowerTransition_UserFunc(); } catch { }
        }

        private static void ShowBackHiddenBlackScreens_UserFunc()
        {
            // Screens closed during the pause are disposed and skipped, and the list is cleared
            // afterwards either way.
            foreach (var f in _hiddenForPowerTransition.ToArray())
            {
                try
                {
                    if (!f.IsDisposed) f.Show();
                }
                catch { }
            }
            _hiddenForPowerTransition.Clear();
        }

        // 「スクリーンセーバーを終了」（パネルも閉じる）
        public static void StopAllBlackScreensAndTimers_UserFunc(FormOption owner)
        {
            // This is set before anything closes, and idle monitoring stays off until
            // Screensaver_ResetIdleFromStandbyButton clears it.
            IsScreensaverStopped = true;
            MonitorPanelManager.CloseAllFormMonitorPanels_UserFunc(owner);
            foreach (var f in Application.OpenForms.OfType<FormBlackScreen>().ToArray())
            {
                // Close is called directly, so DismissRequested is not raised here.
                try { f.Close(); } catch { }
            }
        }

        // 「スクリーンセーバーを終了」（パネルは残す：黒い画面を解除すると、その画面のパネルが戻る）
        public static void StopScreensaverKeepMonitorPanels_UserFunc(FormOption owner)
        {
            IsScreensaverStopped = true;
            foreach (var f in Application.OpenForms.OfType<FormBlackScreen>().ToArray())
            {
                // Each form goes through RequestDismiss_UserFunc, so subscribers receive its
                // monitor key and forms without a subscriber close themselves.
                try { f.RequestDismiss_UserFunc(); } catch { }
            }
        }

        // 表示中の黒い画面を、今の設定で開き直す（delayMs の間はマウスを動かしても解除しない）
        public static void RestartVisibleBlackScreensForSleepBlocker_UserFunc(int delayMs)
        {
            // Example: delayMs 3000 blocks mouse dismissal until three seconds from now in UTC; it
            // is set before closing so the reopened screens already see it.
            ActivityDismissBlockedUntilUtc = DateTime.UtcNow.AddMilliseconds(delayMs);

            // Keys are collected before Close so the same monitors can be reopened through
            // ShowBlack.
            var keys = new List<string>();
            foreach (var f in VisibleBlackScreens_UserFunc())
            {
                keys.Add(f._monitorKey);
                try { f.Close(); } catch { }
            }

            MonitorPanelManager mgr = MonitorPanelManager.Instance;
            foreach (string key in keys)
            {
                try { mgr?.ShowBlack(key); } catch { }
            }

            // スリープ禁止の赤枠は、黒い画面の上に重ねる
            if (keys.Count > 0) FormMain.BringDesktopBorderOverlayToFront();
        }

        // スリープ禁止の停止・電源の遷移の後：隠していた黒い画面と、スリープ禁止の赤枠を戻す
        public static void ResumeAfterSleepBlockerStop_UserFunc()
        {
            // During a display-off pause the hidden screens stay hidden;
            // EndSystemPowerTransitionPause_UserFunc shows them later.
            if (!_powerTransitionPaused)
            {
                ShowBackHiddenBlackScreens_UserFunc();
            }
            FormSleepBlocker.StartRedFrameKeepAlive_UserFunc();
        }

        // 「スクリーンセーバーをスタート」：未操作の時間を数え直す（showPanels ならパネルも表示し直す）
        public static void Screensaver_ResetIdleFromStandbyButton(bool showPanels)
        {
            IsScreensaverStopped = false;
            if (FormMain.Instance != null && !FormMain.Instance.IsDisposed)
            {
                FormMain.Instance.ResetScreensaverIdle_UserFunc();
            }
            if (showPanels)
            {
                try { MonitorPanelManager.Instance?.ApplyPanelVisibilityByBlackState_UserFunc(); } catch { }
            }
        }

        public static void BringVisibleBlackScreensToFrontByScreens_UserFunc(Screen[] screens)
        {
            if (screens == null) return;
            foreach (Screen s in screens)
            {
                foreach (var f in VisibleBlackScreens_UserFunc())
                {
                    // Matches by device name ignoring case; forms without an AttachedScreen are
                    // skipped.
                    if (f.AttachedScreen == null || !string.Equals(f.AttachedScreen.DeviceName, s.DeviceName, StringComparison.OrdinalIgnoreCase)) continue;
                    try
                    {
                        // TopMost を一度外して付け直すと、Z 順の先頭へ入れ直される
                        f.TopMost = false;
                        f.TopMost = true;
                        f.BringToFront();
                    }
                    catch { }
                }
            }
        }

        public static bool IsAnyBlackScreenVisibleOnDevice(string deviceName)
        {
            // Only visible forms count, so a screen hidden for a display-off pause reports false.
            return VisibleBlackScreens_UserFunc().Any(f =>
                f.AttachedScreen != null &&
                string.Equals(f.AttachedScreen.DeviceName, deviceName, StringComparison.OrdinalIgnoreCase));
        }
    }
}
