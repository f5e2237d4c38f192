/*
 * Runs the music form: PC mute and unmute, a volume limiter that keeps capping every active output
 * device, and an off-timer that counts down once a second and mutes the PC when time runs out. The
 * off-timer state is an end time plus a running flag, both guarded by _timerGate. btnOK_Click sets
 * them, offTimer_Tick reads them, and StopOffTimer clears the flag exactly once, so only the first
 * stop can mute and show the snooze form. Device changes arrive from a watcher and are moved onto
 * the UI thread. StopAll_UserFunc tears everything down on close or exit.
 */
using AudioMediaManager;
using NAudio.CoreAudioApi;
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace AppManager
{
    // ミュージック（消音・音量リミッター・オフタイマー）のフォーム本体
    public partial class Form_ON_OFF_Music
    {
        private static Form_ON_OFF_Music _instance;
        /// <summary>
        /// The snooze form, the alarm clock and the panel all reach the form through this getter,
        /// which builds a new form after the old one is disposed.
        /// </summary>
        public static Form_ON_OFF_Music Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new Form_ON_OFF_Music();
                }
                return _instance;
            }
        }

        // パネルの「アラーム」から始めた時に立つ（アラームの時刻に既定のスピーカーのミュートを解除する）
        public bool StartFLG;

        // オフタイマーのメニューに出す時間（分）
        private static readonly int[] OffTimerMinutes = { 15, 30, 45, 60, 90, 120 };

        // Windows 以外では Core Audio が無いので null のまま（消音・解除は何もしない）
        private PCMuteController _muteController = null;

        /// <summary>
        /// The interceptor is held in a field so it lives as long as the form.
        /// </summary>
        private ComboDropDownInterceptor _comboInterceptor;

        /// <summary>
        /// The filter is registered in the constructor and removed again in StopAll_UserFunc.
        /// </summary>
        private DeleteKeyFilter _deleteKeyFilter;

        // オフタイマーの状態（_timerGate で守る）
        private bool _offTimerRunning = false;
        /// <summary>
        /// The end time is absolute, so a late or skipped tick does not make the countdown drift.
        /// It is only meaningful while _offTimerRunning is true.
        /// </summary>
        private DateTime _offTimerEnd;

        public Form_ON_OFF_Music()
        {
            InitializeComponent();

            // フォームのアイコンを変更する
            this.Icon = AppManager.Properties.Resources.APL_ICON_002;

            // 最大化禁止
            this.MaximizeBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;

            GlobalObject_002.Instance.SerializeVar.IsWindows10OrGreater_Flag = OSVersionHelper_002.IsWindows10OrGreater();

            // If this throws, _muteController stays null and every ?. call below skips muting
            // rather than failing.
            try
            {
                _muteController = new PCMuteController();
            }
            catch (Exception ex)
            {
                Console.WriteLine("オーディオデバイスを取得できません: " + ex.Message);
            }

            // オフタイマーの▼は、リストの代わりに時間のメニューを出す
            foreach (int minutes in OffTimerMinutes)
            {
                // Each item writes its own text, such as "45分", into the combo box.
                // ParseOffTimerSeconds then strips the 分 and reads 45 minutes.
                menuOffTimer.Items.Add(minutes + "分", null, (s, e) => cmbOffTimer.Text = ((ToolStripItem)s).Text);
            }
            _comboInterceptor = new ComboDropDownInterceptor(cmbOffTimer, () => menuOffTimer.Show(cmbOffTimer, new Point(0, cmbOffTimer.Height)));

            // オフタイマーの実行中は、Delete キーで取り消す
            _deleteKeyFilter = new DeleteKeyFilter(this, () => Form.ActiveForm == this && !btnOK.Enabled, () => StopOffTimer(OffTimerStopReason.Manual));
            // The filter acts only while this form is active and btnOK is disabled, which is
            // exactly the running state that btnOK_Click sets and StopOffTimer clears.
            Application.AddMessageFilter(_deleteKeyFilter);

            // Monitoring starts in the constructor, before Load. Changes that arrive before a
            // window handle exists are dropped by AudioDeviceWatcher_DevicesChanged, and Load
            // refreshes the list anyway.
            StartMonitoring();
        }

        private void Form_ON_OFF_Music_Load(object sender, EventArgs e)
        {
            RefreshDeviceList();
        }

        // 音声デバイスの監視を始める（デバイスが変わったら一覧とリミッターをやり直す）
        private void StartMonitoring()
        {
            try
            {
                // Disposing any previous watcher first means a second call never leaves two
                // watchers raising DevicesChanged.
                StopMonitoring();
                deviceManager = new AudioDeviceManager();
                audioDeviceWatcher = new AudioDeviceWatcher(deviceManager);
                audioDeviceWatcher.DevicesChanged += AudioDeviceWatcher_DevicesChanged;
                audioDeviceWatcher.Start();
            }
            catch (Exception ex)
            {
                Console.WriteLine("オーディオデバイスの監視を開始できません: " + ex.Message);
                // This clears the half-built state, so deviceManager is null and ApplyVolumeLimit
                // does nothing.
                StopMonitoring();
            }
        }

        private static void StopMonitoring()
        {
            try
            {
                // Each dispose has its own try, so a failing watcher still lets the manager be
                // disposed. Both fields are nulled either way.
                audioDeviceWatcher?.Dispose();
            }
            catch (Exception ex)
            {
                Console.WriteLine("オーディオデバイスの監視を停止できません: " + ex.Message);
            }
            try
            {
                deviceManager?.Dispose();
            }
            catch (Exception ex)
            {
                Console.WriteLine("オーディオデバイスの解放中にエラーが発生しました: " + ex.Message);
            }
            audioDeviceWatcher = null;
            deviceManager = null;
        }

        private void AudioDeviceWatcher_DevicesChanged()
        {
            // Core Audio のスレッドから来るので UI スレッドへ移す
            try
            {
                // BeginInvoke needs a window handle, so a change that arrives before the form is
                // shown or after it is disposed is ignored.
                if (IsDisposed || !IsHandleCreated) return;
                BeginInvoke(new Action(() =>
                {
                    // The form can be disposed between queueing this work and running it, so the
                    // check is repeated here.
                    if (IsDisposed) return;
                    RefreshDeviceList();
                    if (chkVolumeLimiter.Checked)
                    {
                        ApplyVolumeLimit();
                    }
                }));
            }
            catch (Exception ex)
            {
                Console.WriteLine("オーディオデバイスの変化を反映できません: " + ex.Message);
            }
        }

        private void RefreshDeviceList()
        {
            // A missing controller and an empty result both lead to the "no device found" text.
            string text = _muteController?.Output_EnableHeadphoneInfo_002() ?? "";
            labelDevices.Text = text == "" ? "（出力デバイスが見つかりません）" : text;
            FontAdjuster.AdjustFontSizeToFit(labelDevices);
        }

        // "30" "30分" は分、"0:05" は 分:秒 として秒を返す（読めない時は 0）
        private static int ParseOffTimerSeconds(string text)
        {
            // Examples: "30分" gives the parts ["30"], and "1:30" gives ["1", "30"]. Split always
            // returns at least one element, so parts[0] exists even for empty text.
            string[] parts = (text ?? "").Trim().Replace("分", "").Split(':');
            int minutes;
            int seconds = 0;
            if (parts.Length > 2 || !int.TryParse(parts[0], out minutes) || (parts.Length == 2 && !int.TryParse(parts[1], out seconds)))
            {
                return 0;
            }
            // This rejects "-5" and "1:75". For example, "1:30" gives 90 seconds, "30" gives 1800,
            // and "", "abc" or "1:2:3" give 0.
            if (minutes < 0 || seconds < 0 || seconds >= 60)
            {
                return 0;
            }
            return minutes * 60 + seconds;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int seconds = ParseOffTimerSeconds(cmbOffTimer.Text);
            // Zero covers both unreadable text and an explicit "0". The timer does not start in
            // either case.
            if (seconds <= 0)
            {
                // ビープ音を鳴らす
                System.Console.Beep();
                cmbOffTimer.Focus();
                return;
            }

            // 終了・スリープの処理で立てた停止フラグが残っていれば、下ろしてから始める
            GlobalObject_002.Instance.SerializeVar.AudioMediaManager_All_Stop_Flag = false;

            // Pressing OK again, as a snooze does, simply overwrites the end time.
            lock (_timerGate)
            {
                _offTimerEnd = DateTime.Now.AddSeconds(seconds);
                _offTimerRunning = true;
            }
            // Disabling btnOK marks the running state that the Delete key filter checks.
            // StopOffTimer re-enables it.
            btnOK.Enabled = false;
            cmbOffTimer.Enabled = false;
            btnCancel.Enabled = true;
            Logger.Log("オフタイマー開始: " + seconds + "秒");
            ShowRemaining(TimeSpan.FromSeconds(seconds));
            // ShowRemaining runs first, so the full time appears at once instead of after the
            // first one-second tick.
            offTimer.Start();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            StopOffTimer(OffTimerStopReason.Manual);
        }

        private void offTimer_Tick(object sender, EventArgs e)
        {
            // パネルのボタン表示で DoEvents が走るので、その間の次の Tick は入れない
            if (Interlocked.CompareExchange(ref _isTicking, 1, 0) != 0) return;
            try
            {
                // This flag is set when the program exits or the PC sleeps. It stops the countdown
                // without muting.
                if (GlobalObject_002.Instance.SerializeVar.AudioMediaManager_All_Stop_Flag)
                {
                    StopOffTimer(OffTimerStopReason.System);
                    return;
                }

                TimeSpan remain;
                lock (_timerGate)
                {
                    // The remaining time is recomputed from the clock on every tick, not counted
                    // down by decrementing.
                    remain = _offTimerEnd - DateTime.Now;
                }
                if (remain <= TimeSpan.Zero)
                {
                    StopOffTimer(OffTimerStopReason.CountdownReached);
                    return;
                }
                ShowRemaining(remain);
            }
            catch (Exception ex)
            {
                Logger.Log("オフタイマーでエラーが発生しました: " + ex.Message);
                // An error stops the timer but does not mute, because StopOffTimer mutes only for
                // CountdownReached.
                StopOffTimer(OffTimerStopReason.Error);
            }
            finally
            {
                // Resetting the guard in finally lets the next tick run after an early return or
                // an exception.
                Interlocked.Exchange(ref _isTicking, 0);
            }
        }

        // 残り時間をこのフォームとパネルの「ミュージック」ボタンに出す
        private void ShowRemaining(TimeSpan remain)
        {
            // Rounding up shows the seconds still started. For example, 59.2 s becomes 60 and
            // shows "残り 01:00", and 0.3 s shows "00:01". Minutes are not capped, so 90 minutes
            // shows "90:00".
            int seconds = (int)Math.Ceiling(remain.TotalSeconds);
            string text = string.Format("残り {0:00}:{1:00}", seconds / 60, seconds % 60);
            labelRemain.Text = "オフタイマー：" + text;
            UpdatePanelMusicButton(text);
        }

        private static void UpdatePanelMusicButton(string text)
        {
            // The panel may not exist or may already be disposed; in that case only this form's
            // label is updated.
            if (FormToTaskTray.Instance != null && !FormToTaskTray.Instance.IsDisposed)
            {
                FormToTaskTray.Instance.UpdateMusicButtonText(text);
            }
        }

        // オフタイマーを止める。時間になった時だけ PC をミュートしてスヌーズを出す
        private void StopOffTimer(OffTimerStopReason reason)
        {
            // Checking and clearing the flag under the lock makes the stop happen once. A Cancel
            // after the countdown, or FormClosed after a stop, returns here with no second log
            // entry, mute or snooze.
            lock (_timerGate)
            {
                if (!_offTimerRunning) return;
                _offTimerRunning = false;
            }
            offTimer.Stop();
            Logger.Log("オフタイマー停止: " + reason);

            if (reason == OffTimerStopReason.CountdownReached)
            {
                // This is the only reason that mutes. Manual, System and Error stops leave the
                // audio as it is.
                _muteController?.MutePC();
            }

            // The form's controls are touched only while the form is alive. The panel button below
            // is reset in every case.
            if (!IsDisposed)
            {
                btnOK.Enabled = true;
                cmbOffTimer.Enabled = true;
                btnCancel.Enabled = false;
                switch (reason)
                {
                    case OffTimerStopReason.CountdownReached:
                        labelRemain.Text = "オフタイマー：" + DateTime.Now.ToString("HH:mm") + " に消音しました";
                        break;
                    case OffTimerStopReason.Error:
                        labelRemain.Text = "オフタイマー：エラーで止まりました";
                        break;
                    default:
                        labelRemain.Text = "オフタイマー：取り消しました";
                        break;
                }
            }
            UpdatePanelMusicButton("ミュージック");

            if (reason == OffTimerStopReason.CountdownReached)
            {
                // The snooze form is brought forward last, after the UI and the panel button have
                // been reset.
                AppTool.BringToFrontSurely(Form_OFF_Music_Snooze.Instance, true, true);
            }
        }

        // スヌーズ：ミュートを解除して、同じ時間でオフタイマーをもう一度始める
        public void SnoozeOffTimer()
        {
            // The combo box text is left unchanged when the timer stops, so btnOK_Click parses the
            // same duration again. If that text is unreadable, it beeps and the PC stays unmuted.
            _muteController?.UnmutePC();
            btnOK_Click(this, EventArgs.Empty);
        }

        // アラームの時刻になった時（Form_TimeSynchronization から）
        public void OnAlarm()
        {
            // Alarm unmuting happens only when StartFLG is set. Otherwise the alarm leaves the
            // audio alone.
            if (!StartFLG) return;
            _muteController?.UnmuteSystemAudio();
            Logger.Log("アラーム: ミュート解除");
        }

        private void btnMute_Click(object sender, EventArgs e)
        {
            _muteController?.MutePC();
        }

        private void btnUnmute_Click(object sender, EventArgs e)
        {
            _muteController?.UnmutePC();
        }

        private void chkVolumeLimiter_CheckedChanged(object sender, EventArgs e)
        {
            CheckVolumeLimiterAndHighlight(chkVolumeLimiter.Checked);
        }

        // 音量リミッターを ON/OFF する。ON の間はチェックボックスを目立たせ、出力デバイスの音量を上限までに抑え続ける
        public void CheckVolumeLimiterAndHighlight(bool enable)
        {
            // Setting Checked raises CheckedChanged, which calls back here with Checked equal to
            // enable. That second call does the actual work.
            if (chkVolumeLimiter.Checked != enable)
            {
                // CheckedChanged からもう一度ここへ来る
                chkVolumeLimiter.Checked = enable;
                return;
            }
            chkVolumeLimiter.BackColor = enable ? Color.Orange : Color.Empty;
            if (enable)
            {
                // The stop flag is cleared so the first limiter tick does not stop the timer
                // straight away.
                GlobalObject_002.Instance.SerializeVar.AudioMediaManager_All_Stop_Flag = false;
                ApplyVolumeLimit();
                // The limit is applied once now and then every second, so volume the user raises
                // is pulled back within about a second.
                limiterTimer.Start();
            }
            else
            {
                limiterTimer.Stop();
            }
        }

        private void limiterTimer_Tick(object sender, EventArgs e)
        {
            // 終了・スリープの時は、音量に触らずに止める
            if (GlobalObject_002.Instance.SerializeVar.AudioMediaManager_All_Stop_Flag)
            {
                // The box stays checked and orange. Only CheckVolumeLimiterAndHighlight(true),
                // which also clears the flag, restarts the timer, though device changes still
                // apply the limit once.
                limiterTimer.Stop();
                return;
            }
            ApplyVolumeLimit();
        }

        private void ApplyVolumeLimit()
        {
            if (deviceManager == null) return;
            // The percentage becomes a scalar, for example 30 becomes 0.30. Volume is only ever
            // lowered to the limit, never raised.
            float limit = (float)numVolumeLimit.Value / 100f;
            try
            {
                foreach (MMDevice device in deviceManager.GetActiveOutputDevices())
                {
                    // A fresh device list is fetched on each call, and each device is disposed
                    // right after it is checked.
                    using (device)
                    {
                        if (device.AudioEndpointVolume.MasterVolumeLevelScalar > limit)
                        {
                            device.AudioEndpointVolume.MasterVolumeLevelScalar = limit;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends this pass over the devices; the next tick tries all of them
                // again.
                Console.WriteLine("音量の制限中にエラーが発生しました: " + ex.Message);
            }
        }

        private void btnPlayer_Click(object sender, EventArgs e)
        {
            // An already open player is reused, so repeated clicks do not create a second one.
            FormMusicPlayer player = Application.OpenForms.OfType<FormMusicPlayer>().FirstOrDefault() ?? new FormMusicPlayer();
            AppTool.BringToFrontSurely(player, false, true);
        }

        private void Form_ON_OFF_Music_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing by the user counts as a manual stop, so it does not mute. After the form is
            // disposed, Instance builds a new one.
            StopAll_UserFunc(OffTimerStopReason.Manual);
        }

        // 終了時：オフタイマー・リミッター・デバイスの監視を止めてから、フォームを破棄する
        public void StopMonitoringAndDispose()
        {
            // The System reason shows the cancelled text and never mutes. Everything is stopped
            // before Dispose so no timer or watcher callback reaches a disposed form.
            StopAll_UserFunc(OffTimerStopReason.System);
            Dispose();
        }

        // オフタイマー・リミッター・デバイスの監視・Delete キーの監視を止める
        private void StopAll_UserFunc(OffTimerStopReason reason)
        {
            // Order matters: the off-timer, then the limiter, then device monitoring and the key
            // filter, so no callback runs against released state.
            StopOffTimer(reason);
            limiterTimer.Stop();
            StopMonitoring();
            Application.RemoveMessageFilter(_deleteKeyFilter);
        }
    }
}
