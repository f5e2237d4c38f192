/*
 * Checks for and installs a newer build of the update manager component on background threads. It
 * reads the component key and the installed and pending versions from update.xml in the app root,
 * then asks AppManagerInfo for the server version. On completion it either downloads a binary
 * through AppManagerBinary or applies a zip already in the Update folder. UpdateManager unpacks
 * that zip into Update\Unzip, copies it over the app root, and records the new version in
 * update.xml and in the AppVersion setting of up to two config files. The four public string
 * fields carry versions between these steps, so the completion handlers rely on values set earlier
 * by CheckAvailableUpdateManager or DownloadBinary.
 */
using I4Framework.Serializable;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using System.IO.Compression;
using System.IO;
using System.Threading;
using I4Framework;
using System.Diagnostics;
using System.Xml;
using System.Xml.Linq;
using Newtonsoft.Json;
using System.Net.NetworkInformation;
using System.Text;
using Path = System.IO.Path;

namespace APPManager.Download
{
    class CheckUpdateManagerUpdate
    {
        public static CheckUpdateManagerUpdate self = null;

        /// <summary>
        /// Component key read from UpdateManagerKey; used as the download id and as the prefix of
        /// the zip name key.version.zip.
        /// </summary>
        public string update_manager_id = "";
        /// <summary>
        /// Installed version (UpdateManagerCurrVer); compared with update_manager_new_ver to decide
        /// whether a pending version still has to be downloaded.
        /// </summary>
        public string update_manager_ver = "";
        /// <summary>
        /// Pending version (UpdateManagerNewVer); DownloadBinary overwrites it with its
        /// curr_version argument.
        /// </summary>
        public string update_manager_new_ver = "";
        /// <summary>
        /// Server version, set from AppManagerInfo.version in the info completion handler or from
        /// DownloadBinary's version argument.
        /// </summary>
        public string update_manager_server_ver = "";

        /// <summary>
        /// Returns at once and does the work on a new thread. If update.xml is missing, nothing
        /// happens and no handler runs. Exceptions are logged rather than rethrown, because an
        /// unhandled exception on a worker thread would end the process.
        /// </summary>
        public void CheckAvailableUpdateManager()
        {
            Thread UpdateThread = new Thread(() =>
            {
                try {
                    // Prop.AppRootPath is joined without a separator, so it has to end with one
                    // for this path to point inside the root.
                    string update_path = Prop.AppRootPath + "update.xml";
                    if (!File.Exists(update_path)) { return; }
                    Property<string, string> property = new Property<string, string>();
                    using (XmlTextReader r = new XmlTextReader(update_path))
                    {
                        property.ReadXml(r);
                    }
                    // The same three keys are read again by UpdateManager through XmlDocument.
                    this.update_manager_id = property["UpdateManagerKey"];
                    this.update_manager_ver = property["UpdateManagerCurrVer"];
                    this.update_manager_new_ver = property["UpdateManagerNewVer"];

                    // Handlers are attached before Download, so a completion raised during that
                    // call is still delivered.
                    AppManagerInfo ExtInfo = new AppManagerInfo();
                    ExtInfo.OnCompletedEvent += new AppManagerInfo.DownloadCompletedDelegate(updateManagerInfo_OnCompletedEvent);
                    ExtInfo.OnFailedEvent += new AppManagerInfo.DownloadFailedDelegate(updateManagerInfo_OnFailedEvent);
                    ExtInfo.Download(this.update_manager_id);
                }
                catch (Exception ex)
                {
                    Func.SystemLogger(Define.LogStatus.Error, this, new string[] { ex.Message + Environment.NewLine + ex.StackTrace });
                }
            });
            // A new thread is a foreground thread by default, so it keeps the process alive until
            // Download returns.
            UpdateThread.SetApartmentState(ApartmentState.MTA);
            UpdateThread.Start();
        }

        /// <summary>
        /// Only logs; no retry is made and the fields keep their current values.
        /// </summary>
        private void updateManagerInfo_OnFailedEvent(object sender, EventArgs e)
        {
            Func.SystemLogger(Define.LogStatus.Warning, this, new string[] { "updateManagerInfo_OnFailedEvent" });
        }

