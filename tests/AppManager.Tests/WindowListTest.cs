/*
 * Tests FormMain's window layout list. Each test seeds SystemData_1.xml with ProcessInfo rows
 * before startup and switches to the list view. It then clicks buttons, with the answers to the
 * dialogs they raise registered beforehand through Ui.WhenShown or Ui.AnswerMessageBox. Results
 * are read from both the shared ProcessInfoList and the DataGridView, so both the data and its
 * display are covered. Rows point at a path that does not exist, so launching their programs
 * always fails the same way.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AppManager.Tests
{
    /// <summary>
    /// FormMain's list of window layouts and its dialogs.
    /// </summary>
    public class WindowListTest
    {
        /// <summary>
        /// A path that names no file, so every seeded entry fails to launch.
        /// </summary>
        private const string Missing = "/nonexistent/app.exe";

        /// <summary>
        /// The live list that the form edits, so reading it after a click sees the form's changes
        /// directly.
        /// </summary>
        private static List<ProcessInfo> List => GlobalObject.Instance.SystemData.Parameter.ProcessInfoList;

        private static ProcessInfo Row(string name, bool enable = true, string file = Missing)
        {
            // The fixed geometry 10, 20, 300 x 200 lets a test tell a changed value from a seeded
            // one.
            return new ProcessInfo { Enable = enable, Name = name, FileName = file, Xs = 10, Ys = 20, Width = 300, Height = 200 };
        }

        // Seeds Data\SystemData_1.xml, starts the program and switches to the list view.
        private static TestApp Start(ProcessInfo[] rows)
        {
            // The file is written before startup so the program loads these rows as set 1.
            var app = new TestApp(data =>
            {
                var sd = new SystemData();
                sd.Parameter.ProcessInfoList.AddRange(rows);
                sd.Write(Path.Combine(data, "SystemData_1.xml"));
            });
            // btnLauncher switches to the list view that every test here works on.
            Click(app.Main, "btnLauncher");
            return app;
        }

        private static void Click(object form, string button)
        {
            Ui.Run(() => Reflect.Field<Button>(form, button).PerformClick());
        }

        private static DataGridView Grid(TestApp app) => Reflect.Field<DataGridView>(app.Main, "dataGridView");

        private static void Select(TestApp app, int row)
        {
            Ui.Run(() =>
            {
                // Clearing first leaves exactly one selected row.
                Grid(app).ClearSelection();
                Grid(app).Rows[row].Selected = true;
            });
        }

        [Fact]
        public void Refresh_DropsTickedEntries_KeepsUnticked_AndTakesAdvancedSearch()
        {
            using (var app = Start(new[] { Row("zz_ticked"), Row("zz_unticked", enable: false) }))
            {
                // The refresh opens ClickOption_ListUpdate; the answer is registered before the
                // click so it runs when that dialog shows.
                Ui.WhenShown<ClickOption_ListUpdate>(f =>
                {
                    Reflect.Field<CheckBox>(f, "cbAdvancedSearch").Checked = true;
                    Reflect.Field<Button>(f, "btnOK").PerformClick();
                });
                Click(app.Main, "btnRefresh");

                // No window is found here, so only the unticked entry stays.
                Assert.Equal(new[] { "zz_unticked" }, List.Select(p => p.Name));
                Assert.Equal(1, Ui.Run(() => Grid(app).RowCount));
                // The advanced-search choice from the dialog must carry over to the main window's
                // check box.
                Assert.True(Ui.Run(() => Reflect.Field<CheckBox>(app.Main, "cbAdvancedSearch").Checked));
            }
        }

        [Fact]
        public void BootUp_PushesPassedOffTimeToTomorrow_AndMarksFailedRows()
        {
            using (var app = Start(new[] { Row("zz_missing") }))
            {
                // An off time of today at midnight has already passed, so boot-up must move it one
                // day on.
                List[0].EnableOffTimer = true;
                List[0].EnableOffTimerTime = true;
                List[0].OffTime = DateTime.Today;
                Ui.WhenShown<CustomDialogBox>(f => Reflect.Field<Button>(f, "btnYes").PerformClick());
                Click(app.Main, "btnBootUp");

                Assert.Equal(DateTime.Today.AddDays(1), List[0].OffTime);
                Ui.Run(() =>
                {
                    var row = Grid(app).Rows[0];
                    // A row whose program failed to start is greyed with red text and unticked,
                    // its entry is disabled and ReedError_AppLists is set.
                    Assert.Equal(Color.LightGray, row.DefaultCellStyle.BackColor);
                    Assert.Equal(Color.Red, row.DefaultCellStyle.ForeColor);
                    Assert.False((bool)row.Cells[0].Value);
                });
                Assert.False(List[0].Enable);
                Assert.True(app.Main.ReedError_AppLists);
            }
        }

        [Fact]
        public void Delete_AsksFirst_NoKeeps_YesRemoves()
        {
            using (var app = Start(new[] { Row("zz_a"), Row("zz_b") }))
            {
                Select(app, 1);
                // Answering No must keep both rows.
                Ui.WhenShown<CustomDialogBox>(f => Reflect.Field<Button>(f, "btnNo").PerformClick());
                Click(app.Main, "btnDelete");
                Assert.Equal(2, List.Count);

                Select(app, 1);
                // Row 1 is selected again before the second delete, and Yes must remove only zz_b.
                Ui.WhenShown<CustomDialogBox>(f => Reflect.Field<Button>(f, "btnYes").PerformClick());
                Click(app.Main, "btnDelete");
                Assert.Equal(new[] { "zz_a" }, List.Select(p => p.Name));
                Assert.Equal(1, Ui.Run(() => Grid(app).RowCount));
            }
        }

        [Fact]
        public void DeleteAll_ClearsTheList()
        {
            using (var app = Start(new[] { Row("zz_a"), Row("zz_b") }))
            {
                // OK clears; Cancel on the second box skips the re-detection.
                Ui.AnswerMessageBox(DialogResult.OK, () => Ui.AnswerMessageBox(DialogResult.Cancel));
                Click(app.Main, "btnDeleteAllItems");

                Assert.Empty(List);
                Assert.Equal(0, Ui.Run(() => Grid(app).RowCount));
            }
        }

        [Fact]
        public void TickingOffTimerCell_OpensTheSetting_AndStoresIt()
        {
            using (var app = Start(new[] { Row("zz_a") }))
            {
                // The setting is answered with a time-of-day switch at 07:30.
                Ui.WhenShown<FormOffTimerSetting>(f =>
                {
                    Reflect.Field<CheckBox>(f, "chkOffTimerTime").Checked = true;
                    Reflect.Field<DateTimePicker>(f, "dateTimePicker_OffTime").Value = DateTime.Today.AddHours(7).AddMinutes(30);
                    // Mono's grid raises CellValueChanged again while DispList re-adds the row,
                    // which opens the setting once more; that one is closed.
                    Ui.WhenShown<FormOffTimerSetting>(g => g.Close());
                    Reflect.Field<Button>(f, "btnOK").PerformClick();
                });
                // Setting the cell raises CellValueChanged, which opens FormOffTimerSetting; its
                // answer was registered above.
                Ui.Run(() => Grid(app)[Reflect.Field<DataGridViewColumn>(app.Main, "OffTimer").Index, 0].Value = true);

                Assert.True(List[0].EnableOffTimer);
                Assert.True(List[0].EnableOffTimerTime);
                Assert.False(List[0].EnableOffTimerTerm);
                // Only the time of day is compared, since the date part is not the subject here.
                Assert.Equal(new TimeSpan(7, 30, 0), List[0].OffTime.TimeOfDay);
            }
        }

        [Fact]
        public void WinSize_ClearsEveryMaximizeMinimizeTick()
        {
            // One row is marked maximized and the other minimized, so both flags must be cleared.
            var zoomed = Row("zz_a");
            zoomed.IsZoomed = true;
            var iconic = Row("zz_b");
            iconic.IsIconic = true;
            using (var app = Start(new[] { zoomed, iconic }))
            {
                Click(app.Main, "btnWinSize");
                Assert.All(List, p => Assert.False(p.IsZoomed || p.IsIconic));
            }
        }

        [Fact]
        public void MyPosition_AsksToCapture_AndShowsTheMainWindowAgain()
        {
            // The row carries this test process's own name.
            using (var app = Start(new[] { Row(Process.GetCurrentProcess().ProcessName) }))
            {
                Select(app, 0);
                string title = null;
                Ui.WhenShown<CustomDialogBox>(f =>
                {
                    title = f.Text;
                    Reflect.Field<Button>(f, "btnYes").PerformClick();
                });
                Click(app.Main, "btnMyPosition");

                // No window can be captured here; the main window must come back all the same.
                Assert.Equal("位置とサイズの設定", title);
                Assert.True(Ui.Run(() => app.Main.Visible));
            }
        }

        [Fact]
        public void QuickExec_BootOnly_StopsWithTheFailedAppsMessage()
        {
            using (var app = Start(new[] { Row("zz_missing") }))
            {
                string title = null;
                Ui.WhenShown<ClickOption_QuickExec>(f =>
                {
                    // Off timer and black screen are unticked so that only booting runs. The
                    // confirmation opens during the OK click, so its answer is registered before
                    // OK is pressed.
                    Reflect.Field<CheckBox>(f, "chkOffTimer").Checked = false;
                    Reflect.Field<CheckBox>(f, "chkExecFormBlack").Checked = false;
                    Ui.WhenShown<CustomDialogBox>(g =>
                    {
                        title = g.Text;
                        Reflect.Field<Button>(g, "btnYes").PerformClick();
                    });
                    Reflect.Field<Button>(f, "btnOK").PerformClick();
                });
                Click(app.Main, "btnQuickExec");

                // The failed-apps message has this title, the failed entry is disabled and
                // btnQuickExec is enabled again afterwards.
                Assert.Equal("確認", title);
                Assert.False(List[0].Enable);
                Assert.True(Ui.Run(() => Reflect.Field<Button>(app.Main, "btnQuickExec").Enabled));
            }
        }

        [Fact]
        public void CopySystemDataFile_CopiesTheChosenSetOntoAnother()
        {
            using (var app = Start(new[] { Row("zz_a") }))
            {
                Ui.WhenShown<CopySystemDataFile>(f =>
                {
                    // Set 3 is chosen as the target; the overwrite is confirmed with Yes, and the
                    // copy form is closed afterwards.
                    Reflect.Field<RadioButton>(f, "rbTo3").Checked = true;
                    Ui.WhenShown<CustomDialogBox>(g => Reflect.Field<Button>(g, "btnYes").PerformClick());
                    Reflect.Field<Button>(f, "btnCopy").PerformClick();
                    f.Close();
                });
                Click(app.Main, "btnBackUpFile");

                // After the copy, set 3's file must equal set 1's byte for byte.
                Assert.Equal(File.ReadAllText(Path.Combine(app.DataFolder, "SystemData_1.xml")),
                             File.ReadAllText(Path.Combine(app.DataFolder, "SystemData_3.xml")));
            }
        }

        [Fact]
        public void Troubleshooting_MovesAllToTheOrigin_WithVisibleSizes()
        {
            // A zero width becomes 400 while the height stays 200, and a zero height becomes 400
            // while the width stays 300; both rows move to 0,0.
            var a = Row("zz_a");
            a.Width = 0;
            var b = Row("zz_b");
            b.Height = 0;
            using (var app = Start(new[] { a, b }))
            {
                Ui.AnswerMessageBox(DialogResult.Yes);
                Click(app.Main, "btnTroubleshooting");

                Assert.Equal(new[] { "0,0,400,200", "0,0,300,400" },
                             List.Select(p => p.Xs + "," + p.Ys + "," + p.Width + "," + p.Height));
            }
        }

        [Fact]
        public void Recovery_ShowsTheListAsItWasAtStart()
        {
            using (var app = Start(new[] { Row("zz_r1"), Row("zz_r2") }))
            {
                // A row is removed in memory only; Recovery answered Yes must bring back both rows
                // as loaded at startup.
                Ui.Run(() => List.RemoveAt(0));
                Ui.AnswerMessageBox(DialogResult.Yes);
                Click(app.Main, "btnRecovery");

                Assert.Equal(new[] { "zz_r1", "zz_r2" }, List.Select(p => p.Name));
                Assert.Equal(2, Ui.Run(() => Grid(app).RowCount));
            }
        }

        [Fact]
        public void HideAndShow_TheRowButtonStrip()
        {
            using (var app = Start(new[] { Row("zz_a") }))
            {
                // btnHide hides the button strip; btnShow shows it again and hides itself.
                Click(app.Main, "btnHide");
                Assert.False(Ui.Run(() => Reflect.Field<GroupBox>(app.Main, "frameBtns").Visible));
                Click(app.Main, "btnShow");
                Assert.True(Ui.Run(() => Reflect.Field<GroupBox>(app.Main, "frameBtns").Visible && !Reflect.Field<Button>(app.Main, "btnShow").Visible));
            }
        }

        [Fact]
        public void LegacyEditor_ABoxThatIsNotANumber_LeavesTheEntryAsItWas()
        {
            using (var app = Start(new[] { Row("zz_app") }))
            {
                Ui.Run(() =>
                {
                    // The editor's list is hidden; Mono keeps a selection only once it has a window handle.
                    var list = Reflect.Field<ListView>(app.Main, "listViewMem");
                    // Reading Handle forces the list's window handle to be created.
                    list.Handle.ToString();
                    list.Items[0].Selected = true;
                    Reflect.Field<TextBox>(app.Main, "txtName").Text = "zz_renamed";
                    Reflect.Field<TextBox>(app.Main, "txtXs").Text = "50";
                    // Ys is left empty, which is not a number, so the whole edit is refused:
                    // neither the new name nor the valid Xs of 50 is applied.
                    Reflect.Field<TextBox>(app.Main, "txtYs").Text = "";
                    Reflect.Field<TextBox>(app.Main, "txtWidth").Text = "400";
                    Reflect.Field<TextBox>(app.Main, "txtHeight").Text = "300";
                    // btnSmall_Click is called directly as the editor's apply step.
                    Reflect.Call(app.Main, "btnSmall_Click", app.Main, EventArgs.Empty);
                });
                Assert.Equal("zz_app", List[0].Name);
                Assert.Equal(10, List[0].Xs);
            }
        }

        [Fact]
        public void RightClickOnAHeader_OfAnEmptyList_OpensTheMenu()
        {
            using (var app = Start(new ProcessInfo[0]))
            {
                // Windows raises CellMouseClick for header cells too (row -1); the empty grid has no current cell.
                Ui.Run(() => Reflect.Call(app.Main, "dataGridView_CellMouseClick", Grid(app),
                    new DataGridViewCellMouseEventArgs(3, -1, 5, 5, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0))));
                // The handler must cope with row -1 and no current cell and still open
                // contextMenuStrip1.
                Assert.True(Ui.Run(() => Reflect.Field<ContextMenuStrip>(app.Main, "contextMenuStrip1").Visible));
                // The menu is closed so it does not stay open after the test.
                Ui.Run(() => Reflect.Field<ContextMenuStrip>(app.Main, "contextMenuStrip1").Close());
            }
        }
    }
}
