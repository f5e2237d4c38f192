/*
 * Four speech-guide flags in the shared SerializeVar, held by GlobalObject_002.Instance, are
 * driven by two check boxes on the main form. Each click handler sets some of the flags and writes
 * them to the system file. It then calls ShowSpeakSwitches_UserFunc, so both boxes are recomputed
 * from the stored flags rather than left as clicked. Because of this, clicking one box can change
 * the other.
 */
using System;

namespace AppManager
{
    // 音声ガイド・ダイアログのスイッチ（ランチャーモードの下のトグルボタン）
    // 確認表示のダイアログ（ConfirmStatusFrame）は、メイン画面の音声ガイドが OFF の時に、音声の代わりに出る。
    public partial class FormMain
    {
        // 「すべての音声ガイドを無効化する」を切り替えた時：再生中の音声ガイドを止める
        private void chkAllFormDisabledSpeak_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires when ShowSpeakSwitches_UserFunc sets Checked in code, and
            // playback is cancelled only when the box becomes checked.
            if (chkAllFormDisabledSpeak.Checked)
            {
                FormSpeakSetting.Instance.TemporarilyCancelPlayback();
            }
        }

        // 「すべての音声ガイドを無効化する」
        // ON: すべての音声ガイドを OFF にする（ダイアログが出る）、OFF: すべての音声ガイドを ON に戻す
        private void chkAllFormDisabledSpeak_Click(object sender, EventArgs e)
        {
            // The box means "all disabled", so speech is enabled when it is unchecked. Checked has
            // already toggled by the time Click runs.
            bool enabledSpeak = !chkAllFormDisabledSpeak.Checked;

            SerializeVar sv = GlobalObject_002.Instance.SerializeVar;
            sv.chkShort_FormMainEnabledSpeak = enabledSpeak;
            sv.chkLong_FormMainEnabledSpeak = enabledSpeak;
            sv.chkLong_FormBlackEnabledSpeak = enabledSpeak;
            sv.chkLong_ON_OFF_MusicEnabledSpeak = enabledSpeak;
            // The flags are saved before the boxes are refreshed, so what the boxes show always
            // matches the saved file.
            GlobalObject_002.Instance.Write_and_Backup_002(GlobalObject_002.SysFileName, true);

            ShowSpeakSwitches_UserFunc();
        }

        // 「すべてのダイアログを無効化する」
        // ON: メイン画面の音声ガイド（短い・長い）を ON にして、ダイアログの代わりに読み上げる、OFF: OFF に戻す（ダイアログが出る）
        private void chkDisabledWhiteDialog_Click(object sender, EventArgs e)
        {
            // Only the two main-screen flags change. Checking this box therefore unchecks the
            // all-disabled box, and unchecking it checks that box only if the black-screen and
            // music flags were already off.
            bool enabledSpeak = chkDisabledWhiteDialog.Checked;

            SerializeVar sv = GlobalObject_002.Instance.SerializeVar;
            sv.chkShort_FormMainEnabledSpeak = enabledSpeak;
            sv.chkLong_FormMainEnabledSpeak = enabledSpeak;
            GlobalObject_002.Instance.Write_and_Backup_002(GlobalObject_002.SysFileName, true);

            ShowSpeakSwitches_UserFunc();
        }

        // 保存した音声ガイドの設定を、二つのスイッチに表示する（起動時と、設定を変えた時）
        public void ShowSpeakSwitches_UserFunc()
        {
            SerializeVar sv = GlobalObject_002.Instance.SerializeVar;
            // Example: short true and the other three false leaves both boxes unchecked, because
            // every one of the four flags must be off here and both main-screen flags must be on
            // below.
            chkAllFormDisabledSpeak.Checked = !sv.chkShort_FormMainEnabledSpeak && !sv.chkLong_FormMainEnabledSpeak
                                              && !sv.chkLong_FormBlackEnabledSpeak && !sv.chkLong_ON_OFF_MusicEnabledSpeak;
            chkDisabledWhiteDialog.Checked = sv.chkShort_FormMainEnabledSpeak && sv.chkLong_FormMainEnabledSpeak;
        }
    }
}
