/*
 * Shows the dialog that appears after the off-timer mutes the PC. The snooze button hides it and
 * asks the music form to unmute and restart the timer for the same time, while the close button
 * only hides it.
 */
using System;
using System.Windows.Forms;

namespace AppManager
{
    // 音楽オフタイマーのスヌーズ
    // オフタイマーで消音した時に出る。「もう一度」はミュートを解除して同じ時間でオフタイマーをやり直す
    public partial class Form_OFF_Music_Snooze : Form
    {
        private static Form_OFF_Music_Snooze _instance;
        public static Form_OFF_Music_Snooze Instance
        {
            get
            {
                // A disposed form is replaced with a new one, so callers always get a form they
                // can show.
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new Form_OFF_Music_Snooze();
                }
                return _instance;
            }
        }

        public Form_OFF_Music_Snooze()
        {
            InitializeComponent();

            // フォームのアイコンを変更する
            this.Icon = AppManager.Properties.Resources.APL_ICON_002;

            // 最大化禁止
            this.MaximizeBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
        }

        private void btnSnooze_Click(object sender, EventArgs e)
        {
            // Hiding rather than closing keeps the same instance alive for the next time the
            // countdown runs out.
            TopMost = false;
            Visible = false;
            Form_ON_OFF_Music.Instance.SnoozeOffTimer();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            TopMost = false;
            Visible = false;
        }
    }
}
