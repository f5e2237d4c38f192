/*
 * Startup sequence: ends earlier instances, loads the selected settings list, and puts the saved
 * values back on the controls. It then sets up the taskbar, the launcher tabs, the tray icon, the
 * monitor panels, the power and session handlers, and finally idle monitoring. The launcher paths
 * must be set before UpdateLauncherData reads them.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace AppManager
{
    // FormMain の起動時の処理
    public partial class FormMain
    {
        public static FormMain Instance { get; set; }

        // FormOption が設定する（外部モニターの焼き付き防止・ホットキー誤動作防止）
        public static bool cbImplement_Measures_to_Prevent_BurnIn_on_External_Displays;
        public static bool cbPreventing_Hotkey_Malfunctions_when_an_External_Display_is_Connected;

        public MonitorPanelManager MonitorPanelMgr;

        [Obsolete]
        private void FormMain_Load(object sender, EventArgs e)
        {
            // 前に起動したままの同じアプリは終了させる（一つだけ動かす）
            TerminateExistingProcesses();

            // One settings object is read from and written back throughout this method.
            SerializeVar sv = GlobalObject_002.Instance.SerializeVar;

            // 選択中のリスト（SystemData_N.xml）を読み込んで表示する
            string num = sv.Select_Setting_Num;
            radioButton1_Setting.Text = sv.Setting_1_Name;
            radioButton2_Setting.Text = sv.Setting_2_Name;
            radioButton3_Setting.Text = sv.Setting_3_Name;
            CheckSettingRadioButton(num);
            sv.Select_Setting_Num = num;
            GlobalObject.DataPath = GlobalObject_002.DataPath;
            // Example: number "2" gives DataPath\SystemData_2.xml.
            GlobalObject.SysFileName = GlobalObject.DataPath + @"\SystemData_" + num + ".xml";
            try
            {
                // If the read fails, the program beeps and the SystemData_0.xml copy below is
                // skipped.
                GlobalObject.Instance.SystemData.Read(GlobalObject.SysFileName);
                // 「リスト情報を 起動時に復帰」（btnRecovery）が読む、起動時のリスト
                GlobalObject.Instance.SystemData.Write(GlobalObject.DataPath + @"\SystemData_0.xml");
            }
            catch (Exception)
            {
                System.Console.Beep();
            }
            dataGridView_Rows_Clear_And_ColumnsSet();
            DispList(-1);

            // 保存した設定を画面に戻す（変更イベントが保存し直すので、先に値を取っておく）
            bool sleepUnEnabled = sv.Sleep_UnEnabled;
            int sleepHour = sv.Sleep_Hour;
            bool quickExecMode = sv.Form_Main_chkQuickExecMode;
            bool execModeTopMost = sv.Form_Main_chkExecMode_HWND_TOPMOST;
            // A saved hour outside the control's range is ignored, because setting a NumericUpDown
            // outside Minimum..Maximum throws.
            if (sleepHour >= numericUpDown_ForSleepTIme.Minimum && sleepHour <= numericUpDown_ForSleepTIme.Maximum)
            {
                numericUpDown_ForSleepTIme.Value = sleepHour;
            }
            cbSleepTime.Checked = sleepUnEnabled;
            cbHideTaskbarByDefault.Checked = sv.cbHideTaskbarByDefault;
            chkQuickExecMode.Checked = quickExecMode;
            chkExecMode_HWND_TOPMOST.Checked = execModeTopMost;
            ShowSpeakSwitches_UserFunc();
            btnStartUp.Text = sv.cbStartUp_Checked ? "✔ スタートアップに登録済み" : "スタートアップに登録する";
            cbImplement_Measures_to_Prevent_BurnIn_on_External_Displays = sv.cbImplement_Measures_to_Prevent_BurnIn_on_External_Displays;
            cbPreventing_Hotkey_Malfunctions_when_an_External_Display_is_Connected = sv.cbPreventing_Hotkey_Malfunctions_when_an_External_Display_is_Connected;

            // 起動時のタスクバーの「自動的に隠す」を記録する（「デフォルトでタスクバーを非表示にする」なら隠す）
            sv.AppStarted_TaskBarAutoHide = sv.cbHideTaskbarByDefault || new ShowTaskBar().IsAutoHide_UserFunc();
            new ShowTaskBar().ShowTaskBar_INIT();

            // ランチャーモードで開く（デザイナーの btnLauncher の表示に合わせる）
            btnLauncher.Text = "【 マ ニ ア ッ ク ・ ラ ン チ ャ ー ・ モ ー ド  】";
            btnLauncher_Click(sender, e);
            tabLauncher.DragEnter += tabLauncher_DragEnter;
            tabLauncher.DragOver += tabLauncher_DragOver;
            tabLauncher.DragDrop += tabLauncher_DragDrop;
            // Only the pages that exist now get these handlers here; later pages get them in
            // AddLauncherTabPage.
            foreach (TabPage page in tabLauncher.TabPages)
            {
                page.DragEnter += tabPage_DragEnter;
                page.DragOver += tabPage_DragOver;
                page.DragDrop += tabPage_DragDrop;
            }
            // Set before UpdateLauncherData, which needs them; SaveIcon and DrawExeIcon also build
            // their paths from dataFolderPath.
            dataFilePath = System.IO.Path.Combine(AppTool.GetRootFolder(), "Data", "launcherData.dat");
            dataFolderPath = System.IO.Path.Combine(AppTool.GetRootFolder(), "Data", "launcherData");
            FileManager.CheckExistDirectoryAndCreate(dataFolderPath);
            UpdateLauncherData();

            // タスクトレイのアイコン（メニューとクリック）
            InitializeNotifyIcon_UserFunc();

            // モニターごとのパネルと黒い画面
            MonitorPanelMgr = new MonitorPanelManager();
            MonitorPanelMgr.Start();

            // 電源・セッションの監視
            HookPowerModeChanged_OnMain_UserFunc();
            SystemEvents.PowerModeChanged += SystemEvents_PowerModeChanged;
            SystemEvents.SessionEnding += SystemEvents_SessionEnding;
            SystemEvents.SessionSwitch += SystemEvents_SessionSwitch;

            // アイドル監視（MonitorPanelManager.Start が設定を読み直すので、読み直した値を使う）
            ResetScreensaverIdle_UserFunc();
            // Started last, after the idle state has been reset.
            _idleCheckTimer.Start();
        }
    }
}
