using System.Windows.Forms;

namespace AppManager
{
    // 設定ファイル（SystemData_N.xml）のコピー
    public partial class CopySystemDataFile : Form
    {
    }
}
