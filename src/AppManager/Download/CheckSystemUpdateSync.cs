/*
 * Reads the local update.xml, asks the server in one blocking call for the latest version of every
 * tracked component, and compares each with the locally recorded version. The update-manager
 * component is downloaded on its own. When that download completes, UpdateManager unpacks the zip
 * over the application root and records the new version in update.xml and in the framework config
 * files. TCore, the app manager, permanent data and parameter files are first recorded in
 * MainContent.hash_update_system2, then optionally confirmed in a dialog, and then downloaded one
 * after another through modal DownloadWindow dialogs before MainContent.DoSystemUpdate runs. The
 * static server-version fields and the firstCheck and downloadError flags persist across calls and
 * instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using I4Framework;
using I4Framework.Define;
using I4Framework.Serializable;
using System.Windows;

namespace APPManager.Download
{
    class CheckSystemUpdateSync
    {
        public static CheckSystemUpdateSync self = null;

        /// <summary>
        /// Each component has three instance fields: its key, its current version and its "NewVer"
        /// value, all copied from update.xml on every CheckAvailableUpdate call.
        /// </summary>
        public string uptm_id = "";
        public string uptm_ver = "";
        public string uptm_new_ver = "";

        public string tcore_id = "";
        public string tcore_ver = "";
        public string tcore_new_ver = "";

        public string appm_id = "";
        public string appm_ver = "";
        public string appm_new_ver = "";

        /// <summary>
        /// PermanentDataKey and FilesKey are not stored in update.xml; they are built from
        /// AppManagerKey plus a suffix, so they change whenever that key changes.
        /// </summary>
        public string PermanentDataKey = "";
        public string PermanentDataCurrVer = "";
        public string PermanentDataNewVer = "";

        public string FilesKey = "";
        public string FilesCurrVer = "";
        public string FilesNewVer = "";

        /// <summary>
        /// These are static, so values from an earlier call remain. FilesServerVer is only
        /// overwritten when the server answer contains FilesKey; otherwise it keeps its previous
        /// value.
        /// </summary>
        public static string uptm_server_ver = "";
        public static string tcore_server_ver = "";
        public static string appm_server_ver = "";
        public static string PermanentDataServerVer = "";
        public static string FilesServerVer = "";

        /// <summary>
        /// Static, so the startup screen is considered only on the first CheckAvailableUpdate call
        /// in the process.
        /// </summary>
        public static bool firstCheck = true;
        /// <summary>
        /// Read after the component downloads finish: when it is true, it is reset and
        /// DoSystemUpdate is skipped for this round.
        /// </summary>
        public static bool downloadError = false;

        /// <summary>
        /// Runs synchronously. It shows modal windows and blocks on each download window, so it
        /// returns only after every chosen download dialog has closed, or earlier on a missing
        /// file, a missing server key, a declined dialog or an exception.
        /// </summary>
        public void CheckAvailableUpdate()
        {
            Func.SystemLogger(LogStatus.DEBUG, this, new String[] { "CheckTCoreUpdateSync.CheckAvailableTC" });

            System.Xml.XmlTextReader tr = null;

            if (firstCheck)
            {
                firstCheck = false;
                // ShowStartupScreen defaults to "1", so the screen shows unless the setting is
                // explicitly something else. The screen is also skipped for an external login.
                if (Func.GetAppGlobalPermanentData("ShowStartupScreen", "1", false) == "1" && !MainContent.extern_login)
                {
                    MainContent.startWin.Show();
                    MainContent.startWin.Activate();
                }
            }

            try
            {
                string filePath = Prop.AppRootPath + "update.xml";

                // Without update.xml no check is possible; the backup is restored instead, so a
                // later run can find the file again.
                if (!File.Exists(filePath))
                {
                    MainContent.RestoreUpdateXml();
                    return;
                }

                // The file is backed up before it is read because it may be rewritten below. The
                // catch block restores that backup if anything fails.
                MainContent.BackUpdateXml(filePath);

                Property<String, String> property = new Property<String, String>();
                tr = new XmlTextReader(filePath);
                // A null resolver keeps the reader from fetching external DTDs or entities
                // referenced by the file.
                tr.XmlResolver = null;
                property.ReadXml(tr);
                // The reader must be closed before the same path may be reopened for writing in
                // the Files branch below. Setting tr to null tells the catch block that nothing is
                // left open.
                tr.Close();
                tr = null;

                Func.SystemLogger(LogStatus.DEBUG, this, new String[] { "================start================" });

                uptm_id = property["UpdateManagerKey"];
                uptm_ver = property["UpdateManagerCurrVer"];
                uptm_new_ver = property["UpdateManagerNewVer"];

                tcore_id = property["TCoreKey"];
                tcore_ver = property["TCoreCurrVer"];
                tcore_new_ver = property["TCoreNewVer"];
                Func.SystemLogger(LogStatus.DEBUG, this, new String[] { "tcore_ver=" + tcore_ver });

                appm_id = property["AppManagerKey"];
                appm_ver = property["AppManagerCurrVer"];
                appm_new_ver = property["AppManagerNewVer"];
                Func.SystemLogger(LogStatus.DEBUG, this, new String[] { "appm_ver=" + appm_ver });

                // For example, an AppManagerKey of "K" gives "K.PermanentData"; FilesKey below
                // gives "K.Files". The server is queried with these composite keys.
                PermanentDataKey = property["AppManagerKey"] + ".PermanentData";
                PermanentDataCurrVer = property["PermanentDataCurrVer"];
                PermanentDataNewVer = property["PermanentDataNewVer"];
                Func.SystemLogger(LogStatus.DEBUG, this, new String[] { "PermanentDataCurrVer=" + PermanentDataCurrVer });

                FilesKey = property["AppManagerKey"] + ".Files";

                // Update files that lack the Files entries get them added as empty strings and the
                // file is rewritten as indented UTF-8, so later runs find the keys. An empty
                // current version is still compared with the server version below.
                if (property.ContainsKey("FilesCurrVer"))
                {
                    FilesCurrVer = property["FilesCurrVer"];
                    FilesNewVer = property["FilesNewVer"];
                }
                else
                {
                    FilesCurrVer = "";
                    FilesNewVer = "";

                    property["FilesCurrVer"] = "";
                    property["FilesNewVer"] = "";
                    XmlTextWriter tw = new XmlTextWriter(filePath, Encoding.UTF8);
                    tw.Formatting = System.Xml.Formatting.Indented;
                    property.WriteXml(tw);
                    tw.Close();
                }

                Func.SystemLogger(LogStatus.DEBUG, this, new String[] { "FilesCurrVer=" + FilesCurrVer });

                string ids = "";

                // For example, keys A, B and C give "A,B,C,C.PermanentData,C.Files". The results
                // dictionary is keyed by these same strings.
                ids = uptm_id + "," + tcore_id + "," + appm_id + "," + PermanentDataKey + "," + FilesKey;
                AppManagerInfoSync infoSync = new AppManagerInfoSync();
                Dictionary<String, String> results = infoSync.CheckAndDownload(ids);

                // The first four keys are mandatory; if any is missing, the whole check is
                // abandoned. The Files key alone is optional and is handled further down.
                if (!results.ContainsKey(uptm_id) || !results.ContainsKey(tcore_id) || !results.ContainsKey(appm_id) || !results.ContainsKey(PermanentDataKey))
                {
                    Func.SystemLogger(LogStatus.DEBUG, this, new String[] { "[CheckAvailableTC] update key not found" });
                    return;
                }

                uptm_server_ver = results[uptm_id];
                tcore_server_ver = results[tcore_id];
                appm_server_ver = results[appm_id];
                PermanentDataServerVer = results[PermanentDataKey];

                Func.SystemLogger(LogStatus.DEBUG, this, new String[] { "uptm_id=" + uptm_id });
                Func.SystemLogger(LogStatus.DEBUG, this, new String[] { "uptm_ver=" + uptm_ver });
                Func.SystemLogger(LogStatus.DEBUG, this, new String[] { "uptm_new_ver=" + uptm_new_ver });
                Func.SystemLogger(LogStatus.DEBUG, this, new String[] { "uptm_server_ver=" + uptm_server_ver });
                Func.SystemLogger(LogStatus.DEBUG, this, new String[] { "tcore_id=" + tcore_id });
                Func.SystemLogger(LogStatus.DEBUG, this, new String[] { "tcore_ver=" + tcore_ver });
                Func.SystemLogger(LogStatus.DEBUG, this, new String[] { "tcore_new_ver=" + tcore_new_ver });
                Func.SystemLogger(LogStatus.DEBUG, this, new String[] { "tcore_server_ver=" + tcore_server_ver });
                Func.SystemLogger(LogStatus.DEBUG, this, new String[] { "appm_id=" + appm_id });
                Func.SystemLogger(LogStatus.DEBUG, this, new String[] { "appm_ver=" + appm_ver });
                Func.SystemLogger(LogStatus.DEBUG, this, new String[] { "appm_new_ver=" + appm_new_ver });
                Func.SystemLogger(LogStatus.DEBUG, this, new String[] { "appm_server_ver=" + appm_server_ver });
                Func.SystemLogger(LogStatus.DEBUG, this, new String[] { "PermanentDataKey=" + PermanentDataKey });
                Func.SystemLogger(LogStatus.DEBUG, this, new String[] { "PermanentDataCurrVer=" + PermanentDataCurrVer });
                Func.SystemLogger(LogStatus.DEBUG, this, new String[] { "PermanentDataNewVer=" + PermanentDataNewVer });
                Func.SystemLogger(LogStatus.DEBUG, this, new String[] { "PermanentDataServerVer=" + PermanentDataServerVer });

                if (results.ContainsKey(FilesKey))
                {
                    FilesServerVer = results[FilesKey];
                }
                Func.SystemLogger(LogStatus.DEBUG, this, new String[] { "FilesKey=" + FilesKey });
                Func.SystemLogger(LogStatus.DEBUG, this, new String[] { "FilesCurrVer=" + FilesCurrVer });
                Func.SystemLogger(LogStatus.DEBUG, this, new String[] { "FilesNewVer=" + FilesNewVer });
                Func.SystemLogger(LogStatus.DEBUG, this, new String[] { "FilesServerVer=" + FilesServerVer });

                // An empty server version means the server reported nothing for that component, so
                // no comparison is made and the flag stays false. CompareVersion gets the server
                // version first and the local current version second, and its result is used as
                // "needs update".
                bool isUpdateManagerUpdate = false;
                if (uptm_server_ver != "")
                {
                    isUpdateManagerUpdate = MainContent.CompareVersion(uptm_server_ver, uptm_ver);
                }

                bool needUpdate = false;
                if (tcore_server_ver != "")
                {
                    needUpdate = MainContent.CompareVersion(tcore_server_ver, tcore_ver);
                }

                bool isAppManagerUpdate = false;
                if (appm_server_ver != "")
                {
                    isAppManagerUpdate = MainContent.CompareVersion(appm_server_ver, appm_ver);
                }

                bool isPermanentDataUpdate = false;
                if (PermanentDataServerVer != "")
                {
                    isPermanentDataUpdate = MainContent.CompareVersion(PermanentDataServerVer, PermanentDataCurrVer);
                }

                bool isFilesUpdate = false;
                if (FilesServerVer != "")
                {
                    isFilesUpdate = MainContent.CompareVersion(FilesServerVer, FilesCurrVer);
                }

                // The update-manager download does not go through the confirmation dialog or
                // hash_update_system2. Its completion handler installs it through UpdateManager.
                if (isUpdateManagerUpdate)
                {
                    AppManagerBinary binaryObject = new AppManagerBinary();
                    binaryObject.OnDownloadCompletedEvent += new AppManagerBinary.DownloadCompletedDelegate(updateManagerBinary_OnCompletedEvent);
                    binaryObject.OnFailedEvent += new AppManagerBinary.DownloadFailedDelegate(updateManagerBinary_OnFailedEvent);
                    binaryObject.Download(uptm_id, uptm_server_ver, "UpdateManagerNewVer", uptm_ver);
                }

                // All the remaining components share one confirmation and one final
                // DoSystemUpdate. Nothing below runs when none of them is newer.
                if (needUpdate || isAppManagerUpdate || isPermanentDataUpdate || isFilesUpdate)
                {
                    // The hash entries are written before the dialog, so they remain even if the
                    // user declines the update.
                    if (needUpdate)
                    {
                        MainContent.hash_update_system2["TCore"] = tcore_server_ver;
                    }

                    if (isAppManagerUpdate)
                    {
                        MainContent.hash_update_system2["AppManager"] = appm_server_ver;
                    }

                    if (isPermanentDataUpdate)
                    {
                        MainContent.hash_update_system2["PermanentData"] = PermanentDataServerVer;
                    }

                    if (isFilesUpdate)
                    {
                        MainContent.hash_update_system2["SettingFile"] = FilesServerVer;
                    }

                    // When VersionType is "TW" no confirmation is asked and the downloads start
                    // directly.
                    if (Func.GetAppGlobalPermanentData("VersionType", "", false) != "TW")
                    {
                        DialogWindow win = new DialogWindow(57, true, "", "", true);
                        // The dialog is centred on the startup window only while that window is
                        // loaded; otherwise it is centred on the screen.
                        if (MainContent.startWin != null && MainContent.startWin.IsLoaded)
                        {
                            win.Owner = MainContent.startWin;
                            win.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                        }
                        else
                        {
                            win.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                        }
                        win.ShowInTaskbar = true;
                        // The title is the login-window resource formatted with the application
                        // name, followed by the culture-specific postfix setting.
                        win.Title = Func.GetResource("App.LoginWindowTitle", Func.GetResource("App.Name", "").ToString()).ToString() + Func.GetAppGlobalPermanentData("Postfix." + Prop.AppCulture, "", false).ToString();
                        win.ShowDialog();
                        // Only an explicit false result, as from a cancel, aborts. A null result
                        // continues with the downloads.
                        if (win.DialogResult != null && win.DialogResult == false)
                        {
                            return;
                        }
                    }

                    // Each chosen component closes the startup window and the splash screen and
                    // then opens a modal download window. Because ShowDialog blocks, the order is
                    // always TCore, app manager, permanent data, then files.
                    if (needUpdate)
                    {
                        if (MainContent.startWin != null)
                        {
                            MainContent.startWin.Close();
                        }

                        Func.CloseSplashScreen();
                        CheckTCoreUpdate();
                    }

                    if (isAppManagerUpdate)
                    {
                        if (MainContent.startWin != null)
                        {
                            MainContent.startWin.Close();
                        }

                        Func.CloseSplashScreen();
                        CheckAppManagerUpdate();
                    }

                    if (isPermanentDataUpdate)
                    {
                        if (MainContent.startWin != null)
                        {
                            MainContent.startWin.Close();
                        }

                        Func.CloseSplashScreen();
                        CheckPermanentDataUpdate();
                    }

                    if (isFilesUpdate)
                    {
                        if (MainContent.startWin != null)
                        {
                            MainContent.startWin.Close();
                        }

                        Func.CloseSplashScreen();
                        CheckFilesUpdate();
                    }

                    // When downloadError is true, the flag is reset and the run only logs;
                    // DoSystemUpdate is not called.
                    if (downloadError)
                    {
                        downloadError = false;
                        Func.SystemLogger(LogStatus.DEBUG, "[CheckAvailableUpdate] 下載更新發生 error，直接進入登入畫面", new String[0]);
                    }
                    else
                    {
                        MainContent.DoSystemUpdate();
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure, including a missing key in the property set, ends up here: the
                // error is logged, an open reader is closed and the update.xml backup is restored.
                Func.SystemLogger(LogStatus.ERROR, this, new String[] { ex.Message + Environment.NewLine + ex.StackTrace });

                if (tr != null)
                {
                    tr.Close();
                }

                MainContent.RestoreUpdateXml();
            }
        }

        /// <summary>
        /// A failed update-manager download is only logged; update.xml and the installed files stay
        /// as they were.
        /// </summary>
        private void updateManagerBinary_OnFailedEvent(object sender, EventArgs e)
        {
            Func.SystemLogger(LogStatus.DEBUG, this, new String[] { "updateManagerBinary_OnFailedEvent" });
        }

        private void updateManagerBinary_OnCompletedEvent(object sender, EventArgs e)
        {
            UpdateManager();
        }

        /// <summary>
        /// Installs an update-manager zip that has already been downloaded. It reads the key,
        /// current version and new version from update.xml, extracts
        /// Update\&lt;key&gt;.&lt;new&gt;.zip, copies the extracted files over the application
        /// root, then writes the new version back as the current version. All failures are logged
        /// and swallowed.
        /// </summary>
        private void UpdateManager()
        {
            try
            {
                string updateManagerKey = "";
                string currentVersion = "";
                string serverVersion = "";

                string xmlPath = Prop.AppRootPath + "update.xml";
                if (!File.Exists(xmlPath))
                {
                    return;
                }

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(xmlPath);

                // Each property element is read by attribute position: the first attribute is
                // taken as the name and the second as the value, so the attribute order in the
                // file matters.
                XmlNodeList collections = doc.SelectNodes("//property");
                foreach (XmlNode item in collections)
                {
                    XmlAttributeCollection dataCollection = item.Attributes;
                    switch (dataCollection[0].Value)
                    {
                        case "UpdateManagerKey":
                            updateManagerKey = dataCollection[1].Value;
                            break;
                        case "UpdateManagerCurrVer":
                            currentVersion = dataCollection[1].Value;
                            break;
                        case "UpdateManagerNewVer":
                            serverVersion = dataCollection[1].Value;
                            break;
                    }
                }

                doc.Save(xmlPath);

                // Nothing happens unless both the key and the new version are set and the new
                // version differs from the current one.
                if (updateManagerKey != "" && serverVersion != "")
                {
                    if (currentVersion != serverVersion)
                    {
                        string appRootPath = Prop.AppRootPath;

                        string updateDir = Prop.AppRootPath + "Update";
                        string unzipDir = Prop.AppRootPath + @"Update\Unzip";

                        // For example, a key "U" and a server version "2.1" give
                        // "<root>Update\U.2.1.zip".
                        string zipPath = updateDir + "\\" + updateManagerKey + "." + serverVersion + ".zip";
                        FileInfo fileInfo = new FileInfo(zipPath);

                        if (File.Exists(zipPath))
                        {
                            // A zero-length zip is simply deleted (see the else branch), and the
                            // version in update.xml is left unchanged.
                            if (fileInfo.Length > 0)
                            {
                                // The extraction folder is emptied first so that leftovers from an
                                // earlier extraction are not copied over the application.
                                if (Directory.Exists(unzipDir))
                                {
                                    MainContent.DeleteDirectory(unzipDir);
                                }

                                Directory.CreateDirectory(unzipDir);

                                // Encoding.GetEncoding throws for an unknown encoding name; that
                                // exception reaches the outer catch, which only logs it.
                                Encoding filenameencoding = Encoding.GetEncoding(Func.GetAppProperty("AppBinaryEncoding", "UTF-8").ToString());

                                //如果此處執行有錯處，可能是AppBinaryEncoding沒有在BasicSetting.ini中設定，也可能是檔名沒有對到Server上AppBinaryEncoding的設定
                                if (MainContent.UnZip(zipPath, unzipDir, filenameencoding))
                                {
                                    try
                                    {
                                        // These checks only log a message; the copy is attempted
                                        // either way.
                                        if (!Directory.Exists(unzipDir))
                                        {
                                            Func.SystemLogger(LogStatus.DEBUG, this, new String[] { "unzipDir not exist   " + unzipDir });
                                        }
                                        if (!Directory.Exists(appRootPath))
                                        {
                                            Func.SystemLogger(LogStatus.DEBUG, this, new String[] { "rootDir not exist   " + appRootPath });
                                        }

                                        MainContent.CopyTo(new DirectoryInfo(unzipDir), appRootPath, true);

                                        // The zip and the extraction folder are removed only after
                                        // a successful copy. The catch block below removes them
                                        // when the copy fails.
                                        if (File.Exists(zipPath))
                                        {
                                            File.Delete(zipPath);
                                        }

                                        if (Directory.Exists(unzipDir))
                                        {
                                            MainContent.DeleteDirectory(unzipDir);
                                        }


                                        // The same node list from the loaded document is reused,
                                        // so changing the attribute here and saving updates
                                        // UpdateManagerCurrVer in place. After that save the
                                        // current and new versions match, so a repeated completion
                                        // does not reinstall the same version.
                                        foreach (XmlNode item in collections)
                                        {
                                            XmlAttributeCollection dataCollection = item.Attributes;

                                            switch (dataCollection[0].Value)
                                            {
                                                case "UpdateManagerCurrVer":
                                                    dataCollection[1].Value = serverVersion;
                                                    break;
                                            }
                                        }

                                        doc.Save(xmlPath);


                                        string filename;
                                        // The "Upt" config name is preferred and the "Update" name
                                        // is the fallback. Only the AppVersion setting's value
                                        // element is replaced with the new version.
                                        filename = appRootPath + "UptI4Framework.exe.config";
                                        if (!File.Exists(filename))
                                        {
                                            filename = appRootPath + "UpdateI4Framework.exe.config";
                                        }
                                        if (File.Exists(filename))
                                        {
                                            try
                                            {
                                                XDocument udoc = XDocument.Load(filename);
                                                // When no AppVersion setting exists, FirstOrDefault
                                                // returns null and the file is not saved. A setting
                                                // without a value element throws, and the local
                                                // catch logs it.
                                                var appsetting = udoc.Descendants("setting").Where(element => (string)element.Attribute("name") == "AppVersion").FirstOrDefault();
                                                if (appsetting != null)
                                                {
                                                    appsetting.Element("value").Value = serverVersion;
                                                    udoc.Save(filename);
                                                }
                                            }
                                            catch(Exception ex)
                                            {
                                                Func.SystemLogger(LogStatus.ERROR, this, new String[] { ex.Message + Environment.NewLine + ex.StackTrace });
                                            }
                                        }

                                        // The second executable's config gets the same treatment,
                                        // inside its own try block, so a failure in the first
                                        // config does not prevent this update.
                                        filename = appRootPath + "UptI4Framework2.exe.config";
                                        if (!File.Exists(filename))
                                        {
                                            filename = appRootPath + "UpdateI4Framework2.exe.config";
                                        }
                                        if (File.Exists(filename))
                                        {
                                            try
                                            {
                                                XDocument udoc = XDocument.Load(filename);
                                                var appsetting = udoc.Descendants("setting").Where(element => (string)element.Attribute("name") == "AppVersion").FirstOrDefault();
                                                if (appsetting != null)
                                                {
                                                    appsetting.Element("value").Value = serverVersion;
                                                    udoc.Save(filename);
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                Func.SystemLogger(LogStatus.ERROR, this, new String[] { ex.Message + Environment.NewLine + ex.StackTrace });
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // If the failure happens before the save above,
                                        // UpdateManagerCurrVer keeps the old version. The
                                        // downloaded files are cleaned up either way.
                                        Func.SystemLogger(LogStatus.ERROR, this, new String[] { ex.Message + Environment.NewLine + ex.StackTrace });

                                        if (File.Exists(zipPath))
                                        {
                                            File.Delete(zipPath);
                                        }

                                        if (Directory.Exists(unzipDir))
                                        {
                                            MainContent.DeleteDirectory(unzipDir);
                                        }
                                    }

                                }
                                else
                                {
                                    // When extraction fails, the zip and the partial extraction
                                    // are removed and update.xml is not touched.
                                    if (File.Exists(zipPath))
                                    {
                                        File.Delete(zipPath);
                                    }

                                    if (Directory.Exists(unzipDir))
                                    {
                                        MainContent.DeleteDirectory(unzipDir);
                                    }
                                }
                            }
                            else
                            {
                                File.Delete(zipPath);
                            }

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
        /// Passes the TCore key, server version and current version to a modal download window and
        /// blocks until that window closes.
        /// </summary>
        private void CheckTCoreUpdate()
        {
            DownloadWindow win = new DownloadWindow(Func.GetAppGlobalPermanentData("TCoreName","TCore", false), tcore_server_ver, Func.GetResource("APPM.k908", "is downloading...").ToString(), false);
            win.tcore_id = tcore_id;
            win.tcore_server_ver = tcore_server_ver;
            win.tcore_curr_ver = tcore_ver;
            win.ShowInTaskbar = true;
            win.ShowDialog();
        }

        /// <summary>
        /// Same pattern as the TCore window, but with the app-manager key and versions.
        /// </summary>
        private void CheckAppManagerUpdate()
        {
            DownloadWindow win = new DownloadWindow(Func.GetResource("App.Name", "APP Manager").ToString(), appm_server_ver, Func.GetResource("APPM.k908", "is downloading...").ToString(), false);
            win.appm_id = appm_id;
            win.appm_server_ver = appm_server_ver;
            win.appm_curr_ver = appm_ver;
            win.ShowInTaskbar = true;
            win.ShowDialog();
        }

        /// <summary>
        /// Same pattern for permanent data; the window title comes from the "Setting File"
        /// resource.
        /// </summary>
        private void CheckPermanentDataUpdate()
        {
            DownloadWindow win = new DownloadWindow(Func.GetResource("APPM.k942", "Setting File").ToString(), PermanentDataServerVer, Func.GetResource("APPM.k908", "is downloading...").ToString(), false);
            win.ShowInTaskbar = true;
            win.pdata_id = PermanentDataKey;
            win.pdata_server_ver = PermanentDataServerVer;
            win.pdata_curr_ver = PermanentDataCurrVer;
            win.ShowInTaskbar = true;
            win.ShowDialog();
        }

        /// <summary>
        /// Same pattern for the parameter files, using FilesKey and the Files versions.
        /// </summary>
        private void CheckFilesUpdate()
        {
            DownloadWindow win = new DownloadWindow(Func.GetResource("APPM.k946", "Parameter Files").ToString(), FilesServerVer, Func.GetResource("APPM.k908", "is downloading...").ToString(), false);
            win.ShowInTaskbar = true;
            win.files_id = FilesKey;
            win.files_server_ver = FilesServerVer;
            win.files_curr_ver = FilesCurrVer;
            win.ShowInTaskbar = true;
            win.ShowDialog();
        }
    }
}
