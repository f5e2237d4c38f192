namespace AppManager
{
    partial class CustomOption_Brightness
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomOption_Brightness));
            this.frameMySetting_Before = new System.Windows.Forms.GroupBox();
            this.btnReset_001 = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.CurBrightness_001 = new System.Windows.Forms.NumericUpDown();
            this.radioButton1_2 = new System.Windows.Forms.RadioButton();
            this.radioButton1_1 = new System.Windows.Forms.RadioButton();
            this.RecommendBrightness_001 = new System.Windows.Forms.NumericUpDown();
            this.frameMySetting_After = new System.Windows.Forms.GroupBox();
            this.btnReset_002 = new System.Windows.Forms.Button();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.CurBrightness_002 = new System.Windows.Forms.NumericUpDown();
            this.radioButton2_2 = new System.Windows.Forms.RadioButton();
            this.radioButton2_1 = new System.Windows.Forms.RadioButton();
            this.RecommendBrightness_002 = new System.Windows.Forms.NumericUpDown();
            this.chkAutoBrightnessSet = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.frameMySetting_APL_END = new System.Windows.Forms.GroupBox();
            this.btnReset_003 = new System.Windows.Forms.Button();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.CurBrightness_003 = new System.Windows.Forms.NumericUpDown();
            this.radioButton3_2 = new System.Windows.Forms.RadioButton();
            this.radioButton3_1 = new System.Windows.Forms.RadioButton();
            this.frame_BrightnessUP_When_TaskBarShow = new System.Windows.Forms.GroupBox();
            this.cbWhen_TaskBarShow = new System.Windows.Forms.CheckBox();
            this.frameMySetting_Before.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CurBrightness_001)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendBrightness_001)).BeginInit();
            this.frameMySetting_After.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CurBrightness_002)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendBrightness_002)).BeginInit();
            this.frameMySetting_APL_END.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CurBrightness_003)).BeginInit();
            this.frame_BrightnessUP_When_TaskBarShow.SuspendLayout();
            this.SuspendLayout();
            // 
            // frameMySetting_Before
            // 
            this.frameMySetting_Before.Controls.Add(this.btnReset_001);
            this.frameMySetting_Before.Controls.Add(this.textBox1);
            this.frameMySetting_Before.Controls.Add(this.CurBrightness_001);
            this.frameMySetting_Before.Controls.Add(this.radioButton1_2);
            this.frameMySetting_Before.Controls.Add(this.radioButton1_1);
            this.frameMySetting_Before.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.frameMySetting_Before.Location = new System.Drawing.Point(34, 26);
            this.frameMySetting_Before.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.frameMySetting_Before.Name = "frameMySetting_Before";
            this.frameMySetting_Before.Padding = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.frameMySetting_Before.Size = new System.Drawing.Size(556, 110);
            this.frameMySetting_Before.TabIndex = 7;
            this.frameMySetting_Before.TabStop = false;
            this.frameMySetting_Before.Text = "液晶保護 - 開始時";
            // 
            // btnReset_001
            // 
            this.btnReset_001.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnReset_001.Location = new System.Drawing.Point(355, 26);
            this.btnReset_001.Name = "btnReset_001";
            this.btnReset_001.Size = new System.Drawing.Size(172, 28);
            this.btnReset_001.TabIndex = 6;
            this.btnReset_001.TabStop = false;
            this.btnReset_001.Text = "リセット";
            this.btnReset_001.UseVisualStyleBackColor = true;
            this.btnReset_001.Click += new System.EventHandler(this.btnReset_001_Click);
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBox1.Location = new System.Drawing.Point(205, 72);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(100, 28);
            this.textBox1.TabIndex = 5;
            this.textBox1.TabStop = false;
            this.textBox1.Text = "0";
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.textBox1.Enter += new System.EventHandler(this.textBox1_Enter);
            // 
            // CurBrightness_001
            // 
            this.CurBrightness_001.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.CurBrightness_001.Location = new System.Drawing.Point(205, 23);
            this.CurBrightness_001.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.CurBrightness_001.Name = "CurBrightness_001";
            this.CurBrightness_001.Size = new System.Drawing.Size(120, 28);
            this.CurBrightness_001.TabIndex = 3;
            this.CurBrightness_001.TabStop = false;
            this.CurBrightness_001.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.CurBrightness_001.ValueChanged += new System.EventHandler(this.CurBrightness_001_ValueChanged);
            this.CurBrightness_001.Enter += new System.EventHandler(this.CurBrightness_001_Enter);
            // 
            // radioButton1_2
            // 
            this.radioButton1_2.AutoSize = true;
            this.radioButton1_2.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton1_2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.radioButton1_2.Location = new System.Drawing.Point(11, 72);
            this.radioButton1_2.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.radioButton1_2.Name = "radioButton1_2";
            this.radioButton1_2.Size = new System.Drawing.Size(175, 25);
            this.radioButton1_2.TabIndex = 2;
            this.radioButton1_2.Text = "おすすめの明るさ";
            this.radioButton1_2.UseVisualStyleBackColor = true;
            this.radioButton1_2.CheckedChanged += new System.EventHandler(this.radioButton1_2_CheckedChanged);
            this.radioButton1_2.Click += new System.EventHandler(this.radioButton1_2_Click);
            // 
            // radioButton1_1
            // 
            this.radioButton1_1.AutoSize = true;
            this.radioButton1_1.Checked = true;
            this.radioButton1_1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton1_1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.radioButton1_1.Location = new System.Drawing.Point(11, 26);
            this.radioButton1_1.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.radioButton1_1.Name = "radioButton1_1";
            this.radioButton1_1.Size = new System.Drawing.Size(144, 25);
            this.radioButton1_1.TabIndex = 1;
            this.radioButton1_1.TabStop = true;
            this.radioButton1_1.Text = "明るさを設定";
            this.radioButton1_1.UseVisualStyleBackColor = true;
            this.radioButton1_1.CheckedChanged += new System.EventHandler(this.radioButton1_1_CheckedChanged);
            this.radioButton1_1.Click += new System.EventHandler(this.radioButton1_1_Click);
            // 
            // RecommendBrightness_001
            // 
            this.RecommendBrightness_001.Enabled = false;
            this.RecommendBrightness_001.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.RecommendBrightness_001.Location = new System.Drawing.Point(161, 679);
            this.RecommendBrightness_001.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.RecommendBrightness_001.Name = "RecommendBrightness_001";
            this.RecommendBrightness_001.Size = new System.Drawing.Size(120, 28);
            this.RecommendBrightness_001.TabIndex = 4;
            this.RecommendBrightness_001.TabStop = false;
            this.RecommendBrightness_001.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.RecommendBrightness_001.Visible = false;
            // 
            // frameMySetting_After
            // 
            this.frameMySetting_After.Controls.Add(this.btnReset_002);
            this.frameMySetting_After.Controls.Add(this.textBox2);
            this.frameMySetting_After.Controls.Add(this.CurBrightness_002);
            this.frameMySetting_After.Controls.Add(this.radioButton2_2);
            this.frameMySetting_After.Controls.Add(this.radioButton2_1);
            this.frameMySetting_After.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.frameMySetting_After.Location = new System.Drawing.Point(34, 160);
            this.frameMySetting_After.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.frameMySetting_After.Name = "frameMySetting_After";
            this.frameMySetting_After.Padding = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.frameMySetting_After.Size = new System.Drawing.Size(556, 110);
            this.frameMySetting_After.TabIndex = 8;
            this.frameMySetting_After.TabStop = false;
            this.frameMySetting_After.Text = "液晶保護 - 終了時";
            // 
            // btnReset_002
            // 
            this.btnReset_002.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnReset_002.Location = new System.Drawing.Point(355, 26);
            this.btnReset_002.Name = "btnReset_002";
            this.btnReset_002.Size = new System.Drawing.Size(172, 28);
            this.btnReset_002.TabIndex = 7;
            this.btnReset_002.TabStop = false;
            this.btnReset_002.Text = "リセット";
            this.btnReset_002.UseVisualStyleBackColor = true;
            this.btnReset_002.Click += new System.EventHandler(this.btnReset_002_Click);
            // 
            // textBox2
            // 
            this.textBox2.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBox2.Location = new System.Drawing.Point(205, 69);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(100, 28);
            this.textBox2.TabIndex = 6;
            this.textBox2.TabStop = false;
            this.textBox2.Text = "20";
            this.textBox2.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
            this.textBox2.Enter += new System.EventHandler(this.textBox2_Enter);
            // 
            // CurBrightness_002
            // 
            this.CurBrightness_002.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.CurBrightness_002.Location = new System.Drawing.Point(205, 23);
            this.CurBrightness_002.Name = "CurBrightness_002";
            this.CurBrightness_002.Size = new System.Drawing.Size(120, 28);
            this.CurBrightness_002.TabIndex = 4;
            this.CurBrightness_002.TabStop = false;
            this.CurBrightness_002.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.CurBrightness_002.ValueChanged += new System.EventHandler(this.CurBrightness_002_ValueChanged);
            this.CurBrightness_002.Enter += new System.EventHandler(this.CurBrightness_002_Enter);
            // 
            // radioButton2_2
            // 
            this.radioButton2_2.AutoSize = true;
            this.radioButton2_2.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton2_2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.radioButton2_2.Location = new System.Drawing.Point(11, 72);
            this.radioButton2_2.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.radioButton2_2.Name = "radioButton2_2";
            this.radioButton2_2.Size = new System.Drawing.Size(175, 25);
            this.radioButton2_2.TabIndex = 2;
            this.radioButton2_2.Text = "おすすめの明るさ";
            this.radioButton2_2.UseVisualStyleBackColor = true;
            this.radioButton2_2.CheckedChanged += new System.EventHandler(this.radioButton2_2_CheckedChanged);
            this.radioButton2_2.Click += new System.EventHandler(this.radioButton2_2_Click);
            // 
            // radioButton2_1
            // 
            this.radioButton2_1.AutoSize = true;
            this.radioButton2_1.Checked = true;
            this.radioButton2_1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton2_1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.radioButton2_1.Location = new System.Drawing.Point(11, 26);
            this.radioButton2_1.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.radioButton2_1.Name = "radioButton2_1";
            this.radioButton2_1.Size = new System.Drawing.Size(144, 25);
            this.radioButton2_1.TabIndex = 1;
            this.radioButton2_1.TabStop = true;
            this.radioButton2_1.Text = "明るさを設定";
            this.radioButton2_1.UseVisualStyleBackColor = true;
            this.radioButton2_1.CheckedChanged += new System.EventHandler(this.radioButton2_1_CheckedChanged);
            this.radioButton2_1.Click += new System.EventHandler(this.radioButton2_1_Click);
            // 
            // RecommendBrightness_002
            // 
            this.RecommendBrightness_002.Enabled = false;
            this.RecommendBrightness_002.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.RecommendBrightness_002.Location = new System.Drawing.Point(319, 679);
            this.RecommendBrightness_002.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.RecommendBrightness_002.Name = "RecommendBrightness_002";
            this.RecommendBrightness_002.Size = new System.Drawing.Size(120, 28);
            this.RecommendBrightness_002.TabIndex = 5;
            this.RecommendBrightness_002.TabStop = false;
            this.RecommendBrightness_002.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.RecommendBrightness_002.Visible = false;
            // 
            // chkAutoBrightnessSet
            // 
            this.chkAutoBrightnessSet.AutoSize = true;
            this.chkAutoBrightnessSet.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkAutoBrightnessSet.Location = new System.Drawing.Point(46, 512);
            this.chkAutoBrightnessSet.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.chkAutoBrightnessSet.Name = "chkAutoBrightnessSet";
            this.chkAutoBrightnessSet.Size = new System.Drawing.Size(505, 28);
            this.chkAutoBrightnessSet.TabIndex = 16;
            this.chkAutoBrightnessSet.TabStop = false;
            this.chkAutoBrightnessSet.Text = "液晶保護実行時 - 明るさの自動調整をONにする";
            this.chkAutoBrightnessSet.UseVisualStyleBackColor = true;
            this.chkAutoBrightnessSet.CheckedChanged += new System.EventHandler(this.chkAutoBrightnessSet_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnCancel.Location = new System.Drawing.Point(344, 570);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(246, 76);
            this.btnCancel.TabIndex = 19;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnOK.Location = new System.Drawing.Point(34, 570);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(247, 76);
            this.btnOK.TabIndex = 18;
            this.btnOK.TabStop = false;
            this.btnOK.Text = "設定保存";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frameMySetting_APL_END
            // 
            this.frameMySetting_APL_END.Controls.Add(this.btnReset_003);
            this.frameMySetting_APL_END.Controls.Add(this.textBox3);
            this.frameMySetting_APL_END.Controls.Add(this.CurBrightness_003);
            this.frameMySetting_APL_END.Controls.Add(this.radioButton3_2);
            this.frameMySetting_APL_END.Controls.Add(this.radioButton3_1);
            this.frameMySetting_APL_END.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.frameMySetting_APL_END.Location = new System.Drawing.Point(35, 293);
            this.frameMySetting_APL_END.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.frameMySetting_APL_END.Name = "frameMySetting_APL_END";
            this.frameMySetting_APL_END.Padding = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.frameMySetting_APL_END.Size = new System.Drawing.Size(556, 110);
            this.frameMySetting_APL_END.TabIndex = 20;
            this.frameMySetting_APL_END.TabStop = false;
            this.frameMySetting_APL_END.Text = "アプリ開始時 ＆ 終了時 ・ Windowsスリープ時 ・ Windowsシャットダウン時";
            // 
            // btnReset_003
            // 
            this.btnReset_003.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnReset_003.Location = new System.Drawing.Point(355, 26);
            this.btnReset_003.Name = "btnReset_003";
            this.btnReset_003.Size = new System.Drawing.Size(172, 28);
            this.btnReset_003.TabIndex = 7;
            this.btnReset_003.TabStop = false;
            this.btnReset_003.Text = "リセット";
            this.btnReset_003.UseVisualStyleBackColor = true;
            this.btnReset_003.Click += new System.EventHandler(this.btnReset_003_Click);
            // 
            // textBox3
            // 
            this.textBox3.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBox3.Location = new System.Drawing.Point(205, 69);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(100, 28);
            this.textBox3.TabIndex = 6;
            this.textBox3.TabStop = false;
            this.textBox3.Text = "50";
            this.textBox3.TextChanged += new System.EventHandler(this.textBox3_TextChanged);
            this.textBox3.Enter += new System.EventHandler(this.textBox3_Enter);
            // 
            // CurBrightness_003
            // 
            this.CurBrightness_003.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.CurBrightness_003.Location = new System.Drawing.Point(205, 23);
            this.CurBrightness_003.Name = "CurBrightness_003";
            this.CurBrightness_003.Size = new System.Drawing.Size(120, 28);
            this.CurBrightness_003.TabIndex = 4;
            this.CurBrightness_003.TabStop = false;
            this.CurBrightness_003.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.CurBrightness_003.ValueChanged += new System.EventHandler(this.CurBrightness_003_ValueChanged);
            this.CurBrightness_003.Enter += new System.EventHandler(this.CurBrightness_003_Enter);
            // 
            // radioButton3_2
            // 
            this.radioButton3_2.AutoSize = true;
            this.radioButton3_2.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton3_2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.radioButton3_2.Location = new System.Drawing.Point(11, 72);
            this.radioButton3_2.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.radioButton3_2.Name = "radioButton3_2";
            this.radioButton3_2.Size = new System.Drawing.Size(175, 25);
            this.radioButton3_2.TabIndex = 2;
            this.radioButton3_2.Text = "おすすめの明るさ";
            this.radioButton3_2.UseVisualStyleBackColor = true;
            this.radioButton3_2.CheckedChanged += new System.EventHandler(this.radioButton3_2_CheckedChanged);
            this.radioButton3_2.Click += new System.EventHandler(this.radioButton3_2_Click);
            // 
            // radioButton3_1
            // 
            this.radioButton3_1.AutoSize = true;
            this.radioButton3_1.Checked = true;
            this.radioButton3_1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton3_1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.radioButton3_1.Location = new System.Drawing.Point(11, 26);
            this.radioButton3_1.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.radioButton3_1.Name = "radioButton3_1";
            this.radioButton3_1.Size = new System.Drawing.Size(144, 25);
            this.radioButton3_1.TabIndex = 1;
            this.radioButton3_1.TabStop = true;
            this.radioButton3_1.Text = "明るさを設定";
            this.radioButton3_1.UseVisualStyleBackColor = true;
            this.radioButton3_1.CheckedChanged += new System.EventHandler(this.radioButton3_1_CheckedChanged);
            this.radioButton3_1.Click += new System.EventHandler(this.radioButton3_1_Click);
            // 
            // frame_BrightnessUP_When_TaskBarShow
            // 
            this.frame_BrightnessUP_When_TaskBarShow.Controls.Add(this.cbWhen_TaskBarShow);
            this.frame_BrightnessUP_When_TaskBarShow.Location = new System.Drawing.Point(34, 420);
            this.frame_BrightnessUP_When_TaskBarShow.Name = "frame_BrightnessUP_When_TaskBarShow";
            this.frame_BrightnessUP_When_TaskBarShow.Size = new System.Drawing.Size(555, 75);
            this.frame_BrightnessUP_When_TaskBarShow.TabIndex = 22;
            this.frame_BrightnessUP_When_TaskBarShow.TabStop = false;
            // 
            // cbWhen_TaskBarShow
            // 
            this.cbWhen_TaskBarShow.AutoSize = true;
            this.cbWhen_TaskBarShow.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbWhen_TaskBarShow.Location = new System.Drawing.Point(9, 29);
            this.cbWhen_TaskBarShow.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.cbWhen_TaskBarShow.Name = "cbWhen_TaskBarShow";
            this.cbWhen_TaskBarShow.Size = new System.Drawing.Size(509, 23);
            this.cbWhen_TaskBarShow.TabIndex = 22;
            this.cbWhen_TaskBarShow.TabStop = false;
            this.cbWhen_TaskBarShow.Text = "液晶保護実行 かつ タスクバー表示時 - 明るさを１５％ する";
            this.cbWhen_TaskBarShow.UseVisualStyleBackColor = true;
            // 
            // CustomOption_Brightness
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(610, 659);
            this.Controls.Add(this.frame_BrightnessUP_When_TaskBarShow);
            this.Controls.Add(this.frameMySetting_APL_END);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.RecommendBrightness_002);
            this.Controls.Add(this.RecommendBrightness_001);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkAutoBrightnessSet);
            this.Controls.Add(this.frameMySetting_After);
            this.Controls.Add(this.frameMySetting_Before);
            this.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.Name = "CustomOption_Brightness";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ディスプレイの明るさ の 設定";
            this.Load += new System.EventHandler(this.CustomOption_Brightness_Load);
            this.frameMySetting_Before.ResumeLayout(false);
            this.frameMySetting_Before.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CurBrightness_001)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendBrightness_001)).EndInit();
            this.frameMySetting_After.ResumeLayout(false);
            this.frameMySetting_After.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CurBrightness_002)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendBrightness_002)).EndInit();
            this.frameMySetting_APL_END.ResumeLayout(false);
            this.frameMySetting_APL_END.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CurBrightness_003)).EndInit();
            this.frame_BrightnessUP_When_TaskBarShow.ResumeLayout(false);
            this.frame_BrightnessUP_When_TaskBarShow.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox frameMySetting_Before;
        private System.Windows.Forms.RadioButton radioButton1_2;
        private System.Windows.Forms.RadioButton radioButton1_1;
        private System.Windows.Forms.GroupBox frameMySetting_After;
        private System.Windows.Forms.RadioButton radioButton2_2;
        private System.Windows.Forms.RadioButton radioButton2_1;
        private System.Windows.Forms.CheckBox chkAutoBrightnessSet;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.NumericUpDown CurBrightness_001;
        private System.Windows.Forms.NumericUpDown CurBrightness_002;
        private System.Windows.Forms.NumericUpDown RecommendBrightness_001;
        private System.Windows.Forms.NumericUpDown RecommendBrightness_002;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Button btnReset_001;
        private System.Windows.Forms.Button btnReset_002;
        private System.Windows.Forms.GroupBox frameMySetting_APL_END;
        private System.Windows.Forms.Button btnReset_003;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.NumericUpDown CurBrightness_003;
        private System.Windows.Forms.RadioButton radioButton3_2;
        private System.Windows.Forms.RadioButton radioButton3_1;
        private System.Windows.Forms.GroupBox frame_BrightnessUP_When_TaskBarShow;
        private System.Windows.Forms.CheckBox cbWhen_TaskBarShow;
    }
}
