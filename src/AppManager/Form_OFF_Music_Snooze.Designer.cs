namespace AppManager
{
	partial class Form_OFF_Music_Snooze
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
			this.btnSnooze = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnSnooze
			// 
			this.btnSnooze.Location = new System.Drawing.Point(12, 12);
			this.btnSnooze.Name = "btnSnooze";
			this.btnSnooze.Size = new System.Drawing.Size(200, 32);
			this.btnSnooze.TabIndex = 0;
			this.btnSnooze.Text = "もう一度（同じ時間）";
			this.btnSnooze.UseVisualStyleBackColor = true;
			this.btnSnooze.Click += new System.EventHandler(this.btnSnooze_Click);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(228, 12);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(100, 32);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "閉じる";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// Form_OFF_Music_Snooze
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(340, 56);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnSnooze);
			this.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Name = "Form_OFF_Music_Snooze";
			this.Text = "オフタイマーで消音しました";
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.Button btnSnooze;
		private System.Windows.Forms.Button btnClose;
	}
}
