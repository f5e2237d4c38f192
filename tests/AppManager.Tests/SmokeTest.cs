using Xunit;

namespace AppManager.Tests
{
    public class SmokeTest
    {
        [Fact]
        public void Starts()
        {
            using (var app = new TestApp())
            {
                Assert.True(Ui.Run(() => app.Main.Visible));
            }
        }
    }
}
