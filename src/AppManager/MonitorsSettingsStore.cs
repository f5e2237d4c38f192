/*
 * Reads and writes MonitorsSettings as XML at a single path, creating its folder on construction.
 * A load that throws yields empty settings and blocks saves until a later load succeeds.
 */
using System.IO;
using System.Xml.Serialization;

namespace AppManager
{
    public sealed class MonitorsSettingsStore
    {
        private readonly string _filePath;
        /// <summary>
        /// Reset at the start of every Load, so a later successful load enables saving again; a
        /// missing file does not set it, so the first save creates the file.
        /// </summary>
        private bool _loadFailed;

        public MonitorsSettingsStore(string filePath)
        {
            _filePath = filePath;

            var dir = Path.GetDirectoryName(_filePath);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);
        }

        /// <summary>
        /// A missing, unreadable or malformed file yields empty settings instead of an exception.
        /// After an unreadable or malformed one, Save leaves the file as it is.
        /// </summary>
        public MonitorsSettings Load()
        {
            _loadFailed = false;
            try
            {
                if (!File.Exists(_filePath))
                    return new MonitorsSettings();

                var ser = new XmlSerializer(typeof(MonitorsSettings));
                using (var fs = File.OpenRead(_filePath))
                    return (MonitorsSettings)ser.Deserialize(fs);
            }
            catch
            {
                _loadFailed = true;
                return new MonitorsSettings();
            }
        }

        /// <summary>
        /// Overwrites the whole file through File.Create; errors are swallowed, so callers get no
        /// signal when a write fails.
        /// </summary>
        public void Save(MonitorsSettings settings)
        {
            if (_loadFailed) return;
            try
            {
                var ser = new XmlSerializer(typeof(MonitorsSettings));
                using (var fs = File.Create(_filePath))
                    ser.Serialize(fs, settings);
            }
            catch
            {
            }
        }
    }
}
