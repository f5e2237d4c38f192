using System.Windows.Forms;

namespace AppManager
{
    // ワンタッチ実行の選択
    public partial class ClickOption_QuickExec : Form
    {
        public bool boolSavePref;
        public bool RightClick_MenuFLG;
        public bool boolALL;
        public bool boolBootUp;
        public bool boolExecFormBlack;
        public bool boolOffTimer;
    }
}
