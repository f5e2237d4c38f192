using System.Windows.Forms;

namespace AppManager
{
    // アプリごとのオフタイマー設定
    public partial class FormOffTimerSetting : Form
    {
        private readonly ProcessInfo _info;

        public FormOffTimerSetting(ProcessInfo info)
        {
            _info = info;
        }
    }
}
