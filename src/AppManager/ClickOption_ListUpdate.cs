using System.Windows.Forms;

namespace AppManager
{
    // リスト更新の前の選択
    public partial class ClickOption_ListUpdate : Form
    {
        public bool boolAdvancedSearch_FLG;
        public bool boolALL_Update = true;
        public bool boolZorder_Update = true;
        public bool boolPosition_Update = true;
    }
}
