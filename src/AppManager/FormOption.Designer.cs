namespace AppManager
{
	partial class FormOption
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

		private void InitializeComponent()
		{
			this.cbDo_not_Use_the_FormMonitorPanel_Func = new System.Windows.Forms.CheckBox();
			this.btnSaveData = new System.Windows.Forms.Button();
			this.btnRestore_Desktop_Icon_Positions = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.cbImplement_Measures_to_Prevent_BurnIn_on_External_Displays = new System.Windows.Forms.CheckBox();
			this.cbPreventing_Hotkey_Malfunctions_when_an_External_Display_is_Connected = new System.Windows.Forms.CheckBox();
			this.btnClose_the_Main_panel = new System.Windows.Forms.Button();
			this.btnOpen_the_Main_panel = new System.Windows.Forms.Button();
			this.btnSavePrefData = new System.Windows.Forms.Button();
			this.labelCurMonitorCount = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.btnOpenFormEnabledSpeak = new System.Windows.Forms.Button();
			this.btnCurFolderOpen = new System.Windows.Forms.Button();
			this.btnFormSleepBlocker = new System.Windows.Forms.Button();
			this.SmallClock = new System.Windows.Forms.RadioButton();
			this.groupBoxSelectClockSize = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.NoneClock = new System.Windows.Forms.RadioButton();
			this.LargeClock = new System.Windows.Forms.RadioButton();
			this.MediumClock = new System.Windows.Forms.RadioButton();
			this.numericUpDown_For_FormBlack = new System.Windows.Forms.NumericUpDown();
			this.cbFormOption_UseFormBlackScreenAsScreensaver = new System.Windows.Forms.CheckBox();
			this.btnQuit_the_Screensaver = new System.Windows.Forms.Button();
			this.cbDo_not_Reset_Display_Brightness = new System.Windows.Forms.CheckBox();
			this.groupBoxSelectClockSize.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_For_FormBlack)).BeginInit();
			this.SuspendLayout();
			// 
			// cbDo_not_Use_the_FormMonitorPanel_Func
			// 
			this.cbDo_not_Use_the_FormMonitorPanel_Func.AutoSize = true;
			this.cbDo_not_Use_the_FormMonitorPanel_Func.Font = new System.Drawing.Font("メイリオ", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.cbDo_not_Use_the_FormMonitorPanel_Func.ForeColor = System.Drawing.Color.Black;
			this.cbDo_not_Use_the_FormMonitorPanel_Func.Location = new System.Drawing.Point(12, 770);
			this.cbDo_not_Use_the_FormMonitorPanel_Func.Name = "cbDo_not_Use_the_FormMonitorPanel_Func";
			this.cbDo_not_Use_the_FormMonitorPanel_Func.Size = new System.Drawing.Size(772, 32);
			this.cbDo_not_Use_the_FormMonitorPanel_Func.TabIndex = 53;
			this.cbDo_not_Use_the_FormMonitorPanel_Func.Text = "「外部モニターの液晶保護」と「外部モニターのデスクトップ整頓」機能を使用しない";
			this.cbDo_not_Use_the_FormMonitorPanel_Func.UseVisualStyleBackColor = true;
			this.cbDo_not_Use_the_FormMonitorPanel_Func.CheckedChanged += new System.EventHandler(this.cbDo_not_Use_the_FormMonitorPanel_Func_CheckedChanged);
			this.cbDo_not_Use_the_FormMonitorPanel_Func.Click += new System.EventHandler(this.cbDo_not_Use_the_FormMonitorPanel_Func_Click);
			// 
			// btnSaveData
			// 
			this.btnSaveData.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnSaveData.ForeColor = System.Drawing.Color.Black;
			this.btnSaveData.Location = new System.Drawing.Point(12, 824);
			this.btnSaveData.Name = "btnSaveData";
			this.btnSaveData.Size = new System.Drawing.Size(566, 56);
			this.btnSaveData.TabIndex = 52;
			this.btnSaveData.TabStop = false;
			this.btnSaveData.Text = "操作パネルの位置データなどの設定保存";
			this.btnSaveData.UseVisualStyleBackColor = true;
			this.btnSaveData.Click += new System.EventHandler(this.btnSaveData_Click);
			// 
			// btnRestore_Desktop_Icon_Positions
			// 
			this.btnRestore_Desktop_Icon_Positions.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnRestore_Desktop_Icon_Positions.ForeColor = System.Drawing.Color.Black;
			this.btnRestore_Desktop_Icon_Positions.Location = new System.Drawing.Point(620, 357);
			this.btnRestore_Desktop_Icon_Positions.Name = "btnRestore_Desktop_Icon_Positions";
			this.btnRestore_Desktop_Icon_Positions.Size = new System.Drawing.Size(598, 56);
			this.btnRestore_Desktop_Icon_Positions.TabIndex = 52;
			this.btnRestore_Desktop_Icon_Positions.TabStop = false;
			this.btnRestore_Desktop_Icon_Positions.Text = "デスクトップの整頓";
			this.btnRestore_Desktop_Icon_Positions.UseVisualStyleBackColor = true;
			this.btnRestore_Desktop_Icon_Positions.Click += new System.EventHandler(this.btnRestore_Desktop_Icon_Positions_Click);
			// 
			// btnClose
			// 
			this.btnClose.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnClose.ForeColor = System.Drawing.Color.Black;
			this.btnClose.Location = new System.Drawing.Point(1033, 544);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(184, 56);
			this.btnClose.TabIndex = 52;
			this.btnClose.TabStop = false;
			this.btnClose.Text = "閉じる";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// cbImplement_Measures_to_Prevent_BurnIn_on_External_Displays
			// 
			this.cbImplement_Measures_to_Prevent_BurnIn_on_External_Displays.AutoSize = true;
			this.cbImplement_Measures_to_Prevent_BurnIn_on_External_Displays.Font = new System.Drawing.Font("メイリオ", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.cbImplement_Measures_to_Prevent_BurnIn_on_External_Displays.ForeColor = System.Drawing.Color.Black;
			this.cbImplement_Measures_to_Prevent_BurnIn_on_External_Displays.Location = new System.Drawing.Point(12, 57);
			this.cbImplement_Measures_to_Prevent_BurnIn_on_External_Displays.Name = "cbImplement_Measures_to_Prevent_BurnIn_on_External_Displays";
			this.cbImplement_Measures_to_Prevent_BurnIn_on_External_Displays.Size = new System.Drawing.Size(1064, 32);
			this.cbImplement_Measures_to_Prevent_BurnIn_on_External_Displays.TabIndex = 53;
			this.cbImplement_Measures_to_Prevent_BurnIn_on_External_Displays.Text = "  外部モニターの焼き付き対策を実行する（ONにすると20秒毎に外部モニターの注意文の位置をランダムで移動します）";
			this.cbImplement_Measures_to_Prevent_BurnIn_on_External_Displays.UseVisualStyleBackColor = true;
			this.cbImplement_Measures_to_Prevent_BurnIn_on_External_Displays.CheckedChanged += new System.EventHandler(this.cbImplement_Measures_to_Prevent_BurnIn_on_External_Displays_CheckedChanged);
			// 
			// cbPreventing_Hotkey_Malfunctions_when_an_External_Display_is_Connected
			// 
			this.cbPreventing_Hotkey_Malfunctions_when_an_External_Display_is_Connected.AutoSize = true;
			this.cbPreventing_Hotkey_Malfunctions_when_an_External_Display_is_Connected.Font = new System.Drawing.Font("メイリオ", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.cbPreventing_Hotkey_Malfunctions_when_an_External_Display_is_Connected.ForeColor = System.Drawing.Color.Black;
			this.cbPreventing_Hotkey_Malfunctions_when_an_External_Display_is_Connected.Location = new System.Drawing.Point(12, 248);
			this.cbPreventing_Hotkey_Malfunctions_when_an_External_Display_is_Connected.Name = "cbPreventing_Hotkey_Malfunctions_when_an_External_Display_is_Connected";
			this.cbPreventing_Hotkey_Malfunctions_when_an_External_Display_is_Connected.Size = new System.Drawing.Size(1109, 32);
			this.cbPreventing_Hotkey_Malfunctions_when_an_External_Display_is_Connected.TabIndex = 53;
			this.cbPreventing_Hotkey_Malfunctions_when_an_External_Display_is_Connected.Text = "  外部モニター接続時：ホットキーの誤動作を防止する（ONにすると内蔵モニターの液晶保護をEscで解除できなくなります）";
			this.cbPreventing_Hotkey_Malfunctions_when_an_External_Display_is_Connected.UseVisualStyleBackColor = true;
			this.cbPreventing_Hotkey_Malfunctions_when_an_External_Display_is_Connected.Click += new System.EventHandler(this.cbPreventing_Hotkey_Malfunctions_when_an_External_Display_is_Connected_Click);
			// 
			// btnClose_the_Main_panel
			// 
			this.btnClose_the_Main_panel.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnClose_the_Main_panel.ForeColor = System.Drawing.Color.Black;
			this.btnClose_the_Main_panel.Location = new System.Drawing.Point(619, 420);
			this.btnClose_the_Main_panel.Name = "btnClose_the_Main_panel";
			this.btnClose_the_Main_panel.Size = new System.Drawing.Size(598, 56);
			this.btnClose_the_Main_panel.TabIndex = 52;
			this.btnClose_the_Main_panel.TabStop = false;
			this.btnClose_the_Main_panel.Text = "「操作パネル」を閉じる";
			this.btnClose_the_Main_panel.UseVisualStyleBackColor = true;
			this.btnClose_the_Main_panel.Click += new System.EventHandler(this.btnClose_the_Main_panel_Click);
			// 
			// btnOpen_the_Main_panel
			// 
			this.btnOpen_the_Main_panel.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnOpen_the_Main_panel.ForeColor = System.Drawing.Color.Black;
			this.btnOpen_the_Main_panel.Location = new System.Drawing.Point(15, 420);
			this.btnOpen_the_Main_panel.Name = "btnOpen_the_Main_panel";
			this.btnOpen_the_Main_panel.Size = new System.Drawing.Size(598, 56);
			this.btnOpen_the_Main_panel.TabIndex = 52;
			this.btnOpen_the_Main_panel.TabStop = false;
			this.btnOpen_the_Main_panel.Text = "「操作パネル」を開く";
			this.btnOpen_the_Main_panel.UseVisualStyleBackColor = true;
			this.btnOpen_the_Main_panel.Click += new System.EventHandler(this.btnOpen_the_Main_panel_Click);
			// 
			// btnSavePrefData
			// 
			this.btnSavePrefData.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnSavePrefData.ForeColor = System.Drawing.Color.Black;
			this.btnSavePrefData.Location = new System.Drawing.Point(15, 544);
			this.btnSavePrefData.Name = "btnSavePrefData";
			this.btnSavePrefData.Size = new System.Drawing.Size(598, 56);
			this.btnSavePrefData.TabIndex = 54;
			this.btnSavePrefData.TabStop = false;
			this.btnSavePrefData.Text = "スクリーンセーバーをスタート ＆ データ保存";
			this.btnSavePrefData.UseVisualStyleBackColor = true;
			this.btnSavePrefData.Click += new System.EventHandler(this.btnSavePrefData_Click);
			// 
			// labelCurMonitorCount
			// 
			this.labelCurMonitorCount.AutoSize = true;
			this.labelCurMonitorCount.Font = new System.Drawing.Font("メイリオ", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelCurMonitorCount.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.labelCurMonitorCount.Location = new System.Drawing.Point(12, 9);
			this.labelCurMonitorCount.Name = "labelCurMonitorCount";
			this.labelCurMonitorCount.Size = new System.Drawing.Size(328, 28);
			this.labelCurMonitorCount.TabIndex = 55;
			this.labelCurMonitorCount.Text = "現在使用しているモニターの数：1台";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("メイリオ", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label1.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.label1.Location = new System.Drawing.Point(736, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(411, 28);
			this.label1.TabIndex = 56;
			this.label1.Text = "「モニター」と「ディスプレイ」は同義です。";
			// 
			// btnOpenFormEnabledSpeak
			// 
			this.btnOpenFormEnabledSpeak.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnOpenFormEnabledSpeak.ForeColor = System.Drawing.Color.Black;
			this.btnOpenFormEnabledSpeak.Location = new System.Drawing.Point(620, 482);
			this.btnOpenFormEnabledSpeak.Name = "btnOpenFormEnabledSpeak";
			this.btnOpenFormEnabledSpeak.Size = new System.Drawing.Size(598, 56);
			this.btnOpenFormEnabledSpeak.TabIndex = 57;
			this.btnOpenFormEnabledSpeak.TabStop = false;
			this.btnOpenFormEnabledSpeak.Text = "「音声ガイド（管理画面）」を開く";
			this.btnOpenFormEnabledSpeak.UseVisualStyleBackColor = true;
			this.btnOpenFormEnabledSpeak.Click += new System.EventHandler(this.btnOpenFormEnabledSpeak_Click);
			// 
			// btnCurFolderOpen
			// 
			this.btnCurFolderOpen.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnCurFolderOpen.ForeColor = System.Drawing.Color.Black;
			this.btnCurFolderOpen.Location = new System.Drawing.Point(15, 482);
			this.btnCurFolderOpen.Name = "btnCurFolderOpen";
			this.btnCurFolderOpen.Size = new System.Drawing.Size(598, 56);
			this.btnCurFolderOpen.TabIndex = 54;
			this.btnCurFolderOpen.TabStop = false;
			this.btnCurFolderOpen.Text = "設定フォルダを開く";
			this.btnCurFolderOpen.UseVisualStyleBackColor = true;
			this.btnCurFolderOpen.Click += new System.EventHandler(this.btnCurFolderOpen_Click);
			// 
			// btnFormSleepBlocker
			// 
			this.btnFormSleepBlocker.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnFormSleepBlocker.ForeColor = System.Drawing.Color.Black;
			this.btnFormSleepBlocker.Location = new System.Drawing.Point(15, 357);
			this.btnFormSleepBlocker.Name = "btnFormSleepBlocker";
			this.btnFormSleepBlocker.Size = new System.Drawing.Size(598, 56);
			this.btnFormSleepBlocker.TabIndex = 54;
			this.btnFormSleepBlocker.TabStop = false;
			this.btnFormSleepBlocker.Text = "スリープ禁止";
			this.btnFormSleepBlocker.UseVisualStyleBackColor = true;
			this.btnFormSleepBlocker.Click += new System.EventHandler(this.btnFormSleepBlocker_Click);
			// 
			// SmallClock
			// 
			this.SmallClock.AutoSize = true;
			this.SmallClock.Location = new System.Drawing.Point(432, 24);
			this.SmallClock.Name = "SmallClock";
			this.SmallClock.Size = new System.Drawing.Size(49, 32);
			this.SmallClock.TabIndex = 58;
			this.SmallClock.TabStop = true;
			this.SmallClock.Text = "小";
			this.SmallClock.UseVisualStyleBackColor = true;
			// 
			// groupBoxSelectClockSize
			// 
			this.groupBoxSelectClockSize.Controls.Add(this.label2);
			this.groupBoxSelectClockSize.Controls.Add(this.NoneClock);
			this.groupBoxSelectClockSize.Controls.Add(this.LargeClock);
			this.groupBoxSelectClockSize.Controls.Add(this.MediumClock);
			this.groupBoxSelectClockSize.Controls.Add(this.SmallClock);
			this.groupBoxSelectClockSize.Font = new System.Drawing.Font("メイリオ", 14.25F);
			this.groupBoxSelectClockSize.Location = new System.Drawing.Point(12, 154);
			this.groupBoxSelectClockSize.Name = "groupBoxSelectClockSize";
			this.groupBoxSelectClockSize.Size = new System.Drawing.Size(761, 69);
			this.groupBoxSelectClockSize.TabIndex = 59;
			this.groupBoxSelectClockSize.TabStop = false;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("メイリオ", 14.25F);
			this.label2.Location = new System.Drawing.Point(20, 26);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(335, 28);
			this.label2.TabIndex = 60;
			this.label2.Text = "外部モニターに表示する時計の大きさ";
			// 
			// NoneClock
			// 
			this.NoneClock.AutoSize = true;
			this.NoneClock.Location = new System.Drawing.Point(664, 24);
			this.NoneClock.Name = "NoneClock";
			this.NoneClock.Size = new System.Drawing.Size(68, 32);
			this.NoneClock.TabIndex = 58;
			this.NoneClock.TabStop = true;
			this.NoneClock.Text = "なし";
			this.NoneClock.UseVisualStyleBackColor = true;
			// 
			// LargeClock
			// 
			this.LargeClock.AutoSize = true;
			this.LargeClock.Location = new System.Drawing.Point(589, 24);
			this.LargeClock.Name = "LargeClock";
			this.LargeClock.Size = new System.Drawing.Size(49, 32);
			this.LargeClock.TabIndex = 58;
			this.LargeClock.TabStop = true;
			this.LargeClock.Text = "大";
			this.LargeClock.UseVisualStyleBackColor = true;
			// 
			// MediumClock
			// 
			this.MediumClock.AutoSize = true;
			this.MediumClock.Location = new System.Drawing.Point(513, 24);
			this.MediumClock.Name = "MediumClock";
			this.MediumClock.Size = new System.Drawing.Size(49, 32);
			this.MediumClock.TabIndex = 58;
			this.MediumClock.TabStop = true;
			this.MediumClock.Text = "中";
			this.MediumClock.UseVisualStyleBackColor = true;
			// 
			// numericUpDown_For_FormBlack
			// 
			this.numericUpDown_For_FormBlack.Font = new System.Drawing.Font("メイリオ", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.numericUpDown_For_FormBlack.Location = new System.Drawing.Point(32, 107);
			this.numericUpDown_For_FormBlack.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
			this.numericUpDown_For_FormBlack.Maximum = new decimal(new int[] {
			1440,
			0,
			0,
			0});
			this.numericUpDown_For_FormBlack.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numericUpDown_For_FormBlack.Name = "numericUpDown_For_FormBlack";
			this.numericUpDown_For_FormBlack.Size = new System.Drawing.Size(73, 43);
			this.numericUpDown_For_FormBlack.TabIndex = 62;
			this.numericUpDown_For_FormBlack.Value = new decimal(new int[] {
			10,
			0,
			0,
			0});
			// 
			// cbFormOption_UseFormBlackScreenAsScreensaver
			// 
			this.cbFormOption_UseFormBlackScreenAsScreensaver.Checked = true;
			this.cbFormOption_UseFormBlackScreenAsScreensaver.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbFormOption_UseFormBlackScreenAsScreensaver.Font = new System.Drawing.Font("メイリオ", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.cbFormOption_UseFormBlackScreenAsScreensaver.Location = new System.Drawing.Point(12, 105);
			this.cbFormOption_UseFormBlackScreenAsScreensaver.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
			this.cbFormOption_UseFormBlackScreenAsScreensaver.Name = "cbFormOption_UseFormBlackScreenAsScreensaver";
			this.cbFormOption_UseFormBlackScreenAsScreensaver.Size = new System.Drawing.Size(1197, 47);
			this.cbFormOption_UseFormBlackScreenAsScreensaver.TabIndex = 61;
			this.cbFormOption_UseFormBlackScreenAsScreensaver.Text = "\u3000\u3000\u3000    分間マウスを動かさなかったら、外部モニターにて、液晶保護画面をスクリーンセーバーとして起動";
			this.cbFormOption_UseFormBlackScreenAsScreensaver.UseVisualStyleBackColor = true;
			this.cbFormOption_UseFormBlackScreenAsScreensaver.CheckedChanged += new System.EventHandler(this.cbFormOption_UseFormBlackScreenAsScreensaver_CheckedChanged);
			this.cbFormOption_UseFormBlackScreenAsScreensaver.Click += new System.EventHandler(this.cbFormOption_UseFormBlackScreenAsScreensaver_Click);
			// 
			// btnQuit_the_Screensaver
			// 
			this.btnQuit_the_Screensaver.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnQuit_the_Screensaver.ForeColor = System.Drawing.Color.Black;
			this.btnQuit_the_Screensaver.Location = new System.Drawing.Point(620, 544);
			this.btnQuit_the_Screensaver.Name = "btnQuit_the_Screensaver";
			this.btnQuit_the_Screensaver.Size = new System.Drawing.Size(407, 56);
			this.btnQuit_the_Screensaver.TabIndex = 63;
			this.btnQuit_the_Screensaver.TabStop = false;
			this.btnQuit_the_Screensaver.Text = "スクリーンセーバーを終了";
			this.btnQuit_the_Screensaver.UseVisualStyleBackColor = true;
			this.btnQuit_the_Screensaver.Click += new System.EventHandler(this.btnQuit_the_Screensaver_Click);
			// 
			// cbDo_not_Reset_Display_Brightness
			// 
			this.cbDo_not_Reset_Display_Brightness.AutoSize = true;
			this.cbDo_not_Reset_Display_Brightness.Font = new System.Drawing.Font("メイリオ", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.cbDo_not_Reset_Display_Brightness.ForeColor = System.Drawing.Color.Black;
			this.cbDo_not_Reset_Display_Brightness.Location = new System.Drawing.Point(12, 298);
			this.cbDo_not_Reset_Display_Brightness.Name = "cbDo_not_Reset_Display_Brightness";
			this.cbDo_not_Reset_Display_Brightness.Size = new System.Drawing.Size(974, 32);
			this.cbDo_not_Reset_Display_Brightness.TabIndex = 64;
			this.cbDo_not_Reset_Display_Brightness.Text = "  外部モニター接続時：負荷軽減の為、スリープからの復帰時に「モニターの明るさを戻す処理」を実行しない";
			this.cbDo_not_Reset_Display_Brightness.UseVisualStyleBackColor = true;
			this.cbDo_not_Reset_Display_Brightness.Click += new System.EventHandler(this.cbDo_not_Reset_Display_Brightness_Click);
			// 
			// FormOption
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1231, 612);
			this.Controls.Add(this.cbDo_not_Reset_Display_Brightness);
			this.Controls.Add(this.btnQuit_the_Screensaver);
			this.Controls.Add(this.numericUpDown_For_FormBlack);
			this.Controls.Add(this.cbFormOption_UseFormBlackScreenAsScreensaver);
			this.Controls.Add(this.groupBoxSelectClockSize);
			this.Controls.Add(this.btnOpenFormEnabledSpeak);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.labelCurMonitorCount);
			this.Controls.Add(this.btnFormSleepBlocker);
			this.Controls.Add(this.btnCurFolderOpen);
			this.Controls.Add(this.btnSavePrefData);
			this.Controls.Add(this.cbPreventing_Hotkey_Malfunctions_when_an_External_Display_is_Connected);
			this.Controls.Add(this.cbImplement_Measures_to_Prevent_BurnIn_on_External_Displays);
			this.Controls.Add(this.cbDo_not_Use_the_FormMonitorPanel_Func);
			this.Controls.Add(this.btnOpen_the_Main_panel);
			this.Controls.Add(this.btnClose_the_Main_panel);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnRestore_Desktop_Icon_Positions);
			this.Controls.Add(this.btnSaveData);
			this.Name = "FormOption";
			this.Text = "オプション機能";
			this.Load += new System.EventHandler(this.FormOption_Load);
			this.VisibleChanged += new System.EventHandler(this.FormOption_VisibleChanged);
			this.groupBoxSelectClockSize.ResumeLayout(false);
			this.groupBoxSelectClockSize.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_For_FormBlack)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		public System.Windows.Forms.CheckBox cbDo_not_Use_the_FormMonitorPanel_Func;
		private System.Windows.Forms.Button btnSaveData;
		private System.Windows.Forms.Button btnRestore_Desktop_Icon_Positions;
		private System.Windows.Forms.Button btnClose;
		public System.Windows.Forms.CheckBox cbImplement_Measures_to_Prevent_BurnIn_on_External_Displays;
		public System.Windows.Forms.CheckBox cbPreventing_Hotkey_Malfunctions_when_an_External_Display_is_Connected;
		private System.Windows.Forms.Button btnClose_the_Main_panel;
		private System.Windows.Forms.Button btnOpen_the_Main_panel;
		private System.Windows.Forms.Button btnSavePrefData;
		public System.Windows.Forms.Label labelCurMonitorCount;
		public System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnOpenFormEnabledSpeak;
		private System.Windows.Forms.Button btnCurFolderOpen;
		private System.Windows.Forms.Button btnFormSleepBlocker;
		private System.Windows.Forms.RadioButton SmallClock;
		private System.Windows.Forms.GroupBox groupBoxSelectClockSize;
		private System.Windows.Forms.RadioButton NoneClock;
		private System.Windows.Forms.RadioButton LargeClock;
		private System.Windows.Forms.RadioButton MediumClock;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown numericUpDown_For_FormBlack;
		private System.Windows.Forms.CheckBox cbFormOption_UseFormBlackScreenAsScreensaver;
		private System.Windows.Forms.Button btnQuit_the_Screensaver;
		public System.Windows.Forms.CheckBox cbDo_not_Reset_Display_Brightness;
	}
}
