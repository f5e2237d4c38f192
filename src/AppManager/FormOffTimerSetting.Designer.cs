namespace AppManager
{
	partial class FormOffTimerSetting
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
			this.lblName = new System.Windows.Forms.Label();
			this.chkEnableOffTimer = new System.Windows.Forms.CheckBox();
			this.chkOffTimerTime = new System.Windows.Forms.CheckBox();
			this.chkOffTimerTerm = new System.Windows.Forms.CheckBox();
			this.dateTimePicker_OffTime = new System.Windows.Forms.DateTimePicker();
			this.lblOffTime = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblName.ForeColor = System.Drawing.Color.Black;
			this.lblName.Location = new System.Drawing.Point(16, 16);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(468, 20);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "プロセスネーム";
			// 
			// chkEnableOffTimer
			// 
			this.chkEnableOffTimer.AutoSize = true;
			this.chkEnableOffTimer.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkEnableOffTimer.ForeColor = System.Drawing.Color.Black;
			this.chkEnableOffTimer.Location = new System.Drawing.Point(16, 50);
			this.chkEnableOffTimer.Name = "chkEnableOffTimer";
			this.chkEnableOffTimer.Size = new System.Drawing.Size(200, 20);
			this.chkEnableOffTimer.TabIndex = 1;
			this.chkEnableOffTimer.Text = "オフタイマーを使う";
			this.chkEnableOffTimer.UseVisualStyleBackColor = true;
			// 
			// chkOffTimerTime
			// 
			this.chkOffTimerTime.AutoSize = true;
			this.chkOffTimerTime.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkOffTimerTime.ForeColor = System.Drawing.Color.Black;
			this.chkOffTimerTime.Location = new System.Drawing.Point(40, 82);
			this.chkOffTimerTime.Name = "chkOffTimerTime";
			this.chkOffTimerTime.Size = new System.Drawing.Size(380, 20);
			this.chkOffTimerTime.TabIndex = 2;
			this.chkOffTimerTime.Text = "時刻設定（指定した時刻にアプリを終了）";
			this.chkOffTimerTime.UseVisualStyleBackColor = true;
			this.chkOffTimerTime.Click += new System.EventHandler(this.chkOffTimerTime_Click);
			// 
			// chkOffTimerTerm
			// 
			this.chkOffTimerTerm.AutoSize = true;
			this.chkOffTimerTerm.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkOffTimerTerm.ForeColor = System.Drawing.Color.Black;
			this.chkOffTimerTerm.Location = new System.Drawing.Point(40, 114);
			this.chkOffTimerTerm.Name = "chkOffTimerTerm";
			this.chkOffTimerTerm.Size = new System.Drawing.Size(380, 20);
			this.chkOffTimerTerm.TabIndex = 3;
			this.chkOffTimerTerm.Text = "時間設定（実行してから指定した時間でアプリを終了）";
			this.chkOffTimerTerm.UseVisualStyleBackColor = true;
			this.chkOffTimerTerm.Click += new System.EventHandler(this.chkOffTimerTerm_Click);
			// 
			// lblOffTime
			// 
			this.lblOffTime.AutoSize = true;
			this.lblOffTime.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblOffTime.ForeColor = System.Drawing.Color.Black;
			this.lblOffTime.Location = new System.Drawing.Point(40, 154);
			this.lblOffTime.Name = "lblOffTime";
			this.lblOffTime.Size = new System.Drawing.Size(120, 20);
			this.lblOffTime.TabIndex = 4;
			this.lblOffTime.Text = "時刻／時間（時:分）";
			// 
			// dateTimePicker_OffTime
			// 
			this.dateTimePicker_OffTime.CustomFormat = "HH:mm";
			this.dateTimePicker_OffTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePicker_OffTime.ShowUpDown = true;
			this.dateTimePicker_OffTime.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.dateTimePicker_OffTime.ForeColor = System.Drawing.Color.Black;
			this.dateTimePicker_OffTime.Location = new System.Drawing.Point(240, 150);
			this.dateTimePicker_OffTime.Name = "dateTimePicker_OffTime";
			this.dateTimePicker_OffTime.Size = new System.Drawing.Size(100, 23);
			this.dateTimePicker_OffTime.TabIndex = 5;
			// 
			// btnOK
			// 
			this.btnOK.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnOK.ForeColor = System.Drawing.Color.Black;
			this.btnOK.Location = new System.Drawing.Point(214, 196);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(130, 40);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "設定";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnCancel.ForeColor = System.Drawing.Color.Black;
			this.btnCancel.Location = new System.Drawing.Point(354, 196);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(130, 40);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// FormOffTimerSetting
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(500, 252);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.dateTimePicker_OffTime);
			this.Controls.Add(this.lblOffTime);
			this.Controls.Add(this.chkOffTimerTerm);
			this.Controls.Add(this.chkOffTimerTime);
			this.Controls.Add(this.chkEnableOffTimer);
			this.Controls.Add(this.lblName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormOffTimerSetting";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "オフタイマー設定";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.FormOffTimerSetting_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.CheckBox chkEnableOffTimer;
		private System.Windows.Forms.CheckBox chkOffTimerTime;
		private System.Windows.Forms.CheckBox chkOffTimerTerm;
		private System.Windows.Forms.DateTimePicker dateTimePicker_OffTime;
		private System.Windows.Forms.Label lblOffTime;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
