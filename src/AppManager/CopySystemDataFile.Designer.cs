namespace AppManager
{
	partial class CopySystemDataFile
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
			this.groupBoxFrom = new System.Windows.Forms.GroupBox();
			this.groupBoxTo = new System.Windows.Forms.GroupBox();
			this.rbFrom1 = new System.Windows.Forms.RadioButton();
			this.rbFrom2 = new System.Windows.Forms.RadioButton();
			this.rbFrom3 = new System.Windows.Forms.RadioButton();
			this.rbTo1 = new System.Windows.Forms.RadioButton();
			this.rbTo2 = new System.Windows.Forms.RadioButton();
			this.rbTo3 = new System.Windows.Forms.RadioButton();
			this.btnCopy = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.groupBoxFrom.SuspendLayout();
			this.groupBoxTo.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxFrom
			// 
			this.groupBoxFrom.Controls.Add(this.rbFrom3);
			this.groupBoxFrom.Controls.Add(this.rbFrom2);
			this.groupBoxFrom.Controls.Add(this.rbFrom1);
			this.groupBoxFrom.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.groupBoxFrom.ForeColor = System.Drawing.Color.Black;
			this.groupBoxFrom.Location = new System.Drawing.Point(12, 12);
			this.groupBoxFrom.Name = "groupBoxFrom";
			this.groupBoxFrom.Size = new System.Drawing.Size(240, 130);
			this.groupBoxFrom.TabIndex = 0;
			this.groupBoxFrom.TabStop = false;
			this.groupBoxFrom.Text = "コピー元";
			// 
			// rbFrom1
			// 
			this.rbFrom1.Location = new System.Drawing.Point(16, 28);
			this.rbFrom1.Name = "rbFrom1";
			this.rbFrom1.Size = new System.Drawing.Size(210, 22);
			this.rbFrom1.TabIndex = 0;
			this.rbFrom1.Tag = "1";
			this.rbFrom1.Text = "【１】";
			this.rbFrom1.UseVisualStyleBackColor = true;
			// 
			// rbFrom2
			// 
			this.rbFrom2.Location = new System.Drawing.Point(16, 60);
			this.rbFrom2.Name = "rbFrom2";
			this.rbFrom2.Size = new System.Drawing.Size(210, 22);
			this.rbFrom2.TabIndex = 1;
			this.rbFrom2.Tag = "2";
			this.rbFrom2.Text = "【２】";
			this.rbFrom2.UseVisualStyleBackColor = true;
			// 
			// rbFrom3
			// 
			this.rbFrom3.Location = new System.Drawing.Point(16, 92);
			this.rbFrom3.Name = "rbFrom3";
			this.rbFrom3.Size = new System.Drawing.Size(210, 22);
			this.rbFrom3.TabIndex = 2;
			this.rbFrom3.Tag = "3";
			this.rbFrom3.Text = "【３】";
			this.rbFrom3.UseVisualStyleBackColor = true;
			// 
			// groupBoxTo
			// 
			this.groupBoxTo.Controls.Add(this.rbTo3);
			this.groupBoxTo.Controls.Add(this.rbTo2);
			this.groupBoxTo.Controls.Add(this.rbTo1);
			this.groupBoxTo.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.groupBoxTo.ForeColor = System.Drawing.Color.Black;
			this.groupBoxTo.Location = new System.Drawing.Point(262, 12);
			this.groupBoxTo.Name = "groupBoxTo";
			this.groupBoxTo.Size = new System.Drawing.Size(240, 130);
			this.groupBoxTo.TabIndex = 1;
			this.groupBoxTo.TabStop = false;
			this.groupBoxTo.Text = "コピー先";
			// 
			// rbTo1
			// 
			this.rbTo1.Location = new System.Drawing.Point(16, 28);
			this.rbTo1.Name = "rbTo1";
			this.rbTo1.Size = new System.Drawing.Size(210, 22);
			this.rbTo1.TabIndex = 0;
			this.rbTo1.Tag = "1";
			this.rbTo1.Text = "【１】";
			this.rbTo1.UseVisualStyleBackColor = true;
			// 
			// rbTo2
			// 
			this.rbTo2.Location = new System.Drawing.Point(16, 60);
			this.rbTo2.Name = "rbTo2";
			this.rbTo2.Size = new System.Drawing.Size(210, 22);
			this.rbTo2.TabIndex = 1;
			this.rbTo2.Tag = "2";
			this.rbTo2.Text = "【２】";
			this.rbTo2.UseVisualStyleBackColor = true;
			// 
			// rbTo3
			// 
			this.rbTo3.Location = new System.Drawing.Point(16, 92);
			this.rbTo3.Name = "rbTo3";
			this.rbTo3.Size = new System.Drawing.Size(210, 22);
			this.rbTo3.TabIndex = 2;
			this.rbTo3.Tag = "3";
			this.rbTo3.Text = "【３】";
			this.rbTo3.UseVisualStyleBackColor = true;
			// 
			// btnCopy
			// 
			this.btnCopy.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnCopy.ForeColor = System.Drawing.Color.Black;
			this.btnCopy.Location = new System.Drawing.Point(232, 156);
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.Size = new System.Drawing.Size(130, 40);
			this.btnCopy.TabIndex = 2;
			this.btnCopy.Text = "コピー";
			this.btnCopy.UseVisualStyleBackColor = true;
			this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnClose.ForeColor = System.Drawing.Color.Black;
			this.btnClose.Location = new System.Drawing.Point(372, 156);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(130, 40);
			this.btnClose.TabIndex = 3;
			this.btnClose.Text = "閉じる";
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// CopySystemDataFile
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(514, 210);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnCopy);
			this.Controls.Add(this.groupBoxTo);
			this.Controls.Add(this.groupBoxFrom);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CopySystemDataFile";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "設定ファイルのコピー";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.CopySystemDataFile_Load);
			this.groupBoxFrom.ResumeLayout(false);
			this.groupBoxTo.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.GroupBox groupBoxFrom;
		private System.Windows.Forms.GroupBox groupBoxTo;
		private System.Windows.Forms.RadioButton rbFrom1;
		private System.Windows.Forms.RadioButton rbFrom2;
		private System.Windows.Forms.RadioButton rbFrom3;
		private System.Windows.Forms.RadioButton rbTo1;
		private System.Windows.Forms.RadioButton rbTo2;
		private System.Windows.Forms.RadioButton rbTo3;
		private System.Windows.Forms.Button btnCopy;
		private System.Windows.Forms.Button btnClose;
	}
}
