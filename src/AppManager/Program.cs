/*
 * Entry point: sets up Windows Forms rendering, loads the main system settings into
 * GlobalObject_002 before the main form exists, and then runs the message loop on FormMain.
 */
using System;
using System.Windows.Forms;

namespace AppManager
{
    public static class Program
    {
        [STAThread]
        [Obsolete]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            ReadSystemData_Main();
            Application.Run(new FormMain());
        }

        // システム Config ファイル（SystemData_Main.xml）の読み込み
        // （FormMain の作成より先：OnHandleCreated と操作パネルの表示がもう設定値を使う）
        public static void ReadSystemData_Main()
        {
            GlobalObject_002.DataPath = AppTool.GetRootFolder() + "\\Data";
            FileManager.CheckExistDirectoryAndCreate(GlobalObject_002.DataPath);
            GlobalObject_002.SysFileName = GlobalObject_002.DataPath + "\\SystemData_Main.xml";
            try
            {
                // A failed read is signalled only by a beep, and start-up continues with whatever
                // GlobalObject_002 already holds.
                GlobalObject_002.Instance.Read_002(GlobalObject_002.SysFileName);
            }
            catch (Exception)
            {
                System.Console.Beep();
            }
        }
    }
}
