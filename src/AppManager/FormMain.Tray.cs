/*
 * Handles the tray icon and its menu. A left click, or a right click when the option box is
 * checked, goes through the same handler as the menu item that returns to the app screen. The
 * closing item hides the FormToTaskTray singleton. The page items read a URL from appSettings and
 * pass it to OpenWebPage_UserFunc, which ignores an empty value and logs launch failures.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Windows.Forms;

namespace AppManager
{
    // タスクトレイのアイコンとメニュー
    public partial class FormMain
    {
        // setComponents が作る（アイコン：APL_ICON_002、ツールチップ：液晶保護アプリ）
        private NotifyIcon notifyIcon;

        // 押した・離した時は何もしない（右クリックのメニューは ContextMenuStrip が出す）
        private void NotifyIcon_MouseDown(object sender, MouseEventArgs e) { }
        private void NotifyIcon_MouseUp(object sender, MouseEventArgs e) { }

        // タスクトレイのアイコンをクリック：左クリックで操作パネルを表示する
        // 「タスクトレイのアイコンを右クリックで操作パネル表示」が ON なら、右クリックでも表示する
        private void NotifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            // A right click opens the panel only while chkNotifyIcon_ShowPanel_RightClick is
            // checked. Middle and other buttons are ignored.
            if (e.Button == MouseButtons.Left ||
                (e.Button == MouseButtons.Right && chkNotifyIcon_ShowPanel_RightClick.Checked))
            {
                アプリの画面へ戻るToolStripMenuItem_Click(sender, e);
            }
        }

        // 「操作パネルを閉じる」（「操作パネルを表示する」の反対）
        private void toolStripMenuItem操作パネルを閉じる_Click(object sender, EventArgs e)
        {
            // The singleton may be null or already disposed, and touching a disposed form would
            // throw.
            if (FormToTaskTray.Instance != null && !FormToTaskTray.Instance.IsDisposed)
            {
                FormToTaskTray.Instance.TopMost = false;
                FormToTaskTray.Instance.Visible = false;
            }
        }

        // 「Vectorの作者のページを開く」（アドレスは App.config の appSettings）
        private void toolStripMenu_Vectorの作者のページを開く_Click(object sender, EventArgs e)
        {
            // AppSettings returns null for a missing key, and OpenWebPage_UserFunc then does
            // nothing.
            OpenWebPage_UserFunc(ConfigurationManager.AppSettings["VectorAuthorPageUrl"]);
        }

        // 「作者のWebページを開く」（アドレスは App.config の appSettings）
        private void toolStripMenu_作者のWebページを開く_Click(object sender, EventArgs e)
        {
            OpenWebPage_UserFunc(ConfigurationManager.AppSettings["AuthorWebPageUrl"]);
        }

        // 既定のブラウザでページを開く（FormCheckUpdate のダウンロードリンクと同じ開き方。LicensePurchaseApp も使う）
        internal static void OpenWebPage_UserFunc(string url)
        {
            // A null or empty URL returns quietly, so a missing setting opens nothing.
            if (string.IsNullOrEmpty(url)) return;
            try
            {
                // UseShellExecute makes the shell open the URL with the registered handler instead
                // of treating it as an executable path.
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                // Errors go only to the console, so the caller and the user get no sign that the
                // page failed to open.
                Console.WriteLine("OpenWebPage Error: " + ex.Message);
            }
        }
    }
}
