/*
 * One small tool window per monitor shows that monitor's device name and a button that asks
 * MonitorPanelManager to black out that monitor by key. When the user clicks ×, the close is
 * cancelled and the panel is only hidden, with IsHiddenByX recording this. Other close reasons, or
 * a call to AllowCloseOnce first, let the form really close. The static method re-shows every
 * non-primary panel and clears IsHiddenByX.
 */
using System.Linq;
using System.Windows.Forms;

namespace AppManager
{
    // モニターごとの操作パネル（MonitorPanelManager が管理）
    public partial class FormMonitorPanel : Form
    {
        public Screen TargetScreen { get; internal set; }
        public string MonitorKey { get; private set; }
        // ×で閉じた（隠しただけ）。黒い画面を解除しても表示し直さない
        public bool IsHiddenByX { get; private set; }

        // MonitorPanelManager が閉じる時だけ、本当に閉じる
        private bool _allowClose;

        public FormMonitorPanel(string monitorKey, Screen targetScreen)
        {
            InitializeComponent();
            MonitorKey = monitorKey;
            TargetScreen = targetScreen;
            labelMonitor.Text = "モニター：" + targetScreen.DeviceName;
        }

        // この画面に黒い画面（液晶保護）を出す
        private void btnExecFormBlackScreen_Click(object sender, System.EventArgs e)
        {
            // If there is no manager instance, the click does nothing.
            MonitorPanelManager.Instance?.ShowBlack(MonitorKey);
        }

        private void FormMonitorPanel_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes not started by the user, such as application exit or Windows shutdown, pass
            // through untouched.
            if (_allowClose || e.CloseReason != CloseReason.UserClosing) return;

            // ×は隠すだけ
            e.Cancel = true;
            // ForceShowByBlackDismiss does not clear this flag. Only
            // ForceShowAllExternalPanelsByStandby resets it.
            IsHiddenByX = true;
            this.Hide();
        }

        public void ForceNormalOpacity()
        {
            this.Opacity = 1.0;
        }

        // 黒い画面を解除した時、この画面のパネルを前に出す
        public void ForceShowByBlackDismiss()
        {
            // Show is called only for a hidden panel. Opacity is reset to 1.0 so a faded panel
            // becomes fully visible.
            if (!this.Visible) this.Show();
            ForceNormalOpacity();
            this.BringToFront();
        }

        public void AllowCloseOnce()
        {
            // The flag is never reset, so after this call every later close is allowed.
            _allowClose = true;
        }

        // 黒い画面の後ろへ
        public void ForceSendToBackByBlackScreen()
        {
            // A topmost window stays above normal windows even after SendToBack, so TopMost is
            // cleared first.
            this.TopMost = false;
            this.SendToBack();
        }

        // 「スクリーンセーバーをスタート」：×で隠したものも含めて、外部モニターのパネルを全部表示する
        public static void ForceShowAllExternalPanelsByStandby()
        {
            // The open forms are copied to an array first, so the loop does not iterate OpenForms
            // while showing panels changes it.
            foreach (var p in Application.OpenForms.OfType<FormMonitorPanel>().ToArray())
            {
                // Primary-screen panels, disposed panels and panels without a screen are skipped.
                if (p.IsDisposed || p.TargetScreen == null || p.TargetScreen.Primary) continue;
                p.IsHiddenByX = false;
                p.ForceShowByBlackDismiss();
            }
        }
    }
}
