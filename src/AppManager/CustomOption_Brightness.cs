/*
 * Settings dialog for three screen-brightness levels (the Before, After and APL_END groups) plus
 * two on/off options stored with them. Load reads the live brightness into Cur_Brightness, sets a
 * floor on each spinner, then fills the controls from the settings file held by GlobalObject_002.
 * While the dialog is open, almost every spinner, radio and reset handler pushes its value to the
 * display through a fresh BrightnessController as a live preview and records it in the matching
 * BrightnessSet_ property. Cancel puts back the brightness captured at load; OK clamps the values,
 * puts that brightness back, copies everything into GlobalObject_002 and writes the file with a
 * backup.
 */
using System;
using System.Windows.Forms;

using AppManager.Properties;

namespace AppManager
{
    public partial class CustomOption_Brightness : Form
    {
        /// <summary>
        /// Backing field for Instance; it can hold a form that has already been disposed, which
        /// Instance checks for.
        /// </summary>
        private static CustomOption_Brightness _instance;
        public CustomOption_Brightness()
        {
            InitializeComponent();
            // Keeps the window from being maximised; Load sets this again along with a fixed
            // border.
            MaximizeBox = false;
        }

        /// <summary>
        /// Floor for the Before spinner; also the value shown in textBox1 and applied when its
        /// recommended option is chosen.
        /// </summary>
        private const int LOW_Brightness = 8;
        /// <summary>
        /// Floor for the After spinner and its recommended value, shown in textBox2.
        /// </summary>
        private const int HIGH_Brightness = 20;
        /// <summary>
        /// Floor for the APL_END spinner, so the display is never left dimmer than 20 at app exit,
        /// sleep or shutdown.
        /// </summary>
        private const int APLEND_Min_Brightness = 20;
        /// <summary>
        /// Recommended APL_END value shown in textBox3; OK saves it when radioButton3_2 is checked.
        /// </summary>
        private const int APLEND_Recommend_Brightness = 50;

        public int BrightnessSet_Before { get; set; }
        public int BrightnessSet_After { get; set; }
        public int BrightnessSet_END { get; set; }
        /// <summary>
        /// Read from settings in Load but not written back by OK.
        /// </summary>
        public int BrightnessSet_Val { get; set; }
        public bool BrightnessSetFLG { get; set; }
        public bool wBrightnessUP_When_TaskBarShow { get; set; }
        /// <summary>
        /// Display brightness read at Load; Cancel and OK both restore it to undo the live
        /// previews, and the reset buttons use it as their target.
        /// </summary>
        private int Cur_Brightness = 50;

