namespace AppManager
{
    partial class FormBlackScreen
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
            this.labelNotice = new System.Windows.Forms.Label();
            this.labelClock = new System.Windows.Forms.Label();
            this.timerClock = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // labelNotice
            // 
            this.labelNotice.AutoSize = true;
            this.labelNotice.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelNotice.ForeColor = System.Drawing.Color.DimGray;
            this.labelNotice.Location = new System.Drawing.Point(12, 12);
            this.labelNotice.Name = "labelNotice";
            this.labelNotice.Size = new System.Drawing.Size(300, 32);
            this.labelNotice.TabIndex = 0;
            this.labelNotice.Text = "液晶保護中\r\n（左ダブルクリックか Esc キーで解除）";
            this.labelNotice.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.FormBlackScreen_MouseDoubleClick);
            // 
            // labelClock
            // 
            this.labelClock.AutoSize = true;
            this.labelClock.Font = new System.Drawing.Font("MS UI Gothic", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelClock.ForeColor = System.Drawing.Color.DimGray;
            this.labelClock.Location = new System.Drawing.Point(12, 52);
            this.labelClock.Name = "labelClock";
            this.labelClock.Size = new System.Drawing.Size(90, 33);
            this.labelClock.TabIndex = 1;
            this.labelClock.Text = "00:00";
            this.labelClock.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.FormBlackScreen_MouseDoubleClick);
            // 
            // timerClock
            // 
            this.timerClock.Interval = 1000;
            this.timerClock.Tick += new System.EventHandler(this.timerClock_Tick);
            // 
            // FormBlackScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.labelClock);
            this.Controls.Add(this.labelNotice);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FormBlackScreen";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "液晶保護（外部モニター）";
            this.TopMost = true;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormBlackScreen_KeyDown);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.FormBlackScreen_MouseDoubleClick);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labelNotice;
        private System.Windows.Forms.Label labelClock;
        private System.Windows.Forms.Timer timerClock;
    }
}
