using System;

namespace AppManager
{
    // 音声ガイド・ダイアログのスイッチ
    public partial class FormMain
    {
        private void chkAllFormDisabledSpeak_CheckedChanged(object sender, EventArgs e) { }
        private void chkAllFormDisabledSpeak_Click(object sender, EventArgs e) { }
        private void chkDisabledWhiteDialog_Click(object sender, EventArgs e) { }
    }
}
