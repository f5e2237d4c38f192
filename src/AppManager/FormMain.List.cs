using System;
using System.Drawing;

namespace AppManager
{
    // リスト表示（アプリの配置の一覧）の補助
    public partial class FormMain
    {
        public string MyProcessName = "";
        public string SysProcessName = "";
        public string DevProcessName = "";
        public int MyProcessIDX = -1;

        public bool OffTime_Before_Now_Fix;
        public bool Modal_FLG;
        public int KeepElapsedSec;
        public bool wBoolOffTimer;
        public bool RightClick_MenuFLG;
        public bool ReedError_AppLists;

        private bool EnabledFalse_DontRemove()
        {
            return true;
        }

        public Image GetICON_ByFileName(string fileName)
        {
            return null;
        }

        private void PreCheckMaxmized(IntPtr hWnd, string name)
        {
        }
    }
}
