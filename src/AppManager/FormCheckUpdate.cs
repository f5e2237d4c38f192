/*
 * Checks a remote JSON version file and shows the result in a reused, top-most popup form.
 * CheckVersion downloads the file with a timestamp query and deserializes it into VersionData. It
 * compares dotted version strings with IsOlderVersion, then weighs the manual flag, the forced
 * flag, the targeted version list and the skip settings held in
 * GlobalObject_002.Instance.SerializeVar. From these it either only saves the system data file or
 * calls ShowPopup. ShowPopup disposes the previous controls, rebuilds the form and sets the
 * emergency flag that ApplyTitleBarColors reads when it colours the caption and border through
 * DWM. Loading the form starts a manual check.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
namespace AppManager
{
    /// <summary>
    /// Forms are handed out through Instance; closing a form that was shown with Show disposes it,
    /// and the next Instance read builds a fresh one.
    /// </summary>
    public class FormCheckUpdate : Form
    {
        /// <summary>
        /// Sets a Desktop Window Manager attribute on this window, passing the value by reference
        /// together with its byte size. The returned HRESULT is never checked here, so a failed
        /// call raises no error.
        /// </summary>
        [DllImport("dwmapi.dll", EntryPoint = "DwmSetWindowAttribute")]
        private static extern int DwmSetWindowAttribute(
            IntPtr hwnd,
            int attr,
            ref uint attrValue,
            int attrSize);

        /// <summary>
        /// Attribute ids for DwmSetWindowAttribute: border colour, caption colour and caption text
        /// colour, each taking a 4-byte COLORREF.
        /// </summary>
        private const int DWMWA_BORDER_COLOR = 34;
        private const int DWMWA_CAPTION_COLOR = 35;
        private const int DWMWA_TEXT_COLOR = 36;

        /// <summary>
        /// ユーザー独自処理
        /// 緊急通知ポップアップ時はキャプション背景とウィンドウ枠を赤系にする。
        /// </summary>
        private readonly Color ForcedNotificationBorderColor_UserFunc = Color.Red;

        /// <summary>
        /// ユーザー独自処理
        /// 緊急通知ポップアップ時のキャプション背景を赤系にする。
        /// </summary>
        private readonly Color ForcedNotificationCaptionColor_UserFunc = Color.FromArgb(120, 0, 0);

        /// <summary>
        /// ユーザー独自処理
        /// 現在表示中のポップアップが緊急通知かどうか。
        /// ApplyTitleBarColors で参照するため、フィールドにする。
        /// </summary>
        private bool _isForcedNotificationPopup_UserFunc = false;

        // バージョン情報を取得する固定URL
        private const string VersionInfoUrlBase =
            "https://updates.example/public/AppVersion/AppManager_Version.json";
        // App.config の appSettings「VersionInfoUrl」があれば、固定URLの代わりにそちらを使う
        private static string VersionInfoUrl = System.Configuration.ConfigurationManager.AppSettings["VersionInfoUrl"] ?? VersionInfoUrlBase;

        /// <summary>
        /// Compared part by part with the remote versions, so it must be a dot-separated list of
        /// integers. A non-numeric part makes IsOlderVersion throw inside CheckVersion's try block.
        /// </summary>
        private string currentVersion = AssemblyInfo.GetAssemblyVersion();
        bool VerCheckFlg = false;

        /// <summary>
        /// Used only for the RichTextBox scroll messages below; the returned IntPtr carries the
        /// message result, such as the first visible line index.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// Edit-control messages: EM_GETFIRSTVISIBLELINE returns the top visible line, and
        /// EM_LINESCROLL scrolls vertically by the line count passed in lParam.
        /// </summary>
        private const int EM_GETFIRSTVISIBLELINE = 0x00CE;
        private const int EM_LINESCROLL = 0x00B6;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only sets the initial state; ShowPopup overrides size, border style and colours each
        /// time it rebuilds the form.
        /// </summary>
        public FormCheckUpdate()
        {
            InitializeComponent();
            this.Icon = AppManager.Properties.Resources.APL_ICON_002;

            // ユーザー独自処理
            // タイトルバー色は HandleCreated 時と色変更・表示直前タイミングで反映する。
            HandleCreated += (s, e) => ApplyTitleBarColors();
            // ApplyTitleBarColors does nothing before the window handle exists, so it is rerun
            // once the handle is created and whenever BackColor or ForeColor change. ShowPopup's
            // BackColor assignment reaches it through this handler.
            BackColorChanged += (s, e) => ApplyTitleBarColors();
            ForeColorChanged += (s, e) => ApplyTitleBarColors();

            // ShowPopup later switches this to Sizable, so the popup can be resized and its
            // anchored message box follows.
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.WindowState = FormWindowState.Normal;
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        #region ■ ユーザー独自処理　シングルトンインスタンスを安全に管理するためのプロパティ

        private static FormCheckUpdate _instance;
        /// <summary>
        /// Builds a new form when none is cached or the cached one is disposed, e.g. after
        /// ClosePopup closed it. The setter replaces the cached form without disposing the old one.
        /// </summary>
        public static FormCheckUpdate Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new FormCheckUpdate();
                }
                return _instance;
            }
            set
            {
                _instance = value;
            }
        }

        #endregion

        /// <summary>
        /// Sends caption, caption text and border colours to DWM for this window, and returns
        /// without effect until the handle exists.
        /// </summary>
        private void ApplyTitleBarColors()
        {
            if (!IsHandleCreated)
            {
                return;
            }

            IntPtr handle = Handle;
            // 緊急通知時は BackColor に依存せず、キャプションと枠を赤系で確定する。
            Color captionColor = _isForcedNotificationPopup_UserFunc ? ForcedNotificationCaptionColor_UserFunc : BackColor;
            // Outside emergency mode the border simply takes the caption colour, so a normal popup
            // gets a DarkBlue caption and a DarkBlue border.
            Color borderColor = _isForcedNotificationPopup_UserFunc ? ForcedNotificationBorderColor_UserFunc : captionColor;
            uint colorRef = ColorToColorRef(captionColor);
            DwmSetWindowAttribute(handle, DWMWA_CAPTION_COLOR, ref colorRef, 4);

            // The caption text always follows ForeColor, which ShowPopup sets to white.
            uint textColorRef = ColorToColorRef(ForeColor);
            DwmSetWindowAttribute(handle, DWMWA_TEXT_COLOR, ref textColorRef, 4);

            uint borderColorRef = ColorToColorRef(borderColor);
            DwmSetWindowAttribute(handle, DWMWA_BORDER_COLOR, ref borderColorRef, 4);
        }

        /// <summary>
        /// Packs the colour as 0x00BBGGRR, the COLORREF layout DWM takes, and drops alpha; e.g.
        /// FromArgb(120, 0, 0) becomes 0x00000078 and Color.Red becomes 0x000000FF.
        /// </summary>
        private uint ColorToColorRef(Color c)
        {
            return (uint)(c.R | (c.G << 8) | (c.B << 16));
        }


        public static bool IsOlderVersion(string currentVersion, string savedVersion)
        {
            var current = currentVersion.Split('.').Select(int.Parse).ToList();
            var saved = savedVersion.Split('.').Select(int.Parse).ToList();

            int maxLength = Math.Max(current.Count, saved.Count);

            while (current.Count < maxLength) current.Add(0);
            while (saved.Count < maxLength) saved.Add(0);

            // The first differing part decides and later parts are ignored, so 2.0 counts as newer
            // than 1.99.99.
            for (int i = 0; i < maxLength; i++)
            {
                if (current[i] < saved[i]) return true;
                if (current[i] > saved[i]) return false;
            }

            return false;
        }


        /// <summary>
        /// ShowPopupFLG true marks a check the user asked for (the Load handler passes true). It
        /// ends in a popup for the latest-version, up-to-date and error cases. With false, a popup
        /// appears only when the running version is older than latest_version, and then only for a
        /// forced notice or for a targeted notice that the skip settings do not suppress. The
        /// method is async void, so callers cannot await it; its failures are caught below.
        /// </summary>
        public async void CheckVersion(bool ShowPopupFLG)
        {
            try
            {
                long timestamp = GetUnixTimeMilliseconds();
                // The millisecond timestamp makes every request URL unique, so a cached copy of
                // the JSON is not served instead of the current file.
                string urlWithTimestamp = $"{VersionInfoUrl}?_={timestamp}";

                using (HttpClient client = new HttpClient())
                {
                    HttpResponseMessage response = await client.GetAsync(urlWithTimestamp);
                    // A non-success status skips every branch below: no popup, no save and no
                    // speech, even for a manual check.
                    if (response.IsSuccessStatusCode)
                    {
                        string jsonContent = await response.Content.ReadAsStringAsync();
                        // Keys missing from the JSON leave forced_notification false and the
                        // strings and arrays null. A null latest_version makes IsOlderVersion
                        // throw, which sends the check into the catch block.
                        VersionData data = JsonConvert.DeserializeObject<VersionData>(jsonContent);

                        // True when any notification_version entry, trimmed and compared ignoring
                        // case, is "ALL" or the running version; null entries count as empty
                        // strings. Example: [" all "] matches every version, and ["1.4.0"] matches
                        // only 1.4.0.
                        bool notificationForThisVersion = data.notification_version != null &&
                            Array.Exists(data.notification_version, version =>
                                string.Equals((version ?? "").Trim(), "ALL", StringComparison.OrdinalIgnoreCase) ||
                                string.Equals((version ?? "").Trim(), (currentVersion ?? "").Trim(), StringComparison.OrdinalIgnoreCase));

                        //======================= ユーザー独自処理 開始 ==============================
                        if (!IsOlderVersion(currentVersion, data.latest_version) && (ShowPopupFLG == false) && (data.forced_notification == false) && (notificationForThisVersion == false))
                        {
                            // データフォルダへのパスを作成
                            GlobalObject_002.DataPath = AppTool.GetRootFolder() + @"\Data";

                            // データフォルダが存在しない場合は作成
                            FileManager.CheckExistDirectoryAndCreate(GlobalObject_002.DataPath);

                            // システムデータファイルへのパスを作成
                            GlobalObject_002.SysFileName = GlobalObject_002.DataPath + @"\SystemData_Main.xml";

                            // システムデータの保存とバックアップ
                            GlobalObject_002.Instance.Write_and_Backup_002(GlobalObject_002.SysFileName, false);   // False = バックアップファイル作成
                        }

                        // An automatic check on an up-to-date install ends here, after the save
                        // above in the non-forced, non-targeted case. Forced and targeted notices
                        // therefore reach automatic checks only while the running version is older
                        // than latest_version.
                        if (!IsOlderVersion(currentVersion, data.latest_version) && (ShowPopupFLG == false))
                        {
                            return;
                        }

                        // Forced notices and manual checks bypass the skip settings. A version
                        // listed in disable_scripts (exact, untrimmed match) is reported first;
                        // that popup gets no VersionData, so it has no ignore button and its link
                        // shows 不明 as the version.
                        if ((data.forced_notification == true) || (ShowPopupFLG == true))
                        {
                            if (data.disable_scripts != null && Array.Exists(data.disable_scripts, version => version == currentVersion))
                            {
                                ShowPopup("■このバージョンは\n無効化されています。\n\n最新バージョンにアップデート\nしてください。", null, "最新版", data?.forced_notification ?? false);
                            }
                            else if (IsOlderVersion(currentVersion, data.latest_version))
                            {
                                // Passing data adds the ignore button and puts latest_version in
                                // the link text; notification_content may contain <br>, which
                                // ShowPopup turns into line breaks.
                                ShowPopup("■液晶保護アプリ の 最新バージョン [ " + data.latest_version + " ] が利用可能です。<br>" + data.notification_content, data, "最新版", false);
                            }
                            else
                            {
                                // Only a manual check reaches this branch, since an automatic
                                // up-to-date check already returned; the popup reports the running
                                // version as current.
                                if ((ShowPopupFLG == true) || (data.forced_notification == true))
                                {
                                    ShowPopup("■最新バージョン [ " + currentVersion + " ] を使用中です<br>" + data.notification_content, data, "安定版", false);
                                }
                            }
                        }
                        else
                        {
                            // Automatic, non-forced path. The notice is hidden when latest_version
                            // equals the stored skip version, or when the running version plus a
                            // comma is in Form_Main_Update_Versions; otherwise it appears only if
                            // notification_version targets this install. Example: after ignoring
                            // 1.5.0 while running 1.4.0, the skip version is "1.5.0" and the list
                            // holds "1.4.0,", so a later 1.6.0 notice stays hidden while 1.4.0
                            // runs.
                            if ((data.latest_version != GlobalObject_002.Instance.SerializeVar.Form_Main_Skip_Update_Versions) ||
                                (GlobalObject_002.Instance.SerializeVar.Form_Main_Skip_Update_Versions == ""))
                            {
                                if (GlobalObject_002.Instance.SerializeVar.Form_Main_Update_Versions.Contains(currentVersion + ",") == false)
                                {
                                    if (notificationForThisVersion)
                                    {
                                        if (IsOlderVersion(currentVersion, data.latest_version))
                                        {
                                            ShowPopup("■液晶保護アプリ の 最新バージョン [ " + data.latest_version + " ] が利用可能です。<br>" + data.notification_content, data, "最新版", false);
                                        }
                                        else
                                        {
                                            ShowPopup("■最新バージョン [ " + data.latest_version + " ] を使用中です。<br>" + data.notification_content, data, "安定版", false);
                                        }
                                    }
                                }
                            }
                        }

                        // Plain string equality, so "1.2" and "1.2.0" do not match here even
                        // though IsOlderVersion treats them as equal. Equal versions in an
                        // automatic check returned earlier, so only a manual check gets here. It
                        // clears the skip version if the running version had been ignored, and it
                        // saves the system data in both cases.
                        if (data.latest_version == currentVersion)
                        {
                            if (GlobalObject_002.Instance.SerializeVar.Form_Main_Update_Versions.Contains(currentVersion + ",") == true)
                            {
                                GlobalObject_002.Instance.SerializeVar.Form_Main_Skip_Update_Versions = "";
                            }

                            // データフォルダへのパスを作成
                            GlobalObject_002.DataPath = AppTool.GetRootFolder() + @"\Data";

                            // データフォルダが存在しない場合は作成
                            FileManager.CheckExistDirectoryAndCreate(GlobalObject_002.DataPath);

                            // システムデータファイルへのパスを作成
                            GlobalObject_002.SysFileName = GlobalObject_002.DataPath + @"\SystemData_Main.xml";

                            // システムデータの保存とバックアップ
                            GlobalObject_002.Instance.Write_and_Backup_002(GlobalObject_002.SysFileName, false);   // False = バックアップファイル作成
                        }

                        // 緊急通知は画面表示後に音声でも読み上げる。
                        // 手動表示時と通常通知の動作は変更しない。
                        if (data.forced_notification && !ShowPopupFLG)
                        {
                            // ShowPopup contains no await, so the popup is fully built and shown
                            // before speech starts; nothing is spoken when the speech form is
                            // missing or disposed.
                            if (FormSpeakSetting.Instance != null && !FormSpeakSetting.Instance.IsDisposed)
                            {
                                string forcedMessage = "この通知は重要なお知らせであるため、すべてのユーザーに対して強制的に送信されています。";
                                await FormSpeakSetting.Instance.SpeakMessageAsync(forcedMessage);
                            }
                        }

                        //======================= ユーザー独自処理 終了 ==============================
                    }
                }
            }
            catch (Exception ex)
            {
                // Network, JSON and settings errors are written to the console. A manual check
                // (ShowPopupFLG true) also shows the error in the popup, so its window is not left empty.
                Console.WriteLine("Error fetching version information: " + ex.Message);
                // Version parsing, file saving and popup building run inside the try as well, so
                // their errors also end here.
                if (ShowPopupFLG)
                {
                    ShowPopup("■バージョン情報を取得できませんでした。\n\n" + ex.Message, null, "最新版", false);
                }
            }
        }

        // UNIXエポックタイムスタンプ（ミリ秒単位）を取得するメソッド
        private long GetUnixTimeMilliseconds()
        {
            // UNIXエポックは1970年1月1日 UTCからの経過時間
            return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
        }

        private void SuppressRightClickMenu(Control control)
        {
            control.MouseDown += (sender, e) =>
            {
                if (e.Button == MouseButtons.Right)
                {
                    e = new MouseEventArgs(MouseButtons.None, 0, e.X, e.Y, 0);
                }
            };

            control.PreviewKeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Apps)
                {
                    e.IsInputKey = true;
                }
            };
        }

        private async void ShowPopup(string message, VersionData data, string New_or_Stable_version, bool forcedNotificationPopupFLG = false)
        {
            bool isEmergencyNotice = forcedNotificationPopupFLG || (data?.forced_notification ?? false);
            // Set before BackColor is assigned, because that assignment fires ApplyTitleBarColors,
            // which reads this flag. Example: a forced notice with latest 1.6.0 shown on 1.5.0 is
            // red; the same notice on 1.6.0 keeps the dark blue look but still gets the emergency
            // prefix.
            _isForcedNotificationPopup_UserFunc = (data?.forced_notification ?? false) && !string.IsNullOrWhiteSpace(data.latest_version) && IsOlderVersion(currentVersion, data.latest_version);

            if (isEmergencyNotice)
                message = "この通知は重要なお知らせであるため、すべてのユーザーに対して強制的に送信されています。\n\n" + message;

            // Appended before the <br> replacement, so a <br> anywhere in the assembled text
            // becomes \n.
            message += "\n" + AppTool.BuildCopyrightText(2024, "Example Dev"); // Authorの名前を指定可能

            message = message.Replace("<br>", "\n");

            this.SuspendLayout();


            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.StartPosition = FormStartPosition.CenterScreen;
            // ユーザー独自処理
            // 緊急通知ポップアップはタイトルバー色と枠線色を赤系に固定する。
            this.BackColor = _isForcedNotificationPopup_UserFunc ? ForcedNotificationCaptionColor_UserFunc : Color.DarkBlue;
            this.ForeColor = Color.White;
            this.Width = 400;
            // 560 pixels when data is present and the ignore button is added, otherwise 520 + 10 =
            // 530.
            this.Height = data != null ? 560 : 520 + 10;
            this.TopMost = true;

            // The form is reused through Instance, so each popup first disposes and removes the
            // controls left by the previous one.
            foreach (Control oldControl in this.Controls.Cast<Control>().ToArray())
            {
                // The controls are copied to an array first, because disposing a child removes it
                // from this.Controls and would break a live enumeration; Clear then empties
                // anything left.
                oldControl.Dispose();
            }
            this.Controls.Clear();
            // Also called directly, because when BackColor keeps its value (e.g. a second DarkBlue
            // popup) BackColorChanged does not fire, yet the emergency flag may have changed.
            ApplyTitleBarColors();

            var titleLabel = new Label()
            {
                Text = isEmergencyNotice ? "【重要通知：液晶保護アプリ】" : "【 液 晶 保 護 ア プ リ 】",
                ForeColor = Color.White,
                BackColor = Color.Black,
                Dock = DockStyle.Top,
                Padding = new Padding(10),
                TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font("メイリオ", 16, FontStyle.Bold),
                Height = 50
            };

            titleLabel.MouseClick += (s, e) =>
            {
                PreClosePopup();
            };
            this.Controls.Add(titleLabel);

            string latestVersionText = data?.latest_version ?? "不明";
            string linkText = New_or_Stable_version + " [ " + latestVersionText + " ] はこちら🔗";

            // Reuses a LinkLabel named downloadLink when one exists and creates one otherwise;
            // only a label without a Parent is added, so it is never added twice.
            var downloadLink =
                this.Controls.OfType<LinkLabel>().FirstOrDefault(x => x.Name == "downloadLink") ??
                new LinkLabel() { Name = "downloadLink" };

            if (downloadLink.Parent == null)
                this.Controls.Add(downloadLink);

            downloadLink.Text = linkText;
            downloadLink.AutoSize = false;
            downloadLink.Font = new Font("Segoe UI Emoji", 14, FontStyle.Bold);
            downloadLink.Padding = new Padding(10, 10, 10, 15);
            downloadLink.TextAlign = ContentAlignment.MiddleCenter;
            downloadLink.Dock = DockStyle.Top;
            downloadLink.BackColor = Color.Black;
            downloadLink.LinkColor = Color.White;
            downloadLink.ActiveLinkColor = Color.Gold;
            downloadLink.VisitedLinkColor = Color.Gold;
            downloadLink.Cursor = Cursors.Hand;

            // テキストの高さを測定して設定
            Size messageSize = TextRenderer.MeasureText(downloadLink.Text, downloadLink.Font);
            // Measured text height plus the 25 pixels of vertical padding plus 6, with a minimum
            // of 48; e.g. text measured at 32 pixels gives 32 + 25 + 6 = 63.
            downloadLink.Height = Math.Max(48, messageSize.Height + downloadLink.Padding.Vertical + 6);

            downloadLink.Links.Clear();
            // One link spans the entire text, and its LinkData holds the page URL that
            // DownloadLink_LinkClicked opens.
            downloadLink.Links.Add(0, downloadLink.Text.Length, "https://updates.example/public/Ver2_AppManager.html");

            // ホバー時の色
            downloadLink.MouseEnter += (s, e) => downloadLink.LinkColor = Color.Gold;
            downloadLink.MouseLeave += (s, e) => downloadLink.LinkColor = Color.White;

            // 右クリックを downloadLink 上で受けて、PreClosePopup に委譲
            downloadLink.MouseUp += (s, e) =>
            {
                if (e.Button == MouseButtons.Right)
                {
                    PreClosePopup();
                }
            };

            // Removing the handler before adding it keeps exactly one LinkClicked subscription on
            // a label that is configured again.
            downloadLink.LinkClicked -= DownloadLink_LinkClicked;
            downloadLink.LinkClicked += DownloadLink_LinkClicked;

            // downloadLinkを最前面に
            this.Controls.SetChildIndex(downloadLink, 0);
            // Docked controls are laid out from the back of the z-order to the front, so moving
            // the link to the front docks it after the title and places it directly beneath it.
            downloadLink.BringToFront();
            this.PerformLayout();


            // Placed by Location rather than docking, just below title and link. With a 50-pixel
            // title and a 63-pixel link it starts at y = 113 and is 360 + 113 − 155 = 318 pixels
            // tall. The four-sided anchor lets it grow with the sizable form.
            var messageTextBox = new RichTextBox()
            {
                Text = "\n" + message + "\n\n",
                ForeColor = Color.White,
                // ユーザー独自処理
                // 緊急通知ポップアップ本文欄は、キャプションと大きく変わらない暗い赤。
                BackColor = _isForcedNotificationPopup_UserFunc ? Color.FromArgb(45, 0, 0) : Color.DarkBlue,
                // ★ タイトル・リンクと被らない下から始める
                Location = new Point(0, titleLabel.Height + downloadLink.Height),   // ←①
                // ★ Top は「タイトル＋リンク」の高さ分＋文章パディングだけ
                Padding = new Padding(25, 25 + titleLabel.Height + downloadLink.Height, 25, 25),
                Font = new Font("メイリオ", 12),
                ReadOnly = true,
                ScrollBars = RichTextBoxScrollBars.ForcedVertical,
                Height = 360 + titleLabel.Height + downloadLink.Height - 155,         // ←② 高さを補正
                Width = 380,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
            };


            // 右クリックメニューの作成
            var contextMenu = new ContextMenuStrip();
            var copyMenu = new ToolStripMenuItem("コピー");
            var selectAllMenu = new ToolStripMenuItem("すべて選択");
            var copyAllMenu = new ToolStripMenuItem("すべてコピー");

            // Copy does nothing without a selection; the two select-all items focus the box first,
            // and すべてコピー copies the whole text whatever was selected before.
            copyMenu.Click += (s, e) => { if (!string.IsNullOrEmpty(messageTextBox.SelectedText)) messageTextBox.Copy(); };
            selectAllMenu.Click += (s, e) => { messageTextBox.Focus(); messageTextBox.SelectAll(); };
            copyAllMenu.Click += (s, e) => { messageTextBox.Focus(); messageTextBox.SelectAll(); messageTextBox.Copy(); };

            contextMenu.Items.Add(copyMenu);
            contextMenu.Items.Add(selectAllMenu);
            contextMenu.Items.Add(new ToolStripSeparator()); // 区切り線
            contextMenu.Items.Add(copyAllMenu);

            // RichTextBoxに右クリックメニューを設定
            messageTextBox.ContextMenuStrip = contextMenu;

            messageTextBox.MouseDown += (s, e) =>
            {
                if (e.Button == MouseButtons.Right)
                {
                    PreClosePopup();
                }
            };
            this.Controls.Add(messageTextBox);


            // Docked to the bottom and driven by MouseUp instead of Click; a left release closes
            // the form through ClosePopup.
            var closeButton = new Button()
            {
                Text = "閉じる",
                ForeColor = Color.White,
                BackColor = Color.Black,
                Dock = DockStyle.Bottom,
                Height = 50,
                Font = new Font("メイリオ", 12),
                ContextMenuStrip = new ContextMenuStrip() // ✅ 空で初期化
            };

            closeButton.MouseUp += (s, e) =>
            {
                if (e.Button == MouseButtons.Right)
                {
                    PreClosePopup();
                }
                if (e.Button == MouseButtons.Left)
                {
                    ClosePopup();
                }
            };
            this.Controls.Add(closeButton);


            // バージョン情報がある場合のみ、更新通知を無視するボタンを追加
            if (data != null)
            {
                // This button is created only for popups with version data. It stores
                // latest_version as the skip version and appends the running version plus a comma
                // to Form_Main_Update_Versions; CheckVersion's automatic, non-forced path reads
                // both to hide later notices. The settings are written to the data file before the
                // fade confirmation appears.
                var notNowBtn = new Button()
                {
                    Text = $"[ Ver. {data.latest_version} ] の更新通知を無視",
                    ForeColor = Color.White,
                    BackColor = Color.Black,
                    Dock = DockStyle.Bottom,
                    Height = 50,
                    Font = new Font("メイリオ", 12),
                    ContextMenuStrip = new ContextMenuStrip()
                };

                notNowBtn.MouseUp += (s, e) =>
                {
                    if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
                    {
                        GlobalObject_002.Instance.SerializeVar.Form_Main_Skip_Update_Versions = data.latest_version;
                        GlobalObject_002.Instance.SerializeVar.Form_Main_Update_Versions += currentVersion + ",";

                        // データフォルダへのパスを作成
                        GlobalObject_002.DataPath = AppTool.GetRootFolder() + @"\Data";

                        // データフォルダが存在しない場合は作成
                        FileManager.CheckExistDirectoryAndCreate(GlobalObject_002.DataPath);

                        // システムデータファイルへのパスを作成
                        GlobalObject_002.SysFileName = GlobalObject_002.DataPath + @"\SystemData_Main.xml";

                        // システムデータの保存とバックアップ
                        GlobalObject_002.Instance.Write_and_Backup_002(GlobalObject_002.SysFileName, false);   // False = バックアップファイル作成


                        ConfirmStatusFrame frm = new ConfirmStatusFrame();
                        frm.DoFade($"[Ver. {data.latest_version} ] の更新通知を無視します");
                        frm.Dispose();



                    }
                    {
                        // This block runs after the save for every release, so a left release both
                        // records the choice and closes the popup.
                        if (e.Button == MouseButtons.Right)
                        {
                            PreClosePopup();
                        }
                        if (e.Button == MouseButtons.Left)
                        {
                            ClosePopup();
                        }
                    }
                };

                this.Controls.Add(notNowBtn);
            }

            // The red strips are added after every other control, so they can be brought in front
            // of the docked title, link and buttons.
            if (_isForcedNotificationPopup_UserFunc)
            {
                AddForcedNotificationBorder_UserFunc(ForcedNotificationBorderColor_UserFunc, 4);
            }

            this.ResumeLayout();

            // The first Show of a freshly built form also raises Load, which starts a manual
            // CheckVersion.
            this.Show();
            this.Activate();
            this.BringToFront();

        }

        /// <summary>
        /// ユーザー独自処理
        /// フォーム外周の描画枠は使わず、常時最前面のパネルで緊急通知の枠を表示する。
        /// </summary>
        private void AddForcedNotificationBorder_UserFunc(Color borderColor, int borderWidth)
        {
            // Draws the emergency frame as four thin panels inside the client area. Existing
            // panels whose names start with forcedNotificationBorder_ are removed and disposed
            // first, so repeated popups never stack frames. Widths below 1 fall back to 3, and any
            // exception is swallowed, so the popup still appears without the frame.
            try
            {
                if (borderWidth < 1) borderWidth = 3;

                var oldBorders = Controls.Cast<Control>()
                    .Where(c => c.Name != null && c.Name.StartsWith("forcedNotificationBorder_"))
                    .ToList();

                foreach (var oldBorder in oldBorders)
                {
                    Controls.Remove(oldBorder);
                    oldBorder.Dispose();
                }

                // Positions come from the current ClientSize, which ShowPopup has already set, and
                // the anchors keep each strip on its edge when the form is resized; e.g. a 4-pixel
                // width on a client 384 pixels wide puts the right strip at x = 380.
                var topPanel = new Panel()
                {
                    Name = "forcedNotificationBorder_Top",
                    BackColor = borderColor,
                    Left = 0,
                    Top = 0,
                    Width = ClientSize.Width,
                    Height = borderWidth,
                    Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
                    Enabled = false
                };

                var bottomPanel = new Panel()
                {
                    Name = "forcedNotificationBorder_Bottom",
                    BackColor = borderColor,
                    Left = 0,
                    Top = Math.Max(0, ClientSize.Height - borderWidth),
                    Width = ClientSize.Width,
                    Height = borderWidth,
                    Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                    Enabled = false
                };

                var leftPanel = new Panel()
                {
                    Name = "forcedNotificationBorder_Left",
                    BackColor = borderColor,
                    Left = 0,
                    Top = 0,
                    Width = borderWidth,
                    Height = ClientSize.Height,
                    Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left,
                    Enabled = false
                };

                var rightPanel = new Panel()
                {
                    Name = "forcedNotificationBorder_Right",
                    BackColor = borderColor,
                    Left = Math.Max(0, ClientSize.Width - borderWidth),
                    Top = 0,
                    Width = borderWidth,
                    Height = ClientSize.Height,
                    Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right,
                    Enabled = false
                };

                Controls.Add(topPanel);
                Controls.Add(bottomPanel);
                Controls.Add(leftPanel);
                Controls.Add(rightPanel);

                // Bringing each strip to the front draws it over the docked controls along the
                // edges.
                topPanel.BringToFront();
                bottomPanel.BringToFront();
                leftPanel.BringToFront();
                rightPanel.BringToFront();
            }
            catch
            {
            }
        }

        /// <summary>
        /// ダウンロードリンクをクリックした時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DownloadLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // LinkData holds the URL stored when the link was built; UseShellExecute lets the
            // shell open it with the default handler, and an empty value opens nothing.
            var url = e.Link.LinkData?.ToString();
            if (!string.IsNullOrEmpty(url))
            {
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
            }
        }

        /// <summary>
        /// フォーム内の全てのコントロールにマウスダウンイベントを追加
        /// </summary>
        /// <param name="control">対象のコントロール</param>
        private void AddMouseDownEventToAllControls_PopUp(Control control)
        {
            // 現在のコントロールにマウスダウンイベントを追加
            control.MouseDown += Control_MouseDown_PopUp;

            // 子コントロールがあれば再帰的に処理
            foreach (Control child in control.Controls)
            {
                AddMouseDownEventToAllControls_PopUp(child);
            }
        }

        /// <summary>
        /// マウスダウンイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">マウスイベント引数</param>
        private void Control_MouseDown_PopUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                PreClosePopup();
            }
        }

        public async void PreClosePopup()
        {
        }

        public async void ClosePopup()
        {
            Close();
        }

        /// <summary>
        /// Opening the form runs a manual check, so once the request succeeds or fails the form
        /// fills itself with the latest-version, up-to-date or error popup.
        /// </summary>
        private void FormCheckUpdate_Load(object sender, EventArgs e)
        {
            CheckVersion(true);
        }

        /// <summary>
        /// Scrolls the box until its last line sits at the bottom of the view. It waits 500 ms for
        /// layout, then moves in 30 steps over about durationMs. It returns early for a null,
        /// disposed or empty box, and when the view is already at or below the target.
        /// </summary>
        private async System.Threading.Tasks.Task SmoothScrollToBottomAsync(RichTextBox rtb, int durationMs = 2000)
        {
            if (rtb == null || rtb.IsDisposed) return;

            int textLength = rtb.TextLength;
            if (textLength <= 0) return;

            await Task.Delay(500);

            // レイアウト確定後の現在位置と、最終行を終端にした最終スクロール位置を取得する。
            int currentFirst = GetFirstVisibleLine(rtb);
            int lastLine = rtb.GetLineFromCharIndex(textLength - 1);
            int bottomLine = GetBottomVisibleLine(rtb);
            int visibleCount = Math.Max(1, bottomLine - currentFirst + 1);
            int targetFirst = Math.Max(0, lastLine - (visibleCount - 1));

            int deltaLines = targetFirst - currentFirst;
            if (deltaLines <= 0)
            {
                // 既に(または上にスクロールして)最終終端にいるならアニメが必要ない
                return;
            }

            // durationMs の間、一定量ずつスクロールするためのパラメータ
            int steps = 30;
            // With the default 2000 ms each step waits 2000 / 30 = 66 ms.
            int delay = Math.Max(1, durationMs / steps);

            double perStep = (double)deltaLines / steps;
            double accum = 0;
            int scrolled = 0; // これまでに実行した EM_LINESCROLL の合計（方向を反映）

            for (int i = 1; i <= steps; i++)
            {
                if (rtb.IsDisposed) break;

                // Fractional progress accumulates and only the rounded difference is scrolled, so
                // the steps together cover deltaLines; e.g. 45 lines give 1.5 per step, which
                // scrolls one or two lines each time.
                accum += perStep;

                // 整数で進めるための差分
                int toScroll = (int)Math.Round(accum) - scrolled;

                if (toScroll != 0)
                {
                    // 現在の表示位置から残り量を求める
                    int now0 = GetFirstVisibleLine(rtb);
                    // The live position is reread before each scroll and the step is capped to
                    // what remains, so the view never moves past targetFirst.
                    int remaining = targetFirst - now0;

                    if (remaining <= 0) break; // ターゲット到達

                    // 範囲を超えないように残り量で制限する
                    if (toScroll > remaining) toScroll = remaining;

                    LineScroll(rtb, toScroll);
                    scrolled += toScroll;
                }

                await Task.Delay(delay);
            }

            // 最終補正：最終行を表示位置の終端に収める
            if (!rtb.IsDisposed)
            {
                // Lines still missing after the loop, for instance when it stopped early, are
                // scrolled in one jump.
                int now1 = GetFirstVisibleLine(rtb);
                int remaining2 = targetFirst - now1;

                if (remaining2 > 0)
                {
                    LineScroll(rtb, remaining2); // 残り分をワープ
                }
            }

            rtb.Refresh(); // 最終描画を確定
        }

        private int GetFirstVisibleLine(RichTextBox rtb)
        {
            if (rtb == null || rtb.IsDisposed) return 0;
            // EM_GETFIRSTVISIBLELINE returns the zero-based index of the topmost visible line; a
            // null or disposed box reports 0.
            return (int)SendMessage(rtb.Handle, EM_GETFIRSTVISIBLELINE, IntPtr.Zero, IntPtr.Zero);
        }

        private void LineScroll(RichTextBox rtb, int lines)
        {
            if (rtb == null || rtb.IsDisposed) return;
            if (lines == 0) return;
            // Positive counts scroll down and negative counts scroll up; a zero count or a
            // disposed box sends nothing.
            SendMessage(rtb.Handle, EM_LINESCROLL, IntPtr.Zero, (IntPtr)lines);
        }

        private static int GetBottomVisibleLine(RichTextBox rtb)
        {
            // Takes the character at the bottom-left client pixel and maps it to its line, giving
            // the last line that is at least partly visible.
            int y = Math.Max(0, rtb.ClientSize.Height - 1);
            int charIndex = rtb.GetCharIndexFromPosition(new Point(1, y));
            return rtb.GetLineFromCharIndex(charIndex);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when one exists, then lets the base form dispose
            // itself and its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The 325 × 471 client size lasts only until ShowPopup sets Width and Height; the Load
        /// handler wired here starts the manual check.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(325, 471);
            this.Name = "FormCheckUpdate";
            this.Text = "アップデートの確認";
            this.Load += new System.EventHandler(this.FormCheckUpdate_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Property names match the JSON keys. latest_version drives every comparison.
        /// disable_scripts lists versions that get the disabled message. forced_notification
        /// bypasses the skip settings. notification_content is appended to the popup text.
        /// notification_version lists targeted versions or "ALL".
        /// </summary>
        private class VersionData
        {
            public string latest_version { get; set; }
            public string[] disable_scripts { get; set; }
            public bool forced_notification { get; set; }
            public string notification_content { get; set; }
            public string[] notification_version { get; set; }
        }
    }
}
