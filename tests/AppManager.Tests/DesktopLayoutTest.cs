/*
 * Drives the desktop layout manager opened from FormOption's button, then checks what it left in
 * DesktopLayoutHistory.xml. It also tests DesktopLayoutStore and the internal clamp helper
 * directly. UI work runs inside Ui.Run within a TestApp, whose DataFolder holds the files the
 * forms write. The file asserts come after the UI block, so they see what the forms saved.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AppLauncher_003;
using AppManager;
using Xunit;

namespace AppManager.Tests
{
    public class DesktopLayoutTest
    {
        /// <summary>
        /// Searches nested controls by name and requires exactly one match, so a missing or
        /// duplicated control fails here.
        /// </summary>
        private static T Find<T>(Form f, string name) where T : Control => (T)f.Controls.Find(name, true).Single();

        // デスクトップの整頓: save two layouts, restore the older one, rename it, delete the other.
        [Fact]
        public void OptionButtonOpensManagerThatSavesRestoresRenamesAndDeletes()
        {
            using (var app = new TestApp())
            {
                string older = Ui.Run(() =>
                {
                    FormOption.Instance.Show();
                    Find<Button>(FormOption.Instance, "btnRestore_Desktop_Icon_Positions").PerformClick();
                    var f = Application.OpenForms.OfType<FormDesktopLayoutManager>().Single();
                    var list = Find<ListView>(f, "listViewLayouts");
                    // After a save the new entry is selected, and its Tag is the entry Id. That Id
                    // is kept to recognise the older layout later.
                    Find<Button>(f, "btnSave").PerformClick();
                    string first = (string)list.SelectedItems[0].Tag;
                    Find<Button>(f, "btnSave").PerformClick();

                    // The second save puts the newer layout at index 0, so index 1 is the older
                    // one. Restoring it must bring it back to the top.
                    list.Items[1].Selected = true;
                    Find<Button>(f, "btnRestore").PerformClick();
                    Assert.Equal(first, list.Items[0].Tag);

                    // After the rename and the delete, the file check below expects only the older
                    // layout, carrying the new name and not marked as all displays.
                    Find<TextBox>(f, "txtName").Text = "仕事用";
                    Find<Button>(f, "btnRename").PerformClick();
                    list.Items[1].Selected = true;
                    Find<Button>(f, "btnDelete").PerformClick();
                    return first;
                });

                var items = new DesktopLayoutStore(Path.Combine(app.DataFolder, "DesktopLayoutHistory.xml")).Load().Items;
                var kept = Assert.Single(items);
                Assert.Equal(older, kept.Id);
                Assert.Equal("仕事用", kept.DisplayName);
                Assert.False(kept.IsAllDisplays);
            }
        }

        // A half-written monitor-name map or history is kept: 保存 leaves it as it was and says so.
        [Fact]
        public void SaveKeepsAHalfWrittenMapAndHistory()
        {
            // Both strings are cut-off XML. The map is broken before the app starts, and the
            // history is broken between the two saves.
            const string brokenMap = "<MonitorIdDisplayMapRoot><Items>";
            const string brokenHistory = "<DesktopLayoutHistoryRoot><Items><DesktopLayoutEntry>";
            using (var app = new TestApp(data => File.WriteAllText(Path.Combine(data, "MonitorIdDisplayMap.xml"), brokenMap)))
            {
                string history = Path.Combine(app.DataFolder, "DesktopLayoutHistory.xml");
                Ui.Run(() =>
                {
                    FormOption.Instance.Show();
                    Find<Button>(FormOption.Instance, "btnRestore_Desktop_Icon_Positions").PerformClick();
                    var f = Application.OpenForms.OfType<FormDesktopLayoutManager>().Single();
                    Find<Button>(f, "btnSave").PerformClick();
                    // The first save writes a valid history. Overwriting it with broken XML makes
                    // the second save refuse, and the status label must contain 保存しませんでした.
                    File.WriteAllText(history, brokenHistory);
                    Find<Button>(f, "btnSave").PerformClick();
                    Assert.Contains("保存しませんでした", Find<Label>(f, "labelStatus").Text);
                });
                // Neither broken file may be rewritten or repaired; both must still hold exactly
                // the text written.
                Assert.Equal(brokenMap, File.ReadAllText(Path.Combine(app.DataFolder, "MonitorIdDisplayMap.xml")));
                Assert.Equal(brokenHistory, File.ReadAllText(history));
            }
        }

        [Fact]
        public void StoreKeepsNewestFifteenPerMonitorAndAllDisplaysApart()
        {
            // A random folder name means the store starts with no history file.
            var store = new DesktopLayoutStore(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "h.xml"));
            var start = new DateTime(2024, 1, 1);
            // Sixteen entries alternate between two casings of one monitor id. The later
            // GetByMonitor call uses a third casing, so the lookup ignores case. LastUsedAt grows
            // with i, so n15 is the newest.
            for (int i = 0; i < 16; i++)
                store.AddOrInsert(new DesktopLayoutEntry { MonitorId = i % 2 == 0 ? @"\\.\DISPLAY1" : @"\\.\display1", LastUsedAt = start.AddMinutes(i), DisplayName = "n" + i });
            var all = new DesktopLayoutEntry { MonitorId = DesktopLayoutStore.AllDisplaysKey, IsAllDisplays = true, LastUsedAt = start };
            all.Displays.Add(new DesktopLayoutPerDisplay { MonitorId = "M2", Icons = { new DesktopIconPos { Name = "a", X = 5, RelX = 0.5f } } });
            store.AddOrInsert(all);

            // Only 15 of the 16 are kept, newest first: n0 is gone, n15 is at index 0 and n1 at
            // index 14.
            var mine = store.GetByMonitor(@"\\.\Display1");
            Assert.Equal(15, mine.Count);
            Assert.Equal("n15", mine[0].DisplayName);
            Assert.Equal("n1", mine[14].DisplayName);

            // TouchUsed marks n1 as just used, which moves it to the front.
            store.TouchUsed(mine[14].Id);
            Assert.Equal("n1", store.GetByMonitor(@"\\.\DISPLAY1")[0].DisplayName);

            // The all-displays entry is listed under AllDisplaysKey, apart from the per-monitor
            // list. Its icon keeps RelX 0.5, and RelY, never set, reads back as NaN.
            var icon = store.GetByMonitor(DesktopLayoutStore.AllDisplaysKey).Single().Displays.Single().Icons.Single();
            Assert.Equal(0.5f, icon.RelX);
            Assert.True(float.IsNaN(icon.RelY));
        }

        [Fact]
        public void ClampPointToRectMovesPointsInsideTheMargin()
        {
            // DesktopIconRecovery is internal.
            var clamp = typeof(FormMain).Assembly.GetType("AppManager.DesktopIconRecovery").GetMethod("ClampPointToRect");
            // Invokes the static method by reflection with a margin of 10.
            Func<Point, Rectangle, Point> c = (p, r) => (Point)clamp.Invoke(null, new object[] { p, r, 10 });
            // The screen spans x -100..100 and y 0..100, so the margin leaves x -90..90 and y
            // 10..90. (-500,-5) goes to (-90,10), (500,500) goes to (90,90), and (50,50) stays
            // put.
            var screen = new Rectangle(-100, 0, 200, 100);
            Assert.Equal(new Point(-90, 10), c(new Point(-500, -5), screen));
            Assert.Equal(new Point(90, 90), c(new Point(500, 500), screen));
            Assert.Equal(new Point(50, 50), c(new Point(50, 50), screen));
            // In a 15-pixel square the margins overlap: the lower bound 10 exceeds the upper bound
            // 5, and the test expects the upper bound, 5, on both axes.
            Assert.Equal(new Point(5, 5), c(new Point(0, 0), new Rectangle(0, 0, 15, 15)));
        }
    }
}
