using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace AppManager
{
    // ==========================================================
    // 每个桌面布局快照（表头信息 + 图标列表）
    // ==========================================================
    [Serializable]
    public class DesktopLayoutHistoryRoot
    {
        public List<DesktopLayoutEntry> Items { get; set; } = new List<DesktopLayoutEntry>();
    }

    public sealed class DesktopLayoutEntry
    {
        /// <summary>
        /// A new entry gets a 32-hex-digit id. A loaded entry keeps the stored id, because
        /// deserialization sets the property afterwards.
        /// </summary>
        public string Id { get; set; } = Guid.NewGuid().ToString("N");

        public string MonitorId { get; set; } = "";
        public string DeviceName { get; set; } = "";

        /// <summary>
        /// These default to construction time. Deserialized entries overwrite them with the saved
        /// values.
        /// </summary>
        public DateTime SavedAt { get; set; } = DateTime.Now;
        public DateTime LastUsedAt { get; set; } = DateTime.Now;

        public string DisplayName { get; set; } = "";

        public bool IsAllDisplays { get; set; }

        public List<DesktopIconPos> Icons { get; set; } = new List<DesktopIconPos>();

        public List<DesktopLayoutPerDisplay> Displays { get; set; } = new List<DesktopLayoutPerDisplay>();

        // 保存時のアイコンの大きさ（DesktopIconZoomHelper_UserFunc の表示モードと間隔）
        public int ZoomViewMode { get; set; } = -1;
        public int ZoomSpacingX { get; set; }
        public int ZoomSpacingY { get; set; }
    }

    /// <summary>
    /// 单个显示器的独立布局（所有显示器模式下，每个显示器存自己的层）
    /// </summary>
    public sealed class DesktopLayoutPerDisplay
    {
        public string MonitorId { get; set; } = "";
        public string DeviceName { get; set; } = "";

        public List<DesktopIconPos> Icons { get; set; } = new List<DesktopIconPos>();
    }

    [Serializable]
    public class DesktopIconPos
    {
        public int X { get; set; }
        public int Y { get; set; }
        public string Name { get; set; } = "";

        // 保存相对坐标（基于显示器宽高的比例）
        public float RelX { get; set; } = float.NaN;
        public float RelY { get; set; } = float.NaN;
    }

    public sealed class DesktopLayoutStore
    {
        public DesktopLayoutStore(string filePath)
        {
            _filePath = filePath;
        }

        /// <summary>
        /// A missing file gives an empty history. An unreadable one gives an empty history too,
        /// except for the callers that save (throwOnError), which get the error, so the file is
        /// not replaced.
        /// </summary>
        public DesktopLayoutHistoryRoot Load(bool throwOnError = false)
        {
            try
            {
                if (!File.Exists(_filePath))
                    return new DesktopLayoutHistoryRoot();

                using (FileStream fs = File.OpenRead(_filePath))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(DesktopLayoutHistoryRoot));
                    return (DesktopLayoutHistoryRoot)xs.Deserialize(fs);
                }
            }
            catch when (!throwOnError)
            {
                return new DesktopLayoutHistoryRoot();
            }
        }

        public void Save(DesktopLayoutHistoryRoot root)
        {
            // Creating the folder first lets the first save succeed on a fresh profile.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_filePath)));

            // File.Create truncates, so the whole history is rewritten on every save.
            using (FileStream fs = File.Create(_filePath))
            {
                XmlSerializer xs = new XmlSerializer(typeof(DesktopLayoutHistoryRoot));
                xs.Serialize(fs, root);
            }
        }

        /// <summary>
        /// Monitor ids match case-insensitively, and the most recently used entry comes first.
        /// </summary>
        public List<DesktopLayoutEntry> GetByMonitor(string monitorId)
        {
            DesktopLayoutHistoryRoot root = Load();

            return root.Items
                .Where(x => string.Equals(x.MonitorId, monitorId, StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(x => x.LastUsedAt)
                .ToList();
        }

        /// <summary>
        /// Every call is a full load, change and save. Concurrent writers can overwrite each
        /// other's changes.
        /// </summary>
        public DesktopLayoutEntry AddOrInsert(DesktopLayoutEntry entry, int maxPerMonitor = 15)
        {
            DesktopLayoutHistoryRoot root = Load(true);

            // 去掉同 id 的旧项
            root.Items.RemoveAll(x => x.Id == entry.Id);

            root.Items.Add(entry);

            // 按显示器分组后裁剪到最大保留数量
            List<DesktopLayoutEntry> sameMonitor = root.Items
                .Where(x => string.Equals(x.MonitorId, entry.MonitorId, StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(x => x.LastUsedAt)
                .ToList();

            if (sameMonitor.Count > maxPerMonitor)
            {
                var remove = sameMonitor
                    .Skip(maxPerMonitor)
                    .Select(x => x.Id)
                    .ToHashSet();

                root.Items.RemoveAll(x => remove.Contains(x.Id));
            }

            Save(root);
            return entry;
        }

        public void Delete(string layoutId)
        {
            DesktopLayoutHistoryRoot root = Load(true);
            root.Items.RemoveAll(x => x.Id == layoutId);
            Save(root);
        }

        /// <summary>
        /// An unknown id returns without writing the file.
        /// </summary>
        public void TouchUsed(string layoutId)
        {
            DesktopLayoutHistoryRoot root = Load(true);
            DesktopLayoutEntry item = root.Items.FirstOrDefault(x => x.Id == layoutId);
            if (item == null) return;

            item.LastUsedAt = DateTime.Now;
            Save(root);
        }

        public DesktopLayoutEntry Find(string layoutId)
        {
            DesktopLayoutHistoryRoot root = Load();
            return root.Items.FirstOrDefault(x => x.Id == layoutId);
        }

        /// <summary>
        /// This sentinel is stored as a MonitorId, so it is grouped and capped like any single
        /// monitor.
        /// </summary>
        public const string AllDisplaysKey = "__ALL__";

        private readonly string _filePath;
    }
}
