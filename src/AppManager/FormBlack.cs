using System;
using System.Windows.Forms;

namespace AppManager
{
    // 液晶保護の黒い画面
    public partial class FormBlack : Form
    {
        public static FormBlack Instance { get; private set; }

        public bool bool_TaskBar_Show;
        public int ElapsedSec;
        public int DiffElapsedSec;
        public bool FormToTaskTray_Visible;

        public FormBlack()
        {
            Instance = this;
        }

        public void FormBlack_Load(object sender, EventArgs e)
        {
        }

        public void HideTemporarilyForMonitorPowerOff_UserFunc(bool hide)
        {
        }
    }
}
