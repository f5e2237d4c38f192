using System.Windows.Forms;

namespace AppManager
{
    // 画面の明るさ（クイック調整）
    public partial class CustomTemp_Brightness : Form
    {
        private static CustomTemp_Brightness _instance;
        public static CustomTemp_Brightness Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new CustomTemp_Brightness();
                }
                return _instance;
            }
        }
    }
}
