using System.Windows.Forms;

namespace AppManager
{
    // スリープ禁止（実行中は画面の周りに赤い枠）
    public partial class FormSleepBlocker : Form
    {
        public enum SleepBlockerStartKind_UserFunc { Manual }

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

        public bool IsRunning_UserFunc() { return false; }
        public void StopForManualSleep_UserFunc() { }
        public void RestartForManualSleep_UserFunc(SleepBlockerStartKind_UserFunc kind) { }
        public void StopSleepBlockerCore_UserFunc(bool restart, object reason) { }
        public static void CleanupSleepProhibitionForAppExit() { }
        public static void StartRedFrameKeepAlive_UserFunc() { }
        public static void StopRedFrameKeepAlive_UserFunc(bool hide) { }
    }
}
