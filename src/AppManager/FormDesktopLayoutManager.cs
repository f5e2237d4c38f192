using System.Windows.Forms;

namespace AppLauncher_003
{
    // デスクトップアイコンの配置の保存と復元
    public partial class FormDesktopLayoutManager : Form
    {
        private readonly string _targetMonitorId;
        private readonly Screen _targetScreen;
        private readonly string _logFilePath;

        public FormDesktopLayoutManager(Form parent, string targetMonitorId, Screen targetScreen, string logFilePath)
        {
            _targetMonitorId = targetMonitorId;
            _targetScreen = targetScreen;
            _logFilePath = logFilePath;
        }
    }
}
