namespace AppManager
{
	partial class ClickOption_ListUpdate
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
			this.groupBoxUpdate = new System.Windows.Forms.GroupBox();
			this.rbPosition_Update = new System.Windows.Forms.RadioButton();
			this.rbZorder_Update = new System.Windows.Forms.RadioButton();
			this.rbALL_Update = new System.Windows.Forms.RadioButton();
			this.cbAdvancedSearch = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.groupBoxUpdate.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxUpdate
			// 
			this.groupBoxUpdate.Controls.Add(this.rbPosition_Update);
			this.groupBoxUpdate.Controls.Add(this.rbZorder_Update);
			this.groupBoxUpdate.Controls.Add(this.rbALL_Update);
			this.groupBoxUpdate.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.groupBoxUpdate.ForeColor = System.Drawing.Color.Black;
			this.groupBoxUpdate.Location = new System.Drawing.Point(12, 12);
			this.groupBoxUpdate.Name = "groupBoxUpdate";
			this.groupBoxUpdate.Size = new System.Drawing.Size(440, 130);
			this.groupBoxUpdate.TabIndex = 0;
			this.groupBoxUpdate.TabStop = false;
			this.groupBoxUpdate.Text = "今開いているアプリの情報でリストを更新します";
			// 
			// rbALL_Update
			// 
			this.rbALL_Update.AutoSize = true;
			this.rbALL_Update.Checked = true;
			this.rbALL_Update.Location = new System.Drawing.Point(16, 28);
			this.rbALL_Update.Name = "rbALL_Update";
			this.rbALL_Update.Size = new System.Drawing.Size(300, 20);
			this.rbALL_Update.TabIndex = 0;
			this.rbALL_Update.TabStop = true;
			this.rbALL_Update.Text = "全て（重なり順と位置・サイズ）を更新";
			this.rbALL_Update.UseVisualStyleBackColor = true;
			// 
			// rbZorder_Update
			// 
			this.rbZorder_Update.AutoSize = true;
			this.rbZorder_Update.Location = new System.Drawing.Point(16, 60);
			this.rbZorder_Update.Name = "rbZorder_Update";
			this.rbZorder_Update.Size = new System.Drawing.Size(180, 20);
			this.rbZorder_Update.TabIndex = 1;
			this.rbZorder_Update.Text = "重なり順のみ更新";
			this.rbZorder_Update.UseVisualStyleBackColor = true;
			// 
			// rbPosition_Update
			// 
			this.rbPosition_Update.AutoSize = true;
			this.rbPosition_Update.Location = new System.Drawing.Point(16, 92);
			this.rbPosition_Update.Name = "rbPosition_Update";
			this.rbPosition_Update.Size = new System.Drawing.Size(200, 20);
			this.rbPosition_Update.TabIndex = 2;
			this.rbPosition_Update.Text = "位置とサイズのみ更新";
			this.rbPosition_Update.UseVisualStyleBackColor = true;
			// 
			// cbAdvancedSearch
			// 
			this.cbAdvancedSearch.AutoSize = true;
			this.cbAdvancedSearch.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.cbAdvancedSearch.ForeColor = System.Drawing.Color.Black;
			this.cbAdvancedSearch.Location = new System.Drawing.Point(28, 154);
			this.cbAdvancedSearch.Name = "cbAdvancedSearch";
			this.cbAdvancedSearch.Size = new System.Drawing.Size(240, 20);
			this.cbAdvancedSearch.TabIndex = 1;
			this.cbAdvancedSearch.Text = "より多くのアプリを検出する";
			this.cbAdvancedSearch.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnOK.ForeColor = System.Drawing.Color.Black;
			this.btnOK.Location = new System.Drawing.Point(182, 190);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(130, 40);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "更新する";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnCancel.ForeColor = System.Drawing.Color.Black;
			this.btnCancel.Location = new System.Drawing.Point(322, 190);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(130, 40);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// ClickOption_ListUpdate
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(464, 244);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.cbAdvancedSearch);
			this.Controls.Add(this.groupBoxUpdate);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ClickOption_ListUpdate";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "リスト 更新";
			this.Load += new System.EventHandler(this.ClickOption_ListUpdate_Load);
			this.groupBoxUpdate.ResumeLayout(false);
			this.groupBoxUpdate.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.Windows.Forms.GroupBox groupBoxUpdate;
		private System.Windows.Forms.RadioButton rbALL_Update;
		private System.Windows.Forms.RadioButton rbZorder_Update;
		private System.Windows.Forms.RadioButton rbPosition_Update;
		private System.Windows.Forms.CheckBox cbAdvancedSearch;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
