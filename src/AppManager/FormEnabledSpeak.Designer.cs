namespace AppManager
{
	partial class FormEnabledSpeak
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
			this.chkShort_FormMainEnabledSpeak = new System.Windows.Forms.CheckBox();
			this.chkLong_FormMainEnabledSpeak = new System.Windows.Forms.CheckBox();
			this.chkLong_FormBlackEnabledSpeak = new System.Windows.Forms.CheckBox();
			this.chkLong_ON_OFF_MusicEnabledSpeak = new System.Windows.Forms.CheckBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// chkShort_FormMainEnabledSpeak
			// 
			this.chkShort_FormMainEnabledSpeak.AutoSize = true;
			this.chkShort_FormMainEnabledSpeak.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkShort_FormMainEnabledSpeak.ForeColor = System.Drawing.Color.Black;
			this.chkShort_FormMainEnabledSpeak.Location = new System.Drawing.Point(12, 12);
			this.chkShort_FormMainEnabledSpeak.Name = "chkShort_FormMainEnabledSpeak";
			this.chkShort_FormMainEnabledSpeak.Size = new System.Drawing.Size(330, 20);
			this.chkShort_FormMainEnabledSpeak.TabIndex = 0;
			this.chkShort_FormMainEnabledSpeak.Text = "メイン画面：操作の確認（短い音声ガイド）";
			this.chkShort_FormMainEnabledSpeak.UseVisualStyleBackColor = true;
			this.chkShort_FormMainEnabledSpeak.CheckedChanged += new System.EventHandler(this.chkShort_FormMainEnabledSpeak_CheckedChanged);
			// 
			// chkLong_FormMainEnabledSpeak
			// 
			this.chkLong_FormMainEnabledSpeak.AutoSize = true;
			this.chkLong_FormMainEnabledSpeak.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkLong_FormMainEnabledSpeak.ForeColor = System.Drawing.Color.Black;
			this.chkLong_FormMainEnabledSpeak.Location = new System.Drawing.Point(12, 42);
			this.chkLong_FormMainEnabledSpeak.Name = "chkLong_FormMainEnabledSpeak";
			this.chkLong_FormMainEnabledSpeak.Size = new System.Drawing.Size(330, 20);
			this.chkLong_FormMainEnabledSpeak.TabIndex = 1;
			this.chkLong_FormMainEnabledSpeak.Text = "メイン画面：使い方・注意（長い音声ガイド）";
			this.chkLong_FormMainEnabledSpeak.UseVisualStyleBackColor = true;
			this.chkLong_FormMainEnabledSpeak.CheckedChanged += new System.EventHandler(this.chkLong_FormMainEnabledSpeak_CheckedChanged);
			// 
			// chkLong_FormBlackEnabledSpeak
			// 
			this.chkLong_FormBlackEnabledSpeak.AutoSize = true;
			this.chkLong_FormBlackEnabledSpeak.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkLong_FormBlackEnabledSpeak.ForeColor = System.Drawing.Color.Black;
			this.chkLong_FormBlackEnabledSpeak.Location = new System.Drawing.Point(12, 72);
			this.chkLong_FormBlackEnabledSpeak.Name = "chkLong_FormBlackEnabledSpeak";
			this.chkLong_FormBlackEnabledSpeak.Size = new System.Drawing.Size(330, 20);
			this.chkLong_FormBlackEnabledSpeak.TabIndex = 2;
			this.chkLong_FormBlackEnabledSpeak.Text = "液晶保護（黒い画面）：解除のしかた（長い音声ガイド）";
			this.chkLong_FormBlackEnabledSpeak.UseVisualStyleBackColor = true;
			this.chkLong_FormBlackEnabledSpeak.CheckedChanged += new System.EventHandler(this.chkLong_FormBlackEnabledSpeak_CheckedChanged);
			// 
			// chkLong_ON_OFF_MusicEnabledSpeak
			// 
			this.chkLong_ON_OFF_MusicEnabledSpeak.AutoSize = true;
			this.chkLong_ON_OFF_MusicEnabledSpeak.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkLong_ON_OFF_MusicEnabledSpeak.ForeColor = System.Drawing.Color.Black;
			this.chkLong_ON_OFF_MusicEnabledSpeak.Location = new System.Drawing.Point(12, 102);
			this.chkLong_ON_OFF_MusicEnabledSpeak.Name = "chkLong_ON_OFF_MusicEnabledSpeak";
			this.chkLong_ON_OFF_MusicEnabledSpeak.Size = new System.Drawing.Size(330, 20);
			this.chkLong_ON_OFF_MusicEnabledSpeak.TabIndex = 3;
			this.chkLong_ON_OFF_MusicEnabledSpeak.Text = "オプション：機能の説明（長い音声ガイド）";
			this.chkLong_ON_OFF_MusicEnabledSpeak.UseVisualStyleBackColor = true;
			this.chkLong_ON_OFF_MusicEnabledSpeak.CheckedChanged += new System.EventHandler(this.chkLong_ON_OFF_MusicEnabledSpeak_CheckedChanged);
			// 
			// btnClose
			// 
			this.btnClose.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnClose.ForeColor = System.Drawing.Color.Black;
			this.btnClose.Location = new System.Drawing.Point(262, 134);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(100, 30);
			this.btnClose.TabIndex = 4;
			this.btnClose.TabStop = false;
			this.btnClose.Text = "閉じる";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// FormEnabledSpeak
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(374, 176);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.chkLong_ON_OFF_MusicEnabledSpeak);
			this.Controls.Add(this.chkLong_FormBlackEnabledSpeak);
			this.Controls.Add(this.chkLong_FormMainEnabledSpeak);
			this.Controls.Add(this.chkShort_FormMainEnabledSpeak);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormEnabledSpeak";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "音声ガイドを設定";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.Windows.Forms.CheckBox chkShort_FormMainEnabledSpeak;
		private System.Windows.Forms.CheckBox chkLong_FormMainEnabledSpeak;
		private System.Windows.Forms.CheckBox chkLong_FormBlackEnabledSpeak;
		private System.Windows.Forms.CheckBox chkLong_ON_OFF_MusicEnabledSpeak;
		private System.Windows.Forms.Button btnClose;
	}
}
