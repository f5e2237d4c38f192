/*
 * Runs a small borderless panel that floats on the desktop. Its buttons open the main launcher,
 * the alarm, the music window, the options window and a screen-protection mode, and the panel
 * itself can be dragged to a new spot. Mouse enter and leave handlers on the form and its controls
 * call SwitchOpacity, which uses the pointer position to raise the panel at full opacity or fade
 * it to half and push it behind other windows through SetWindowPos. LockBackMove sets a time
 * window in which that automatic push to the back is suppressed. The position lives in the shared
 * settings object GlobalObject_002.Instance.SerializeVar, is updated after drags and is written to
 * disk by the save button and the on/off toggle; the caption of btnTopMost doubles as state that
 * btnTopMost_Click compares against.
 */
using AppLauncher_003;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Speech.Synthesis;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;

namespace AppManager
{
    public partial class FormToTaskTray : Form
    {
        private bool FirstExecFLG = true;

        /// <summary>
        /// Backing field for Instance; replaced whenever the stored form is null or already
        /// disposed.
        /// </summary>
        private static FormToTaskTray _instance;
        /// <summary>
        /// dragging is set by a left press on the form, on labelMSG, on the arrow labels or on the
        /// picture box, and is cleared by mouse up and by most button clicks; while it is true
        /// every mouse move repositions the form.
        /// </summary>
        private bool dragging, arrows_dragging;
        /// <summary>
        /// Screen cursor position captured at the press; with dragFormPoint it forms the origin
        /// that moves are measured from, so the form keeps the same offset from the cursor for the
        /// whole drag.
        /// </summary>
        private Point dragCursorPoint;
        private Point dragFormPoint;
        /// <summary>
        /// Public copy of the last stored left/top, refreshed each time
        /// SerializeVar.FormToTaskTray_Left and FormToTaskTray_Top are assigned in this class.
        /// </summary>
        public Point KeepLocationPoint = new Point();
        private bool isSavePrefData = true;
        private bool w_FormMainVisible = false;
        bool OpacityIsZero = true;

