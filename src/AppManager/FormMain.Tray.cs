using System;
using System.Windows.Forms;

namespace AppManager
{
    // タスクトレイのアイコンとメニュー
    public partial class FormMain
    {
        private NotifyIcon notifyIcon;

        private void NotifyIcon_MouseDown(object sender, MouseEventArgs e) { }
        private void NotifyIcon_MouseUp(object sender, MouseEventArgs e) { }
        private void NotifyIcon_MouseClick(object sender, MouseEventArgs e) { }

        private void toolStripMenuItem操作パネルを閉じる_Click(object sender, EventArgs e) { }
        private void toolStripMenu_Vectorの作者のページを開く_Click(object sender, EventArgs e) { }
        private void toolStripMenu_作者のWebページを開く_Click(object sender, EventArgs e) { }
    }
}
