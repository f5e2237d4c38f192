/*
 * Keeps a map from monitor id to display name in an XML file in the application's Data folder.
 * Upsert loads the whole file, adds or updates one entry, then writes the whole file back. Upsert
 * calls in this process run one at a time under a static lock. LoadCore gives an empty root when
 * the file is missing; SaveCore replaces the file's contents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace AppManager
{
    [Serializable]
    public sealed class MonitorIdDisplayMapRoot
    {
        /// <summary>
        /// Starts as an empty list, so a new root can take entries at once.
        /// </summary>
        public List<MonitorIdDisplayMapItem> Items { get; set; } = new List<MonitorIdDisplayMapItem>();
    }

    [Serializable]
    public sealed class MonitorIdDisplayMapItem
    {
        public string MonitorId { get; set; } = "";
        public string DisplayName { get; set; } = "";
        public DateTime UpdatedAt { get; set; } = DateTime.Now;
    }

    internal static class MonitorIdDisplayMapStore
    {
        private static readonly object _lock = new object();

        internal static string GetPath()
        {
            // Each call reassigns the shared GlobalObject.DataPath and creates the folder if
            // needed before building the file path.
            GlobalObject.DataPath = AppTool.GetRootFolder() + @"\Data";
            FileManager.CheckExistDirectoryAndCreate(GlobalObject.DataPath);
            return GlobalObject.DataPath + @"\MonitorIdDisplayMap.xml";
        }

        public static void Upsert(string monitorId, string displayName)
        {
            // A null or empty id or name makes Upsert do nothing, and no file is written.
            if (string.IsNullOrEmpty(monitorId)) return;
            if (string.IsNullOrEmpty(displayName)) return;

            lock (_lock)
            {
                string path = GetPath();
                var root = LoadCore(path, true);
                // A file that cannot be read is left as it is, not replaced by this one entry.
                if (root == null) return;

                // Ids match ignoring case, so "MON1" updates an entry stored as "mon1"; if the
                // file already holds duplicates, only the first is changed.
                var item = root.Items.FirstOrDefault(x =>
                    string.Equals(x.MonitorId, monitorId, StringComparison.OrdinalIgnoreCase));

                if (item == null)
                {
                    item = new MonitorIdDisplayMapItem
                    {
                        MonitorId = monitorId,
                        DisplayName = displayName,
                        UpdatedAt = DateTime.Now
                    };
                    root.Items.Add(item);
                }
                else
                {
                    // The stored id keeps its original casing; only the name and timestamp change.
                    item.DisplayName = displayName;
                    item.UpdatedAt = DateTime.Now;
                }

                SaveCore(path, root);
            }
        }

        internal static MonitorIdDisplayMapRoot LoadCore(string path, bool nullOnError = false)
        {
            try
            {
                if (!File.Exists(path))
                {
                    return new MonitorIdDisplayMapRoot();
                }

                using (FileStream f = File.OpenRead(path))
                {
                    var serializer = new XmlSerializer(typeof(MonitorIdDisplayMapRoot));
                    return (MonitorIdDisplayMapRoot)serializer.Deserialize(f);
                }
            }
            catch
            {
                // Any read or parse failure yields an empty list, or null for Upsert, which then
                // does not save.
                return nullOnError ? null : new MonitorIdDisplayMapRoot();
            }
        }

        private static void SaveCore(string path, MonitorIdDisplayMapRoot root)
        {
            // File.Create truncates an existing file, and a failure here reaches Upsert's caller,
            // since nothing catches it.
            using (FileStream f = File.Create(path))
            {
                var serializer = new XmlSerializer(typeof(MonitorIdDisplayMapRoot));
                serializer.Serialize(f, root);
            }
        }
    }
}
