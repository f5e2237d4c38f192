/*
 * Shows a clock updated every second. When the alarm is on and the hour and minute match the
 * picker, it highlights the clock for that whole minute. In the first second of that minute it
 * brings the form forward, notifies the music form and beeps. A user close only hides the form, so
 * the timer keeps checking for the alarm.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AppManager
{
    // アラーム時計
    // 今の時刻を１秒ごとに出し、アラームの時刻になったら最前面に出して時計を目立たせる
    public partial class Form_TimeSynchronization : Form
    {
        private static Form_TimeSynchronization _instance;
        public static Form_TimeSynchronization Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new Form_TimeSynchronization();
                }
                return _instance;
            }
            set { _instance = value; }
        }

        // 鳴らした分（同じ分の間に二度鳴らさない）
        private DateTime _lastAlarmMinute = DateTime.MinValue;

        public Form_TimeSynchronization()
        {
            InitializeComponent();

            // フォームのアイコンを変更する
            this.Icon = AppManager.Properties.Resources.APL_ICON_002;

            // 最大化禁止
            this.MaximizeBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;

            // The alarm time defaults to 07:00. Only its hour and minute are compared later.
            dtpAlarm.Value = DateTime.Today.AddHours(7);
        }

        // 表示の度に呼ばれる（FormMain がタスクトレイへしまう時にも）
        public void Form_TimeSynchronization_Load(object sender, EventArgs e)
        {
            // Setting Checked fires CheckedChanged when the value differs, and that handler writes
            // the settings file again.
            chkStartUpClock.Checked = GlobalObject_002.Instance.SerializeVar.Form_TimeSynchronization_StartUpClock;
            ShowClock();
            timer1.Start();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            ShowClock();
        }

        private void ShowClock()
        {
            DateTime now = DateTime.Now;
            labelClock.Text = now.ToString("HH:mm:ss");

            // アラームの時刻の１分間は時計を目立たせる。その最初の１回だけ最前面に出す
            bool ringing = chkAlarm.Checked && now.Hour == dtpAlarm.Value.Hour && now.Minute == dtpAlarm.Value.Minute;
            labelClock.BackColor = ringing ? Color.Orange : Color.Black;
            // Seconds are dropped, and the date is part of the key. This lets the same alarm time
            // fire again the next day but only once in a given minute.
            DateTime minute = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0);
            if (ringing && _lastAlarmMinute != minute)
            {
                _lastAlarmMinute = minute;
                AppTool.BringToFrontSurely(this, true, true);
                // The music form unmutes only when its StartFLG is set, so an alarm alone may
                // leave the audio muted.
                Form_ON_OFF_Music.Instance.OnAlarm();
                // ビープ音を鳴らす
                System.Console.Beep();
            }
        }

        // ×で閉じても隠すだけ（アラームは生きたまま。時刻になったら最前面に出る）
        private void Form_TimeSynchronization_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close is cancelled. Other close reasons, such as application exit or
            // Windows shutdown, let the form close.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                TopMost = false;
                Visible = false;
            }
        }

        private void chkStartUpClock_CheckedChanged(object sender, EventArgs e)
        {
            GlobalObject_002.Instance.SerializeVar.Form_TimeSynchronization_StartUpClock = chkStartUpClock.Checked;
            // The setting is saved at once, without a .bak copy.
            GlobalObject_002.Instance.Write_and_Backup_002(GlobalObject_002.SysFileName, true);
        }
    }
}
