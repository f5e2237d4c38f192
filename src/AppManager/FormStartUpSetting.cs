/*
 * Registers or removes this application in the current user's Run key when the checkbox is
 * clicked, then saves the choice through GlobalObject_002 and shows a confirmation. The checkbox
 * starts from the saved setting, not from the registry.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace AppManager
{
    // Windows の起動時に起動する設定
    public partial class FormStartUpSetting : Form
    {
        // 現在のユーザーの「スタートアップ」（ログオン時に起動するアプリ）
        private const string RUN_KEY = @"Software\Microsoft\Windows\CurrentVersion\Run";

        public FormStartUpSetting()
        {
            InitializeComponent();

            // フォームのアイコンを変更する
            this.Icon = AppManager.Properties.Resources.APL_ICON_002;
        }

        private void FormStartUpSetting_Load(object sender, EventArgs e)
        {
            cbStartUp.Checked = GlobalObject_002.Instance.SerializeVar.cbStartUp_Checked;
        }

        // ✓を入れると登録、外すと登録を解除して、設定ファイルに保存する
        private void cbStartUp_Click(object sender, EventArgs e)
        {
            try
            {
                // CreateSubKey opens the key when it exists and creates it otherwise, so the first
                // registration needs no separate check.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RUN_KEY))
                {
                    if (cbStartUp.Checked)
                    {
                        // The path is quoted so that a folder with spaces still starts the right
                        // executable.
                        key.SetValue(Application.ProductName, "\"" + Application.ExecutablePath + "\"");
                    }
                    else
                    {
                        // Passing false makes removing an absent value a no-op instead of an
                        // error.
                        key.DeleteValue(Application.ProductName, false);
                    }
                }
                GlobalObject_002.Instance.SerializeVar.cbStartUp_Checked = cbStartUp.Checked;
                GlobalObject_002.Instance.Write_and_Backup_002(GlobalObject_002.SysFileName, true);

                ConfirmStatusFrame frm = new ConfirmStatusFrame();
                frm.DoFade(cbStartUp.Checked ? "スタートアップに登録しました" : "スタートアップの登録を解除しました", this);
                frm.Dispose();
            }
            catch (Exception)
            {
                Console.Beep();
                // On any failure the checkbox returns to the last saved value and no confirmation
                // is shown.
                cbStartUp.Checked = GlobalObject_002.Instance.SerializeVar.cbStartUp_Checked;
            }
        }
    }
}
