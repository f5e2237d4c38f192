using System.Windows.Forms;

namespace AppManager
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [System.Obsolete]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(components);
            this.一つ前面へToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.一つ背面へToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.この行を削除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.全行削除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.オフタイマーToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.一つのアプリだけを最前面にToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iconImageList = new System.Windows.Forms.ImageList(this.components);
            this.listViewMem = new System.Windows.Forms.ListView();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnSmall = new System.Windows.Forms.Button();
            this.btnOrder = new System.Windows.Forms.Button();
            this.txtXs = new System.Windows.Forms.TextBox();
            this.txtYs = new System.Windows.Forms.TextBox();
            this.txtWidth = new System.Windows.Forms.TextBox();
            this.txtHeight = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnExec = new System.Windows.Forms.Button();
            this.btnBootUp = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.Enable = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ICON_Image = new System.Windows.Forms.DataGridViewImageColumn();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProcessName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Xs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Ys = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Width = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Heigh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Zoomed = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Iconic = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.OffTimer = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.DragAndDrop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.frameDontSleep = new System.Windows.Forms.GroupBox();
            this.lblSleepTime = new System.Windows.Forms.Label();
            this.numericUpDown_ForSleepTIme = new System.Windows.Forms.NumericUpDown();
            this.cbSleepTime = new System.Windows.Forms.CheckBox();
            this.frameMySetting = new System.Windows.Forms.GroupBox();
            this.btnBackUpFile = new System.Windows.Forms.Button();
            this.radioButton3_Setting = new System.Windows.Forms.RadioButton();
            this.radioButton2_Setting = new System.Windows.Forms.RadioButton();
            this.radioButton1_Setting = new System.Windows.Forms.RadioButton();
            this.frameMyPosition = new System.Windows.Forms.GroupBox();
            this.btnWinSize = new System.Windows.Forms.Button();
            this.frameLCD_Protection = new System.Windows.Forms.GroupBox();
            this.cbHideTaskbarByDefault = new System.Windows.Forms.CheckBox();
            this.btnHide_TaskBar = new System.Windows.Forms.Button();
            this.btnQuickExec = new System.Windows.Forms.Button();
            this.cbMyProcess = new System.Windows.Forms.CheckBox();
            this.frameMyProcess = new System.Windows.Forms.GroupBox();
            this.frameBtns = new System.Windows.Forms.GroupBox();
            this.frameBtnSet = new System.Windows.Forms.GroupBox();
            this.btnMyPosition = new System.Windows.Forms.Button();
            this.btnOneAPL = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnToFront = new System.Windows.Forms.Button();
            this.btnToBack = new System.Windows.Forms.Button();
            this.btnDeleteAllItems = new System.Windows.Forms.Button();
            this.btnHide = new System.Windows.Forms.Button();
            this.btnShow = new System.Windows.Forms.Button();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.画面の明るさ設定toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip音声ガイドを設定MenuItem_002 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.液晶保護実行ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.タスクバーを非表示にして液晶保護実行toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.リスト内のアプリの起動と復元ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ワンタッチ実行ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.専念モードを再実行ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.今開いているメニューを閉じるToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.アプリを終了するToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.アプリの画面へ戻るToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.今開いているメニューを閉じるToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.cbTaskTrayOption = new System.Windows.Forms.CheckBox();
            this.frameTaskTrayOption = new System.Windows.Forms.GroupBox();
            this.btnToTaskTray = new System.Windows.Forms.Button();
            this.frameStartUp = new System.Windows.Forms.GroupBox();
            this.btnStartUp = new System.Windows.Forms.Button();
            this.pictureBox_Arrow = new System.Windows.Forms.PictureBox();
            this.label_Back = new System.Windows.Forms.Label();
            this.label_Front = new System.Windows.Forms.Label();
            this.btnStartTimer = new System.Windows.Forms.Button();
            this.btnTroubleshooting = new System.Windows.Forms.Button();
            this.btnRecovery = new System.Windows.Forms.Button();
            this.cbAdvancedSearch = new System.Windows.Forms.CheckBox();
            this.btntBrightness = new System.Windows.Forms.Button();
            this.btnLauncher = new System.Windows.Forms.Button();
            this.btnLoadData = new System.Windows.Forms.Button();
            this.tabLauncher = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btnResizeIcons = new System.Windows.Forms.Button();
            this.btnSaveData = new System.Windows.Forms.Button();
            this.btnDeleteDataInCurrentTab = new System.Windows.Forms.Button();
            this.chkQuickExecMode = new System.Windows.Forms.CheckBox();
            this.chkEnabledSpeak = new System.Windows.Forms.CheckBox();
            this.btnMiniWin = new System.Windows.Forms.Button();
            this.btnPurchase = new System.Windows.Forms.Button();
            this.chkExecMode_HWND_TOPMOST = new System.Windows.Forms.CheckBox();
            this.btnCurFolderOpen = new System.Windows.Forms.Button();
            this.chkAllFormDisabledSpeak = new System.Windows.Forms.CheckBox();
            this.chkDisabledWhiteDialog = new System.Windows.Forms.CheckBox();
            this.chkNotifyIcon_ShowPanel_RightClick = new System.Windows.Forms.CheckBox();
            this.btnLauncherData_Fix_and_BackUp = new System.Windows.Forms.Button();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.frameDontSleep.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ForSleepTIme)).BeginInit();
            this.frameMySetting.SuspendLayout();
            this.frameMyPosition.SuspendLayout();
            this.frameLCD_Protection.SuspendLayout();
            this.frameMyProcess.SuspendLayout();
            this.frameBtns.SuspendLayout();
            this.frameBtnSet.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.contextMenuStrip3.SuspendLayout();
            this.frameTaskTrayOption.SuspendLayout();
            this.frameStartUp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Arrow)).BeginInit();
            this.tabLauncher.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.一つ前面へToolStripMenuItem,
            this.一つ背面へToolStripMenuItem,
            this.この行を削除ToolStripMenuItem,
            this.全行削除ToolStripMenuItem,
            this.toolStripSeparator5,
            this.toolStripMenuItem2,
            this.toolStripSeparator7,
            this.オフタイマーToolStripMenuItem,
            this.toolStripSeparator6,
            this.一つのアプリだけを最前面にToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(359, 176);
            // 
            // 一つ前面へToolStripMenuItem
            // 
            this.一つ前面へToolStripMenuItem.Name = "一つ前面へToolStripMenuItem";
            this.一つ前面へToolStripMenuItem.Size = new System.Drawing.Size(358, 22);
            this.一つ前面へToolStripMenuItem.Text = "１つ前面へ　（「→」キー）";
            this.一つ前面へToolStripMenuItem.Click += new System.EventHandler(this.一つ前面へToolStripMenuItem_Click);
            // 
            // 一つ背面へToolStripMenuItem
            // 
            this.一つ背面へToolStripMenuItem.Name = "一つ背面へToolStripMenuItem";
            this.一つ背面へToolStripMenuItem.Size = new System.Drawing.Size(358, 22);
            this.一つ背面へToolStripMenuItem.Text = "１つ背面へ　（「←」キー）";
            this.一つ背面へToolStripMenuItem.Click += new System.EventHandler(this.一つ背面へToolStripMenuItem_Click);
            // 
            // この行を削除ToolStripMenuItem
            // 
            this.この行を削除ToolStripMenuItem.Name = "この行を削除ToolStripMenuItem";
            this.この行を削除ToolStripMenuItem.Size = new System.Drawing.Size(358, 22);
            this.この行を削除ToolStripMenuItem.Text = "この行を削除 （「Deleteキー）";
            this.この行を削除ToolStripMenuItem.Click += new System.EventHandler(this.この行を削除ToolStripMenuItem_Click);
            // 
            // 全行削除ToolStripMenuItem
            // 
            this.全行削除ToolStripMenuItem.Name = "全行削除ToolStripMenuItem";
            this.全行削除ToolStripMenuItem.Size = new System.Drawing.Size(358, 22);
            this.全行削除ToolStripMenuItem.Text = "全行削除";
            this.全行削除ToolStripMenuItem.Click += new System.EventHandler(this.全行削除ToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(355, 6);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(358, 22);
            this.toolStripMenuItem2.Text = "（選択したアイテムの）位置とサイズを設定する";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.位置とサイズを設定するToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(355, 6);
            // 
            // オフタイマーToolStripMenuItem
            // 
            this.オフタイマーToolStripMenuItem.Name = "オフタイマーToolStripMenuItem";
            this.オフタイマーToolStripMenuItem.Size = new System.Drawing.Size(358, 22);
            this.オフタイマーToolStripMenuItem.Text = "オフタイマー";
            this.オフタイマーToolStripMenuItem.Click += new System.EventHandler(this.オフタイマーToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(355, 6);
            // 
            // 一つのアプリだけを最前面にToolStripMenuItem
            // 
            this.一つのアプリだけを最前面にToolStripMenuItem.Name = "一つのアプリだけを最前面にToolStripMenuItem";
            this.一つのアプリだけを最前面にToolStripMenuItem.Size = new System.Drawing.Size(358, 22);
            this.一つのアプリだけを最前面にToolStripMenuItem.Text = "１つのアプリだけを最前面に　　（Ctrl + セルを左クリック）";
            this.一つのアプリだけを最前面にToolStripMenuItem.Click += new System.EventHandler(this.一つのアプリだけを最前面にToolStripMenuItem_Click);
            // 
            // iconImageList
            // 
            this.iconImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.iconImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.iconImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // listViewMem
            // 
            this.listViewMem.HideSelection = false;
            this.listViewMem.Location = new System.Drawing.Point(32, 880);
            this.listViewMem.Name = "listViewMem";
            this.listViewMem.Size = new System.Drawing.Size(935, 24);
            this.listViewMem.TabIndex = 5;
            this.listViewMem.UseCompatibleStateImageBehavior = false;
            this.listViewMem.Visible = false;
            this.listViewMem.Click += new System.EventHandler(this.listViewMem_Click);
            this.listViewMem.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewMem_KeyDown);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnRefresh.ForeColor = System.Drawing.Color.Black;
            this.btnRefresh.Location = new System.Drawing.Point(18, 88);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(225, 36);
            this.btnRefresh.TabIndex = 6;
            this.btnRefresh.TabStop = false;
            this.btnRefresh.Text = "EXE 検出";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnSmall
            // 
            this.btnSmall.ForeColor = System.Drawing.Color.Black;
            this.btnSmall.Location = new System.Drawing.Point(993, 859);
            this.btnSmall.Name = "btnSmall";
            this.btnSmall.Size = new System.Drawing.Size(87, 36);
            this.btnSmall.TabIndex = 4;
            this.btnSmall.Text = "サイズ変更";
            this.btnSmall.UseVisualStyleBackColor = true;
            this.btnSmall.Visible = false;
            this.btnSmall.Click += new System.EventHandler(this.btnSmall_Click);
            // 
            // btnOrder
            // 
            this.btnOrder.ForeColor = System.Drawing.Color.Black;
            this.btnOrder.Location = new System.Drawing.Point(32, 875);
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.Size = new System.Drawing.Size(75, 36);
            this.btnOrder.TabIndex = 6;
            this.btnOrder.Text = "順番";
            this.btnOrder.UseVisualStyleBackColor = true;
            this.btnOrder.Visible = false;
            this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);
            // 
            // txtXs
            // 
            this.txtXs.Location = new System.Drawing.Point(391, 860);
            this.txtXs.Name = "txtXs";
            this.txtXs.Size = new System.Drawing.Size(94, 19);
            this.txtXs.TabIndex = 0;
            this.txtXs.Visible = false;
            // 
            // txtYs
            // 
            this.txtYs.Location = new System.Drawing.Point(491, 860);
            this.txtYs.Name = "txtYs";
            this.txtYs.Size = new System.Drawing.Size(94, 19);
            this.txtYs.TabIndex = 1;
            this.txtYs.Visible = false;
            // 
            // txtWidth
            // 
            this.txtWidth.Location = new System.Drawing.Point(607, 860);
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.Size = new System.Drawing.Size(94, 19);
            this.txtWidth.TabIndex = 2;
            this.txtWidth.Visible = false;
            // 
            // txtHeight
            // 
            this.txtHeight.Location = new System.Drawing.Point(707, 860);
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Size = new System.Drawing.Size(94, 19);
            this.txtHeight.TabIndex = 3;
            this.txtHeight.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(389, 869);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(18, 12);
            this.label1.TabIndex = 8;
            this.label1.Text = "Xs";
            this.label1.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(489, 869);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(18, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "Ys";
            this.label2.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(605, 869);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(33, 12);
            this.label3.TabIndex = 8;
            this.label3.Text = "Width";
            this.label3.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(705, 869);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 12);
            this.label4.TabIndex = 8;
            this.label4.Text = "Height";
            this.label4.Visible = false;
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnClose.ForeColor = System.Drawing.Color.Black;
            this.btnClose.Location = new System.Drawing.Point(1115, 727);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(222, 74);
            this.btnClose.TabIndex = 6;
            this.btnClose.TabStop = false;
            this.btnClose.Text = "液晶保護アプリ  終了";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnExec
            // 
            this.btnExec.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnExec.ForeColor = System.Drawing.Color.Black;
            this.btnExec.Location = new System.Drawing.Point(9, 24);
            this.btnExec.Name = "btnExec";
            this.btnExec.Size = new System.Drawing.Size(227, 80);
            this.btnExec.TabIndex = 6;
            this.btnExec.TabStop = false;
            this.btnExec.Text = "液晶保護 実行";
            this.btnExec.UseVisualStyleBackColor = true;
            this.btnExec.Click += new System.EventHandler(this.btnExecFormBlack_Click);
            // 
            // btnBootUp
            // 
            this.btnBootUp.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnBootUp.ForeColor = System.Drawing.Color.Black;
            this.btnBootUp.Location = new System.Drawing.Point(18, 130);
            this.btnBootUp.Name = "btnBootUp";
            this.btnBootUp.Size = new System.Drawing.Size(225, 36);
            this.btnBootUp.TabIndex = 6;
            this.btnBootUp.TabStop = false;
            this.btnBootUp.Text = "ﾘｽﾄ情報で ｱﾌﾟﾘ起動・復元";
            this.btnBootUp.UseVisualStyleBackColor = true;
            this.btnBootUp.Click += new System.EventHandler(this.btnBootUp_Click);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSave.ForeColor = System.Drawing.Color.Black;
            this.btnSave.Location = new System.Drawing.Point(814, 13);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(154, 40);
            this.btnSave.TabIndex = 6;
            this.btnSave.TabStop = false;
            this.btnSave.Text = "ユーザー設定を保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(244, 869);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "名前";
            this.label5.Visible = false;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(246, 860);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(94, 19);
            this.txtName.TabIndex = 0;
            this.txtName.Visible = false;
            // 
            // dataGridView
            // 
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Enable,
            this.ICON_Image,
            this.ID,
            this.ProcessName,
            this.Xs,
            this.Ys,
            this.Width,
            this.Heigh,
            this.Zoomed,
            this.Iconic,
            this.OffTimer,
            this.DragAndDrop});
            this.dataGridView.Location = new System.Drawing.Point(29, 77);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowTemplate.Height = 21;
            this.dataGridView.Size = new System.Drawing.Size(1043, 613);
            this.dataGridView.TabIndex = 9;
            this.dataGridView.TabStop = false;
            this.dataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellDoubleClick);
            this.dataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellClick);
            this.dataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellContentClick);
            this.dataGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseClick);
            this.dataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellValueChanged);
            this.dataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView_KeyDown);
            // 
            // Enable
            // 
            this.Enable.HeaderText = "起動対象";
            this.Enable.Name = "Enable";
            this.Enable.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Enable.Width = 80;
            // 
            // ICON_Image
            // 
            this.ICON_Image.HeaderText = "アイコン";
            this.ICON_Image.Name = "ICON_Image";
            this.ICON_Image.ReadOnly = true;
            this.ICON_Image.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ICON_Image.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ICON_Image.Width = 70;
            // 
            // ID
            // 
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.Width = 60;
            // 
            // ProcessName
            // 
            this.ProcessName.HeaderText = "ProcessName";
            this.ProcessName.Name = "ProcessName";
            this.ProcessName.ReadOnly = true;
            // 
            // Xs
            // 
            this.Xs.HeaderText = "Left";
            this.Xs.Name = "Xs";
            this.Xs.Width = 60;
            // 
            // Ys
            // 
            this.Ys.HeaderText = "Top";
            this.Ys.Name = "Ys";
            this.Ys.Width = 60;
            // 
            // Width
            // 
            this.Width.HeaderText = "Width";
            this.Width.Name = "Width";
            this.Width.Width = 60;
            // 
            // Heigh
            // 
            this.Heigh.HeaderText = "Height";
            this.Heigh.Name = "Heigh";
            this.Heigh.Width = 60;
            // 
            // Zoomed
            // 
            this.Zoomed.HeaderText = "最大化";
            this.Zoomed.Name = "Zoomed";
            this.Zoomed.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Zoomed.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Zoomed.Width = 70;
            // 
            // Iconic
            // 
            this.Iconic.HeaderText = "最小化";
            this.Iconic.Name = "Iconic";
            this.Iconic.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Iconic.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Iconic.Width = 70;
            // 
            // OffTimer
            // 
            this.OffTimer.HeaderText = "OFFﾀｲﾏｰ";
            this.OffTimer.Name = "OffTimer";
            this.OffTimer.Width = 70;
            // 
            // DragAndDrop
            // 
            this.DragAndDrop.FillWeight = 200F;
            this.DragAndDrop.HeaderText = "パスから起動";
            this.DragAndDrop.Name = "DragAndDrop";
            this.DragAndDrop.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.DragAndDrop.Width = 260;
            // 
            // frameDontSleep
            // 
            this.frameDontSleep.Controls.Add(this.lblSleepTime);
            this.frameDontSleep.Controls.Add(this.numericUpDown_ForSleepTIme);
            this.frameDontSleep.Controls.Add(this.cbSleepTime);
            this.frameDontSleep.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.frameDontSleep.Location = new System.Drawing.Point(1086, 858);
            this.frameDontSleep.Name = "frameDontSleep";
            this.frameDontSleep.Size = new System.Drawing.Size(262, 60);
            this.frameDontSleep.TabIndex = 16;
            this.frameDontSleep.TabStop = false;
            this.frameDontSleep.Text = "スリープ禁止";
            this.frameDontSleep.Visible = false;
            // 
            // lblSleepTime
            // 
            this.lblSleepTime.AutoSize = true;
            this.lblSleepTime.Enabled = false;
            this.lblSleepTime.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblSleepTime.Location = new System.Drawing.Point(120, 32);
            this.lblSleepTime.Name = "lblSleepTime";
            this.lblSleepTime.Size = new System.Drawing.Size(112, 13);
            this.lblSleepTime.TabIndex = 18;
            this.lblSleepTime.Text = "時間スリープしない";
            // 
            // numericUpDown_ForSleepTIme
            // 
            this.numericUpDown_ForSleepTIme.Enabled = false;
            this.numericUpDown_ForSleepTIme.Location = new System.Drawing.Point(47, 27);
            this.numericUpDown_ForSleepTIme.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.numericUpDown_ForSleepTIme.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_ForSleepTIme.Name = "numericUpDown_ForSleepTIme";
            this.numericUpDown_ForSleepTIme.Size = new System.Drawing.Size(61, 20);
            this.numericUpDown_ForSleepTIme.TabIndex = 17;
            this.numericUpDown_ForSleepTIme.TabStop = false;
            this.numericUpDown_ForSleepTIme.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_ForSleepTIme.ValueChanged += new System.EventHandler(this.numericUpDown_ForSleepTIme_ValueChanged);
            // 
            // cbSleepTime
            // 
            this.cbSleepTime.AutoSize = true;
            this.cbSleepTime.Enabled = false;
            this.cbSleepTime.Location = new System.Drawing.Point(14, 28);
            this.cbSleepTime.Name = "cbSleepTime";
            this.cbSleepTime.Size = new System.Drawing.Size(15, 14);
            this.cbSleepTime.TabIndex = 16;
            this.cbSleepTime.TabStop = false;
            this.cbSleepTime.UseVisualStyleBackColor = true;
            this.cbSleepTime.CheckedChanged += new System.EventHandler(this.cbSleepTime_CheckedChanged);
            // 
            // frameMySetting
            // 
            this.frameMySetting.Controls.Add(this.btnBackUpFile);
            this.frameMySetting.Controls.Add(this.radioButton3_Setting);
            this.frameMySetting.Controls.Add(this.radioButton2_Setting);
            this.frameMySetting.Controls.Add(this.radioButton1_Setting);
            this.frameMySetting.Controls.Add(this.btnSave);
            this.frameMySetting.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.frameMySetting.Location = new System.Drawing.Point(35, 701);
            this.frameMySetting.Name = "frameMySetting";
            this.frameMySetting.Size = new System.Drawing.Size(1045, 58);
            this.frameMySetting.TabIndex = 1;
            this.frameMySetting.TabStop = false;
            this.frameMySetting.Text = "ユーザー設定の 切り替え と 保存 : 【ラジオボタンをクリックしてユーザー設定を切り替えてください！】";
            // 
            // btnBackUpFile
            // 
            this.btnBackUpFile.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnBackUpFile.ForeColor = System.Drawing.Color.Black;
            this.btnBackUpFile.Location = new System.Drawing.Point(970, 13);
            this.btnBackUpFile.Name = "btnBackUpFile";
            this.btnBackUpFile.Size = new System.Drawing.Size(69, 40);
            this.btnBackUpFile.TabIndex = 43;
            this.btnBackUpFile.TabStop = false;
            this.btnBackUpFile.Tag = " ";
            this.btnBackUpFile.Text = "コピー";
            this.btnBackUpFile.UseVisualStyleBackColor = true;
            this.btnBackUpFile.Click += new System.EventHandler(this.btnBackUpFile_Click);
            // 
            // radioButton3_Setting
            // 
            this.radioButton3_Setting.AutoSize = true;
            this.radioButton3_Setting.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.radioButton3_Setting.Location = new System.Drawing.Point(549, 26);
            this.radioButton3_Setting.Name = "radioButton3_Setting";
            this.radioButton3_Setting.Size = new System.Drawing.Size(102, 16);
            this.radioButton3_Setting.TabIndex = 3;
            this.radioButton3_Setting.Text = "ユーザー設定３";
            this.radioButton3_Setting.UseVisualStyleBackColor = true;
            this.radioButton3_Setting.CheckedChanged += new System.EventHandler(this.radioButton3_Setting_CheckedChanged);
            this.radioButton3_Setting.MouseClick += new System.Windows.Forms.MouseEventHandler(this.radioButton3_Setting_MouseClick);
            // 
            // radioButton2_Setting
            // 
            this.radioButton2_Setting.AutoSize = true;
            this.radioButton2_Setting.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.radioButton2_Setting.Location = new System.Drawing.Point(280, 26);
            this.radioButton2_Setting.Name = "radioButton2_Setting";
            this.radioButton2_Setting.Size = new System.Drawing.Size(102, 16);
            this.radioButton2_Setting.TabIndex = 2;
            this.radioButton2_Setting.Text = "ユーザー設定２";
            this.radioButton2_Setting.UseVisualStyleBackColor = true;
            this.radioButton2_Setting.CheckedChanged += new System.EventHandler(this.radioButton2_Setting_CheckedChanged);
            this.radioButton2_Setting.MouseClick += new System.Windows.Forms.MouseEventHandler(this.radioButton2_Setting_MouseClick);
            // 
            // radioButton1_Setting
            // 
            this.radioButton1_Setting.AutoSize = true;
            this.radioButton1_Setting.Checked = true;
            this.radioButton1_Setting.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.radioButton1_Setting.Location = new System.Drawing.Point(22, 26);
            this.radioButton1_Setting.Name = "radioButton1_Setting";
            this.radioButton1_Setting.Size = new System.Drawing.Size(102, 16);
            this.radioButton1_Setting.TabIndex = 1;
            this.radioButton1_Setting.TabStop = true;
            this.radioButton1_Setting.Text = "ユーザー設定１";
            this.radioButton1_Setting.UseVisualStyleBackColor = true;
            this.radioButton1_Setting.CheckedChanged += new System.EventHandler(this.radioButton1_Setting_CheckedChanged);
            this.radioButton1_Setting.MouseClick += new System.Windows.Forms.MouseEventHandler(this.radioButton1_Setting_MouseClick);
            // 
            // frameMyPosition
            // 
            this.frameMyPosition.Controls.Add(this.btnWinSize);
            this.frameMyPosition.Controls.Add(this.btnRefresh);
            this.frameMyPosition.Controls.Add(this.btnBootUp);
            this.frameMyPosition.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.frameMyPosition.Location = new System.Drawing.Point(1095, 243);
            this.frameMyPosition.Name = "frameMyPosition";
            this.frameMyPosition.Size = new System.Drawing.Size(262, 174);
            this.frameMyPosition.TabIndex = 21;
            this.frameMyPosition.TabStop = false;
            this.frameMyPosition.Text = "ウィンドウの重なり順や位置";
            // 
            // btnWinSize
            // 
            this.btnWinSize.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnWinSize.ForeColor = System.Drawing.Color.Black;
            this.btnWinSize.Location = new System.Drawing.Point(16, 28);
            this.btnWinSize.Name = "btnWinSize";
            this.btnWinSize.Size = new System.Drawing.Size(225, 36);
            this.btnWinSize.TabIndex = 26;
            this.btnWinSize.TabStop = false;
            this.btnWinSize.Text = "最大化・最小化の✔を外す";
            this.btnWinSize.UseVisualStyleBackColor = true;
            this.btnWinSize.Click += new System.EventHandler(this.btnWinSize_Click);
            // 
            // frameLCD_Protection
            // 
            this.frameLCD_Protection.Controls.Add(this.cbHideTaskbarByDefault);
            this.frameLCD_Protection.Controls.Add(this.btnExec);
            this.frameLCD_Protection.Controls.Add(this.btnHide_TaskBar);
            this.frameLCD_Protection.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.frameLCD_Protection.Location = new System.Drawing.Point(1095, 51);
            this.frameLCD_Protection.Name = "frameLCD_Protection";
            this.frameLCD_Protection.Size = new System.Drawing.Size(262, 182);
            this.frameLCD_Protection.TabIndex = 22;
            this.frameLCD_Protection.TabStop = false;
            this.frameLCD_Protection.Text = "液晶保護実行";
            // 
            // cbHideTaskbarByDefault
            // 
            this.cbHideTaskbarByDefault.AutoSize = true;
            this.cbHideTaskbarByDefault.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold);
            this.cbHideTaskbarByDefault.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.cbHideTaskbarByDefault.Location = new System.Drawing.Point(9, 159);
            this.cbHideTaskbarByDefault.Name = "cbHideTaskbarByDefault";
            this.cbHideTaskbarByDefault.Size = new System.Drawing.Size(234, 17);
            this.cbHideTaskbarByDefault.TabIndex = 37;
            this.cbHideTaskbarByDefault.TabStop = false;
            this.cbHideTaskbarByDefault.Text = "デフォルトでタスクバーを非表示にする";
            this.cbHideTaskbarByDefault.UseVisualStyleBackColor = true;
            this.cbHideTaskbarByDefault.CheckedChanged += new System.EventHandler(this.cbHideTaskbarByDefault_CheckedChanged);
            // 
            // btnHide_TaskBar
            // 
            this.btnHide_TaskBar.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnHide_TaskBar.ForeColor = System.Drawing.Color.Black;
            this.btnHide_TaskBar.Location = new System.Drawing.Point(9, 110);
            this.btnHide_TaskBar.Name = "btnHide_TaskBar";
            this.btnHide_TaskBar.Size = new System.Drawing.Size(227, 36);
            this.btnHide_TaskBar.TabIndex = 18;
            this.btnHide_TaskBar.TabStop = false;
            this.btnHide_TaskBar.Text = "タスクバー非表示・実行";
            this.btnHide_TaskBar.UseVisualStyleBackColor = true;
            this.btnHide_TaskBar.Click += new System.EventHandler(this.btnHide_TaskBar_Click);
            // 
            // btnQuickExec
            // 
            this.btnQuickExec.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnQuickExec.ForeColor = System.Drawing.Color.Black;
            this.btnQuickExec.Location = new System.Drawing.Point(1116, 475);
            this.btnQuickExec.Name = "btnQuickExec";
            this.btnQuickExec.Size = new System.Drawing.Size(225, 61);
            this.btnQuickExec.TabIndex = 24;
            this.btnQuickExec.TabStop = false;
            this.btnQuickExec.Text = "クイック 実行";
            this.btnQuickExec.UseVisualStyleBackColor = true;
            this.btnQuickExec.Click += new System.EventHandler(this.btnQuickExec_Click);
            // 
            // cbMyProcess
            // 
            this.cbMyProcess.AutoSize = true;
            this.cbMyProcess.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.cbMyProcess.Location = new System.Drawing.Point(14, 22);
            this.cbMyProcess.Name = "cbMyProcess";
            this.cbMyProcess.Size = new System.Drawing.Size(123, 17);
            this.cbMyProcess.TabIndex = 26;
            this.cbMyProcess.TabStop = false;
            this.cbMyProcess.Text = "自プロセスも検出";
            this.cbMyProcess.UseVisualStyleBackColor = true;
            this.cbMyProcess.Visible = false;
            this.cbMyProcess.CheckedChanged += new System.EventHandler(this.cbMyProcess_CheckedChanged);
            // 
            // frameMyProcess
            // 
            this.frameMyProcess.Controls.Add(this.cbMyProcess);
            this.frameMyProcess.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.frameMyProcess.Location = new System.Drawing.Point(1086, 924);
            this.frameMyProcess.Name = "frameMyProcess";
            this.frameMyProcess.Size = new System.Drawing.Size(262, 49);
            this.frameMyProcess.TabIndex = 27;
            this.frameMyProcess.TabStop = false;
            this.frameMyProcess.Text = "液晶保護の前にアプリを表示可能に";
            this.frameMyProcess.Visible = false;
            // 
            // frameBtns
            // 
            this.frameBtns.Controls.Add(this.frameBtnSet);
            this.frameBtns.Controls.Add(this.btnHide);
            this.frameBtns.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.frameBtns.Location = new System.Drawing.Point(36, 599);
            this.frameBtns.Name = "frameBtns";
            this.frameBtns.Size = new System.Drawing.Size(1030, 70);
            this.frameBtns.TabIndex = 28;
            this.frameBtns.TabStop = false;
            this.frameBtns.Text = "リスト　アイテム　操作ボタン";
            // 
            // frameBtnSet
            // 
            this.frameBtnSet.Controls.Add(this.btnMyPosition);
            this.frameBtnSet.Controls.Add(this.btnOneAPL);
            this.frameBtnSet.Controls.Add(this.btnDelete);
            this.frameBtnSet.Controls.Add(this.btnToFront);
            this.frameBtnSet.Controls.Add(this.btnToBack);
            this.frameBtnSet.Controls.Add(this.btnDeleteAllItems);
            this.frameBtnSet.Location = new System.Drawing.Point(116, 11);
            this.frameBtnSet.Name = "frameBtnSet";
            this.frameBtnSet.Size = new System.Drawing.Size(908, 56);
            this.frameBtnSet.TabIndex = 32;
            this.frameBtnSet.TabStop = false;
            // 
            // btnMyPosition
            // 
            this.btnMyPosition.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnMyPosition.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnMyPosition.Location = new System.Drawing.Point(303, 14);
            this.btnMyPosition.Name = "btnMyPosition";
            this.btnMyPosition.Size = new System.Drawing.Size(220, 36);
            this.btnMyPosition.TabIndex = 35;
            this.btnMyPosition.TabStop = false;
            this.btnMyPosition.Text = "位置とサイズのみ変更";
            this.btnMyPosition.UseVisualStyleBackColor = true;
            this.btnMyPosition.Click += new System.EventHandler(this.btnMyPosition_Click);
            // 
            // btnOneAPL
            // 
            this.btnOneAPL.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnOneAPL.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOneAPL.Location = new System.Drawing.Point(183, 13);
            this.btnOneAPL.Name = "btnOneAPL";
            this.btnOneAPL.Size = new System.Drawing.Size(114, 36);
            this.btnOneAPL.TabIndex = 34;
            this.btnOneAPL.TabStop = false;
            this.btnOneAPL.Text = "専念モード";
            this.btnOneAPL.UseVisualStyleBackColor = true;
            this.btnOneAPL.Click += new System.EventHandler(this.btnOneAPL_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDelete.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDelete.Location = new System.Drawing.Point(529, 14);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(103, 36);
            this.btnDelete.TabIndex = 32;
            this.btnDelete.TabStop = false;
            this.btnDelete.Text = "選択削除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnToFront
            // 
            this.btnToFront.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnToFront.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnToFront.Location = new System.Drawing.Point(732, 14);
            this.btnToFront.Name = "btnToFront";
            this.btnToFront.Size = new System.Drawing.Size(172, 36);
            this.btnToFront.TabIndex = 30;
            this.btnToFront.TabStop = false;
            this.btnToFront.Text = "▼ １つ前面へ ▼";
            this.btnToFront.UseVisualStyleBackColor = true;
            this.btnToFront.Click += new System.EventHandler(this.btnToFront_Click);
            // 
            // btnToBack
            // 
            this.btnToBack.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnToBack.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnToBack.Location = new System.Drawing.Point(3, 13);
            this.btnToBack.Name = "btnToBack";
            this.btnToBack.Size = new System.Drawing.Size(172, 36);
            this.btnToBack.TabIndex = 31;
            this.btnToBack.TabStop = false;
            this.btnToBack.Text = "▲ １つ背面へ ▲";
            this.btnToBack.UseVisualStyleBackColor = true;
            this.btnToBack.Click += new System.EventHandler(this.btnToBack_Click);
            // 
            // btnDeleteAllItems
            // 
            this.btnDeleteAllItems.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDeleteAllItems.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDeleteAllItems.Location = new System.Drawing.Point(637, 14);
            this.btnDeleteAllItems.Name = "btnDeleteAllItems";
            this.btnDeleteAllItems.Size = new System.Drawing.Size(90, 36);
            this.btnDeleteAllItems.TabIndex = 33;
            this.btnDeleteAllItems.TabStop = false;
            this.btnDeleteAllItems.Text = "全削除";
            this.btnDeleteAllItems.UseVisualStyleBackColor = true;
            this.btnDeleteAllItems.Click += new System.EventHandler(this.btnDeleteAllItems_Click);
            // 
            // btnHide
            // 
            this.btnHide.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnHide.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnHide.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnHide.Location = new System.Drawing.Point(4, 17);
            this.btnHide.Name = "btnHide";
            this.btnHide.Size = new System.Drawing.Size(110, 49);
            this.btnHide.TabIndex = 29;
            this.btnHide.TabStop = false;
            this.btnHide.Text = "＜＜隠す";
            this.btnHide.UseVisualStyleBackColor = false;
            this.btnHide.Click += new System.EventHandler(this.btnHide_Click);
            // 
            // btnShow
            // 
            this.btnShow.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnShow.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnShow.Location = new System.Drawing.Point(34, 624);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(43, 45);
            this.btnShow.TabIndex = 31;
            this.btnShow.Text = "＞＞";
            this.btnShow.UseVisualStyleBackColor = true;
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator10,
            this.toolStripMenuItem3,
            this.画面の明るさ設定toolStripMenuItem,
            this.toolStrip音声ガイドを設定MenuItem_002,
            this.toolStripSeparator9,
            this.toolStripMenuItem1,
            this.toolStripMenuItem7,
            this.toolStripSeparator1,
            this.液晶保護実行ToolStripMenuItem,
            this.タスクバーを非表示にして液晶保護実行toolStripMenuItem,
            this.リスト内のアプリの起動と復元ToolStripMenuItem,
            this.ワンタッチ実行ToolStripMenuItem,
            this.toolStripSeparator8,
            this.専念モードを再実行ToolStripMenuItem,
            this.toolStripSeparator2,
            this.toolStripMenuItem6,
            this.toolStripMenuItem5,
            this.toolStripMenuItem4,
            this.toolStripSeparator11,
            this.今開いているメニューを閉じるToolStripMenuItem,
            this.toolStripSeparator3,
            this.toolStripSeparator4,
            this.アプリを終了するToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(251, 382);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(247, 6);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(250, 22);
            this.toolStripMenuItem3.Text = "画面の明るさ設定　【 クイック調整 】";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.画面の明るさ設定_クイック調整_toolStripMenuItem_Click);
            // 
            // 画面の明るさ設定toolStripMenuItem
            // 
            this.画面の明るさ設定toolStripMenuItem.Name = "画面の明るさ設定toolStripMenuItem";
            this.画面の明るさ設定toolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.画面の明るさ設定toolStripMenuItem.Text = "画面の明るさ設定　【詳細】";
            this.画面の明るさ設定toolStripMenuItem.Click += new System.EventHandler(this.画面の明るさ設定toolStripMenuItem_Click);
            // 
            // toolStrip音声ガイドを設定MenuItem_002
            // 
            this.toolStrip音声ガイドを設定MenuItem_002.Name = "toolStrip音声ガイドを設定MenuItem_002";
            this.toolStrip音声ガイドを設定MenuItem_002.Size = new System.Drawing.Size(250, 22);
            this.toolStrip音声ガイドを設定MenuItem_002.Text = "音声ガイドを設定";
            this.toolStrip音声ガイドを設定MenuItem_002.Click += new System.EventHandler(this.toolStrip音声ガイドを設定MenuItem_002_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(247, 6);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(250, 22);
            this.toolStripMenuItem1.Text = "操作パネルを表示する";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.アプリの画面へ戻るToolStripMenuItem_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(250, 22);
            this.toolStripMenuItem7.Text = "操作パネルを閉じる";
            this.toolStripMenuItem7.Click += new System.EventHandler(this.toolStripMenuItem操作パネルを閉じる_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(247, 6);
            // 
            // 液晶保護実行ToolStripMenuItem
            // 
            this.液晶保護実行ToolStripMenuItem.Name = "液晶保護実行ToolStripMenuItem";
            this.液晶保護実行ToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.液晶保護実行ToolStripMenuItem.Text = "液晶保護実行";
            this.液晶保護実行ToolStripMenuItem.Click += new System.EventHandler(this.液晶保護実行ToolStripMenuItem_Click);
            // 
            // タスクバーを非表示にして液晶保護実行toolStripMenuItem
            // 
            this.タスクバーを非表示にして液晶保護実行toolStripMenuItem.Name = "タスクバーを非表示にして液晶保護実行toolStripMenuItem";
            this.タスクバーを非表示にして液晶保護実行toolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.タスクバーを非表示にして液晶保護実行toolStripMenuItem.Text = "タスクバー非表示 ＆ 液晶保護";
            this.タスクバーを非表示にして液晶保護実行toolStripMenuItem.Click += new System.EventHandler(this.タスクバーを非表示にして液晶保護実行toolStripMenuItem_Click);
            // 
            // リスト内のアプリの起動と復元ToolStripMenuItem
            // 
            this.リスト内のアプリの起動と復元ToolStripMenuItem.Name = "リスト内のアプリの起動と復元ToolStripMenuItem";
            this.リスト内のアプリの起動と復元ToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.リスト内のアプリの起動と復元ToolStripMenuItem.Text = "リスト内のアプリの起動と復元";
            this.リスト内のアプリの起動と復元ToolStripMenuItem.Click += new System.EventHandler(this.リスト内のアプリの起動と復元ToolStripMenuItem_Click);
            // 
            // ワンタッチ実行ToolStripMenuItem
            // 
            this.ワンタッチ実行ToolStripMenuItem.Name = "ワンタッチ実行ToolStripMenuItem";
            this.ワンタッチ実行ToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.ワンタッチ実行ToolStripMenuItem.Text = "クイック 実行";
            this.ワンタッチ実行ToolStripMenuItem.Click += new System.EventHandler(this.ワンタッチ実行ToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(247, 6);
            // 
            // 専念モードを再実行ToolStripMenuItem
            // 
            this.専念モードを再実行ToolStripMenuItem.Name = "専念モードを再実行ToolStripMenuItem";
            this.専念モードを再実行ToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.専念モードを再実行ToolStripMenuItem.Text = "専念モードを再実行";
            this.専念モードを再実行ToolStripMenuItem.Click += new System.EventHandler(this.専念モードを再実行ToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(247, 6);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(250, 22);
            this.toolStripMenuItem6.Text = "Vectorの作者のページを開く";
            this.toolStripMenuItem6.Click += new System.EventHandler(this.toolStripMenu_Vectorの作者のページを開く_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(250, 22);
            this.toolStripMenuItem5.Text = "作者のWebページを開く";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenu_作者のWebページを開く_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(250, 22);
            this.toolStripMenuItem4.Text = "アップデートを確認する";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItemアップデートを確認する_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(247, 6);
            // 
            // 今開いているメニューを閉じるToolStripMenuItem
            // 
            this.今開いているメニューを閉じるToolStripMenuItem.Name = "今開いているメニューを閉じるToolStripMenuItem";
            this.今開いているメニューを閉じるToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.今開いているメニューを閉じるToolStripMenuItem.Text = "今開いているメニューを閉じる";
            this.今開いているメニューを閉じるToolStripMenuItem.Click += new System.EventHandler(this.今開いているメニューを閉じるToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(247, 6);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(247, 6);
            // 
            // アプリを終了するToolStripMenuItem
            // 
            this.アプリを終了するToolStripMenuItem.Name = "アプリを終了するToolStripMenuItem";
            this.アプリを終了するToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.アプリを終了するToolStripMenuItem.Text = "アプリを終了する";
            this.アプリを終了するToolStripMenuItem.Click += new System.EventHandler(this.アプリを終了するToolStripMenuItem_Click);
            // 
            // contextMenuStrip3
            // 
            this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.アプリの画面へ戻るToolStripMenuItem,
            this.今開いているメニューを閉じるToolStripMenuItem1});
            this.contextMenuStrip3.Name = "contextMenuStrip3";
            this.contextMenuStrip3.Size = new System.Drawing.Size(209, 48);
            // 
            // アプリの画面へ戻るToolStripMenuItem
            // 
            this.アプリの画面へ戻るToolStripMenuItem.Name = "アプリの画面へ戻るToolStripMenuItem";
            this.アプリの画面へ戻るToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.アプリの画面へ戻るToolStripMenuItem.Text = "アプリの画面へ戻る";
            // 
            // 今開いているメニューを閉じるToolStripMenuItem1
            // 
            this.今開いているメニューを閉じるToolStripMenuItem1.Name = "今開いているメニューを閉じるToolStripMenuItem1";
            this.今開いているメニューを閉じるToolStripMenuItem1.Size = new System.Drawing.Size(208, 22);
            this.今開いているメニューを閉じるToolStripMenuItem1.Text = "今開いているメニューを閉じる";
            // 
            // cbTaskTrayOption
            // 
            this.cbTaskTrayOption.AutoSize = true;
            this.cbTaskTrayOption.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold);
            this.cbTaskTrayOption.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.cbTaskTrayOption.Location = new System.Drawing.Point(110, 0);
            this.cbTaskTrayOption.Name = "cbTaskTrayOption";
            this.cbTaskTrayOption.Size = new System.Drawing.Size(129, 17);
            this.cbTaskTrayOption.TabIndex = 36;
            this.cbTaskTrayOption.TabStop = false;
            this.cbTaskTrayOption.Text = "タスクトレイにしまう";
            this.cbTaskTrayOption.UseVisualStyleBackColor = true;
            this.cbTaskTrayOption.Visible = false;
            this.cbTaskTrayOption.CheckedChanged += new System.EventHandler(this.cbTaskTrayOption_CheckedChanged);
            // 
            // frameTaskTrayOption
            // 
            this.frameTaskTrayOption.Controls.Add(this.cbTaskTrayOption);
            this.frameTaskTrayOption.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.frameTaskTrayOption.Location = new System.Drawing.Point(1086, 840);
            this.frameTaskTrayOption.Name = "frameTaskTrayOption";
            this.frameTaskTrayOption.Size = new System.Drawing.Size(262, 60);
            this.frameTaskTrayOption.TabIndex = 37;
            this.frameTaskTrayOption.TabStop = false;
            this.frameTaskTrayOption.Text = "タスクトレイに・・・";
            this.frameTaskTrayOption.Visible = false;
            // 
            // btnToTaskTray
            // 
            this.btnToTaskTray.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnToTaskTray.ForeColor = System.Drawing.Color.Black;
            this.btnToTaskTray.Location = new System.Drawing.Point(1183, 6);
            this.btnToTaskTray.Name = "btnToTaskTray";
            this.btnToTaskTray.Size = new System.Drawing.Size(194, 36);
            this.btnToTaskTray.TabIndex = 38;
            this.btnToTaskTray.TabStop = false;
            this.btnToTaskTray.Text = "タスクトレイにしまう ";
            this.btnToTaskTray.UseVisualStyleBackColor = true;
            this.btnToTaskTray.Click += new System.EventHandler(this.btnToTaskTray_Click);
            // 
            // frameStartUp
            // 
            this.frameStartUp.Controls.Add(this.btnStartUp);
            this.frameStartUp.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.frameStartUp.Location = new System.Drawing.Point(1095, 562);
            this.frameStartUp.Name = "frameStartUp";
            this.frameStartUp.Size = new System.Drawing.Size(262, 60);
            this.frameStartUp.TabIndex = 38;
            this.frameStartUp.TabStop = false;
            this.frameStartUp.Text = "ウィンドウズ起動時に・・・";
            // 
            // btnStartUp
            // 
            this.btnStartUp.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnStartUp.ForeColor = System.Drawing.Color.Black;
            this.btnStartUp.Location = new System.Drawing.Point(20, 19);
            this.btnStartUp.Name = "btnStartUp";
            this.btnStartUp.Size = new System.Drawing.Size(225, 32);
            this.btnStartUp.TabIndex = 38;
            this.btnStartUp.TabStop = false;
            this.btnStartUp.Text = "スタートアップに登録する";
            this.btnStartUp.UseVisualStyleBackColor = true;
            this.btnStartUp.Click += new System.EventHandler(this.btnStartUp_Click);
            // 
            // pictureBox_Arrow
            // 
            this.pictureBox_Arrow.BackColor = System.Drawing.SystemColors.Menu;
            this.pictureBox_Arrow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox_Arrow.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_Arrow.Image")));
            this.pictureBox_Arrow.Location = new System.Drawing.Point(969, 85);
            this.pictureBox_Arrow.Name = "pictureBox_Arrow";
            this.pictureBox_Arrow.Padding = new System.Windows.Forms.Padding(3);
            this.pictureBox_Arrow.Size = new System.Drawing.Size(100, 502);
            this.pictureBox_Arrow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_Arrow.TabIndex = 39;
            this.pictureBox_Arrow.TabStop = false;
            this.pictureBox_Arrow.Click += new System.EventHandler(this.pictureBox_Arrow_Click);
            // 
            // label_Back
            // 
            this.label_Back.AutoSize = true;
            this.label_Back.BackColor = System.Drawing.SystemColors.Menu;
            this.label_Back.Font = new System.Drawing.Font("MS UI Gothic", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_Back.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label_Back.Location = new System.Drawing.Point(972, 89);
            this.label_Back.Name = "label_Back";
            this.label_Back.Size = new System.Drawing.Size(96, 27);
            this.label_Back.TabIndex = 40;
            this.label_Back.Text = "最背面";
            this.label_Back.Click += new System.EventHandler(this.label_Back_Click);
            // 
            // label_Front
            // 
            this.label_Front.AutoSize = true;
            this.label_Front.BackColor = System.Drawing.SystemColors.Menu;
            this.label_Front.Font = new System.Drawing.Font("MS UI Gothic", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_Front.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label_Front.Location = new System.Drawing.Point(970, 553);
            this.label_Front.Name = "label_Front";
            this.label_Front.Size = new System.Drawing.Size(96, 27);
            this.label_Front.TabIndex = 41;
            this.label_Front.Text = "最前面";
            this.label_Front.Click += new System.EventHandler(this.label_Front_Click);
            // 
            // btnStartTimer
            // 
            this.btnStartTimer.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnStartTimer.ForeColor = System.Drawing.Color.Black;
            this.btnStartTimer.Location = new System.Drawing.Point(1116, 428);
            this.btnStartTimer.Name = "btnStartTimer";
            this.btnStartTimer.Size = new System.Drawing.Size(225, 36);
            this.btnStartTimer.TabIndex = 42;
            this.btnStartTimer.TabStop = false;
            this.btnStartTimer.Text = "オフタイマー 実行";
            this.btnStartTimer.UseVisualStyleBackColor = true;
            this.btnStartTimer.Click += new System.EventHandler(this.btnStartTimer_Click);
            // 
            // btnTroubleshooting
            // 
            this.btnTroubleshooting.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnTroubleshooting.ForeColor = System.Drawing.Color.LightCoral;
            this.btnTroubleshooting.Location = new System.Drawing.Point(37, 772);
            this.btnTroubleshooting.Name = "btnTroubleshooting";
            this.btnTroubleshooting.Size = new System.Drawing.Size(722, 25);
            this.btnTroubleshooting.TabIndex = 43;
            this.btnTroubleshooting.TabStop = false;
            this.btnTroubleshooting.Text = "【トラブルシューティング】　ALL SET -  Left ： 0, Top ： 0, Width ： 400, Height ： 400";
            this.btnTroubleshooting.UseVisualStyleBackColor = true;
            this.btnTroubleshooting.Click += new System.EventHandler(this.btnTroubleshooting_Click);
            // 
            // btnRecovery
            // 
            this.btnRecovery.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnRecovery.ForeColor = System.Drawing.Color.LightCoral;
            this.btnRecovery.Location = new System.Drawing.Point(763, 772);
            this.btnRecovery.Name = "btnRecovery";
            this.btnRecovery.Size = new System.Drawing.Size(317, 25);
            this.btnRecovery.TabIndex = 44;
            this.btnRecovery.TabStop = false;
            this.btnRecovery.Text = "リスト情報を 起動時に復帰";
            this.btnRecovery.UseVisualStyleBackColor = true;
            this.btnRecovery.Click += new System.EventHandler(this.btnRecovery_Click);
            // 
            // cbAdvancedSearch
            // 
            this.cbAdvancedSearch.AutoSize = true;
            this.cbAdvancedSearch.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.cbAdvancedSearch.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbAdvancedSearch.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.cbAdvancedSearch.Location = new System.Drawing.Point(760, 561);
            this.cbAdvancedSearch.Name = "cbAdvancedSearch";
            this.cbAdvancedSearch.Size = new System.Drawing.Size(202, 20);
            this.cbAdvancedSearch.TabIndex = 45;
            this.cbAdvancedSearch.TabStop = false;
            this.cbAdvancedSearch.Text = "より多くのアプリを検出する";
            this.cbAdvancedSearch.UseVisualStyleBackColor = false;
            // 
            // btntBrightness
            // 
            this.btntBrightness.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btntBrightness.ForeColor = System.Drawing.Color.Black;
            this.btntBrightness.Location = new System.Drawing.Point(1116, 629);
            this.btntBrightness.Name = "btntBrightness";
            this.btntBrightness.Size = new System.Drawing.Size(225, 36);
            this.btntBrightness.TabIndex = 46;
            this.btntBrightness.TabStop = false;
            this.btntBrightness.Text = "画面の明るさ設定";
            this.btntBrightness.UseVisualStyleBackColor = true;
            this.btntBrightness.Click += new System.EventHandler(this.btntBrightness_Click);
            // 
            // btnLauncher
            // 
            this.btnLauncher.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnLauncher.ForeColor = System.Drawing.Color.Black;
            this.btnLauncher.Location = new System.Drawing.Point(230, 9);
            this.btnLauncher.Name = "btnLauncher";
            this.btnLauncher.Size = new System.Drawing.Size(382, 31);
            this.btnLauncher.TabIndex = 47;
            this.btnLauncher.TabStop = false;
            this.btnLauncher.Text = "ラ ン チ ャ ー ・ モ ー ド ・ 切 り 替 え";
            this.btnLauncher.UseVisualStyleBackColor = true;
            this.btnLauncher.Click += new System.EventHandler(this.btnLauncher_Click);
            // 
            // btnLoadData
            // 
            this.btnLoadData.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnLoadData.ForeColor = System.Drawing.Color.Black;
            this.btnLoadData.Location = new System.Drawing.Point(879, 41);
            this.btnLoadData.Name = "btnLoadData";
            this.btnLoadData.Size = new System.Drawing.Size(210, 32);
            this.btnLoadData.TabIndex = 49;
            this.btnLoadData.TabStop = false;
            this.btnLoadData.Text = "データ読込み【Ｆ５】";
            this.btnLoadData.UseVisualStyleBackColor = true;
            this.btnLoadData.Click += new System.EventHandler(this.btnLoadData_Click);
            // 
            // tabLauncher
            // 
            this.tabLauncher.AllowDrop = true;
            this.tabLauncher.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.tabLauncher.Controls.Add(this.tabPage1);
            this.tabLauncher.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tabLauncher.Location = new System.Drawing.Point(27, 76);
            this.tabLauncher.Name = "tabLauncher";
            this.tabLauncher.SelectedIndex = 0;
            this.tabLauncher.Size = new System.Drawing.Size(1045, 613);
            this.tabLauncher.TabIndex = 48;
            this.tabLauncher.Tag = "";
            this.tabLauncher.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tabLauncher_KeyDown);
            // 
            // tabPage1
            // 
            this.tabPage1.AllowDrop = true;
            this.tabPage1.AutoScroll = true;
            this.tabPage1.BackColor = System.Drawing.Color.Gray;
            this.tabPage1.Controls.Add(this.btnResizeIcons);
            this.tabPage1.Controls.Add(this.btnSaveData);
            this.tabPage1.Controls.Add(this.btnDeleteDataInCurrentTab);
            this.tabPage1.Location = new System.Drawing.Point(4, 36);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1037, 573);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Main";
            // 
            // btnResizeIcons
            // 
            this.btnResizeIcons.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnResizeIcons.ForeColor = System.Drawing.Color.Black;
            this.btnResizeIcons.Location = new System.Drawing.Point(872, 3);
            this.btnResizeIcons.Name = "btnResizeIcons";
            this.btnResizeIcons.Size = new System.Drawing.Size(163, 36);
            this.btnResizeIcons.TabIndex = 51;
            this.btnResizeIcons.TabStop = false;
            this.btnResizeIcons.Text = "サイズ大";
            this.btnResizeIcons.UseVisualStyleBackColor = true;
            this.btnResizeIcons.Visible = false;
            this.btnResizeIcons.Click += new System.EventHandler(this.btnResizeIcons_Click);
            // 
            // btnSaveData
            // 
            this.btnSaveData.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSaveData.ForeColor = System.Drawing.Color.Black;
            this.btnSaveData.Location = new System.Drawing.Point(758, 3);
            this.btnSaveData.Name = "btnSaveData";
            this.btnSaveData.Size = new System.Drawing.Size(114, 36);
            this.btnSaveData.TabIndex = 50;
            this.btnSaveData.TabStop = false;
            this.btnSaveData.Text = "データ  保存";
            this.btnSaveData.UseVisualStyleBackColor = true;
            this.btnSaveData.Visible = false;
            this.btnSaveData.Click += new System.EventHandler(this.btnSaveData_Click);
            // 
            // btnDeleteDataInCurrentTab
            // 
            this.btnDeleteDataInCurrentTab.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDeleteDataInCurrentTab.ForeColor = System.Drawing.Color.Black;
            this.btnDeleteDataInCurrentTab.Location = new System.Drawing.Point(389, 6);
            this.btnDeleteDataInCurrentTab.Name = "btnDeleteDataInCurrentTab";
            this.btnDeleteDataInCurrentTab.Size = new System.Drawing.Size(208, 36);
            this.btnDeleteDataInCurrentTab.TabIndex = 53;
            this.btnDeleteDataInCurrentTab.TabStop = false;
            this.btnDeleteDataInCurrentTab.Text = "現在のタブ内データ削除";
            this.btnDeleteDataInCurrentTab.UseVisualStyleBackColor = true;
            this.btnDeleteDataInCurrentTab.Visible = false;
            this.btnDeleteDataInCurrentTab.Click += new System.EventHandler(this.btnDeleteDataInCurrentTab_Click);
            // 
            // chkQuickExecMode
            // 
            this.chkQuickExecMode.AutoSize = true;
            this.chkQuickExecMode.Font = new System.Drawing.Font("メイリオ", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkQuickExecMode.ForeColor = System.Drawing.Color.Black;
            this.chkQuickExecMode.Location = new System.Drawing.Point(638, 10);
            this.chkQuickExecMode.Name = "chkQuickExecMode";
            this.chkQuickExecMode.Size = new System.Drawing.Size(240, 32);
            this.chkQuickExecMode.TabIndex = 51;
            this.chkQuickExecMode.Text = "シングルクリックで起動";
            this.chkQuickExecMode.UseVisualStyleBackColor = true;
            this.chkQuickExecMode.CheckedChanged += new System.EventHandler(this.chkQuickExecMode_CheckedChanged);
            // 
            // chkEnabledSpeak
            // 
            this.chkEnabledSpeak.AutoSize = true;
            this.chkEnabledSpeak.Font = new System.Drawing.Font("メイリオ", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkEnabledSpeak.ForeColor = System.Drawing.Color.Black;
            this.chkEnabledSpeak.Location = new System.Drawing.Point(1051, 10);
            this.chkEnabledSpeak.Name = "chkEnabledSpeak";
            this.chkEnabledSpeak.Size = new System.Drawing.Size(126, 32);
            this.chkEnabledSpeak.TabIndex = 52;
            this.chkEnabledSpeak.Text = "音声ガイド";
            this.chkEnabledSpeak.UseVisualStyleBackColor = true;
            this.chkEnabledSpeak.CheckedChanged += new System.EventHandler(this.chkEnabledSpeak_CheckedChanged);
            this.chkEnabledSpeak.Click += new System.EventHandler(this.chkEnabledSpeak_Click);
            // 
            // btnMiniWin
            // 
            this.btnMiniWin.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnMiniWin.ForeColor = System.Drawing.Color.Red;
            this.btnMiniWin.Location = new System.Drawing.Point(3, 9);
            this.btnMiniWin.Name = "btnMiniWin";
            this.btnMiniWin.Size = new System.Drawing.Size(221, 31);
            this.btnMiniWin.TabIndex = 54;
            this.btnMiniWin.TabStop = false;
            this.btnMiniWin.Text = "<< コンパクト";
            this.btnMiniWin.UseVisualStyleBackColor = true;
            this.btnMiniWin.Click += new System.EventHandler(this.btnMiniWin_Click);
            // 
            // btnPurchase
            // 
            this.btnPurchase.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnPurchase.ForeColor = System.Drawing.Color.Black;
            this.btnPurchase.Location = new System.Drawing.Point(1116, 678);
            this.btnPurchase.Name = "btnPurchase";
            this.btnPurchase.Size = new System.Drawing.Size(225, 36);
            this.btnPurchase.TabIndex = 55;
            this.btnPurchase.TabStop = false;
            this.btnPurchase.Text = "ライセンス を購入";
            this.btnPurchase.UseVisualStyleBackColor = true;
            this.btnPurchase.Click += new System.EventHandler(this.btnPurchase_Click);
            // 
            // chkExecMode_HWND_TOPMOST
            // 
            this.chkExecMode_HWND_TOPMOST.AutoSize = true;
            this.chkExecMode_HWND_TOPMOST.Font = new System.Drawing.Font("メイリオ", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkExecMode_HWND_TOPMOST.ForeColor = System.Drawing.Color.Black;
            this.chkExecMode_HWND_TOPMOST.Location = new System.Drawing.Point(884, 10);
            this.chkExecMode_HWND_TOPMOST.Name = "chkExecMode_HWND_TOPMOST";
            this.chkExecMode_HWND_TOPMOST.Size = new System.Drawing.Size(145, 32);
            this.chkExecMode_HWND_TOPMOST.TabIndex = 56;
            this.chkExecMode_HWND_TOPMOST.Text = "最前面で起動";
            this.chkExecMode_HWND_TOPMOST.UseVisualStyleBackColor = true;
            this.chkExecMode_HWND_TOPMOST.CheckedChanged += new System.EventHandler(this.chkExecMode_HWND_TOPMOST_CheckedChanged);
            // 
            // btnCurFolderOpen
            // 
            this.btnCurFolderOpen.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnCurFolderOpen.ForeColor = System.Drawing.Color.Black;
            this.btnCurFolderOpen.Location = new System.Drawing.Point(794, 753);
            this.btnCurFolderOpen.Name = "btnCurFolderOpen";
            this.btnCurFolderOpen.Size = new System.Drawing.Size(280, 34);
            this.btnCurFolderOpen.TabIndex = 57;
            this.btnCurFolderOpen.Text = "設定フォルダを開く";
            this.btnCurFolderOpen.UseVisualStyleBackColor = true;
            this.btnCurFolderOpen.Click += new System.EventHandler(this.btnCurFolderOpen_Click);
            // 
            // chkAllFormDisabledSpeak
            // 
            this.chkAllFormDisabledSpeak.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkAllFormDisabledSpeak.AutoSize = true;
            this.chkAllFormDisabledSpeak.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkAllFormDisabledSpeak.ForeColor = System.Drawing.Color.Black;
            this.chkAllFormDisabledSpeak.Location = new System.Drawing.Point(426, 753);
            this.chkAllFormDisabledSpeak.Name = "chkAllFormDisabledSpeak";
            this.chkAllFormDisabledSpeak.Size = new System.Drawing.Size(260, 34);
            this.chkAllFormDisabledSpeak.TabIndex = 59;
            this.chkAllFormDisabledSpeak.Text = "すべての音声ガイドを無効化する";
            this.chkAllFormDisabledSpeak.UseVisualStyleBackColor = true;
            this.chkAllFormDisabledSpeak.CheckedChanged += new System.EventHandler(this.chkAllFormDisabledSpeak_CheckedChanged);
            this.chkAllFormDisabledSpeak.Click += new System.EventHandler(this.chkAllFormDisabledSpeak_Click);
            // 
            // chkDisabledWhiteDialog
            // 
            this.chkDisabledWhiteDialog.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkDisabledWhiteDialog.AutoSize = true;
            this.chkDisabledWhiteDialog.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkDisabledWhiteDialog.ForeColor = System.Drawing.Color.Black;
            this.chkDisabledWhiteDialog.Location = new System.Drawing.Point(29, 753);
            this.chkDisabledWhiteDialog.Name = "chkDisabledWhiteDialog";
            this.chkDisabledWhiteDialog.Size = new System.Drawing.Size(260, 34);
            this.chkDisabledWhiteDialog.TabIndex = 59;
            this.chkDisabledWhiteDialog.Text = "すべてのダイアログを無効化する";
            this.chkDisabledWhiteDialog.UseVisualStyleBackColor = true;
            this.chkDisabledWhiteDialog.Click += new System.EventHandler(this.chkDisabledWhiteDialog_Click);
            // 
            // chkNotifyIcon_ShowPanel_RightClick
            // 
            this.chkNotifyIcon_ShowPanel_RightClick.AutoSize = true;
            this.chkNotifyIcon_ShowPanel_RightClick.Enabled = false;
            this.chkNotifyIcon_ShowPanel_RightClick.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkNotifyIcon_ShowPanel_RightClick.ForeColor = System.Drawing.Color.Black;
            this.chkNotifyIcon_ShowPanel_RightClick.Location = new System.Drawing.Point(33, 712);
            this.chkNotifyIcon_ShowPanel_RightClick.Name = "chkNotifyIcon_ShowPanel_RightClick";
            this.chkNotifyIcon_ShowPanel_RightClick.Size = new System.Drawing.Size(429, 28);
            this.chkNotifyIcon_ShowPanel_RightClick.TabIndex = 61;
            this.chkNotifyIcon_ShowPanel_RightClick.Text = "タスクトレイのアイコンを右クリックで操作パネル表示";
            this.chkNotifyIcon_ShowPanel_RightClick.UseVisualStyleBackColor = true;
            this.chkNotifyIcon_ShowPanel_RightClick.Visible = false;
            // 
            // btnLauncherData_Fix_and_BackUp
            // 
            this.btnLauncherData_Fix_and_BackUp.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnLauncherData_Fix_and_BackUp.ForeColor = System.Drawing.Color.Black;
            this.btnLauncherData_Fix_and_BackUp.Location = new System.Drawing.Point(638, 41);
            this.btnLauncherData_Fix_and_BackUp.Name = "btnLauncherData_Fix_and_BackUp";
            this.btnLauncherData_Fix_and_BackUp.Size = new System.Drawing.Size(210, 32);
            this.btnLauncherData_Fix_and_BackUp.TabIndex = 62;
            this.btnLauncherData_Fix_and_BackUp.TabStop = false;
            this.btnLauncherData_Fix_and_BackUp.Text = "データ整理";
            this.btnLauncherData_Fix_and_BackUp.UseVisualStyleBackColor = true;
            this.btnLauncherData_Fix_and_BackUp.Click += new System.EventHandler(this.btnLauncherData_Fix_and_BackUp_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1389, 819);
            this.Controls.Add(this.btnLauncherData_Fix_and_BackUp);
            this.Controls.Add(this.chkNotifyIcon_ShowPanel_RightClick);
            this.Controls.Add(this.chkDisabledWhiteDialog);
            this.Controls.Add(this.chkAllFormDisabledSpeak);
            this.Controls.Add(this.btnCurFolderOpen);
            this.Controls.Add(this.chkExecMode_HWND_TOPMOST);
            this.Controls.Add(this.frameBtns);
            this.Controls.Add(this.btnShow);
            this.Controls.Add(this.tabLauncher);
            this.Controls.Add(this.chkEnabledSpeak);
            this.Controls.Add(this.btnLoadData);
            this.Controls.Add(this.btnLauncher);
            this.Controls.Add(this.chkQuickExecMode);
            this.Controls.Add(this.btnPurchase);
            this.Controls.Add(this.btnMiniWin);
            this.Controls.Add(this.btnToTaskTray);
            this.Controls.Add(this.btntBrightness);
            this.Controls.Add(this.cbAdvancedSearch);
            this.Controls.Add(this.btnRecovery);
            this.Controls.Add(this.btnTroubleshooting);
            this.Controls.Add(this.btnStartTimer);
            this.Controls.Add(this.label_Front);
            this.Controls.Add(this.label_Back);
            this.Controls.Add(this.pictureBox_Arrow);
            this.Controls.Add(this.frameStartUp);
            this.Controls.Add(this.frameMySetting);
            this.Controls.Add(this.frameMyProcess);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnQuickExec);
            this.Controls.Add(this.frameLCD_Protection);
            this.Controls.Add(this.frameMyPosition);
            this.Controls.Add(this.frameDontSleep);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtHeight);
            this.Controls.Add(this.txtWidth);
            this.Controls.Add(this.txtYs);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.txtXs);
            this.Controls.Add(this.btnOrder);
            this.Controls.Add(this.btnSmall);
            this.Controls.Add(this.listViewMem);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.frameTaskTrayOption);
            this.ForeColor = System.Drawing.SystemColors.Control;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Activated += new System.EventHandler(this.FormMain_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.LocationChanged += new System.EventHandler(this.FormMain_LocationChanged);
            this.VisibleChanged += new System.EventHandler(this.FormMain_VisibleChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMain_KeyDown);
            this.Leave += new System.EventHandler(this.FormMain_Leave);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseDown);
            this.Resize += new System.EventHandler(this.FormMain_Resize);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.frameDontSleep.ResumeLayout(false);
            this.frameDontSleep.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ForSleepTIme)).EndInit();
            this.frameMySetting.ResumeLayout(false);
            this.frameMySetting.PerformLayout();
            this.frameMyPosition.ResumeLayout(false);
            this.frameLCD_Protection.ResumeLayout(false);
            this.frameLCD_Protection.PerformLayout();
            this.frameMyProcess.ResumeLayout(false);
            this.frameMyProcess.PerformLayout();
            this.frameBtns.ResumeLayout(false);
            this.frameBtnSet.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.contextMenuStrip3.ResumeLayout(false);
            this.frameTaskTrayOption.ResumeLayout(false);
            this.frameTaskTrayOption.PerformLayout();
            this.frameStartUp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Arrow)).EndInit();
            this.tabLauncher.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 一つ前面へToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 一つ背面へToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem この行を削除ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 全行削除ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem オフタイマーToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem 一つのアプリだけを最前面にToolStripMenuItem;
        private System.Windows.Forms.ImageList iconImageList;
        private System.Windows.Forms.ListView listViewMem;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnSmall;
        private System.Windows.Forms.Button btnOrder;
        private System.Windows.Forms.TextBox txtXs;
        private System.Windows.Forms.TextBox txtYs;
        private System.Windows.Forms.TextBox txtWidth;
        private System.Windows.Forms.TextBox txtHeight;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnExec;
        private System.Windows.Forms.Button btnBootUp;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Enable;
        private System.Windows.Forms.DataGridViewImageColumn ICON_Image;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProcessName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Xs;
        private System.Windows.Forms.DataGridViewTextBoxColumn Ys;
        private new System.Windows.Forms.DataGridViewTextBoxColumn Width;
        private System.Windows.Forms.DataGridViewTextBoxColumn Heigh;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Zoomed;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Iconic;
        private System.Windows.Forms.DataGridViewCheckBoxColumn OffTimer;
        private System.Windows.Forms.DataGridViewTextBoxColumn DragAndDrop;
        private System.Windows.Forms.GroupBox frameDontSleep;
        private System.Windows.Forms.Label lblSleepTime;
        private System.Windows.Forms.NumericUpDown numericUpDown_ForSleepTIme;
        private System.Windows.Forms.CheckBox cbSleepTime;
        private System.Windows.Forms.GroupBox frameMySetting;
        private System.Windows.Forms.Button btnBackUpFile;
        private System.Windows.Forms.RadioButton radioButton3_Setting;
        private System.Windows.Forms.RadioButton radioButton2_Setting;
        private System.Windows.Forms.RadioButton radioButton1_Setting;
        private System.Windows.Forms.GroupBox frameMyPosition;
        private System.Windows.Forms.Button btnWinSize;
        private System.Windows.Forms.GroupBox frameLCD_Protection;
        private System.Windows.Forms.CheckBox cbHideTaskbarByDefault;
        private System.Windows.Forms.Button btnHide_TaskBar;
        private System.Windows.Forms.Button btnQuickExec;
        private System.Windows.Forms.CheckBox cbMyProcess;
        private System.Windows.Forms.GroupBox frameMyProcess;
        private System.Windows.Forms.GroupBox frameBtns;
        private System.Windows.Forms.GroupBox frameBtnSet;
        private System.Windows.Forms.Button btnMyPosition;
        private System.Windows.Forms.Button btnOneAPL;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnToFront;
        private System.Windows.Forms.Button btnToBack;
        private System.Windows.Forms.Button btnDeleteAllItems;
        private System.Windows.Forms.Button btnHide;
        private System.Windows.Forms.Button btnShow;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem 画面の明るさ設定toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStrip音声ガイドを設定MenuItem_002;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem 液晶保護実行ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem タスクバーを非表示にして液晶保護実行toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem リスト内のアプリの起動と復元ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ワンタッチ実行ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem 専念モードを再実行ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem 今開いているメニューを閉じるToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem アプリを終了するToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip3;
        private System.Windows.Forms.ToolStripMenuItem アプリの画面へ戻るToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 今開いているメニューを閉じるToolStripMenuItem1;
        private System.Windows.Forms.CheckBox cbTaskTrayOption;
        private System.Windows.Forms.GroupBox frameTaskTrayOption;
        private System.Windows.Forms.Button btnToTaskTray;
        private System.Windows.Forms.GroupBox frameStartUp;
        private System.Windows.Forms.Button btnStartUp;
        private System.Windows.Forms.PictureBox pictureBox_Arrow;
        private System.Windows.Forms.Label label_Back;
        private System.Windows.Forms.Label label_Front;
        private System.Windows.Forms.Button btnStartTimer;
        private System.Windows.Forms.Button btnTroubleshooting;
        private System.Windows.Forms.Button btnRecovery;
        private System.Windows.Forms.CheckBox cbAdvancedSearch;
        private System.Windows.Forms.Button btntBrightness;
        private System.Windows.Forms.Button btnLauncher;
        private System.Windows.Forms.Button btnLoadData;
        private System.Windows.Forms.TabControl tabLauncher;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Button btnResizeIcons;
        private System.Windows.Forms.Button btnSaveData;
        private System.Windows.Forms.Button btnDeleteDataInCurrentTab;
        public System.Windows.Forms.CheckBox chkQuickExecMode;
        private System.Windows.Forms.CheckBox chkEnabledSpeak;
        private System.Windows.Forms.Button btnMiniWin;
        private System.Windows.Forms.Button btnPurchase;
        public System.Windows.Forms.CheckBox chkExecMode_HWND_TOPMOST;
        private System.Windows.Forms.Button btnCurFolderOpen;
        private System.Windows.Forms.CheckBox chkAllFormDisabledSpeak;
        private System.Windows.Forms.CheckBox chkDisabledWhiteDialog;
        private System.Windows.Forms.CheckBox chkNotifyIcon_ShowPanel_RightClick;
        private System.Windows.Forms.Button btnLauncherData_Fix_and_BackUp;
    }
}