        /// <summary>
        /// Stores the server version and the pending version, then downloads on a new thread.
        /// Called from the info handler when CompareVersion returns true. For example, version
        /// "1.2" and curr_version "1.1" request id at 1.2, with the name UpdateManagerNewVer and
        /// "1.1" as the last two arguments.
        /// </summary>
        public void DownloadBinary(string id, string version, string curr_version)
        {
            // Fields are set before the thread starts; the lambda reads these fields, not the
            // parameters.
            this.update_manager_server_ver = version;
            this.update_manager_new_ver = curr_version;
            Thread DownloaderThread = new Thread(() =>
            {
                try {
                    AppManagerBinary ExtDown = new AppManagerBinary();
                    ExtDown.OnDownloadCompletedEvent += new AppManagerBinary.DownloadCompletedDelegate(updateManagerBinary_OnCompletedEvent);
                    ExtDown.OnFailedEvent += new AppManagerBinary.DownloadFailedDelegate(updateManagerBinary_OnFailedEvent);
                    ExtDown.Download(id, this.update_manager_server_ver, "UpdateManagerNewVer", this.update_manager_new_ver);
                }
                catch (Exception ex)
                {
                    Func.SystemLogger(Define.LogStatus.Error, this, new string[] { ex.Message + Environment.NewLine + ex.StackTrace });
                }
            });
            DownloaderThread.SetApartmentState(ApartmentState.MTA);
            DownloaderThread.Start();
        }

        /// <summary>
        /// Runs once the server info download finishes. sender has to be the AppManagerInfo that
        /// raised the event, because its version is read without a null check. There are three
        /// outcomes: fetch the server binary, install a zip already on disk, or download the
        /// pending version when it differs from the installed one.
        /// </summary>
        private void updateManagerInfo_OnCompletedEvent(object sender, EventArgs e)
        {
            AppManagerInfo ManagerInfo = sender as AppManagerInfo;
            this.update_manager_server_ver = ManagerInfo.version;
            // When CompareVersion returns true for (server, pending), the server build is fetched
            // through DownloadBinary, and UpdateManager runs when it completes.
            if (MainContent.CompareVersion(this.update_manager_server_ver, this.update_manager_new_ver)) { DownloadBinary(this.update_manager_id, this.update_manager_server_ver, this.update_manager_new_ver); }
            else {
                // This is the same name UpdateManager builds, Update\key.pending.zip; for example,
                // key "UM" and pending "1.1" give Update\UM.1.1.zip.
                if (File.Exists(Prop.AppRootPath + "Update\\" + this.update_manager_id + "." + this.update_manager_new_ver + ".zip"))
                {
                    // 업그레이드 파일 존재
                    UpdateManager();
                }
                else {
                    // A pending version that differs from the installed one but has no zip on disk
                    // is downloaded; when the two are equal, nothing happens.
                    if (this.update_manager_new_ver != this.update_manager_ver)
                    {
                        // 다운로드 
                        Thread DownloaderThread = new Thread(() =>
                        {
                            try
                            {
                                AppManagerBinary ExtDown = new AppManagerBinary();
                                ExtDown.OnDownloadCompletedEvent += new AppManagerBinary.DownloadCompletedDelegate(updateManagerBinary_OnCompletedEvent);
                                ExtDown.OnFailedEvent += new AppManagerBinary.DownloadFailedDelegate(updateManagerBinary_OnFailedEvent);
                                // Unlike DownloadBinary, this requests the pending version and
                                // passes the installed version as the last argument.
                                ExtDown.Download(this.update_manager_id, this.update_manager_new_ver, "UpdateManagerNewVer", this.update_manager_ver);
                            }
                            catch (Exception ex)
                            {
                                Func.SystemLogger(Define.LogStatus.Error, this, new string[] { ex.Message + Environment.NewLine + ex.StackTrace });
                            }
                        });
                        DownloaderThread.SetApartmentState(ApartmentState.MTA);
                        DownloaderThread.Start();
                    }
                }
            }
        }

        /// <summary>
        /// Only logs; UpdateManager is not called.
        /// </summary>
        private void updateManagerBinary_OnFailedEvent(object sender, EventArgs e)
        {
            Func.SystemLogger(Define.LogStatus.Warning, this, new string[] { "updateManagerBinary_OnFailedEvent" });
        }

