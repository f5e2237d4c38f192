/*
 * UI tests for the brightness forms. They read and set the level through the internal
 * BrightnessController, created by reflection on each call. Each test ends by setting the level
 * back to 100 in a finally block, so the next test starts from full brightness whatever failed.
 * The first test also restarts the app to check that saved settings are read back.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace AppManager.Tests
{
    public class BrightnessFormsTest
    {
        // BrightnessController is internal: reached by reflection (off Windows, the stand-in monitor).
        private static readonly Type Controller = typeof(FormMain).Assembly.GetType("AppManager.BrightnessController");

        /// <summary>
        /// Creates a new controller, allowing a non-public constructor, and reads the current level
        /// as an int.
        /// </summary>
        private static int Level()
        {
            return (int)Reflect.Call(Activator.CreateInstance(Controller, true), "GetBrightness");
        }

        private static void SetLevel(int level)
        {
            // Also builds a new controller for each call.
            Reflect.Call(Activator.CreateInstance(Controller, true), "SetBrightness", level);
        }

        // btntBrightness -> the detailed settings preview the spinners, 設定保存 keeps them
        // over a restart; opened again from the tray, キャンセル puts back the level from before.
        [Fact]
        public void DetailedSettingsPreviewSaveAndCancel()
        {
            using (var app = new TestApp())
            {
                try
                {
                    Ui.Run(() =>
                    {
                        // Opened while the screen is darker than the first section's floor (8).
                        SetLevel(5);
                        app.Main.btntBrightness_Click(null, EventArgs.Empty);
                        var f = CustomOption_Brightness.Instance;
                        Assert.True(f.Visible);
                        Assert.Equal("8 にリセット", Reflect.Field<Button>(f, "btnReset_001").Text);
                        Reflect.Field<NumericUpDown>(f, "CurBrightness_001").Value = 30;
                        // Changing a spinner previews the new level at once, before anything is
                        // saved.
                        Assert.Equal(30, Level());
                        Reflect.Field<NumericUpDown>(f, "CurBrightness_002").Value = 60;
                        Reflect.Field<NumericUpDown>(f, "CurBrightness_003").Value = 70;
                        Reflect.Field<CheckBox>(f, "chkAutoBrightnessSet").Checked = true;
                        Reflect.Field<CheckBox>(f, "cbWhen_TaskBarShow").Checked = true;
                        Reflect.Field<Button>(f, "btnOK").PerformClick();
                        Assert.False(f.Visible);
                        // 45 is set after saving, so the later cancel has a known level to
                        // restore.
                        SetLevel(45);
                    });
                    app.Restart();
                    Ui.Run(() =>
                    {
                        var sv = GlobalObject_002.Instance.SerializeVar;
                        // Compares all five saved values together: the auto flag, the three
                        // section levels and the taskbar-show option.
                        Assert.Equal(new object[] { true, 30, 60, 70, true },
                            new object[] { sv.BrightnessSetFLG, sv.BrightnessSet_Before, sv.BrightnessSet_After, sv.BrightnessSet_END, sv.BrightnessUP_When_TaskBarShow });
                        Reflect.Call(app.Main, "画面の明るさ設定toolStripMenuItem_Click", null, EventArgs.Empty);
                        var f = CustomOption_Brightness.Instance;
                        // The reopened form shows the saved 60, not the live level of 45.
                        Assert.Equal(60m, Reflect.Field<NumericUpDown>(f, "CurBrightness_002").Value);
                        Reflect.Field<NumericUpDown>(f, "CurBrightness_002").Value = 90;
                        Assert.Equal(90, Level());
                        Reflect.Field<Button>(f, "btnCancel").PerformClick();
                        // Cancel restores 45, the level when the form opened, and undoes the 90
                        // preview.
                        Assert.Equal(45, Level());
                    });
                }
                finally
                {
                    Ui.Run(() => SetLevel(100));
                }
            }
        }

        // The tray item opens the quick adjustment owned by FormMain; the slider sets the level at
        // once.
        [Fact]
        public void QuickAdjustmentSetsLevel()
        {
            using (var app = new TestApp())
            {
                try
                {
                    Ui.Run(() =>
                    {
                        SetLevel(70);
                        Reflect.Call(app.Main, "画面の明るさ設定_クイック調整_toolStripMenuItem_Click", null, EventArgs.Empty);
                        var f = CustomTemp_Brightness.Instance;
                        Assert.True(f.Visible);
                        Assert.Same(app.Main, f.Owner);
                        var slider = Reflect.Field<TrackBar>(f, "trackBarBrightness");
                        // The slider starts at the current level, 70.
                        Assert.Equal(70, slider.Value);
                        slider.Value = 35;
                        Assert.Equal(35, Level());
                        // Ticking "Ctrl + L で この画面を開く" saves the switch FormMain reads at start.
                        Reflect.Call(Reflect.Field<CheckBox>(f, "chkLoad_CustomTemp_Brightness_Ctrl_LL"), "OnClick", EventArgs.Empty);
                        Assert.Contains("<chkLoad_CustomTemp_Brightness_Ctrl_LL>true<",
                            File.ReadAllText(Path.Combine(app.DataFolder, "SystemData_Main.xml")));
                    });
                }
                finally
                {
                    Ui.Run(() => SetLevel(100));
                }
            }
        }
    }
}
