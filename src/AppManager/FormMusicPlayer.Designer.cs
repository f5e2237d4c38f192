namespace AppManager
{
	partial class FormMusicPlayer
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
			this.labelFile = new System.Windows.Forms.Label();
			this.labelTime = new System.Windows.Forms.Label();
			this.openButton = new System.Windows.Forms.Button();
			this.playButton = new System.Windows.Forms.Button();
			this.stopButton = new System.Windows.Forms.Button();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// labelFile
			// 
			this.labelFile.Location = new System.Drawing.Point(12, 12);
			this.labelFile.Name = "labelFile";
			this.labelFile.Size = new System.Drawing.Size(296, 24);
			this.labelFile.TabIndex = 0;
			this.labelFile.Text = "（ファイル未選択）";
			// 
			// labelTime
			// 
			this.labelTime.Location = new System.Drawing.Point(12, 40);
			this.labelTime.Name = "labelTime";
			this.labelTime.Size = new System.Drawing.Size(296, 24);
			this.labelTime.TabIndex = 1;
			this.labelTime.Text = "停止";
			// 
			// openButton
			// 
			this.openButton.Location = new System.Drawing.Point(12, 72);
			this.openButton.Name = "openButton";
			this.openButton.Size = new System.Drawing.Size(92, 32);
			this.openButton.TabIndex = 2;
			this.openButton.Text = "開く";
			this.openButton.UseVisualStyleBackColor = true;
			this.openButton.Click += new System.EventHandler(this.openButton_Click);
			// 
			// playButton
			// 
			this.playButton.Location = new System.Drawing.Point(114, 72);
			this.playButton.Name = "playButton";
			this.playButton.Size = new System.Drawing.Size(92, 32);
			this.playButton.TabIndex = 3;
			this.playButton.Text = "再生";
			this.playButton.UseVisualStyleBackColor = true;
			this.playButton.Click += new System.EventHandler(this.playButton_Click);
			// 
			// stopButton
			// 
			this.stopButton.Location = new System.Drawing.Point(216, 72);
			this.stopButton.Name = "stopButton";
			this.stopButton.Size = new System.Drawing.Size(92, 32);
			this.stopButton.TabIndex = 4;
			this.stopButton.Text = "停止";
			this.stopButton.UseVisualStyleBackColor = true;
			this.stopButton.Click += new System.EventHandler(this.stopButton_Click);
			// 
			// timer1
			// 
			this.timer1.Interval = 500;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// FormMusicPlayer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(320, 116);
			this.Controls.Add(this.stopButton);
			this.Controls.Add(this.playButton);
			this.Controls.Add(this.openButton);
			this.Controls.Add(this.labelTime);
			this.Controls.Add(this.labelFile);
			this.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Name = "FormMusicPlayer";
			this.Text = "ミニプレイヤー";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMusicPlayer_FormClosed);
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.Label labelFile;
		private System.Windows.Forms.Label labelTime;
		private System.Windows.Forms.Button openButton;
		private System.Windows.Forms.Button playButton;
		private System.Windows.Forms.Button stopButton;
		public System.Windows.Forms.Timer timer1;
	}
}
