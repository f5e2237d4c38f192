namespace AppManager
{
	partial class Form_TimeSynchronization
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
			this.labelClock = new System.Windows.Forms.Label();
			this.chkAlarm = new System.Windows.Forms.CheckBox();
			this.dtpAlarm = new System.Windows.Forms.DateTimePicker();
			this.chkStartUpClock = new System.Windows.Forms.CheckBox();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// labelClock
			// 
			this.labelClock.BackColor = System.Drawing.Color.Black;
			this.labelClock.Font = new System.Drawing.Font("MS UI Gothic", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelClock.ForeColor = System.Drawing.Color.White;
			this.labelClock.Location = new System.Drawing.Point(12, 12);
			this.labelClock.Name = "labelClock";
			this.labelClock.Size = new System.Drawing.Size(296, 64);
			this.labelClock.TabIndex = 0;
			this.labelClock.Text = "00:00:00";
			this.labelClock.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// chkAlarm
			// 
			this.chkAlarm.Location = new System.Drawing.Point(12, 88);
			this.chkAlarm.Name = "chkAlarm";
			this.chkAlarm.Size = new System.Drawing.Size(110, 24);
			this.chkAlarm.TabIndex = 1;
			this.chkAlarm.Text = "アラーム";
			this.chkAlarm.UseVisualStyleBackColor = true;
			// 
			// dtpAlarm
			// 
			this.dtpAlarm.CustomFormat = "HH:mm";
			this.dtpAlarm.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpAlarm.Location = new System.Drawing.Point(128, 86);
			this.dtpAlarm.Name = "dtpAlarm";
			this.dtpAlarm.ShowUpDown = true;
			this.dtpAlarm.Size = new System.Drawing.Size(100, 23);
			this.dtpAlarm.TabIndex = 2;
			// 
			// chkStartUpClock
			// 
			this.chkStartUpClock.Location = new System.Drawing.Point(12, 120);
			this.chkStartUpClock.Name = "chkStartUpClock";
			this.chkStartUpClock.Size = new System.Drawing.Size(296, 24);
			this.chkStartUpClock.TabIndex = 3;
			this.chkStartUpClock.Text = "タスクトレイにしまう時に表示する";
			this.chkStartUpClock.UseVisualStyleBackColor = true;
			this.chkStartUpClock.CheckedChanged += new System.EventHandler(this.chkStartUpClock_CheckedChanged);
			// 
			// timer1
			// 
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// Form_TimeSynchronization
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(320, 156);
			this.Controls.Add(this.chkStartUpClock);
			this.Controls.Add(this.dtpAlarm);
			this.Controls.Add(this.chkAlarm);
			this.Controls.Add(this.labelClock);
			this.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Name = "Form_TimeSynchronization";
			this.Text = "アラーム時計";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_TimeSynchronization_FormClosing);
			this.Load += new System.EventHandler(this.Form_TimeSynchronization_Load);
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.Label labelClock;
		private System.Windows.Forms.CheckBox chkAlarm;
		private System.Windows.Forms.DateTimePicker dtpAlarm;
		private System.Windows.Forms.CheckBox chkStartUpClock;
		private System.Windows.Forms.Timer timer1;
	}
}
