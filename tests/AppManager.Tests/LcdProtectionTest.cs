/*
 * Shows FormBlack from the main window's buttons and from the floating panel, then checks its
 * bounds, its topmost flag and which window each release brings back. The off-timer test starts
 * the timer and waits until the due entry reaches a set kept by FormBlack.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AppManager;
using Xunit;

namespace AppManager.Tests
{
    // The black screen, its release, and the off-timer's countdown.
    public class LcdProtectionTest
    {
        [Fact]
        public void BlackScreenCoversTheScreenAndReleasesOnEscOrDoubleClick()
        {
            using (var app = new TestApp())
            {
                // btnExec covers the primary screen's working area. Esc hides the black form and
                // shows the main window again.
                Ui.Run(() => Reflect.Field<Button>(app.Main, "btnExec").PerformClick());
                Ui.Run(() =>
                {
                    var black = FormBlack.Instance;
                    Assert.True(black.Visible);
                    Assert.Equal(Screen.PrimaryScreen.WorkingArea, black.Bounds);
                    Reflect.Call(black, "FormBlack_KeyDown", black, new KeyEventArgs(Keys.Escape));
                    Assert.False(black.Visible);
                    Assert.True(app.Main.Visible);
                });

                // The floating panel's 液晶保護; a left double-click releases and keeps the app away.
                Ui.Run(() => Reflect.Field<Button>(FormToTaskTray.Instance, "btnExecFormBlack").PerformClick());
                Ui.Run(() =>
                {
                    var black = FormBlack.Instance;
                    Assert.True(black.Visible);
                    Reflect.Call(black, "FormBlack_MouseDoubleClick", black, new MouseEventArgs(MouseButtons.Left, 2, 10, 10, 0));
                    Assert.False(black.Visible);
                    // Unlike Esc, the double-click leaves the main window hidden.
                    Assert.False(app.Main.Visible);
                });
            }
        }

        [Fact]
        public void HideTaskBarRunCoversTheWholeScreenOnTop()
        {
            using (var app = new TestApp())
            {
                // With the taskbar hidden, the form takes the full screen Bounds, not the working
                // area, and stays topmost.
                Ui.Run(() => Reflect.Field<Button>(app.Main, "btnHide_TaskBar").PerformClick());
                Ui.Run(() =>
                {
                    var black = FormBlack.Instance;
                    Assert.True(black.Visible);
                    Assert.True(black.TopMost);
                    Assert.Equal(Screen.PrimaryScreen.Bounds, black.Bounds);
                });
            }
        }

        [Fact]
        public void OffTimerClosesAnEntryOnceItsTermHasPassedAndNotBefore()
        {
            using (var app = new TestApp())
            {
                Ui.Run(() =>
                {
                    var list = GlobalObject.Instance.SystemData.Parameter.ProcessInfoList;
                    // The shared list is cleared so that only the two test entries take part.
                    list.Clear();
                    // A term of 0:00 is due at once; a time two hours on is not.
                    list.Add(new ProcessInfo { Name = "appmgr_test_term", Enable = true, EnableOffTimer = true, EnableOffTimerTerm = true, OffTime = DateTime.Today });
                    list.Add(new ProcessInfo { Name = "appmgr_test_later", Enable = true, EnableOffTimer = true, EnableOffTimerTime = true, OffTime = DateTime.Now.AddHours(2) });
                });
                // Answers Yes in advance to the message box that starting the timer shows.
                Ui.AnswerMessageBox(DialogResult.Yes);
#pragma warning disable CS0618
                // The handler is marked obsolete, so warning CS0618 is silenced around this direct
                // call.
                Ui.Run(() => app.Main.btnStartTimer_Click(null, EventArgs.Empty));
#pragma warning restore CS0618
                // The field is looked up on typeof(FormBlack), so the set is static and outlives
                // the form. The loop waits up to 200 pumps of 50 ms for the due entry.
                var handedOn = Reflect.Field<HashSet<ProcessInfo>>(typeof(FormBlack), "_offTimerClosedEntries");
                for (int i = 0; i < 200 && !Ui.Run(() => handedOn.Any(p => p.Name == "appmgr_test_term")); i++) Ui.Pump(50);

                Ui.Run(() =>
                {
                    Assert.True(FormBlack.Instance.Visible);
                    // Only the entry whose term has passed is handed on; the one two hours ahead
                    // is not. The black screen is up, and the global off-timer flag is set.
                    Assert.Equal(new[] { "appmgr_test_term" }, handedOn.Select(p => p.Name).ToArray());
                    Assert.True(GlobalObject_002.Instance.SerializeVar.gBoolOffTimer);
                });
            }
        }
    }
}
