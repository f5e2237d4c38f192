/*
 * UI tests for the alarm clock and the music off-timer, started from the tray panel. Each test
 * runs against a fresh TestApp. Work on forms goes through Ui.Run. Waits call Ui.Pump(50) up to
 * 200 times until a condition holds, and the final state is asserted afterwards. Private controls
 * are reached by field name through Reflect.Field.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AppManager.Tests
{
    public class AlarmMusicTest
    {
        [Fact]
        public void PanelAlarmOpensTheClockOnTopAndTheAlarmRings()
        {
            using (var app = new TestApp())
            {
                // The alarm button must open the clock form on top and also start the music form;
                // the alarm checkbox is then armed.
                var clock = Ui.Run(() =>
                {
                    FormToTaskTray.Instance.btnExecAlarm.PerformClick();
                    var f = Form_TimeSynchronization.Instance;
                    Assert.True(f.Visible && f.TopMost);
                    Assert.True(Form_ON_OFF_Music.Instance.StartFLG);
                    Reflect.Field<CheckBox>(f, "chkAlarm").Checked = true;
                    return f;
                });
                // The alarm is set to the current minute again on each step, so a minute boundary does no harm.
                for (int i = 0; i < 200 && Ui.Run(() => Reflect.Field<Label>(clock, "labelClock").BackColor != Color.Orange); i++)
                {
                    Ui.Run(() => Reflect.Field<DateTimePicker>(clock, "dtpAlarm").Value = DateTime.Now);
                    Ui.Pump(50);
                }
                // If the alarm never rang within the wait, this assertion is what fails, not the
                // loop.
                Ui.Run(() => Assert.Equal(Color.Orange, Reflect.Field<Label>(clock, "labelClock").BackColor));
            }
        }

        [Fact]
        public void PanelMusicOpensTheFormAndTheOffTimerReachesItsStop()
        {
            using (var app = new TestApp())
            {
                Ui.Run(() =>
                {
                    FormToTaskTray.Instance.btnMusic.PerformClick();
                    var music = Form_ON_OFF_Music.Instance;
                    Assert.True(music.Visible);
                    // Sets a short off-timer. After OK, the button must be disabled and the panel
                    // button must show the remaining time while the timer runs.
                    Reflect.Field<ComboBox>(music, "cmbOffTimer").Text = "0:01";
                    music.btnOK.PerformClick();
                    Assert.False(music.btnOK.Enabled);
                    Assert.Equal("残り 00:01", FormToTaskTray.Instance.btnMusic.Text);
                });
                // The stop enables OK, then lets the panel repaint (DoEvents), then shows the snooze: wait for the last step.
                for (int i = 0; i < 200 && !Ui.Run(() => Application.OpenForms.OfType<Form_OFF_Music_Snooze>().Any(f => f.Visible)); i++) Ui.Pump(50);
                Ui.Run(() =>
                {
                    Assert.True(Form_ON_OFF_Music.Instance.btnOK.Enabled);
                    Assert.True(Form_OFF_Music_Snooze.Instance.Visible);
                    // Once the timer stops, the panel button is back to its idle caption.
                    Assert.Equal("ミュージック", FormToTaskTray.Instance.btnMusic.Text);
                });
            }
        }

        [Fact]
        public void OffTimerRefusesBadInputAndStopsWithoutSnoozeOnCancelOrStopFlag()
        {
            using (var app = new TestApp())
            {
                Ui.Run(() =>
                {
                    FormToTaskTray.Instance.btnMusic.PerformClick();
                    var music = Form_ON_OFF_Music.Instance;
                    var combo = Reflect.Field<ComboBox>(music, "cmbOffTimer");
                    // Text that cannot be parsed must leave OK enabled, meaning no timer started.
                    combo.Text = "abc";
                    music.btnOK.PerformClick();
                    Assert.True(music.btnOK.Enabled);

                    // 前回の終了で保存された停止フラグが残っていても始まる
                    GlobalObject_002.Instance.SerializeVar.AudioMediaManager_All_Stop_Flag = true;
                    combo.Text = "1分";
                    music.btnOK.PerformClick();
                    Assert.False(music.btnOK.Enabled);
                    // Cancel stops the running timer and enables OK again.
                    Reflect.Field<Button>(music, "btnCancel").PerformClick();
                    Assert.True(music.btnOK.Enabled);

                    music.btnOK.PerformClick();
                    // Setting the stop flag while the timer runs must end it without the snooze
                    // form; the wait and asserts below check this.
                    GlobalObject_002.Instance.SerializeVar.AudioMediaManager_All_Stop_Flag = true;
                });
                // Waits until OK is enabled again, which marks the end of the timer.
                for (int i = 0; i < 200 && !Ui.Run(() => Form_ON_OFF_Music.Instance.btnOK.Enabled); i++) Ui.Pump(50);
                Ui.Run(() =>
                {
                    Assert.True(Form_ON_OFF_Music.Instance.btnOK.Enabled);
                    Assert.DoesNotContain(Application.OpenForms.OfType<Form_OFF_Music_Snooze>(), f => f.Visible);
                    Assert.Equal("ミュージック", FormToTaskTray.Instance.btnMusic.Text);
                });
            }
        }

        [Fact]
        public void ExitStopsAndClosesTheAlarmAndMusicForms()
        {
            using (var app = new TestApp())
            {
                Ui.Run(() =>
                {
                    // Everything is opened first: the alarm clock, a running off-timer, the music
                    // player and the snooze form.
                    FormToTaskTray.Instance.btnExecAlarm.PerformClick();
                    FormToTaskTray.Instance.btnMusic.PerformClick();
                    var music = Form_ON_OFF_Music.Instance;
                    music.btnOK.PerformClick();
                    music.CheckVolumeLimiterAndHighlight(true);
                    Reflect.Field<Button>(music, "btnPlayer").PerformClick();
                    Form_OFF_Music_Snooze.Instance.Show();

                    // Application.Exit at the end of the exit path is cancelled, so the test's UI loop lives on
                    app.Main.FormClosing += (s, e) => { if (e.CloseReason == CloseReason.ApplicationExitCall) e.Cancel = true; };
                    // Runs the exit routine directly. The asserts then check that it disposed the
                    // music form, hid the clock and snooze forms, and closed every player.
                    Reflect.Call(app.Main, "ExecuteAppExit_UserFunc", null, EventArgs.Empty, false);

                    Assert.True(music.IsDisposed);
                    Assert.False(Form_TimeSynchronization.Instance.Visible);
                    Assert.False(Form_OFF_Music_Snooze.Instance.Visible);
                    Assert.Empty(Application.OpenForms.OfType<FormMusicPlayer>());
                });
            }
        }
    }
}
