/*
 * Tests FormMain's launcher tabs end to end. Dropped files become PictureBox icons tagged with
 * IconData, saved as JSON in launcherData.dat with images in the launcherData folder. Private
 * handlers and fields are reached through Reflect, and every UI touch goes through Ui.Run. Ui.Pump
 * lets timers run between mouse steps, so press length counts. A launch shows up as ran.txt
 * appearing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace AppManager.Tests
{
    /// <summary>Launcher mode: FormMain's tabLauncher with icons of programs.</summary>
    public class LauncherTest
    {
        // ---- helpers ----
        private static List<PictureBox> Icons(FormMain main, int tab) => Ui.Run(() =>
            Reflect.Field<TabControl>(main, "tabLauncher").TabPages[tab].Controls.OfType<PictureBox>().Where(pb => pb.Tag is IconData).ToList());

        /// <summary>
        /// Reads the JSON on disk directly, so asserts see what was saved, not what is on screen.
        /// </summary>
        private static List<IconData> Saved(TestApp app) =>
            Newtonsoft.Json.JsonConvert.DeserializeObject<List<IconData>>(File.ReadAllText(Path.Combine(app.DataFolder, "launcherData.dat")));

        // 「tool.exe」は起動されると引数を ran.txt に書くスクリプト
        private static string MakeTool(TestApp app)
        {
            // A shebang and chmod make the file runnable, so these tests need a host that can
            // execute a shell script by path. ran.txt receives "$@", the arguments joined by
            // spaces.
            string tool = Path.Combine(app.Folder, "tool.exe");
            File.WriteAllText(tool, "#!/bin/sh\necho \"$@\" > \"" + Path.Combine(app.Folder, "ran.txt") + "\"\n");
            Process.Start("chmod", "+x \"" + tool + "\"").WaitForExit();
            return tool;
        }

        private static string MakeDoc(TestApp app, string name = "doc.txt")
        {
            // One character is enough for the file to exist. Its name also sets the image name, as
            // doc.png shows later.
            string doc = Path.Combine(app.Folder, name);
            File.WriteAllText(doc, "x");
            return doc;
        }

        private static void Drop(FormMain main, params string[] files) => Ui.Run(() =>
        {
            // Drops onto the selected tab at page point (100,100), converted to screen coordinates
            // because DragEventArgs carries screen positions. DragEnter is called before DragDrop
            // with the same args, in the order Windows Forms uses.
            var page = Reflect.Field<TabControl>(main, "tabLauncher").SelectedTab;
            Point screen = page.PointToScreen(new Point(100, 100));
            var args = new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, screen.X, screen.Y, DragDropEffects.Copy, DragDropEffects.Copy);
            Reflect.Call(main, "tabPage_DragEnter", page, args);
            Reflect.Call(main, "tabPage_DragDrop", page, args);
        });

        /// <summary>
        /// Sends a single left-button event to the named private handler. By default (10,10) lies
        /// inside the icon.
        /// </summary>
        private static void Mouse(FormMain main, string handler, PictureBox pb, int x = 10, int y = 10) =>
            Ui.Run(() => Reflect.Call(main, handler, pb, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)));

        // 短いクリック（押す、クリック、離す）
        private static void QuickClick(FormMain main, PictureBox pb)
        {
            // With no pause between down and up, the press stays under the hold time. So this only
            // launches when quick-exec mode is on.
            Mouse(main, "PictureBox_MouseDown", pb);
            Mouse(main, "PictureBox_MouseClick", pb);
            Mouse(main, "PictureBox_MouseUp", pb);
        }

        // 300ms 押して (dx, dy) 動かして離す
        private static void HoldAndMove(FormMain main, PictureBox pb, int dx, int dy)
        {
            // The 450 ms pump passes the hold time, so the hold timer fires before the move. Move
            // and release share one offset, and the last pump lets the drop work finish.
            Mouse(main, "PictureBox_MouseDown", pb);
            Ui.Pump(450);
            Mouse(main, "PictureBox_MouseMove", pb, 10 + dx, 10 + dy);
            Mouse(main, "PictureBox_MouseUp", pb, 10 + dx, 10 + dy);
            Ui.Pump(100);
        }

        private static bool WaitForFile(string path, int ms)
        {
            // Polls every 50 ms, so 1000 ms gives 20 checks. The result is a final check, so a
            // file written during the last sleep still counts.
            for (int i = 0; i < ms / 50 && !File.Exists(path); i++) Thread.Sleep(50);
            return File.Exists(path);
        }

        // ---- tests ----
        [Fact]
        public void LauncherButton_SwitchesBetweenListAndLauncher()
        {
            using (var app = new TestApp())
            {
                // The launcher tab shows at start, and each btnLauncher click toggles between it
                // and the list.
                var tab = Ui.Run(() => Reflect.Field<TabControl>(app.Main, "tabLauncher"));
                Assert.True(Ui.Run(() => tab.Visible));
                Ui.Run(() => Reflect.Field<Button>(app.Main, "btnLauncher").PerformClick());
                Assert.False(Ui.Run(() => tab.Visible));
                Ui.Run(() => Reflect.Field<Button>(app.Main, "btnLauncher").PerformClick());
                Assert.True(Ui.Run(() => tab.Visible));
            }
        }

        [Fact]
        public void DroppedFiles_BecomeIcons_ThatSurviveARestart()
        {
            using (var app = new TestApp())
            {
                // Drop order sets icon order. The tool gets status "EXE" and the document an empty
                // status. They land at different places, and the tool's image is saved as
                // tool.png.
                Drop(app.Main, MakeTool(app), MakeDoc(app));

                var icons = Icons(app.Main, 0);
                Assert.Equal(new[] { "EXE", "" }, icons.Select(pb => ((IconData)pb.Tag).Status));
                Assert.NotEqual(icons[0].Location, icons[1].Location);
                Assert.True(File.Exists(Path.Combine(app.DataFolder, "launcherData", "tool.png")));
                Assert.Equal(2, Saved(app).Count);

                // Restart reloads launcherData.dat, and every icon must come back at its old
                // position.
                app.Restart();
                Assert.Equal(icons.Select(pb => pb.Location), Icons(app.Main, 0).Select(pb => pb.Location));
            }
        }

        [Fact]
        public void HeldPress_Or_QuickClick_LaunchesTheItem()
        {
            using (var app = new TestApp())
            {
                string ran = Path.Combine(app.Folder, "ran.txt");
                Drop(app.Main, MakeTool(app));
                var pb = Icons(app.Main, 0)[0];

                // 短いクリックは起動しない
                QuickClick(app.Main, pb);
                // The whole second is waited out, so a wrongly started process has time to write
                // the file before the assert.
                Assert.False(WaitForFile(ran, 1000));

                // 300ms のプレスで起動
                Mouse(app.Main, "PictureBox_MouseDown", pb);
                // A hold past the threshold, released without moving, launches the item.
                Ui.Pump(450);
                Mouse(app.Main, "PictureBox_MouseUp", pb);
                Assert.True(WaitForFile(ran, 5000));

                // 「シングルクリックで起動」＋「最前面で起動」
                File.Delete(ran);
                // Quick-exec mode lets the short click launch. The topmost option is on as well,
                // and the launch must still happen.
                Ui.Run(() => { app.Main.chkQuickExecMode.Checked = true; app.Main.chkExecMode_HWND_TOPMOST.Checked = true; });
                QuickClick(app.Main, pb);
                Assert.True(WaitForFile(ran, 5000));
            }
        }

        [Fact]
        public void MovedIcon_KeepsItsPlace()
        {
            using (var app = new TestApp())
            {
                Drop(app.Main, MakeDoc(app));
                var pb = Icons(app.Main, 0)[0];
                Point before = pb.Location;

                // The icon must end exactly at its old place plus the drag offset, and keep that
                // place after a restart.
                HoldAndMove(app.Main, pb, 2 * 110, 96);

                Point moved = Icons(app.Main, 0)[0].Location;
                Assert.Equal(new Point(before.X + 220, before.Y + 96), moved);
                app.Restart();
                Assert.Equal(moved, Icons(app.Main, 0)[0].Location);
            }
        }

        [Fact]
        public void ContextMenu_CopiesToAnotherTab_And_Deletes()
        {
            using (var app = new TestApp())
            {
                string doc = MakeDoc(app);
                Drop(app.Main, doc, MakeDoc(app, "b.txt"), MakeDoc(app, "c.txt"));
                // 右クリックで出るのは、クリックしたアイコンのメニュー
                var first = Icons(app.Main, 0)[0];
                // Each icon has its own ContextMenuStrip. After a right click on the first icon,
                // exactly one menu must be visible.
                Ui.Run(() => Reflect.Call(first, "OnMouseClick", new MouseEventArgs(MouseButtons.Right, 1, 10, 10, 0)));
                var menu = Ui.Run(() => Icons(app.Main, 0).Select(pb => pb.ContextMenuStrip).Single(m => m.Visible));
                // Copying to tab 2 gives tab index 1 a single icon with the same FilePath.
                Ui.Run(() => TrayTest.ClickMenu(menu, "【 タブ ２ 】にコピー"));
                Assert.Equal(doc, ((IconData)Icons(app.Main, 1).Single().Tag).FilePath);

                // Tab 0 is selected again, and the menu still belongs to the first icon. So only
                // that icon is deleted, and its copy on tab 1 stays.
                Ui.Run(() => Reflect.Field<TabControl>(app.Main, "tabLauncher").SelectedIndex = 0);
                Ui.Run(() => TrayTest.ClickMenu(menu, "このランチャーアイテムを削除する"));
                Assert.Equal(new[] { "b.txt", "c.txt" }, Icons(app.Main, 0).Select(pb => Path.GetFileName(((IconData)pb.Tag).FilePath)));
                Assert.Single(Icons(app.Main, 1));
                Assert.Equal(doc, Saved(app).Single(d => d.TabIndex == 1).FilePath);
                // The order of saved entries within a tab is not checked, so the names are sorted
                // first.
                Assert.Equal(new[] { "b.txt", "c.txt" }, Saved(app).Where(d => d.TabIndex == 0).Select(d => Path.GetFileName(d.FilePath)).OrderBy(n => n));
                // 使われているタブの後ろに空きタブが一つ
                Assert.Equal(3, Ui.Run(() => Reflect.Field<TabControl>(app.Main, "tabLauncher").TabPages.Count));
            }
        }

        [Fact]
        public void ContextMenu_ShowsTheItemInExplorer_AndPutsTheMainWindowAway()
        {
            using (var app = new TestApp())
            {
                // 起動フォルダーのエクスプローラー（stubs/explorer）
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "explorer.exe"), Path.Combine(app.Folder, "explorer.exe"));
                Drop(app.Main, MakeDoc(app));
                var menu = Ui.Run(() => Icons(app.Main, 0)[0].ContextMenuStrip);
                // Showing the item in Explorer hides the main window and leaves the floating
                // FormToTaskTray panel visible and topmost.
                Ui.Run(() => TrayTest.ClickMenu(menu, "このランチャーアイテムをエクスプローラーで表示する"));
                Assert.True(Ui.Run(() => !app.Main.Visible && FormToTaskTray.Instance.Visible && FormToTaskTray.Instance.TopMost));
            }
        }

        [Fact]
        public void DraggingOntoAnExe_LinksTheItem_AndTheTrashUnlinksIt()
        {
            using (var app = new TestApp())
            {
                string doc = MakeDoc(app);
                Drop(app.Main, MakeTool(app), doc);
                var icons = Icons(app.Main, 0);
                // The offset is the gap between the two icons, so the document is released right
                // on the tool. The extra pump lets the linking finish. Status "+" marks the link
                // on screen and on disk.
                HoldAndMove(app.Main, icons[1], icons[0].Left - icons[1].Left, icons[0].Top - icons[1].Top);
                Ui.Pump(200);

                var pb = Icons(app.Main, 0).Single(p => ((IconData)p.Tag).FilePath == doc);
                Assert.Equal("+", ((IconData)pb.Tag).Status);
                Assert.Equal("+", Saved(app).Single(d => d.FilePath == doc).Status);

                // つないだ EXE でファイルを開く
                Ui.Run(() => app.Main.chkQuickExecMode.Checked = true);
                // With quick-exec on, the linked document opens through the tool, so ran.txt must
                // hold the document's path.
                QuickClick(app.Main, pb);
                string ran = Path.Combine(app.Folder, "ran.txt");
                Assert.True(WaitForFile(ran, 5000));
                // ran.txt can exist before echo has written to it, so it is re-read up to 20
                // times, 50 ms apart, while it is blank.
                for (int i = 0; i < 20 && File.ReadAllText(ran).Trim() == ""; i++) Thread.Sleep(50);
                Assert.Equal(doc, File.ReadAllText(ran).Trim());

                // 別のタブへのコピーもつながったまま、EXE で開く
                File.Delete(ran);
                // The copy on tab 1 keeps the "+" link and also opens through the tool.
                Ui.Run(() => TrayTest.ClickMenu(pb.ContextMenuStrip, "【 タブ ２ 】にコピー"));
                var copy = Icons(app.Main, 1).Single();
                Assert.Equal("+", ((IconData)copy.Tag).Status);
                QuickClick(app.Main, copy);
                Assert.True(WaitForFile(ran, 5000));
                // Tab 0 is shown again so that pb and the trash icon are on the visible page.
                Ui.Run(() => Reflect.Field<TabControl>(app.Main, "tabLauncher").SelectedIndex = 0);

                // ゴミ箱に重ねるとつながりが外れる
                var trash = Ui.Run(() => Reflect.Field<TabControl>(app.Main, "tabLauncher").TabPages[0].Controls.OfType<PictureBox>().Single(c => "TrashIcon".Equals(c.Tag)));
                HoldAndMove(app.Main, pb, trash.Left - pb.Left, trash.Top - pb.Top);
                Ui.Pump(200);
                // Releasing on the trash clears the link. The tab 0 entry is saved with an empty
                // status.
                Assert.Equal("", Saved(app).Single(d => d.FilePath == doc && d.TabIndex == 0).Status);
            }
        }

        [Fact]
        public void F5_ReloadsTheLauncherData()
        {
            using (var app = new TestApp())
            {
                string doc = MakeDoc(app);
                // The file is written behind the app's back, so tab 0 stays empty until F5 reloads
                // it.
                File.WriteAllText(Path.Combine(app.DataFolder, "launcherData.dat"),
                    Newtonsoft.Json.JsonConvert.SerializeObject(new[] { new IconData { FilePath = doc, Location = new Point(10, 50) } }));
                Assert.Empty(Icons(app.Main, 0));

                Ui.Run(() => Reflect.Call(app.Main, "tabLauncher_KeyDown", Reflect.Field<TabControl>(app.Main, "tabLauncher"), new KeyEventArgs(Keys.F5)));
                Assert.Single(Icons(app.Main, 0));
            }
        }

        [Fact]
        public void SaveButton_WritesTheIconsOfEveryTab()
        {
            using (var app = new TestApp())
            {
                Drop(app.Main, MakeDoc(app));
                // The file the drop saved is deleted first, so the file read next can only come
                // from btnSaveData.
                File.Delete(Path.Combine(app.DataFolder, "launcherData.dat"));
                Ui.Run(() => Reflect.Field<Button>(app.Main, "btnSaveData").PerformClick());
                Assert.Single(Saved(app));
            }
        }

        [Fact]
        public void DeleteCurrentTab_RemovesItsItems_ButNotTheTrash()
        {
            using (var app = new TestApp())
            {
                Drop(app.Main, MakeDoc(app), MakeTool(app));
                // All icons of the current tab go, and an empty list is saved. The trash icon must
                // remain on the tab.
                Ui.Run(() => Reflect.Field<Button>(app.Main, "btnDeleteDataInCurrentTab").PerformClick());
                Assert.Empty(Icons(app.Main, 0));
                Assert.Empty(Saved(app));
                Assert.True(Ui.Run(() => Reflect.Field<TabControl>(app.Main, "tabLauncher").TabPages[0].Controls.Cast<Control>().Any(c => "TrashIcon".Equals(c.Tag))));
            }
        }

        [Fact]
        public void FixAndBackUp_KeepsACopy_AndDropsDuplicatesAndMissingFiles()
        {
            using (var app = new TestApp())
            {
                string doc = MakeDoc(app);
                string data = Path.Combine(app.DataFolder, "launcherData.dat");
                // Tab 0 gets the document twice and a missing file, and tab 1 gets the document
                // once. After the fix, the backup must hold this JSON unchanged. The duplicate and
                // the missing file on tab 0 are dropped, the copy on tab 1 is kept, and doc.png is
                // made.
                string json = Newtonsoft.Json.JsonConvert.SerializeObject(new[]
                {
                    new IconData { FilePath = doc, Location = new Point(10, 50) },
                    new IconData { FilePath = doc, Location = new Point(120, 50) },
                    new IconData { FilePath = Path.Combine(app.Folder, "gone.txt"), Location = new Point(230, 50) },
                    new IconData { TabIndex = 1, FilePath = doc, Location = new Point(10, 50) },
                });
                File.WriteAllText(data, json);

                Ui.Run(() => Reflect.Field<Button>(app.Main, "btnLauncherData_Fix_and_BackUp").PerformClick());

                Assert.Equal(json, File.ReadAllText(Directory.GetFiles(app.DataFolder, "launcherData_backup_*.dat").Single()));
                Assert.Equal(new[] { 0, 1 }, Saved(app).Select(d => d.TabIndex));
                Assert.Single(Icons(app.Main, 0));
                Assert.True(File.Exists(Path.Combine(app.DataFolder, "launcherData", "doc.png")));
            }
        }

        [Fact]
        public void CurFolderOpen_DoesNotFailWithoutExplorer()
        {
            using (var app = new TestApp())
            {
                // The data folder is deleted first. The button must not throw, and it must
                // recreate the folder.
                Directory.Delete(app.DataFolder, true);
                Ui.Run(() => Reflect.Field<Button>(app.Main, "btnCurFolderOpen").PerformClick());
                Assert.True(Directory.Exists(app.DataFolder));
            }
        }

        [Fact]
        public void MiniWin_CompactsAndRestoresTheWindow()
        {
            using (var app = new TestApp())
            {
                var button = Ui.Run(() => Reflect.Field<Button>(app.Main, "btnMiniWin"));
                Ui.Run(() => button.PerformClick());
                // The first click compacts the window to 800x300. The second restores it and sets
                // the button text back to "<< コンパクト".
                Assert.Equal(new Size(800, 300), Ui.Run(() => app.Main.Size));
                Ui.Run(() => button.PerformClick());
                Assert.Equal("<< コンパクト", Ui.Run(() => button.Text));
            }
        }
    }
}
