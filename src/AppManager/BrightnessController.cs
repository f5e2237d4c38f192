/*
 * Sets and reads display brightness through the WMI root/wmi monitor brightness classes, and shows
 * the value as a percentage label on black overlay forms. Each set path first rebuilds the
 * WmiMonitorBrightnessMethods class through BrightnessControllerINIT and then calls
 * WmiSetBrightness on every monitor instance it enumerates. A ManagementException is written to
 * the console with a beep instead of being thrown. SetBrightness_002 works per monitor: it finds
 * the FormBlackScreen for a monitor key and uses hardware brightness for an internal screen or the
 * overlay's opacity otherwise. The stepped SetBrightness overload moves the level by rounded
 * offsets and stores what it sends in the shared settings object, while GetBrightness reads the
 * current value back.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Management;
using System.Drawing;

namespace AppManager
{
    internal class BrightnessController
    {
        /// <summary>
        /// Stays null until BrightnessControllerINIT runs, and each WMI set path runs it again
        /// first, so every call gets a newly created class object.
        /// </summary>
        private ManagementClass WmiMonitorBrightnessMethods = null;

        // クラス初期化コントローラー
        private void BrightnessControllerINIT()
        {
            try
            {
                WmiMonitorBrightnessMethods = new ManagementClass("root/wmi", "WmiMonitorBrightnessMethods", null);
            }
            catch (ManagementException me)
            {
                // A failed bind is only reported, so the field keeps its previous value.
                Console.WriteLine("Error: {0}", me.Message);
                Console.Beep();
            }
        }

        // 明るさ設定を行って、FormBlackが表示されていたらラベルのテキストも更新するコントローラー
        public void SetBrightness(int level)
        {
            TrySetWmiBrightness(level);

            // The label is updated on every visible FormBlack that has a labelSetBrightness
            // control, whether or not the WMI call succeeded.
            foreach (FormBlack form in Application.OpenForms.OfType<FormBlack>())
            {
                if (form == null)
                    continue;

                if (form.Visible && form.Controls.ContainsKey("labelSetBrightness"))
                {
                    if (form == null || !form.Visible)
                        continue;

                    var lbl = (Label)form.Controls["labelSetBrightness"];
                    lbl.Text = " 明るさ： " + level.ToString() + " ％ ";
                    lbl.AutoSize = true;

                    var f = Application.OpenForms["CustomOption_Brightness"];
                    if (f != null && f.Visible)
                    {
                        // While the CustomOption_Brightness form is visible, the label sits at x =
                        // 150 and is centred only vertically.
                        lbl.Location = new Point(150, (form.Height - lbl.Size.Height) / 2);
                    }
                    else
                    {
                        // Centres the label on the form, for example a form 800 wide and a label
                        // 100 wide give x = (800 - 100) / 2 = 350.
                        lbl.Location = new Point((form.Width - lbl.Size.Width) / 2, (form.Height - lbl.Size.Height) / 2);
                    }
                    lbl.Refresh();
                }
            }
        }

        public void SetBrightness_002(int level, Label label, string targetMonitorKey, bool setHardwareForInternal = true)
        {
            // 範囲外を防ぐ
            level = Math.Max(0, Math.Min(100, level));

            // 対象フォームを取得（指定キーの FormBlackScreen）
            var target = Application.OpenForms.OfType<FormBlackScreen>()
                         .FirstOrDefault(f => string.Equals(f._monitorKey, targetMonitorKey, StringComparison.OrdinalIgnoreCase) ||
                                              string.Equals(f.Tag as string, targetMonitorKey, StringComparison.OrdinalIgnoreCase));

            // Returns without any effect when no FormBlackScreen matches the key by _monitorKey or
            // Tag (case-insensitive), or when the match is disposed or hidden; the first match
            // wins.
            if (target == null || target.IsDisposed || !target.Visible)
                return;

            // UIスレッド外から呼ばれたら invoke
            if (target.InvokeRequired)
            {
                // Re-runs the whole method on the form's UI thread with the already clamped level,
                // and returns at once, so the caller does not wait for the change.
                target.BeginInvoke(new Action(() => SetBrightness_002(level, label, targetMonitorKey, setHardwareForInternal)));
                return;
            }

            // まず対象フォームの画面が内蔵ディスプレイか外部かを判定
            var screenOfTarget = target.AttachedScreen ?? Screen.FromControl(target);
            // AttachedScreen is preferred, and the screen holding the form is used only when it is
            // null.
            var isInternal = MonitorKeyUtil.IsInternal(screenOfTarget);

            // 実装方針：
            // 1) 内蔵ディスプレイの場合はハード的なブライトネスを設定する
            // 2) それ以外の場合は FormBlackScreen の Opacity で擬似的に制御する
            // 3) ラベル更新は target に対して行う

            if (setHardwareForInternal & isInternal)
            {
                TrySetWmiBrightness(level); // ★ PowerShell ではなく WMI で設定
            }
            else
            {
                // External screens, and internal ones when setHardwareForInternal is false, are
                // dimmed by the overlay instead of the hardware.
                ApplyBlackOverlayBrightness(target, level);
            }

            // 最後にラベルを更新（対象フォームのラベル）
            UpdateBrightnessLabelOnTarget(target, level, label);
        }

        /// <summary>
        /// WMI 経由でハードウェアブライトネスを設定（内部ディスプレイ向け）
        /// SetBrightness(int) もこれで設定する
        /// </summary>
        private void TrySetWmiBrightness(int level)
        {
            // 既存の初期化を流用
            this.BrightnessControllerINIT();
            // A monitor without WMI brightness methods throws from the enumeration itself.
            try
            {
                // The inner try lets one failing monitor instance be reported while the remaining
                // instances are still set.
                foreach (ManagementObject mo in this.WmiMonitorBrightnessMethods.GetInstances())
                {
                    try
                    {
                        ManagementBaseObject WmiSetBrightness = mo.GetMethodParameters("WmiSetBrightness");
                        WmiSetBrightness["Brightness"] = level;
                        WmiSetBrightness["Timeout"] = 5;
                        mo.InvokeMethod("WmiSetBrightness", WmiSetBrightness, null);

                        if (level == 0)
                        {
                            // Beeps after a successful set to 0, once per instance.
                            Console.Beep(); // 完全消灯
                        }
                    }
                    catch (ManagementException me)
                    {
                        Console.WriteLine("Error: {0}", me.Message);
                        Console.Beep();
                    }
                }
            }
            catch (ManagementException me)
            {
                Console.WriteLine("Error: {0}", me.Message);
                Console.Beep();
            }
        }

        /// <summary>
        /// 対象フォームの不透明度で擬似的に明るさを変更する（外部ディスプレイ等の場合）
        /// </summary>
        private void ApplyBlackOverlayBrightness(FormBlackScreen target, int level)
        {
            // 0 -> 完全消灯（不透明度 1.0）、100 -> 最も明るい（不透明度 0.0）
            double newOpacity = 1.0 - (level / 100.0);
            // The level is already clamped by SetBrightness_002, so these bounds only guard other
            // callers; level 30 gives opacity 1.0 - 0.3 = 0.7.
            if (newOpacity < 0) newOpacity = 0;
            if (newOpacity > 1) newOpacity = 1;

            target.Opacity = newOpacity;
            target.Refresh();
        }

        /// <summary>
        /// ラベル更新をターゲットフォーム上のラベルに対して実施
        /// </summary>
        private void UpdateBrightnessLabelOnTarget(FormBlackScreen form, int level, Label label)
        {
            if (!form.Controls.ContainsKey("labelSetBrightness"))
                return;

            // The passed-in label is replaced by the target form's own labelSetBrightness, so the
            // argument does not choose which label is written.
            label = form.Controls["labelSetBrightness"] as Label;
            if (label == null) return;

            label.Text = " 明るさ： " + level + " ％ ";
            // AutoSize is set before Size is read below for centring.
            label.AutoSize = true;

            var optionForm = Application.OpenForms["CustomOption_Brightness"];
            if (optionForm != null && optionForm.Visible)
            {
                label.Location = new Point(150, (form.Height - label.Size.Height) / 2);
            }
            else
            {
                label.Location = new Point((form.Width - label.Size.Width) / 2, (form.Height - label.Size.Height) / 2);
            }
            label.Refresh();
        }

        // 明るさ設定を行って、FormBlackが表示されていたらラベルのテキストも更新するコントローラー
        public void SetBrightness(int level, int offset, bool workFLG)
        {
            this.BrightnessControllerINIT();
            int startLevel = level, startOffset = offset;
            try
            {
                foreach (ManagementObject mo in this.WmiMonitorBrightnessMethods.GetInstances())
                {
                    // Every instance steps from the level and offset given to the call, so all of
                    // them, and the label below, get the same level.
                    level = startLevel;
                    offset = startOffset;
                    try
                    {
                        if (workFLG)
                        {
                            //  input 100
                            if (level < 0)
                            {
                                level = 0;
                            }

                            // The range test uses the raw offset, and the offset is rounded up to
                            // tens only afterwards: level 85 with offset 12 passes (97), steps by
                            // 20 to 105 and is clamped to 100; level 95 with offset 10 fails (105)
                            // and stays 95.
                            if (level + offset <= 100)
                            {
                                offset = (int)Math.Ceiling(offset / 10.0) * 10;
                                level = level + offset;
                            }

                            if (level >= 100)
                            {
                                level = 100;
                            }
                        }
                        else
                        {
                            //  undo -10
                            if (level == 0)
                            {
                                // This beep fires when the level passed in is already 0, before
                                // any step.
                                Console.Beep(); // 完全消灯
                            }

                            // A step down happens only if at least 5 would remain with the raw
                            // offset: 30 with offset 10 gives 20, while 10 with offset 10 stays
                            // 10.
                            if (level - offset >= 5)
                            {
                                offset = (int)Math.Ceiling(offset / 10.0) * 10;
                                level = level - offset;
                            }

                            if (level < 0)
                            {
                                level = 0;
                            }
                        }


                        // Only multiples of 10 are sent to the monitor, so a level such as 45 or
                        // 95 changes only the label.
                        if (level % 10 == 0 && level >= 0 && level <= 100)
                        {
                            ManagementBaseObject WmiSetBrightness = mo.GetMethodParameters("WmiSetBrightness");
                            // The same value is written to BrightnessSet_Val and to the Brightness
                            // parameter, so the stored setting changes only when a value is
                            // actually sent.
                            WmiSetBrightness["Brightness"] = GlobalObject_002.Instance.SerializeVar.BrightnessSet_Val = level;
                            WmiSetBrightness["Timeout"] = 5;
                            mo.InvokeMethod("WmiSetBrightness", WmiSetBrightness, null);
                        }
                    }
                    catch (ManagementException me)
                    {
                        Console.WriteLine("Error: {0}", me.Message);
                        Console.Beep();
                    }
                }
            }
            catch (ManagementException me)
            {
                Console.WriteLine("Error: {0}", me.Message);
                Console.Beep();
            }

            // When no monitor instance was enumerated, level is still the value passed in, so the
            // label shows that unchanged input.
            foreach (FormBlack form in Application.OpenForms.OfType<FormBlack>())
            {
                if (form == null)
                    continue;

                if (form.Visible && form.Controls.ContainsKey("labelSetBrightness"))
                {
                    if (form == null || !form.Visible)
                        continue;

                    var lbl = (Label)form.Controls["labelSetBrightness"];
                    lbl.Text = " 明るさ： " + level.ToString() + " ％ ";
                    lbl.AutoSize = true;

                    var f = Application.OpenForms["CustomOption_Brightness"];
                    if (f != null && f.Visible)
                    {
                        lbl.Location = new Point(150, (form.Height - lbl.Size.Height) / 2);
                    }
                    else
                    {
                        lbl.Location = new Point((form.Width - lbl.Size.Width) / 2, (form.Height - lbl.Size.Height) / 2);
                    }
                    lbl.Refresh();
                }
            }
        }

        // 明るさ取得コントローラー
        public int GetBrightness()
        {
            int brightness = 0;

            // Define a WmiMonitorBrightness ManagementClass.
            ManagementClass CurrentMonitorBrightness = new ManagementClass(@"root\wmi", "WmiMonitorBrightness", null);
            // Loop over all monitor instances in the current namespace.

            try
            {
                // Only the first instance is read; the loop breaks after it whether parsing works
                // or not.
                foreach (ManagementObject mo in CurrentMonitorBrightness.GetInstances())
                {
                    try
                    {
                        brightness = Int32.Parse(mo["CurrentBrightness"].ToString());
                        break;
                    }
                    catch
                    {
                        // An unreadable CurrentBrightness gives 0, as does having no instances at
                        // all or an enumeration error.
                        brightness = 0;
                        break;
                    }
                }
            }
            catch (ManagementException me)
            {
                Console.WriteLine("Error: {0}", me.Message);
                Console.Beep();
            }

            // This looks up the overlay by the form name FormBlack, and centres the label without
            // the CustomOption_Brightness offset that the set methods use.
            Form form = Application.OpenForms["FormBlack"];
            if (form != null && form.Visible)
            {
                Label label = (Label)form.Controls["labelSetBrightness"];
                label.Text = " 明るさ： " + brightness.ToString() + " ％ ";
                label.AutoSize = true;
                label.Location = new Point((form.Width - label.Size.Width) / 2, (form.Height - label.Size.Height) / 2);
                label.Refresh();
            }

            return brightness;
        }
    }
}