        /// <summary>
        /// Creates the form lazily on first read and again after the previous one was disposed, so
        /// the getter never yields null; the setter lets other code install a specific instance.
        /// </summary>
        public static FormToTaskTray Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    // A replacement is a brand-new form, so any state held by the disposed one
                    // (position, captions, lock end time) is not carried over.
                    _instance = new FormToTaskTray();
                }
                return _instance;
            }
            set { _instance = value; }
        }
        /// <summary>
        /// Builds the chrome-less panel. The form's own drag handlers and those on labelMSG are
        /// wired here; hover handlers and the arrow-label drag handlers are attached later, in
        /// Load.
        /// </summary>
        public FormToTaskTray()
        {
            InitializeComponent();
            Icon = Properties.Resources.APL_ICON_002;
            MaximizeBox = false;
            MinimizeBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            // Magenta is both the background and the TransparencyKey, so bare background pixels
            // are drawn see-through and only the controls show; btnMovable_Click paints the
            // background black to make the whole area solid and grabbable, and most other handlers
            // restore magenta.
            BackColor = System.Drawing.Color.Magenta;
            TransparencyKey = System.Drawing.Color.Magenta;
            // Overrides the FixedDialog set above; Load sets FixedSingle afterwards, and that is
            // the style in effect once the form is shown.
            FormBorderStyle = FormBorderStyle.None;
            TopMost = false;

            this.MouseDown += new MouseEventHandler(FormToTaskTray_MouseDown);
            this.MouseMove += new MouseEventHandler(FormToTaskTray_MouseMove);
            this.MouseUp += new MouseEventHandler(FormToTaskTray_MouseUp);
            // labelMSG covers part of the form in move mode, so it gets the same drag handlers;
            // without them a press on the label would not start a drag.
            labelMSG.MouseDown += new MouseEventHandler(FormToTaskTray_MouseDown);
            labelMSG.MouseMove += new MouseEventHandler(FormToTaskTray_MouseMove);
            labelMSG.MouseUp += new MouseEventHandler(FormToTaskTray_MouseUp);

            WindowState = FormWindowState.Normal;
        }
        /// <summary>
        /// Starts a drag on a left press only, recording the cursor and the form location, both in
        /// screen coordinates, so MouseMove can apply the cursor's offset.
        /// </summary>
        private void FormToTaskTray_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                dragging = true;
                dragCursorPoint = Cursor.Position;
                dragFormPoint = this.Location;
            }
        }
        /// <summary>
        /// Press handler for the arrow labels and the picture box behind them. Besides starting a
        /// drag, it raises the panel when the pointer lies inside the client rectangle; the edge
        /// tests are inclusive, so a point exactly on the right or bottom edge counts as inside.
        /// </summary>
        private void Button_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                dragging = true;
                dragCursorPoint = Cursor.Position;
                dragFormPoint = this.Location;

                Point pt = Control.MousePosition;
                Point pt_client = this.PointToClient(pt);

                if (pt_client.X >= 0)
                {
                    if (pt_client.X <= this.ClientSize.Width)
                    {
                        if (pt_client.Y >= 0)
                        {
                            if (pt_client.Y <= this.ClientSize.Height)
                            {
                                // The panel is made topmost, visible and opaque, and the caption
                                // switches to the lower action, before any move arrives.
                                TopMost = true;
                                this.Visible = true;
                                this.Opacity = 1;
                                this.BringToFront();
                                btnTopMost.Text = "背面へ";
                                return;
                            }
                        }
                    }
                }

                // Pointer outside the client area: the caption is reset unless the back lock is
                // active, then MoveToBack_AutoIfAllowed decides, and it does nothing while locked.
                if (!IsBackMoveLocked)
                {
                    btnTopMost.Text = ("最前面へ");
                }

                MoveToBack_AutoIfAllowed();
            }
        }
        /// <summary>
        /// Worked example: pressed with the cursor at (500,300) and the form at (100,200); when the
        /// cursor reaches (530,290), dif is (30,-10) and the form moves to (130,190).
        /// </summary>
        private void FormToTaskTray_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragging)
            {
                // A half-faded panel turns solid as soon as it is dragged.
                Opacity = 1;
                Point dif = Point.Subtract(Cursor.Position, new Size(dragCursorPoint));
                this.Location = Point.Add(dragFormPoint, new Size(dif));
            }
        }
        /// <summary>
        /// Same offset calculation as FormToTaskTray_MouseMove, used for the arrow labels and the
        /// picture box; both read and write the same drag fields, so a drag can start on one and
        /// continue on the other.
        /// </summary>
        private void Button_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragging)
            {
                Opacity = 1;
                Point dif = Point.Subtract(Cursor.Position, new Size(dragCursorPoint));
                this.Location = Point.Add(dragFormPoint, new Size(dif));
            }
        }
        /// <summary>
        /// Ends a drag and stores the new left/top in SerializeVar in memory only; nothing reaches
        /// disk until btnSavePrefData_Click or btnOn_Click calls Write_and_Backup_002.
        /// </summary>
        private void FormToTaskTray_MouseUp(object sender, MouseEventArgs e)
        {
            dragging = false;

            // While the back lock is active TopMost is kept, so releasing a drag during a lock
            // does not drop the panel.
            if (!IsBackMoveLocked)
            {
                TopMost = false;
            }

            // After a release the panel shows btnSetPosition instead of btnMovable and hides the
            // drag hint; btnSetPosition_Click swaps them back.
            btnMovable.Visible = false;
            btnSetPosition.Visible = true;
            labelMSG.Visible = false;
            GlobalObject_002.Instance.SerializeVar.FormToTaskTray_Left = this.Left;
            GlobalObject_002.Instance.SerializeVar.FormToTaskTray_Top = this.Top;
            KeepLocationPoint = new Point(GlobalObject_002.Instance.SerializeVar.FormToTaskTray_Left, GlobalObject_002.Instance.SerializeVar.FormToTaskTray_Top);
        }
        /// <summary>
        /// Release handler for the arrow labels and the picture box; it ends in the same state as
        /// FormToTaskTray_MouseUp, with TopMost handled before the drag flag is cleared.
        /// </summary>
        private void Button_MouseUp(object sender, MouseEventArgs e)
        {
            if (!IsBackMoveLocked)
            {
                TopMost = false;
            }

            dragging = false;
            btnMovable.Visible = false;
            btnSetPosition.Visible = true;
            labelMSG.Visible = false;
            GlobalObject_002.Instance.SerializeVar.FormToTaskTray_Left = this.Left;
            GlobalObject_002.Instance.SerializeVar.FormToTaskTray_Top = this.Top;
            KeepLocationPoint = new Point(GlobalObject_002.Instance.SerializeVar.FormToTaskTray_Left, GlobalObject_002.Instance.SerializeVar.FormToTaskTray_Top);
        }
        /// <summary>
        /// Decides opacity and z-order from the pointer position at the moment of the call, not
        /// from the event that triggered it. Inside the client rectangle the panel becomes fully
        /// opaque; outside, an active back lock keeps it raised and opaque, and otherwise it fades
        /// to 0.5 and is sent to the back.
        /// </summary>
        public void SwitchOpacity()
        {
            Point pt = Control.MousePosition;
            Point pt_client = this.PointToClient(pt);

            if (pt_client.X >= 0)
            {
                if (pt_client.X <= this.ClientSize.Width)
                {
                    if (pt_client.Y >= 0)
                    {
                        if (pt_client.Y <= this.ClientSize.Height)
                        {
                            // Only opacity and the caption change here; TopMost stays as the
                            // caller left it.
                            this.Opacity = 1;
                            btnTopMost.Text = ("背面へ");
                            return;
                        }
                    }
                }
            }

            // While locked, leaving the panel must not fade or lower it, so it is raised and made
            // opaque instead.
            if (IsBackMoveLocked)
            {
                TopMost = true;
                this.Visible = true;
                this.BringToFront();
                this.Opacity = 1;
                btnTopMost.Text = "背面へ";
                return;
            }

            // MoveToBack_AutoIfAllowed sets the same opacity and caption and then places the
            // window at the bottom of the z-order.
            Opacity = 0.5;
            btnTopMost.Text = ("最前面へ");
            MoveToBack_AutoIfAllowed();
        }
        /// <summary>
        /// Restores the saved position from SerializeVar, syncs the on/off caption with the
        /// persisted flag and starts faded at half opacity. It then wires the hover and drag
        /// handlers that drive SwitchOpacity.
        /// </summary>
        private void FormToTaskTray_Load(object sender, EventArgs e)
        {
            dragging = false;
            labelMSG.Visible = false;
            KeepLocationPoint = new Point(GlobalObject_002.Instance.SerializeVar.FormToTaskTray_Left, GlobalObject_002.Instance.SerializeVar.FormToTaskTray_Top);
            this.Left = GlobalObject_002.Instance.SerializeVar.FormToTaskTray_Left;
            this.Top = GlobalObject_002.Instance.SerializeVar.FormToTaskTray_Top;
            FormBorderStyle = FormBorderStyle.FixedSingle;

            // The caption shows the action the button will take next: with the feature flag on, it
            // offers to turn the feature off.
            if (GlobalObject_002.Instance.SerializeVar.FormToTaskTray_Visible)
                btnOnOff.Text = "当機能をOFF";
            else
                btnOnOff.Text = "当機能をON";

            WindowState = FormWindowState.Normal;
            // The panel starts half transparent and captioned for raising, matching the
            // not-topmost state set in the constructor.
            Opacity = 0.5;
            btnTopMost.Text = ("最前面へ");

            // Every button and label shares the enter/leave handlers. The form's own MouseLeave
            // also fires when the pointer moves onto a child control, so each child re-evaluates
            // opacity against the pointer's real position.
            this.btnExecFormBlack.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.btnExecFormBlack.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            this.btnSavePrefData.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.btnSavePrefData.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            this.btnOnOff.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.btnOnOff.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            this.btnClose.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.btnClose.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            this.btnAppQuit.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.btnAppQuit.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            this.btnFromTaskTray.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.btnFromTaskTray.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            this.btnToTaskTray.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.btnToTaskTray.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            this.btnMovable.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.btnMovable.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            this.btnSetPosition.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.btnSetPosition.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            this.labelMSG.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.labelMSG.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            this.btnExecAlarm.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.btnExecAlarm.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            this.btnMusic.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.btnMusic.MouseLeave += new System.EventHandler(this.Button_MouseLeave);

            // btnTopMost gets only a leave handler; its MouseEnter is not hooked, so hovering it
            // does not call SwitchOpacity.
            this.btnTopMost.MouseLeave += new System.EventHandler(this.btnTopMost_MouseLeave);
            this.pictureBox_Back.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.pictureBox_Back.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            this.label_Top.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.label_Top.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            this.label_Down.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.label_Down.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            this.label_L.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.label_L.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            this.label_R.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.label_R.MouseLeave += new System.EventHandler(this.Button_MouseLeave);

            // The arrow labels and the picture box behind them act as the drag handle: press, move
            // and release go to the Button_* drag handlers.
            this.pictureBox_Back.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Button_MouseDown);
            this.pictureBox_Back.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Button_MouseMove);
            this.label_Top.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Button_MouseDown);
            this.label_Top.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Button_MouseMove);
            this.label_Down.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Button_MouseDown);
            this.label_Down.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Button_MouseMove);
            this.label_L.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Button_MouseDown);
            this.label_L.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Button_MouseMove);
            this.label_R.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Button_MouseDown);
            this.label_R.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Button_MouseMove);

            this.pictureBox_Back.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Button_MouseUp);
            this.label_Top.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Button_MouseUp);
            this.label_Down.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Button_MouseUp);
            this.label_L.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Button_MouseUp);
            this.label_R.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Button_MouseUp);

            btnExecFormBlack.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.btnExecFormBlack_MouseDoubleClick);

            TaskTray_Button_VisibleFunc();
            // Runs last, so the right-click handler reaches every control present at this point,
            // nested ones included, in addition to any MouseDown handlers attached above.
            AddMouseDownEventToAllControls(this);
        }
        private void btnExecFormBlack_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }
        /// <summary>
        /// Hides FormMain and returns the panel to its idle look: not dragging, hint hidden, move
        /// button shown, magenta background.
        /// </summary>
        [System.Obsolete]
        private void btnToTaskTray_Click(object sender, EventArgs e)
        {
            dragging = false;
            labelMSG.Visible = false;
            btnMovable.Visible = true;
            BackColor = System.Drawing.Color.Magenta;
            // FormMain is put back to Normal before being hidden, so it is not left minimized or
            // maximized while hidden.
            if (FormMain.Instance != null)
            {
                if (!FormMain.Instance.IsDisposed)
                {
                    FormMain.Instance.WindowState = FormWindowState.Normal;
                    FormMain.Instance.Visible = false;
                }
            }

            FirstExecFLG = false;
            TaskTray_Button_VisibleFunc();
            TopMost = false;
        }
        /// <summary>
        /// Switches from the panel to the main launcher. It closes or hides the update popup, the
        /// speech popup and the license window, hides this panel, shows FormMain with its two mode
        /// checkboxes restored from SerializeVar, and reloads FormMain's data.
        /// </summary>
        private async void btnFromTaskTray_Click(object sender, EventArgs e)
        {
            if (FormCheckUpdate.Instance != null)
            {
                if (!FormCheckUpdate.Instance.IsDisposed)
                {
                    FormCheckUpdate.Instance.ClosePopup();
                }
            }

            if (FormEnabledSpeak.Instance != null)
            {
                if (!FormEnabledSpeak.Instance.IsDisposed)
                {
                    FormEnabledSpeak.Instance.Visible = false;
                }
            }
            if (LicensePurchaseApp.Instance != null)
            {
                if (!LicensePurchaseApp.Instance.IsDisposed)
                {
                    LicensePurchaseApp.Instance.TopMost = false;
                    LicensePurchaseApp.Instance.Visible = false;
                }
            }
            dragging = false;
            labelMSG.Visible = false;
            btnMovable.Visible = true;
            BackColor = System.Drawing.Color.Magenta;
            FirstExecFLG = false;
            if (FormMain.Instance != null)
            {
                if (!FormMain.Instance.IsDisposed)
                {
                    // This panel is hidden before FormMain is shown; it stays hidden until other
                    // code sets Visible again.
                    this.Visible = false;
                    FormMain.Instance.Visible = true;
                    FormMain.Instance.WindowState = FormWindowState.Normal;
                    FormMain.Instance.chkQuickExecMode.Checked = GlobalObject_002.Instance.SerializeVar.Form_Main_chkQuickExecMode;
                    FormMain.Instance.chkExecMode_HWND_TOPMOST.Checked = GlobalObject_002.Instance.SerializeVar.Form_Main_chkExecMode_HWND_TOPMOST;
                    FormMain.Instance.btnLoadData_Click(sender, e);
                    // When the speech option is on, the guidance text is spoken and awaited, and
                    // FormMain's TopMost is cleared only after that call returns.
                    if (GlobalObject_002.Instance.SerializeVar.chkLong_FormMainEnabledSpeak)
                    {
                        string msg = "灰色の背景のタブエリアにファイルを Drag & Dropすると、「 エクゼ 」とファイル、ショートカットなどのランチャー機能用アイテムを保存できます。タブエリア内のアイテムをドラッグして、「 エクゼ 」アイテムに１秒間重ねると、（ ウィンドウズに ） 関連付けていない「 エクゼ 」で開く、ランチャーアイテムを作ることもできます。ランチャーアイテムを300ミリ秒プレスすると起動できます。「シングルクリックで起動できるモード」もあります。";
                        bool isQuickExecMode = true;
                        await FormSpeakSetting.Instance.SpeakMessageAsync(msg, isQuickExecMode, FormMain.Instance);
                    }
                    FormMain.Instance.TopMost = false;
                }
            }
            TaskTray_Button_VisibleFunc();
        }
        /// <summary>
        /// Bound to the button captioned オプション; it brings FormOption forward. Setting TopMost true
        /// and then false on FormOption pulls it in front of other windows without leaving it
        /// pinned above them.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            if (FormCheckUpdate.Instance != null)
            {
                if (!FormCheckUpdate.Instance.IsDisposed)
                {
                    FormCheckUpdate.Instance.ClosePopup();
                }
            }
            if (LicensePurchaseApp.Instance != null)
            {
                if (!LicensePurchaseApp.Instance.IsDisposed)
                {
                    LicensePurchaseApp.Instance.TopMost = false;
                    LicensePurchaseApp.Instance.Visible = false;
                }
            }
            if (FormOption.Instance != null)
            {
                if (!FormOption.Instance.IsDisposed)
                {
                    FormOption.Instance.TopMost = true;
                    FormOption.Instance.Visible = true;
                    FormOption.Instance.WindowState = FormWindowState.Normal;
                    FormOption.Instance.TopMost = false;
                }
            }
            TopMost = false;
            dragging = false;
            labelMSG.Visible = false;
            btnMovable.Visible = true;
        }
        /// <summary>
        /// Opens FormDesktopLayoutManager for the primary monitor. The monitor id is resolved in
        /// three steps: the primary entry from MonitorPanelManager, then the entry matching the
        /// chosen Screen, then Screen.DeviceName; an exception inside the manager leaves the
        /// DeviceName value in place.
        /// </summary>
        public void OpenDesktopLayoutManager_ForPrimary()
        {

            // Makes sure the Data folder under the application root exists before anything else
            // runs.
            GlobalObject_002.DataPath = AppTool.GetRootFolder() + @"\Data";
            FileManager.CheckExistDirectoryAndCreate(GlobalObject_002.DataPath);

            // ---------------------------------------------------------
            // プライマリモニター取得
            // ---------------------------------------------------------
            var targetScreen = Screen.PrimaryScreen ?? Screen.AllScreens.FirstOrDefault();
            // Only reached when neither a primary screen nor any screen is reported.
            if (targetScreen == null)
            {
                // ビープ音を鳴らす
                System.Console.Beep();

                MessageBox.Show("Screen が取得できませんでした。");
                return;
            }


            // ---------------------------------------------------------
            // targetScreen 優先で MonitorInfo を解決し、MonitorId(DeviceName) を確定
            // ---------------------------------------------------------
            string targetMonitorId = targetScreen.DeviceName; // 最後の保険

            try
            {
                var mgr = MonitorPanelManager.Instance;
                if (mgr != null)
                {
                    // 1) まずはプライマリモニタの情報を取得する
                    MonitorPanelManager.MonitorInfo primaryInfo;
                    // Accepted only when the lookup succeeds and yields a non-empty MonitorId; the
                    // Screen is replaced only when the info carries one, so WorkingArea comes from
                    // the most current Screen object.
                    if (mgr.TryGetPrimaryMonitorInfo(out primaryInfo) && primaryInfo != null && !string.IsNullOrEmpty(primaryInfo.MonitorId))
                    {
                        targetMonitorId = primaryInfo.MonitorId;

                        // Screen も可能なら最新のモニタに寄せる（WorkingArea を正しく使うため）
                        if (primaryInfo.Screen != null)
                            targetScreen = primaryInfo.Screen;
                    }
                    else
                    {
                        // 2) ダメなら targetScreen から引けるものを試す
                        MonitorPanelManager.MonitorInfo miByScreen;
                        // Same acceptance rule as the primary lookup, applied to the entry that
                        // matches targetScreen.
                        if (mgr.TryGetMonitorInfoByScreen(targetScreen, out miByScreen) && miByScreen != null && !string.IsNullOrEmpty(miByScreen.MonitorId))
                        {
                            targetMonitorId = miByScreen.MonitorId;

                            if (miByScreen.Screen != null)
                                targetScreen = miByScreen.Screen;
                        }
                    }
                }
            }
            catch
            {
                // 失敗しても targetScreen.DeviceName で継続
            }

            // ---------------------------------------------------------
            // プライマリモニタの画面そのものをデスクトップレイアウトに渡す
            // ---------------------------------------------------------
            GlobalObject_002.DataPath = AppTool.GetRootFolder() + @"\Data";
            FileManager.CheckExistDirectoryAndCreate(GlobalObject_002.DataPath);
            // Path of the layout history file in the Data folder, passed to
            // FormDesktopLayoutManager.
            string logFilePath = Path.Combine(GlobalObject_002.DataPath, "DesktopLayoutHistory.xml");

            Form parentForm = (this != null && !this.IsDisposed) ? this : null;

            var frm = new FormDesktopLayoutManager(
                parentForm,
                targetMonitorId,
                targetScreen,
                logFilePath
            );

            // Showing the window with this panel as owner keeps it above the panel and ties its
            // minimize and close to the panel's.
            if (parentForm != null)
                frm.Show(parentForm);
            else
                frm.Show();

        }

        /// <summary>
        /// Toggles the persisted visibility flag, mirrors it into FormBlack and FormMain where they
        /// exist, then writes the settings file before the confirmation fade.
        /// </summary>
        private void btnOn_Click(object sender, EventArgs e)
        {
            TopMost = false;
            dragging = false;
            labelMSG.Visible = false;
            btnMovable.Visible = true;
            BackColor = System.Drawing.Color.Magenta;
            // Both branches run the same steps with opposite values. The caption is then read from
            // the flag just written, so turning the feature on ends with the OFF caption, and
            // turning it off ends with the ON caption and the panel hidden.
            if (GlobalObject_002.Instance.SerializeVar.FormToTaskTray_Visible)
            {
                GlobalObject_002.Instance.SerializeVar.FormToTaskTray_Visible = false;
                if (FormBlack.Instance != null)
                {
                    if (!FormBlack.Instance.IsDisposed)
                    {
                        FormBlack.Instance.FormToTaskTray_Visible = false;
                    }
                }

                if (FormMain.Instance != null)
                {
                    if (!FormMain.Instance.IsDisposed)
                    {
                        FormMain.Instance.FormToTaskTray_Visible = false;
                    }
                }

                // Writes the settings file at once, so the toggle persists without pressing the
                // save button.
                GlobalObject_002.Instance.Write_and_Backup_002(GlobalObject_002.SysFileName, true);
                var frame = new ConfirmStatusFrame();
                // DoFade is called synchronously and the frame is disposed right after it returns;
                // the caption update below follows.
                frame.DoFade("設定を保存しました", null);
                frame.Dispose();

                if (GlobalObject_002.Instance.SerializeVar.FormToTaskTray_Visible)
                {
                    btnOnOff.Text = "当機能をOFF";
                }
                else
                {
                    btnOnOff.Text = "当機能をON";
                    for (int i = 0; i < 5; i++)
                    {
                        this.Visible = false;
                    }
                }
            }
            else if (!GlobalObject_002.Instance.SerializeVar.FormToTaskTray_Visible)
            {
                GlobalObject_002.Instance.SerializeVar.FormToTaskTray_Visible = true;
                if (FormBlack.Instance != null)
                {
                    if (!FormBlack.Instance.IsDisposed)
                    {
                        FormBlack.Instance.FormToTaskTray_Visible = true;
                    }
                }

                if (FormMain.Instance != null)
                {
                    if (!FormMain.Instance.IsDisposed)
                    {
                        FormMain.Instance.FormToTaskTray_Visible = true;
                    }
                }
                GlobalObject_002.Instance.Write_and_Backup_002(GlobalObject_002.SysFileName, true);
                var frame = new ConfirmStatusFrame();
                frame.DoFade("設定を保存しました", null);
                frame.Dispose();

                if (GlobalObject_002.Instance.SerializeVar.FormToTaskTray_Visible)
                {
                    btnOnOff.Text = "当機能をOFF";
                }
                else
                {
                    btnOnOff.Text = "当機能をON";
                    for (int i = 0; i < 5; i++)
                    {
                        this.Visible = false;
                    }
                }
            }
        }
        /// <summary>
        /// Enters move mode. It hides both position buttons, paints the background black so the
        /// see-through magenta area becomes solid and grabbable, and shows labelMSG as the drag
        /// hint.
        /// </summary>
        private void btnMovable_Click(object sender, EventArgs e)
        {
            dragging = false;
            btnMovable.Visible = false;
            btnSetPosition.Visible = false;
            BackColor = System.Drawing.Color.Black;
            labelMSG.Visible = true;
            labelMSG.Text = "ここをドラッグ\nして移動する";
            labelMSG.BackColor = System.Drawing.Color.Black;
        }
        /// <summary>
        /// Leaves move mode and stores the current position in SerializeVar, in memory only;
        /// btnSavePrefData_Click writes it to disk.
        /// </summary>
        private void btnSetPosition_Click(object sender, EventArgs e)
        {
            dragging = false;
            btnMovable.Visible = true;
            btnSetPosition.Visible = false;
            labelMSG.Visible = false;
            BackColor = System.Drawing.Color.Magenta;
            GlobalObject_002.Instance.SerializeVar.FormToTaskTray_Left = this.Left;
            GlobalObject_002.Instance.SerializeVar.FormToTaskTray_Top = this.Top;
            KeepLocationPoint = new Point(GlobalObject_002.Instance.SerializeVar.FormToTaskTray_Left, GlobalObject_002.Instance.SerializeVar.FormToTaskTray_Top);
        }
        /// <summary>
        /// Public so other code can trigger a save. It records the current left/top, then writes
        /// the settings file through Write_and_Backup_002.
        /// </summary>
        public void btnSavePrefData_Click(object sender, EventArgs e)
        {
            TopMost = false;
            dragging = false;
            labelMSG.Visible = false;
            btnMovable.Visible = true;
            BackColor = System.Drawing.Color.Magenta;

            GlobalObject_002.Instance.SerializeVar.FormToTaskTray_Left = this.Left;
            GlobalObject_002.Instance.SerializeVar.FormToTaskTray_Top = this.Top;
            KeepLocationPoint = new Point(GlobalObject_002.Instance.SerializeVar.FormToTaskTray_Left, GlobalObject_002.Instance.SerializeVar.FormToTaskTray_Top);
            GlobalObject_002.Instance.Write_and_Backup_002(GlobalObject_002.SysFileName, true);
        }
        /// <summary>
        /// Closes competing popups, returns the panel to idle and asks FormMain to show its
        /// screensaver; when FormMain is missing or disposed nothing is shown. A Ctrl+left click on
        /// the same button also reaches btnExecFormBlack_MouseClick.
        /// </summary>
        private void btnExecFormBlack_Click(object sender, EventArgs e)
        {
            if (FormCheckUpdate.Instance != null)
            {
                if (!FormCheckUpdate.Instance.IsDisposed)
                {
                    FormCheckUpdate.Instance.ClosePopup();
                }
            }
            if (FormEnabledSpeak.Instance != null)
            {
                if (!FormEnabledSpeak.Instance.IsDisposed)
                {
                    FormEnabledSpeak.Instance.Visible = false;
                }
            }
            if (LicensePurchaseApp.Instance != null)
            {
                if (!LicensePurchaseApp.Instance.IsDisposed)
                {
                    LicensePurchaseApp.Instance.TopMost = false;
                    LicensePurchaseApp.Instance.Visible = false;
                }
            }

            TopMost = false;
            dragging = false;
            labelMSG.Visible = false;
            btnMovable.Visible = true;
            BackColor = System.Drawing.Color.Magenta;
            if (FormMain.Instance != null)
            {
                if (!FormMain.Instance.IsDisposed)
                {
                    FormMain.Instance.ShowScreensaverManually(false);
                }
            }
        }
        /// <summary>
        /// Schedules a single front-raising pass 200 ms later on the UI thread, using a Windows
        /// Forms timer. The first Tick stops and disposes the timer, so the pass runs once; each
        /// step swallows its own exceptions, so a failure in one does not skip the next.
        /// </summary>
        private void BeginBringBlackFormsToFrontDelayed_UserFunc()
        {
            System.Windows.Forms.Timer t;
            try
            {
                t = new System.Windows.Forms.Timer();
                t.Interval = 200;

                t.Tick += new System.EventHandler(delegate (object s, System.EventArgs e)
                {
                    try
                    {
                        t.Stop();
                        t.Dispose();
                    }
                    catch
                    {
                    }

                    // --------------------------------------------------
                    // モニタ列順で並び直した「全モニター前面化」を先にやる
                    // --------------------------------------------------
                    try
                    {
                        // Only non-primary screens are passed, and null entries are filtered out
                        // as well.
                        FormBlackScreen.BringVisibleBlackScreensToFrontByScreens_UserFunc(
                            Screen.AllScreens.Where(delegate (Screen x)
                            {
                                // プライマリ以外のモニターを対象にする
                                return x != null && !x.Primary;
                            }).ToArray()
                        );
                    }
                    catch
                    {
                    }

                    // --------------------------------------------------
                    // それでも他窓に負ける場合の保険
                    //  FormBlack を一括で前面化
                    // --------------------------------------------------
                    try
                    {
                        // Runs after the per-screen pass whether or not that pass threw.
                        BringVisibleFormBlackToFront_UserFunc();
                    }
                    catch
                    {
                    }
                });

                t.Start();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Raises every visible, undisposed FormBlack. Application.OpenForms is copied with ToArray
        /// first, so forms shown or closed during the loop do not change the collection being
        /// enumerated.
        /// </summary>
        private void BringVisibleFormBlackToFront_UserFunc()
        {
            try
            {
                var list = Application.OpenForms.Cast<Form>().ToArray();

                foreach (var f in list)
                {
                    try
                    {
                        // Each test skips the form and moves on, so one unsuitable entry does not
                        // stop the loop.
                        if (f == null)
                            continue;
                        if (f.IsDisposed)
                            continue;

                        if (!(f is FormBlack))
                            continue;

                        if (!f.Visible)
                            continue;

                        // Turning TopMost off and then on forces the window to the top of the
                        // z-order; the final TopMost = false leaves it in front without staying
                        // pinned. Each call has its own try so one failure does not stop the rest.
                        try { f.TopMost = false; } catch { }
                        try { f.TopMost = true; } catch { }
                        try { f.Show(); } catch { }
                        try { f.BringToFront(); } catch { }
                        try { f.TopMost = false; } catch { }
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Special handle value that SetWindowPos reads as "place at the bottom of the z-order".
        /// </summary>
        private static readonly IntPtr HWND_BOTTOM = new IntPtr(1);
        /// <summary>
        /// Called with flags 0x0001 | 0x0002 | 0x0010 (SWP_NOSIZE, SWP_NOMOVE, SWP_NOACTIVATE), so
        /// only the z-order changes; the X/Y and size arguments are ignored and the window is not
        /// activated.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter,
            int X, int Y, int cx, int cy, uint uFlags);
        private async void timer1_Tick(object sender, EventArgs e)
        {
        }
        public void TaskTray_Button_VisibleFunc()
        {
        }
        /// <summary>
        /// Entering the form re-evaluates opacity from the real pointer position.
        /// </summary>
        private void FormToTaskTray_MouseEnter(object sender, EventArgs e)
        {
            OpacityIsZero = false;
            SwitchOpacity();
            TaskTray_Button_VisibleFunc();
        }
        /// <summary>
        /// Leaving the form can simply mean moving onto a child control; SwitchOpacity tests the
        /// pointer against the client rectangle, so in that case the panel stays opaque.
        /// </summary>
        private void FormToTaskTray_MouseLeave(object sender, EventArgs e)
        {
            OpacityIsZero = true;
            SwitchOpacity();
            TaskTray_Button_VisibleFunc();
        }
        /// <summary>
        /// Hover handler shared by the buttons, labels and picture box. With the pointer inside the
        /// client rectangle the panel is made topmost and visible before SwitchOpacity runs; the
        /// arrow-label branch and the other branch take the same steps. Outside, TopMost is dropped
        /// unless the back lock is active.
        /// </summary>
        private void Button_MouseEnter(object sender, EventArgs e)
        {
            OpacityIsZero = false;
            Point pt = Control.MousePosition;
            Point pt_client = this.PointToClient(pt);

            if (pt_client.X >= 0)
            {
                if (pt_client.X <= this.ClientSize.Width)
                {
                    if (pt_client.Y >= 0)
                    {
                        if (pt_client.Y <= this.ClientSize.Height)
                        {
                            if (sender == label_Top || sender == label_Down || sender == label_L || sender == label_R)
                            {
                                TopMost = true;
                                this.Visible = true;
                                SwitchOpacity();
                                return;
                            }
                            else
                            {
                                TopMost = true;
                                this.Visible = true;
                                SwitchOpacity();
                                return;
                            }
                        }
                    }
                }
            }

            if (!IsBackMoveLocked)
            {
                TopMost = false;
            }        

            SwitchOpacity();
        }
        /// <summary>
        /// On leaving a child control with the pointer still inside the client rectangle, only an
        /// arrow label raises the panel; any other control leaves it unchanged. Only with the
        /// pointer outside is TopMost dropped, lock permitting, and opacity re-evaluated.
        /// </summary>
        private void Button_MouseLeave(object sender, EventArgs e)
        {
            OpacityIsZero = true;
            Point pt = Control.MousePosition;
            Point pt_client = this.PointToClient(pt);

            if (pt_client.X >= 0)
            {
                if(pt_client.X <= this.ClientSize.Width)
                {
                    if (pt_client.Y >= 0)
                    {
                        if (pt_client.Y <= this.ClientSize.Height)
                        {
                            if (sender == label_Top || sender == label_Down || sender == label_L || sender == label_R)
                            {
                                TopMost = true;
                                this.Visible = true;
                                SwitchOpacity();
                                return;
                            }
                            // Pointer still over the panel after leaving a non-arrow control: the
                            // current state is kept.
                            return;
                        }
                    }
                }
            }

            if (!IsBackMoveLocked)
            {
                TopMost = false;
            }  

            SwitchOpacity();
        }
        /// <summary>
        /// Leave handler for btnTopMost only. With the designer values (Height 45, Top 451) the
        /// threshold Height - Top is -406, so any pointer inside the horizontal span with Y at
        /// least 0 passes, and the panel is sent back, lock permitting.
        /// </summary>
        private void btnTopMost_MouseLeave(object sender, EventArgs e)
        {
            OpacityIsZero = true;
            Point pt = Control.MousePosition;
            Point pt_client = this.PointToClient(pt);

            if (pt_client.X >= 0)
            {
                if (pt_client.X <= this.ClientSize.Width)
                {
                    if (pt_client.Y >= 0)
                    {
                        if (pt_client.Y >= (btnTopMost.Height - btnTopMost.Top))
                        {
                            if (sender == btnTopMost)
                            {
                                MoveToBack_AutoIfAllowed();
                                return;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reuses Form_TimeSynchronization.Instance, or creates and registers a new one when it is
        /// missing or disposed, then hands it to AppTool.BringToFrontSurely.
        /// </summary>
        private void ShowTimeSyncOnTop(object sender, EventArgs e)
        {
            var frm = Form_TimeSynchronization.Instance;
            if (frm == null || frm.IsDisposed)
            {
                frm = new Form_TimeSynchronization();
                Form_TimeSynchronization.Instance = frm;
            }

            AppTool.BringToFrontSurely(frm, true, true);
        }

        /// <summary>
        /// Opens the alarm window. An existing music form gets StartFLG set before the time-sync
        /// form is shown; an existing time-sync form is reused, otherwise one is created here.
        /// </summary>
        private void btnExecAlarm_Click(object sender, EventArgs e)
        {
            if (FormCheckUpdate.Instance != null)
            {
                if (!FormCheckUpdate.Instance.IsDisposed)
                {
                    FormCheckUpdate.Instance.ClosePopup();
                }
            }
            if (FormEnabledSpeak.Instance != null)
            {
                if (!FormEnabledSpeak.Instance.IsDisposed)
                {
                    FormEnabledSpeak.Instance.Visible = false;
                }
            }
            if(LicensePurchaseApp.Instance != null)
            {
                if (!LicensePurchaseApp.Instance.IsDisposed)
                {
                    LicensePurchaseApp.Instance.TopMost = false;
                    LicensePurchaseApp.Instance.Visible = false;
                }
            }
            TopMost = false;
            dragging = false;
            labelMSG.Visible = false;
            btnMovable.Visible = true;
            BackColor = Color.Magenta;
            // StartFLG is set only when the music form already exists; this handler does not
            // create one.
            if (Form_ON_OFF_Music.Instance != null)
            {
                if (!Form_ON_OFF_Music.Instance.IsDisposed)
                {
                    Form_ON_OFF_Music.Instance.StartFLG = true;
                }
            }
            if (Form_TimeSynchronization.Instance != null)
            {
                if (!Form_TimeSynchronization.Instance.IsDisposed)
                {
                    ShowTimeSyncOnTop(sender, e);
                    return;
                }
            }
            Form_TimeSynchronization.Instance = new Form_TimeSynchronization();
            ShowTimeSyncOnTop(sender, e);
        }
        /// <summary>
        /// On activation the caption follows TopMost. A panel that is not topmost is raised while
        /// the back lock is active and otherwise sent straight back, so activating it does not by
        /// itself leave it in front.
        /// </summary>
        private void FormToTaskTray_Activated(object sender, EventArgs e)
        {
            if (TopMost == true)
            {
                btnTopMost.Text = "背面へ";
                return;
            }
            else
            {
                if (IsBackMoveLocked)
                {
                    TopMost = true;
                    this.Visible = true;
                    this.BringToFront();
                    this.Opacity = 1;
                    btnTopMost.Text = "背面へ";
                    return;
                }

                btnTopMost.Text = "最前面へ";
                MoveToBack_AutoIfAllowed();
            }
        }

        private void pictureBox_Back_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Toggle driven by the caption. 最前面へ raises the panel and moves the cursor outside the
        /// form's bottom-left corner, and 背面へ lowers and fades it; any other caption text does
        /// nothing, so the two strings must stay identical wherever they are assigned.
        /// </summary>
        public void btnTopMost_Click(object sender, EventArgs e)
        {
            if (FormCheckUpdate.Instance != null)
            {
                if (!FormCheckUpdate.Instance.IsDisposed)
                {
                    FormCheckUpdate.Instance.ClosePopup();
                }
            }

            // Example: a form at (100,200) with height 497 sends the cursor to (80,707), 20 px
            // left of the form and 10 px below its bottom edge.
            if (btnTopMost.Text == ("最前面へ"))
            {
                // クリック後、マウスをフォームの左下の外側へ移動させる
                Cursor.Position = new Point
                {
                    X = this.Left - 20,
                    Y = this.Top + this.Height + 10
                };

                TopMost = true;
                this.Visible = true;
                this.BringToFront();
                this.Opacity = 1;
                btnTopMost.Text = "背面へ";
                return;
            }
            else if (btnTopMost.Text == ("背面へ"))
            {
                // Unlike MoveToBack_AutoIfAllowed, this path ignores the back lock, so a manual
                // click lowers the panel even while locked.
                TopMost = false;
                Opacity = 0.5;
                btnTopMost.Text = ("最前面へ");

                SetWindowPos(this.Handle, HWND_BOTTOM, GlobalObject_002.Instance.SerializeVar.FormToTaskTray_Left, GlobalObject_002.Instance.SerializeVar.FormToTaskTray_Top, 0, 0, 0x0001 | 0x0002 | 0x0010);
            }
        }

        /// <summary>
        /// Bound to the quit caption. It delegates to FormMain.btnClose_Click and then hides the
        /// time-sync, music and snooze forms; when FormMain is missing or disposed, only the hiding
        /// happens.
        /// </summary>
        private void btnAppQuit_Click(object sender, EventArgs e)
        {
            if (FormCheckUpdate.Instance != null)
            {
                if (!FormCheckUpdate.Instance.IsDisposed)
                {
                    FormCheckUpdate.Instance.ClosePopup();
                }
            }
            if (LicensePurchaseApp.Instance != null)
            {
                if (!LicensePurchaseApp.Instance.IsDisposed)
                {
                    LicensePurchaseApp.Instance.TopMost = false;
                    LicensePurchaseApp.Instance.Visible = false;
                }
            }

            TopMost = false;
            dragging = false;
            labelMSG.Visible = false;
            btnMovable.Visible = true;
            BackColor = System.Drawing.Color.Magenta;

            if (FormMain.Instance != null)
            {
                if (!FormMain.Instance.IsDisposed)
                {
                    // The click's sender and arguments are passed straight through to FormMain's
                    // handler.
                    FormMain.Instance.btnClose_Click(sender, e);
                }
            }
            if (Form_TimeSynchronization.Instance != null)
            {
                if (!Form_TimeSynchronization.Instance.IsDisposed)
                {
                    Form_TimeSynchronization.Instance.TopMost = false;
                    Form_TimeSynchronization.Instance.Visible = false;
                }
            }
            if (Form_ON_OFF_Music.Instance != null)
            {
                if (!Form_ON_OFF_Music.Instance.IsDisposed)
                {
                    Form_ON_OFF_Music.Instance.TopMost = false;
                    Form_ON_OFF_Music.Instance.Visible = false;
                }
            }
            if (Form_OFF_Music_Snooze.Instance != null)
            {
                if (!Form_OFF_Music_Snooze.Instance.IsDisposed)
                {
                    Form_OFF_Music_Snooze.Instance.TopMost = false;
                    Form_OFF_Music_Snooze.Instance.Visible = false;
                }
            }
        }

        /// <summary>
        /// Opens the music window unless it is already running. Running is detected in two ways:
        /// this button's caption reads 起動中, or Form_ON_OFF_Music has btnOK disabled, which also
        /// sets the caption so the next click takes the first, quicker exit.
        /// </summary>
        private void btnMusic_Click(object sender, EventArgs e)
        {
            if(btnMusic.Text == "起動中")
            {
                // ビープ音を鳴らす
                System.Console.Beep();
                return;
            }
            if (Form_ON_OFF_Music.Instance != null)
            {
                if (!Form_ON_OFF_Music.Instance.IsDisposed)
                {
                    if (!Form_ON_OFF_Music.Instance.btnOK.Enabled)
                    {
                        if (FormToTaskTray.Instance != null)
                        {
                            if (!FormToTaskTray.Instance.IsDisposed)
                            {
                                // Goes through the singleton, which is this same panel whenever
                                // Instance holds it.
                                FormToTaskTray.Instance.UpdateMusicButtonText("起動中");
                            }
                        }
                        // ビープ音を鳴らす
                        System.Console.Beep();
                        return;
                    }
                }
            }

            if (FormCheckUpdate.Instance != null)
            {
                if (!FormCheckUpdate.Instance.IsDisposed)
                {
                    FormCheckUpdate.Instance.ClosePopup();
                }
            }
            if (FormEnabledSpeak.Instance != null)
            {
                if (!FormEnabledSpeak.Instance.IsDisposed)
                {
                    FormEnabledSpeak.Instance.Visible = false;
                }
            }
            if (LicensePurchaseApp.Instance != null)
            {
                if (!LicensePurchaseApp.Instance.IsDisposed)
                {
                    LicensePurchaseApp.Instance.TopMost = false;
                    LicensePurchaseApp.Instance.Visible = false;
                }
            }

            TopMost = false;
            dragging = false;
            labelMSG.Visible = false;
            btnMovable.Visible = true;
            BackColor = System.Drawing.Color.Magenta;
            if (Form_ON_OFF_Music.Instance != null)
            {
                if (!Form_ON_OFF_Music.Instance.IsDisposed)
                {
                    // Setting TopMost true and then false brings the music form to the front
                    // without pinning it above other windows.
                    Form_ON_OFF_Music.Instance.Visible = true;
                    Form_ON_OFF_Music.Instance.WindowState = FormWindowState.Normal;
                    Form_ON_OFF_Music.Instance.TopMost = true;
                    Form_ON_OFF_Music.Instance.TopMost = false;
                }
            }
        }
        /// <summary>
        /// Works on the Instance singleton rather than on this, and reading Instance creates a new
        /// panel if none exists. Font size follows the text: 18 for 起動中, 14 for ミュージック, 12 for
        /// anything else.
        /// </summary>
        public void UpdateMusicButtonText(string text)
        {
            if (FormToTaskTray.Instance != null)
            {
                if (!FormToTaskTray.Instance.IsDisposed)
                {
                    FormToTaskTray.Instance.btnMusic.Text = text;
                    if (text == "起動中")
                    {
                        // フォントサイズを大きくする
                        var font = new Font(FormToTaskTray.Instance.btnMusic.Font.FontFamily,
                                18,
                                FormToTaskTray.Instance.btnMusic.Font.Style);
                        // フォントを解放する
                        if (FormToTaskTray.Instance.btnMusic.Font != null)
                            FormToTaskTray.Instance.btnMusic.Font.Dispose();
                        // 新しいフォントを設定する
                        FormToTaskTray.Instance.btnMusic.Font = font;
                        // The old Font is disposed before the new one is assigned; Refresh and
                        // DoEvents then repaint the button at once instead of waiting for the
                        // message loop.
                        FormToTaskTray.Instance.btnMusic.Refresh();
                        Application.DoEvents();
                    }
                    else if (text == "ミュージック")
                    {
                        // 通常のフォントサイズに戻す
                        var font = new Font(FormToTaskTray.Instance.btnMusic.Font.FontFamily,
                                14,
                                FormToTaskTray.Instance.btnMusic.Font.Style);
                        // フォントを解放する
                        if (FormToTaskTray.Instance.btnMusic.Font != null)
                            FormToTaskTray.Instance.btnMusic.Font.Dispose();
                        // 新しいフォントを設定する
                        FormToTaskTray.Instance.btnMusic.Font = font;
                        FormToTaskTray.Instance.btnMusic.Refresh();
                        Application.DoEvents();
                    }
                    else
                    {
                        // フォントサイズを小さくする
                        var font = new Font(FormToTaskTray.Instance.btnMusic.Font.FontFamily,
                                12,
                                FormToTaskTray.Instance.btnMusic.Font.Style);
                        // フォントを解放する
                        if (FormToTaskTray.Instance.btnMusic.Font != null)
                            FormToTaskTray.Instance.btnMusic.Font.Dispose();
                        // 新しいフォントを設定する
                        FormToTaskTray.Instance.btnMusic.Font = font;
                        FormToTaskTray.Instance.btnMusic.Refresh();
                        Application.DoEvents();
                    }
                }
            }
        }
        /// <summary>
        /// Walks the control tree depth-first and adds Control_MouseDown to each control except
        /// those named tabLauncher or dataGridView; nested controls are reached through the
        /// recursive call on any control that has children.
        /// </summary>
        private void AddMouseDownEventToAllControls(Control parent)
        {
            foreach (Control ctrl in parent.Controls)
            {
                // ドラッグ＆ドロップ作業を妨げてしまう MouseDown イベントに関しては除外する
                if (ctrl.Name != "tabLauncher" && ctrl.Name != "dataGridView")
                {
                    // A control that is excluded here still has its children visited below.
                    ctrl.MouseDown += new MouseEventHandler(Control_MouseDown);
                }
                // 子コントロールがある場合、再帰的に処理
                if (ctrl.HasChildren)
                {
                    AddMouseDownEventToAllControls(ctrl);
                }
            }
        }
        /// <summary>
        /// A right press on any wired control moves the speech popup to the cursor and calls
        /// AdjustFormSize(99) on it; other buttons are ignored here.
        /// </summary>
        private void Control_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (FormEnabledSpeak.Instance != null)
                {
                    if (!FormEnabledSpeak.Instance.IsDisposed)
                    {
                        // Cursor.Position is in screen coordinates, which is what Location expects
                        // for a top-level form.
                        FormEnabledSpeak.Instance.Location = System.Windows.Forms.Cursor.Position;
                        FormEnabledSpeak.Instance.AdjustFormSize(99);
                    }
                }
            }
        }

        // ---- 背面送りを強制抑止するための状態 ----
        private DateTime _preventBackUntil = DateTime.MinValue;
        /// <summary>
        /// True until _preventBackUntil has passed. The field starts at DateTime.MinValue, so there
        /// is no lock until LockBackMove runs; the check uses local wall-clock time, so changing
        /// the system clock shifts the end.
        /// </summary>
        private bool IsBackMoveLocked
        {
            get { return DateTime.Now < _preventBackUntil; }
        }

        /// <summary>
        /// Keeps the panel raised for a while. Example: called at time T with the default 40,
        /// pushes to the back are suppressed until T plus 40 seconds. A call during an active lock
        /// returns at once without extending it; zero or negative seconds give an end time that is
        /// not in the future, so no lock results, although the panel is still raised.
        /// </summary>
        public void LockBackMove(int seconds = 40)
        {
            // ロック中は何もしない
            if (IsBackMoveLocked)
                return;

            _preventBackUntil = DateTime.Now.AddSeconds(seconds);

            // The panel is raised and made opaque right away, not on the next hover.
            TopMost = true;
            this.Visible = true;
            this.BringToFront();
            Opacity = 1;
            btnTopMost.Text = "背面へ";
        }

        // ★背面に送るのは「必要なときだけ」許可する
        private void MoveToBack_AutoIfAllowed()
        {
            // ロック中は自動で背面へ送らない
            if (IsBackMoveLocked)
                return;

            // Every automatic lowering goes through this method, so the lock check above makes all
            // those callers respect LockBackMove.
            TopMost = false;
            Opacity = 0.5;
            btnTopMost.Text = ("最前面へ");

            // The Left/Top taken from SerializeVar are ignored by SetWindowPos because of
            // SWP_NOMOVE; only the z-order changes.
            SetWindowPos(this.Handle, HWND_BOTTOM,
                GlobalObject_002.Instance.SerializeVar.FormToTaskTray_Left,
                GlobalObject_002.Instance.SerializeVar.FormToTaskTray_Top,
                0, 0,
                0x0001 | 0x0002 | 0x0010);
        }

        /// <summary>
        /// A Ctrl+left click schedules the delayed front-raising pass unless the setting
        /// cbDo_not_Use_the_FormMonitorPanel_Func is on; exceptions are swallowed so the click
        /// handler never throws.
        /// </summary>
        private void btnExecFormBlack_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left &&
                    (System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control)
            {
                try
                {
                    // With the setting on, a Ctrl+left click behaves like a plain click, leaving
                    // only btnExecFormBlack_Click's work.
                    if (!GlobalObject_002.Instance.SerializeVar.cbDo_not_Use_the_FormMonitorPanel_Func)
                    {
                        // すぐに前面化すると race が起きるので、
                        // Timer で「後」から全モニター分を前面化する
                        BeginBringBlackFormsToFrontDelayed_UserFunc();
                    }
                }
                catch
                {
                }
            }
        }
    }
}
