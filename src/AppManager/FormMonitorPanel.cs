using System.Windows.Forms;

namespace AppManager
{
    // モニターごとの操作パネル（MonitorPanelManager が管理）
    public partial class FormMonitorPanel : Form
    {
        public Screen TargetScreen { get; private set; }
        public string MonitorKey { get; private set; }
        public bool IsHiddenByX { get; private set; }

        public FormMonitorPanel(string monitorKey, Screen targetScreen)
        {
            MonitorKey = monitorKey;
            TargetScreen = targetScreen;
        }

        public void ForceNormalOpacity() { }
        public void ForceShowByBlackDismiss() { }
        public void AllowCloseOnce() { }
        public void ForceSendToBackByBlackScreen() { }
        public static void ForceShowAllExternalPanelsByStandby() { }
    }
}
