namespace AppManager
{
	partial class ClickOption_QuickExec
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
			this.chkALL = new System.Windows.Forms.CheckBox();
			this.chkBootUp = new System.Windows.Forms.CheckBox();
			this.chkOffTimer = new System.Windows.Forms.CheckBox();
			this.chkExecFormBlack = new System.Windows.Forms.CheckBox();
			this.chkSavePref = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// chkALL
			// 
			this.chkALL.AutoSize = true;
			this.chkALL.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkALL.ForeColor = System.Drawing.Color.Black;
			this.chkALL.Location = new System.Drawing.Point(16, 20);
			this.chkALL.Name = "chkALL";
			this.chkALL.Size = new System.Drawing.Size(300, 20);
			this.chkALL.TabIndex = 0;
			this.chkALL.Text = "全て実行（アプリの起動と復元 → オフタイマー → 液晶保護）";
			this.chkALL.UseVisualStyleBackColor = true;
			this.chkALL.Click += new System.EventHandler(this.chkALL_Click);
			// 
			// chkBootUp
			// 
			this.chkBootUp.AutoSize = true;
			this.chkBootUp.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkBootUp.ForeColor = System.Drawing.Color.Black;
			this.chkBootUp.Location = new System.Drawing.Point(40, 52);
			this.chkBootUp.Name = "chkBootUp";
			this.chkBootUp.Size = new System.Drawing.Size(300, 20);
			this.chkBootUp.TabIndex = 1;
			this.chkBootUp.Text = "リスト内のアプリの起動と復元";
			this.chkBootUp.UseVisualStyleBackColor = true;
			this.chkBootUp.CheckedChanged += new System.EventHandler(this.chkItem_CheckedChanged);
			// 
			// chkOffTimer
			// 
			this.chkOffTimer.AutoSize = true;
			this.chkOffTimer.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkOffTimer.ForeColor = System.Drawing.Color.Black;
			this.chkOffTimer.Location = new System.Drawing.Point(40, 84);
			this.chkOffTimer.Name = "chkOffTimer";
			this.chkOffTimer.Size = new System.Drawing.Size(300, 20);
			this.chkOffTimer.TabIndex = 2;
			this.chkOffTimer.Text = "オフタイマー実行";
			this.chkOffTimer.UseVisualStyleBackColor = true;
			this.chkOffTimer.CheckedChanged += new System.EventHandler(this.chkItem_CheckedChanged);
			// 
			// chkExecFormBlack
			// 
			this.chkExecFormBlack.AutoSize = true;
			this.chkExecFormBlack.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkExecFormBlack.ForeColor = System.Drawing.Color.Black;
			this.chkExecFormBlack.Location = new System.Drawing.Point(40, 116);
			this.chkExecFormBlack.Name = "chkExecFormBlack";
			this.chkExecFormBlack.Size = new System.Drawing.Size(300, 20);
			this.chkExecFormBlack.TabIndex = 3;
			this.chkExecFormBlack.Text = "液晶保護実行（黒い画面）";
			this.chkExecFormBlack.UseVisualStyleBackColor = true;
			this.chkExecFormBlack.CheckedChanged += new System.EventHandler(this.chkItem_CheckedChanged);
			// 
			// chkSavePref
			// 
			this.chkSavePref.AutoSize = true;
			this.chkSavePref.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkSavePref.ForeColor = System.Drawing.Color.Black;
			this.chkSavePref.Location = new System.Drawing.Point(16, 160);
			this.chkSavePref.Name = "chkSavePref";
			this.chkSavePref.Size = new System.Drawing.Size(300, 20);
			this.chkSavePref.TabIndex = 4;
			this.chkSavePref.Text = "この選択を次回も使う";
			this.chkSavePref.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnOK.ForeColor = System.Drawing.Color.Black;
			this.btnOK.Location = new System.Drawing.Point(222, 196);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(130, 40);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "実行";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnCancel.ForeColor = System.Drawing.Color.Black;
			this.btnCancel.Location = new System.Drawing.Point(362, 196);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(130, 40);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// ClickOption_QuickExec
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(508, 252);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.chkSavePref);
			this.Controls.Add(this.chkExecFormBlack);
			this.Controls.Add(this.chkOffTimer);
			this.Controls.Add(this.chkBootUp);
			this.Controls.Add(this.chkALL);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ClickOption_QuickExec";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ワンタッチ実行";
			this.Load += new System.EventHandler(this.ClickOption_QuickExec_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.Windows.Forms.CheckBox chkALL;
		private System.Windows.Forms.CheckBox chkBootUp;
		private System.Windows.Forms.CheckBox chkOffTimer;
		private System.Windows.Forms.CheckBox chkExecFormBlack;
		private System.Windows.Forms.CheckBox chkSavePref;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
