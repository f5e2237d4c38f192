/*
 * Modal dialog for choosing which of three quick-run steps to perform. The caller sets
 * RightClick_MenuFLG and boolSavePref before showing it and reads the bool fields after OK. Static
 * fields keep the saved choice across dialog instances until the process exits.
 */
using System;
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

        // 「この選択を次回も使う」に✓がある時の選択（アプリを終了するまで覚えておく）
        private static bool _keepPref;
        private static bool _prefBootUp = true;
        private static bool _prefExecFormBlack = true;
        private static bool _prefOffTimer = true;

        public ClickOption_QuickExec()
        {
            InitializeComponent();

            // フォームのアイコンを変更する
            this.Icon = AppManager.Properties.Resources.APL_ICON_002;
        }

        private void ClickOption_QuickExec_Load(object sender, EventArgs e)
        {
            // 右クリックメニューからの時は「ｸｲｯｸ実行で最後まで実行する」ので全てに✓
            if (RightClick_MenuFLG || !_keepPref)
            {
                // Either branch sets the three item boxes, and each change runs
                // chkItem_CheckedChanged, so chkALL ends up ticked only when all three are ticked.
                chkBootUp.Checked = true;
                chkExecFormBlack.Checked = true;
                chkOffTimer.Checked = true;
            }
            else
            {
                chkBootUp.Checked = _prefBootUp;
                chkExecFormBlack.Checked = _prefExecFormBlack;
                chkOffTimer.Checked = _prefOffTimer;
            }
            // The save box starts ticked when the caller asks for it or when a previous OK kept
            // the choice.
            chkSavePref.Checked = boolSavePref || _keepPref;
        }

        // 「全て実行」は３つの項目をまとめて✓する／外す
        private void chkALL_Click(object sender, EventArgs e)
        {
            // Click only fires on user action, so when chkItem_CheckedChanged sets chkALL.Checked
            // in code it does not come back here and overwrite the items.
            chkBootUp.Checked = chkALL.Checked;
            chkExecFormBlack.Checked = chkALL.Checked;
            chkOffTimer.Checked = chkALL.Checked;
        }

        private void chkItem_CheckedChanged(object sender, EventArgs e)
        {
            chkALL.Checked = chkBootUp.Checked && chkExecFormBlack.Checked && chkOffTimer.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            boolBootUp = chkBootUp.Checked;
            boolExecFormBlack = chkExecFormBlack.Checked;
            boolOffTimer = chkOffTimer.Checked;
            boolALL = chkALL.Checked;
            boolSavePref = chkSavePref.Checked;

            // Unticking the save box clears the kept state, so the next dialog opens with all
            // three ticked again even though the old values stay stored.
            _keepPref = boolSavePref;
            if (boolSavePref)
            {
                _prefBootUp = boolBootUp;
                _prefExecFormBlack = boolExecFormBlack;
                _prefOffTimer = boolOffTimer;
            }

            this.DialogResult = DialogResult.OK;
        }
    }
}
