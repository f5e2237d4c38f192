using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace AppManager
{
    // ランチャ（アイコンで起動）の処理
    public partial class FormMain
    {
        // FormMain_Load が Data フォルダの下に決める
        public static string dataFilePath;      // launcherData.dat（アイコンの一覧、JSON）
        private string dataFolderPath;          // launcherData（アイコン画像 .png の置き場）
        public static CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

        private System.Windows.Forms.Timer holdTimer;
        private ContextMenuStrip contextMenu;
        private PictureBox dragPictureBox;
        private PictureBox w_dragPictureBox;
        private PictureBox trashPictureBox;
        private Label dragLabel;
        private Label statusLabel;
        private Label w_dragLabel;
        private Label w_statusLabel;
        private Point offset;
        private bool isDraggingInternal;
        private bool isDraggingExternal;
        private bool _AddFileIconRunning;

        private void SaveData() { }
        private void UpdateLauncherData() { }
        private void SaveIcon(string filePath) { }
        private string GetStatusLabel(string filePath, string exePath, string plusMark) { return ""; }
        private IconData AdjustItemPosition(List<IconData> existingItems, IconData item) { return item; }
        private void DrawExeIcon(object sender, PaintEventArgs e, string exePath) { }
        private string ShortenFileName(string fileName, int maxLength) { return fileName; }

        private void HoldTimer_Tick(object sender, EventArgs e) { }
        private void PictureBox_MouseDown(object sender, MouseEventArgs e) { }
        private void PictureBox_MouseMove(object sender, MouseEventArgs e) { }
        private void PictureBox_MouseUp(object sender, MouseEventArgs e) { }
        private void PictureBox_MouseClick(object sender, MouseEventArgs e) { }
        private void StatusLabel_MouseDown(object sender, MouseEventArgs e) { }
        private void StatusLabel_MouseMove(object sender, MouseEventArgs e) { }
        private void StatusLabel_MouseUp(object sender, MouseEventArgs e) { }
        private void StatusLabel_MouseClick(object sender, MouseEventArgs e) { }

        private void btnLauncherData_Fix_and_BackUp_Click(object sender, EventArgs e) { }
        private void btnCurFolderOpen_Click(object sender, EventArgs e) { }
    }
}
