/*
 * Holds the application settings as public fields that XmlSerializer writes to and reads from one
 * XML file; fields marked [XmlIgnore] live only in memory for the current run. GlobalObject_002 is
 * a lazily created singleton holding the current SerializeVar. Read_002 replaces it from disk, or
 * creates the file from defaults, while keeping the in-memory flags. Write_and_Backup_002 writes
 * it back and can also copy the file to a .bak.
 */
using System.IO;
using System.Xml.Serialization;

namespace AppManager
{
    // Data\SystemData_Main.xml に保存する設定値
    public class SerializeVar
    {
        // 画面の明るさ
        public bool BrightnessSetFLG;
        public int BrightnessSet_Val = 50;
        public int BrightnessSet_Before = 8;
        public int BrightnessSet_After = 50;
        public int BrightnessSet_END = 50;
        public bool BrightnessUP_When_TaskBarShow;

        // 更新チェック
        public string Form_Main_Skip_Update_Versions = "";
        public string Form_Main_Update_Versions = "";

        // 電源・セッション（今回の起動中だけの状態は保存しない）
        [XmlIgnore]
        public bool Form_Main_SystemEvents_SessionEnding_FLG;
        /// <summary>
        /// This flag is set on exit or sleep, and the music form's off-timer and limiter ticks stop
        /// when they see it.
        /// </summary>
        [XmlIgnore]
        public bool AudioMediaManager_All_Stop_Flag;
        public bool Sleep_UnEnabled;
        public int Sleep_Hour = 1;

        // リストの選択と名称
        public string Select_Setting_Num = "1";
        public string Setting_1_Name = "ユーザー設定１";
        public string Setting_2_Name = "ユーザー設定２";
        public string Setting_3_Name = "ユーザー設定３";

        // オフタイマー・液晶保護
        [XmlIgnore]
        public bool gBoolOffTimer;
        public bool FormBlack_TopMost;

        // タスクトレイ・操作パネル
        public bool TaskTrayOption;
        public int FormToTaskTray_Left;
        public int FormToTaskTray_Top;
        public bool FormToTaskTray_Visible = true;
        public bool Form_TimeSynchronization_StartUpClock;
        public bool cbStartUp_Checked;

        // ランチャ
        public bool Form_Main_chkQuickExecMode;
        public bool Form_Main_chkExecMode_HWND_TOPMOST;

        // 音声ガイド
        public bool chkShort_FormMainEnabledSpeak;
        public bool chkLong_FormMainEnabledSpeak;
        public bool chkLong_FormBlackEnabledSpeak;
        public bool chkLong_ON_OFF_MusicEnabledSpeak;
        public bool chkLoad_CustomTemp_Brightness_Ctrl_LL;

        // オプション
        public bool cbDo_not_Use_the_FormMonitorPanel_Func;
        public bool cbDo_not_Reset_Display_Brightness_Flag;
        public bool cbHideTaskbarByDefault;
        [XmlIgnore]
        public bool AppStarted_TaskBarAutoHide;     // 起動時に決めるタスクバーの「自動的に隠す」
        public bool cbImplement_Measures_to_Prevent_BurnIn_on_External_Displays;
        public bool cbPreventing_Hotkey_Malfunctions_when_an_External_Display_is_Connected;
        public string SetDefaultClockSizePreset = "Small";
        public bool FormOption_cbUseFormBlackScreenAsScreensaver_Flag;
        public int FormOption_numericUpDown_For_FormBlackScreen = 10;
        public bool IsWindows10OrGreater_Flag;
    }

    // SystemData_Main.xml を扱うグロバールなオブジェクト（GlobalObject と並ぶ）
    public class GlobalObject_002
    {
        private static GlobalObject_002 _instance;

        public static string DataPath { get; set; }      //Dataフォルダのパス
        public static string SysFileName { get; set; }   //SystemData_Main.xml のパス

        /// <summary>
        /// Replaced as a whole by Read_002, so code that holds an older SerializeVar reference
        /// keeps seeing the old values.
        /// </summary>
        public SerializeVar SerializeVar { get; set; } = new SerializeVar();

        private GlobalObject_002()
        {
        }

        public static GlobalObject_002 Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new GlobalObject_002();
                }
                return _instance;
            }
        }

        // ファイルが無い時は、初期値でファイルを作る。保存しない（起動中だけの）値はそのまま引き継ぐ
        public void Read_002(string path)
        {
            // The old object is kept so the [XmlIgnore] fields survive the reload.
            SerializeVar old = SerializeVar;
            if (!File.Exists(path))
            {
                SerializeVar = new SerializeVar();
                // When the file is missing, the defaults are written, with no backup.
                Write_and_Backup_002(path, true);
            }
            else
            {
                // Fields missing from the file keep the initial values declared above, for example
                // Sleep_Hour = 1.
                var ser = new XmlSerializer(typeof(SerializeVar));
                using (var fs = File.OpenRead(path))
                    SerializeVar = (SerializeVar)ser.Deserialize(fs);
            }
            // Deserialization produces a new object with these flags false, so copying them back
            // keeps the current run's state across a reload.
            SerializeVar.Form_Main_SystemEvents_SessionEnding_FLG = old.Form_Main_SystemEvents_SessionEnding_FLG;
            SerializeVar.AudioMediaManager_All_Stop_Flag = old.AudioMediaManager_All_Stop_Flag;
            SerializeVar.gBoolOffTimer = old.gBoolOffTimer;
            SerializeVar.AppStarted_TaskBarAutoHide = old.AppStarted_TaskBarAutoHide;
        }

        // noBackup が False の時は、書いた後に path + ".bak" へ控えを作る
        public void Write_and_Backup_002(string path, bool noBackup)
        {
            var ser = new XmlSerializer(typeof(SerializeVar));
            // File.Create truncates any existing file before the XML is written.
            using (var fs = File.Create(path))
                ser.Serialize(fs, SerializeVar);
            if (!noBackup)
            {
                // The backup is copied only after the write has finished. Overwrite is true, so
                // the .bak always holds the latest saved copy.
                File.Copy(path, path + ".bak", true);
            }
        }
    }
}
