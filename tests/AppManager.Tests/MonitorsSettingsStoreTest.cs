using System.IO;
using AppManager;
using Xunit;

namespace AppManager.Tests
{
    public class MonitorsSettingsStoreTest
    {
        [Fact]
        public void SavedPanelSettingsLoadBack()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "MonitorsSettings.xml");
            var store = new MonitorsSettingsStore(file);
            var settings = new MonitorsSettings();
            settings.Profiles.Add(new MonitorProfile { MonitorKey = "DISPLAY2", PanelOffsetX = 40, PanelEnabled = false });
            store.Save(settings);

            var loaded = new MonitorsSettingsStore(file).Load();

            Assert.Single(loaded.Profiles);
            Assert.Equal("DISPLAY2", loaded.Profiles[0].MonitorKey);
            Assert.Equal(40, loaded.Profiles[0].PanelOffsetX);
            Assert.False(loaded.Profiles[0].PanelEnabled);
        }
    }
}
