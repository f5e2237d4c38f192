/*
 * Checks the voice guide switches and the FormEnabledSpeak panel. Console.Out is captured while UI
 * actions run, and the output is searched for lines starting with "Speak: ". Actions are driven
 * through protected On... methods and private fields reached by reflection. The second test saves
 * its settings in one TestApp and seeds the next one's data folder with the same file, so the
 * choice is checked across a restart.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace AppManager.Tests
{
    // 音声ガイド: the System.Speech stand-in prints "Speak: <text>" for each text.
    public class VoiceGuideTest
    {
        // A user's right-click on the control.
        private static void RightClick(Control control) =>
            Reflect.Call(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));

        /// <summary>
        /// Console.Out is swapped only for the action and restored in finally, so a failing
        /// assertion inside the action does not leave the output redirected.
        /// </summary>
        private static string Spoken(Action action)
        {
            var output = new StringWriter();
            TextWriter old = Console.Out;
            Console.SetOut(output);
            try { Ui.Run(action); }
            finally { Console.SetOut(old); }
            return output.ToString();
        }

        [Fact]
        public void Switches_TurnTheGuidesOnAndOff_AndRightClickOpensTheShortPanel()
        {
            using (var app = new TestApp())
            {
                // Escape on the main window and a click on the panel's launcher button are the two
                // steps whose spoken guides are collected.
                Action escAndLauncher = () =>
                {
                    Reflect.Call(app.Main, "OnKeyDown", new KeyEventArgs(Keys.Escape));
                    Reflect.Call(Reflect.Field<Button>(FormToTaskTray.Instance, "btnFromTaskTray"), "OnClick", EventArgs.Empty);
                };

                // 「すべてのダイアログを無効化する」: the main window's guides speak instead of dialogs
                string on = Spoken(() =>
                {
                    // OnClick is raised instead of setting Checked, so the check box toggles
                    // through its normal click path.
                    Reflect.Call(Reflect.Field<CheckBox>(app.Main, "chkDisabledWhiteDialog"), "OnClick", EventArgs.Empty);
                    escAndLauncher();
                });
                Assert.Contains("Speak: 音声ガイド【一時停止】", on);
                Assert.Contains("Speak: 灰色の背景のタブエリアにファイルを", on);

                // 「すべての音声ガイドを無効化する」
                string off = Spoken(() =>
                {
                    Reflect.Call(Reflect.Field<CheckBox>(app.Main, "chkAllFormDisabledSpeak"), "OnClick", EventArgs.Empty);
                    escAndLauncher();
                });
                // With every guide off, the same steps must print no Speak line at all.
                Assert.DoesNotContain("Speak:", off);

                Ui.Run(() =>
                {
                    // Turning all guides off also clears the dialog switch that was ticked above.
                    Assert.False(Reflect.Field<CheckBox>(app.Main, "chkDisabledWhiteDialog").Checked);
                    // A right-click on the main window opens the short panel, which shows the main
                    // window's option and hides the long FormBlack one.
                    RightClick(app.Main);
                    Assert.True(FormEnabledSpeak.Instance.Visible);
                    Assert.True(Reflect.Field<CheckBox>(FormEnabledSpeak.Instance, "chkShort_FormMainEnabledSpeak").Visible);
                    Assert.False(Reflect.Field<CheckBox>(FormEnabledSpeak.Instance, "chkLong_FormBlackEnabledSpeak").Visible);
                });
            }
        }

        [Fact]
        public void SettingsPanel_OpensFromTrayOptionAndPanel_AndItsChoiceSurvivesARestart()
        {
            string saved;
            using (var app = new TestApp())
            {
                Ui.Run(() =>
                {
                    // Each way in starts from a hidden panel, so its being visible afterwards
                    // proves that way opened it, and it must open in full form with the FormBlack
                    // option shown.
                    Action<Action> opens = open =>
                    {
                        FormEnabledSpeak.Instance.Visible = false;
                        open();
                        Assert.True(FormEnabledSpeak.Instance.Visible);
                        Assert.True(Reflect.Field<CheckBox>(FormEnabledSpeak.Instance, "chkLong_FormBlackEnabledSpeak").Visible);
                    };
                    opens(() => Reflect.Field<ToolStripMenuItem>(app.Main, "toolStrip音声ガイドを設定MenuItem_002").PerformClick());
                    opens(() => Reflect.Call(Reflect.Field<Button>(FormOption.Instance, "btnOpenFormEnabledSpeak"), "OnClick", EventArgs.Empty));
                    opens(() => RightClick(Reflect.Field<Button>(FormToTaskTray.Instance, "btnFromTaskTray")));
                    FormOption.Instance.Dispose();

                    // The FormBlack guide is toggled last, so the file read next holds this
                    // choice.
                    Reflect.Call(Reflect.Field<CheckBox>(FormEnabledSpeak.Instance, "chkLong_FormBlackEnabledSpeak"), "OnClick", EventArgs.Empty);
                });
                saved = File.ReadAllText(Path.Combine(app.DataFolder, "SystemData_Main.xml"));
            }

            // The second run starts from the file saved by the first, so the choice must come back
            // from disk.
            using (var app = new TestApp(data => File.WriteAllText(Path.Combine(data, "SystemData_Main.xml"), saved)))
            {
                string spoken = Spoken(() =>
                {
#pragma warning disable CS0612
                    // The black screen is started directly; CS0612 is silenced because the method
                    // is marked obsolete.
                    app.Main.btnExecFormBlack_Click(null, EventArgs.Empty, false);
#pragma warning restore CS0612
                });
                Assert.Contains("Speak: 液晶保護機能（黒い画面）を解除するには", spoken);
            }
        }
    }
}
