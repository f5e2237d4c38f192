/*
 * Borderless, topmost status popup that shows a message modally and closes itself once its timer
 * has faded it out.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AppManager
{
    // 短く表示して消えるステータスメッセージ
    public partial class ConfirmStatusFrame : Form
    {
        private int _fadeCount;

        public ConfirmStatusFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// メッセージを表示して、約１秒でフェードアウトする（消えるまで戻らない）。
        /// owner があればその中央、無ければ画面の中央に出す。
        /// </summary>
        public void DoFade(string message, Form owner = null)
        {
            lblMessage.Text = message;

            // With no visible owner, the designer's centre-screen start position is kept.
            if (owner != null && owner.Visible)
            {
                StartPosition = FormStartPosition.Manual;
                Location = new Point(owner.Left + (owner.Width - Width) / 2, owner.Top + (owner.Height - Height) / 2);
            }

            Opacity = 1.0;
            _fadeCount = 0;
            timerFade.Start();
            ShowDialog();
        }

        // 0.4秒そのまま見せてから、0.6秒で消す
        private void timerFade_Tick(object sender, EventArgs e)
        {
            _fadeCount++;
            if (_fadeCount > 4)
            {
                // With a 100 ms interval, ticks 1–4 keep full opacity (0.4 s). Tick 5 gives 0.85,
                // tick 9 gives 0.25, and tick 10 closes the popup after about one second.
                Opacity = 1.0 - 0.15 * (_fadeCount - 4);
            }
            if (_fadeCount >= 10)
            {
                timerFade.Stop();
                Close();
            }
        }
    }
}