        /// <summary>
        /// UpdateManager rereads update.xml itself, so the install does not depend on this
        /// instance's fields.
        /// </summary>
        private void updateManagerBinary_OnCompletedEvent(object sender, EventArgs e)
        {
            UpdateManager();
        }

        /// <summary>
        /// Installs the pending version. It reads the key, current and new versions from update.xml
        /// and goes on only when the key and new version are non-empty and the new version differs
        /// from the current one. On success the zip and the unzip folder are removed and
        /// UpdateManagerCurrVer becomes the new version. If unzip or copy fails, they are removed
        /// instead, so a later run has to download again.
        /// </summary>
        private void UpdateManager()
        {
            try
            {
                string update_manager_key = "";
                string update_manager_curr_ver = "";
                string update_manager_new_ver = "";

                string update_path = Prop.AppRootPath + "update.xml";
                if (!File.Exists(update_path)) { return; }

                XmlDocument UpdateDoc = new XmlDocument();
                UpdateDoc.Load(update_path);

                #region Xml 문서만으로 제어
                // Each property element must carry the name as its first attribute and the value
                // as its second; attributes are matched by position, not by name.
                XmlNodeList NodeList = UpdateDoc.SelectNodes("//property");

                foreach (XmlNode Node in NodeList)
                {
                    XmlAttributeCollection Collects = Node.Attributes;
                    switch (Collects[0].Value)
                    {
                        case "UpdateManagerKey":
                            update_manager_key = Collects[1].Value;
                            break;
                        case "UpdateManagerCurrVer":
                            update_manager_curr_ver = Collects[1].Value;
                            break;
                        case "UpdateManagerNewVer":
                            update_manager_new_ver = Collects[1].Value;
                            break;
                        default:
                            break;
                    }
                }
                UpdateDoc.Save(update_path);
                #endregion

                // For example, current "1.0" and new "1.1" go ahead; equal versions or an empty
                // key or new version do nothing.
                if (update_manager_key != "" && update_manager_new_ver != "" && update_manager_curr_ver != update_manager_new_ver)
                {
                    #region 파일 업데이트

                    string app_root_path = Prop.AppRootPath;
                    string update_dir = Prop.AppRootPath + "Update";
                    string update_unzip_dir = Prop.AppRootPath + "Update\\Unzip";
                    string zip_file = update_dir + "\\" + update_manager_key + "." + update_manager_new_ver + ".zip";
                    FileInfo UpdateFileInfo = new FileInfo(zip_file);
                    // A missing zip ends the method quietly; a zero-byte zip is deleted without
                    // logging.
                    if (File.Exists(zip_file))
                    {
                        if (UpdateFileInfo.Length > 0)
                        {
                            try
                            {
                                // Clearing the folder first keeps files left from an earlier
                                // attempt from being copied over the app root.
                                if (Directory.Exists(update_unzip_dir)) { MainContent.DeleteDirectory(update_unzip_dir); }
                                Directory.CreateDirectory(update_unzip_dir);
                                // The entry-name encoding comes from the AppBinaryEncoding app
                                // property, with "UTF-8" as the default, and is handed to
                                // MainContent.UnZip.
                                Encoding enc = System.Text.Encoding.GetEncoding(Func.GetAppProperty("AppBinaryEncoding", "UTF-8").ToString());
                                if (MainContent.UnZip(zip_file, update_unzip_dir, enc))
                                {
                                    try
                                    {
                                        DirectoryInfo di = new DirectoryInfo(update_unzip_dir);
                                        MainContent.CopyTo(di, app_root_path, true);
                                        if (File.Exists(zip_file))
                                        {
                                            File.Delete(zip_file);
                                        }
                                        if (Directory.Exists(update_unzip_dir)) { MainContent.DeleteDirectory(update_unzip_dir); }

                                        // 현재 버전 정보 저장
                                        foreach (XmlNode Node in NodeList)
                                        {
                                            // Reuses NodeList from the same UpdateDoc, so only the
                                            // UpdateManagerCurrVer value changes before the save
                                            // below.
                                            XmlAttributeCollection Collects = Node.Attributes;
                                            if (Collects[0].Value == "UpdateManagerCurrVer")
                                            {
                                                Collects[1].Value = update_manager_new_ver;
                                            }
                                        }
                                        UpdateDoc.Save(update_path);

                                        #region 환경설정 파일 버전 변경(1)
                                        // The first of two file names that exists is used; if
                                        // neither exists, this step is skipped. Only the first
                                        // setting named AppVersion gets its value element changed.
                                        var nameUptI4Framework = app_root_path + "UptI4Framework.exe.config";
                                        if (!File.Exists(nameUptI4Framework)) { nameUptI4Framework = app_root_path + "UpdateI4Framework.exe.config"; }

                                        if (File.Exists(nameUptI4Framework))
                                        {
                                        
                                            try
                                            {                                            
                                                XDocument xDoc = XDocument.Load(nameUptI4Framework);
                                                var setting = xDoc.Descendants("setting")
                                                    .Where(element => (string)element.Attribute("name") == "AppVersion")
                                                    .FirstOrDefault();
                                                if (setting != null) {
                                                    // If the setting has no value child, the exception
                                                    // is logged by the catch below and the second config
                                                    // is still processed.
                                                    setting.Element("value").Value = update_manager_new_ver;
                                                    xDoc.Save(nameUptI4Framework);
                                                }                                              
                                            }
                                            catch (Exception ex)
                                            {
                                                Func.SystemLogger(Define.LogStatus.Error, this, new string[] { ex.Message + Environment.NewLine + ex.StackTrace });
                                            }
                                        }
                                        #endregion
                                        #region 환경설정 파일 버전 변경(2)
                                        // Same change for the second pair of config names; a
                                        // failure here is logged on its own and does not undo the
                                        // earlier steps.
                                        var nameUptI4Framework2 = app_root_path + "UptI4Framework2.exe.config";
                                        if (!File.Exists(nameUptI4Framework2)) { nameUptI4Framework2 = app_root_path + "UpdateI4Framework2.exe.config"; }

                                        if (File.Exists(nameUptI4Framework2))
                                        {                                                                                                                                                  
                                            try
                                            {                                                
                                                XDocument xDoc = XDocument.Load(nameUptI4Framework2);
                                                var setting = xDoc.Descendants("setting")
                                                    .Where(element => (string)element.Attribute("name") == "AppVersion")
                                                    .FirstOrDefault();
                                                if (setting != null)
                                                {
                                                    setting.Element("value").Value = update_manager_new_ver;
                                                    xDoc.Save(nameUptI4Framework2);
                                                }                                                
                                            }
                                            catch (Exception ex)
                                            {
                                                Func.SystemLogger(Define.LogStatus.Error, this, new string[] { ex.Message + Environment.NewLine + ex.StackTrace });
                                            }
                                        }
                                        #endregion
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failure during copy or version recording deletes the
                                        // zip and the unzip folder, but files already copied and
                                        // any saved update.xml change stay in place.
                                        Func.SystemLogger(Define.LogStatus.Error, this, new string[] { ex.Message + Environment.NewLine + ex.StackTrace });
                                        if (File.Exists(zip_file))
                                        {
                                            File.Delete(zip_file);
                                        }
                                        if (Directory.Exists(update_unzip_dir)) { MainContent.DeleteDirectory(update_unzip_dir); }
                                    }
                                }
                                else
                                {
                                    // UnZip returned false, so the zip and the unzip folder are
                                    // both removed, without logging.
                                    if (File.Exists(zip_file))
                                    {
                                        File.Delete(zip_file);
                                    }
                                    if (Directory.Exists(update_unzip_dir)) { MainContent.DeleteDirectory(update_unzip_dir); }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Reached for failures before UnZip returns, such as an unknown
                                // encoding name; the zip is kept, so a later run can try it again.
                                Func.SystemLogger(Define.LogStatus.Error, this, new string[] { ex.Message + Environment.NewLine + ex.StackTrace });
                            }
                        }
                        else
                        {
                            File.Delete(zip_file);
                        }
                    }                     
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Catches errors loading update.xml and from the positional attribute reads, such
                // as a property element without the expected attributes.
                Func.SystemLogger(Define.LogStatus.Error, this, new string[] { ex.Message + Environment.NewLine + ex.StackTrace });
            }
        }
    }
}
