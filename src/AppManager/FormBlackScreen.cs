using System;
using System.Linq;
using System.Windows.Forms;

namespace AppManager
{
    // モニターごとの黒い画面（外部モニターの焼き付き防止・スクリーンセーバー）
    public partial class FormBlackScreen : Form
    {
        public enum ClockSizePreset { Small, Medium, Large, None }

        public static bool TimeRefresh_FLG;

        public readonly string _monitorKey;
        public Screen AttachedScreen { get; private set; }

        public event Action<string> DismissRequested;

        public FormBlackScreen(string monitorKey)
        {
            _monitorKey = monitorKey;
        }

        public void ShowOnScreen(Screen screen)
        {
            AttachedScreen = screen;
        }

        public static void SetDefaultClockSizePreset(ClockSizePreset preset) { }
        public static void ApplyClockSizePresetToAllOpenForms(ClockSizePreset preset) { }
        public static void HideAllVisibleBlackScreens_NoRestorePanels_UserFunc(FormMain owner) { }
        public static void BeginSystemPowerTransitionHideOnly_UserFunc(FormMain owner, bool displayOff) { }
        public static void EndSystemPowerTransitionPause_UserFunc() { }
        public static void StopAllBlackScreensAndTimers_UserFunc(FormOption owner) { }
        public static void StopScreensaverKeepMonitorPanels_UserFunc(FormOption owner) { }
        public static void RestartVisibleBlackScreensForSleepBlocker_UserFunc(int delayMs) { }
        public static void ResumeAfterSleepBlockerStop_UserFunc() { }
        public static void Screensaver_ResetIdleFromStandbyButton(bool showPanels) { }
        public static void BringVisibleBlackScreensToFrontByScreens_UserFunc(Screen[] screens) { }

        public static bool IsAnyBlackScreenVisibleOnDevice(string deviceName)
        {
            return Application.OpenForms.OfType<FormBlackScreen>().Any(f =>
                !f.IsDisposed && f.Visible && f.AttachedScreen != null &&
                string.Equals(f.AttachedScreen.DeviceName, deviceName, StringComparison.OrdinalIgnoreCase));
        }
    }
}
