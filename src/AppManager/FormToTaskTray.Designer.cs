namespace AppManager
{
    partial class FormToTaskTray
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormToTaskTray));
            this.btnToTaskTray = new System.Windows.Forms.Button();
            this.btnFromTaskTray = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnOnOff = new System.Windows.Forms.Button();
            this.btnMovable = new System.Windows.Forms.Button();
            this.btnSetPosition = new System.Windows.Forms.Button();
            this.labelMSG = new System.Windows.Forms.Label();
            this.btnSavePrefData = new System.Windows.Forms.Button();
            this.btnExecFormBlack = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.btnExecAlarm = new System.Windows.Forms.Button();
            this.label_Top = new System.Windows.Forms.Label();
            this.label_Down = new System.Windows.Forms.Label();
            this.label_L = new System.Windows.Forms.Label();
            this.pictureBox_Back = new System.Windows.Forms.PictureBox();
            this.label_R = new System.Windows.Forms.Label();
            this.btnTopMost = new System.Windows.Forms.Button();
            this.btnAppQuit = new System.Windows.Forms.Button();
            this.btnMusic = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Back)).BeginInit();
            this.SuspendLayout();
            // 
            // btnToTaskTray
            // 
            this.btnToTaskTray.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnToTaskTray.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnToTaskTray.ForeColor = System.Drawing.Color.Coral;
            this.btnToTaskTray.Location = new System.Drawing.Point(-1, 522);
            this.btnToTaskTray.Name = "btnToTaskTray";
            this.btnToTaskTray.Size = new System.Drawing.Size(144, 65);
            this.btnToTaskTray.TabIndex = 0;
            this.btnToTaskTray.Text = "タスクトレイ\u3000\u3000にしまう";
            this.btnToTaskTray.UseVisualStyleBackColor = false;
            this.btnToTaskTray.Click += new System.EventHandler(this.btnToTaskTray_Click);
            // 
            // btnFromTaskTray
            // 
            this.btnFromTaskTray.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnFromTaskTray.Font = new System.Drawing.Font("メイリオ", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnFromTaskTray.ForeColor = System.Drawing.Color.Orange;
            this.btnFromTaskTray.Location = new System.Drawing.Point(0, 102);
            this.btnFromTaskTray.Name = "btnFromTaskTray";
            this.btnFromTaskTray.Size = new System.Drawing.Size(144, 65);
            this.btnFromTaskTray.TabIndex = 1;
            this.btnFromTaskTray.Text = "ランチャ";
            this.btnFromTaskTray.UseVisualStyleBackColor = false;
            this.btnFromTaskTray.Click += new System.EventHandler(this.btnFromTaskTray_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnClose.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnClose.ForeColor = System.Drawing.Color.Gold;
            this.btnClose.Location = new System.Drawing.Point(0, 361);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(144, 45);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "オプション";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnOnOff
            // 
            this.btnOnOff.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnOnOff.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnOnOff.ForeColor = System.Drawing.Color.Gold;
            this.btnOnOff.Location = new System.Drawing.Point(0, 593);
            this.btnOnOff.Name = "btnOnOff";
            this.btnOnOff.Size = new System.Drawing.Size(144, 45);
            this.btnOnOff.TabIndex = 3;
            this.btnOnOff.Text = "当機能をON";
            this.btnOnOff.UseVisualStyleBackColor = false;
            this.btnOnOff.Click += new System.EventHandler(this.btnOn_Click);
            // 
            // btnMovable
            // 
            this.btnMovable.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnMovable.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnMovable.ForeColor = System.Drawing.Color.White;
            this.btnMovable.Location = new System.Drawing.Point(-1, 631);
            this.btnMovable.Name = "btnMovable";
            this.btnMovable.Size = new System.Drawing.Size(144, 45);
            this.btnMovable.TabIndex = 4;
            this.btnMovable.Text = "移動";
            this.btnMovable.UseVisualStyleBackColor = false;
            this.btnMovable.Click += new System.EventHandler(this.btnMovable_Click);
            // 
            // btnSetPosition
            // 
            this.btnSetPosition.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnSetPosition.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSetPosition.ForeColor = System.Drawing.Color.Gold;
            this.btnSetPosition.Location = new System.Drawing.Point(0, 601);
            this.btnSetPosition.Name = "btnSetPosition";
            this.btnSetPosition.Size = new System.Drawing.Size(144, 34);
            this.btnSetPosition.TabIndex = 5;
            this.btnSetPosition.Text = "セット";
            this.btnSetPosition.UseVisualStyleBackColor = false;
            this.btnSetPosition.Click += new System.EventHandler(this.btnSetPosition_Click);
            // 
            // labelMSG
            // 
            this.labelMSG.AutoSize = true;
            this.labelMSG.BackColor = System.Drawing.Color.Gray;
            this.labelMSG.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelMSG.ForeColor = System.Drawing.Color.Gold;
            this.labelMSG.Location = new System.Drawing.Point(23, 606);
            this.labelMSG.Name = "labelMSG";
            this.labelMSG.Size = new System.Drawing.Size(25, 23);
            this.labelMSG.TabIndex = 7;
            this.labelMSG.Text = "...";
            // 
            // btnSavePrefData
            // 
            this.btnSavePrefData.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnSavePrefData.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSavePrefData.ForeColor = System.Drawing.Color.Gold;
            this.btnSavePrefData.Location = new System.Drawing.Point(0, 548);
            this.btnSavePrefData.Name = "btnSavePrefData";
            this.btnSavePrefData.Size = new System.Drawing.Size(144, 45);
            this.btnSavePrefData.TabIndex = 8;
            this.btnSavePrefData.Text = "設定保存";
            this.btnSavePrefData.UseVisualStyleBackColor = false;
            this.btnSavePrefData.Click += new System.EventHandler(this.btnSavePrefData_Click);
            // 
            // btnExecFormBlack
            // 
            this.btnExecFormBlack.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnExecFormBlack.Font = new System.Drawing.Font("メイリオ", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnExecFormBlack.ForeColor = System.Drawing.Color.Orange;
            this.btnExecFormBlack.Location = new System.Drawing.Point(0, 298);
            this.btnExecFormBlack.Name = "btnExecFormBlack";
            this.btnExecFormBlack.Size = new System.Drawing.Size(144, 63);
            this.btnExecFormBlack.TabIndex = 9;
            this.btnExecFormBlack.Text = "液晶保護";
            this.btnExecFormBlack.UseVisualStyleBackColor = false;
            this.btnExecFormBlack.Click += new System.EventHandler(this.btnExecFormBlack_Click);
            this.btnExecFormBlack.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnExecFormBlack_MouseClick);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // btnExecAlarm
            // 
            this.btnExecAlarm.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnExecAlarm.Font = new System.Drawing.Font("メイリオ", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnExecAlarm.ForeColor = System.Drawing.Color.Orange;
            this.btnExecAlarm.Location = new System.Drawing.Point(0, 168);
            this.btnExecAlarm.Name = "btnExecAlarm";
            this.btnExecAlarm.Size = new System.Drawing.Size(144, 63);
            this.btnExecAlarm.TabIndex = 10;
            this.btnExecAlarm.Text = "アラーム";
            this.btnExecAlarm.UseVisualStyleBackColor = false;
            this.btnExecAlarm.Click += new System.EventHandler(this.btnExecAlarm_Click);
            // 
            // label_Top
            // 
            this.label_Top.AutoSize = true;
            this.label_Top.BackColor = System.Drawing.Color.Black;
            this.label_Top.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label_Top.Font = new System.Drawing.Font("メイリオ", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_Top.ForeColor = System.Drawing.Color.Red;
            this.label_Top.Location = new System.Drawing.Point(53, 2);
            this.label_Top.Name = "label_Top";
            this.label_Top.Size = new System.Drawing.Size(58, 52);
            this.label_Top.TabIndex = 11;
            this.label_Top.Text = "↑";
            // 
            // label_Down
            // 
            this.label_Down.AutoSize = true;
            this.label_Down.BackColor = System.Drawing.Color.Black;
            this.label_Down.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label_Down.Font = new System.Drawing.Font("メイリオ", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_Down.ForeColor = System.Drawing.Color.Red;
            this.label_Down.Location = new System.Drawing.Point(53, 48);
            this.label_Down.Name = "label_Down";
            this.label_Down.Size = new System.Drawing.Size(58, 52);
            this.label_Down.TabIndex = 12;
            this.label_Down.Text = "↓";
            // 
            // label_L
            // 
            this.label_L.AutoSize = true;
            this.label_L.BackColor = System.Drawing.Color.Black;
            this.label_L.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label_L.Font = new System.Drawing.Font("メイリオ", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_L.ForeColor = System.Drawing.Color.Red;
            this.label_L.Location = new System.Drawing.Point(18, 25);
            this.label_L.Name = "label_L";
            this.label_L.Size = new System.Drawing.Size(58, 52);
            this.label_L.TabIndex = 14;
            this.label_L.Text = "←";
            // 
            // pictureBox_Back
            // 
            this.pictureBox_Back.BackColor = System.Drawing.Color.Black;
            this.pictureBox_Back.Location = new System.Drawing.Point(-1, -2);
            this.pictureBox_Back.Name = "pictureBox_Back";
            this.pictureBox_Back.Size = new System.Drawing.Size(145, 102);
            this.pictureBox_Back.TabIndex = 15;
            this.pictureBox_Back.TabStop = false;
            this.pictureBox_Back.Click += new System.EventHandler(this.pictureBox_Back_Click);
            // 
            // label_R
            // 
            this.label_R.AutoSize = true;
            this.label_R.BackColor = System.Drawing.Color.Black;
            this.label_R.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label_R.Font = new System.Drawing.Font("メイリオ", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_R.ForeColor = System.Drawing.Color.Red;
            this.label_R.Location = new System.Drawing.Point(86, 25);
            this.label_R.Name = "label_R";
            this.label_R.Size = new System.Drawing.Size(58, 52);
            this.label_R.TabIndex = 16;
            this.label_R.Text = "→";
            // 
            // btnTopMost
            // 
            this.btnTopMost.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnTopMost.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnTopMost.ForeColor = System.Drawing.Color.Gold;
            this.btnTopMost.Location = new System.Drawing.Point(1, 451);
            this.btnTopMost.Name = "btnTopMost";
            this.btnTopMost.Size = new System.Drawing.Size(144, 45);
            this.btnTopMost.TabIndex = 17;
            this.btnTopMost.Text = "最前面へ";
            this.btnTopMost.UseVisualStyleBackColor = false;
            this.btnTopMost.Click += new System.EventHandler(this.btnTopMost_Click);
            // 
            // btnAppQuit
            // 
            this.btnAppQuit.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnAppQuit.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnAppQuit.ForeColor = System.Drawing.Color.Gold;
            this.btnAppQuit.Location = new System.Drawing.Point(0, 406);
            this.btnAppQuit.Name = "btnAppQuit";
            this.btnAppQuit.Size = new System.Drawing.Size(144, 45);
            this.btnAppQuit.TabIndex = 18;
            this.btnAppQuit.Text = "アプリ 終了";
            this.btnAppQuit.UseVisualStyleBackColor = false;
            this.btnAppQuit.Click += new System.EventHandler(this.btnAppQuit_Click);
            // 
            // btnMusic
            // 
            this.btnMusic.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnMusic.Font = new System.Drawing.Font("メイリオ", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnMusic.ForeColor = System.Drawing.Color.Orange;
            this.btnMusic.Location = new System.Drawing.Point(0, 233);
            this.btnMusic.Name = "btnMusic";
            this.btnMusic.Size = new System.Drawing.Size(144, 63);
            this.btnMusic.TabIndex = 19;
            this.btnMusic.Text = "ミュージック";
            this.btnMusic.UseVisualStyleBackColor = false;
            this.btnMusic.Click += new System.EventHandler(this.btnMusic_Click);
            // 
            // FormToTaskTray
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(146, 497);
            this.Controls.Add(this.btnMusic);
            this.Controls.Add(this.btnAppQuit);
            this.Controls.Add(this.btnTopMost);
            this.Controls.Add(this.btnExecAlarm);
            this.Controls.Add(this.btnExecFormBlack);
            this.Controls.Add(this.btnSavePrefData);
            this.Controls.Add(this.btnOnOff);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnMovable);
            this.Controls.Add(this.btnSetPosition);
            this.Controls.Add(this.labelMSG);
            this.Controls.Add(this.label_R);
            this.Controls.Add(this.label_Down);
            this.Controls.Add(this.label_Top);
            this.Controls.Add(this.label_L);
            this.Controls.Add(this.pictureBox_Back);
            this.Controls.Add(this.btnFromTaskTray);
            this.Controls.Add(this.btnToTaskTray);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormToTaskTray";
            this.Activated += new System.EventHandler(this.FormToTaskTray_Activated);
            this.Load += new System.EventHandler(this.FormToTaskTray_Load);
            this.MouseEnter += new System.EventHandler(this.FormToTaskTray_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.FormToTaskTray_MouseLeave);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Back)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnToTaskTray;
        private System.Windows.Forms.Button btnFromTaskTray;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnOnOff;
        public System.Windows.Forms.Button btnMovable;
        public System.Windows.Forms.Button btnSetPosition;
        private System.Windows.Forms.Label labelMSG;
        public System.Windows.Forms.Button btnSavePrefData;
        public System.Windows.Forms.Button btnExecFormBlack;
        private System.Windows.Forms.Timer timer1;
        public System.Windows.Forms.Button btnExecAlarm;
        private System.Windows.Forms.Label label_Top;
        private System.Windows.Forms.Label label_Down;
        private System.Windows.Forms.Label label_L;
        private System.Windows.Forms.PictureBox pictureBox_Back;
        private System.Windows.Forms.Label label_R;
        public System.Windows.Forms.Button btnTopMost;
        private System.Windows.Forms.Button btnAppQuit;
        public System.Windows.Forms.Button btnMusic;
    }
}
