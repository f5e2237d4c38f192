namespace AppManager
{
	partial class Form_ON_OFF_Music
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
			this.labelRemain = new System.Windows.Forms.Label();
			this.cmbOffTimer = new System.Windows.Forms.ComboBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnMute = new System.Windows.Forms.Button();
			this.btnUnmute = new System.Windows.Forms.Button();
			this.chkVolumeLimiter = new System.Windows.Forms.CheckBox();
			this.numVolumeLimit = new System.Windows.Forms.NumericUpDown();
			this.labelDevices = new System.Windows.Forms.Label();
			this.btnPlayer = new System.Windows.Forms.Button();
			this.menuOffTimer = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.offTimer = new System.Windows.Forms.Timer(this.components);
			this.limiterTimer = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.numVolumeLimit)).BeginInit();
			this.SuspendLayout();
			// 
			// labelRemain
			// 
			this.labelRemain.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelRemain.Location = new System.Drawing.Point(12, 12);
			this.labelRemain.Name = "labelRemain";
			this.labelRemain.Size = new System.Drawing.Size(336, 30);
			this.labelRemain.TabIndex = 0;
			this.labelRemain.Text = "オフタイマー：分（または 分:秒）を選んで OK";
			this.labelRemain.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbOffTimer
			// 
			this.cmbOffTimer.Location = new System.Drawing.Point(12, 50);
			this.cmbOffTimer.Name = "cmbOffTimer";
			this.cmbOffTimer.Size = new System.Drawing.Size(150, 24);
			this.cmbOffTimer.TabIndex = 1;
			this.cmbOffTimer.Text = "30分";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(170, 48);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 28);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Enabled = false;
			this.btnCancel.Location = new System.Drawing.Point(258, 48);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(90, 28);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "取消";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnMute
			// 
			this.btnMute.Location = new System.Drawing.Point(12, 90);
			this.btnMute.Name = "btnMute";
			this.btnMute.Size = new System.Drawing.Size(160, 32);
			this.btnMute.TabIndex = 4;
			this.btnMute.Text = "ミュート";
			this.btnMute.UseVisualStyleBackColor = true;
			this.btnMute.Click += new System.EventHandler(this.btnMute_Click);
			// 
			// btnUnmute
			// 
			this.btnUnmute.Location = new System.Drawing.Point(188, 90);
			this.btnUnmute.Name = "btnUnmute";
			this.btnUnmute.Size = new System.Drawing.Size(160, 32);
			this.btnUnmute.TabIndex = 5;
			this.btnUnmute.Text = "ミュート解除";
			this.btnUnmute.UseVisualStyleBackColor = true;
			this.btnUnmute.Click += new System.EventHandler(this.btnUnmute_Click);
			// 
			// chkVolumeLimiter
			// 
			this.chkVolumeLimiter.Location = new System.Drawing.Point(12, 136);
			this.chkVolumeLimiter.Name = "chkVolumeLimiter";
			this.chkVolumeLimiter.Size = new System.Drawing.Size(200, 24);
			this.chkVolumeLimiter.TabIndex = 6;
			this.chkVolumeLimiter.Text = "音量リミッター（％）";
			this.chkVolumeLimiter.UseVisualStyleBackColor = true;
			this.chkVolumeLimiter.CheckedChanged += new System.EventHandler(this.chkVolumeLimiter_CheckedChanged);
			// 
			// numVolumeLimit
			// 
			this.numVolumeLimit.Location = new System.Drawing.Point(228, 134);
			this.numVolumeLimit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numVolumeLimit.Name = "numVolumeLimit";
			this.numVolumeLimit.Size = new System.Drawing.Size(80, 23);
			this.numVolumeLimit.TabIndex = 7;
			this.numVolumeLimit.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
			// 
			// labelDevices
			// 
			this.labelDevices.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelDevices.Location = new System.Drawing.Point(12, 172);
			this.labelDevices.Name = "labelDevices";
			this.labelDevices.Size = new System.Drawing.Size(336, 100);
			this.labelDevices.TabIndex = 8;
			// 
			// btnPlayer
			// 
			this.btnPlayer.Location = new System.Drawing.Point(12, 284);
			this.btnPlayer.Name = "btnPlayer";
			this.btnPlayer.Size = new System.Drawing.Size(336, 32);
			this.btnPlayer.TabIndex = 9;
			this.btnPlayer.Text = "ミニプレイヤー";
			this.btnPlayer.UseVisualStyleBackColor = true;
			this.btnPlayer.Click += new System.EventHandler(this.btnPlayer_Click);
			// 
			// menuOffTimer
			// 
			this.menuOffTimer.Name = "menuOffTimer";
			this.menuOffTimer.Size = new System.Drawing.Size(61, 4);
			// 
			// offTimer
			// 
			this.offTimer.Interval = 1000;
			this.offTimer.Tick += new System.EventHandler(this.offTimer_Tick);
			// 
			// limiterTimer
			// 
			this.limiterTimer.Interval = 1000;
			this.limiterTimer.Tick += new System.EventHandler(this.limiterTimer_Tick);
			// 
			// Form_ON_OFF_Music
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(360, 328);
			this.Controls.Add(this.btnPlayer);
			this.Controls.Add(this.labelDevices);
			this.Controls.Add(this.numVolumeLimit);
			this.Controls.Add(this.chkVolumeLimiter);
			this.Controls.Add(this.btnUnmute);
			this.Controls.Add(this.btnMute);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.cmbOffTimer);
			this.Controls.Add(this.labelRemain);
			this.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Name = "Form_ON_OFF_Music";
			this.Text = "ミュージック";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_ON_OFF_Music_FormClosed);
			this.Load += new System.EventHandler(this.Form_ON_OFF_Music_Load);
			((System.ComponentModel.ISupportInitialize)(this.numVolumeLimit)).EndInit();
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.Label labelRemain;
		private System.Windows.Forms.ComboBox cmbOffTimer;
		public System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnMute;
		private System.Windows.Forms.Button btnUnmute;
		private System.Windows.Forms.CheckBox chkVolumeLimiter;
		private System.Windows.Forms.NumericUpDown numVolumeLimit;
		private System.Windows.Forms.Label labelDevices;
		private System.Windows.Forms.Button btnPlayer;
		private System.Windows.Forms.ContextMenuStrip menuOffTimer;
		private System.Windows.Forms.Timer offTimer;
		private System.Windows.Forms.Timer limiterTimer;
	}
}
