/*
 * Edits the off-timer settings of one ProcessInfo in a dialog: Load copies its fields into the
 * controls, OK writes them back into that same object, and Cancel closes without touching it.
 */
using System;
using System.Windows.Forms;

namespace AppManager
{
    // アプリごとのオフタイマー設定
    public partial class FormOffTimerSetting : Form
    {
        /// <summary>
        /// Shared with the caller, so btnOK_Click changes the caller's object in place.
        /// </summary>
        private readonly ProcessInfo _info;

        public FormOffTimerSetting(ProcessInfo info)
        {
            _info = info;
            InitializeComponent();

            // フォームのアイコンを変更する
            this.Icon = AppManager.Properties.Resources.APL_ICON_002;
        }

        private void FormOffTimerSetting_Load(object sender, EventArgs e)
        {
            lblName.Text = "プロセスネーム　【 " + _info.Name + " 】";
            chkEnableOffTimer.Checked = _info.EnableOffTimer;
            chkOffTimerTime.Checked = _info.EnableOffTimerTime;
            chkOffTimerTerm.Checked = _info.EnableOffTimerTerm;
            dateTimePicker_OffTime.Value = _info.OffTime;
        }

        // 「時刻設定」と「時間設定」はどちらか一方だけ
        private void chkOffTimerTime_Click(object sender, EventArgs e)
        {
            // Unchecking is not mirrored, so both modes may end up off, but a click here never
            // turns the other one on.
            if (chkOffTimerTime.Checked) chkOffTimerTerm.Checked = false;
        }

        private void chkOffTimerTerm_Click(object sender, EventArgs e)
        {
            if (chkOffTimerTerm.Checked) chkOffTimerTime.Checked = false;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            _info.EnableOffTimer = chkEnableOffTimer.Checked;
            _info.EnableOffTimerTime = chkOffTimerTime.Checked;
            _info.EnableOffTimerTerm = chkOffTimerTerm.Checked;
            // 時刻設定は終了する時刻、時間設定は実行からの経過時間（どちらも時:分だけを使う）
            DateTime t = dateTimePicker_OffTime.Value;
            // Keeps only hour and minute on today's date, e.g. a picker value of 23:45:30 on any
            // day becomes today at 23:45:00.
            _info.OffTime = DateTime.Today.AddHours(t.Hour).AddMinutes(t.Minute);

            this.DialogResult = DialogResult.OK;
        }
    }
}
