using System.Windows.Forms;

namespace AppManager
{
    // 音楽オフタイマーのスヌーズ
    public partial class Form_OFF_Music_Snooze : Form
    {
        private static Form_OFF_Music_Snooze _instance;
        public static Form_OFF_Music_Snooze Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new Form_OFF_Music_Snooze();
                }
                return _instance;
            }
        }
    }
}
