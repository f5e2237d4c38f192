namespace AppManager
{
    partial class CustomTemp_Brightness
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
            this.labelBrightness = new System.Windows.Forms.Label();
            this.trackBarBrightness = new System.Windows.Forms.TrackBar();
            this.chkLoad_CustomTemp_Brightness_Ctrl_LL = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).BeginInit();
            this.SuspendLayout();
            // 
            // labelBrightness
            // 
            this.labelBrightness.AutoSize = true;
            this.labelBrightness.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelBrightness.Location = new System.Drawing.Point(20, 15);
            this.labelBrightness.Name = "labelBrightness";
            this.labelBrightness.Size = new System.Drawing.Size(160, 21);
            this.labelBrightness.TabIndex = 0;
            this.labelBrightness.Text = " 明るさ： 100 ％ ";
            // 
            // trackBarBrightness
            // 
            this.trackBarBrightness.LargeChange = 10;
            this.trackBarBrightness.Location = new System.Drawing.Point(20, 50);
            this.trackBarBrightness.Maximum = 100;
            this.trackBarBrightness.Minimum = 5;
            this.trackBarBrightness.Name = "trackBarBrightness";
            this.trackBarBrightness.Size = new System.Drawing.Size(420, 45);
            this.trackBarBrightness.TabIndex = 1;
            this.trackBarBrightness.TickFrequency = 5;
            this.trackBarBrightness.Value = 100;
            this.trackBarBrightness.ValueChanged += new System.EventHandler(this.trackBarBrightness_ValueChanged);
            // 
            // chkLoad_CustomTemp_Brightness_Ctrl_LL
            // 
            this.chkLoad_CustomTemp_Brightness_Ctrl_LL.AutoSize = true;
            this.chkLoad_CustomTemp_Brightness_Ctrl_LL.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkLoad_CustomTemp_Brightness_Ctrl_LL.Location = new System.Drawing.Point(24, 110);
            this.chkLoad_CustomTemp_Brightness_Ctrl_LL.Name = "chkLoad_CustomTemp_Brightness_Ctrl_LL";
            this.chkLoad_CustomTemp_Brightness_Ctrl_LL.Size = new System.Drawing.Size(250, 20);
            this.chkLoad_CustomTemp_Brightness_Ctrl_LL.TabIndex = 2;
            this.chkLoad_CustomTemp_Brightness_Ctrl_LL.Text = "Ctrl + L で この画面を開く";
            this.chkLoad_CustomTemp_Brightness_Ctrl_LL.UseVisualStyleBackColor = true;
            this.chkLoad_CustomTemp_Brightness_Ctrl_LL.Click += new System.EventHandler(this.chkLoad_CustomTemp_Brightness_Ctrl_LL_Click);
            // 
            // CustomTemp_Brightness
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 150);
            this.Controls.Add(this.chkLoad_CustomTemp_Brightness_Ctrl_LL);
            this.Controls.Add(this.trackBarBrightness);
            this.Controls.Add(this.labelBrightness);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "CustomTemp_Brightness";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "画面の明るさ設定　【 クイック調整 】";
            this.Load += new System.EventHandler(this.CustomTemp_Brightness_Load);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelBrightness;
        private System.Windows.Forms.TrackBar trackBarBrightness;
        private System.Windows.Forms.CheckBox chkLoad_CustomTemp_Brightness_Ctrl_LL;
    }
}
