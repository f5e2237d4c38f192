namespace AppManager
{
    partial class FormMonitorPanel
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
            this.labelMonitor = new System.Windows.Forms.Label();
            this.btnExecFormBlackScreen = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelMonitor
            // 
            this.labelMonitor.AutoSize = true;
            this.labelMonitor.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelMonitor.ForeColor = System.Drawing.Color.White;
            this.labelMonitor.Location = new System.Drawing.Point(8, 8);
            this.labelMonitor.Name = "labelMonitor";
            this.labelMonitor.Size = new System.Drawing.Size(0, 13);
            this.labelMonitor.TabIndex = 0;
            // 
            // btnExecFormBlackScreen
            // 
            this.btnExecFormBlackScreen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExecFormBlackScreen.BackColor = System.Drawing.Color.Black;
            this.btnExecFormBlackScreen.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnExecFormBlackScreen.ForeColor = System.Drawing.Color.White;
            this.btnExecFormBlackScreen.Location = new System.Drawing.Point(8, 44);
            this.btnExecFormBlackScreen.Name = "btnExecFormBlackScreen";
            this.btnExecFormBlackScreen.Size = new System.Drawing.Size(188, 36);
            this.btnExecFormBlackScreen.TabIndex = 1;
            this.btnExecFormBlackScreen.Text = "液晶保護";
            this.btnExecFormBlackScreen.UseVisualStyleBackColor = false;
            this.btnExecFormBlackScreen.Click += new System.EventHandler(this.btnExecFormBlackScreen_Click);
            // 
            // FormMonitorPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.MediumPurple;
            this.ClientSize = new System.Drawing.Size(204, 88);
            this.Controls.Add(this.btnExecFormBlackScreen);
            this.Controls.Add(this.labelMonitor);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMonitorPanel";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "液晶保護パネル";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMonitorPanel_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labelMonitor;
        private System.Windows.Forms.Button btnExecFormBlackScreen;
    }
}
