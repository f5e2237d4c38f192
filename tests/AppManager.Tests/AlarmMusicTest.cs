using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace AppManager.Tests
{
    public class AlarmMusicTest
    {
        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o);
        }

        [Fact]
        public void PanelAlarmOpensTheClockOnTopAndTheAlarmRings()
        {
            using (var app = new TestApp())
            {
                if (DateTime.Now.Second >= 57) Thread.Sleep(4000);
                Ui.Run(() =>
                {
                    FormToTaskTray.Instance.btnExecAlarm.PerformClick();
                    var clock = Form_TimeSynchronization.Instance;
                    Assert.True(clock.Visible && clock.TopMost);
                    Assert.True(Form_ON_OFF_Music.Instance.StartFLG);
                    Field<DateTimePicker>(clock, "dtpAlarm").Value = DateTime.Now;
                    Field<CheckBox>(clock, "chkAlarm").Checked = true;
                });
                Ui.Pump(1200);
                Ui.Run(() => Assert.Equal(Color.Orange, Field<Label>(Form_TimeSynchronization.Instance, "labelClock").BackColor));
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
                    Field<ComboBox>(music, "cmbOffTimer").Text = "0:01";
                    music.btnOK.PerformClick();
                    Assert.False(music.btnOK.Enabled);
                    Assert.Equal("残り 00:01", FormToTaskTray.Instance.btnMusic.Text);
                });
                Ui.Pump(2500);
                Ui.Run(() =>
                {
                    Assert.True(Form_ON_OFF_Music.Instance.btnOK.Enabled);
                    Assert.True(Form_OFF_Music_Snooze.Instance.Visible);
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
                    var combo = Field<ComboBox>(music, "cmbOffTimer");
                    combo.Text = "abc";
                    music.btnOK.PerformClick();
                    Assert.True(music.btnOK.Enabled);

                    // 前回の終了で保存された停止フラグが残っていても始まる
                    GlobalObject_002.Instance.SerializeVar.AudioMediaManager_All_Stop_Flag = true;
                    combo.Text = "1分";
                    music.btnOK.PerformClick();
                    Assert.False(music.btnOK.Enabled);
                    Field<Button>(music, "btnCancel").PerformClick();
                    Assert.True(music.btnOK.Enabled);

                    music.btnOK.PerformClick();
                    GlobalObject_002.Instance.SerializeVar.AudioMediaManager_All_Stop_Flag = true;
                });
                Ui.Pump(1200);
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
                    FormToTaskTray.Instance.btnExecAlarm.PerformClick();
                    FormToTaskTray.Instance.btnMusic.PerformClick();
                    var music = Form_ON_OFF_Music.Instance;
                    music.btnOK.PerformClick();
                    music.CheckVolumeLimiterAndHighlight(true);
                    Field<Button>(music, "btnPlayer").PerformClick();
                    Form_OFF_Music_Snooze.Instance.Show();

                    // Application.Exit at the end of the exit path is cancelled, so the test's UI loop lives on
                    app.Main.FormClosing += (s, e) => { if (e.CloseReason == CloseReason.ApplicationExitCall) e.Cancel = true; };
                    typeof(FormMain).GetMethod("ExecuteAppExit_UserFunc", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(app.Main, new object[] { null, EventArgs.Empty, false });

                    Assert.True(music.IsDisposed);
                    Assert.False(Form_TimeSynchronization.Instance.Visible);
                    Assert.False(Form_OFF_Music_Snooze.Instance.Visible);
                    Assert.Empty(Application.OpenForms.OfType<FormMusicPlayer>());
                });
            }
        }
    }
}
