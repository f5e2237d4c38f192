/*
 * Runs the update check against a local HTTP server that answers with one of the sample JSON
 * version files, and checks the popup FormCheckUpdate builds from it. VersionServer is created
 * before TestApp and disposed after it, and it rewrites FormCheckUpdate's static VersionInfoUrl so
 * the check reaches it. The popup is found by polling the form's controls for a RichTextBox, and
 * the ignore button by its text suffix. IsOlderVersion is also tested directly.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace AppManager.Tests
{
    // The update check from the tray against the stand-in's sample version files
    // (stubs/update-server), and the version rules of CheckVersion.
    public class UpdateCheckTest
    {
        /// <summary>
        /// Each sample folder fixes the popup text and whether an ignore button is offered; the
        /// disabled version offers none.
        /// </summary>
        [Theory]
        [InlineData("new", "最新バージョン [ 1.0.1 ] が利用可能です", true)]
        [InlineData("same", "最新バージョン [ 1.0.0.0 ] を使用中です", true)]
        [InlineData("disabled", "このバージョンは\n無効化されています", false)]
        public void TrayCheck_ShowsThePopupOfTheVersionFile(string sample, string message, bool ignoreButton)
        {
            using (var server = new VersionServer(sample))
            using (var app = new TestApp())
            {
                Ui.Run(() => TrayTest.ClickMenu(Reflect.Field<ContextMenuStrip>(app.Main, "contextMenuStrip2"), "アップデートを確認する"));
                var text = WaitForPopup();
                Assert.Contains(message, text);
                Assert.Equal(ignoreButton, IgnoreButton() != null);
            }
        }

        [Fact]
        public void IgnoreButton_IsSavedAndSilencesTheBackgroundCheck()
        {
            using (var server = new VersionServer("new"))
            using (var app = new TestApp())
            {
                // CheckVersion(false) is the kind of check the test treats as the background one.
                Ui.Run(() => FormCheckUpdate.Instance.CheckVersion(false));
                Assert.NotNull(WaitForPopup());
                var ignore = IgnoreButton();
                Ui.Run(() => Reflect.Call(ignore, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)));
                var saved = File.ReadAllText(Path.Combine(app.DataFolder, "SystemData_Main.xml"));
                Assert.Contains("<Form_Main_Skip_Update_Versions>1.0.1<", saved);
                Assert.Contains("<Form_Main_Update_Versions>1.0.0.0,<", saved);

                // The hit count shows that the second check reached the server, so no popup means
                // the check was silenced and not that it never ran; the extra pump gives a popup
                // time to appear.
                int hits = server.Hits;
                Ui.Run(() => FormCheckUpdate.Instance.CheckVersion(false));
                for (int i = 0; i < 100 && server.Hits == hits; i++) Ui.Pump(50);
                Ui.Pump(300);
                Assert.False(Ui.Run(() => FormCheckUpdate.Instance.Visible));
            }
        }

        /// <summary>
        /// Parts compare as numbers. 1.2 against 1.10 is older because 2 &lt; 10. 1.1 against 1.0.5
        /// is not, since 1 &gt; 0 in the second part. 1.2 against 1.2.0 is not older, so an extra
        /// zero part counts as equal.
        /// </summary>
        [Theory]
        [InlineData("1.2", "1.10", true)]
        [InlineData("1.1", "1.0.5", false)]
        [InlineData("1.2", "1.2.0", false)]
        public void IsOlderVersion_ComparesEachPartAsANumber(string current, string latest, bool older)
        {
            Assert.Equal(older, FormCheckUpdate.IsOlderVersion(current, latest));
        }

        private static string WaitForPopup()
        {
            // Polls up to 100 times for the popup's RichTextBox text; null means no popup
            // appeared.
            for (int i = 0; i < 100; i++)
            {
                var text = Ui.Run(() => FormCheckUpdate.Instance.Controls.OfType<RichTextBox>().FirstOrDefault()?.Text);
                if (text != null) return text;
                Ui.Pump(50);
            }
            return null;
        }

        private static Button IgnoreButton() =>
            Ui.Run(() => FormCheckUpdate.Instance.Controls.OfType<Button>().FirstOrDefault(b => b.Text.EndsWith("の更新通知を無視")));

        // Serves a sample version file of stubs/update-server on a free loopback port, and points
        // FormCheckUpdate at it (in place of App.config's VersionInfoUrl).
        private sealed class VersionServer : IDisposable
        {
            private readonly HttpListener listener = new HttpListener();
            private int hits;
            public int Hits => hits;

            public VersionServer(string sample)
            {
                // Walks up from the test binaries' folder until it finds one that contains
                // stubs/update-server.
                var dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!Directory.Exists(Path.Combine(dir, "stubs", "update-server"))) dir = Path.GetDirectoryName(dir);
                var json = File.ReadAllBytes(Path.Combine(dir, "stubs", "update-server", sample, "public", "AppVersion", "AppManager_Version.json"));

                // Binding to port 0 lets the OS pick a free loopback port; the TcpListener is
                // stopped so that HttpListener can take the same port.
                var tcp = new TcpListener(IPAddress.Loopback, 0);
                tcp.Start();
                int port = ((IPEndPoint)tcp.LocalEndpoint).Port;
                tcp.Stop();
                listener.Prefixes.Add($"http://127.0.0.1:{port}/");
                listener.Start();
                // The background thread answers every request with the same bytes and counts it.
                // Dispose closes the listener, GetContext then throws and the empty catch ends the
                // loop. IsBackground keeps the thread from holding the test process open.
                new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            var context = listener.GetContext();
                            Interlocked.Increment(ref hits);
                            context.Response.OutputStream.Write(json, 0, json.Length);
                            context.Response.Close();
                        }
                    }
                    catch { }
                }) { IsBackground = true }.Start();
                // VersionInfoUrl is private static, so it is set by reflection to this server's
                // address with the same path as the sample file.
                typeof(FormCheckUpdate).GetField("VersionInfoUrl", BindingFlags.NonPublic | BindingFlags.Static)
                    .SetValue(null, $"http://127.0.0.1:{port}/public/AppVersion/AppManager_Version.json");
            }

            public void Dispose() => listener.Close();
        }
    }
}
