/*
 * A small player opens one audio file with NAudio, decoding it with MediaFoundationReader and
 * playing it through WasapiOut. stopButton_Click is the single teardown path. Open, play, a
 * playback error, the end of a track and closing the form all call it, and it disposes and nulls
 * the reader and output. Every 500 ms timer1 shows the position and notices when playback has
 * ended.
 */
using NAudio.Wave;
using System;
using System.IO;
using System.Windows.Forms;

namespace AppManager
{
    // ミニプレイヤー（音楽ファイルを一つ選んで再生・停止する）
    public partial class FormMusicPlayer : Form
    {
        /// <summary>
        /// The path is null until a file is chosen and is kept after stopping, so Play replays the
        /// same file.
        /// </summary>
        private string _filePath = null;

        // Windows 以外では作れない（Media Foundation と WASAPI が無い）
        private MediaFoundationReader _reader = null;

        /// <summary>
        /// The output and the reader are created together in playButton_Click and released together
        /// in stopButton_Click.
        /// </summary>
        private WasapiOut _output = null;

        public FormMusicPlayer()
        {
            InitializeComponent();

            // フォームのアイコンを変更する
            this.Icon = AppManager.Properties.Resources.APL_ICON_002;

            // 最大化禁止
            this.MaximizeBox = false;
            // FixedDialog stops the user from resizing the window.
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
        }

        private void openButton_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "音楽ファイル|*.mp3;*.wav;*.wma;*.m4a;*.aac|すべてのファイル|*.*";
                // Cancelling the dialog leaves the current file and any playback as they were.
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                // Playback is stopped before the path changes, so the old track does not keep
                // playing under the new file name.
                stopButton_Click(sender, e);
                _filePath = dialog.FileName;
                labelFile.Text = Path.GetFileName(_filePath);
            }
        }

        private void playButton_Click(object sender, EventArgs e)
        {
            // With no file chosen, Play opens the dialog first and returns if the user cancels it.
            if (_filePath == null)
            {
                openButton_Click(sender, e);
                if (_filePath == null) return;
            }
            // The old pair is disposed before a new pair is built, so each play starts from the
            // beginning.
            stopButton_Click(sender, e);
            try
            {
                // An unreadable file or unsupported format throws here or in Init, and the catch
                // block handles it.
                _reader = new MediaFoundationReader(_filePath);
                _output = new WasapiOut();
                _output.Init(_reader);
                _output.Play();
                // The timer starts only after Play succeeds.
                timer1.Start();
            }
            catch (Exception ex)
            {
                Console.WriteLine("再生できません: " + ex.Message);
                // Any objects already created are released. The label text set by the stop call is
                // then replaced.
                stopButton_Click(sender, e);
                labelTime.Text = "再生できません";
            }
        }

        public void stopButton_Click(object sender, EventArgs e)
        {
            // The timer is stopped first, so no tick reads objects while they are being disposed.
            timer1.Stop();
            try
            {
                _output?.Stop();
                _output?.Dispose();
                _reader?.Dispose();
            }
            catch (Exception ex)
            {
                Console.WriteLine("停止中にエラーが発生しました: " + ex.Message);
            }
            // Both fields are set to null even if Dispose threw, so the next play starts with a
            // fresh pair.
            _output = null;
            _reader = null;
            labelTime.Text = "停止";
        }

        // 再生位置を出す。曲の終わりまで来たら止める
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (_reader == null || _output == null) return;
            // When the output stops at the end of the file, the full teardown runs and the label
            // is reset to "停止".
            if (_output.PlaybackState == PlaybackState.Stopped)
            {
                stopButton_Click(sender, e);
                return;
            }
            // Example: at 75 s of 200 s the label shows "01:15 / 03:20". The mm format shows only
            // the minutes part, so 1:05:00 displays as "05:00".
            labelTime.Text = _reader.CurrentTime.ToString(@"mm\:ss") + " / " + _reader.TotalTime.ToString(@"mm\:ss");
        }

        private void FormMusicPlayer_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing the form releases the audio device and the file.
            stopButton_Click(sender, e);
        }
    }
}
