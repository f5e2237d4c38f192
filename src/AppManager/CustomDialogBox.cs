using System.Windows.Forms;

namespace AppManager
{
    // はい／いいえの確認ダイアログ
    public partial class CustomDialogBox : Form
    {
        public CustomDialogBox(ProcessInfo info, string message, string title)
        {
            Text = title;
        }
    }
}
