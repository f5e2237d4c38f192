/*
 * Runs the main window of a desktop utility that starts game launchers and a browser and passes
 * their process names to Crash, looks up IP details, shows hardware data through WMI, and keeps a
 * tray icon that tracks memory use. Nearly all behavior is wired in the constructor as lambdas on
 * designer controls. The Load handler then seeds registry defaults, fades the window in, starts
 * the memory worker and the update thread, and sets tooltips. The four section buttons share one
 * pattern: call Helpers.Main.ClearDynamicPanels, move the Firebrick highlight, then call ShowPanel
 * with their panel. Handlers share state through static fields of Helpers.Main and through
 * current-user registry values read and written with RegWork.
 */
using AppManager.Helpers;
using AppManager.Properties;
using Microsoft.Win32;
using OpenHardwareMonitor.Hardware;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Management.Automation;
using System.Diagnostics.Eventing.Reader;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using AppManager.Forms;
using System.Net.Http;
using System.Text;
using System.Linq;
using System.Security.Principal;
using System.IO;
using System.Management;
using System.Diagnostics.PerformanceData;

namespace AppManager
{
    public partial class AppManager : Form
    {   
        private string curVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
        /// <summary>
        /// The color roundedButton1 returns to on MouseLeave. MouseEnter saves the current color
        /// here before painting the hover color, and the Click handler overwrites it with
        /// Firebrick. So leaving a button that was just selected keeps the selected look instead of
        /// the white it had before the hover.
        /// </summary>
        private Color appColor = Color.Firebrick;
        private float step = 0f;
        private Color currentColor = Color.Red;
        private Color targetColor = Color.LightBlue;
        private IContainer components = null;
        /// <summary>
        /// Wires the whole window. InitializeComponent has to run before any control is touched.
        /// Every handler attached below runs only when its event fires, and the Load handler runs
        /// only after the constructor returns, when the form is first shown.
        /// </summary>
        public AppManager()
        {
            // Any relative path used later resolves against the executable's folder instead of the
            // directory the process was started from.
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            InitializeComponent();
            Text = "AppManager " + curVersion;

            // The update and connectivity notices are decided once, at construction. With a
            // connection, an available update also arms the first-launch path in Load. Without
            // one, an offline notice and lbl_offline_mode are shown.
            if (Internet.IsOK())
            {
                if(CheckUpdater.IsAvaiableUpdate() == true)
                {
                    // Setting "first" and "aboutNoty" to "true" makes Load take its first-launch
                    // branch after an update. That branch shows the welcome notice and
                    // AboutProgram once, flips "aboutNoty" back to "false", and recreates the
                    // stored launcher paths.
                    firstLaunch = true;
                    RegWork.Create(RegWork.RegistryMode.CurrentUser, true, true, "first", "true", "");
                    RegWork.Create(RegWork.RegistryMode.CurrentUser, true, true, "aboutNoty", "true", "");
                    new Notyfication().LoadingAvaiableUpdate();
                }
                // A null CheckUpdater.readVersion after the check is treated as a failed contact
                // with the update server and shown as an 8-second error notice. This runs whether
                // or not an update was found.
                if(CheckUpdater.readVersion == null) new Notyfication().Loading("Не удалось подключиться к серверу обновлений. Вероятно, проблема на стороне сервера. Пожалуйста, повторите попытку позже", true, 8000);
            }
            else
            {
                new Notyfication().Loading("Вы не подключены к Интернету. Подключитесь, чтобы получить доступ к обновлениям", true, 8000);
                lbl_offline_mode.Visible = true;
            }
            // The result only changes the AppMan label text when TakeMemory returns false. The
            // constructor still carries on and wires the rest of the window.
            if (Instance.TakeMemory()) { } else AppMan.Text = "Запущена другая копия программы";

            // A mouse press on the title label or on any of the four section panels is rerouted to
            // the form itself. Capture is released on both the control and the form, then a
            // message built for this form's Handle with the codes shown is passed straight to
            // WndProc.
            List<Control> controls = new List<Control> { AppMan, panelApps, panelAboutSystem, panelNetwork, panelSettings };
            controls.ForEach(x => x.MouseDown += (s, y) =>
            {
                x.Capture = false;
                Capture = false;
                var m = Message.Create(Handle, 161, new IntPtr(2), IntPtr.Zero);
                WndProc(ref m);
            });
            
            
            // Draws a fixed red divider at x = 145 from y = 40 to y = 252, in form client
            // coordinates, on every Paint. The pen is created and disposed per paint, so nothing
            // is held between repaints.
            Paint += (s, e) =>
            {
                using (Pen redPen = new Pen(Color.Red)) e.Graphics.DrawLine(redPen, 145, 40, 145, 252);
            };
            // The tray icon is made visible here and hidden and disposed again in FormClosing. Its
            // image is replaced every second by the memory worker that Load starts.
            notifyIcon1.Visible = true;
            timerFade.Start();

            // The browser path comes from the default value of HKCR\https\shell\open\command. For
            // example, "\"C:\Apps\chrome.exe\" --single-argument %1" loses the argument text, then
            // its first character (the opening quote), then the trailing quote, leaving
            // C:\Apps\chrome.exe. Because the argument text is cut by exact match, the
            // middle-click notice tells the user not to edit it. The same path is used by the
            // browser button's click and hover handlers.
            // A missing or empty value fails inside the try, so the catch below handles it too.
            string pathBrowser = "";
            try
            {
                pathBrowser = RegWork.GetValue(RegWork.RegistryMode.ClassesRoot, "", false, @"https\shell\open\command").Replace(" --single-argument %1", "").Remove(0, 1).Trim('\"');
                using (System.Drawing.Icon appIcon = System.Drawing.Icon.ExtractAssociatedIcon(pathBrowser))
                {
                    // ToBitmap returns a new Bitmap, so the extracted icon can be disposed at the
                    // end of the using block while the button keeps the bitmap.
                    ExitBrowser.Image = appIcon.ToBitmap();
                }
            }
            catch (Exception)
            {
                // Load compares ExitBrowser.Image with ErrorImage to choose the warning tooltip,
                // so this assignment is what marks the browser path as not found for the rest of
                // the session.
                ExitBrowser.Image = ExitBrowser.ErrorImage;
                new Notyfication().Loading("Ошибка в поиске путей для браузера.\nЕсли ошибка появляется вновь,\nто нажмите в программе на кнопку браузера колесом мыши.", true, 10000);
            }

            #region Autorun
            
            // Seeds "Autorun" with "false" when it is missing, so the read below finds a value.
            // The checkbox is checked only for the exact text "true"; any other stored text shows
            // as unchecked.
            if(RegWork.GetValue(RegWork.RegistryMode.CurrentUser, "Autorun", true, "") == null) RegWork.Create(RegWork.RegistryMode.CurrentUser, true, true, "Autorun", "false", "");

            chk_Autorun.Checked = RegWork.GetValue(RegWork.RegistryMode.CurrentUser, "Autorun", true, "") == "true" ? true : false;
            #endregion


            // Changes to the checkbox are handled entirely by Helpers.Main.CheckAutorun, which
            // receives the checkbox itself. This constructor writes "Autorun" only in the initial
            // seed.
            chk_Autorun.Click += (s, y) =>  Helpers.Main.CheckAutorun(chk_Autorun);
            
            // Apps section. Like the other three section buttons, it calls ClearDynamicPanels
            // first and acts only when its panel is hidden, so a second click on the selected
            // section changes nothing else.
            roundedButton1.Click += (s, y) =>
            {
                Helpers.Main.ClearDynamicPanels(this);
                if (panelApps.Visible == false)
                {
                    // Only direct children of the form are scanned. A button counts as the current
                    // selection purely by having BackColor Firebrick, which is how the previously
                    // selected section button is reset to white with black text.
                    foreach (Button b in Controls.OfType<Button>())
                    {
                        if (b.BackColor == Color.Firebrick)
                        {
                            b.BackColor = Color.White;
                            b.ForeColor = Color.Black;
                        }
                    }
                    roundedButton1.BackColor = Color.Firebrick;
                    roundedButton1.ForeColor = Color.White;
                    // Stored so that the MouseLeave which follows, while the pointer is still over
                    // the button, restores Firebrick rather than the white captured on MouseEnter.
                    appColor = Color.Firebrick;

                    ShowPanel(panelApps);
                }
            };
            // Hover pattern shared by all four section buttons. MouseEnter saves whatever color is
            // current, then paints IndianRed with white text; MouseLeave puts the saved color back
            // and always sets black text, including on the selected button. A button reset to
            // white by another section's click returns to white on its next leave, because its
            // next MouseEnter saves white.
            roundedButton1.MouseEnter += (s, y) =>
            {
                appColor = roundedButton1.BackColor;
                roundedButton1.ForeColor = Color.White;
                roundedButton1.BackColor = Color.IndianRed;
                Cursor = Cursors.Hand;
            };
            roundedButton1.MouseLeave += (s, y) =>
            {
                roundedButton1.BackColor = appColor;
                roundedButton1.ForeColor = Color.Black;
                Cursor = Cursors.Default;
            };

            // Network section. After ShowPanel it fetches the caller's public IP as JSON from the
            // IP lookup service and writes the "ip" field into label3.
            roundedButton2.Click += (s, y) =>
            {
                Helpers.Main.ClearDynamicPanels(this);
                if (panelNetwork.Visible == false)
                {
                    foreach (Button b in Controls.OfType<Button>())
                    {
                        if (b.BackColor == Color.Firebrick)
                        {
                            b.BackColor = Color.White;
                            b.ForeColor = Color.Black;
                        }
                    }
                    roundedButton2.BackColor = Color.Firebrick;
                    roundedButton2.ForeColor = Color.White;
                    netColor = Color.Firebrick;

                    ShowPanel(panelNetwork);

                    // The download is synchronous inside the click handler. The window does not
                    // process input or repaint until the request returns or fails.
                    using (WebClient webClient = new WebClient())
                    {
                        try
                        {
                            string myIpJson = webClient.DownloadString("http://ipwhois.app/json/");
                            // JavaScriptSerializer turns a JSON object into a string-keyed
                            // dictionary, so indexing the dynamic result with "ip" reads that key.
                            // A response without the key throws and lands in the catch.
                            dynamic myIp = new JavaScriptSerializer().Deserialize<Object>(myIpJson);
                            label3.Text = label3.Text = myIp["ip"];
                        }
                        catch (System.Exception) 
                        { 
                            // On failure the label is rewritten only when Internet.IsOK also
                            // returns false. Otherwise label3 keeps whatever it showed before.
                            if (!Internet.IsOK())
                            {
                                label3.Text = "IP не найден, проверьте подключение к Интернету";
                            }
                            
                        }
                    }                    
                }
            };

            // Clicking the shown IP copies it into the lookup box, ready for button3.
            label3.Click += (s, y) => textBox2.Text = label3.Text;

            // Pressing Enter in the lookup box runs the same handler as clicking button3.
            textBox2.KeyDown += (s, y) =>
            {
                if (y.KeyData == Keys.Return)
                {
                    button3.PerformClick();
                }
            };
            textBox2.TextChanged += (s, y) => 
            {
                // Only the last character is removed when any character other than a digit, '-' or
                // '.' is present. Setting Text raises TextChanged again, so this repeats until the
                // text is clean. Pasting "10.x.1" drops "1", then ".", then "x", leaving "10.", so
                // everything from the first bad character onward is lost. The caret is then moved
                // to the end.
                if (Regex.IsMatch(textBox2.Text, "[^0-9-.]")) textBox2.Text = textBox2.Text.Remove(textBox2.Text.Length - 1);
                textBox2.SelectionStart = textBox2.Text.Length;
            };

            // Looks up the typed address. The box and button stay disabled for the duration, and
            // both the success path and the catch enable them again. The request and parsing run
            // on a pool thread; only the label updates go back to the UI thread.
            button3.Click += async (s, y) => 
            {
                textBox2.Enabled = false;
                button3.Enabled = false;
                try
                {
                    await Task.Run(() =>
                    {
                        WebClient wc = new WebClient();
                        // The typed text is appended to the XML endpoint unchanged. A response
                        // containing "invalid" anywhere is treated as a rejected address: it only
                        // raises a notice and leaves the labels as they were.
                        string line = wc.DownloadString("http://ipwhois.app/xml/" + textBox2.Text);
                        if (!line.Contains("invalid"))
                        {
                            Action action = new Action(() =>
                            {
                                // The pattern needs the tags in exactly this order. Odd groups
                                // hold tag contents and even groups hold the text between tags, so
                                // group 1 is country, 11 city, 17 org, 21 timezone_gmt and 23
                                // currency, which is what the five labels receive. Without
                                // RegexOptions.Singleline the gaps cannot span line breaks. A
                                // failed match yields empty groups and blanks the labels.
                                var match = Regex.Match(line, "<country>(.*?)</country>(.*?)<country_capital>(.*?)</country_capital>(.*?)<country_phone>(.*?)</country_phone>(.*?)<country_neighbours>(.*?)</country_neighbours>(.*?)<region>(.*?)</region>(.*?)<city>(.*?)</city>(.*?)<latitude>(.*?)</latitude>(.*?)<longitude>(.*?)</longitude>(.*?)<org>(.*?)</org>(.*?)<timezone>(.*?)</timezone>(.*?)<timezone_gmt>(.*?)</timezone_gmt>(.*?)<currency>(.*?)</currency>");
                                label27.Text = match.Groups[1].ToString();
                                label22.Text = match.Groups[11].ToString();
                                label16.Text = match.Groups[23].ToString();
                                label10.Text = match.Groups[17].ToString();
                                label12.Text = match.Groups[21].ToString();
                            });

                            // The action is built on the pool thread. Invoke runs it on the UI
                            // thread and waits for it to finish, so the labels are never touched
                            // from the worker.
                            if (InvokeRequired) Invoke(action);
                            else action();
                        }
                        else
                        {
                            new Notyfication().Loading("Неверный формат", true, 3500);
                        }
                    });
                    textBox2.Enabled = true;
                    button3.Enabled = true;
                }
                catch (Exception) 
                {
                    // Any exception from the download, the regex or Invoke replaces all five
                    // labels with one not-found text and re-enables input, so the box never stays
                    // locked.
                    label16.Text = "Данные не найдены";
                    label22.Text = label16.Text;
                    label27.Text = label16.Text;
                    label10.Text = label16.Text;
                    label12.Text = label16.Text;
                    textBox2.Enabled = true;
                    button3.Enabled = true;
                }
            };
            roundedButton2.MouseEnter += (s, y) =>
            {
                netColor = roundedButton2.BackColor;
                roundedButton2.ForeColor = Color.White;
                roundedButton2.BackColor = Color.IndianRed;
                Cursor = Cursors.Hand;
            };
            roundedButton2.MouseLeave += (s, y) =>
            {
                roundedButton2.BackColor = netColor;
                roundedButton2.ForeColor = Color.Black;
                Cursor = Cursors.Default;
            };

            // Settings section. It fills tb1 to tb7 from the stored paths, sets the seven icons
            // and shows the saved sensor colors, then calls ShowPanel.
            roundedButton3.Click += async (s, y) =>
            {
                Helpers.Main.ClearDynamicPanels(this);
                // With a connection, the handler polls every 100 ms until Main.profilesSteam has
                // been assigned. There is no time limit, so the panel does not open before that
                // happens. Offline, the wait is skipped.
                if(Internet.IsOK()) while (Helpers.Main.profilesSteam == null) await Task.Delay(100);
                if (panelSettings.Visible == false)
                {
                    foreach (Button b in Controls.OfType<Button>())
                    {
                        if (b.BackColor == Color.Firebrick)
                        {
                            b.BackColor = Color.White;
                            b.ForeColor = Color.Black;
                        }
                    }
                    roundedButton3.BackColor = Color.Firebrick;
                    roundedButton3.ForeColor = Color.White;
                    settingsColor = Color.Firebrick;

                    // The order matters: tb3 holds pOrigin and tb4 holds pDiscord. btnConfirm
                    // writes the boxes back under the same names, so the two lists have to stay in
                    // step.
                    tb1.Text = RegWork.GetValue(RegWork.RegistryMode.CurrentUser, "pSteam", true, "");
                    tb2.Text = RegWork.GetValue(RegWork.RegistryMode.CurrentUser, "pRockstar", true, "");
                    tb3.Text = RegWork.GetValue(RegWork.RegistryMode.CurrentUser, "pOrigin", true, "");
                    tb4.Text = RegWork.GetValue(RegWork.RegistryMode.CurrentUser, "pDiscord", true, "");
                    tb5.Text = RegWork.GetValue(RegWork.RegistryMode.CurrentUser, "pUplay", true, "");
                    tb6.Text = RegWork.GetValue(RegWork.RegistryMode.CurrentUser, "pEpicGamesLauncher", true, "");
                    tb7.Text = RegWork.GetValue(RegWork.RegistryMode.CurrentUser, "pDS4W", true, "");

                    // The icons are reassigned from resources on every visit to the section.
                    pb1.Image = Resources.steam_101;
                    pb2.Image = Resources.Launcher_100;
                    pb3.Image = Resources.EALauncher_IDI_ICON1;
                    pb4.Image = Resources.app;
                    pb5.Image = Resources.Uplay_101;
                    pb6.Image = Resources.EpicGamesLauncher_123;
                    pb7.Image = Resources.DS4Windows_32512;

                    // A stored color is "R,G,B" text. Convert.ToByte throws on non-numeric text or
                    // on values outside 0 to 255, so each part must be a whole number in that
                    // range. For example, "255,165,0" gives an orange swatch. Fewer than three
                    // parts throws on the missing index.
                    if (RegWork.Exist(RegWork.RegistryMode.CurrentUser, true, true, "textColor", ""))
                    {
                        string? line = RegWork.GetValue(RegWork.RegistryMode.CurrentUser, "textColor", true, "");
                        string[] colors = line.Split(',');
                        pbText.BackColor = Color.FromArgb(Convert.ToByte(colors[0]), Convert.ToByte(colors[1]), Convert.ToByte(colors[2]));
                    }

                    if (RegWork.Exist(RegWork.RegistryMode.CurrentUser, true, true, "backColor", ""))
                    {
                        string? line = RegWork.GetValue(RegWork.RegistryMode.CurrentUser, "backColor", true, "");
                        string[] colors = line.Split(',');
                        pbBack.BackColor = Color.FromArgb(Convert.ToByte(colors[0]), Convert.ToByte(colors[1]), Convert.ToByte(colors[2]));
                    }

                    ShowPanel(panelSettings);
                }
            };
            // A two-click color editor. The first click adds a color panel for "textColor" next to
            // pbText. The second click removes it and commits the values held at that moment in
            // Main.REDtemperatureText, GREENtemperatureText and BLUEtemperatureText, both to any
            // open Sensors labels and to the registry.
            pbText.Click += (s, y) =>
            {
                if (Controls.OfType<Panel>().Where(x => x.Name == "panelTextColor").Count() == 0)       
                {
                    Controls.Add(Main.CreateColorPanel(350, 135, 70, 90, "textColor", pbText, true));
                }
                else 
                {
                    // The panel is found through Main.p, so it must have been added there when it
                    // was created; First throws if it is absent. It is then taken out of both the
                    // form's controls and Main.p.
                    Controls.Remove(Main.p.Where(x => x.Name == "panelTextColor").First());
                    Main.p.Remove(Main.p.Find(x => x.Name == "panelTextColor"));
                    // Application.OpenForms is looked up by form Name, so this only finds a window
                    // whose Name is "Sensors". Only its direct Label children are recolored.
                    if (Application.OpenForms["Sensors"] != null)
                    {
                        foreach (Control a in Application.OpenForms["Sensors"].Controls.OfType<Label>())
                        {
                            a.ForeColor = Color.FromArgb(Main.REDtemperatureText, Main.GREENtemperatureText, Main.BLUEtemperatureText);
                        }
                    }
                    // Saved as "R,G,B", the same format the Settings click and Load parse back
                    // with Convert.ToByte.
                    RegWork.SetValue(RegWork.RegistryMode.CurrentUser, "textColor", string.Format("{0},{1},{2}", Main.REDtemperatureText, Main.GREENtemperatureText, Main.BLUEtemperatureText));
                    
                }
            };
            // The same two-click editor as pbText, for the background color. The new panel is
            // brought to the front, and closing it sets the open Sensors form's BackColor and
            // saves "backColor".
            pbBack.Click += (s, y) =>
            {
                if (Controls.OfType<Panel>().Where(x => x.Name == "panelBackColor").Count() == 0)
                {
                    Controls.Add(Main.CreateColorPanel(435, 135, 70, 90, "backColor", pbBack, false));
                    Controls.OfType<Panel>().Where(x => x.Name == "panelBackColor").First().BringToFront();
                }
                else
                {
                    Controls.Remove(Main.p.Where(x => x.Name == "panelBackColor").First());
                    Main.p.Remove(Main.p.Find(x => x.Name == "panelBackColor"));
                    if (Application.OpenForms["Sensors"] != null) Application.OpenForms["Sensors"].BackColor = Color.FromArgb(Main.REDtemperatureBack, Main.GREENtemperatureBack, Main.BLUEtemperatureBack);
                    RegWork.SetValue(RegWork.RegistryMode.CurrentUser, "backColor", string.Format("{0},{1},{2}", Main.REDtemperatureBack, Main.GREENtemperatureBack, Main.BLUEtemperatureBack));

                }
            };



            // Saves all seven path boxes under the names the Settings click reads, then shows a
            // confirmation text for two seconds before restoring the button text.
            btnConfirm.Click += async (s, y) =>
            {
                RegWork.SetValue(RegWork.RegistryMode.CurrentUser, "pSteam", tb1.Text, true, "");
                RegWork.SetValue(RegWork.RegistryMode.CurrentUser, "pRockstar", tb2.Text, true, "");
                RegWork.SetValue(RegWork.RegistryMode.CurrentUser, "pOrigin", tb3.Text, true, "");
                RegWork.SetValue(RegWork.RegistryMode.CurrentUser, "pDiscord", tb4.Text, true, "");
                RegWork.SetValue(RegWork.RegistryMode.CurrentUser, "pUplay", tb5.Text, true, "");
                RegWork.SetValue(RegWork.RegistryMode.CurrentUser, "pEpicGamesLauncher", tb6.Text, true, "");
                RegWork.SetValue(RegWork.RegistryMode.CurrentUser, "pDS4W", tb7.Text, true, "");
                btnConfirm.ForeColor = Color.Green;
                btnConfirm.Text = "Применено!";
                await Task.Delay(2000);
                btnConfirm.ForeColor = Color.Red;
                btnConfirm.Text = "Применить";
            };

            // Sets "first" back to "true", only when it currently reads "false", so the next Load
            // reruns first-launch setup; that setup recreates the launcher paths and
            // limitRAMValue. Then it opens Options unless a form with that Name is already open.
            btnReset.Click += (s, y) =>
            {
                if (RegWork.GetValue(RegWork.RegistryMode.CurrentUser, "first", true, "") == "false")
                    RegWork.SetValue(RegWork.RegistryMode.CurrentUser, "first", "true", true, "");
                if (Application.OpenForms["Options"] == null)
                    new Options().Show();
            };

            roundedButton3.MouseEnter += (s, y) =>
            {
                settingsColor = roundedButton3.BackColor;
                roundedButton3.ForeColor = Color.White;
                roundedButton3.BackColor = Color.IndianRed;
                Cursor = Cursors.Hand;
            };
            roundedButton3.MouseLeave += (s, y) =>
            {
                roundedButton3.BackColor = settingsColor;
                roundedButton3.ForeColor = Color.Black;
                Cursor = Cursors.Default;
            };

            // System info section. Hardware data is gathered through WMI on a pool thread only the
            // first time. Once lbOS has text, the task returns at once and the panel is shown with
            // the earlier results.
            roundedButton4.Click += async (s, y) => 
            {
                Helpers.Main.ClearDynamicPanels(this);
                if (panelAboutSystem.Visible == false)
                {
                    foreach (Button b in Controls.OfType<Button>())
                    {
                        if (b.BackColor == Color.Firebrick)
                        {
                            b.BackColor = Color.White;
                            b.ForeColor = Color.Black;
                        }
                    }
                    roundedButton4.BackColor = Color.Firebrick;
                    roundedButton4.ForeColor = Color.White;
                    aboutSysColor = Color.Firebrick;

                    await Task.Run(() => 
                    {
                        if (lbOS.Text == "" || lbOS == null)
                        {
                            string edition = "";
                            // Each result is appended with +=, so the labels build up across all
                            // returned instances. Invoke blocks the worker until the UI thread has
                            // applied each update.
                            foreach (ManagementObject getResult in new ManagementObjectSearcher(@"root\cimv2", "SELECT * FROM Win32_OperatingSystem").Get())
                            {
                                // Only an OSArchitecture value equal to the localized literal sets
                                // "x64"; any other text leaves the edition empty. The line
                                // combines caption, edition and build number, for example
                                // "<caption> x64 ( build 19045 )".
                                if ((string)getResult["OSArchitecture"] == "64-разрядная") edition = "x64";
                                Invoke(new Action(() => { lbOS.Text += (string)getResult["Caption"] + " " + edition + " ( build " + (string)getResult["BuildNumber"] + " )"; }));
                            }
                            foreach (ManagementObject getResult in new ManagementObjectSearcher(@"root\cimv2", "SELECT * FROM Win32_BaseBoard").Get())
                            {
                                Invoke(new Action(() => { lbBB.Text += (string)getResult["Manufacturer"] + " " + (string)getResult["Product"]; }));
                            }
                            foreach (ManagementObject getResult in new ManagementObjectSearcher(@"root\cimv2",
                            "SELECT * FROM Win32_Processor").Get())
                            {
                                // NumberOfCores and NumberOfLogicalProcessors are unboxed as uint.
                                // The processor name goes on one line and the two counts on the
                                // next.
                                Invoke(new Action(() => { lbP.Text += string.Format("{0}\n{1} ядер {2} потоков", (string)getResult["Name"], (uint)getResult["NumberOfCores"], (uint)getResult["NumberOfLogicalProcessors"]); }));
                            }

                            foreach (ManagementObject getResult in new ManagementObjectSearcher(@"root\cimv2", "select * from win32_videocontroller").Get())
                            {
                                // AdapterRAM is a byte count unboxed as uint. Dividing by 1048576
                                // gives MB, and a further division by 1000 gives the whole-GB
                                // figure, so 2147483648 bytes shows as "2048 MB (2 GB)". Each
                                // adapter ends with a new line.
                                Invoke(new Action(() => { lbV.Text += string.Format("{0}, {1} MB", (string)getResult["Name"], ((uint)getResult["AdapterRAM"])/ 1048576) + string.Format(" ({0} GB)", ((uint)getResult["AdapterRAM"]) / 1048576 / 1000) + Environment.NewLine; }));
                            }

                            string formFactor = "";
                            // FormFactor indexes the name table, so 8 gives DIMM and 12 gives
                            // SODIMM. The last module returned decides the text, a code beyond the
                            // table leaves the previous value, and with no modules the text stays
                            // empty.
                            foreach (ManagementObject getResult in new ManagementObjectSearcher(@"root\cimv2", "SELECT * FROM Win32_PhysicalMemory").Get())
                            {
                                string[] formFactorNames = { "Неизвестно", "Другое", "SIP", "DIP", "ZIP", "SOJ", "Особый", "SIMM", "DIMM", "TSOP", "PGA", "RIMM", "SODIMM", "SRIMM", "SMD", "SSMP", "QFP", "TQFP", "SOIC", "LCC", "PLCC", "BGA", "FPBGA", "LGA", "FB-DIMM" };
                                for (int i = 0; i < formFactorNames.Length; i++)
                                {
                                    if ((UInt16)getResult["FormFactor"] == i)
                                    {
                                        formFactor = formFactorNames[i];
                                    }
                                }
                            }                           
                            foreach (ManagementObject getResult in new ManagementObjectSearcher("SELECT * FROM Win32_ComputerSystem").Get())
                            {
                                // Total memory is truncated to whole GiB and then 1 is added, so
                                // 17095000000 bytes (15.9 GiB) shows as 16 GB, prefixed by the
                                // form factor found above. Without a scope, the searcher uses
                                // WMI's default namespace, root\cimv2.
                                Invoke(new Action(() => { lbR.Text += string.Format("{0} {1} GB", formFactor, ((UInt64)getResult["TotalPhysicalMemory"]) / 1024 / 1024 / 1024 +1); }));
                            }

                            foreach (ManagementObject getResult in new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive").Get())
                            {
                                // Each disk shows its size truncated to whole GiB and its model,
                                // one per line. A drive of 500107862016 bytes shows as 465 GB.
                                Invoke(new Action(() => { lbHS.Text += string.Format("{0} GB [{1}]", ((UInt64)getResult["Size"]) / 1024 / 1024 / 1024, (string)getResult["Model"]) + Environment.NewLine; }));
                            }
                        }
                        else return;
                    });
                    // Called after the task finishes, so on the first visit the panel appears only
                    // once every WMI query has returned.
                    ShowPanel(panelAboutSystem);
                }

            };

            roundedButton4.MouseEnter += (s, y) =>
            {
                aboutSysColor = roundedButton4.BackColor;
                roundedButton4.ForeColor = Color.White;
                roundedButton4.BackColor = Color.IndianRed;
                Cursor = Cursors.Hand;
            };
            roundedButton4.MouseLeave += (s, y) =>
            {
                roundedButton4.BackColor = aboutSysColor;
                roundedButton4.ForeColor = Color.Black;
                Cursor = Cursors.Default;
            };
            button2.Click += (s, y) => 
            {
                // Toggles the sensors window: it opens one when none is open and otherwise closes
                // it. SingleOrDefault throws if more than one is open; this handler only creates
                // one when none exists.
                Forms.Sensors sensors = Application.OpenForms.OfType<Forms.Sensors>().SingleOrDefault();
                if (sensors == null)
                {
                    sensors = new Forms.Sensors();
                    sensors.Show();
                }
                else
                {                    
                    sensors.Close();
                }
            };

            turnInet.Click += (s, y) => 
            {
                // Internet.Turn is called, and the notice text is then chosen from what IsOK
                // reports immediately afterwards.
                Internet.Turn();

                if (!Internet.IsOK()) new Notyfication().Loading("Интернет: ВКЛ", false, 3500);
                else new Notyfication().Loading("Интернет: ВЫКЛ", false, 3500);
            };

            // The browser button handles three mouse buttons. Left starts the resolved path. Right
            // calls Crash with the process name in the array, but only when such a process is
            // running. Middle opens the registry editor at the key the path was read from.
            ExitBrowser.MouseClick += (s, y) =>
            {
                if (y.Button == MouseButtons.Left)
                {
                    // pathBrowser is the local captured when the constructor ran, so a registry
                    // change takes effect only after a restart, as the middle-click notice says.
                    if (Main.ExistApps(pathBrowser))Process.Start(pathBrowser);
                }
                if (y.Button == MouseButtons.Right)
                {
                    if(Process.GetProcessesByName("chrome").Length != 0)
                        Crash(new string[] { "chrome"}, "Браузер");
                    else new Notyfication().Loading("Браузер не был открыт", false, 3500);
                }
                if (y.Button == MouseButtons.Middle)
                {
                    // The registry editor opens at the key stored in its LastKey value when it
                    // starts. Running copies are killed first, and LastKey is pointed at the
                    // command key, before a new copy is launched.
                    foreach (Process p in Process.GetProcessesByName("regedit"))
                    {
                        p.Kill();
                    }
                    RegWork.SetValue(RegWork.RegistryMode.CurrentUser, "LastKey", @"HKEY_CLASSES_ROOT\https\shell\open\command", false, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Applets\Regedit");                   
                    Process.Start("regedit");
                    new Notyfication().Loading("Измените путь к вашему браузеру вручную.\nВыражение '--single-argument %1'\nИЗМЕНЯТЬ НЕЛЬЗЯ!", false, 20000);
                    new Notyfication().Loading("После внесённых изменений перезапустите программу", false, 20000);
                }
            };


            // Clearing RAMThreadRunning ends the memory loop at its next check. Hiding and
            // disposing the tray icon removes it from the notification area at close.
            FormClosing += (s, y) =>
            {
                Main.RAMThreadRunning = false;
                notifyIcon1.Visible = false;
                notifyIcon1.Dispose();
            };

            notifyIcon1.MouseClick += (s, y) =>
            {
                // Left and middle clicks differ only in the first argument to
                // EmptyWorkingSetFunction. The automatic call in the memory loop passes true as
                // the second argument instead.
                if (y.Button == MouseButtons.Left) CleanRAM.EmptyWorkingSetFunction(false, false);
                if (y.Button == MouseButtons.Middle) CleanRAM.EmptyWorkingSetFunction(true, false);
            };

            // Awaits GetInternetSpeedAsync on each click. A null result leaves the previous text.
            lblNetSpeed.Click += async (s, y) =>
            {
                string? speedText;
                speedText = await Internet.GetInternetSpeedAsync(true);
                if (speedText == null) return;
                lblNetSpeed.Text = speedText;
            };

            comboBox1.SelectedValueChanged += (s, y) =>
            {
                // SelectedIndex is used directly as an index into Main.profilesSteam, so the combo
                // items must be in the same order as that list. Item2 is stored as
                // "CurrentSteamProfile". The SteamS middle click later converts it with
                // Convert.ToInt64, so it must be numeric text.
                RegWork.SetValue(RegWork.RegistryMode.CurrentUser, "CurrentSteamProfile", Main.profilesSteam[comboBox1.SelectedIndex].Item2);
            };

            #region CleanRamOption

            // The six limit buttons act as one exclusive group coded by hand. Each click checks
            // its own button, clears the other five, stores the percentage in
            // Helpers.Main.limitRAM and saves it as "limitRAMValue".
            percent50.BackColor = Color.Black;
            percent50.ForeColor = Color.White;
            percent60.BackColor = Color.Black;
            percent60.ForeColor = Color.White;
            percent70.BackColor = Color.Black;
            percent70.ForeColor = Color.White;
            percent80.BackColor = Color.Black;
            percent80.ForeColor = Color.White;
            percent90.BackColor = Color.Black;
            percent90.ForeColor = Color.White;
            percent100.BackColor = Color.Black;
            percent100.ForeColor = Color.White;

            // Preselects the button that matches the current limit. A value other than 50, 60, 70,
            // 80, 90 or 100 leaves all six unchecked.
            switch (Main.limitRAM)
            {
                case 50:
                    percent50.Checked = true;
                    break;
                case 60:
                    percent60.Checked = true;
                    break;
                case 70:
                    percent70.Checked = true;
                    break;
                case 80:
                    percent80.Checked = true;
                    break;
                case 90:
                    percent90.Checked = true;
                    break;
                case 100:
                    percent100.Checked = true;
                    break;
            }

            percent50.Click += (s, y) =>
            {
                percent50.Checked = true;
                percent60.Checked = false;
                percent70.Checked = false;
                percent80.Checked = false;
                percent90.Checked = false;
                percent100.Checked = false;
                // The in-memory limit, which the memory loop reads every second, and the stored
                // value change together, so the new threshold applies on the next pass.
                Helpers.Main.limitRAM = 50;
                RegWork.SetValue(RegWork.RegistryMode.CurrentUser, "limitRAMValue", 50);
            };

            percent60.Click += (s, y) =>
            {
                percent50.Checked = false;
                percent60.Checked = true;
                percent70.Checked = false;
                percent80.Checked = false;
                percent90.Checked = false;
                percent100.Checked = false;
                Helpers.Main.limitRAM = 60;
                RegWork.SetValue(RegWork.RegistryMode.CurrentUser, "limitRAMValue", 60);
            };

            percent70.Click += (s, y) =>
            {
                percent50.Checked = false;
                percent60.Checked = false;
                percent70.Checked = true;
                percent80.Checked = false;
                percent90.Checked = false;
                percent100.Checked = false;
                Helpers.Main.limitRAM = 70;
                RegWork.SetValue(RegWork.RegistryMode.CurrentUser, "limitRAMValue", 70);
            };

            percent80.Click += (s, y) =>
            {
                percent50.Checked = false;
                percent60.Checked = false;
                percent70.Checked = false;
                percent80.Checked = true;
                percent90.Checked = false;
                percent100.Checked = false;
                Helpers.Main.limitRAM = 80;
                RegWork.SetValue(RegWork.RegistryMode.CurrentUser, "limitRAMValue", 80);
            };

            percent90.Click += (s, y) =>
            {
                percent50.Checked = false;
                percent60.Checked = false;
                percent70.Checked = false;
                percent80.Checked = false;
                percent90.Checked = true;
                percent100.Checked = false;
                Helpers.Main.limitRAM = 90;
                RegWork.SetValue(RegWork.RegistryMode.CurrentUser, "limitRAMValue", 90);
            };

            percent100.Click += (s, y) =>
            {
                percent50.Checked = false;
                percent60.Checked = false;
                percent70.Checked = false;
                percent80.Checked = false;
                percent90.Checked = false;
                percent100.Checked = true;
                // A limit of 100 turns automatic cleanup off, because the memory loop skips
                // cleaning when limitRAM is 100.
                Helpers.Main.limitRAM = 100;
                RegWork.SetValue(RegWork.RegistryMode.CurrentUser, "limitRAMValue", 100);
            };
            #endregion


            // Memory watcher. Each pass waits one second, computes GetUsedRAM times 100 over
            // GetTotalRAM, swaps the tray icon to match, and calls EmptyWorkingSetFunction when
            // usage is at or above the chosen limit. It runs until FormClosing clears
            // Helpers.Main.RAMThreadRunning.
            bw_RAMnotifyIconThread.DoWork += async (s, y) =>
            {
                try
                {
                    // Raised here, inside the worker, so the flag is only true once the loop has
                    // actually started. FormClosing sets it back to false.
                    Helpers.Main.RAMThreadRunning = true;
                    while (Helpers.Main.RAMThreadRunning)
                    {
                        await Task.Delay(1000);
                        // For example, with 6 of 8 units in use, 6 times 100 over 8 gives 75, so
                        // the chain below picks Resources._75.
                        Helpers.Main.percentOfUsedRAM = CleanRAM.GetUsedRAM() * 100 / CleanRAM.GetTotalRAM();
                        #region Обновление иконки в трее

                        // Only values exactly equal to 1 through 100 select a numbered icon.
                        // Anything else, such as 0 or a value with a fraction, falls through to
                        // the default icon. Every case from 2 up waits an extra 100 ms before
                        // updating.
                        if (Helpers.Main.percentOfUsedRAM == 1)
                        {
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._1; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 2)
                        {                          
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._2; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 3)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._3; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 4)
                        {                         
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._4; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 5)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._5; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 6)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._6; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 7)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._7; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 8)
                        {                          
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._8; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 9)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._9; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 10)
                        {                           
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._10; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 11)
                        {                           
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._11; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 12)
                        {                          
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._12; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 13)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._13; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 14)
                        {                          
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._14; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 15)
                        {                           
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._15; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 16)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._16; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 17)
                        {                           
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._17; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 18)
                        {                           
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._18; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 19)
                        {                         
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._19; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 20)
                        {
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._20; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 21)
                        {                           
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._21; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 22)
                        {                          
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._22; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 23)
                        {                           
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._23; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 24)
                        {                           
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._24; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 25)
                        {                           
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._25; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 26)
                        {                          
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._26; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 27)
                        {                          
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._27; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 28)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._28; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 29)
                        {                           
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._29; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 30)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._30; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 31)
                        {                           
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._31; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 32)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._32; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 33)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._33; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 34)
                        {                          
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._34; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 35)
                        {                           
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._35; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 36)
                        {                           
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._36; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 37)
                        {                            
                            await Task.Delay(100); 
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._37; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 38)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._38; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 39)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._39; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 40)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._40; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 41)
                        {                           
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._41; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 42)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._42; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 43)
                        {                           
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._43; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 44)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._44; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 45)
                        {                           
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._45; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 46)
                        {                          
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._46; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 47)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._47; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 48)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._48; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 49)
                        {                           
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._49; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 50)
                        {                           
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._50; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 51)
                        {                           
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._51; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 52)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._52; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 53)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._53; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 54)
                        {                         
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._54; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 55)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._55; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 56)
                        {                          
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._56; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 57)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._57; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 58)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._58; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 59)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._59; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 60)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._60; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 61)
                        {                           
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._61; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 62)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._62; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 63)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._63; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 64)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._64; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 65)
                        {                           
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._65; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 66)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._66; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 67)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._67; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 68)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._68; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 69)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._69; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 70)
                        {                           
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._70; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 71)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._71; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 72)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._72; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 73)
                        {                           
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._73; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 74)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._74; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 75)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._75; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 76)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._76; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 77)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._77; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 78)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._78; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 79)
                        {                          
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._79; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 80)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._80; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 81)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._81; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 82)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._82; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 83)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._83; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 84)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._84; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 85)
                        {                           
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._85; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 86)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._86; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 87)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._87; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 88)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._88; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 89)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._89; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 90)
                        {                           
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._90; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 91)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._91; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 92)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._92; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 93)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._93; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 94)
                        {                          
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._94; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 95)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._95; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 96)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._96; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 97)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._97; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 98)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._98; }));
                        }
                        else if(Helpers.Main.percentOfUsedRAM == 99)
                        {                            
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._99; }));
                        }
                        else if (Helpers.Main.percentOfUsedRAM == 100)
                        {                           
                            await Task.Delay(100);
                            Invoke(new Action(() => { notifyIcon1.Icon = Resources._100; }));
                        }
                        else Invoke(new Action(() => { notifyIcon1.Icon = Resources.coding_code_icon_154423; }));

                        #endregion

                        // Cleanup runs on every pass in which the truncated percentage is at or
                        // above the limit. With a limit of 70 and usage at 72, it repeats every
                        // second until usage drops below 70.
                        if ((int)Helpers.Main.percentOfUsedRAM >= Helpers.Main.limitRAM && Helpers.Main.limitRAM != 100)
                        {
                            CleanRAM.EmptyWorkingSetFunction(false, true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception ends the loop for good and is shown once as a notification,
                    // including one from Invoke after the form is gone. Nothing restarts the
                    // worker.
                    new Notyfication().Loading(ex.Message, true, 3500);
                }
            };
            // Runs when the form is first shown. The order is: settle the first-launch registry
            // state and app paths, shape and fade in the window, start the background work, then
            // load colors, sensor opacity, CheckSteamUsers and the tooltips.
            Load += async (s, y) =>
            {
                try
                {
                    // First launch means either an explicit "first" value of "true", set after an
                    // update or by btnReset, or a missing "first" value.
                    if (RegWork.GetValue(RegWork.RegistryMode.CurrentUser, "first", true, "") == "true" || RegWork.Exist(RegWork.RegistryMode.CurrentUser, true, true, "first", "") == false)
                    {
                        firstLaunch = true;
                        // The welcome notice and AboutProgram appear only while "aboutNoty" is
                        // "true". It is set to "false" before the one-second wait, so they show
                        // once.
                        if (RegWork.GetValue(RegWork.RegistryMode.CurrentUser, "aboutNoty", true, "") == "true")
                        {
                            RegWork.SetValue(RegWork.RegistryMode.CurrentUser, "aboutNoty", "false", true, "");
                            await Task.Delay(1000);
                            new Notyfication().Loading("Добро пожаловать в AppManager\nВерсия программы: " + CheckUpdater.curVersion, false, 5000);
                            new AboutProgram().Show();
                        }
                        // Stores the current Main path fields as defaults. They are written before
                        // Main.GetAppPaths runs below, so the stored values are whatever those
                        // fields held at this point.
                        RegWork.Create(RegWork.RegistryMode.CurrentUser, true, true, "pSteam", Main.pSteam);
                        RegWork.Create(RegWork.RegistryMode.CurrentUser, true, true, "pRockstar", Main.pRockstar);
                        RegWork.Create(RegWork.RegistryMode.CurrentUser, true, true, "pUplay", Main.pUplay);
                        RegWork.Create(RegWork.RegistryMode.CurrentUser, true, true, "pEpicGamesLauncher", Main.pEpic);
                        RegWork.Create(RegWork.RegistryMode.CurrentUser, true, true, "pOrigin", Main.pOrigin);
                        RegWork.Create(RegWork.RegistryMode.CurrentUser, true, true, "pDiscord", Main.pDiscord);
                        RegWork.Create(RegWork.RegistryMode.CurrentUser, true, true, "pDS4W", Main.pDS4w);
                        RegWork.Create(RegWork.RegistryMode.CurrentUser, true, true, "first", "false");
                        // Marks setup as done and seeds the memory limit at 70 percent.
                        RegWork.Create(RegWork.RegistryMode.CurrentUser, true, true, "limitRAMValue", 70);

                        // Both branches end in Main.GetAppPaths, so it runs on every start.
                        Main.GetAppPaths();

                    }
                    else 
                    {
                        firstLaunch = false;
                        Main.GetAppPaths();
                    }
                }
                catch (Exception) 
                {
                    // If anything in first-launch setup throws, "first" is set back to "true", so
                    // the next start runs the whole setup again.
                    RegWork.Create(RegWork.RegistryMode.CurrentUser, true, true, "first", "true");
                }

                // Clips the window to a rounded rectangle with radius 10, built from its size at
                // this moment.
                Region = new Region(Main.RoundedRect(rounds: 10, bounds: new Rectangle(0, 0, Width, Height)));
                
                Opacity = 0;
                // Fades in from 0 in steps of 0.05, one every 10 ms, which is about 20 steps. The
                // loop ends once Opacity reaches 1.
                for (; Opacity < 1; Opacity += 0.05) await Task.Delay(10);

                // CheckInternetConnection, the memory worker and CheckUpdater.UpdateThread start
                // only after the fade-in finishes.
                CheckInternetConnection();
                bw_RAMnotifyIconThread.RunWorkerAsync();
                CheckUpdater.UpdateThread();
                comboBox1.FormattingEnabled = false;

                #region Выбор цветов


                // Loads the sensor text and background colors into the shared Main channel fields,
                // creating "255,165,0" and "0,0,0" on first use. pbText and pbBack later save
                // whatever those channels hold.
                if (RegWork.Exist(RegWork.RegistryMode.CurrentUser, true, true, "textColor", ""))
                {
                    string? line = RegWork.GetValue(RegWork.RegistryMode.CurrentUser, "textColor", true, "");
                    string[] colors = line.Split(',');
                    Main.REDtemperatureText = Convert.ToByte(colors[0]);
                    Main.GREENtemperatureText = Convert.ToByte(colors[1]);
                    Main.BLUEtemperatureText = Convert.ToByte(colors[2]);
                }
                else
                {
                    RegWork.Create(RegWork.RegistryMode.CurrentUser, true, true, "textColor", "255,165,0");
                    Main.REDtemperatureText = 255;
                    Main.GREENtemperatureText = 165;
                    Main.BLUEtemperatureText = 0;
                }

                if (RegWork.Exist(RegWork.RegistryMode.CurrentUser, true, true, "backColor", ""))
                {
                    string? line = RegWork.GetValue(RegWork.RegistryMode.CurrentUser, "backColor", true, "");
                    string[] colors = line.Split(',');
                    Main.REDtemperatureBack = Convert.ToByte(colors[0]);
                    Main.GREENtemperatureBack = Convert.ToByte(colors[1]);
                    Main.BLUEtemperatureBack = Convert.ToByte(colors[2]);
                }
                else
                {
                    RegWork.Create(RegWork.RegistryMode.CurrentUser, true, true, "backColor", "0,0,0");
                    Main.REDtemperatureBack = 0;
                    Main.GREENtemperatureBack = 0;
                    Main.BLUEtemperatureBack = 0;
                }
                #endregion

                #region SensorsOpacity

                if (RegWork.Exist(RegWork.RegistryMode.CurrentUser, true, true, "SensorsOpacity", ""))
                {
                    string? line = RegWork.GetValue(RegWork.RegistryMode.CurrentUser, "SensorsOpacity", true, "");
                    Main.SensorsOpacity = Convert.ToDouble(line);
                }
                else
                {
                    RegWork.Create(RegWork.RegistryMode.CurrentUser, true, true, "SensorsOpacity", 0.8);
                    Main.SensorsOpacity = 0.8;
                }
                #endregion

                CheckSteamUsers();

                // Tooltips stay for 8 s, appear after 0.5 s and move between controls after 0.1 s.
                // ShowAlways lets them show even when the window is not active.
                toolTip1.AutoPopDelay = 8000;
                toolTip1.InitialDelay = 500;
                toolTip1.ReshowDelay = 100;
                toolTip1.ShowAlways = true;
                toolTip1.UseAnimation = true;

                toolTip1.BackColor = Color.Black;
                toolTip1.ForeColor = Color.White;

                toolTip1.SetToolTip(AppMan, "Версия программы: " + curVersion);

                #region AppsStatus
                // Launcher tooltips are chosen once, here, from Main.ExistApps, so a path found
                // later keeps the load-time text until the next start. Only the ds4windows tooltip
                // is set again on hover.
                toolTip1.SetToolTip(SteamS, Main.ExistApps(Main.pSteam) ? @"Steam
Для запуска игр из своей библиотеки
нажмите колесом мыши на данную кнопку" : @"Steam
ПРОГРАММА НЕ СМОГЛА НАЙТИ ПУТЬ.
ПОЖАЛУЙСТА, СДЕЛАЙТЕ ЛЮБОЕ ИЗ СЛЕДУЮЩИХ ДЕЙСТВИЙ:
 1. Измените вручную путь до Steam в разделе Настройки
 2. Просто запустите Steam и подождите примерно 5 секунд.
 3. Скачайте и установите Steam на свой ПК");

                toolTip1.SetToolTip(RockstarS, Main.ExistApps(Main.pRockstar) ? "R* Launcher" : @"R* Launcher
ПРОГРАММА НЕ СМОГЛА НАЙТИ ПУТЬ.
ПОЖАЛУЙСТА, СДЕЛАЙТЕ ЛЮБОЕ ИЗ СЛЕДУЮЩИХ ДЕЙСТВИЙ:
 1. Измените вручную путь до R* Launcher в разделе Настройки
 2. Просто запустите R* Launcher и подождите примерно 5 секунд.
 3. Скачайте и установите R* Launcher на свой ПК");

                toolTip1.SetToolTip(EpicS, Main.ExistApps(Main.pEpic) ? "Epic Games Launcher" : @"Epic Games Launcher
ПРОГРАММА НЕ СМОГЛА НАЙТИ ПУТЬ.
ПОЖАЛУЙСТА, СДЕЛАЙТЕ ЛЮБОЕ ИЗ СЛЕДУЮЩИХ ДЕЙСТВИЙ:
 1. Измените вручную путь до Epic Games Launcher в разделе Настройки
 2. Просто запустите Epic Games Launcher и подождите примерно 5 секунд.
 3. Скачайте и установите Epic Games Launcher на свой ПК");
                toolTip1.SetToolTip(DiscordS, Main.ExistApps(Main.pDiscord) ? "Discord" : @"Discord
ПРОГРАММА НЕ СМОГЛА НАЙТИ ПУТЬ.
ПОЖАЛУЙСТА, СДЕЛАЙТЕ ЛЮБОЕ ИЗ СЛЕДУЮЩИХ ДЕЙСТВИЙ:
 1. Измените вручную путь до Discord в разделе Настройки
 2. Просто запустите Discord и подождите примерно 5 секунд.
 3. Скачайте и установите Discord на свой ПК");

                toolTip1.SetToolTip(OriginS, Main.ExistApps(Main.pOrigin) ? "EA App (Origin)" : @"EA App (Origin)
ПРОГРАММА НЕ СМОГЛА НАЙТИ ПУТЬ.
ПОЖАЛУЙСТА, СДЕЛАЙТЕ ЛЮБОЕ ИЗ СЛЕДУЮЩИХ ДЕЙСТВИЙ:
 1. Измените вручную путь до EA App (Origin) в разделе Настройки
 2. Просто запустите EA App (Origin) и подождите примерно 5 секунд.
 3. Скачайте и установите EA App (Origin) на свой ПК");

                toolTip1.SetToolTip(UplayS, Main.ExistApps(Main.pUplay) ? "Ubisoft Connect (Uplay)" : @"Ubisoft Connect (Uplay)
ПРОГРАММА НЕ СМОГЛА НАЙТИ ПУТЬ.
ПОЖАЛУЙСТА, СДЕЛАЙТЕ ЛЮБОЕ ИЗ СЛЕДУЮЩИХ ДЕЙСТВИЙ:
 1. Измените вручную путь до Ubisoft Connect (Uplay) в разделе Настройки
 2. Просто запустите Ubisoft Connect (Uplay) и подождите примерно 5 секунд.
 3. Скачайте и установите Ubisoft Connect (Uplay) на свой ПК");
                #endregion

                toolTip1.SetToolTip(cSteam, "Удалить Steam");
                toolTip1.SetToolTip(cRockstar, "Удалить Rockstar Launcher");
                toolTip1.SetToolTip(cUplay, "Удалить Ubisoft Connect (Uplay)");
                toolTip1.SetToolTip(cEpic, "Удалить Epic Games Launcher");
                toolTip1.SetToolTip(cDiscord, "Удалить Discord");
                toolTip1.SetToolTip(cOrigin, "Удалить Origin");

                toolTip1.SetToolTip(dDiscord, "Скачать Discord");
                toolTip1.SetToolTip(dSteam, "Скачать Steam");
                toolTip1.SetToolTip(dRockstar, "Скачать Rockstar Launcher");
                toolTip1.SetToolTip(dUplay, "Скачать Ubisoft Connect (Uplay)");
                toolTip1.SetToolTip(dEpic, "Скачать Epic Games Launcher");
                toolTip1.SetToolTip(dOrigin, "Скачать EA App");

                toolTip1.SetToolTip(roundedButton1, "Запуск, закрытие, скачивание и удаление приложений");
                toolTip1.SetToolTip(roundedButton2, "Проверка IP адреса, браузерная строка");
                toolTip1.SetToolTip(roundedButton3, "Настройки");
                toolTip1.SetToolTip(TaskManager, "Выключение ПК через 3 секунды после нажатия");
                toolTip1.SetToolTip(button1, "Перезагрузка ПК через 3 секунды после нажатия");
                toolTip1.SetToolTip(RDR2Crash, "Закрыть RDR 2");
                toolTip1.SetToolTip(moreRDR, "Открытие расширенных опций для RDR 2");
                toolTip1.SetToolTip(GTAVcrash, "Закрыть GTA 5");
                toolTip1.SetToolTip(Copy, "Копирование текста в буфер обмена из поля выше");
                toolTip1.SetToolTip(Clear, "Очистка поля выше");
                toolTip1.SetToolTip(searchBr, "Выполняет поиск в браузере по умолчанию");

                // This is the initial ds4windows tooltip; its MouseEnter handler sets it again on
                // every hover.
                if(Main.ExistApps(Main.pDS4w))
                toolTip1.SetToolTip(ds4windows, "Программа для подключения геймпадов DualShock к ПК.\nПредварительно рекомендуется включить Bluetooth.\nДля загрузки профилей нажмите на нижнюю боковую кнопку мыши.\nДля закрытия DS4Windows нажмите верхнюю боковую кнопку мыши.");
                else toolTip1.SetToolTip(ds4windows, "Программа для подключения геймпадов DualShock к ПК.\nПредварительно рекомендуется включить Bluetooth\n(У вас не скачана данная программа)\nДля скачивания программы нажмите среднюю кнопку мыши.\nЕсли вы уверены, что программа скачана, то перейдите\nв Настройки и впишите путь к DS4Windows.exe вручную");

                toolTip1.SetToolTip(aboutProgram, "О программе");
                toolTip1.SetToolTip(roundedButton4, "Отображает информацию о системе");

                // Relies on the constructor's catch having assigned ErrorImage when the browser
                // path could not be resolved.
                if (ExitBrowser.Image == ExitBrowser.ErrorImage) toolTip1.SetToolTip(ExitBrowser, "ВНИМАНИЕ! Программа не смогла найти путь к вашему браузеру. Нажмите колесом мыши, чтобы решить эту проблему\nЛевой кнопкой мыши открывает браузер.\nПравой кнопкой мыши закрывает браузер, если он по какой-то причине\nне может закрыться сам.\n(Закрытие происходит аварийно)");
                else toolTip1.SetToolTip(ExitBrowser, "Левой кнопкой мыши открывает браузер.\nПравой кнопкой мыши закрывает браузер, если он по какой-то причине\nне может закрыться сам.\n(Закрытие происходит аварийно)");

                toolTip1.SetToolTip(btnConfirm, "Сохраняет все пути для лаунчеров, которые указаны ниже.\nВНИМАНИЕ! Данные пути привязаны к программе,\nпоэтому, если вы удалите или измените пути,\nто могут возникнуть проблемы с запуском\nсоответствующих лаунчеров.");
                toolTip1.SetToolTip(btnReset, "Сбрасывает основные параметры программы на по умолчанию");

                // Each settings box and its icon share the same help text from Main, using the
                // same tb and pb pairing as the Settings handler.
                toolTip1.SetToolTip(tb1, Main.STRING_PATH_STEAM);
                toolTip1.SetToolTip(pb1, Main.STRING_PATH_STEAM);

                toolTip1.SetToolTip(tb2, Main.STRING_PATH_RLAUNCHER);
                toolTip1.SetToolTip(pb2, Main.STRING_PATH_RLAUNCHER);

                toolTip1.SetToolTip(tb3, Main.STRING_PATH_ORIGIN);
                toolTip1.SetToolTip(pb3, Main.STRING_PATH_ORIGIN);

                toolTip1.SetToolTip(tb4, Main.STRING_PATH_DISCORD);
                toolTip1.SetToolTip(pb4, Main.STRING_PATH_DISCORD);

                toolTip1.SetToolTip(tb5, Main.STRING_PATH_UBISOFT);
                toolTip1.SetToolTip(pb5, Main.STRING_PATH_UBISOFT);

                toolTip1.SetToolTip(tb6, Main.STRING_PATH_EPIC);
                toolTip1.SetToolTip(pb6, Main.STRING_PATH_EPIC);

                toolTip1.SetToolTip(tb7, Main.STRING_PATH_DS4WINDOWS);
                toolTip1.SetToolTip(pb7, Main.STRING_PATH_DS4WINDOWS);
            };
            // Reruns CheckSteamUsers every time the combo box is clicked.
            comboBox1.Click += (s, y) =>
            { 
                CheckSteamUsers();
            };
            // A click on the form background calls ClearDynamicPanels, as the section buttons do.
            MouseClick += (s, y) => Helpers.Main.ClearDynamicPanels(this);

            #region MouseEnterLeave
            // Hover outlines are drawn only for launchers whose path passes Main.ExistApps: dark
            // gray on enter, black on leave.
            SteamS.MouseEnter += (s, y) => { if (Main.ExistApps(Main.pSteam)) Main.DrawRect(SteamS, Color.DarkGray, rectLine: 1, horspace: 1); };
            SteamS.MouseLeave += (s, y) => { if (Main.ExistApps(Main.pSteam)) Main.DrawRect(SteamS, Color.Black, rectLine: 1, horspace: 1); };

            RockstarS.MouseEnter += (s, y) => { if (Main.ExistApps(Main.pRockstar)) Main.DrawRect(RockstarS, Color.DarkGray, rectLine: 1, horspace: 1); };
            RockstarS.MouseLeave += (s, y) => { if (Main.ExistApps(Main.pRockstar)) Main.DrawRect(RockstarS, Color.Black, rectLine: 1, horspace: 1); };

            DiscordS.MouseEnter += (s, y) => { if (Main.ExistApps(Main.pDiscord)) Main.DrawRect(DiscordS, Color.DarkGray, rectLine: 1, horspace: 1); };
            DiscordS.MouseLeave += (s, y) => { if (Main.ExistApps(Main.pDiscord)) Main.DrawRect(DiscordS, Color.Black, rectLine: 1, horspace: 1); };

            OriginS.MouseEnter += (s, y) => { if (Main.ExistApps(Main.pOrigin)) Main.DrawRect(OriginS, Color.DarkGray, rectLine: 1, horspace: 1); };
            OriginS.MouseLeave += (s, y) => { if (Main.ExistApps(Main.pOrigin)) Main.DrawRect(OriginS, Color.Black, rectLine: 1, horspace: 1); };

            UplayS.MouseEnter += (s, y) => { if (Main.ExistApps(Main.pUplay)) Main.DrawRect(UplayS, Color.DarkGray, rectLine: 1, horspace: 1); };
            UplayS.MouseLeave += (s, y) => { if (Main.ExistApps(Main.pUplay)) Main.DrawRect(UplayS, Color.Black, rectLine: 1, horspace: 1); };

            EpicS.MouseEnter += (s, y) => { if (Main.ExistApps(Main.pEpic)) Main.DrawRect(EpicS, Color.DarkGray, rectLine: 1, horspace: 1); };
            EpicS.MouseLeave += (s, y) => { if (Main.ExistApps(Main.pEpic)) Main.DrawRect(EpicS, Color.Black, rectLine: 1, horspace: 1); };

            // Besides the outline, each hover resets the tooltip to one of two texts, depending on
            // whether pDS4w passes Main.ExistApps at that moment.
            ds4windows.MouseEnter += (s, y) => 
            { 
                if(Main.ExistApps(Main.pDS4w)) { Main.DrawRect(ds4windows, Color.DarkGray, 0, 0);
                    toolTip1.SetToolTip(ds4windows, "Программа для подключения геймпадов DualShock к ПК.\nПредварительно рекомендуется включить Bluetooth.\nДля загрузки профилей нажмите на нижнюю боковую кнопку мыши.\nДля закрытия DS4Windows нажмите ПКМ.");
                }
                else
                {
                    toolTip1.SetToolTip(ds4windows, "Программа для подключения геймпадов DualShock к ПК.\nПредварительно рекомендуется включить Bluetooth\n(У вас не скачана данная программа)\nДля скачивания программы нажмите среднюю кнопку мыши.\nЕсли вы уверены, что программа скачана, то перейдите\nв Настройки и впишите путь к DS4Windows.exe вручную");
                }
            };
            ds4windows.MouseLeave += (s, y) => { if (Main.ExistApps(Main.pDS4w)) Main.DrawRect(ds4windows, Color.Black, 0, 0); };

            ExitBrowser.MouseEnter += (s, y) => { if (Main.ExistApps(pathBrowser)) Main.DrawRect(ExitBrowser, Color.DarkGray, rectLine: 1, horspace: 1); };
            ExitBrowser.MouseLeave += (s, y) => { if (Main.ExistApps(pathBrowser)) Main.DrawRect(ExitBrowser, Color.Black, rectLine: 1, horspace: 1); };

            #endregion

            // Opens AboutProgram unless a form with that Name is already open. Any exception is
            // ignored.
            aboutProgram.Click += (s, y) => 
            { 
                try 
                {
                    if (Application.OpenForms["AboutProgram"] == null) new AboutProgram().Show();
                }
                catch (Exception) { }
            };


            // Handles five mouse buttons. XButton1 opens the download page and returns early.
            // Right calls Crash when a matching process runs. Left starts pDS4w. Middle writes the
            // two embedded profiles. XButton2 asks through DialogWindow.
            ds4windows.MouseClick += (s, y) =>
            {
                if (y.Button == MouseButtons.XButton1) 
                {
                    Process.Start("https://ds4-windows.com/download/ryochan7-ds4windows/");
                    return;
                }

                if (y.Button == MouseButtons.Right)
                {
                    if(Process.GetProcessesByName("DS4Windows").Length != 0) 
                    {
                        Crash(new string[] { "DS4Windows" }, "DS4Windows");
                    }                  
                }

                if (y.Button == MouseButtons.Left)
                {
                    if (Main.ExistApps(Main.pDS4w)) Process.Start(Main.pDS4w);
                }
                if (y.Button == MouseButtons.Middle)
                {
                    if (Main.ExistApps(Main.pDS4w)) 
                    {
                        // The embedded profiles are strings. They are turned into bytes with the
                        // system default encoding and decoded again before the version patch.
                        byte[] DefaultProfile = System.Text.Encoding.Default.GetBytes(Resources.Default);
                        byte[] XboxProfile = System.Text.Encoding.Default.GetBytes(Resources.xbox);

                        string stringDefaultProfile = "";
                        string stringXboxProfile = "";

                        try
                        {
                            // FileVersionInfo reads the version resource of the file at pDS4w.
                            string appV = FileVersionInfo.GetVersionInfo(Main.pDS4w).FileVersion;
                            stringDefaultProfile = System.Text.Encoding.Default.GetString(DefaultProfile);
                            stringXboxProfile = System.Text.Encoding.Default.GetString(XboxProfile);
                            // The old version is the app_version attribute of the embedded Default
                            // profile. When the installed file version differs, that text is
                            // replaced everywhere in both profiles. If Default has no app_version,
                            // the empty old value makes Replace throw, and the catch shows the
                            // message.
                            string oldVersion = System.Text.RegularExpressions.Regex.Match(stringDefaultProfile, "app_version=\"(.*?)\"").Groups[1].Value;

                            if (appV != oldVersion)
                            {
                                DefaultProfile = System.Text.Encoding.Default.GetBytes(stringDefaultProfile.Replace(oldVersion, appV));
                                XboxProfile = System.Text.Encoding.Default.GetBytes(stringXboxProfile.Replace(oldVersion, appV));
                            }

                            // Removing the last 14 characters strips the executable file name from
                            // pDS4w. For D:\Pads\ABCDEFGHIJ.exe it leaves D:\Pads\, and both
                            // profiles are written into the Profiles folder beside it, replacing
                            // files of the same name. File.Create throws if that folder does not
                            // exist.
                            using (FileStream fs = System.IO.File.Create(Main.pDS4w.Remove(Main.pDS4w.Length - 14) + @"\Profiles\Default.xml"))
                            {
                                fs.Write(DefaultProfile, 0, DefaultProfile.Length);
                            }
                            using (FileStream fs = System.IO.File.Create(Main.pDS4w.Remove(Main.pDS4w.Length - 14) + @"\Profiles\xbox.xml"))
                            {
                                fs.Write(XboxProfile, 0, XboxProfile.Length);
                            }
                            new Notyfication().Loading("Профили для DS4Windows\nбыли загружены", false, 3500);
                        }                        
                        catch (Exception ex) 
                        {
                            new Notyfication().Loading(ex.Message, true, 3500);
                        }                       
                    }                    
                }
                if (y.Button == MouseButtons.XButton2)
                {
                    // The question dialog appears only when pDS4w is non-empty and passes
                    // ExistApps.
                    if (Main.pDS4w != "" && Main.pDS4w != null)
                    {
                        if (Main.ExistApps(Main.pDS4w))
                        {
                            new DialogWindow().Loading("DS4Windows?");
                        }
                    }
                }
            };

            // SteamS handles three mouse buttons. Left starts pSteam. Right calls Crash. Middle
            // builds the owned-games list and shows it in a panel.
            SteamS.MouseClick += async (s, y) =>
            {
                if (y.Button == MouseButtons.Left)
                {
                    // When the process is already running, a notice is shown and pSteam is still
                    // started, without the ExistApps check used in the other branch.
                    if (Process.GetProcessesByName("steam").Length != 0)
                    {
                        new Notyfication().Loading("Steam уже запущен", false, 3500);
                        Process.Start(Main.pSteam);
                    }

                    else
                    {
                        if (Main.ExistApps(Main.pSteam)) Process.Start(Main.pSteam);
                    }
                }

                if (y.Button == MouseButtons.Right)
                {
                    Crash(new string[] { "steam" }, "Steam");
                }

                if (y.Button == MouseButtons.Middle)
                {
                    // Builds the games panel in four stages: read installed apps from the
                    // registry, download the owned-games JSON, merge and sort the two, then split
                    // off favorites before creating the panel.
                    if (Main.ExistApps(Main.pSteam))
                    {
                        string name = "";
                        int installed = 0;
                        bool error = false;

                        // UserApps is emptied first because the merge below only fills it when it
                        // is empty.
                        Main.UserApps.Clear();

                        #region GetSteamProfile

                        // The profile ID comes from "CurrentSteamProfile", which comboBox1 writes.
                        // Convert.ToInt64 throws on non-numeric text and gives 0 for null.
                        Main.UserSteam64ID = Convert.ToInt64(RegWork.GetValue(RegWork.RegistryMode.CurrentUser, "CurrentSteamProfile"));

                        #endregion

                        #region Получаем данные об установленных играх
                        // When the list already has entries it is cleared before reading, so each
                        // middle click rebuilds it from the per-app subkeys rather than appending.
                        if (Main.installedSteamApps.Count > 0)
                        {
                            Main.installedSteamApps.Clear();
                            using (RegistryKey? key = Registry.CurrentUser.OpenSubKey(@"Software\Valve\Steam\Apps"))
                            {
                                foreach (string? app in key?.GetSubKeyNames() ?? Array.Empty<string>())
                                {
                                    using RegistryKey? appKey = Registry.CurrentUser.OpenSubKey(@"Software\Valve\Steam\Apps\" + app);
                                    // Each app becomes (app ID, name, installed flag, 0, ""). A
                                    // subkey without Name gets "UNKNOWN", which is resolved later
                                    // from the downloaded library. A missing Installed value
                                    // counts as 0.
                                    if (appKey?.GetValue("Name")?.ToString() != null) name = appKey.GetValue("Name").ToString();
                                    else name = "UNKNOWN";
                                    if (appKey?.GetValue("Installed") != null) installed = Convert.ToInt32(appKey.GetValue("Installed"));
                                    else installed = 0;
                                    Main.installedSteamApps.Add((app, name, installed, 0, ""));
                                }
                                name = "";
                            }
                        }
                        else
                        {
                            using (RegistryKey? key = Registry.CurrentUser.OpenSubKey(@"Software\Valve\Steam\Apps"))
                            {
                                foreach (string? app in key?.GetSubKeyNames() ?? Array.Empty<string>())
                                {
                                    using RegistryKey? appKey = Registry.CurrentUser.OpenSubKey(@"Software\Valve\Steam\Apps\" + app);
                                    if (appKey?.GetValue("Name")?.ToString() != null) name = appKey.GetValue("Name").ToString();
                                    else name = "UNKNOWN";
                                    if (appKey?.GetValue("Installed") != null) installed = Convert.ToInt32(appKey.GetValue("Installed"));
                                    else installed = 0;
                                    Main.installedSteamApps.Add((app, name, installed, 0, ""));
                                }
                                name = "";
                            }
                        }
                        #endregion

                        #region Получаем библиотеку игр
                        // Offline, nothing is downloaded and Main.userlibGames keeps its previous
                        // value, so a library fetched on an earlier click is used again.
                        if (Internet.IsOK())
                        {
                            try
                            {
                                Main.userlibGames = "";
                                using (WebClient wc = new WebClient())
                                {
                                    // The response is stored in the shared Main.userlibGames,
                                    // which is reset to empty just before the request.
                                    Main.userlibGames = await wc.DownloadStringTaskAsync(string.Format("http://api.steampowered.com/IPlayerService/GetOwnedGames/v0001/?key=YOUR_STEAM_API_KEY&steamid={0}&format=json&include_appinfo=1", Main.UserSteam64ID));
                                    while (Main.userlibGames == "")
                                    {
                                        await Task.Delay(100);
                                    }
                                }
                            }
                            catch (Exception) 
                            { 
                                error = true;
                            }
                            try
                            {
                                // error is cleared before the fallback, so a failure of the first
                                // attempt no longer counts. The synchronous retry runs only when
                                // the first attempt left the text empty, and only a failure of
                                // that retry, shown with its stack trace, blocks the result.
                                error = false;
                                if (Main.userlibGames == "")
                                {
                                    using (WebClient wc = new WebClient())
                                    {
                                        Main.userlibGames = wc.DownloadString(string.Format("http://api.steampowered.com/IPlayerService/GetOwnedGames/v0001/?key=YOUR_STEAM_API_KEY&steamid={0}&format=json&include_appinfo=1", Main.UserSteam64ID));
                                    }
                                }
                            }
                            catch (Exception ex) 
                            { 
                                error = true;
                                new Notyfication().Loading(ex.Message + "\n\n\n\n\n\nТрассировка:"+ex.StackTrace + "\nИсточник:" + ex.Source, true, 10000);
                            }
                        }


                        #endregion                        
                        

                        // Processing requires a non-empty response and no failure in the fallback
                        // step.
                        if (!error && Main.userlibGames != "")
                        {
                            #region Обработка массива и запись

                            #region Проверка игр, где имя неизвестно
                            for (int i = 0; i < Main.installedSteamApps.Count; i++)
                            {

                                if (Main.installedSteamApps[i].Item2 == "UNKNOWN")
                                {
                                    // Looks up the name in the raw JSON by the exact text
                                    // "appid":ID,"name":"...",. For ID 440 and a response
                                    // containing "appid":440,"name":"Game X", the entry becomes
                                    // Game X. No match gives an empty name.
                                    Main.installedSteamApps[i] = (Main.installedSteamApps[i].Item1, Regex.Match(Main.userlibGames, "\"appid\":" + Main.installedSteamApps[i].Item1 + ",\"name\":\"(.*?)\",").Groups[1].Value, Main.installedSteamApps[i].Item3, 0, "");

                                    if(Main.installedSteamApps[i].Item2 == "")
                                    {                                        
                                        // Apps whose name cannot be resolved are dropped, and i is
                                        // stepped back so the element that moved into this index
                                        // is checked too.
                                        Main.installedSteamApps.Remove(Main.installedSteamApps[i]);
                                        i--;
                                    }
                                }

                            }
                            #endregion

                            // game_count is read from the raw response text, not from the parsed
                            // list. The loop below indexes jsonApps up to this count, so the list
                            // from GamesLoader must hold at least that many entries. An empty
                            // match, as for a private library, leaves the count at 0.
                            int.TryParse(Regex.Match(Main.userlibGames, "\"game_count\":(.*?),").Groups[1].Value, out int gameCount);
                            List<SteamAPI.getGames.Game> jsonApps = SteamAPI.getGames.GamesLoader.Load(Main.UserSteam64ID.ToString());
                            if (Main.UserApps.Count == 0)
                            {
                                for (int i = 0; i < gameCount; i++)
                                {
                                    // Each owned game starts with installed flag 0, plus its
                                    // playtime and icon URL from jsonApps. The inner loop then
                                    // copies the flag from the registry entry with the same app
                                    // ID.
                                    Main.UserApps.Add((jsonApps[i].appid.ToString(), jsonApps[i].name, 0, jsonApps[i].playtime_forever, jsonApps[i].img_icon_url));

                                    for (int j = 0; j < Main.installedSteamApps.Count; j++)
                                    {
                                        if (Main.UserApps[i].Item1 == Main.installedSteamApps[j].Item1)
                                        {
                                            if (Main.UserApps[i].Item3 != Main.installedSteamApps[j].Item3)
                                            {
                                                Main.UserApps[i] = (Main.UserApps[i].Item1, Main.UserApps[i].Item2, Main.installedSteamApps[j].Item3, Main.UserApps[i].Item4, Main.UserApps[i].Item5);
                                            }
                                        }
                                    }
                                    // Gets the name's bytes in the system default encoding and
                                    // decodes them as UTF-8. For plain ASCII names this changes
                                    // nothing.
                                    byte[] utf8String = Encoding.Default.GetBytes(Main.UserApps[i].Item2);
                                    Main.UserApps[i] = (Main.UserApps[i].Item1, Encoding.UTF8.GetString(utf8String), Main.UserApps[i].Item3, Main.UserApps[i].Item4, Main.UserApps[i].Item5);
                                }
                                // The result of Main.GetMissingElements replaces
                                // installedSteamApps and is what gets filtered and sorted below.
                                Main.installedSteamApps = Main.GetMissingElements(Main.installedSteamApps, Main.UserApps);
                                List<(string, string, int, int, string)> sortedApps = new List<(string, string, int, int, string)>();
                                List<(string, string, int, int, string)> installedApps = new List<(string, string, int, int, string)>();
                                List<(string, string, int, int, string)> notInstalledApps = new List<(string, string, int, int, string)>();

                                // Makes three copies of the same list. installedApps and
                                // notInstalledApps are filtered in place, and sortedApps is
                                // refilled from them afterwards.
                                for (int i = 0; i < Main.installedSteamApps.Count; i++)
                                {
                                    sortedApps.Add(Main.installedSteamApps[i]);
                                    installedApps.Add(Main.installedSteamApps[i]);
                                    notInstalledApps.Add(Main.installedSteamApps[i]);
                                }

                                #region FilterNotInstall
                                // The final list is installed apps sorted by name, then the rest
                                // sorted by name. installedApps drops entries whose flag is 0, and
                                // notInstalledApps drops entries whose flag is 1. So the flag must be
                                // 0 or 1 for every app to appear exactly once.
                                installedApps.Sort((x, y) => x.Item2.CompareTo(y.Item2));
                                for (int i = 0; i < installedApps.Count; i++)
                                {
                                    if (installedApps[i].Item3 == 0) { installedApps.Remove(installedApps[i]); i--; }
                                }
                                #endregion

                                #region FilterInstall
                                for (int i = 0; i < notInstalledApps.Count; i++)
                                {
                                    if (notInstalledApps[i].Item3 == 1) { notInstalledApps.Remove(notInstalledApps[i]); i--; }
                                }
                                // Sorting after filtering gives the same order as sorting before,
                                // which is what installedApps does. Both sort by name with
                                // string.CompareTo, which compares using the current culture.
                                notInstalledApps.Sort((x, y) => x.Item2.CompareTo(y.Item2));
                                #endregion

                                #region FilterDebug
                                // Rebuilds sortedApps as the installed block followed by the
                                // not-installed block, then empties the two temporary lists.
                                sortedApps.Clear();
                                foreach (var item in installedApps)
                                {
                                    sortedApps.Add(item);
                                }
                                installedApps.Clear();
                                foreach (var item in notInstalledApps)
                                {
                                    sortedApps.Add(item);
                                }
                                notInstalledApps.Clear();
                                #endregion
                                Main.installedSteamApps = sortedApps;
                                // Records the full count before favorites are taken out of
                                // installedSteamApps below.
                                Main.countOfAllSteamApps = Main.installedSteamApps.Count;

                                #region LoadFavoriteApps


                                // Favorites are stored as app IDs joined by '|'. For example,
                                // "10|20|10|" splits into 10, 20, 10 and an empty piece; the empty
                                // piece is dropped and GroupBy keeps 10 and 20 in first-seen
                                // order.
                                if (RegWork.Exist(RegWork.RegistryMode.CurrentUser, true, true , "favoriteSteamApps", ""))
                                {
                                    string? favoriteIdsText = RegWork.GetValue(RegWork.RegistryMode.CurrentUser, "favoriteSteamApps");
                                    Main.favoriteSteamApps.Clear();
                                    List<string> favoriteIds = favoriteIdsText.Split('|').ToList();

                                    for (int i = 0; i < favoriteIds.Count; i++)
                                    {
                                        if (favoriteIds[i] == "") favoriteIds.Remove(favoriteIds[i]);
                                    }

                                    favoriteIds = favoriteIds.GroupBy(q => q).Select(q => q.First()).ToList();

                                    // Favorites are collected in installedSteamApps order, then
                                    // sorted by name. An ID with no matching app adds nothing.
                                    foreach (var item in Main.installedSteamApps) 
                                    {
                                        foreach (string favoriteId in favoriteIds)
                                        {
                                            if (item.Item1 == favoriteId) 
                                            {
                                                Main.favoriteSteamApps.Add(item);
                                            }
                                        }                                    
                                    }

                                    Main.favoriteSteamApps.Sort((x, y) => x.Item2.CompareTo(y.Item2));

                                    // Each favorite is then removed from installedSteamApps by
                                    // comparing all five tuple fields, first match only, so
                                    // favorites and the main list no longer share entries.
                                    foreach (var itm in Main.favoriteSteamApps)
                                    {
                                        for(int i = 0; i < Main.installedSteamApps.Count; i++)
                                        {                                            
                                            var a = itm;
                                            var b = Main.installedSteamApps[i];

                                            if(a.Item1 == b.Item1 && a.Item2 == b.Item2 && a.Item3 == b.Item3 && a.Item4 == b.Item4 && a.Item5 == b.Item5) 
                                            {
                                                Main.installedSteamApps.Remove(Main.installedSteamApps[i]);
                                                break;
                                            }
                                        }
                                    }
                                }
                                #endregion
                            }
                            #endregion



                            // The panel is created only when none named panelSteamGames is on the
                            // form. If one is already there, the handler returns, and the lists
                            // just rebuilt are not shown while that panel stays.
                            if (Controls.OfType<Panel>().Where(x => x.Name == "panelSteamGames").Count() == 0)
                            {
                                // The panel sits at (150, 30), is 360 pixels wide and 25 pixels
                                // shorter than the form, and is built from installedSteamApps.
                                // Like the color panels, it is also added to Main.p.
                                Controls.Add(Main.CreateSteamAppsPanel(150, 30, 360, this.Height - 25, Main.installedSteamApps));
                                Main.p.Add(Controls.OfType<Panel>().Where(x => x.Name == "panelSteamGames").First());

                                // DoubleBuffered is protected on Control, so it is set through
                                // reflection with the NonPublic and SetProperty flags on the new
                                // panel.
                                typeof(Panel).InvokeMember("DoubleBuffered", System.Reflection.BindingFlags.SetProperty | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, Controls.OfType<Panel>().Where(x => x.Name == "panelSteamGames").First(), new object[] { true });

                                Controls.OfType<Panel>().Where(x => x.Name == "panelSteamGames").First().BringToFront();
                            }
                            else return;
                        }
                        else 
                        {
                            // Shown when the fallback download failed or Main.userlibGames is
                            // still empty.
                            new Notyfication().Loading("Данные не были получены", true, 5000);
                        }
                    }
                }
            };

            // Same left and right pattern as SteamS, with pRockstar. Any of the four process names
            // counts as already running, and Crash receives the three names in its array.
            RockstarS.MouseClick += (s, y) =>
            {
                if (y.Button == MouseButtons.Left)
                {
                    if (Process.GetProcessesByName("LauncherPatcher").Length != 0
                     || Process.GetProcessesByName("Launcher").Length != 0
                     || Process.GetProcessesByName("SocialClubHelper").Length != 0
                     || Process.GetProcessesByName("RockstarService").Length != 0)
                    {
                        new Notyfication().Loading("Rockstar Launcher уже запущен", false, 3500);
                        Process.Start(Main.pRockstar);
                    }
                    else
                    {
                        if (Main.ExistApps(Main.pRockstar)) Process.Start(Main.pRockstar);
                    }
                }
                if (y.Button == MouseButtons.Right)
                {
                    Crash(new string[] { "LauncherPatcher", "Launcher", "RockstarService" }, "Rockstar");
                }
            };

            // Same left and right pattern, using the process name checked here and pDiscord as the
            // path.
            DiscordS.MouseClick += (s, y) =>
            {
                if (y.Button == MouseButtons.Left)
                {
                    if (Process.GetProcessesByName("discord").Length != 0)
                    {
                        new Notyfication().Loading("Discord уже запущен", false, 3500);
                        Process.Start(Main.pDiscord);
                    }
                    else
                    {
                        if (Main.ExistApps(Main.pDiscord)) Process.Start(Main.pDiscord);
                    }
                }

                if (y.Button == MouseButtons.Right)
                {
                    Crash(new string[] { "Discord" }, "Discord");
                }
            };

            // Same left and right pattern, using pEpic and its single process name.
            EpicS.MouseClick += (s, y) =>
            {
                if (y.Button == MouseButtons.Left)
                {
                    if (Process.GetProcessesByName("EpicGamesLauncher").Length != 0)
                    {
                        new Notyfication().Loading("Epic Games Launcher уже запущен", false, 3500);
                        Process.Start(Main.pEpic);
                    }
                    else
                    {
                        if (Main.ExistApps(Main.pEpic)) Process.Start(Main.pEpic);
                    }
                }

                if (y.Button == MouseButtons.Right)
                {
                    Crash(new string[] { "EpicGamesLauncher" }, "Epic Games Launcher");
                }
            };

            // Same left and right pattern, using pUplay and the "upc" process name.
            UplayS.MouseClick += (s, y) =>
            {
                if (y.Button == MouseButtons.Left)
                {
                    if (Process.GetProcessesByName("upc").Length != 0)
                    {
                        new Notyfication().Loading("Ubisoft Connect уже запущен", false, 3500);
                        Process.Start(Main.pUplay);
                    }
                    else
                    {
                        if (Main.ExistApps(Main.pUplay)) Process.Start(Main.pUplay);
                    }
                }

                if (y.Button == MouseButtons.Right)
                {
                    Crash(new string[] { "upc" }, "Uplay");
                }
            };

            // Same left and right pattern, using pOrigin and its single process name.
            OriginS.MouseClick += (s, y) =>
            {
                if (y.Button == MouseButtons.Left)
                {
                    if (Process.GetProcessesByName("EADesktop").Length != 0)
                    {
                        new Notyfication().Loading("EA уже запущен", false, 3500);
                        Process.Start(Main.pOrigin);
                    }
                    else
                    {
                        if (Main.ExistApps(Main.pOrigin)) Process.Start(Main.pOrigin);
                    }
                }

                if (y.Button == MouseButtons.Right)
                {
                    Crash(new string[] { "EADesktop" }, "EA");
                }
            };
        }
    }
}
