using System.Windows.Forms;

namespace AppManager
{
    // 音声ガイドの設定パネル
    public partial class FormEnabledSpeak : Form
    {
        private static FormEnabledSpeak _instance;
        public static FormEnabledSpeak Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new FormEnabledSpeak();
                }
                return _instance;
            }
        }

        public void AdjustFormSize(int mode) { }
    }
}
