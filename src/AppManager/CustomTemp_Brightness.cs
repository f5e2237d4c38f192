/*
 * Changes the current screen brightness live from a slider, leaving the saved detailed brightness
 * setting alone, and lets the user choose whether Ctrl + L opens this form. Load reads the present
 * level into the slider. Every slider change then writes that level straight away. The checkbox
 * stores the flag in the persisted settings, saves the settings file at once and re-registers the
 * hotkey on the main form.
 */
using System;
using System.Windows.Forms;

using AppManager.Properties;

namespace AppManager
{
    // 画面の明るさ（クイック調整）
    // 設定ファイルの明るさ（詳細設定）は変えず、今の明るさだけをその場で変える
    public partial class CustomTemp_Brightness : Form
    {
        /// <summary>
        /// Holds one shared form; the Instance getter builds a new one only when the previous form
        /// was closed and disposed, so callers can show it again without touching a dead handle.
        /// </summary>
        private static CustomTemp_Brightness _instance;
        public static CustomTemp_Brightness Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new CustomTemp_Brightness();
                }
                return _instance;
            }
        }

        public CustomTemp_Brightness()
        {
            InitializeComponent();

            // フォームのアイコンを変更する
            this.Icon = Resources.APL_ICON_002;

            // 最大化禁止
            this.MaximizeBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
        }

        private void CustomTemp_Brightness_Load(object sender, EventArgs e)
        {
            try
            {
                // 今の明るさをスライダーに反映する（範囲外はスライダーの端に合わせる）
                var brightness = new BrightnessController();
                int cur = brightness.GetBrightness();
                // Clamps the reading to the slider's 5–100 range, because assigning an
                // out-of-range Value to a TrackBar throws; for example, a reading of 0 becomes 5.
                cur = Math.Max(trackBarBrightness.Minimum, Math.Min(trackBarBrightness.Maximum, cur));
                // When the clamped level differs from the designer's 100, this assignment raises
                // ValueChanged, so opening the form writes that level back once.
                trackBarBrightness.Value = cur;
                labelBrightness.Text = " 明るさ： " + cur.ToString() + " ％ ";
            }
            catch (Exception)
            {
                Console.Beep();
            }

            // Ctrl + L でこの画面を開く設定（FormMain の OnHandleCreated が読む）
            chkLoad_CustomTemp_Brightness_Ctrl_LL.Checked = GlobalObject_002.Instance.SerializeVar.chkLoad_CustomTemp_Brightness_Ctrl_LL;
        }

        // スライダーを動かすと、その明るさをすぐに設定する
        private void trackBarBrightness_ValueChanged(object sender, EventArgs e)
        {
            int level = trackBarBrightness.Value;
            labelBrightness.Text = " 明るさ： " + level.ToString() + " ％ ";
            try
            {
                var brightness = new BrightnessController();
                brightness.SetBrightness(level);
            }
            catch (Exception)
            {
                Console.Beep();
            }
        }

        // Ctrl + L のホットキーを ON/OFF して、すぐに保存する
        private void chkLoad_CustomTemp_Brightness_Ctrl_LL_Click(object sender, EventArgs e)
        {
            GlobalObject_002.Instance.SerializeVar.chkLoad_CustomTemp_Brightness_Ctrl_LL = chkLoad_CustomTemp_Brightness_Ctrl_LL.Checked;
            GlobalObject_002.Instance.Write_and_Backup_002(GlobalObject_002.SysFileName, true);

            if (FormMain.Instance != null && !FormMain.Instance.IsDisposed)
            {
                FormMain.Instance.ApplyCtrlLHotKey(chkLoad_CustomTemp_Brightness_Ctrl_LL.Checked);
            }
        }
    }
}
