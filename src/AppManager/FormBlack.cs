/*
 * Covers the primary screen with a black borderless form to protect the display, and runs the off
 * timer that closes chosen apps. Every show goes through FormBlack_Load, which sizes the form,
 * applies the topmost and brightness settings and resumes the elapsed seconds kept on FormMain.
 * Esc or a left double-click releases the form: a modal show gets a DialogResult, otherwise the
 * form is hidden and FormMain is called back. A one-second timer counts elapsed time while the off
 * timer is on and starts background closes for apps whose due time has passed.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace AppManager
{
    // 液晶保護の黒い画面（Esc キーか、左ダブルクリックで解除）
    public partial class FormBlack : Form
    {
        private static FormBlack _instance;
        public static FormBlack Instance
        {
            get
            {
                // A disposed form can't be shown again, so a closed instance is replaced by a
                // fresh one here.
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new FormBlack();
                }
                return _instance;
            }
        }

        // タスクバーを表示したままにするか（false ならタスクバーを隠して画面全体を覆う）
        public bool bool_TaskBar_Show = true;
        // オフタイマーの経過秒数（FormMain.KeepElapsedSec に残し、次に開いた時はそこから続ける）
        public int ElapsedSec;
        // 次に開いた時、経過秒数に加える差分
        public int DiffElapsedSec;
        // 操作パネル（FormToTaskTray）を黒い画面の上に出すか
        public bool FormToTaskTray_Visible = true;

        // ディスプレイ OFF の間だけ見えなくしている
        private bool _hiddenForMonitorPowerOff;

        // オフタイマーで閉じたエントリー（１回の実行（OffTimeSetTime）につき、１エントリー１度だけ閉じる）
        private static readonly HashSet<ProcessInfo> _offTimerClosedEntries = new HashSet<ProcessInfo>();
        /// <summary>
        /// _offTimerRunSetTime records which OffTimeSetTime the closed set belongs to; both fields
        /// are static, so the record survives the form being rebuilt.
        /// </summary>
        private static DateTime _offTimerRunSetTime = DateTime.MinValue;

        public FormBlack()
        {
            InitializeComponent();
            // 作り直した時（FormMain の btnExecFormBlack_Click_Func）は、新しい画面を Instance にする
            _instance = this;
            FormToTaskTray_Visible = GlobalObject_002.Instance.SerializeVar.FormToTaskTray_Visible;
            // The timer runs for the whole life of the form, even while it is hidden, so the off
            // timer keeps counting after the screen is released.
            timerOffTimer.Start();
        }

        // 表示するたびに呼ばれる（Load と、FormMain の btnExecFormBlack_Click から）
        public void FormBlack_Load(object sender, EventArgs e)
        {
            var sv = GlobalObject_002.Instance.SerializeVar;

            // 右クリックメニュー（アプリの画面へ戻る）
            if (FormMain.Instance != null && !FormMain.Instance.IsDisposed)
            {
                this.ContextMenuStrip = FormMain.Instance.FormBlackContextMenu_UserFunc;
            }

            Screen screen = Screen.PrimaryScreen;
            if (bool_TaskBar_Show)
            {
                // タスクバーは表示したまま、その他を覆う
                this.Bounds = screen.WorkingArea;
            }
            else
            {
                // タスクバーを隠して、画面全体を覆う
                new ShowTaskBar().TaskBar_AutoHide_ON_Setting();
                this.Bounds = screen.Bounds;
            }
            // Each show resets the monitor-off hiding, since a fresh show starts fully opaque.
            _hiddenForMonitorPowerOff = false;
            this.Opacity = 1.0;
            this.TopMost = sv.FormBlack_TopMost;

            if (FormToTaskTray_Visible == false && FormToTaskTray.Instance != null && !FormToTaskTray.Instance.IsDisposed)
            {
                FormToTaskTray.Instance.Visible = false;
            }

            // オフタイマーの経過秒数は FormMain に残した値から続ける
            if (FormMain.Instance != null && !FormMain.Instance.IsDisposed)
            {
                // DiffElapsedSec is a one-time adjustment that is added once and then cleared; for
                // example, KeepElapsedSec 120 and DiffElapsedSec 30 resume at 150.
                ElapsedSec = FormMain.Instance.KeepElapsedSec + DiffElapsedSec;
            }
            DiffElapsedSec = 0;
            ShowOffTimerLabel_UserFunc();

            // 明るさ（モーダルで開いた時は FormMain の btnExecFormBlack_Click_Func が変える）
            if (!this.Modal && sv.BrightnessSetFLG)
            {
                try { new BrightnessController().SetBrightness(sv.BrightnessSet_Before); } catch { }
            }

            this.Activate();
        }

        public void HideTemporarilyForMonitorPowerOff_UserFunc(bool hide)
        {
            // Visible は変えない（モーダル表示が終わってしまうため）。透明にして最前面を外すだけ
            if (hide)
            {
                // Hiding when the form is not visible or already hidden does nothing, and
                // restoring acts only after a matching hide, so repeated calls have no extra
                // effect.
                if (!this.Visible || _hiddenForMonitorPowerOff) return;
                _hiddenForMonitorPowerOff = true;
                this.TopMost = false;
                this.Opacity = 0.0;
            }
            else
            {
                if (!_hiddenForMonitorPowerOff) return;
                _hiddenForMonitorPowerOff = false;
                this.Opacity = 1.0;
                // TopMost is read again from the settings rather than remembered, so a setting
                // changed while the form was hidden takes effect on restore.
                this.TopMost = GlobalObject_002.Instance.SerializeVar.FormBlack_TopMost;
            }
        }

        private void FormBlack_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Escape) return;

            // 外部モニター接続時：ホットキーの誤動作を防止する（Esc では解除しない）
            if (FormMain.cbPreventing_Hotkey_Malfunctions_when_an_External_Display_is_Connected && Screen.AllScreens.Length >= 2) return;

            Release_UserFunc(DialogResult.Cancel);
        }

        private void FormBlack_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            Release_UserFunc(DialogResult.OK);
        }

        // 解除：OK はアプリの画面を隠したまま、Cancel はアプリの画面を表示する
        private void Release_UserFunc(DialogResult result)
        {
            // モーダルなら ShowDialog の後（btnExecFormBlack_Click_Func）で戻す
            if (this.Modal)
            {
                this.DialogResult = result;
                return;
            }

            // Hides the form rather than closing it, which keeps the same instance and its running
            // timer for the next show.
            this.Visible = false;

            var sv = GlobalObject_002.Instance.SerializeVar;
            if (sv.BrightnessSetFLG)
            {
                // BrightnessSet_After is applied on release, mirroring BrightnessSet_Before on
                // load; brightness errors are ignored.
                try { new BrightnessController().SetBrightness(sv.BrightnessSet_After); } catch { }
            }

            var main = FormMain.Instance;
            if (main == null || main.IsDisposed) return;
            if (result == DialogResult.OK)
            {
                main.btnExecFormBlack_DialogResult_OK_Func();
            }
            else
            {
                main.btnExecFormBlack_DialogResult_Cancel_Func();
            }
        }

        // オフタイマー：実行中（gBoolOffTimer）は経過秒数を数え、時刻・経過時間になったアプリを閉じる
        private void timerOffTimer_Tick(object sender, EventArgs e)
        {
            var sv = GlobalObject_002.Instance.SerializeVar;
            if (!sv.gBoolOffTimer)
            {
                labelOffTimer.Visible = false;
                return;
            }

            // Elapsed seconds follow timer ticks, not wall time; the total is also copied to
            // FormMain so it survives this form being rebuilt.
            ElapsedSec++;
            if (FormMain.Instance != null && !FormMain.Instance.IsDisposed)
            {
                FormMain.Instance.KeepElapsedSec = ElapsedSec;
            }
            ShowOffTimerLabel_UserFunc();

            CloseReachedOffTimerApps_UserFunc();
        }

        private void ShowOffTimerLabel_UserFunc()
        {
            labelOffTimer.Visible = GlobalObject_002.Instance.SerializeVar.gBoolOffTimer;
            labelOffTimer.Text = "オフタイマー実行中　経過 " + TimeSpan.FromSeconds(ElapsedSec).ToString(@"hh\:mm\:ss");
        }

        private void CloseReachedOffTimerApps_UserFunc()
        {
            SystemData sys = GlobalObject.Instance.SystemData;
            DateTime setTime = sys.OffTimeSetTime;
            // 開始時刻がまだ記録されていない（SetOffTimeSetTime の前）
            if (setTime == DateTime.MinValue) return;

            // 新しく実行した時は、閉じたエントリーを数え直す
            if (setTime != _offTimerRunSetTime)
            {
                _offTimerClosedEntries.Clear();
                _offTimerRunSetTime = setTime;
            }

            DateTime now = DateTime.Now;
            var names = new List<string>();
            bool remaining = false;
            // ToArray takes a snapshot, so changes to ProcessInfoList during the loop don't break
            // the enumeration.
            foreach (ProcessInfo rec in sys.Parameter.ProcessInfoList.ToArray())
            {
                if (!rec.Enable || !rec.EnableOffTimer) continue;
                if (!rec.EnableOffTimerTime && !rec.EnableOffTimerTerm) continue;
                // Entries already closed in this run are skipped, so each entry is closed at most
                // once per OffTimeSetTime even though the timer keeps ticking.
                if (_offTimerClosedEntries.Contains(rec)) continue;

                // An entry that is not yet due sets remaining, which keeps the off timer running
                // for it.
                if (now < GetOffTimerDue_UserFunc(rec, setTime))
                {
                    remaining = true;
                    continue;
                }
                _offTimerClosedEntries.Add(rec);
                names.Add(rec.Name);
            }

            if (names.Count > 0)
            {
                // Process_Close_Func_001 は１プロセスにつき最大 10 秒ほど待つので、別スレッドで閉じる
                Task.Run(() =>
                {
                    // names is built fresh on each tick, so only this background task uses it;
                    // names are closed in order, and a failure beeps and moves on to the next
                    // name.
                    foreach (string name in names)
                    {
                        try
                        {
#pragma warning disable CS0618 // 型またはメンバーが旧型式です
                            FormMain.Process_Close_Func_001(name);
#pragma warning restore CS0618 // 型またはメンバーが旧型式です
                        }
                        catch
                        {
                            Console.Beep();
                        }
                    }
                });
            }

            // 全部閉じたらオフタイマーを終える
            if (!remaining)
            {
                // The timer ends only when no enabled, unclosed entry is left to wait for; if no
                // entry qualifies at all, the first tick after a start time is recorded turns the
                // off timer off.
                GlobalObject_002.Instance.SerializeVar.gBoolOffTimer = false;
                if (FormMain.Instance != null && !FormMain.Instance.IsDisposed)
                {
                    FormMain.Instance.wBoolOffTimer = false;
                }
                labelOffTimer.Visible = false;
            }
        }

        // 閉じる時刻：時刻指定は OffTimeSetTime の後で最初に来る OffTime の時:分、
        // 経過時間指定は OffTimeSetTime から OffTime の時:分だけ経った時（両方なら早い方）
        private static DateTime GetOffTimerDue_UserFunc(ProcessInfo rec, DateTime setTime)
        {
            TimeSpan hm = new TimeSpan(rec.OffTime.Hour, rec.OffTime.Minute, 0);
            DateTime due = DateTime.MaxValue;
            if (rec.EnableOffTimerTime)
            {
                // Time mode takes the start day's date plus hh:mm and moves to the next day when
                // that is not after the start; a start at 22:00 with OffTime 06:30 gives 06:30 the
                // next day, and a start at 05:00 gives 06:30 the same day.
                DateTime at = setTime.Date.Add(hm);
                if (at <= setTime) at = at.AddDays(1);
                due = at;
            }
            if (rec.EnableOffTimerTerm)
            {
                // Term mode treats OffTime's hours and minutes as a duration, dropping its
                // seconds; a start at 22:00 with 01:30 gives 23:30. When both modes are on, the
                // earlier time wins.
                DateTime after = setTime.Add(hm);
                if (after < due) due = after;
            }
            // DateTime.MaxValue is left only when neither mode is on, a case the caller has
            // already excluded.
            return due;
        }
    }
}
