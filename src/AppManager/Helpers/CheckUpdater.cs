/*
 * Decides whether a newer build of the program is available and gets it, by comparing a version
 * string read over HTTP with the running assembly's version. The static fields load when the class
 * is first used, so the first remote read happens then and blocks until it finishes. UpdateThread
 * runs CheckAndDownloadUpdate once an hour; that call reloads readVersion and then relies on
 * IsAvaiableUpdate, which reads the shared static fields. ManualUpdate downloads the new
 * executable, sets registry values and swaps the file through a shell command chain.
 */
using AppManager.Helpers;
using System;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace AppManager.Helpers
{
    internal class CheckUpdater
    {
        /// <summary>
        /// ToString(3) keeps major.minor.build, for example "1.4.2", so a new Version(curVersion)
        /// in IsAvaiableUpdate always parses.
        /// </summary>
        public static string curVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
        public static string readVersion = Main.GetDataHttp("https://updates.example/AMversionControl").Result;
        /// <summary>
        /// Used as the image name for taskkill and as the name the downloaded file is renamed to.
        /// </summary>
        public static string exename = AppDomain.CurrentDomain.FriendlyName;
        public static string exepath = Assembly.GetEntryAssembly().Location;

        public static string WebClDS(string ht)
        {
            try
            {
                using (var hc = new HttpClient())
                {
                    var timer = System.Diagnostics.Stopwatch.StartNew();
                    byte[] bytes = System.Text.Encoding.Default.GetBytes("");
                    return System.Text.Encoding.UTF8.GetString(bytes);
                }
            }
            catch (Exception er)
            {
                // Any connection error becomes a notification plus an empty string, so callers
                // never see the exception.
                new Notyfication().Loading("Не удалось подключиться к серверу обновлений", true, 3500);
                return "";
            }
        }

        public static void ManualUpdate()
        {
            using (WebClient wc = new WebClient())
            {
                // The new file goes next to the running executable, so the ren in the command
                // below finds it in the same folder.
                string newexepath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(exepath), "AppManagerNew.exe");
                wc.DownloadFile(new Uri("https://updates.example/AppManager.exe"), newexepath);
                RegWork.Create(RegWork.RegistryMode.CurrentUser, true, true, "first", "true", "");
                RegWork.Create(RegWork.RegistryMode.CurrentUser, true, true, "aboutNoty", "true", "");
                RegWork.SetValue(RegWork.RegistryMode.CurrentUser, "aboutNoty", "true", true, "");
                // The steps are joined with &&, so each one runs only if the one before succeeded:
                // kill the app, wait 5 seconds, delete the old exe, rename the new one, start it.
                Main.Cmd("taskkill /f /im \"" + exename + "\" && timeout /t 5 && del \"" + exepath + "\" && ren \"" + newexepath + "\" \"" + exename + "\" && \"" + exepath + "\"");
            }


        }

        public static void DownloadUpdate(WebClient wc)
        {
            if (MessageBox.Show($"Доступна новая версия программы.\n\nВаша версия: {curVersion}\nНовая версия: {readVersion}\nХотите обновить?", "Обновление", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // This relative path resolves against the current working directory, not the exe
                // folder, and no file swap follows here.
                wc.DownloadFile(new Uri("https://updates.example/AppManager.exe"), "AppManagerNew.exe");
                RegWork.Create(RegWork.RegistryMode.CurrentUser, true, true, "first", "true", "");
                RegWork.Create(RegWork.RegistryMode.CurrentUser, true, true, "aboutNoty", "true", "");
                RegWork.SetValue(RegWork.RegistryMode.CurrentUser, "aboutNoty", "true", true, "");
            }
        }

        public static bool IsAvaiableUpdate()
        {
            string filteredReadVersion = "", filteredCurVersion = "";
            int readVersionInt = 0, curVersionInt = 0;

            try
            {
                if (readVersion != null)
                {
                    // Dots are removed only to test that the remote string holds digits: "1.2.10"
                    // becomes 1210. A non-numeric string makes Convert throw, and the catch leaves
                    // the value at 0.
                    foreach (char ch in readVersion)
                        if (ch != '.') filteredReadVersion += ch;
                    if (filteredReadVersion != "")
                    {
                        readVersionInt = Convert.ToInt32(filteredReadVersion);
                    }

                }
            }
            catch (Exception) { }

            try
            {
                if (curVersion != "" || curVersion != null)
                {
                    foreach (char ch in curVersion)
                        if (ch != '.') filteredCurVersion += ch;
                    if (filteredCurVersion != "")
                    {
                        curVersionInt = Convert.ToInt32(filteredCurVersion);
                    }
                }
            }
            catch (Exception) { }
            // A zero here means no usable remote version, so the answer is false. Otherwise
            // Version objects decide: 1.2.10 > 1.2.3 gives true, where plain string order would
            // not.
            if (readVersionInt != 0)
            {
                if (Version.TryParse(readVersion, out Version readVersionParsed) && readVersionParsed > new Version(curVersion)) return true;
                else if (readVersionInt < curVersionInt) return false;
                else return false;
            }
            else
            {

                return false;
            }
        }

        public static void CheckAndDownloadUpdate()
        {
            using (WebClient wc = new WebClient())
            {
                if (Internet.IsOK())
                {
                    try
                    {
                        // Reloads the remote version before each check. Any exception is
                        // swallowed, so a failed read just shows no notification.
                        readVersion = Main.GetData("https://updates.example/AMversionControl");
                        if (IsAvaiableUpdate())
                        {
                            // Open the update window
                            new Notyfication().LoadingAvaiableUpdate();
                        }
                    }
                    catch (Exception) { }
                }
            }
        }

        public static async void UpdateThread()
        {
            await Task.Run(async () =>
            {
                while (true)
                {
                    if (Internet.IsOK())
                    {
                        CheckUpdater.CheckAndDownloadUpdate();
                    }
                    // 3600000 ms is one hour. The delay runs whether or not the connection check
                    // passed, so the next try is an hour later.
                    await Task.Delay(3600000);
                }
            });
        }
    }
}
