/*
 * Registers authentication components and a registration script for a runtime, and reveals the
 * stop buttons on a loading dialog after a delay. RegisterTCoreDLL sends setup requests through
 * the shared memberAPI object. ExecTCoreBatch reads the runtime's executable path from the
 * registry, finds Components\RegAPI.bat beside it, and runs the script hidden, waiting for it to
 * exit. ShowStopAppLoadingButton receives the dialog as an untyped state object and moves the
 * change onto the UI thread. All three log exceptions instead of throwing them.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Principal;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using I4Framework;
using I4Framework.Define;
using TCMemberLoginAPILib;
using TCAction;

namespace APPManager {
  public partial class MainContent : UserControl {
    #region Method
    /// <summary>
    /// 服務註冊TCoreDLL
    /// </summary>
    public static void RegisterTCoreDLL(int is32or64) {
      // Failures are only logged, so a failed registration never reaches the caller; a null
      // memberAPI makes the method do nothing, not even log.
      try {
        if(memberAPI != null) {
          Func.SystemLogger(LogStatus.DEBUG, null, "[RegisterTCoreDLL] start is32or64=" + is32or64);

          object result = null;

          //先安裝預設的DLL
          memberAPI.DoSomething(
            (int)MessageType.SETUP_AUTHENICATION_DLL,
            1,
            "",
            ref result);

          // Only 32 or 64 is passed through as the DLL choice; any other value, such as 0, sends 1
          // again, the same request as the first call.
          if(
            is32or64 == 32
            || is32or64 == 64
          ) {
            //再安裝自定的DLL
            result = null;
            memberAPI.DoSomething(
              (int)MessageType.SETUP_AUTHENICATION_DLL,
              is32or64,
              "",
              ref result
            );
          }
          else {
            //再安裝相容性高的DLL
            result = null;
            memberAPI.DoSomething(
              (int)MessageType.SETUP_AUTHENICATION_DLL,
              1,
              "",
              ref result
            );
          }

          Func.SystemLogger(LogStatus.DEBUG, null, "[RegisterTCoreDLL] end");
        }
      }
      catch(Exception ex) {
        Func.SystemLogger(LogStatus.ERROR, null, ex.Message + Environment.NewLine + ex.StackTrace);
      }
    }//RegisterTCoreDLL

    /// <summary>
    /// 執行Components底下的名稱叫做RegAPI.bat的檔案
    /// </summary>
    public static void ExecTCoreBatch() {
      try {
        // The EndsWith check adds the suffix only once, so repeated calls never build "_SIM_SIM";
        // the change persists in the shared name used by later code.
        if(SessionType == "SIM"
          && !TCSystemName.EndsWith("_SIM")
        ) {
          //模擬模式要在後面加上_SIM
          TCSystemName += "_SIM";
        }

        // GetValue returns null for a missing key and the "" default for a missing value; either
        // way tcoreexe stays empty, File.Exists is false, and the method ends without logging.
        Object keyValue = Microsoft.Win32.Registry.GetValue(
          @"HKEY_LOCAL_MACHINE\Software\" + @"JALRELOR\" + TCSystemName,
          "TCore",
          ""
        );
        string tcoreexe = "";
        if(keyValue != null) {
          tcoreexe = keyValue.ToString();
        }

        if(File.Exists(tcoreexe)) {
          FileInfo tcoreFi = new FileInfo(tcoreexe);
          // For example, an executable at C:\X\TCore.exe gives C:\X\Components\RegAPI.bat.
          string batfile = tcoreFi.DirectoryName + "\\Components\\RegAPI.bat";
          if(File.Exists(batfile)) {
            Func.SystemLogger(LogStatus.DEBUG, null, "start register " + batfile);

            ProcessStartInfo psi = new ProcessStartInfo();
            psi.FileName = batfile;

            FileInfo psi_fi = new FileInfo(batfile);
            // Relative paths inside the script then resolve from its own folder.
            psi.WorkingDirectory = psi_fi.DirectoryName;
            psi.UseShellExecute = false;
            psi.WindowStyle = ProcessWindowStyle.Hidden;
            psi.CreateNoWindow = true;

            if(IsInRole_Administrator && Environment.OSVersion.Version.Major >= 6) {
              psi.Verb = "runas";
            }

            Process regApiProcess = Process.Start(psi);
            // This blocks the calling thread until the script finishes.
            regApiProcess.WaitForExit();
            regApiProcess.Close();

            Func.SystemLogger(LogStatus.DEBUG, null, "end register " + batfile);
          }
          else {
            Func.SystemLogger(LogStatus.DEBUG, null, batfile + " 不存在");
          }
        }

      }
      catch(Exception ex) {
        Func.SystemLogger(LogStatus.ERROR, null, ex.Message + Environment.NewLine + ex.StackTrace);
      }
    }//ExecTCoreBatch

    /// <summary>
    /// 多少後顯示停止應用程式的按鈕
    /// <para>傳入 loadingDialog (DialogWindow) </para>
    /// </summary>
    /// <param name="state"></param>
    private void ShowStopAppLoadingButton(object state) {
      try {
        // A state of any other type casts to null and nothing happens.
        DialogWindow loadingDialog = state as DialogWindow;
        if(loadingDialog != null) {
          // Controls may only be changed on the UI thread; BeginInvoke queues the work and returns
          // without waiting.
          this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new ThreadStart(delegate() {
            try {
              // The buttons appear only if the dialog is still visible when the queued work runs,
              // so a dialog hidden before the delay stays unchanged.
              if(loadingDialog != null
                && loadingDialog.Visibility == Visibility.Visible
              ) {
                loadingDialog.grid_buttons.Visibility = Visibility.Visible;
              }
            }
            catch(Exception ex) {
              Func.SystemLogger(LogStatus.ERROR, this, ex.Message + System.Environment.NewLine + ex.StackTrace);
            }
            return;
          }));
        }
      }
      catch(Exception ex) {
        Func.SystemLogger(LogStatus.ERROR, null, ex.Message + Environment.NewLine + ex.StackTrace);
      }
    }//ShowStopAppLoadingButton
    #endregion
  }
}
