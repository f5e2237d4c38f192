using System.Windows.Forms;

namespace AppManager
{
    // Windows の起動時に起動する設定
    public partial class FormStartUpSetting : Form
    {
    }
}
