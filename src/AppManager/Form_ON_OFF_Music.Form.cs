using System.Windows.Forms;

namespace AppManager
{
    // ミュージック（消音・音量リミッター・オフタイマー）のフォーム本体
    public partial class Form_ON_OFF_Music
    {
        private static Form_ON_OFF_Music _instance;
        public static Form_ON_OFF_Music Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new Form_ON_OFF_Music();
                }
                return _instance;
            }
        }

        public Button btnOK = new Button();
        public bool StartFLG;

        public void CheckVolumeLimiterAndHighlight(bool highlight) { }

        public void StopMonitoringAndDispose() { }
    }
}
