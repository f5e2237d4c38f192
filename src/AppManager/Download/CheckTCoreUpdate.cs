/*
 * Checks for a TCore update asynchronously. CheckAvailableTC reads update.xml on a worker thread
 * and asks for the server version through AppManagerInfo. Its completion handler then chooses
 * between downloading a newer binary, re-downloading a pending one, alerting about one already
 * downloaded, or deleting stale zips. Downloads run on background MTA threads through
 * AppManagerBinary; a finished download, or auto-download being off, leads to ShowUpdateAlert,
 * which switches to MainContent's dispatcher to show the tray message and the update buttons. The
 * instance fields are written and read across these threads, so tcore_id and the local versions
 * must be filled by CheckAvailableTC before the info handler uses them.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using I4Framework;
using I4Framework.Define;
using I4Framework.Serializable;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace APPManager.Download
{
    class CheckTCoreUpdate
    {
        public static CheckTCoreUpdate self = null;

        public string tcore_id = "";
        public string tcore_ver = "";
        /// <summary>
        /// tcore_new_ver starts as the TCoreNewVer entry of update.xml; DownloadBinary overwrites
        /// it with its curr_version argument.
        /// </summary>
        public string tcore_new_ver = "";
        public string tcore_server_ver = "";

        public void CheckAvailableTC()
        {
            // File reading and the info request run off the calling thread. Exceptions are caught
            // inside the delegate because an unhandled exception on a worker thread terminates a
            // .NET process.
            Thread itemThread = new Thread(delegate ()
            {
                try
                {
                    string filePath = Prop.AppRootPath + "update.xml";
                    // A missing update.xml ends the check silently, and no events are raised.
                    if (!File.Exists(filePath))
                    {
                        return;
                    }

                    Property<String, String> property = new Property<String, String>();
                    using (System.Xml.XmlTextReader tr = new System.Xml.XmlTextReader(filePath))
                    {
                        tr.XmlResolver = null;
                        property.ReadXml(tr);
                    }

                    tcore_id = property["TCoreKey"];
                    tcore_ver = property["TCoreCurrVer"];
                    tcore_new_ver = property["TCoreNewVer"];

                    AppManagerInfo infoObject = new AppManagerInfo();
                    infoObject.OnCompletedEvent += new AppManagerInfo.DownloadCompletedDelegate(TCInfo_OnCompletedEvent);
                    infoObject.OnFailedEvent += new AppManagerInfo.DownloadFailedDelegate(TCInfo_OnFailedEvent);
                    // The result arrives later through TCInfo_OnCompletedEvent or
                    // TCInfo_OnFailedEvent, not through a return value.
                    infoObject.Download(tcore_id);

                    
                }
                catch (Exception ex)
                {
                    Func.SystemLogger(LogStatus.ERROR, this, new String[] { ex.Message + Environment.NewLine + ex.StackTrace });
                }
            });

            // The thread is MTA, so it cannot touch WPF elements directly; UI changes go through
            // the dispatcher in ShowUpdateAlert.
            itemThread.SetApartmentState(ApartmentState.MTA);
            itemThread.Start();
        }

        /// <summary>
        /// When AutoDownloadSystemUpdate is "0", only the alert is shown and nothing is downloaded.
        /// The setting defaults to "1".
        /// </summary>
        public void DownloadBinary(string id, string version, string curr_version)
        {

            try
            {
                if (Func.GetAppGlobalPermanentData("AutoDownloadSystemUpdate", "1", false).ToString() == "0")
                {
                    ShowUpdateAlert();
                    return;
                }
                
                // The versions are stored before the thread starts so that the download call and
                // ShowUpdateAlert see the same server version.
                tcore_server_ver = version;
                tcore_new_ver = curr_version;

                Thread itemThread = new Thread(delegate ()
                {
                    try
                    {
                        AppManagerBinary binaryObject = new AppManagerBinary();
                        binaryObject.OnDownloadCompletedEvent += new AppManagerBinary.DownloadCompletedDelegate(TCBinary_OnCompletedEvent);
                        binaryObject.OnFailedEvent += new AppManagerBinary.DownloadFailedDelegate(TCBinary_OnFailedEvent);
                        binaryObject.Download(id, tcore_server_ver, "TCoreNewVer", tcore_new_ver);

                    }
                    catch (Exception ex)
                    {
                        Func.SystemLogger(LogStatus.ERROR, this, new String[] { ex.Message + Environment.NewLine + ex.StackTrace });
                    }
                });

                itemThread.SetApartmentState(ApartmentState.MTA);
                itemThread.Start();
            }
            catch (Exception ex)
            {
                Func.SystemLogger(LogStatus.ERROR, this, new String[] { ex.Message + Environment.NewLine + ex.StackTrace });
            }
        }

        private void TCInfo_OnFailedEvent(object sender, EventArgs e)
        {
            Func.SystemLogger(LogStatus.DEBUG, this, new String[] { "TCInfo_OnFailedEvent" });
        }

        /// <summary>
        /// Compares the server version with the pending TCoreNewVer. If the server is newer, that
        /// version is downloaded. If not, an existing zip for the pending version is deleted when
        /// the pending version equals the current one, or alerted about when they differ. A missing
        /// zip for a pending version that differs from the current one is downloaded again. For
        /// example, current "1.0", pending "1.1", server "1.1" and no zip gives a download of
        /// "1.1".
        /// </summary>
        private void TCInfo_OnCompletedEvent(object sender, EventArgs e)
        {
            try
            {
                // If the sender is not an AppManagerInfo, info is null and the next line throws;
                // the catch below only logs it.
                AppManagerInfo info = sender as AppManagerInfo;
                tcore_server_ver = info.version;

                if (MainContent.CompareVersion(tcore_server_ver, tcore_new_ver))
                {
                    DownloadBinary(tcore_id, tcore_server_ver, tcore_new_ver);
                }
                else
                {
                    string zipPath = Prop.AppRootPath + "Update\\" + tcore_id + "." + tcore_new_ver + ".zip";
                    if (File.Exists(zipPath))
                    {
                        if (tcore_new_ver == tcore_ver)
                        {
                            // Pending and current versions are equal, so the update is already
                            // installed and the zips for this key are deleted.
                            MainContent.self.DeleteZipFile(Prop.AppRootPath + "Update", tcore_id);
                        }
                        else
                        {
                            ShowUpdateAlert();
                        }
                    }
                    else
                    {
                        if (tcore_new_ver != tcore_ver)
                        {
                            Thread itemThread = new Thread(delegate ()
                            {
                                try
                                {
                                    AppManagerBinary binaryObject = new AppManagerBinary();
                                    binaryObject.OnDownloadCompletedEvent += new AppManagerBinary.DownloadCompletedDelegate(TCBinary_OnCompletedEvent);
                                    binaryObject.OnFailedEvent += new AppManagerBinary.DownloadFailedDelegate(TCBinary_OnFailedEvent);
                                    binaryObject.Download(tcore_id, tcore_new_ver, "TCoreNewVer", tcore_ver);

                                }
                                catch (Exception ex)
                                {
                                    Func.SystemLogger(LogStatus.ERROR, this, new String[] { ex.Message + Environment.NewLine + ex.StackTrace });
                                }
                            });

                            itemThread.SetApartmentState(ApartmentState.MTA);
                            itemThread.Start();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Func.SystemLogger(LogStatus.ERROR, this, new String[] { ex.Message + Environment.NewLine + ex.StackTrace });
            }

        }

        /// <summary>
        /// A failed binary download is only logged; no alert is shown.
        /// </summary>
        private void TCBinary_OnFailedEvent(object sender, EventArgs e)
        {
            Func.SystemLogger(LogStatus.DEBUG, this, new String[] { "TCBinary_OnFailedEvent" });
        }

        private void TCBinary_OnCompletedEvent(object sender, EventArgs e)
        {
            ShowUpdateAlert();
        }

        /// <summary>
        /// Shows the update only once per server version: when alertAppid already holds
        /// tcore_server_ver under "TCore", nothing happens. From the auto-download-off path,
        /// tcore_server_ver is the value set by the info handler, because DownloadBinary returns
        /// before assigning it.
        /// </summary>
        private void ShowUpdateAlert()
        {
            try
            {
                if (!MainContent.alertAppid.ContainsKey("TCore") || MainContent.alertAppid["TCore"].ToString() != tcore_server_ver)
                {
                    // BeginInvoke queues the UI work without blocking the worker thread. Errors
                    // inside the queued delegate are caught there, because the outer catch cannot
                    // see them.
                    MainContent.self.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new ThreadStart(delegate
                    {
                        try
                        {
                            string tCoreName = Func.GetAppGlobalPermanentData("TCoreName", "TCore", false);
                            MainContent.self.ShowSystemTrayMessage(Func.GetResource("App.Name", "APP Manager").ToString() + Func.GetAppGlobalPermanentData("Postfix." + Prop.AppCulture, "", false),
                                tCoreName + " " + Func.GetResource("APPM.k915", null).ToString(), "", "TCore", tcore_server_ver);
                            MainContent.self.ChangeSystemTrayIcon(true);


                            // A disabled btn4 is enabled but kept collapsed; btn3 is always made
                            // visible.
                            if (!MainContent.self.btn4.IsEnabled)
                            {
                                MainContent.self.btn4.IsEnabled = true;
                                MainContent.self.btn4.Visibility = Visibility.Collapsed;
                            }
                            MainContent.self.btn3.Visibility = Visibility.Visible;
                            // Which menu button appears depends on NewAppManager and
                            // MainWindowPostfix. Only the second branch records TCore in
                            // hash_update_system2 and refreshes the update tooltip.
                            if (MainContent.NewAppManager == "1" && menubar.MenuBar.btn4 != null)
                            {
                                menubar.MenuBar.btn4.Visibility = Visibility.Visible;
                            }
                            else if (MainContent.NewAppManager == "2" || MainContent.MainWindowPostfix == "4")
                            {
                                if (menubar.MenuBar2.self != null && menubar.MenuBar2.self.btn4 != null)
                                {
                                    menubar.MenuBar2.self.btn4.Visibility = Visibility.Visible;
                                    menubar.MenuBar2.self.btn4.ToolTip = null;
                                }

                                MainContent.hash_update_system2["TCore"] = tcore_server_ver;

                                if (MainContent.MainWindowPostfix == "4")
                                {
                                    MainContent.self.menu_systemUpdate.Visibility = Visibility.Visible;
                                    MainContent.self.menu_systemUpdate.ToolTip = null;
                                    //若有需要更新、或被動更新，可以通知主程式來更新
                                    if (MainContent.memberAPI != null)
                                    {
                                        Func.SystemLogger(LogStatus.DEBUG, this, new String[] { "send topic AppManager_Command lParam=" + 6 });

                                        object topicParam = "";
                                        MainContent.memberAPI.TopicPublish("AppManager_Command", 6, "", ref topicParam);
                                    }
                                }

                                menubar.Common.ShowUpdateButtonToolTip();
                            }
                        }
                        catch (Exception ex)
                        {
                            Func.SystemLogger(LogStatus.ERROR, this, new String[] { ex.Message + Environment.NewLine + ex.StackTrace });
                        }
                    }));
                }

            }
            catch (Exception ex)
            {
                Func.SystemLogger(LogStatus.ERROR, this, new String[] { ex.Message + Environment.NewLine + ex.StackTrace });
            }
        }
    }
}
