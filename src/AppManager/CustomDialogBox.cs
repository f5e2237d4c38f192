/*
 * Shows a topmost confirmation form whose caption and message come from the constructor, with the
 * target app's icon when info is given and an empty picture box when it is null.
 */
using System.Windows.Forms;

namespace AppManager
{
    // はい／いいえの確認ダイアログ
    public partial class CustomDialogBox : Form
    {
        public CustomDialogBox(ProcessInfo info, string message, string title)
        {
            InitializeComponent();

            // フォームのアイコンを変更する
            this.Icon = AppManager.Properties.Resources.APL_ICON_002;

            Text = title;
            lblMessage.Text = message;

            // 対象のアプリがある時は、そのアイコンを表示する（無い時は null で何も出ない）
            pictureBox_ICON.Image = info?.ICON_Image;

            // 他のアプリ（最前面にしたアプリなど）の後ろに隠れないように
            this.TopMost = true;
        }
    }
}
