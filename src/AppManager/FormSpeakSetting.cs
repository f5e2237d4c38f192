using System.Threading.Tasks;
using System.Windows.Forms;

namespace AppManager
{
    // 音声ガイドの読み上げ
    public partial class FormSpeakSetting : Form
    {
        private static FormSpeakSetting _instance;
        public static FormSpeakSetting Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new FormSpeakSetting();
                }
                return _instance;
            }
        }

        public Task SpeakMessageAsync(string message, bool cancelPlayback = false, Form owner = null)
        {
            return Task.CompletedTask;
        }

        public void TemporarilyCancelPlayback() { }
    }
}
