using System.Windows.Forms;

namespace AppManager
{
    // ライセンス購入のページ
    public partial class LicensePurchaseApp : Form
    {
        private static LicensePurchaseApp _instance;
        public static LicensePurchaseApp Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new LicensePurchaseApp();
                }
                return _instance;
            }
        }
    }
}
