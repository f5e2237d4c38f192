/*
 * Runs the steps that follow a login and the launch of an external app, through small helper
 * objects whose methods are queued on the owner's Dispatcher or run as thread starts. On login,
 * LoginHandlers updates the loading dialog and login window, shows the main window, the risk
 * disclosure, the expiry, weak-password and error dialogs, and hands cgi data to the member API.
 * ExpireCheckHandlers narrows the shared member_left_day, member_expire and is_member_expired
 * values that ShowMemberExpireWindow later reads. On launch, AppProcessState waits for the started
 * process's window and brings it forward, while ExecuteAppState and AppLoadingState hold the app
 * details, loading dialog, timer and cached delegates. AppLoadingState's cleanup methods then
 * clear the gray overlay, dispose the timer, close the dialog and re-enable the app list item.
 */
namespace APPManager {
    
    
    /// <summary>
    /// MainContent
    /// </summary>
    public partial class MainContent : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        private sealed partial class LoginHandlers {
            
            /// <summary>
            /// Sets the loading progress to 100, hides a visible login window and closes the
            /// loading dialog, then shows the main window unless the login is external. It then
            /// decides between the risk disclosure and auto-run, and last pushes every non-empty
            /// cgi key to the member API; an exception at any step is logged and ends the method.
            /// </summary>
            internal void OnLoginCompleted() {
                try {
                    // Progress is raised to 100 before any check, so the bar fills even when the
                    // login window is not visible and the dialog stays open.
                    if ((Common.loadingDialog != null)) {
                        Common.loadingDialog.progress.Value = 100D;
                    }
                    // The hide, timer, tray and dialog cleanup runs only while the login window is
                    // still visible; the later steps run whenever loginWin is not null.
                    if ((loginWin != null)) {
                        if ((loginWin.Visibility == System.Windows.Visibility.Visible)) {
                            loginWin.Hide();
                            // Failures in disposing the timer or loading the tray icon file are
                            // swallowed here, so the loading dialog below still closes.
                            try {
                                // The tray timer is disposed and then set to null, so another
                                // completion finds null and skips the second Dispose.
                                if ((this.owner.sysTrayTimer != null)) {
                                    this.owner.sysTrayTimer.Dispose();
                                    this.owner.sysTrayTimer = null;
                                }
                                if ((m_notifyIcon != null)) {
                                    // The icon path is the dictionaries path plus
                                    // "Images\\AppLogo.ico"; a missing file throws and lands in
                                    // the empty catch, leaving the old icon in place.
                                    m_notifyIcon.Icon = new System.Drawing.Icon(I4Framework.Prop.AppDictionariesAPath + "Images\\AppLogo.ico");
                                }
                            }
                            catch (System.Exception ) {
                            }
                            // Clearing Common.loadingDialog after Close lets CloseLoadingDialog
                            // and later checks see that no dialog is left open.
                            if ((Common.loadingDialog != null)) {
                                Common.loadingDialog.Close();
                                Common.loadingDialog = null;
                            }
                        }
                        // An external login leaves the main window hidden here; the disclosure and
                        // cgi steps below still run.
                        if ((extern_login == false)) {
                            this.owner.ShowMainWindow(false, -1D, -1D);
                        }
                        // The setting is compared as text, so only the exact strings "1" and "0"
                        // pick a branch below; any other value shows no disclosure and starts no
                        // auto-run.
                        string showRiskDisclosure = I4Framework.Func.GetAppCommonProperty("ShowRiskDisclosure", "0").ToString();
                        try {
                            I4Framework.Func.SystemLogger(I4Framework.Define.LogStatus.Debug, this.owner, "ShowRiskDisclosure = " + showRiskDisclosure + " Common.autoLogin = " + Common.autoLogin.ToString());
                            // Example: ShowRiskDisclosure "1" with autoLogin true takes the else
                            // branch, which needs "0", so neither the disclosure nor the auto-run
                            // happens.
                            if (((showRiskDisclosure == "1") 
                                        && (Common.autoLogin == false))) {
                                // The main window stays disabled while the modal disclosure is
                                // open and is enabled again after it closes, whichever way the
                                // user answers.
                                System.Windows.Application.Current.MainWindow.IsEnabled = false;
                                RiskDisclosureWindow riskDisclosureWindow = new RiskDisclosureWindow();
                                riskDisclosureWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                                riskDisclosureWindow.ShowInTaskbar = true;
                                riskDisclosureWindow.ShowDialog();
                                // Accepting queues AutoRunMC at ContextIdle, so it runs after this
                                // handler returns and the Dispatcher has handled work of higher
                                // priority.
                                if ((riskDisclosureWindow.DialogResult == true)) {
                                    if ((I4Framework.Func.GetAppGlobalPermanentData("StartAutoRunMC", "0", false) == "1")) {
                                        this.owner.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ContextIdle, new System.Threading.ThreadStart(this.AutoRunAfterDisclosure));
                                    }
                                }
                                else {
                                    // Any DialogResult other than true, closing the window
                                    // included, closes the system.
                                    this.owner.CloseSystem(false, false, true);
                                }
                                System.Windows.Application.Current.MainWindow.IsEnabled = true;
                            }
                            else {
                                // With disclosure off, auto-run depends only on the StartAutoRunMC
                                // flag, read as permanent data with "0" as the default.
                                if (((showRiskDisclosure == "0") 
                                            && (I4Framework.Func.GetAppGlobalPermanentData("StartAutoRunMC", "0", false) == "1"))) {
                                    this.owner.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ContextIdle, new System.Threading.ThreadStart(this.AutoRunWithoutDisclosure));
                                }
                            }
                        }
                        catch (System.Exception ex) {
                            I4Framework.Func.SystemLogger(I4Framework.Define.LogStatus.Error, this.owner, ex.Message + System.Environment.NewLine + ex.StackTrace);
                        }
                        // Each value is converted with ToString before it is passed on; an empty
                        // key is skipped, and an exception from an entry ends the loop through the
                        // outer catch.
                        foreach (string key in Common.hash_cgi_data.Keys) {
                            if ((key != "")) {
                                MainContent.memberAPI.SetGeneralService(key, Common.hash_cgi_data[key].ToString());
                                I4Framework.Func.SystemLogger(I4Framework.Define.LogStatus.Debug, this.owner, "[SetGeneralService] " + key);
                            }
                        }
                    }
                }
                catch (System.Exception ex) {
                    I4Framework.Func.SystemLogger(I4Framework.Define.LogStatus.Error, this.owner, ex.Message + System.Environment.NewLine + ex.StackTrace);
                }
            }
            
            /// <summary>
            /// Queued at ContextIdle only after the risk disclosure is accepted; it runs AutoRunMC
            /// and logs any exception, so a failure does not reach the Dispatcher.
            /// </summary>
            internal void AutoRunAfterDisclosure() {
                try {
                    this.owner.AutoRunMC();
                }
                catch (System.Exception ex) {
                    I4Framework.Func.SystemLogger(I4Framework.Define.LogStatus.Error, this.owner, ex.Message + System.Environment.NewLine + ex.StackTrace);
                }
            }
            
            /// <summary>
            /// Queued at ContextIdle when no disclosure is shown; it runs the same AutoRunMC call
            /// with the same logging as AutoRunAfterDisclosure.
            /// </summary>
            internal void AutoRunWithoutDisclosure() {
                try {
                    this.owner.AutoRunMC();
                }
                catch (System.Exception ex) {
                    I4Framework.Func.SystemLogger(I4Framework.Define.LogStatus.Error, this.owner, ex.Message + System.Environment.NewLine + ex.StackTrace);
                }
            }
            
            /// <summary>
            /// Shows the modal expiry notice from the values that CheckPermissionExpire records.
            /// </summary>
            internal void ShowMemberExpireWindow() {
                try {
                    // All three must hold: a non-empty login id, a non-empty expiry text and the
                    // expired flag; otherwise nothing is shown.
                    if (((login_id != "") 
                                && ((member_expire != "") 
                                && (is_member_expired == true)))) {
                        MemberExpireWindow memberExpireWin = new MemberExpireWindow(login_id, member_expire, member_left_day);
                        // The main window becomes the owner only when it is allowed, visible and
                        // loaded; otherwise the dialog opens without an owner.
                        if (((DoNotShowMainWindow != "1") 
                                    && ((System.Windows.Application.Current.MainWindow.Visibility == System.Windows.Visibility.Visible) 
                                    && System.Windows.Application.Current.MainWindow.IsLoaded))) {
                            memberExpireWin.Owner = System.Windows.Application.Current.MainWindow;
                        }
                        memberExpireWin.ShowDialog();
                    }
                }
                catch (System.Exception ex) {
                    I4Framework.Func.SystemLogger(I4Framework.Define.LogStatus.Error, this.owner, ex.Message + System.Environment.NewLine + ex.StackTrace);
                }
            }
            
            /// <summary>
            /// Enables the owner control again and calls GrayWindow(false), logging any failure.
            /// </summary>
            internal void EnableContent() {
                try {
                    this.owner.IsEnabled = true;
                    MainContent.GrayWindow(false);
                }
                catch (System.Exception ex) {
                    I4Framework.Func.SystemLogger(I4Framework.Define.LogStatus.Error, this.owner, ex.Message + System.Environment.NewLine + ex.StackTrace);
                }
            }
            
            /// <summary>
            /// Either starts the auto-update timer or loads the default layout once, depending on
            /// the AutoUpdateApp setting and the update queue.
            /// </summary>
            internal void CheckAutoUpdate() {
                try {
                    if ((I4Framework.Func.GetAppCommonProperty("AutoUpdateApp", "0").ToString() == "1")) {
                        // While updates are queued, the layout load is not done in this call and
                        // isFirstLoadDefaultAppLayout keeps its value.
                        if ((MainContent.update_queue.Count > 0)) {
                            this.owner.SetAutoUpdateTimer(0);
                        }
                        else {
                            // The flag is cleared before the load, so the layout load is tried at
                            // most once, and an empty login_id still uses up that one try without
                            // loading.
                            if ((MainContent.isFirstLoadDefaultAppLayout == true)) {
                                MainContent.isFirstLoadDefaultAppLayout = false;
                                if ((login_id != "")) {
                                    this.owner.LoadDefaultAppLayout();
                                }
                                I4Framework.Func.SystemLogger(I4Framework.Define.LogStatus.Debug, this.owner, "LoadDefaultAppLayout...........2");
                            }
                        }
                    }
                    else {
                        // Example: AutoUpdateApp "0" on the first call clears the flag and loads
                        // the layout for a non-empty login id; a second call finds the flag false
                        // and does nothing.
                        if ((MainContent.isFirstLoadDefaultAppLayout == true)) {
                            MainContent.isFirstLoadDefaultAppLayout = false;
                            if ((login_id != "")) {
                                this.owner.LoadDefaultAppLayout();
                            }
                            I4Framework.Func.SystemLogger(I4Framework.Define.LogStatus.Debug, this.owner, "LoadDefaultAppLayout...........3");
                        }
                    }
                }
                catch (System.Exception ex) {
                    I4Framework.Func.SystemLogger(I4Framework.Define.LogStatus.Error, this.owner, ex.Message + System.Environment.NewLine + ex.StackTrace);
                }
            }
            
            /// <summary>
            /// Shows a non-modal notice when Common.isWeakPwd is set, so the code after Show goes
            /// on without waiting for the user.
            /// </summary>
            internal void ShowWeakPasswordDialog() {
                try {
                    if ((Common.isWeakPwd == true)) {
                        DialogWindow dialogWin = new DialogWindow(65, true, "", "", true);
                        try {
                            // The main window is made the owner only when it is allowed and
                            // loaded; a postfix of "4" also centers the dialog on the screen.
                            if (((DoNotShowMainWindow != "1") 
                                        && (System.Windows.Application.Current.MainWindow.IsLoaded == true))) {
                                dialogWin.Owner = System.Windows.Application.Current.MainWindow;
                            }
                            if ((MainWindowPostfix == "4")) {
                                dialogWin.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                            }
                        }
                        catch (System.Exception ) {
                            // If reading the main window throws, the dialog is centered on the
                            // screen and gets a taskbar button, since it has no owner to sit on.
                            dialogWin.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                            dialogWin.ShowInTaskbar = true;
                        }
                        // Topmost is set before Show and Activate and then cleared, so the dialog
                        // comes above other windows once and then behaves like a normal window.
                        dialogWin.Topmost = true;
                        dialogWin.Show();
                        dialogWin.Activate();
                        dialogWin.Topmost = false;
                    }
                }
                catch (System.Exception ex) {
                    I4Framework.Func.SystemLogger(I4Framework.Define.LogStatus.Error, this.owner, ex.Message + System.Environment.NewLine + ex.StackTrace);
                }
            }
            
            /// <summary>
            /// Calls Common.LoadSavedPwd and logs any exception, so a failure does not reach the
            /// caller.
            /// </summary>
            internal void LoadSavedPassword() {
                try {
                    Common.LoadSavedPwd();
                }
                catch (System.Exception ex) {
                    I4Framework.Func.SystemLogger(I4Framework.Define.LogStatus.Error, this.owner, ex.Message + System.Environment.NewLine + ex.StackTrace);
                }
            }
            
            /// <summary>
            /// Closes the shared loading dialog and sets the reference to null, so a second call
            /// does nothing.
            /// </summary>
            internal void CloseLoadingDialog() {
                try {
                    if ((Common.loadingDialog != null)) {
                        Common.loadingDialog.Close();
                        Common.loadingDialog = null;
                    }
                }
                catch (System.Exception ex) {
                    I4Framework.Func.SystemLogger(I4Framework.Define.LogStatus.Error, this.owner, ex.Message + System.Environment.NewLine + ex.StackTrace);
                }
            }
            
            /// <summary>
            /// Shows the login error text from Common.loginData.ErrMsg in a modal box with only the
            /// confirm button.
            /// </summary>
            internal void ShowLoginError() {
                try {
                    TCoreAPI.DialogWindow dialogWin = new TCoreAPI.DialogWindow(false);
                    // Ownership is decided in two steps: the main window when allowed and loaded,
                    // then the login window whenever it is loaded, which overrides the first
                    // choice.
                    if (((DoNotShowMainWindow != "1") 
                                && (System.Windows.Application.Current.MainWindow.IsLoaded == true))) {
                        dialogWin.Owner = System.Windows.Application.Current.MainWindow;
                    }
                    if ((loginWin.IsLoaded == true)) {
                        dialogWin.Owner = loginWin;
                    }
                    // Hiding btn_no leaves one button, so the box only reports the error and its
                    // result is not read.
                    dialogWin.btn_no.Visibility = System.Windows.Visibility.Hidden;
                    dialogWin.txtBlock1.Text = Common.loginData.ErrMsg;
                    dialogWin.Width = 350D;
                    dialogWin.ShowDialog();
                }
                catch (System.Exception ex) {
                    I4Framework.Func.SystemLogger(I4Framework.Define.LogStatus.Error, this.owner, ex.Message + System.Environment.NewLine + ex.StackTrace);
                }
            }
            
            /// <summary>
            /// Asks whether to force the login; on confirm, only a TCoreLoginWindow4 login window
            /// retries, with its third argument true.
            /// </summary>
            internal void ShowForceLoginDialog() {
                try {
                    // The question is three resource strings joined by new lines, each defaulting
                    // to an empty string when the key is missing.
                    string qmsg = I4Framework.Func.GetResource("ForceLoginWindow.k04", "") + System.Environment.NewLine + I4Framework.Func.GetResource("ForceLoginWindow.k05", "") + System.Environment.NewLine + I4Framework.Func.GetResource("ForceLoginWindow.k06", "");
                    TCoreAPI.DialogWindow dialogWin = new TCoreAPI.DialogWindow(false);
                    if (((DoNotShowMainWindow != "1") 
                                && (System.Windows.Application.Current.MainWindow.IsLoaded == true))) {
                        dialogWin.Owner = System.Windows.Application.Current.MainWindow;
                    }
                    if ((loginWin.IsLoaded == true)) {
                        dialogWin.Owner = loginWin;
                    }
                    dialogWin.txtBlock1.Text = qmsg;
                    dialogWin.Width = 350D;
                    dialogWin.ShowDialog();
                    // A cancel or a closed box leaves the login window as it is; any other login
                    // window type also does nothing here.
                    if ((dialogWin.DialogResult == true)) {
                        TCoreLoginWindow4 loginWin4 = (loginWin as TCoreLoginWindow4);
                        if ((loginWin4 != null)) {
                            loginWin4.DoLogin(true, 1, true);
                        }
                    }
                }
                catch (System.Exception ex) {
                    I4Framework.Func.SystemLogger(I4Framework.Define.LogStatus.Error, this.owner, ex.Message + System.Environment.NewLine + ex.StackTrace);
                }
            }
            
            /// <summary>
            /// Does the same steps as CloseLoadingDialog: close the shared loading dialog and set
            /// the reference to null.
            /// </summary>
            internal void CloseLoadingDialogAgain() {
                try {
                    if ((Common.loadingDialog != null)) {
                        Common.loadingDialog.Close();
                        Common.loadingDialog = null;
                    }
                }
                catch (System.Exception ex) {
                    I4Framework.Func.SystemLogger(I4Framework.Define.LogStatus.Error, this.owner, ex.Message + System.Environment.NewLine + ex.StackTrace);
                }
            }
            
            /// <summary>
            /// Shows the login error with both buttons and retries the login on confirm.
            /// </summary>
            internal void ShowRetryLoginDialog() {
                try {
                    TCoreAPI.DialogWindow dialogWin = new TCoreAPI.DialogWindow(false);
                    if (((DoNotShowMainWindow != "1") 
                                && (System.Windows.Application.Current.MainWindow.IsLoaded == true))) {
                        dialogWin.Owner = System.Windows.Application.Current.MainWindow;
                    }
                    if ((loginWin.IsLoaded == true)) {
                        dialogWin.Owner = loginWin;
                    }
                    dialogWin.txtBlock1.Text = Common.loginData.ErrMsg;
                    dialogWin.Width = 350D;
                    dialogWin.ShowDialog();
                    // The cast is tried as TCoreLoginWindow3 first, then as TCoreLoginWindow4 with
                    // a third argument of false; any other type does not retry.
                    if ((dialogWin.DialogResult == true)) {
                        TCoreLoginWindow3 loginWin3 = (loginWin as TCoreLoginWindow3);
                        if ((loginWin3 != null)) {
                            loginWin3.DoLogin(true, 1);
                        }
                        else {
                            TCoreLoginWindow4 loginWin4 = (loginWin as TCoreLoginWindow4);
                            if ((loginWin4 != null)) {
                                loginWin4.DoLogin(true, 1, false);
                            }
                        }
                    }
                }
                catch (System.Exception ex) {
                    I4Framework.Func.SystemLogger(I4Framework.Define.LogStatus.Error, this.owner, ex.Message + System.Environment.NewLine + ex.StackTrace);
                }
            }
            
            /// <summary>
            /// Does the same steps as ShowLoginError: a single-button box with the login error text
            /// and the same owner rules.
            /// </summary>
            internal void ShowLoginErrorMessage() {
                try {
                    TCoreAPI.DialogWindow dialogWin = new TCoreAPI.DialogWindow(false);
                    if (((DoNotShowMainWindow != "1") 
                                && (System.Windows.Application.Current.MainWindow.IsLoaded == true))) {
                        dialogWin.Owner = System.Windows.Application.Current.MainWindow;
                    }
                    if ((loginWin.IsLoaded == true)) {
                        dialogWin.Owner = loginWin;
                    }
                    dialogWin.btn_no.Visibility = System.Windows.Visibility.Hidden;
                    dialogWin.txtBlock1.Text = Common.loginData.ErrMsg;
                    dialogWin.Width = 350D;
                    dialogWin.ShowDialog();
                }
                catch (System.Exception ex) {
                    I4Framework.Func.SystemLogger(I4Framework.Define.LogStatus.Error, this.owner, ex.Message + System.Environment.NewLine + ex.StackTrace);
                }
            }
            
            /// <summary>
            /// Does the same steps as ShowRetryLoginDialog: the same box, and on confirm the same
            /// type-ordered retry.
            /// </summary>
            internal void ShowRetryLoginDialogAgain() {
                try {
                    TCoreAPI.DialogWindow dialogWin = new TCoreAPI.DialogWindow(false);
                    if (((DoNotShowMainWindow != "1") 
                                && (System.Windows.Application.Current.MainWindow.IsLoaded == true))) {
                        dialogWin.Owner = System.Windows.Application.Current.MainWindow;
                    }
                    if ((loginWin.IsLoaded == true)) {
                        dialogWin.Owner = loginWin;
                    }
                    dialogWin.txtBlock1.Text = Common.loginData.ErrMsg;
                    dialogWin.Width = 350D;
                    dialogWin.ShowDialog();
                    if ((dialogWin.DialogResult == true)) {
                        TCoreLoginWindow3 loginWin3 = (loginWin as TCoreLoginWindow3);
                        if ((loginWin3 != null)) {
                            loginWin3.DoLogin(true, 1);
                        }
                        else {
                            TCoreLoginWindow4 loginWin4 = (loginWin as TCoreLoginWindow4);
                            if ((loginWin4 != null)) {
                                loginWin4.DoLogin(true, 1, false);
                            }
                        }
                    }
                }
                catch (System.Exception ex) {
                    I4Framework.Func.SystemLogger(I4Framework.Define.LogStatus.Error, this.owner, ex.Message + System.Environment.NewLine + ex.StackTrace);
                }
            }
            
            /// <summary>
            /// Opens the member activation address, read from permanent data with an empty default,
            /// through ShowWebPage with the login window as its first argument.
            /// </summary>
            internal void ShowMemberActivatePage() {
                try {
                    this.owner.ShowWebPage(loginWin, I4Framework.Func.GetAppGlobalPermanentData("MemberActivateUrl", "", false), true, false);
                }
                catch (System.Exception ex) {
                    I4Framework.Func.SystemLogger(I4Framework.Define.LogStatus.Error, this.owner, ex.Message + System.Environment.NewLine + ex.StackTrace);
                }
            }
        }
        
        /// <summary>
        /// Holds the data for one permission-expiry check; loginHandlers gives access to the owner
        /// used for logging.
        /// </summary>
        private sealed class ExpireCheckHandlers {
            /// <summary>
            /// Maps a region key to text that must parse as an integer permission id; the value is
            /// not itself a date.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, string> dict_expire;
            public APPManager.MainContent.LoginHandlers loginHandlers;
            
            /// <summary>
            /// Reads the expiry of the permission tied to the current region and keeps the soonest
            /// one in member_left_day, member_expire and is_member_expired.
            /// </summary>
            internal void CheckPermissionExpire() {
                try {
                    string expire_date;
                    // A missing region entry or an id that is not an integer ends the check and
                    // leaves the shared values unchanged.
                    if (this.dict_expire.TryGetValue(MainContent.TACRegion, out expire_date)) {
                        int permission_id;
                        if (int.TryParse(expire_date, out permission_id)) {
                            expire_date = MainContent.memberAPI.GetPermissionExpire(permission_id);
                            System.Diagnostics.Trace.WriteLine("GetPermissionExpire(" + permission_id + ") = " + expire_date);
                            // Convert.ToDateTime follows the current culture; a null result gives
                            // the minimum DateTime, and text that cannot be parsed throws into the
                            // catch below.
                            System.DateTime dexpire = System.Convert.ToDateTime(expire_date);
                            expire_date = dexpire.ToString("yyyy/MM/dd");
                            // Today is cut to midnight by formatting and parsing again, while
                            // dexpire keeps its time of day, so a partial day counts as zero whole
                            // days in ts.Days.
                            System.DateTime dnow = System.Convert.ToDateTime(System.DateTime.Now.ToString("yyyy/MM/dd"));
                            System.TimeSpan ts = dexpire.Subtract(dnow);
                            // int.MinValue means no expiry is recorded yet; otherwise only a
                            // sooner expiry replaces the stored one, so the smallest day count
                            // across calls wins.
                            if (((member_left_day == int.MinValue) 
                                        || (ts.Days < member_left_day))) {
                                member_left_day = ts.Days;
                                // An expiry in the past gives a negative count, which is stored as
                                // 0.
                                if ((member_left_day < 0)) {
                                    member_left_day = 0;
                                }
                                member_expire = expire_date;
                                // Example: a count of 10 stored and then a check giving 5 stores 5
                                // and sets the flag; this method only ever sets the flag and never
                                // clears it.
                                if ((member_left_day < 7)) {
                                    is_member_expired = true;
                                }
                            }
                        }
                    }
                }
                catch (System.Exception ex) {
                    I4Framework.Func.SystemLogger(I4Framework.Define.LogStatus.Error, this.loginHandlers.owner, ex.Message + System.Environment.NewLine + ex.StackTrace);
                }
            }
        }
        
        /// <summary>
        /// Holds the detail text for one error box; loginHandlers gives access to the owner used
        /// for logging.
        /// </summary>
        private sealed class LoginErrorHandlers {
            public string error_msg_detail;
            public APPManager.MainContent.LoginHandlers loginHandlers;
            
            /// <summary>
            /// Shows error_msg_detail in a single-button modal box, with the same owner rules as
            /// the login error boxes.
            /// </summary>
            internal void ShowErrorDetail() {
                try {
                    TCoreAPI.DialogWindow dialogWin = new TCoreAPI.DialogWindow(false);
                    if (((DoNotShowMainWindow != "1") 
                                && (System.Windows.Application.Current.MainWindow.IsLoaded == true))) {
                        dialogWin.Owner = System.Windows.Application.Current.MainWindow;
                    }
                    if ((loginWin.IsLoaded == true)) {
                        dialogWin.Owner = loginWin;
                    }
                    dialogWin.btn_no.Visibility = System.Windows.Visibility.Hidden;
                    // The text comes from this object's field, not Common.loginData, so each
                    // queued error shows its own detail.
                    dialogWin.txtBlock1.Text = this.error_msg_detail;
                    dialogWin.Width = 350D;
                    dialogWin.ShowDialog();
                }
                catch (System.Exception ex) {
                    I4Framework.Func.SystemLogger(I4Framework.Define.LogStatus.Error, this.loginHandlers.owner, ex.Message + System.Environment.NewLine + ex.StackTrace);
                }
            }
        }
        
        /// <summary>
        /// Holds the details of one app launch that the Dispatcher callbacks and AppLoadingState
        /// read.
        /// </summary>
        private sealed class ExecuteAppState {
            public APPManager.MainContent owner;
            
            /// <summary>
            /// When this window is still loaded, the IfIdle callbacks leave the gray overlay and
            /// the loading state alone.
            /// </summary>
            public APPManager.DialogWindow loadingWin;
            
            public APPManager.MainContent.layout_appid app;
            
            public string appId;
            
            public string exeFileName;
            
            public string appName;
            
            /// <summary>
            /// When true, WaitForAppWindow does not queue FinishLoading.
            /// </summary>
            public bool restoreOpenApp;
            
            /// <summary>
            /// The ThreadStart fields are created on first use and then reused for later queueing.
            /// </summary>
            public System.Threading.ThreadStart resetGrayHandler;
            
            public System.Threading.ThreadStart resetGrayIfIdleHandler;
            
            public System.Threading.ThreadStart appDialogHandler;
            
            /// <summary>
            /// Calls GrayWindow(false) with no condition and logs any failure.
            /// </summary>
            internal void ResetGrayWindow() {
                try {
                    MainContent.GrayWindow(false);
                }
                catch (System.Exception ex) {
                    I4Framework.Func.SystemLogger(I4Framework.Define.LogStatus.Error, this.owner, ex.Message + System.Environment.NewLine + ex.StackTrace);
                }
            }
            
            /// <summary>
            /// Clears the gray overlay only when loadingWin is null or not loaded, so a loading
            /// window that is still open keeps the overlay.
            /// </summary>
            internal void ResetGrayWindowIfIdle() {
                try {
                    if (((this.loadingWin == null) 
                                || (this.loadingWin.IsLoaded == false))) {
                        MainContent.GrayWindow(false);
                    }
                }
                catch (System.Exception ex) {
                    I4Framework.Func.SystemLogger(I4Framework.Define.LogStatus.Error, this.owner, "[ExecuteApp] 3-1 " + ex.Message + System.Environment.NewLine + ex.StackTrace);
                }
            }
            
            /// <summary>
            /// Shows a modal message about the app, with appName passed to the dialog, when its
            /// window could not be found.
            /// </summary>
            internal void ShowAppMessageDialog() {
                try {
                    // The main window is the owner only when it is allowed and loaded, and a
                    // postfix of "4" centers the box on the screen.
                    DialogWindow dialogWin = new DialogWindow(60, true, this.appName, "", true);
                    try {
                        if (((MainContent.DoNotShowMainWindow != "1") 
                                    && (System.Windows.Application.Current.MainWindow.IsLoaded == true))) {
                            dialogWin.Owner = System.Windows.Application.Current.MainWindow;
                        }
                        if ((MainContent.MainWindowPostfix == "4")) {
                            dialogWin.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                        }
                    }
                    catch (System.Exception ) {
                        // With no usable owner the box is centered, shown in the taskbar and given
                        // a title built from the login-title resource plus a postfix picked by the
                        // app culture.
                        dialogWin.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                        dialogWin.ShowInTaskbar = true;
                        // The inner GetResource call gives the app name, used as the default when
                        // the login-title resource is missing.
                        dialogWin.Title = I4Framework.Func.GetResource("App.LoginWindowTitle", I4Framework.Func.GetResource("App.Name", "").ToString()).ToString() + I4Framework.Func.GetAppGlobalPermanentData("Postfix." + I4Framework.Prop.AppCulture, "", false).ToString();
                    }
                    dialogWin.ShowDialog();
                }
                catch (System.Exception ex) {
                    I4Framework.Func.SystemLogger(I4Framework.Define.LogStatus.Error, this.owner, ex.Message + System.Environment.NewLine + ex.StackTrace);
                }
            }
        }
        
        /// <summary>
        /// Holds one launch's loading timer and dialog with the cleanup steps that close them;
        /// appState links it back to the launch details.
        /// </summary>
        private sealed class AppLoadingState {
            /// <summary>
            /// Dispose stops the timer, and setting the field to null keeps a second cleanup from
            /// disposing it again.
            /// </summary>
            public System.Threading.Timer appLoadingTimer;
            
            public APPManager.DialogWindow loadingDialog;
            
            public APPManager.MainContent.ExecuteAppState appState;
            
            public System.Threading.ThreadStart finishLoadingHandler;
            
            public System.Threading.ThreadStart cleanupLoadingHandler;
            
            /// <summary>
            /// When no loading window is open, disposes the timer, closes the dialog and re-enables
            /// the app list item; unlike the cleanup methods it does not touch the gray overlay.
            /// </summary>
            internal void FinishLoading() {
                try {
                    if (((this.appState.loadingWin == null) 
                                || (this.appState.loadingWin.IsLoaded == false))) {
                        if ((this.appLoadingTimer != null)) {
                            this.appLoadingTimer.Dispose();
                            this.appLoadingTimer = null;
                        }
                        if ((this.loadingDialog != null)) {
                            this.loadingDialog.Close();
                            this.loadingDialog = null;
                        }
                        // The command text is the prefix plus the id, so an appId of "42" sends
                        // "EnableAppListItem42"; an empty id sends nothing.
                        if ((this.appState.appId != "")) {
                            I4Framework.Func.SendMessage(this.appState.owner, I4Framework.Define.MessageType.Command, null, "EnableAppListItem" + this.appState.appId);
                        }
                    }
                }
                catch (System.Exception ex) {
                    I4Framework.Func.SystemLogger(I4Framework.Define.LogStatus.Error, this.appState.owner, "[ExecuteApp] 3-3 " + ex.Message + System.Environment.NewLine + ex.StackTrace);
                }
            }
            
            /// <summary>
            /// Clears the gray overlay, disposes the timer, closes the dialog and re-enables the
            /// app list item, with no check on the loading window.
            /// </summary>
            internal void CleanupLoading() {
                try {
                    MainContent.GrayWindow(false);
                    if ((this.appLoadingTimer != null)) {
                        this.appLoadingTimer.Dispose();
                        this.appLoadingTimer = null;
                    }
                    if ((this.loadingDialog != null)) {
                        this.loadingDialog.Close();
                        this.loadingDialog = null;
                    }
                    if ((this.appState.appId != "")) {
                        I4Framework.Func.SendMessage(this.appState.owner, I4Framework.Define.MessageType.Command, null, "EnableAppListItem" + this.appState.appId);
                    }
                }
                catch (System.Exception ex) {
                    I4Framework.Func.SystemLogger(I4Framework.Define.LogStatus.Error, this.appState.owner, ex.Message + System.Environment.NewLine + ex.StackTrace);
                }
            }
            
            /// <summary>
            /// Does the same steps as CleanupLoading, but only when loadingWin is null or not
            /// loaded.
            /// </summary>
            internal void CleanupLoadingIfIdle() {
                try {
                    if (((this.appState.loadingWin == null) 
                                || (this.appState.loadingWin.IsLoaded == false))) {
                        MainContent.GrayWindow(false);
                        if ((this.appLoadingTimer != null)) {
                            this.appLoadingTimer.Dispose();
                            this.appLoadingTimer = null;
                        }
                        if ((this.loadingDialog != null)) {
                            this.loadingDialog.Close();
                            this.loadingDialog = null;
                        }
                        if ((this.appState.appId != "")) {
                            I4Framework.Func.SendMessage(this.appState.owner, I4Framework.Define.MessageType.Command, null, "EnableAppListItem" + this.appState.appId);
                        }
                    }
                }
                catch (System.Exception ex) {
                    I4Framework.Func.SystemLogger(I4Framework.Define.LogStatus.Error, this.appState.owner, ex.Message + System.Environment.NewLine + ex.StackTrace);
                }
            }
            
            /// <summary>
            /// Does the same steps as CleanupLoadingIfIdle, under the same loadingWin condition.
            /// </summary>
            internal void CleanupLoadingIfIdleAgain() {
                try {
                    if (((this.appState.loadingWin == null) 
                                || (this.appState.loadingWin.IsLoaded == false))) {
                        MainContent.GrayWindow(false);
                        if ((this.appLoadingTimer != null)) {
                            this.appLoadingTimer.Dispose();
                            this.appLoadingTimer = null;
                        }
                        if ((this.loadingDialog != null)) {
                            this.loadingDialog.Close();
                            this.loadingDialog = null;
                        }
                        if ((this.appState.appId != "")) {
                            I4Framework.Func.SendMessage(this.appState.owner, I4Framework.Define.MessageType.Command, null, "EnableAppListItem" + this.appState.appId);
                        }
                    }
                }
                catch (System.Exception ex) {
                    I4Framework.Func.SystemLogger(I4Framework.Define.LogStatus.Error, this.appState.owner, ex.Message + System.Environment.NewLine + ex.StackTrace);
                }
            }
        }
        
        private sealed partial class AppProcessState {
            /// <summary>
            /// The FileName of this ProcessStartInfo decides whether WaitForAppWindow waits for a
            /// window at all.
            /// </summary>
            public System.Diagnostics.ProcessStartInfo psinfo;
            
            /// <summary>
            /// Stays IntPtr.Zero until a window handle for the process is found.
            /// </summary>
            public System.IntPtr hwnd;
            
            public System.Diagnostics.Process eprocess;
            
            public APPManager.MainContent.AppLoadingState loadingState;
            
            /// <summary>
            /// Created on first use and then reused to start the CheckWindow thread.
            /// </summary>
            public System.Threading.ThreadStart checkWindowHandler;
            
            /// <summary>
            /// Waits for the launched process's window and brings it forward, or looks for a
            /// running process with the same exe path; Sleep is called here and all UI work is
            /// queued on the owner's Dispatcher at Send priority.
            /// </summary>
            internal void WaitForAppWindow() {
                try {
                    // For TickDownloader.exe the wait and the focus are skipped, and only the
                    // cleanup in the outer finally runs.
                    if ((psinfo.FileName.Contains("TickDownloader.exe") == false)) {
                        MyProcess2 myprocess = new MyProcess2();
                        // A first lookup runs before the loop, so a window that is already there
                        // needs no sleep.
                        this.hwnd = myprocess.FindWindowsHandle(this.eprocess.Id);
                        // This polls every 100 ms for at most 30 seconds. It exits early when a
                        // window handle appears, or when the refresh or lookup throws, for example
                        // because the process has exited.
                        int polls = 0;
                        while (((this.hwnd == System.IntPtr.Zero) && (polls++ < 300))) {
                            try {
                                System.Threading.Thread.Sleep(100);
                                eprocess.Refresh();
                                // The loop replaces eprocess with a new Process object for the
                                // same id; GetProcessById throws once that process is no longer
                                // running.
                                eprocess = System.Diagnostics.Process.GetProcessById(this.eprocess.Id);
                                this.hwnd = myprocess.FindWindowsHandle(this.eprocess.Id);
                            }
                            catch (System.Exception ex) {
                                I4Framework.Func.SystemLogger(I4Framework.Define.LogStatus.Error, this.loadingState.appState.owner, "[ExecuteApp] 2 " + ex.Message + System.Environment.NewLine + ex.StackTrace);
                                break;
                            }
                        }
                        // The overlay reset is queued whether or not a handle was found, and it
                        // only acts when no loading window is open.
                        if ((this.loadingState.appState.resetGrayIfIdleHandler == null)) {
                            this.loadingState.appState.resetGrayIfIdleHandler = new System.Threading.ThreadStart(this.loadingState.appState.ResetGrayWindowIfIdle);
                        }
                        // BeginInvoke returns at once, so this method goes on while the reset
                        // waits for the UI thread.
                        this.loadingState.appState.owner.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, this.loadingState.appState.resetGrayIfIdleHandler);
                        try {
                            // With a handle, the window is shown and brought to the foreground,
                            // and CheckWindow runs on a new thread.
                            if ((this.hwnd != System.IntPtr.Zero)) {
                                MainContent.keybd_event(0, 0, 0, 0);
                                I4Framework.Win32.ShowWindow(this.hwnd, 5);
                                I4Framework.Win32.SetForegroundWindow(this.hwnd);
                                if ((this.checkWindowHandler == null)) {
                                    this.checkWindowHandler = new System.Threading.ThreadStart(this.CheckWindow);
                                }
                                System.Threading.Thread t_check = new System.Threading.Thread(this.checkWindowHandler);
                                t_check.Start();
                            }
                            else {
                                // Without a handle, a process already running from the same exe
                                // path is searched for through WMI.
                                bool found_app = false;
                                // Both the searcher and the result collection are disposed by the
                                // using blocks when the search ends.
                                using (System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher("SELECT ProcessId, ExecutablePath, CommandLine FROM Win32_Process")) {
                                    using (System.Management.ManagementObjectCollection objects = searcher.Get()) {
                                        // Joins the running processes with the Win32_Process rows;
                                        // each hit gives the Process and the Path that is compared
                                        // below.
                                        System.Collections.Generic.IEnumerable<a<System.Diagnostics.Process, string, string>> hits = System.Linq.Enumerable.Join(System.Diagnostics.Process.GetProcesses(), System.Linq.Enumerable.Cast<System.Management.ManagementObject>(objects), bs.sx ?? (bs.sx = new System.Func<System.Diagnostics.Process, int>(bs.qz.vb)), bs.sy ?? (bs.sy = new System.Func<System.Management.ManagementObject, int>(bs.qz.vc)), bs.sz ?? (bs.sz = new System.Func<System.Diagnostics.Process, System.Management.ManagementObject, a<System.Diagnostics.Process, string, string>>(bs.qz.vd)));
                                        foreach (a<System.Diagnostics.Process, string, string> ov in hits) {
                                            try {
                                                // The path must equal exeFileName exactly as an
                                                // ordinal, case-sensitive string; the first match is
                                                // focused and the loop stops, and errors for a
                                                // single hit are ignored.
                                                if (((ov.Path != null) 
                                                            && (ov.Path == this.loadingState.appState.exeFileName))) {
                                                    found_app = true;
                                                    MainContent.keybd_event(0, 0, 0, 0);
                                                    I4Framework.Win32.ShowWindow(myprocess.FindWindowsHandle(ov.Process.Id), 5);
                                                    I4Framework.Win32.SetForegroundWindow(myprocess.FindWindowsHandle(ov.Process.Id));
                                                    break;
                                                }
                                            }
                                            catch (System.Exception ) {
                                            }
                                        }
                                    }
                                }
                                // When no process matches, the app message dialog is queued on the
                                // Dispatcher.
                                if ((found_app == false)) {
                                    if ((this.loadingState.appState.appDialogHandler == null)) {
                                        this.loadingState.appState.appDialogHandler = new System.Threading.ThreadStart(this.loadingState.appState.ShowAppMessageDialog);
                                    }
                                    this.loadingState.appState.owner.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, this.loadingState.appState.appDialogHandler);
                                }
                            }
                        }
                        catch (System.Exception ex) {
                            I4Framework.Func.SystemLogger(I4Framework.Define.LogStatus.Error, this.loadingState.appState.owner, "[ExecuteApp] 3-2 " + ex.Message + System.Environment.NewLine + ex.StackTrace);
                        }
                        finally {
                            // FinishLoading is queued from the inner finally, after the focus or
                            // search steps, whenever restoreOpenApp is false.
                            if ((this.loadingState.appState.restoreOpenApp == false)) {
                                if ((this.loadingState.finishLoadingHandler == null)) {
                                    this.loadingState.finishLoadingHandler = new System.Threading.ThreadStart(this.loadingState.FinishLoading);
                                }
                                this.loadingState.appState.owner.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, this.loadingState.finishLoadingHandler);
                            }
                        }
                    }
                    // The outer finally still runs after this return and after the one in the
                    // catch.
                    return;
                }
                catch (System.Exception ex) {
                    I4Framework.Func.SystemLogger(I4Framework.Define.LogStatus.Error, this.loadingState.appState.owner, "[ExecuteApp] 4 " + ex.Message + System.Environment.NewLine + ex.StackTrace);
                    return;
                }
                finally {
                    // When no loading window is open, CleanupLoading is queued too; it is queued
                    // after FinishLoading at the same priority, so it runs second and finds the
                    // timer and dialog already null but sends EnableAppListItem again.
                    if (((this.loadingState.appState.loadingWin == null) 
                                || (this.loadingState.appState.loadingWin.IsLoaded == false))) {
                        if ((this.loadingState.cleanupLoadingHandler == null)) {
                            this.loadingState.cleanupLoadingHandler = new System.Threading.ThreadStart(this.loadingState.CleanupLoading);
                        }
                        this.loadingState.appState.owner.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, this.loadingState.cleanupLoadingHandler);
                    }
                }
            }
        }
    }
}
