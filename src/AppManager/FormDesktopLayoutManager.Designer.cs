namespace AppLauncher_003
{
    partial class FormDesktopLayoutManager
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
            this.labelTarget = new System.Windows.Forms.Label();
            this.listViewLayouts = new System.Windows.Forms.ListView();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnTarget = new System.Windows.Forms.ColumnHeader();
            this.columnSavedAt = new System.Windows.Forms.ColumnHeader();
            this.columnLastUsedAt = new System.Windows.Forms.ColumnHeader();
            this.columnIconCount = new System.Windows.Forms.ColumnHeader();
            this.labelName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnSaveAll = new System.Windows.Forms.Button();
            this.btnRestore = new System.Windows.Forms.Button();
            this.btnRename = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.labelStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelTarget
            // 
            this.labelTarget.AutoSize = true;
            this.labelTarget.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelTarget.Location = new System.Drawing.Point(12, 12);
            this.labelTarget.Name = "labelTarget";
            this.labelTarget.Size = new System.Drawing.Size(48, 16);
            this.labelTarget.TabIndex = 0;
            this.labelTarget.Text = "対象：";
            // 
            // listViewLayouts
            // 
            this.listViewLayouts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnName,
            this.columnTarget,
            this.columnSavedAt,
            this.columnLastUsedAt,
            this.columnIconCount});
            this.listViewLayouts.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.listViewLayouts.FullRowSelect = true;
            this.listViewLayouts.HideSelection = false;
            this.listViewLayouts.Location = new System.Drawing.Point(12, 40);
            this.listViewLayouts.MultiSelect = false;
            this.listViewLayouts.Name = "listViewLayouts";
            this.listViewLayouts.Size = new System.Drawing.Size(820, 284);
            this.listViewLayouts.TabIndex = 0;
            this.listViewLayouts.UseCompatibleStateImageBehavior = false;
            this.listViewLayouts.View = System.Windows.Forms.View.Details;
            this.listViewLayouts.SelectedIndexChanged += new System.EventHandler(this.listViewLayouts_SelectedIndexChanged);
            // 
            // columnName
            // 
            this.columnName.Text = "名前";
            this.columnName.Width = 180;
            // 
            // columnTarget
            // 
            this.columnTarget.Text = "対象";
            this.columnTarget.Width = 190;
            // 
            // columnSavedAt
            // 
            this.columnSavedAt.Text = "保存日時";
            this.columnSavedAt.Width = 170;
            // 
            // columnLastUsedAt
            // 
            this.columnLastUsedAt.Text = "最終使用";
            this.columnLastUsedAt.Width = 170;
            // 
            // columnIconCount
            // 
            this.columnIconCount.Text = "アイコン数";
            this.columnIconCount.Width = 90;
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelName.Location = new System.Drawing.Point(12, 344);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(40, 16);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "名前";
            // 
            // txtName
            // 
            this.txtName.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtName.Location = new System.Drawing.Point(64, 340);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(482, 23);
            this.txtName.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSave.ForeColor = System.Drawing.Color.Black;
            this.btnSave.Location = new System.Drawing.Point(12, 382);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(268, 40);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "このモニターの配置を保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnSaveAll
            // 
            this.btnSaveAll.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSaveAll.ForeColor = System.Drawing.Color.Black;
            this.btnSaveAll.Location = new System.Drawing.Point(288, 382);
            this.btnSaveAll.Name = "btnSaveAll";
            this.btnSaveAll.Size = new System.Drawing.Size(268, 40);
            this.btnSaveAll.TabIndex = 4;
            this.btnSaveAll.Text = "全ディスプレイの配置を保存";
            this.btnSaveAll.UseVisualStyleBackColor = true;
            this.btnSaveAll.Click += new System.EventHandler(this.btnSaveAll_Click);
            // 
            // btnRestore
            // 
            this.btnRestore.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnRestore.ForeColor = System.Drawing.Color.Black;
            this.btnRestore.Location = new System.Drawing.Point(564, 382);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(268, 40);
            this.btnRestore.TabIndex = 5;
            this.btnRestore.Text = "選んだ配置に戻す";
            this.btnRestore.UseVisualStyleBackColor = true;
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // btnRename
            // 
            this.btnRename.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnRename.ForeColor = System.Drawing.Color.Black;
            this.btnRename.Location = new System.Drawing.Point(564, 336);
            this.btnRename.Name = "btnRename";
            this.btnRename.Size = new System.Drawing.Size(130, 32);
            this.btnRename.TabIndex = 2;
            this.btnRename.Text = "名前の変更";
            this.btnRename.UseVisualStyleBackColor = true;
            this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDelete.ForeColor = System.Drawing.Color.Black;
            this.btnDelete.Location = new System.Drawing.Point(702, 336);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(130, 32);
            this.btnDelete.TabIndex = 6;
            this.btnDelete.Text = "削除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnClose.ForeColor = System.Drawing.Color.Black;
            this.btnClose.Location = new System.Drawing.Point(712, 440);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(120, 40);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "閉じる";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelStatus.Location = new System.Drawing.Point(12, 452);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(0, 16);
            this.labelStatus.TabIndex = 0;
            // 
            // FormDesktopLayoutManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(844, 492);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnRename);
            this.Controls.Add(this.btnRestore);
            this.Controls.Add(this.btnSaveAll);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.listViewLayouts);
            this.Controls.Add(this.labelTarget);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormDesktopLayoutManager";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "デスクトップの整頓";
            this.Load += new System.EventHandler(this.FormDesktopLayoutManager_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labelTarget;
        private System.Windows.Forms.ListView listViewLayouts;
        private System.Windows.Forms.ColumnHeader columnName;
        private System.Windows.Forms.ColumnHeader columnTarget;
        private System.Windows.Forms.ColumnHeader columnSavedAt;
        private System.Windows.Forms.ColumnHeader columnLastUsedAt;
        private System.Windows.Forms.ColumnHeader columnIconCount;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnSaveAll;
        private System.Windows.Forms.Button btnRestore;
        private System.Windows.Forms.Button btnRename;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label labelStatus;
    }
}
