using System;
using System.Windows.Forms;

namespace AppManager
{
    public enum ScreensaverOrigin { None, Manual, Idle }

    // 液晶保護・アイドル監視・電源の処理
    public partial class FormMain
    {
        // スリープ抑止（SetThreadExecutionState）
        public static class Win32ApiExecutionState
        {
            public static void Reset() { }
        }

        private int CheckIntervalMs = 1000;
        private int _lastMonitorCount = -1;
        private int _consecutiveActiveTicks;
        private int _resumeBrightnessRetryCount;
        private int ResumeBrightnessFirstDelayMs = 1500;
        private int ResumeBrightnessRetryDelayMs = 1000;
        public int BreakCounterFormBlackOpen;
        private System.Windows.Forms.Timer _resumeBrightnessTimer;
        private AppTool.DisplayChangeWatcher _displayWatcher;
        private ScreensaverOrigin _screensaverOrigin = ScreensaverOrigin.None;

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

        public void ShowScreensaverManually(bool fullScreen) { }

        private void IdleCheckTimer_Tick(object sender, EventArgs e) { }
        private void RegisterDisplayPowerNotification_UserFunc() { }
        private void UnregisterDisplayPowerNotification_UserFunc() { }
        private void CancelDisplayPowerOnDebounce_UserFunc() { }
    }
}
