/*
 * Shows one shared panel of four voice-guide check boxes. Callers take it from Instance, set
 * Location to the cursor, then call AdjustFormSize, which loads the saved flags, hides rows in the
 * short mode, resizes, keeps the form on screen and shows it topmost. Each CheckedChanged handler
 * copies its box into the shared SerializeVar and then calls SaveSpeakSetting_UserFunc, which
 * writes the settings file and refreshes the main form's switches.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AppManager
{
    // 音声ガイドの設定パネル（カーソルの位置に開く）
    public partial class FormEnabledSpeak : Form
    {
        private static FormEnabledSpeak _instance;
        public static FormEnabledSpeak Instance
        {
            get
            {
                // A form closed with its title-bar close box is disposed, so a fresh one is built
                // then; the close button only hides it and keeps this instance.
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new FormEnabledSpeak();
                }
                return _instance;
            }
        }

        public FormEnabledSpeak()
        {
            InitializeComponent();

            // フォームのアイコンを変更する
            this.Icon = AppManager.Properties.Resources.APL_ICON_002;
        }

        /// <summary>
        /// 保存した設定を表示して、呼び出し側が Location に入れた位置（カーソルの位置）に最前面で開く。
        /// mode 1: メイン画面の音声ガイドだけの短いパネル（メイン画面の右クリック・「音声ガイド」のチェック）
        /// それ以外（99）: すべての音声ガイドのパネル（タスクトレイ・オプション・操作パネルの右クリック）
        /// </summary>
        public void AdjustFormSize(int mode)
        {
            // Setting Checked to a value that differs from the box's current one raises
            // CheckedChanged, which writes the same value back and saves the file again.
            SerializeVar sv = GlobalObject_002.Instance.SerializeVar;
            chkShort_FormMainEnabledSpeak.Checked = sv.chkShort_FormMainEnabledSpeak;
            chkLong_FormMainEnabledSpeak.Checked = sv.chkLong_FormMainEnabledSpeak;
            chkLong_FormBlackEnabledSpeak.Checked = sv.chkLong_FormBlackEnabledSpeak;
            chkLong_ON_OFF_MusicEnabledSpeak.Checked = sv.chkLong_ON_OFF_MusicEnabledSpeak;

            // 短いパネルでは、メイン画面の行より下を隠してフォームを縮める
            bool fullForm = mode != 1;
            chkLong_FormBlackEnabledSpeak.Visible = fullForm;
            chkLong_ON_OFF_MusicEnabledSpeak.Visible = fullForm;
            // The close button sits 12 px below the last visible row. Full panel: the row ends at
            // 122, so the button spans 134 to 164 and the client height is 176. Short panel: the
            // row ends at 62, so the button starts at 74 and the height is 116.
            Control lastRow = fullForm ? chkLong_ON_OFF_MusicEnabledSpeak : chkLong_FormMainEnabledSpeak;
            btnClose.Top = lastRow.Bottom + 12;
            this.ClientSize = new Size(this.ClientSize.Width, btnClose.Bottom + 12);

            // カーソルのある画面からはみ出さないようにする
            Rectangle area = Screen.FromPoint(this.Location).WorkingArea;
            // Clamps each axis into the working area. For example, with Right 1920, width 380 and
            // Left 1800, Min gives 1540, so the right edge stays at 1920.
            this.Location = new Point(Math.Max(area.Left, Math.Min(this.Left, area.Right - this.Width)),
                                      Math.Max(area.Top, Math.Min(this.Top, area.Bottom - this.Height)));

            // 最前面で表示する
            this.TopMost = true;
            this.Visible = true;
            this.Activate();
        }

        private void chkShort_FormMainEnabledSpeak_CheckedChanged(object sender, EventArgs e)
        {
            GlobalObject_002.Instance.SerializeVar.chkShort_FormMainEnabledSpeak = chkShort_FormMainEnabledSpeak.Checked;
            SaveSpeakSetting_UserFunc();
        }

        private void chkLong_FormMainEnabledSpeak_CheckedChanged(object sender, EventArgs e)
        {
            GlobalObject_002.Instance.SerializeVar.chkLong_FormMainEnabledSpeak = chkLong_FormMainEnabledSpeak.Checked;
            SaveSpeakSetting_UserFunc();
        }

        private void chkLong_FormBlackEnabledSpeak_CheckedChanged(object sender, EventArgs e)
        {
            GlobalObject_002.Instance.SerializeVar.chkLong_FormBlackEnabledSpeak = chkLong_FormBlackEnabledSpeak.Checked;
            SaveSpeakSetting_UserFunc();
        }

        private void chkLong_ON_OFF_MusicEnabledSpeak_CheckedChanged(object sender, EventArgs e)
        {
            GlobalObject_002.Instance.SerializeVar.chkLong_ON_OFF_MusicEnabledSpeak = chkLong_ON_OFF_MusicEnabledSpeak.Checked;
            SaveSpeakSetting_UserFunc();
        }

        // SystemData_Main.xml に保存して、メイン画面のスイッチにも反映する
        private void SaveSpeakSetting_UserFunc()
        {
            GlobalObject_002.Instance.Write_and_Backup_002(GlobalObject_002.SysFileName, true);

            // The main form may not exist or may already be closed; only then is the refresh
            // skipped.
            if (FormMain.Instance != null && !FormMain.Instance.IsDisposed)
            {
                FormMain.Instance.ShowSpeakSwitches_UserFunc();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Visible = false;
        }
    }
}
