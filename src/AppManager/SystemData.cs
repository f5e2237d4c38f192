/*
 * Holds the application list that is read from and written to an XML file, with helpers to look up
 * a name, move a row one step and reorder by z-order. Read and Write serialize only
 * SystemParameter, so OffTimeSetTime lives in memory only.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace AppManager
{
    // Data\SystemData_N.xml の中身（アプリのリスト）
    public class SystemData
    {
        public class SystemParameter
        {
            public List<ProcessInfo> ProcessInfoList { get; set; } = new List<ProcessInfo>();

            // 重なり順（Zorder）の小さい順に並べ替える
            public void SortProcessList()
            {
                // OrderBy is stable, so rows with equal Zorder keep their current order. The same
                // list object is refilled rather than replaced.
                var sorted = ProcessInfoList.OrderBy(p => p.Zorder).ToList();
                ProcessInfoList.Clear();
                ProcessInfoList.AddRange(sorted);
            }
        }

        public SystemParameter Parameter { get; set; } = new SystemParameter();

        /// <summary>
        /// Set by SetOffTimeSetTime when the off-timer starts; term-based entries count from here.
        /// </summary>
        [XmlIgnore]
        public DateTime OffTimeSetTime { get; set; } = DateTime.MinValue;

        public bool IsExist(string name)
        {
            // Names are compared exactly, with case.
            return Parameter.ProcessInfoList.Any(p => p.Name == name);
        }

        // idx の行を一つ前へ（先頭なら何もしない）
        public void ProcessMovePre(int idx)
        {
            var list = Parameter.ProcessInfoList;
            // Example: with three rows, idx 2 swaps with row 1, while idx 0 or an index past the
            // end leaves the list unchanged.
            if (idx <= 0 || idx >= list.Count) return;
            var rec = list[idx];
            list[idx] = list[idx - 1];
            list[idx - 1] = rec;
        }

        // idx の行を一つ後ろへ（末尾なら何もしない）
        public void ProcessMoveNext(int idx)
        {
            var list = Parameter.ProcessInfoList;
            if (idx < 0 || idx >= list.Count - 1) return;
            var rec = list[idx];
            list[idx] = list[idx + 1];
            list[idx + 1] = rec;
        }

        // ファイルが無い時は空のリスト
        public void Read(string path)
        {
            var param = new SystemParameter();
            if (File.Exists(path))
            {
                var ser = new XmlSerializer(typeof(SystemParameter));
                using (var fs = File.OpenRead(path))
                    param = (SystemParameter)ser.Deserialize(fs);
            }
            Parameter = param;
        }

        public void Write(string path)
        {
            var ser = new XmlSerializer(typeof(SystemParameter));
            using (var fs = File.Create(path))
                ser.Serialize(fs, Parameter);
        }

        // オフタイマーの開始時刻を記録する
        public void SetOffTimeSetTime()
        {
            OffTimeSetTime = DateTime.Now;
        }
    }
}
