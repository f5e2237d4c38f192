using System;
using System.Windows.Forms;

namespace AppManager
{
    // ミニプレイヤー
    public partial class FormMusicPlayer : Form
    {
        public Timer timer1 = new Timer();

        public void stopButton_Click(object sender, EventArgs e)
        {
        }
    }
}