        /// <summary>
        /// Returns one shared dialog, building a new one whenever the current one is null or
        /// disposed, so callers can show it again after it has been closed.
        /// </summary>
        public static CustomOption_Brightness Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new CustomOption_Brightness();
                }
                return _instance;
            }
            set => _instance = value;
        }

        [Obsolete]
        private void CustomOption_Brightness_Load(object sender, EventArgs e)
        {
            // Any exception in the steps below, including a NumericUpDown Value outside its range,
            // skips the rest of the block and ends in the catch defaults.
            try
            {
                this.Icon = Resources.APL_ICON_002;
                textBox1.Text = LOW_Brightness.ToString();
                textBox2.Text = HIGH_Brightness.ToString();
                textBox3.Text = APLEND_Recommend_Brightness.ToString();
                // Minimum is set before any Value below, because NumericUpDown throws when Value
                // is outside Minimum..Maximum. A saved brightness under these floors (for example
                // 5 against 8) throws and lands in the catch.
                CurBrightness_001.Minimum = LOW_Brightness;
                CurBrightness_002.Minimum = HIGH_Brightness;
                CurBrightness_003.Minimum = APLEND_Min_Brightness;
                // Cur_Brightness is captured here, before any Value assignment below; each
                // assignment that changes a spinner raises its ValueChanged handler, which changes
                // the live brightness.
                var brightness = new BrightnessController();
                Cur_Brightness = brightness.GetBrightness();
                // This flag is checked before Read_002 refreshes the settings, so it reflects
                // whatever GlobalObject_002 already held. When off, the spinners are preset from
                // the live brightness raised to each floor: with Cur_Brightness 5, Before becomes
                // 8, After 20 and APL_END 20; with 60, all three become 60.
                if (!GlobalObject_002.Instance.SerializeVar.BrightnessSetFLG)
                {
                    CurBrightness_001.Value = Math.Max(Cur_Brightness, LOW_Brightness);
                    if (Cur_Brightness >= HIGH_Brightness)
                    {
                        CurBrightness_002.Value = Cur_Brightness;
                        BrightnessSet_After = Cur_Brightness;
                    }
                    else
                    {
                        CurBrightness_002.Value = HIGH_Brightness;
                        BrightnessSet_After = HIGH_Brightness;
                    }
                    if (Cur_Brightness >= APLEND_Min_Brightness)
                    {
                        CurBrightness_003.Value = Cur_Brightness;
                        BrightnessSet_END = Cur_Brightness;
                    }
                    else
                    {
                        CurBrightness_003.Value = APLEND_Min_Brightness;
                        BrightnessSet_END = APLEND_Min_Brightness;
                    }
                }

                // Builds the Data folder under the application root if needed and loads
                // SystemData_Main.xml from it; btnOK_Click saves to the same SysFileName.
                GlobalObject_002.DataPath = AppTool.GetRootFolder() + @"\Data";
                FileManager.CheckExistDirectoryAndCreate(GlobalObject_002.DataPath);
                GlobalObject_002.SysFileName = GlobalObject_002.DataPath + @"\" + "SystemData_Main" + ".xml";
                GlobalObject_002.Instance.Read_002(GlobalObject_002.SysFileName);
                chkAutoBrightnessSet.Checked = GlobalObject_002.Instance.SerializeVar.BrightnessSetFLG;
                // Each chained assignment stores the saved value in the property first and then in
                // the spinner, so the saved values replace the presets above.
                CurBrightness_001.Value = BrightnessSet_Before = GlobalObject_002.Instance.SerializeVar.BrightnessSet_Before;
                CurBrightness_002.Value = BrightnessSet_After = GlobalObject_002.Instance.SerializeVar.BrightnessSet_After;
                CurBrightness_003.Value = BrightnessSet_END = GlobalObject_002.Instance.SerializeVar.BrightnessSet_END;
                BrightnessSet_Val = GlobalObject_002.Instance.SerializeVar.BrightnessSet_Val;
                cbWhen_TaskBarShow.Checked = wBrightnessUP_When_TaskBarShow = GlobalObject_002.Instance.SerializeVar.BrightnessUP_When_TaskBarShow;

                // Reset captions show the value the matching reset button will apply: the live
                // brightness, or the floor if it is lower (live 12 gives 12, 20 and 20).
                if (Cur_Brightness >= LOW_Brightness)
                {
                    btnReset_001.Text = Cur_Brightness.ToString() + " にリセット";
                }
                else
                {
                    btnReset_001.Text = LOW_Brightness.ToString() + " にリセット";
                }
                if (Cur_Brightness >= HIGH_Brightness)
                {
                    btnReset_002.Text = Cur_Brightness.ToString() + " にリセット";
                }
                else
                {
                    btnReset_002.Text = HIGH_Brightness.ToString() + " にリセット";
                }
                if (Cur_Brightness >= APLEND_Min_Brightness)
                {
                    btnReset_003.Text = Cur_Brightness.ToString() + " にリセット";
                }
                else
                {
                    btnReset_003.Text = APLEND_Min_Brightness.ToString() + " にリセット";
                }
            }
            catch (Exception)
            {
                // Fallback when loading fails: every spinner goes to its floor, a beep signals the
                // failure, and automatic adjustment is switched off both in the dialog and in the
                // shared settings.
                CurBrightness_001.Value = LOW_Brightness;
                BrightnessSet_Before = LOW_Brightness;
                CurBrightness_002.Value = HIGH_Brightness;
                BrightnessSet_After = HIGH_Brightness;
                CurBrightness_003.Value = APLEND_Min_Brightness;
                BrightnessSet_END = APLEND_Min_Brightness;
                System.Console.Beep();
                GlobalObject_002.Instance.SerializeVar.BrightnessSetFLG
                = BrightnessSetFLG = chkAutoBrightnessSet.Checked = false;
            }
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            WindowState = FormWindowState.Normal;
            // Turning TopMost on and then off brings the dialog in front of other windows once
            // without keeping it pinned there.
            TopMost = true;
            TopMost = false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Undoes any preview by restoring the brightness read at Load; no setting is stored.
            var brightness = new BrightnessController();
            brightness.SetBrightness(Cur_Brightness);
            DialogResult = DialogResult.Cancel;
            Visible = false;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With automatic adjustment unchecked, a confirmation dialog decides: Yes turns it on
            // everywhere and saves, Cancel leaves without saving, and any other result saves the
            // values with adjustment still off.
            if (!chkAutoBrightnessSet.Checked)
            {
                string strMsg = "現在「 液晶保護実行時、明るさの自動調整をＯＮにする 」に\n"
                                + "チェック（✓）が入っていません\n\n「はい」を押して、「各設定値」や「自動調整をＯＮにする設定」\n"
                                + "を✓をした上で保存しますか？\n\n"
                                + "※「いいえ」を押すと「 各設定値 」のみ保存されます";
                string strTitle = "当機能を実行しますか？";
                var result = DialogResult.Cancel;
                using (var dialogBox = new CustomDialogBox(null, strMsg, strTitle))
                {
                    result = dialogBox.ShowDialog();
                    if (result == DialogResult.Yes)
                    {
                        BrightnessSetFLG = chkAutoBrightnessSet.Checked = GlobalObject_002.Instance.SerializeVar.BrightnessSetFLG= true;
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                
            }
            // Raises any value below its floor before saving, so the stored Before, After and END
            // values never fall below 8, 20 and 20.
            if ((int)CurBrightness_001.Value < LOW_Brightness)
            {
                CurBrightness_001.Value = LOW_Brightness;
                BrightnessSet_Before = LOW_Brightness;
            }
            if ((int)CurBrightness_002.Value < HIGH_Brightness)
            {
                CurBrightness_002.Value = HIGH_Brightness;
                BrightnessSet_After = HIGH_Brightness;
            }
            if ((int)CurBrightness_003.Value < APLEND_Min_Brightness)
            {
                CurBrightness_003.Value = APLEND_Min_Brightness;
                BrightnessSet_END = APLEND_Min_Brightness;
            }
            // The recommended option overrides the spinner, so END is saved as 50 whatever the
            // spinner showed.
            if (radioButton3_2.Checked)
            {
                CurBrightness_003.Value = APLEND_Recommend_Brightness;
                BrightnessSet_END = APLEND_Recommend_Brightness;
            }
            var brightness = new BrightnessController();
            // Previews end here: the display goes back to the brightness read at Load, while the
            // chosen values are only stored.
            brightness.SetBrightness(Cur_Brightness);
            BrightnessSetFLG = chkAutoBrightnessSet.Checked;

            wBrightnessUP_When_TaskBarShow = GlobalObject_002.Instance.SerializeVar.BrightnessUP_When_TaskBarShow = cbWhen_TaskBarShow.Checked;
            
            DialogResult = DialogResult.OK;
            Cursor = Cursors.WaitCursor;

            // Copies the dialog's values into the shared settings object before writing them, so
            // the in-memory settings and the saved file agree.
            GlobalObject_002.Instance.SerializeVar.BrightnessSetFLG = BrightnessSetFLG;
            GlobalObject_002.Instance.SerializeVar.BrightnessSet_Before = BrightnessSet_Before;
            GlobalObject_002.Instance.SerializeVar.BrightnessSet_After = BrightnessSet_After;
            GlobalObject_002.Instance.SerializeVar.BrightnessSet_END = BrightnessSet_END;
            GlobalObject_002.Instance.Write_and_Backup_002(GlobalObject_002.SysFileName, true);
            Cursor = Cursors.Default;
            Visible = false;
        }

        /// <summary>
        /// Editing a spinner selects its own option, stores the new value and applies it to the
        /// display at once; the other two ValueChanged handlers do the same for their groups.
        /// </summary>
        private void CurBrightness_001_ValueChanged(object sender, EventArgs e)
        {
            radioButton1_1.Checked = true;
            BrightnessSet_Before = (int)CurBrightness_001.Value;
            var brightness = new BrightnessController();
            brightness.SetBrightness(BrightnessSet_Before);
        }

        private void CurBrightness_002_ValueChanged(object sender, EventArgs e)
        {
            radioButton2_1.Checked = true;
            BrightnessSet_After = (int)CurBrightness_002.Value;
            var brightness = new BrightnessController();
            brightness.SetBrightness(BrightnessSet_After);
        }

        private void CurBrightness_003_ValueChanged(object sender, EventArgs e)
        {
            radioButton3_1.Checked = true;
            BrightnessSet_END = (int)CurBrightness_003.Value;
            var brightness = new BrightnessController();
            brightness.SetBrightness(BrightnessSet_END);
        }

        /// <summary>
        /// CheckedChanged fires when a radio is unchecked as well as when it is checked, so this
        /// runs whenever either option in the Before group changes.
        /// </summary>
        private void radioButton1_1_CheckedChanged(object sender, EventArgs e)
        {
            BrightnessSet_Before = (int)CurBrightness_001.Value;
            var brightness = new BrightnessController();
            brightness.SetBrightness(BrightnessSet_Before);
        }

        /// <summary>
        /// Also runs when this option is unchecked, in which case it still writes LOW_Brightness
        /// into BrightnessSet_Before and the display.
        /// </summary>
        private void radioButton1_2_CheckedChanged(object sender, EventArgs e)
        {
            BrightnessSet_Before = LOW_Brightness;
            var brightness = new BrightnessController();
            brightness.SetBrightness(LOW_Brightness);
        }

        private void radioButton2_1_CheckedChanged(object sender, EventArgs e)
        {
            BrightnessSet_After = (int)CurBrightness_002.Value;
            var brightness = new BrightnessController();
            brightness.SetBrightness(BrightnessSet_After);
        }

        private void radioButton2_2_CheckedChanged(object sender, EventArgs e)
        {
            BrightnessSet_After = HIGH_Brightness;
            var brightness = new BrightnessController();
            brightness.SetBrightness(HIGH_Brightness);
        }

        private void radioButton3_1_CheckedChanged(object sender, EventArgs e)
        {
            BrightnessSet_END = (int)CurBrightness_003.Value;
            var brightness = new BrightnessController();
            brightness.SetBrightness(BrightnessSet_END);
        }

        private void radioButton3_2_CheckedChanged(object sender, EventArgs e)
        {
            BrightnessSet_END = APLEND_Recommend_Brightness;
            var brightness = new BrightnessController();
            brightness.SetBrightness(APLEND_Recommend_Brightness);
        }

        /// <summary>
        /// Focusing a spinner selects the option it belongs to and previews its current value.
        /// </summary>
        private void CurBrightness_001_Enter(object sender, EventArgs e)
        {
            radioButton1_1.Checked = true;
            var brightness = new BrightnessController();
            brightness.SetBrightness((int)CurBrightness_001.Value);
        }

        private void CurBrightness_002_Enter(object sender, EventArgs e)
        {
            radioButton2_1.Checked = true;
            var brightness = new BrightnessController();
            brightness.SetBrightness((int)CurBrightness_002.Value);
        }

        private void CurBrightness_003_Enter(object sender, EventArgs e)
        {
            radioButton3_1.Checked = true;
            var brightness = new BrightnessController();
            brightness.SetBrightness((int)CurBrightness_003.Value);
        }

        /// <summary>
        /// Resets the text after every edit, so the box always shows the fixed recommended value
        /// that the matching radio Click handler parses.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            textBox1.Text = LOW_Brightness.ToString();
        }

        private void textBox2_TextChanged(object sender, EventArgs e)
        {
            textBox2.Text = HIGH_Brightness.ToString();
        }

        private void textBox3_TextChanged(object sender, EventArgs e)
        {
            textBox3.Text = APLEND_Recommend_Brightness.ToString();
        }

        /// <summary>
        /// Returns Before to the live brightness read at Load, raised to the floor if lower:
        /// Cur_Brightness 5 gives 8, 30 gives 30. Checking the radio first makes the spinner's
        /// option the selected one before its value changes.
        /// </summary>
        private void btnReset_001_Click(object sender, EventArgs e)
        {
            radioButton1_1.Checked = true;
            if (Cur_Brightness >= LOW_Brightness)
            {
                CurBrightness_001.Value = Cur_Brightness;
                BrightnessSet_Before = Cur_Brightness;
            }
            else
            {
                CurBrightness_001.Value = LOW_Brightness;
                BrightnessSet_Before = LOW_Brightness;
            }
            var brightness = new BrightnessController();
            brightness.SetBrightness((int)CurBrightness_001.Value);
        }

        private void btnReset_002_Click(object sender, EventArgs e)
        {
            radioButton2_1.Checked = true;
            if (Cur_Brightness >= HIGH_Brightness)
            {
                CurBrightness_002.Value = Cur_Brightness;
                BrightnessSet_After = Cur_Brightness;
            }
            else
            {
                CurBrightness_002.Value = HIGH_Brightness;
                BrightnessSet_After = HIGH_Brightness;
            }
            var brightness = new BrightnessController();
            brightness.SetBrightness((int)CurBrightness_002.Value);
        }

        /// <summary>
        /// Uses HIGH_Brightness as the floor here; it equals APLEND_Min_Brightness (both 20),
        /// matching the caption set in Load.
        /// </summary>
        private void btnReset_003_Click(object sender, EventArgs e)
        {
            radioButton3_1.Checked = true;
            if (Cur_Brightness >= HIGH_Brightness)
            {
                CurBrightness_003.Value = Cur_Brightness;
                BrightnessSet_END = Cur_Brightness;
            }
            else
            {
                CurBrightness_003.Value = HIGH_Brightness;
                BrightnessSet_END = HIGH_Brightness;
            }
            var brightness = new BrightnessController();
            brightness.SetBrightness((int)CurBrightness_003.Value);
        }

        /// <summary>
        /// Focusing a recommended-value box selects its recommended option, whose CheckedChanged
        /// handler applies that value.
        /// </summary>
        private void textBox1_Enter(object sender, EventArgs e)
        {
            radioButton1_2.Checked = true;
        }

        private void textBox2_Enter(object sender, EventArgs e)
        {
            radioButton2_2.Checked = true;
        }

        private void textBox3_Enter(object sender, EventArgs e)
        {
            // Selecting the recommended option also moves the spinner and END to 50.
            radioButton3_2.Checked = true;
            if (radioButton3_2.Checked)
            {
                CurBrightness_003.Value = APLEND_Recommend_Brightness;
                BrightnessSet_END = APLEND_Recommend_Brightness;
            }
        }

        /// <summary>
        /// Only keeps the property in step; the shared settings receive it in btnOK_Click.
        /// </summary>
        private void chkAutoBrightnessSet_CheckedChanged(object sender, EventArgs e)
        {
            BrightnessSetFLG = chkAutoBrightnessSet.Checked;
        }

        /// <summary>
        /// Click re-applies the spinner value even when the option was already selected and
        /// CheckedChanged does not fire.
        /// </summary>
        private void radioButton1_1_Click(object sender, EventArgs e)
        {
            var brightness = new BrightnessController();
            brightness.SetBrightness((int)CurBrightness_001.Value);
        }

        private void radioButton2_1_Click(object sender, EventArgs e)
        {
            var brightness = new BrightnessController();
            brightness.SetBrightness((int)CurBrightness_002.Value);
        }

        private void radioButton3_1_Click(object sender, EventArgs e)
        {
            var brightness = new BrightnessController();
            brightness.SetBrightness((int)CurBrightness_003.Value);
        }

        /// <summary>
        /// Parses the fixed text of textBox1, which textBox1_TextChanged keeps equal to
        /// LOW_Brightness, and applies it.
        /// </summary>
        private void radioButton1_2_Click(object sender, EventArgs e)
        {
            string str = textBox1.Text;
            var brightness = new BrightnessController();
            brightness.SetBrightness(int.Parse(str));
        }

        private void radioButton2_2_Click(object sender, EventArgs e)
        {
            string str = textBox2.Text;
            var brightness = new BrightnessController();
            brightness.SetBrightness(int.Parse(str));
        }

        private void radioButton3_2_Click(object sender, EventArgs e)
        {
            string str = textBox3.Text;
            var brightness = new BrightnessController();
            brightness.SetBrightness(int.Parse(str));
        }
        private void cbWhen_TaskBarShow_CheckedChanged(object sender, EventArgs e)
        {
            wBrightnessUP_When_TaskBarShow = cbWhen_TaskBarShow.Checked;
        }
    }
}
