using System;
using System.Windows.Forms;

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

        private void FormMain_Load(object sender, EventArgs e)
        {
        }
    }
}
