/*
 * Tests SystemData's XML round trip and reordering, and the GlobalObject_002 settings file with
 * its optional backup. Each round trip writes through one instance and reads through a new one, so
 * only what reached the file can pass.
 */
using System;
using System.IO;
using System.Linq;
using AppManager;
using Xunit;

namespace AppManager.Tests
{
    public class DataCoreTest
    {
        /// <summary>
        /// Every call gets its own GUID-named folder under the temp directory, so tests never share
        /// a data file. The folder is not removed afterwards.
        /// </summary>
        private static string TempFile(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "AppManagerData_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        /// <summary>
        /// Adds one default ProcessInfo per name to a new SystemData, in argument order.
        /// </summary>
        private static SystemData ListOf(params string[] names)
        {
            var data = new SystemData();
            foreach (var n in names) data.Parameter.ProcessInfoList.Add(new ProcessInfo { Name = n });
            return data;
        }

        /// <summary>
        /// Flattens the list order to a string such as "B,A,C", so one equality checks a whole
        /// reorder.
        /// </summary>
        private static string Names(SystemData data)
        {
            return string.Join(",", data.Parameter.ProcessInfoList.Select(p => p.Name));
        }

        [Fact]
        public void ListWrittenReadsBackAndMissingFileIsEmpty()
        {
            string file = TempFile("SystemData_1.xml");
            var data = ListOf("notepad");
            var rec = data.Parameter.ProcessInfoList[0];
            // Every field gets a non-default value (negative Xs, true flags, a path). A field lost
            // by Write or Read would then read back as its default.
            rec.Enable = true; rec.Xs = -10; rec.Height = 300; rec.IsZoomed = true; rec.EnableOffTimer = true;
            rec.EnableOffTimerTerm = true; rec.OffTime = new DateTime(2026, 1, 2, 1, 30, 0); rec.IsDragAndDrop = @"C:\a.exe";
            data.Write(file);

            var read = new SystemData();
            read.Read(file);
            var got = read.Parameter.ProcessInfoList.Single();
            Assert.Equal(("notepad", true, -10, 300, true), (got.Name, got.Enable, got.Xs, got.Height, got.IsZoomed));
            Assert.Equal((true, true, rec.OffTime, @"C:\a.exe"), (got.EnableOffTimer, got.EnableOffTimerTerm, got.OffTime, got.IsDragAndDrop));

            // Reading a file that does not exist must leave an empty list, not the entries loaded
            // before.
            read.Read(file + ".missing");
            Assert.Empty(read.Parameter.ProcessInfoList);
        }

        [Fact]
        public void MovesSwapNeighboursAndStopAtTheEnds()
        {
            var data = ListOf("A", "B", "C");
            // Moving the first entry up and the last entry down are expected to change nothing, so
            // the order stays A,B,C.
            data.ProcessMovePre(0);
            data.ProcessMoveNext(2);
            Assert.Equal("A,B,C", Names(data));
            // ProcessMoveNext(0) swaps indexes 0 and 1, giving B,A,C. ProcessMovePre(2) then swaps
            // indexes 2 and 1, giving B,C,A.
            data.ProcessMoveNext(0);
            Assert.Equal("B,A,C", Names(data));
            data.ProcessMovePre(2);
            Assert.Equal("B,C,A", Names(data));
        }

        [Fact]
        public void SettingsRoundTripWithBackupOnlyWhenAsked()
        {
            string file = TempFile("SystemData_Main.xml");
            var g = GlobalObject_002.Instance;
            // No file exists yet, and the test expects list "1" to be selected after this read.
            g.Read_002(file);
            Assert.Equal("1", g.SerializeVar.Select_Setting_Num);
            g.SerializeVar.Setting_2_Name = "仕事用";
            g.SerializeVar.gBoolOffTimer = true;
            // With true, no .bak is made. With false, a .bak appears.
            g.Write_and_Backup_002(file, true);
            Assert.False(File.Exists(file + ".bak"));
            g.Write_and_Backup_002(file, false);
            Assert.True(File.Exists(file + ".bak"));

            // The flag is set before the read and is absent from the XML, yet it is still true
            // afterwards. So Read_002 does not take it from the file. The singleton outlives this
            // test, so the flag is reset at the end.
            g.SerializeVar = new SerializeVar { gBoolOffTimer = true };
            g.Read_002(file);
            Assert.Equal("仕事用", g.SerializeVar.Setting_2_Name);
            Assert.DoesNotContain("gBoolOffTimer", File.ReadAllText(file));
            Assert.True(g.SerializeVar.gBoolOffTimer);
            g.SerializeVar.gBoolOffTimer = false;
        }
    }
}
