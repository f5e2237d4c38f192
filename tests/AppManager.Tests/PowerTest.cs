/*
 * Drives FormMain and the option forms through the paths Windows and the user would use, and
 * checks display power, the hotkey, sleep blocking, monitor panels and saved options. Those paths
 * are WndProc messages, button clicks, and private fields reached by reflection. Each test builds
 * its own TestApp in a using block, so the program and its data folder exist only for that test.
 * UI work always goes through Ui.Run. Waits are polling loops of up to 200 Ui.Pump(50) calls that
 * stop as soon as the expected state appears.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AppManager;
using Xunit;

namespace AppManager.Tests
{
    // Sleep, hotkey, display power, monitor panels and the options.
    public class PowerTest
    {
        /// <summary>
        /// Calls FormMain's protected WndProc by reflection with a message built for the form's own
        /// handle, so the form handles it as if Windows had sent it; reading main.Handle creates
        /// the handle if the form has none yet.
        /// </summary>
        private static void SendMessage(FormMain main, int msg, IntPtr wParam, IntPtr lParam)
        {
            Reflect.Call(main, "WndProc", Message.Create(main.Handle, msg, wParam, lParam));
        }

        // WM_POWERBROADCAST / PBT_POWERSETTINGCHANGE for GUID_CONSOLE_DISPLAY_STATE
        private static void SendDisplayState(FormMain main, int state)
        {
            // The 24 bytes hold a POWERBROADCAST_SETTING: the 16-byte setting GUID at offset 0,
            // the 4-byte data length at 16 and the 4-byte state value at 20.
            IntPtr p = Marshal.AllocHGlobal(24);
            try
            {
                Marshal.Copy(new Guid("6FE69556-704A-47A0-8F24-C28D936FDA47").ToByteArray(), 0, p, 16);
                // The data length is 4 because the payload is a single Int32 state.
                Marshal.WriteInt32(p, 16, 4);
                Marshal.WriteInt32(p, 20, state);
                // WndProc runs synchronously, so the buffer is still allocated while the form
                // reads lParam; it is freed only after the call returns.
                SendMessage(main, 0x0218, (IntPtr)0x8013, p);
            }
            finally
            {
                Marshal.FreeHGlobal(p);
            }
        }

        [Fact]
        public void DisplayOffHidesTheBlackScreenAndDisplayOnBringsItBack()
        {
            using (var app = new TestApp())
            {
                // The black screen is started first so that the display-off message has a shown
                // FormBlack to act on.
                Ui.Run(() => Reflect.Field<Button>(app.Main, "btnExec").PerformClick());
                Ui.Run(() => SendDisplayState(app.Main, 0));
                // The opacity is asserted straight after the message, so the display-off handling
                // must set it within the WndProc call.
                Ui.Run(() => Assert.Equal(0.0, FormBlack.Instance.Opacity));
                Ui.Run(() => SendDisplayState(app.Main, 1));
                // Coming back to full view is not immediate, so this polls until FormBlack is both
                // visible and at opacity 1.0, then asserts the two conditions separately for a
                // clearer failure.
                for (int i = 0; i < 200 && !Ui.Run(() => FormBlack.Instance.Visible && FormBlack.Instance.Opacity == 1.0); i++) Ui.Pump(50);
                Ui.Run(() =>
                {
                    Assert.True(FormBlack.Instance.Visible);
                    Assert.Equal(1.0, FormBlack.Instance.Opacity);
                });
            }
        }

        [Fact]
        public void CtrlLHotKeyOpensTheQuickBrightness()
        {
            using (var app = new TestApp())
            {
                // 0x0312 is WM_HOTKEY; wParam 1 is the hotkey id, and this test expects id 1 to be
                // the Ctrl+L registration.
                Ui.Run(() => SendMessage(app.Main, 0x0312, (IntPtr)1, IntPtr.Zero));
                Ui.Run(() => Assert.True(CustomTemp_Brightness.Instance.Visible));
            }
        }

        [Fact]
        public void SleepIsBlockedForTheSetHoursThenReleased()
        {
            using (var app = new TestApp())
            {
                // Win32ApiExecutionState keeps the release time in the private static _untilUtc,
                // where DateTime.MinValue means no sleep block is active.
                var stateType = typeof(FormMain.Win32ApiExecutionState);
                var until = stateType.GetField("_untilUtc", BindingFlags.Static | BindingFlags.NonPublic);
                Ui.Run(() =>
                {
                    Reflect.Field<NumericUpDown>(app.Main, "numericUpDown_ForSleepTIme").Value = 2;
                    Reflect.Field<CheckBox>(app.Main, "cbSleepTime").Checked = true;
                });
                // Setting the hours and ticking the box starts the block later, not within the
                // Ui.Run call, so the loop waits until _untilUtc leaves MinValue.
                for (int i = 0; i < 200 && (DateTime)until.GetValue(null) == DateTime.MinValue; i++) Ui.Pump(50);
                var end = (DateTime)until.GetValue(null);
                // For 2 hours the end must lie between now + 2h - 1min and now + 2h, since it was
                // computed slightly before this line ran.
                Assert.InRange(end, DateTime.UtcNow.AddHours(2).AddMinutes(-1), DateTime.UtcNow.AddHours(2));

                // Moving the end one second into the past lets the expiry check act on its next
                // run instead of after two hours.
                until.SetValue(null, DateTime.UtcNow.AddSeconds(-1));
                for (int i = 0; i < 200 && Ui.Run(() => Reflect.Field<CheckBox>(app.Main, "cbSleepTime").Checked); i++) Ui.Pump(50);
                Ui.Run(() => Assert.False(Reflect.Field<CheckBox>(app.Main, "cbSleepTime").Checked));
                // Expiry must undo three pieces of state: the check box is unticked, the saved
                // Sleep_UnEnabled flag is false and _untilUtc is back at MinValue.
                Assert.False(GlobalObject_002.Instance.SerializeVar.Sleep_UnEnabled);
                Assert.Equal(DateTime.MinValue, (DateTime)until.GetValue(null));
            }
        }

        [Fact]
        public void EveryScreenIsSavedToMonitorsSettingsAndThePrimaryGetsNoPanel()
        {
            using (var app = new TestApp())
            {
                Ui.Run(() =>
                {
                    // Every screen has an entry in CurrentMonitors, but _panels holds only
                    // non-primary screens, so a single monitor gives counts of 1 and 0.
                    var mgr = app.Main.MonitorPanelMgr;
                    Assert.Equal(Screen.AllScreens.Length, mgr.CurrentMonitors.Count);
                    Assert.Equal(Screen.AllScreens.Count(s => !s.Primary), Reflect.Field<IDictionary>(mgr, "_panels").Count);
                });
                // The file is read back from the test's data folder to check that startup wrote
                // one profile per screen, in Screen.AllScreens order, keyed by
                // MonitorKeyUtil.GetKey.
                var saved = new MonitorsSettingsStore(Path.Combine(app.DataFolder, "MonitorsSettings.xml")).Load();
                Assert.Equal(Screen.AllScreens.Select(MonitorKeyUtil.GetKey), saved.Profiles.Select(p => p.MonitorKey));
            }
        }

        [Fact]
        public void HalfWrittenMonitorsSettingsIsKeptAtTheStart()
        {
            // XML cut off inside an open element is written before startup; the file must come
            // back byte for byte, not replaced with defaults.
            const string broken = "<MonitorsSettings><Profiles><MonitorProfile>";
            using (var app = new TestApp(data => File.WriteAllText(Path.Combine(data, "MonitorsSettings.xml"), broken)))
            {
                Assert.Equal(broken, File.ReadAllText(Path.Combine(app.DataFolder, "MonitorsSettings.xml")));
            }
        }

        [Fact]
        public void SleepBlockerDrawsTheRedFrameWhileRunning()
        {
            using (var app = new TestApp())
            {
                Ui.Run(() =>
                {
                    // The sleep blocker is reached through the options form, so that form is shown
                    // first.
                    FormOption.Instance.Show();
                    Reflect.Field<Button>(FormOption.Instance, "btnFormSleepBlocker").PerformClick();
                });
                Ui.Run(() =>
                {
                    var blocker = FormSleepBlocker.Instance;
                    Assert.True(blocker.Visible);
                    Reflect.Field<Button>(blocker, "btnStart").PerformClick();
                    Assert.True(blocker.IsRunning_UserFunc());
                    // While running, there must be exactly one visible form named
                    // DesktopBorderOverlay per screen.
                    Assert.Equal(Screen.AllScreens.Length, Application.OpenForms.Cast<Form>().Count(f => f.Name == "DesktopBorderOverlay" && f.Visible));

                    Reflect.Field<Button>(blocker, "btnStop").PerformClick();
                    Assert.False(blocker.IsRunning_UserFunc());
                    // Stop must close the overlays, not just hide them, since none may remain in
                    // Application.OpenForms.
                    Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.Name == "DesktopBorderOverlay");
                });
            }
        }

        [Fact]
        public void OptionsSaveLoadBackAndSetTheIdleMinutes()
        {
            using (var app = new TestApp())
            {
                Ui.Run(() =>
                {
                    var fo = FormOption.Instance;
                    fo.Show();
                    // Three options are changed and then saved with a single click.
                    Reflect.Field<NumericUpDown>(fo, "numericUpDown_For_FormBlack").Value = 7;
                    Reflect.Field<RadioButton>(fo, "LargeClock").Checked = true;
                    Reflect.Field<CheckBox>(fo, "cbFormOption_UseFormBlackScreenAsScreensaver").Checked = true;
                    Reflect.Field<Button>(fo, "btnSavePrefData").PerformClick();
                });
                // The pump gives the save time to reach FormMain before IdleThreshold is read.
                Ui.Pump(300);
                Ui.Run(() =>
                {
                    // The 7 entered for FormBlack becomes an idle threshold of 7 minutes.
                    Assert.Equal(TimeSpan.FromMinutes(7), app.Main.IdleThreshold);
                    // Disposing the form and replacing SerializeVar with a fresh object clears the
                    // in-memory values, so what the new form shows can only come from the saved
                    // file.
                    FormOption.Instance.Dispose();
                    GlobalObject_002.Instance.SerializeVar = new SerializeVar();
                    var fo = FormOption.Instance;
                    fo.Show();
                    Assert.Equal(7, Reflect.Field<NumericUpDown>(fo, "numericUpDown_For_FormBlack").Value);
                    Assert.True(Reflect.Field<RadioButton>(fo, "LargeClock").Checked);
                    Assert.True(Reflect.Field<CheckBox>(fo, "cbFormOption_UseFormBlackScreenAsScreensaver").Checked);
                });
            }
        }
    }
}
