using System;
using System.Windows.Forms;

namespace AppManager
{
    // アラーム時計
    public partial class Form_TimeSynchronization : Form
    {
        public static Form_TimeSynchronization Instance { get; set; }

        public Form_TimeSynchronization()
        {
            Load += Form_TimeSynchronization_Load;
        }

        public void Form_TimeSynchronization_Load(object sender, EventArgs e)
        {
        }
    }
}
