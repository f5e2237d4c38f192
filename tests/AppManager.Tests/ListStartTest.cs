/*
 * Checks how FormMain loads, shows, reorders, switches and saves the numbered process lists in
 * SystemData_<num>.xml, with the selected number and set names in SystemData_Main.xml. Files are
 * seeded by the TestApp callback before the app starts. Dialogs are answered in advance with
 * Ui.WhenShown or Ui.AnswerMessageBox.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AppManager;
using Xunit;

namespace AppManager.Tests
{
    public class ListStartTest
    {
        /// <summary>
        /// Writes one list file with every entry enabled; num "2" gives SystemData_2.xml.
        /// </summary>
        private static void SeedList(string dataFolder, string num, params string[] names)
        {
            var data = new SystemData();
            foreach (var n in names) data.Parameter.ProcessInfoList.Add(new ProcessInfo { Name = n, Enable = true });
            data.Write(Path.Combine(dataFolder, "SystemData_" + num + ".xml"));
        }

        private static string GridNames(FormMain main)
        {
            var grid = Reflect.Field<DataGridView>(main, "dataGridView");
            // Reads column 3 of each row, which the tests expect to hold the process name.
            return string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[3].Value));
        }

        private static void ShowList(FormMain main)
        {
            // The launcher shows at start, so one btnLauncher click switches to the list.
            Reflect.Field<Button>(main, "btnLauncher").PerformClick();
        }

        // A user's click on the list 2 button: it is checked first, then its click handler asks to switch.
        private static void ClickList2(FormMain main)
        {
            var radio2 = Reflect.Field<RadioButton>(main, "radioButton2_Setting");
            radio2.Checked = true;
            Reflect.Call(main, "radioButton2_Setting_MouseClick", radio2, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
        }

        [Fact]
        public void StartShowsTheSelectedSavedListAndItsName()
        {
            using (var app = new TestApp(dir =>
            {
                var g = GlobalObject_002.Instance;
                // Selects set 2 and names it, written without a backup. Set 1 holds a different
                // entry, so reading the wrong file shows in the grid.
                g.SerializeVar = new SerializeVar { Select_Setting_Num = "2", Setting_2_Name = "仕事用" };
                g.Write_and_Backup_002(Path.Combine(dir, "SystemData_Main.xml"), true);
                SeedList(dir, "1", "other");
                SeedList(dir, "2", "notepad", "calc");
            }))
            {
                Ui.Run(() =>
                {
                    Assert.Equal("notepad,calc", GridNames(app.Main));
                    var radio2 = Reflect.Field<RadioButton>(app.Main, "radioButton2_Setting");
                    Assert.True(radio2.Checked);
                    Assert.Equal("仕事用", radio2.Text);
                });
            }
        }

        [Fact]
        public void ToFrontMovesTheSelectedEntryOneStep()
        {
            using (var app = new TestApp(dir => SeedList(dir, "1", "A", "B", "C")))
            {
                Ui.Run(() =>
                {
                    ShowList(app.Main);
                    var grid = Reflect.Field<DataGridView>(app.Main, "dataGridView");
                    // Row 0 is selected, and btnToFront must move A one step down to index 1. The
                    // selection follows it to row 1.
                    grid.Rows[0].Selected = true;
                    Reflect.Field<Button>(app.Main, "btnToFront").PerformClick();
                    Assert.Equal("B,A,C", GridNames(app.Main));
                    Assert.True(grid.Rows[1].Selected);
                });
            }
        }

        [Fact]
        public void ClickingList2ReadsItsFileAfterConfirmation()
        {
            using (var app = new TestApp(dir => { SeedList(dir, "1", "A"); SeedList(dir, "2", "X", "Y"); }))
            {
                // Registered before the click, so the 確認ダイアログ confirmation gets OK as soon as it
                // is shown.
                Ui.WhenShown<Form>(f => f.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick(),
                                   f => f.Text == "確認ダイアログ");
                Ui.Run(() =>
                {
                    ShowList(app.Main);
                    ClickList2(app.Main);
                    Assert.Equal("X,Y", GridNames(app.Main));
                    // Confirming loads list 2 into the grid and records "2" as the selected set.
                    Assert.Equal("2", GlobalObject_002.Instance.SerializeVar.Select_Setting_Num);
                });
            }
        }

        [Fact]
        public void CancellingTheSwitchToList2KeepsList1InMemoryAndOnScreen()
        {
            using (var app = new TestApp(dir => { SeedList(dir, "1", "A"); SeedList(dir, "2", "X", "Y"); }))
            {
                // Cancel must leave list 1 in memory and in the grid, with radio button 1 checked
                // again.
                Ui.AnswerMessageBox(DialogResult.Cancel);
                Ui.Run(() =>
                {
                    ShowList(app.Main);
                    ClickList2(app.Main);
                    Assert.Equal("A", GridNames(app.Main));
                    Assert.Equal("A", string.Join(",", GlobalObject.Instance.SystemData.Parameter.ProcessInfoList.Select(p => p.Name)));
                    Assert.True(Reflect.Field<RadioButton>(app.Main, "radioButton1_Setting").Checked);
                });
            }
        }

        [Fact]
        public void SaveRenamesTheSetAndBothFilesLoadBackAfterRestart()
        {
            using (var app = new TestApp(dir => SeedList(dir, "1", "A", "B")))
            {
                // Saving shows the 設定名変更 dialog. Its first text box gets the new name before OK.
                Ui.WhenShown<Form>(f =>
                {
                    f.Controls.OfType<TextBox>().First().Text = "ゲーム用";
                    f.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                }, f => f.Text == "設定名変更");
                Ui.Run(() =>
                {
                    ShowList(app.Main);
                    // The order is changed in memory, not in the grid, and the save must write it.
                    // After the restart, set 1 shows B,A and the new name.
                    GlobalObject.Instance.SystemData.ProcessMoveNext(0);
                    Reflect.Field<Button>(app.Main, "btnSave").PerformClick();
                });

                app.Restart();

                Ui.Run(() =>
                {
                    Assert.Equal("ゲーム用", Reflect.Field<RadioButton>(app.Main, "radioButton1_Setting").Text);
                    Assert.Equal("B,A", GridNames(app.Main));
                });
            }
        }
    }
}
