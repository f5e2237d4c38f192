/*
 * Dialog that copies one of three numbered setting files in the Data folder over another after a
 * confirmation. The radio buttons' Tags carry the file number, so the chosen pair maps straight to
 * SystemData_N.xml names. The labels come from the shared SerializeVar setting names.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace AppManager
{
    // 設定ファイル（SystemData_N.xml）のコピー
    public partial class CopySystemDataFile : Form
    {
        public CopySystemDataFile()
        {
            InitializeComponent();

            // フォームのアイコンを変更する
            this.Icon = AppManager.Properties.Resources.APL_ICON_002;
        }

        private void CopySystemDataFile_Load(object sender, EventArgs e)
        {
            SerializeVar sv = GlobalObject_002.Instance.SerializeVar;
            // Both groups show the same labels, and the confirmation message reuses these texts.
            rbFrom1.Text = rbTo1.Text = "【１】" + sv.Setting_1_Name;
            rbFrom2.Text = rbTo2.Text = "【２】" + sv.Setting_2_Name;
            rbFrom3.Text = rbTo3.Text = "【３】" + sv.Setting_3_Name;

            // コピー元は今選んでいる設定、コピー先はその次の設定
            if (sv.Select_Setting_Num == "2") { rbFrom2.Checked = true; rbTo3.Checked = true; }
            else if (sv.Select_Setting_Num == "3") { rbFrom3.Checked = true; rbTo1.Checked = true; }
            else { rbFrom1.Checked = true; rbTo2.Checked = true; }
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            // Load checks one button in each group, so the final fallback stands for the third
            // choice.
            RadioButton rbFrom = rbFrom1.Checked ? rbFrom1 : rbFrom2.Checked ? rbFrom2 : rbFrom3;
            RadioButton rbTo = rbTo1.Checked ? rbTo1 : rbTo2.Checked ? rbTo2 : rbTo3;
            string fromNum = (string)rbFrom.Tag;
            string toNum = (string)rbTo.Tag;

            // Copying a file onto itself is refused before any file access.
            if (fromNum == toNum)
            {
                ConfirmStatusFrame frm = new ConfirmStatusFrame();
                frm.DoFade("コピー元とコピー先に 別の設定を選んでください", this);
                frm.Dispose();
                return;
            }

            string dataPath = AppTool.GetRootFolder() + "\\Data";
            string fromFile = dataPath + "\\SystemData_" + fromNum + ".xml";
            string toFile = dataPath + "\\SystemData_" + toNum + ".xml";
            // Only the source has to exist, because File.Copy with overwrite creates or replaces
            // the destination.
            if (!File.Exists(fromFile))
            {
                ConfirmStatusFrame frm = new ConfirmStatusFrame();
                frm.DoFade("コピー元の設定は まだ保存されていません", this);
                frm.Dispose();
                return;
            }

            string msg = rbFrom.Text + " の設定を\n" +
                         rbTo.Text + " に上書きしてコピーしますか？\n\n" +
                         "「いいえ」を押すと何もせずにこの処理を中断します\n";
            using (CustomDialogBox form = new CustomDialogBox(null, msg, "設定ファイルのコピー"))
            {
                // Anything other than Yes, including closing the box, ends here without copying.
                if (form.ShowDialog() != DialogResult.Yes)
                {
                    return;
                }
            }

            try
            {
                File.Copy(fromFile, toFile, true);

                ConfirmStatusFrame frm = new ConfirmStatusFrame();
                frm.DoFade("設定をコピーしました", this);
                frm.Dispose();
            }
            catch (Exception)
            {
                // A failed copy, for example to a locked or read-only destination, only beeps and
                // leaves the dialog open for another try.
                Console.Beep();
            }
        }
    }
}
