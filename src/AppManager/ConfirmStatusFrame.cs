using System.Windows.Forms;

namespace AppManager
{
    // 短く表示して消えるステータスメッセージ
    public partial class ConfirmStatusFrame : Form
    {
        public void DoFade(string message, Form owner = null)
        {
        }
    }
}
