/*
 * Modal dialog that asks which parts of the list to refresh from the running apps and whether to
 * use the wider search. The caller reads the public flags after ShowDialog returns OK.
 */
using System;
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

        public ClickOption_ListUpdate()
        {
            InitializeComponent();

            // フォームのアイコンを変更する
            this.Icon = AppManager.Properties.Resources.APL_ICON_002;
        }

        private void ClickOption_ListUpdate_Load(object sender, EventArgs e)
        {
            // 呼び出し元（FormMain の「より多くのアプリを検出する」）の値を表示する
            cbAdvancedSearch.Checked = boolAdvancedSearch_FLG;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // 全て ＝ 重なり順と位置・サイズの両方
            boolALL_Update = rbALL_Update.Checked;
            // Each flag answers its own question. Choosing All sets both Zorder and Position true,
            // while choosing "position only" gives Zorder false and Position true.
            boolZorder_Update = rbALL_Update.Checked || rbZorder_Update.Checked;
            boolPosition_Update = rbALL_Update.Checked || rbPosition_Update.Checked;
            boolAdvancedSearch_FLG = cbAdvancedSearch.Checked;

            this.DialogResult = DialogResult.OK;
        }
    }
}
