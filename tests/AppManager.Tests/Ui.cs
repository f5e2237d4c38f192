using System;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AppManager.Tests
{
    /// <summary>
    /// Runs all WinForms work on one UI thread with a message loop, as the program does, and
    /// answers modal dialogs from inside their own loop.
    /// </summary>
    public static class Ui
    {
        private static readonly SynchronizationContext Context;

        static Ui()
        {
            var ready = new ManualResetEventSlim();
            SynchronizationContext ctx = null;
            var thread = new Thread(() =>
            {
                Application.EnableVisualStyles();
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                ctx = SynchronizationContext.Current;
                ready.Set();
                Application.Run();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.Wait();
            Context = ctx;
        }

        public static void Run(Action action)
        {
            Exception error = null;
            Context.Send(_ =>
            {
                try { action(); }
                catch (Exception ex) { error = ex; }
            }, null);
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        public static T Run<T>(Func<T> func)
        {
            T result = default(T);
            Run(() => { result = func(); });
            return result;
        }

        /// <summary>
        /// Lets the UI thread handle its pending messages and timers for the given time.
        /// </summary>
        public static void Pump(int milliseconds)
        {
            Run(() =>
            {
                var end = DateTime.Now.AddMilliseconds(milliseconds);
                do { Application.DoEvents(); Thread.Sleep(10); } while (DateTime.Now < end);
            });
        }

        /// <summary>
        /// Arms an answer for the next form of type T that opens (for example a modal dialog):
        /// once it is visible, answer(form) runs on the UI thread inside the dialog's loop.
        /// </summary>
        public static void WhenShown<T>(Action<T> answer, Func<T, bool> match = null) where T : Form
        {
            Run(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (match == null || match(f)));
                    if (form == null) return;
                    timer.Stop();
                    timer.Dispose();
                    answer(form);
                };
                timer.Start();
            });
        }

        /// <summary>
        /// Answers the next message box (under Mono a form of its own, MessageBoxForm) from inside
        /// its loop; then runs first, for example to arm the answer of a following box.
        /// </summary>
        public static void AnswerMessageBox(DialogResult answer, Action then = null)
        {
            WhenShown<Form>(box =>
            {
                then?.Invoke();
                box.DialogResult = answer;
            }, f => f.GetType().Name == "MessageBoxForm");
        }
    }

    public static class Reflect
    {
        private const System.Reflection.BindingFlags Any =
            System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static |
            System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;

        /// <summary>A field of the program's own (a designer control, for example); a static one when target is a Type.</summary>
        public static T Field<T>(object target, string name)
        {
            var type = target as Type ?? target.GetType();
            return (T)type.GetField(name, Any).GetValue(target is Type ? null : target);
        }

        /// <summary>Calls a method of the program's own, such as an event handler or a control's On* event.</summary>
        public static object Call(object target, string name, params object[] args)
        {
            var method = target.GetType().GetMethods(Any)
                .First(m => m.Name == name && m.GetParameters().Length == args.Length);
            return method.Invoke(target, args);
        }
    }

    /// <summary>
    /// The program started as Program.Main starts it (the saved settings, then FormMain, which creates the floating panel),
    /// in a fresh working folder, so its Data folder is the test's own.
    /// </summary>
    public sealed class TestApp : IDisposable
    {
        public string Folder { get; }
        public string DataFolder => Path.Combine(Folder, "Data");
        public FormMain Main { get; private set; }

        public TestApp(Action<string> seedDataFolder = null)
        {
            Folder = Path.Combine(Path.GetTempPath(), "AppManagerTest_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataFolder);
            seedDataFolder?.Invoke(DataFolder);
            Start();
        }

        private void Start()
        {
            Directory.SetCurrentDirectory(Folder);
#pragma warning disable CS0618
            Main = Ui.Run(() =>
            {
                // The pointer rests away from the windows, not where an earlier test left it over the panel.
                Cursor.Position = new System.Drawing.Point(Screen.PrimaryScreen.Bounds.Right - 1, Screen.PrimaryScreen.Bounds.Bottom - 1);
                Program.ReadSystemData_Main();
                var main = new FormMain();
                main.Show();
                return main;
            });
#pragma warning restore CS0618
            Ui.Pump(200);
        }

        /// <summary>Closes every form and starts the program again in the same folder.</summary>
        public void Restart()
        {
            Dispose();
            Start();
        }

        public void Dispose()
        {
            Ui.Run(() =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    try { form.Dispose(); } catch { }
                }
            });
        }
    }
}
