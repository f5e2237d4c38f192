namespace AppManager
{
	partial class CustomDialogBox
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
			this.pictureBox_ICON = new System.Windows.Forms.PictureBox();
			this.lblMessage = new System.Windows.Forms.Label();
			this.btnYes = new System.Windows.Forms.Button();
			this.btnNo = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_ICON)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox_ICON
			// 
			this.pictureBox_ICON.Location = new System.Drawing.Point(20, 20);
			this.pictureBox_ICON.Name = "pictureBox_ICON";
			this.pictureBox_ICON.Size = new System.Drawing.Size(32, 32);
			this.pictureBox_ICON.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox_ICON.TabIndex = 0;
			this.pictureBox_ICON.TabStop = false;
			// 
			// lblMessage
			// 
			this.lblMessage.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblMessage.ForeColor = System.Drawing.Color.Black;
			this.lblMessage.Location = new System.Drawing.Point(68, 20);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(520, 200);
			this.lblMessage.TabIndex = 1;
			this.lblMessage.Text = "メッセージ";
			// 
			// btnYes
			// 
			this.btnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.btnYes.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnYes.ForeColor = System.Drawing.Color.Black;
			this.btnYes.Location = new System.Drawing.Point(318, 232);
			this.btnYes.Name = "btnYes";
			this.btnYes.Size = new System.Drawing.Size(130, 40);
			this.btnYes.TabIndex = 2;
			this.btnYes.Text = "はい";
			this.btnYes.UseVisualStyleBackColor = true;
			// 
			// btnNo
			// 
			this.btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
			this.btnNo.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnNo.ForeColor = System.Drawing.Color.Black;
			this.btnNo.Location = new System.Drawing.Point(458, 232);
			this.btnNo.Name = "btnNo";
			this.btnNo.Size = new System.Drawing.Size(130, 40);
			this.btnNo.TabIndex = 3;
			this.btnNo.Text = "いいえ";
			this.btnNo.UseVisualStyleBackColor = true;
			// 
			// CustomDialogBox
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(608, 290);
			this.Controls.Add(this.btnNo);
			this.Controls.Add(this.btnYes);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.pictureBox_ICON);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CustomDialogBox";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "確認";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_ICON)).EndInit();
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.PictureBox pictureBox_ICON;
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.Button btnYes;
		private System.Windows.Forms.Button btnNo;
	}
}
