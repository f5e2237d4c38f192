/*
 * Speaks guide messages through one shared SpeechSynthesizer on a form that is never shown. Each
 * SpeakMessageAsync call queues its own Prompt with a TaskCompletionSource in speakingPrompts, and
 * Synth_SpeakCompleted completes that source when the prompt finishes or is canceled, which ends
 * the await. Cancelling all playback or hiding the owner form therefore also completes the waiting
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Speech.Synthesis;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace AppManager
{
    // 音声ガイドの読み上げ（画面は表示しない。SpeechSynthesizer で読み上げる）
    public partial class FormSpeakSetting : Form
    {
        private static FormSpeakSetting _instance;
        public static FormSpeakSetting Instance
        {
            get
            {
                // A disposed instance is replaced, which also creates a new synthesizer.
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new FormSpeakSetting();
                }
                return _instance;
            }
        }

        // 音声エンジン（使えない環境では null のまま、何も読み上げない）
        private SpeechSynthesizer synth;

        // 読み上げ中・読み上げ待ちの文と、その読み上げの終了を知らせるタスク
        private readonly Dictionary<Prompt, TaskCompletionSource<bool>> speakingPrompts = new Dictionary<Prompt, TaskCompletionSource<bool>>();

        public FormSpeakSetting()
        {
            try
            {
                synth = new SpeechSynthesizer();
                synth.SetOutputToDefaultAudioDevice();
                synth.SpeakCompleted += Synth_SpeakCompleted;
            }
            catch (Exception ex)
            {
                Console.WriteLine("音声エンジンを使えません: " + ex.Message);
                // With synth null, the public methods return at once, so callers need no check for
                // a missing speech engine.
                synth = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && synth != null)
            {
                synth.Dispose();
                synth = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 音声ガイドを読み上げる。読み上げが終わる（止められる）と完了する。
        /// cancelPlayback が true の時は、再生中・再生待ちの音声ガイドを止めてから読み上げる（false の時は、その後に続けて読み上げる）。
        /// owner は読み上げる内容の画面：隠れている時は読み上げず、読み上げ中に隠れたり閉じたりしたら止める。
        /// </summary>
        public async Task SpeakMessageAsync(string message, bool cancelPlayback = false, Form owner = null)
        {
            if (synth == null)
            {
                return;
            }
            // When the owner is already hidden or disposed, nothing is spoken and the returned
            // task completes at once.
            if (owner != null && (owner.IsDisposed || !owner.Visible))
            {
                return;
            }

            var prompt = new Prompt(message);
            var done = new TaskCompletionSource<bool>();
            // Registered before SpeakAsync so the completion event never arrives for a prompt not
            // yet in the dictionary.
            speakingPrompts[prompt] = done;

            EventHandler ownerVisibleChanged = (s, e) =>
            {
                if (!owner.Visible)
                {
                    synth?.SpeakAsyncCancel(prompt);
                }
            };
            EventHandler ownerDisposed = (s, e) => synth?.SpeakAsyncCancel(prompt);
            if (owner != null)
            {
                owner.VisibleChanged += ownerVisibleChanged;
                owner.Disposed += ownerDisposed;
            }

            try
            {
                if (cancelPlayback)
                {
                    // Cancelling raises SpeakCompleted for the prompts already queued, so their
                    // pending calls finish instead of waiting forever.
                    synth.SpeakAsyncCancelAll();
                }
                synth.SpeakAsync(prompt);

                await done.Task;
            }
            catch (Exception ex)
            {
                Console.WriteLine("音声ガイドを読み上げられません: " + ex.Message);
            }
            finally
            {
                // Runs on completion and on failure alike, so neither the prompt entry nor the
                // owner event handlers outlive the call.
                speakingPrompts.Remove(prompt);
                if (owner != null)
                {
                    owner.VisibleChanged -= ownerVisibleChanged;
                    owner.Disposed -= ownerDisposed;
                }
            }
        }

        // 読み上げの終了（止めた時も）
        private void Synth_SpeakCompleted(object sender, SpeakCompletedEventArgs e)
        {
            if (speakingPrompts.TryGetValue(e.Prompt, out TaskCompletionSource<bool> done))
            {
                // True when spoken to the end, false when canceled; SpeakMessageAsync awaits only
                // the completion, not this value.
                done.TrySetResult(!e.Cancelled);
            }
        }

        // 再生中・再生待ちの音声ガイドを止める（音声ガイドの設定はそのまま）
        public void TemporarilyCancelPlayback()
        {
            if (synth == null)
            {
                return;
            }
            try
            {
                synth.SpeakAsyncCancelAll();
            }
            catch (Exception ex)
            {
                Console.WriteLine("音声ガイドを止められません: " + ex.Message);
            }
        }
    }
}
