using System.Reflection;
using Xunit;

namespace AppManager.Tests
{
    public class BrightnessStandInTest
    {
        // BrightnessController is internal: reached by reflection. Off Windows its WMI calls go to
        // the System.Management stand-in (one monitor, starting at 100).
        [Fact]
        public void SetLevelIsReadBack()
        {
            var type = typeof(FormMain).Assembly.GetType("AppManager.BrightnessController");
            var controller = System.Activator.CreateInstance(type, true);
            MethodInfo set = type.GetMethod("SetBrightness", new[] { typeof(int) });
            MethodInfo get = type.GetMethod("GetBrightness");
            Ui.Run(() =>
            {
                try
                {
                    set.Invoke(controller, new object[] { 40 });
                    Assert.Equal(40, get.Invoke(controller, null));
                }
                finally
                {
                    set.Invoke(controller, new object[] { 100 });
                }
            });
        }
    }
}
