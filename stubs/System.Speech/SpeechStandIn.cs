// Stand-in for System.Speech (the Windows speech engine) under Mono on Linux, which has no
// System.Speech.dll. It is NOT a speech engine: it has only the System.Speech.Synthesis types and
// members that src/AppManager/FormSpeakSetting.cs calls, and "speaks" a prompt by writing its
// text to standard output as one line "Speak: <text>" (so a run can be checked), then completes
// it at once (SpeakCompleted is raised before SpeakAsync returns); nothing is ever left to cancel.
// AppManager.csproj copies it beside AppManager.exe only off Windows; .NET on Windows never sees it.
using System.ComponentModel;

namespace System.Speech.Synthesis
{
    public class Prompt
    {
        internal readonly string Text;

        public Prompt(string textToSpeak)
        {
            Text = textToSpeak;
        }
    }

    public class PromptEventArgs : AsyncCompletedEventArgs
    {
        internal PromptEventArgs(Prompt prompt) : base(null, false, null)
        {
            Prompt = prompt;
        }

        public Prompt Prompt { get; }
    }

    public class SpeakCompletedEventArgs : PromptEventArgs
    {
        internal SpeakCompletedEventArgs(Prompt prompt) : base(prompt)
        {
        }
    }

    public sealed class SpeechSynthesizer : IDisposable
    {
        public event EventHandler<SpeakCompletedEventArgs> SpeakCompleted;

        public void SetOutputToDefaultAudioDevice()
        {
        }

        public void SpeakAsync(Prompt prompt)
        {
            Console.WriteLine("Speak: " + prompt.Text);
            SpeakCompleted?.Invoke(this, new SpeakCompletedEventArgs(prompt));
        }

        public void SpeakAsyncCancel(Prompt prompt)
        {
        }

        public void SpeakAsyncCancelAll()
        {
        }

        public void Dispose()
        {
        }
    }
}
