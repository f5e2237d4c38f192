/*
 * Keeps the machine from sleeping while a red frame marks every screen. Start sets _running, calls
 * SetThreadExecutionState at once and then on every timerKeepAwake tick, and opens one
 * DesktopBorderOverlay per screen; StopSleepBlockerCore_UserFunc undoes all of this. One form
 * instance is shared through Instance, and the static keep-alive methods read its _running and
 * _overlays. A stop for manual sleep remembers whether the blocker was running, so
 * RestartForManualSleep_UserFunc can resume it after wake.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AppManager
{
    // スリープ禁止（実行中は画面の周りに赤い枠）
    public partial class FormSleepBlocker : Form
    {
        public enum SleepBlockerStartKind_UserFunc { Manual }

        /// <summary>
        /// Recreated on the next access once disposed, so callers always get a usable form but lose
        /// its earlier state.
        /// </summary>
        private static FormSleepBlocker _instance;
        public static FormSleepBlocker Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new FormSleepBlocker();
                }
                return _instance;
            }
        }

        [DllImport("kernel32.dll")]
        private static extern uint SetThreadExecutionState(uint esFlags);

        // ES_CONTINUOUS は付けない（その都度システムのアイドル時間を戻すだけ。FormMain のスリープ抑止の Reset と混ざらない）
        private const uint ES_SYSTEM_REQUIRED = 0x00000001;

        // 赤枠を他の画面（黒い画面など）の上に保つ間隔
        private const int RedFrameKeepAliveMs = 3000;
        /// <summary>
        /// Static and created on first start; it outlives instance replacement and is disposed only
        /// by CleanupSleepProhibitionForAppExit.
        /// </summary>
        private static System.Windows.Forms.Timer _redFrameKeepAliveTimer;

        private bool _running;
        // 手動スリープのために止めた（復帰したら再開する）
        private bool _stoppedForManualSleep;
        private readonly List<DesktopBorderOverlay> _overlays = new List<DesktopBorderOverlay>();

        public FormSleepBlocker()
        {
            InitializeComponent();
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            StartSleepBlocker_UserFunc();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            StopSleepBlockerCore_UserFunc(false, null);
        }

        // ×は隠すだけ（実行中ならそのまま続ける）
        private void FormSleepBlocker_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close by the user becomes a hide; closes for other reasons, such as
            // application exit or Windows shutdown, proceed normally.
            if (e.CloseReason != CloseReason.UserClosing) return;
            e.Cancel = true;
            this.Hide();
        }

        private void StartSleepBlocker_UserFunc()
        {
            _running = true;
            _stoppedForManualSleep = false;
            KeepAwake_UserFunc();
            timerKeepAwake.Start();

            // 画面ごとに赤い枠
            CloseOverlays_UserFunc();
            foreach (Screen s in Screen.AllScreens)
            {
                var overlay = new DesktopBorderOverlay(s);
                _overlays.Add(overlay);
                overlay.Show();
            }
            // Must follow setting _running and filling _overlays, because the keep-alive returns
            // early when not running and reshows only listed overlays.
            StartRedFrameKeepAlive_UserFunc();

            labelStatus.Text = "実行中（スリープしません）";
            btnStart.Enabled = false;
            btnStop.Enabled = true;
        }

        private void timerKeepAwake_Tick(object sender, EventArgs e)
        {
            KeepAwake_UserFunc();
        }

        private void KeepAwake_UserFunc()
        {
            // A failure of the native call is swallowed; the next tick tries again.
            try { SetThreadExecutionState(ES_SYSTEM_REQUIRED); } catch { }
        }

        private void CloseOverlays_UserFunc()
        {
            foreach (var overlay in _overlays)
            {
                try { overlay.Close(); } catch { }
            }
            _overlays.Clear();
        }

        public bool IsRunning_UserFunc()
        {
            return _running;
        }

        // 手動スリープ（ブロッカー停止 + 窓最小化）
        public void StopForManualSleep_UserFunc()
        {
            StopSleepBlockerCore_UserFunc(true, "手動スリープのため停止中");
        }

        // スリープからの復帰（手動スリープで止めた時だけ再開）
        public void RestartForManualSleep_UserFunc(SleepBlockerStartKind_UserFunc kind)
        {
            // Acts only when the last stop was a manual-sleep stop of a running blocker.
            if (!_stoppedForManualSleep) return;
            StartSleepBlocker_UserFunc();
        }

        // forManualSleep: 復帰後に再開するために覚えておき、窓を最小化する。statusText: null なら「停止中」
        public void StopSleepBlockerCore_UserFunc(bool forManualSleep, string statusText)
        {
            // Computed before _running is cleared: if the user had already stopped the blocker, a
            // later manual sleep leaves this false and waking does not restart it.
            _stoppedForManualSleep = forManualSleep && _running;
            _running = false;
            timerKeepAwake.Stop();
            // Passing true also hides the frames before they are closed below.
            StopRedFrameKeepAlive_UserFunc(true);
            CloseOverlays_UserFunc();

            labelStatus.Text = statusText ?? "停止中";
            btnStart.Enabled = true;
            btnStop.Enabled = false;
            if (forManualSleep && this.Visible)
            {
                this.WindowState = FormWindowState.Minimized;
            }
        }

        // アプリの終了時（まだ作られていなければ何もしない）
        public static void CleanupSleepProhibitionForAppExit()
        {
            // Uses _instance rather than Instance so exit never creates a form just to stop it.
            if (_instance != null && !_instance.IsDisposed)
            {
                _instance.StopSleepBlockerCore_UserFunc(false, null);
            }
            if (_redFrameKeepAliveTimer != null)
            {
                _redFrameKeepAliveTimer.Dispose();
                _redFrameKeepAliveTimer = null;
            }
        }

        // 赤枠を表示し直して、他の画面の上に保つ（実行中の時だけ）
        public static void StartRedFrameKeepAlive_UserFunc()
        {
            if (_instance == null || _instance.IsDisposed || !_instance._running) return;

            foreach (var overlay in _instance._overlays)
            {
                if (!overlay.IsDisposed && !overlay.Visible) overlay.Show();
            }

            // Created once so the Tick handler is attached only once; later calls just restart it,
            // and every 3000 ms it calls FormMain.BringDesktopBorderOverlayToFront.
            if (_redFrameKeepAliveTimer == null)
            {
                _redFrameKeepAliveTimer = new System.Windows.Forms.Timer();
                _redFrameKeepAliveTimer.Interval = RedFrameKeepAliveMs;
                _redFrameKeepAliveTimer.Tick += (s, e) => FormMain.BringDesktopBorderOverlayToFront();
            }
            _redFrameKeepAliveTimer.Start();
        }

        // hide: 赤枠も隠す（ディスプレイ OFF の間など）
        public static void StopRedFrameKeepAlive_UserFunc(bool hide)
        {
            if (_redFrameKeepAliveTimer != null) _redFrameKeepAliveTimer.Stop();

            // Without hide only the timer stops and the frames stay visible; the timer stops even
            // when no instance exists.
            if (!hide || _instance == null || _instance.IsDisposed) return;
            foreach (var overlay in _instance._overlays)
            {
                if (!overlay.IsDisposed) overlay.Hide();
            }
        }

        // 画面の周りの赤い枠（内側はくり抜いて、下の画面を操作できる）
        private sealed class DesktopBorderOverlay : Form
        {
            private const int FrameWidth = 6;

            public DesktopBorderOverlay(Screen screen)
            {
                this.Name = "DesktopBorderOverlay";
                this.FormBorderStyle = FormBorderStyle.None;
                this.ShowInTaskbar = false;
                this.StartPosition = FormStartPosition.Manual;
                this.TopMost = true;
                this.BackColor = Color.Red;
                this.Bounds = screen.Bounds;

                // The region is the full screen minus an inner rectangle inset by FrameWidth, e.g.
                // on a 1920x1080 screen a 1908x1068 hole at (6,6) leaves a 6-pixel red band that
                // alone receives clicks.
                var region = new Region(new Rectangle(0, 0, this.Width, this.Height));
                region.Exclude(new Rectangle(FrameWidth, FrameWidth, this.Width - FrameWidth * 2, this.Height - FrameWidth * 2));
                this.Region = region;
            }

            /// <summary>
            /// Showing or reshowing a frame never takes focus from the window the user is working
            /// in.
            /// </summary>
            protected override bool ShowWithoutActivation
            {
                get { return true; }
            }
        }
    }
}
