/*
 * Checks the tray side of the program: the notify icon and its menu, the FormToTaskTray panel's
 * buttons, its drag and saved position, the purchase page, the close box and quitting. Clicks go
 * through PerformClick or through protected On... methods called by reflection, always inside
 * Ui.Run. Saved settings are checked by reading SystemData_Main.xml from the test's data folder as
 * text. Each check looks for the element that should hold the new value, so it depends on the
 * serialized element names.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AppManager.Tests
{
    // The tray icon and menu, the licence page, the exit and the floating panel.
    public class TrayTest
    {
        /// <summary>
        /// Clicks a button held in a private field of the given form.
        /// </summary>
        private static void Click(object owner, string button) => Reflect.Field<Button>(owner, button).PerformClick();

        /// <summary>
        /// Picks the first top-level menu item whose text matches exactly; First throws when none
        /// does, which fails the test. UpdateCheckTest uses it too.
        /// </summary>
        internal static void ClickMenu(ContextMenuStrip menu, string text) =>
            menu.Items.OfType<ToolStripMenuItem>().First(i => i.Text == text).PerformClick();

        private static string Saved(TestApp app) => File.ReadAllText(Path.Combine(app.DataFolder, "SystemData_Main.xml"));

        [Fact]
        public void ToTaskTray_ShowsTheIconWhoseClickAndMenuShowAndCloseThePanel()
        {
            using (var app = new TestApp())
            {
                // The panel instance is taken before the switch so the later checks look at the
                // same object.
                var panel = Ui.Run(() => FormToTaskTray.Instance);
                Ui.Run(() => Click(app.Main, "btnToTaskTray"));
                var icon = Ui.Run(() => Reflect.Field<NotifyIcon>(app.Main, "notifyIcon"));
                Assert.False(Ui.Run(() => app.Main.Visible));
                // Going to the tray hides the main window and shows the icon with its fixed
                // tooltip text.
                Assert.True(Ui.Run(() => icon.Visible && icon.Text == "液晶保護アプリ"));

                // The context menu item that closes the panel must hide it.
                Ui.Run(() => ClickMenu(icon.ContextMenuStrip, "操作パネルを閉じる"));
                Assert.False(Ui.Run(() => panel.Visible));

                // Calling NotifyIcon's protected OnMouseClick raises MouseClick as a real left
                // click would; the panel must come back visible and top-most.
                Ui.Run(() => Reflect.Call(icon, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                Assert.True(Ui.Run(() => panel.Visible && panel.TopMost));
            }
        }

        [Fact]
        public void ToTaskTrayAgain_KeepsOneClickHandlerOnTheIcon()
        {
            using (var app = new TestApp())
            {
                // Going to the tray, coming back and going again runs the tray setup twice; a
                // handler added on each run would be counted twice below.
                Ui.Run(() => Click(app.Main, "btnToTaskTray"));
                Ui.Run(() => Click(FormToTaskTray.Instance, "btnFromTaskTray"));
                Ui.Run(() => Click(app.Main, "btnToTaskTray"));
                int handlers = Ui.Run(() =>
                {
                    var icon = Reflect.Field<NotifyIcon>(app.Main, "notifyIcon");
                    // NotifyIcon keeps its handlers in Component's protected Events list. The
                    // MouseClick key is the private static field whose name contains MOUSECLICK in
                    // any case, found by search because the field's exact name is not public.
                    var events = (System.ComponentModel.EventHandlerList)typeof(System.ComponentModel.Component)
                        .GetProperty("Events", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(icon);
                    var key = typeof(NotifyIcon).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)
                        .First(f => f.Name.ToUpperInvariant().Contains("MOUSECLICK")).GetValue(null);
                    // The length of the invocation list is the number of handlers attached to
                    // MouseClick.
                    return events[key].GetInvocationList().Length;
                });
                Assert.Equal(1, handlers);
            }
        }

        [Fact]
        public void Purchase_OpensTheLicencePage()
        {
            using (var app = new TestApp())
            {
                Ui.Run(() => Click(app.Main, "btnPurchase"));
                // The purchase button must open the licence page and hide the main window.
                Assert.True(Ui.Run(() => LicensePurchaseApp.Instance.Visible && !app.Main.Visible));
            }
        }

        [Fact]
        public void PanelQuit_SavesTheSettingsAndExits()
        {
            using (var app = new TestApp())
            {
                int exitCalls = 0;
                Ui.Run(() =>
                {
                    // Application.Exit would end the tests' UI loop: this form records it and cancels it.
                    var guard = new Form();
                    // Counting the calls lets the test require that Exit is requested exactly
                    // once.
                    guard.FormClosing += (s, e) => { if (e.CloseReason == CloseReason.ApplicationExitCall) { exitCalls++; e.Cancel = true; } };
                    guard.Show();
                    // 123 is written only in memory, so it can appear in the file only if quitting
                    // saves the settings.
                    GlobalObject_002.Instance.SerializeVar.FormToTaskTray_Left = 123;
                });
                // Quitting asks for confirmation, so the Yes answer is queued before the click.
                Ui.AnswerMessageBox(DialogResult.Yes);
                Ui.Run(() => Click(FormToTaskTray.Instance, "btnAppQuit"));
                // The pump lets the quit finish its save and its Exit call before the asserts.
                Ui.Pump(200);
                Assert.Equal(1, exitCalls);
                Assert.Contains("<FormToTaskTray_Left>123</FormToTaskTray_Left>", Saved(app));
            }
        }

        [Fact]
        public void CloseBox_HidesTheMainWindowAndShowsThePanel()
        {
            using (var app = new TestApp())
            {
                var panel = Ui.Run(() => FormToTaskTray.Instance);
                // The panel is hidden first, so its being visible afterwards proves the close box
                // showed it; the main form must also stay undisposed and hidden, so closing only
                // hides it.
                Ui.Run(() => { panel.Visible = false; app.Main.Close(); });
                Assert.True(Ui.Run(() => !app.Main.IsDisposed && !app.Main.Visible && panel.Visible));
            }
        }

        [Fact]
        public void PanelMoveSetAndSave_SavesThePosition()
        {
            using (var app = new TestApp())
            {
                var panel = Ui.Run(() => FormToTaskTray.Instance);
                // btnMovable enters move mode, which shows labelMSG as the handle to drag.
                Ui.Run(() => Click(panel, "btnMovable"));
                Assert.True(Ui.Run(() => Reflect.Field<Label>(panel, "labelMSG").Visible));
                var label = Ui.Run(() => Reflect.Field<Label>(panel, "labelMSG"));
                var start = Ui.Run(() => panel.Location);
                Ui.Run(() =>
                {
                    // The drag on the label: press, move the cursor by (30, 20), release.
                    Cursor.Position = label.PointToScreen(new System.Drawing.Point(5, 5));
                    // The cursor is moved to match each event as well as being passed in the event
                    // args; the drag goes from (5,5) to (35,25), an offset of (30,20).
                    Reflect.Call(label, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                    Cursor.Position = label.PointToScreen(new System.Drawing.Point(35, 25));
                    Reflect.Call(label, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 35, 25, 0));
                    Reflect.Call(label, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 35, 25, 0));
                    // btnSetPosition leaves move mode, which shows btnMovable again.
                    Click(panel, "btnSetPosition");
                });
                // Worked example: a panel starting at (x, y) must end at (x + 30, y + 20).
                Assert.Equal(new System.Drawing.Point(start.X + 30, start.Y + 20), Ui.Run(() => panel.Location));
                Assert.True(Ui.Run(() => Reflect.Field<Button>(panel, "btnMovable").Visible));
                Ui.Run(() => Click(panel, "btnSavePrefData"));
                var saved = Saved(app);
                // The trailing "<" makes the whole number match, so a Left of 40 cannot pass
                // against a saved 400.
                Assert.Contains("<FormToTaskTray_Left>" + Ui.Run(() => panel.Left) + "<", saved);
                Assert.Contains("<FormToTaskTray_Top>" + Ui.Run(() => panel.Top) + "<", saved);
            }
        }

        [Fact]
        public void SavedPanelPosition_AppliesFromTheStart()
        {
            // The seeded file sets only the two position elements, which must be applied when the
            // panel is first created.
            using (var app = new TestApp(data => File.WriteAllText(Path.Combine(data, "SystemData_Main.xml"),
                "<SerializeVar><FormToTaskTray_Left>400</FormToTaskTray_Left><FormToTaskTray_Top>150</FormToTaskTray_Top></SerializeVar>")))
            {
                Assert.Equal(new System.Drawing.Point(400, 150), Ui.Run(() => FormToTaskTray.Instance.Location));
            }
        }

        [Fact]
        public void PanelOnOff_SavesThePreference()
        {
            using (var app = new TestApp())
            {
                var panel = Ui.Run(() => FormToTaskTray.Instance);
                Ui.Run(() => Click(panel, "btnOnOff"));
                // btnOnOff saves at once, without the save button, and flips both
                // FormToTaskTray_Visible and its own text.
                Assert.Contains("<FormToTaskTray_Visible>false<", Saved(app));
                Assert.True(Ui.Run(() => !panel.Visible && Reflect.Field<Button>(panel, "btnOnOff").Text == "当機能をON"));
                // The first click hid the panel, so it is shown again by hand before the second
                // click.
                Ui.Run(() => { panel.Visible = true; Click(panel, "btnOnOff"); });
                Assert.Contains("<FormToTaskTray_Visible>true<", Saved(app));
                Assert.True(Ui.Run(() => app.Main.FormToTaskTray_Visible));
            }
        }

        [Fact]
        public void PanelToTaskTrayAndLauncher_HideAndShowTheMainWindow()
        {
            using (var app = new TestApp())
            {
                var panel = Ui.Run(() => FormToTaskTray.Instance);
                // The panel's to-tray button hides the main window; its launcher button shows the
                // main window and hides the panel.
                Ui.Run(() => Click(panel, "btnToTaskTray"));
                Assert.False(Ui.Run(() => app.Main.Visible));
                Ui.Run(() => Click(panel, "btnFromTaskTray"));
                Assert.True(Ui.Run(() => app.Main.Visible && !panel.Visible));
            }
        }

        [Fact]
        public void PanelOption_ShowsTheOptions()
        {
            using (var app = new TestApp())
            {
                // A click on the panel's btnClose must show FormOption.
                Ui.Run(() => Click(FormToTaskTray.Instance, "btnClose"));
                Assert.True(Ui.Run(() => FormOption.Instance.Visible));
            }
        }

        [Fact]
        public void PanelTopMostAndHover_RaiseAndFadeThePanel()
        {
            using (var app = new TestApp())
            {
                var panel = Ui.Run(() => FormToTaskTray.Instance);
                // Top-most on gives opacity 1, and off gives 0.5; the button text switches between
                // the two labels each time.
                Ui.Run(() => panel.btnTopMost.PerformClick());
                Assert.True(Ui.Run(() => panel.TopMost && panel.Opacity == 1 && panel.btnTopMost.Text == "背面へ"));
                Ui.Run(() => panel.btnTopMost.PerformClick());
                Assert.True(Ui.Run(() => !panel.TopMost && panel.Opacity == 0.5 && panel.btnTopMost.Text == "最前面へ"));

                // The cursor is placed inside the panel before OnMouseEnter is raised; even when
                // not top-most, hovering must bring the opacity back to 1.
                Ui.Run(() => { Cursor.Position = panel.PointToScreen(new System.Drawing.Point(5, 5)); Reflect.Call(panel, "OnMouseEnter", EventArgs.Empty); });
                Assert.Equal(1, Ui.Run(() => panel.Opacity));
            }
        }
    }
}
