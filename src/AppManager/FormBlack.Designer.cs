namespace AppManager
{
    partial class FormBlack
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
            this.labelSetBrightness = new System.Windows.Forms.Label();
            this.labelOffTimer = new System.Windows.Forms.Label();
            this.timerOffTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // labelSetBrightness
            // 
            this.labelSetBrightness.AutoSize = true;
            this.labelSetBrightness.Font = new System.Drawing.Font("MS UI Gothic", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelSetBrightness.ForeColor = System.Drawing.Color.DimGray;
            this.labelSetBrightness.Location = new System.Drawing.Point(150, 150);
            this.labelSetBrightness.Name = "labelSetBrightness";
            this.labelSetBrightness.Size = new System.Drawing.Size(0, 27);
            this.labelSetBrightness.TabIndex = 0;
            this.labelSetBrightness.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.FormBlack_MouseDoubleClick);
            // 
            // labelOffTimer
            // 
            this.labelOffTimer.AutoSize = true;
            this.labelOffTimer.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelOffTimer.ForeColor = System.Drawing.Color.DimGray;
            this.labelOffTimer.Location = new System.Drawing.Point(12, 12);
            this.labelOffTimer.Name = "labelOffTimer";
            this.labelOffTimer.Size = new System.Drawing.Size(0, 16);
            this.labelOffTimer.TabIndex = 1;
            this.labelOffTimer.Visible = false;
            this.labelOffTimer.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.FormBlack_MouseDoubleClick);
            // 
            // timerOffTimer
            // 
            this.timerOffTimer.Interval = 1000;
            this.timerOffTimer.Tick += new System.EventHandler(this.timerOffTimer_Tick);
            // 
            // FormBlack
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.labelOffTimer);
            this.Controls.Add(this.labelSetBrightness);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FormBlack";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "液晶保護";
            this.Load += new System.EventHandler(this.FormBlack_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormBlack_KeyDown);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.FormBlack_MouseDoubleClick);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labelSetBrightness;
        private System.Windows.Forms.Label labelOffTimer;
        private System.Windows.Forms.Timer timerOffTimer;
    }
}
