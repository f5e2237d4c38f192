/*
 * Turns queued notification messages from the trading and quote services into alerts for the user:
 * tray messages, announcement windows, a reconnect dialog and alert sounds. DequeueCommandMsg
 * takes one string from commandMsg_queue per call. It reads MsgType and MsgCode and builds a
 * localized alert text from resource lookups and global settings. Some codes act first, such as
 * reconnecting a session or clearing stored passwords, and that UI work is posted to the control's
 * dispatcher rather than run inline. The static API handles and connection flags supply tick sizes
 * and product names, and the static window settings steer dialog placement and which account
 * stores are searched.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using I4Framework;

using System.Media;

namespace APPManager
{
    /// <summary>
    /// Interaction logic for MainContent.xaml
    /// </summary>
    public partial class MainContent : UserControl
    {
        /// <summary>
        /// Created on the first complete-fill alert that finds its wave file, then reused. The file
        /// path is fixed by that first call, so a later change of Prop.AppCulturePath does not
        /// reach this player.
        /// </summary>
        System.Media.SoundPlayer soundPlayer_ordercum; 
        /// <summary>
        /// Same lazy caching as the fill player, used for order-failure alerts when
        /// AlertOrderFailSound is "1".
        /// </summary>
        System.Media.SoundPlayer soundPlayer_orderfail;
        /// <summary>
        /// Same lazy caching, used for the msg_code 4 alert when AlertOrderSuccessSound is "1".
        /// </summary>
        System.Media.SoundPlayer soundPlayer_orderok;

        /// <summary>
        /// Holds raw message text, normally JSON, in arrival order. DequeueCommandMsg removes at
        /// most one entry per call, so a burst of messages needs as many calls to drain.
        /// </summary>
        System.Collections.Generic.Queue<string> commandMsg_queue = new System.Collections.Generic.Queue<string>();

        public static MainContent self;
        
        /// <summary>
        /// Used here only to reset a stored account password after msg_code -202 or -208, always
        /// through a dispatcher callback.
        /// </summary>
        public static TCTradeAccountAPILib.TradeAccount TradeAccountAPI;
        /// <summary>
        /// Queried for a symbol's tick size when quoteAdvAPI_connected is true, and then it takes
        /// precedence over QuoteAPI.
        /// </summary>
        public static TCQuoteAdvAPILib.QuoteAdvAPI QuoteAdvAPI;
        public static TCQuoteWrapperAPILib.TCQuoteAPIEx QuoteAPI;
        /// <summary>
        /// quoteAPI_connected also decides whether product show names replace raw symbols in
        /// order-status alerts. quoteAdvAPI_connected only affects the tick size lookup.
        /// </summary>
        public static bool quoteAPI_connected = false;
        public static bool quoteAdvAPI_connected = false;

        /// <summary>
        /// Compared only with "1". Any other value lets the session dialog be owned by the main
        /// window once that window is loaded.
        /// </summary>
        public static string DoNotShowMainWindow;
        /// <summary>
        /// The value "4" centers the session dialog on screen. It also makes the password clearing
        /// for codes -202 and -208 search the connection window's data lists instead of the account
        /// list panels.
        /// </summary>
        public static string MainWindowPostfix;

        /// <summary>
        /// Returns at once when the queue is empty. The message is dropped without an alert if
        /// MsgType is missing, if a message that is not type 5 has no MsgCode, or if a branch
        /// returns early. Every exception is caught at the end and logged, so one bad message does
        /// not stop later calls.
        /// </summary>
        private void DequeueCommandMsg()
        {
            try
            {
                if (commandMsg_queue.Count > 0)
                {
                    // The entry is removed before parsing, so a message that throws further down
                    // is lost rather than retried.
                    string msg = commandMsg_queue.Dequeue();
                    // Read before parsing so the JSON path and the raw-text fallback share the
                    // same caption, which defaults to "TCore".
                    string caption = Func.GetAppGlobalPermanentData("TCoreName", "TCore");
                    // Text that is not valid JSON throws, and the outer catch logs it.
                    object jsonObj = JsonConvert.DeserializeObject(msg);
                    // A null result skips to the final else, which shows the raw text as a trade
                    // message with code 11, empty date and time, and isToday true.
                    if (jsonObj != null)
                    {
                        JObject obj = jsonObj as JObject;
                        if (obj["MsgType"] != null)
                        {
                            // int.Parse throws on a non-numeric MsgType, which the outer catch
                            // logs, so such a message produces no alert.
                            int msg_type = int.Parse(obj["MsgType"].ToString());
                            int msg_code = 0;

                            string date = "";
                            string time = "";
                            bool isToday = true;
                            // Type 5 carries an announcement date and time instead of a MsgCode,
                            // so msg_code stays 0 for it.
                            if (msg_type == 5)
                            {
                                if (obj["annDate"] != null)
                                    date = obj["annDate"].ToString();

                                if (obj["annTime"] != null)
                                    time = obj["annTime"].ToString();

                                // The comparison uses the raw yyyyMMdd text before it is
                                // reformatted below, so this step must come first. A missing
                                // annDate leaves date empty and marks the message as not from
                                // today.
                                if (date != DateTime.Now.ToString("yyyyMMdd"))
                                    isToday = false;

                                // Restores a leading zero lost from a numeric time. For example
                                // 93005 becomes 093005, and the step below turns that into
                                // 09:30:05.
                                time = time.PadLeft(6, '0');

                                // An eight-digit yyyyMMdd keeps only the month and day as MM/dd.
                                // Shorter text passes through unchanged.
                                if (date.Length >= 8)
                                    date = date.Substring(4, 2) + "/" + date.Substring(6, 2);

                                if (time.Length >= 6)
                                    time = time.Substring(0, 2) + ":" + time.Substring(2, 2) + ":" + time.Substring(4, 2);
                            }
                            else
                            {
                                // A message of any other type without MsgCode is discarded before
                                // any alert text is built.
                                if (obj["MsgCode"] == null)
                                    return;

                                msg_code = int.Parse(obj["MsgCode"].ToString());
                            }

                            string MsgTitle = "";
                            if (obj["MsgTitle"] != null)
                                MsgTitle = obj["MsgTitle"].ToString().Trim();

                            string MsgText = "";
                            if (obj["MsgText"] != null)
                                MsgText = obj["MsgText"].ToString().Trim();

                            string BrokerName = "";
                            if (obj["BrokerName"] != null)
                                BrokerName = obj["BrokerName"].ToString();

                            string LoginID = "";
                            if (obj["LoginID"] != null)
                                LoginID = obj["LoginID"].ToString();

                            string Account = "";
                            if (obj["Account"] != null)
                                Account = obj["Account"].ToString();

                            string Side = "";
                            if (obj["Side"] != null)
                                Side = obj["Side"].ToString();

                            string OrderQty = "";
                            if (obj["OrderQty"] != null)
                                OrderQty = obj["OrderQty"].ToString();

                            string ErrorCodeString = "";
                            if (obj["ErrorCode"] != null)
                                ErrorCodeString = obj["ErrorCode"].ToString();

                            int ErrorCode = 0;
                            // TryParse leaves ErrorCode at 0 when the field is absent or not an
                            // integer. It is used only in the note line of the order-failure
                            // alert.
                            int.TryParse(ErrorCodeString, out ErrorCode);

                            string URL = "";
                            if (obj["URL"] != null)
                                URL = obj["URL"].ToString();

                            // The prefix collects whichever of broker, login and account are
                            // non-empty, each followed by a space. Announcements replace it
                            // entirely further down.
                            string alertText = "";
                            if (BrokerName != "")
                                alertText += BrokerName + " ";
                            if (LoginID != "")
                                alertText += LoginID + " ";
                            if (Account != "")
                                alertText += Account + " ";

                            // Cleared by the per-code alert settings below. When false, the text
                            // is still built but no tray message is shown, and the alert sounds
                            // are decided separately.
                            bool ShowMsg = true;

                            if (msg_type == (int)MsgActionType.MsgTypeTrade)
                            {
                                // This code never reaches the tray, because every path through
                                // this branch ends in the return below.
                                if (msg_code == -263)
                                {
                                    string BrokerID = "";
                                    if (obj["BrokerID"] != null)
                                        BrokerID = obj["BrokerID"].ToString();

                                    string special_broker_name = "";
                                    // A broker ID missing from the dictionary leaves the broker
                                    // part of the dialog label empty, so only the login ID is
                                    // shown.
                                    if (SystemManager.TradeAccount.dict_broker_name.ContainsKey(BrokerID))
                                        special_broker_name = SystemManager.TradeAccount.dict_broker_name[BrokerID];

                                    string TradeErrorAutoReconnect = Func.GetAppGlobalPermanentData("TradeErrorAutoReconnect", "0");

                                    // The setting selects the reaction: "-1" ignores the message,
                                    // "1" reconnects at once, and "0" asks the user first. Any
                                    // other value does nothing, but the branch still returns.
                                    if (TradeErrorAutoReconnect == "-1") return;

                                    if (TradeErrorAutoReconnect == "1")
                                    {
                                        SystemManager.ConnectionWindow.self.DisconnectAndConnect(BrokerID, LoginID);
                                    }
                                    else if (TradeErrorAutoReconnect == "0")
                                    {
                                        // The modal dialog is posted to the dispatcher, so
                                        // ShowDialog blocks only that posted callback and this
                                        // method returns without waiting.
                                        this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Threading.ThreadStart(() =>
                                        {
                                            try
                                            {
                                                DialogWindow dialog = new DialogWindow((int)DialogWindowContentType.SessionException, true, "", special_broker_name + " " + LoginID, true);
                                                try
                                                {
                                                    // The dialog is owned by the main window only when
                                                    // that window is neither hidden by setting nor still
                                                    // unloaded.
                                                    if (DoNotShowMainWindow != "1" && Application.Current.MainWindow.IsLoaded)
                                                    {
                                                        dialog.Owner = Application.Current.MainWindow;
                                                    }
                                                    if (MainWindowPostfix == "4")
                                                        dialog.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                                                }
                                                catch (Exception ex)
                                                {
                                                    // If setting the owner throws, the dialog falls back
                                                    // to screen-centered placement with its own taskbar
                                                    // entry, so it can still be reached.
                                                    Func.SystemLogger(Define.LogStatus.STATUS_LOG, Application.Current, new string[] { ex.Message + Environment.NewLine + ex.StackTrace });

                                                    dialog.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                                                    dialog.ShowInTaskbar = true;
                                                }
                                                dialog.Topmost = true;
                                                dialog.ShowDialog();

                                                // Only an explicit confirmation reconnects. Closing
                                                // or cancelling the dialog leaves the session as it
                                                // is.
                                                if (dialog.DialogResult != null && dialog.DialogResult == true)
                                                {
                                                    SystemManager.ConnectionWindow.self.DisconnectAndConnect(BrokerID, LoginID);
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                Func.SystemLogger(Define.LogStatus.STATUS_LOG, this, new string[] { ex.Message + Environment.NewLine + ex.StackTrace });
                                            }
                                        }));
                                    }
                                    return;
                                }
                                else if (msg_code == -202 || msg_code == -208)
                                {
                                    // There are two account stores: with postfix "4" the
                                    // connection window's lists are searched, otherwise the
                                    // account list panels. In both cases execution continues
                                    // afterwards, and the tray message is still built and shown.
                                    if (MainWindowPostfix == "4")
                                    {
                                        foreach (SystemManager.ConnectionData connData in SystemManager.ConnectionWindow.connDatas)
                                        {
                                            // String.Contains is true for an empty BrokerName, so
                                            // a message without a broker name matches the first
                                            // entry with the same login. The break limits each
                                            // list to its first match.
                                            if (connData.InventorID == LoginID && connData.BrokerName.Contains(BrokerName))
                                            {
                                                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Threading.ThreadStart(() =>
                                                {
                                                    try
                                                    {
                                                        // Runs later on the dispatcher, after this thread
                                                        // has already cleared the stored passwords below.
                                                        TradeAccountAPI.ResetAccountPassword(connData.SelectBrokerID, connData.InventorID);
                                                        Func.SystemLogger(Define.LogStatus.STATUS_DEBUG, this, new string[] { "ResetAccountPassword BrokerID=" + connData.SelectBrokerID + " InventorID=" + connData.InventorID });
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        Func.SystemLogger(Define.LogStatus.STATUS_LOG, this, new string[] { ex.Message + Environment.NewLine + ex.StackTrace });
                                                    }
                                                }));

                                                //帳密錯誤應該清除 password  以免下次重登登入失敗
                                                connData.Password = "";
                                                // Quote credentials are cleared together with the
                                                // trade password, so the next login must supply both
                                                // again.
                                                connData.Password_Quote = "";
                                                connData.InventorID_Quote = "";
                                                break;
                                            }
                                        }
                                        // The logged-in list is searched on its own, so an account
                                        // present in both lists gets two reset calls.
                                        foreach (SystemManager.ConnectionData connData in SystemManager.ConnectionWindow.connDatas_login)
                                        {
                                            if (connData.InventorID == LoginID && connData.BrokerName.Contains(BrokerName))
                                            {
                                                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Threading.ThreadStart(() =>
                                                {
                                                    try
                                                    {
                                                        TradeAccountAPI.ResetAccountPassword(connData.SelectBrokerID, connData.InventorID);
                                                        Func.SystemLogger(Define.LogStatus.STATUS_DEBUG, this, new string[] { "ResetAccountPassword BrokerID=" + connData.SelectBrokerID + " InventorID=" + connData.InventorID });
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        Func.SystemLogger(Define.LogStatus.STATUS_LOG, this, new string[] { ex.Message + Environment.NewLine + ex.StackTrace });
                                                    }
                                                }));

                                                //帳密錯誤應該清除 password  以免下次重登登入失敗
                                                connData.Password = "";
                                                connData.Password_Quote = "";
                                                connData.InventorID_Quote = "";
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // The whole panel scan runs inside the dispatcher callback
                                        // because it reads and changes UI children. Exceptions
                                        // there are logged by the inner catch, not the outer one.
                                        this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Threading.ThreadStart(() =>
                                        {
                                            try
                                            {
                                                // The foreach casts each child to AccountListItem.
                                                // Matching uses the same rule as the other path: the
                                                // broker name contains BrokerName and the account
                                                // equals LoginID exactly.
                                                foreach (SystemManager.AccountListItem item in SystemManager.TradeAccount.self.stackPanel1.Children)
                                                {
                                                    if (item.brokerName.Contains(BrokerName) && item.account == LoginID)
                                                    {
                                                        TradeAccountAPI.ResetAccountPassword(item.brokerID, item.account);
                                                        Func.SystemLogger(Define.LogStatus.STATUS_DEBUG, this, new string[] { "ResetAccountPassword BrokerID=" + item.brokerID + " InventorID=" + item.account });

                                                        // Only the matched item's password is cleared.
                                                        // Unlike the connection-data path, no quote
                                                        // credentials are touched here.
                                                        item.password = "";
                                                        break;
                                                    }
                                                }
                                                // The second panel is scanned on its own, so a
                                                // matching account listed in both panels is reset in
                                                // each.
                                                foreach (SystemManager.AccountListItem item in SystemManager.TradeAccount.self.stackPanel2.Children)
                                                {
                                                    if (item.brokerName.Contains(BrokerName) && item.account == LoginID)
                                                    {
                                                        TradeAccountAPI.ResetAccountPassword(item.brokerID, item.account);
                                                        Func.SystemLogger(Define.LogStatus.STATUS_DEBUG, this, new string[] { "ResetAccountPassword BrokerID=" + item.brokerID + " InventorID=" + item.account });

                                                        item.password = "";
                                                        break;
                                                    }
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                Func.SystemLogger(Define.LogStatus.STATUS_LOG, this, new string[] { ex.Message + Environment.NewLine + ex.StackTrace });
                                            }
                                        }));
                                    }
                                }
                            }

                            // Literal backslash-r backslash-n sequences in the text become real
                            // line breaks, and the broker and login prefix is discarded for
                            // announcements.
                            if (msg_type == (int)MsgActionType.MsgTypeAnnouncement)
                                alertText = MsgText.Replace("\\r\\n", Environment.NewLine);
                            else if (msg_type == (int)MsgActionType.MsgTypeOrderStatus)
                            {
                                string Symbol = "";
                                if (obj["Symbol"] != null)
                                    Symbol = obj["Symbol"].ToString();

                                string SymbolA = "";
                                if (obj["SymbolA"] != null)
                                    SymbolA = obj["SymbolA"].ToString();

                                string SymbolB = "";
                                if (obj["SymbolB"] != null)
                                    SymbolB = obj["SymbolB"].ToString();

                                string AvgPriceString = "";
                                if (obj["AvgPrice"] != null)
                                    AvgPriceString = obj["AvgPrice"].ToString();

                                string AvgPrice = "";
                                // A missing AvgPrice leaves the price line of the alert blank.
                                if (AvgPriceString != "")
                                {
                                    long AvgPrice_long = 0;
                                    // An unparsable price leaves AvgPrice_long at 0, which is then
                                    // formatted like any other price.
                                    long.TryParse(AvgPriceString, out AvgPrice_long);
                                    string TickSize = "";
                                    // When neither quote API is connected, TickSize stays empty
                                    // and the tick size parse below fails.
                                    if (quoteAdvAPI_connected)
                                        TickSize = QuoteAdvAPI.GetInstrumentInfo("2", Symbol);
                                    else if (quoteAPI_connected)
                                        TickSize = QuoteAPI.GetInstrumentInfo("2", Symbol);

                                    System.Diagnostics.Trace.WriteLine(Symbol + " TickSize=" + TickSize);
                                    int AvgPrice_Length = -1;
                                    decimal ts;
                                    // When TickSize does not parse as a decimal, for example
                                    // because no quote API is connected, the symbol-only formatter
                                    // chooses the precision instead.
                                    if (Decimal.TryParse(TickSize, out ts))
                                    {
                                        string tickText = ts.ToString();
                                        // The number of decimal places is worked out from the tick
                                        // size text. For example 0.25 gives 4 - 1 - 1 = 2 places,
                                        // and the formatter receives 3. A whole tick such as 1 has
                                        // no '.', so the result is 0.
                                        AvgPrice_Length = (tickText.IndexOf('.') < 0 ? 0 : tickText.Length - tickText.IndexOf('.') - 1);
                                        // long.MinValue stands for no price and gives an empty
                                        // string. Otherwise the formatter receives the tick size's
                                        // decimal count plus one.
                                        AvgPrice = (AvgPrice_long == long.MinValue ? "" : TCoreAPI.Util.ConvertToDisplay2(Symbol, AvgPrice_long, true, AvgPrice_Length + 1));
                                    }
                                    else
                                        AvgPrice = (AvgPrice_long == long.MinValue ? "" : TCoreAPI.Util.ConvertToDisplay(Symbol, AvgPrice_long));
                                }

                                string CumQty = "";
                                if (obj["CumQty"] != null)
                                    CumQty = obj["CumQty"].ToString();

                                string ExecType = "";
                                if (obj["ExecType"] != null)
                                    ExecType = obj["ExecType"].ToString();

                                string ExecTypeText = "";
                                if (obj["ExecTypeText"] != null)
                                    ExecTypeText = obj["ExecTypeText"].ToString();

                                string OrderID = "";
                                if (obj["OrderID"] != null)
                                    OrderID = obj["OrderID"].ToString();

                                string ReportID = "";
                                if (obj["ReportID"] != null)
                                    ReportID = obj["ReportID"].ToString();

                                string OrderType_String = "";
                                if (obj["OrderType"] != null)
                                    OrderType_String = obj["OrderType"].ToString();

                                int OrderType = 0;
                                // A missing or non-numeric OrderType becomes 0. Only the value 1
                                // changes the timeout wording for codes 3, 5 and 6.
                                int.TryParse(OrderType_String, out OrderType);

                                string Spread = "";
                                if (obj["Spread"] != null)
                                    Spread = obj["Spread"].ToString();

                                string Symbol_Name = "";
                                if (Symbol != "")
                                {
                                    // A '^' marks a spread symbol, which is shown as its spread
                                    // type name followed by both leg names.
                                    if (Symbol.Contains("^"))
                                    {
                                        string typeText = "";

                                        // The third dot-separated segment, when present, narrows
                                        // the spread-type resource key. If that key yields
                                        // nothing, the key without the segment is tried.
                                        String[] pipArg = Symbol.Split('.');
                                        if (pipArg.Length >= 3)
                                        {
                                            String sType = pipArg[2];
                                            typeText = (string)Func.GetResource("TCoreAPI.SpreadType.k" + Spread + "." + sType, "");
                                        }
                                        if (typeText == "")
                                            typeText = (string)Func.GetResource("TCoreAPI.SpreadType.k" + Spread, "");

                                        string s1 = SymbolA;
                                        string s2 = SymbolB;

                                        // Leg names are translated only when the basic quote API
                                        // is connected. Otherwise the raw SymbolA and SymbolB are
                                        // shown.
                                        if (quoteAPI_connected)
                                        {
                                            s1 = TCoreAPI.Util.GetProductShowName(SymbolA);
                                            s2 = TCoreAPI.Util.GetProductShowName(SymbolB);
                                        }

                                        // For example, type text T with legs A and B gives "T A &
                                        // B".
                                        Symbol_Name = typeText + " " + s1 + " & " + s2;
                                    }
                                    else
                                    {
                                        // A plain symbol shows its product show name only when the
                                        // basic quote API is connected, otherwise the raw symbol.
                                        Symbol_Name = Symbol;
                                        if (quoteAPI_connected)
                                        {
                                            Symbol_Name = TCoreAPI.Util.GetProductShowName(Symbol);
                                        }
                                    }
                                }

                                string unit = "";
                                // The symbol prefix chooses the quantity unit. TC.S uses k3124, or
                                // k3125 when GetBondsType returns a non-empty type. TC.F and TC.O
                                // use k3110, and any other prefix gets no unit.
                                if (Symbol.StartsWith("TC.S"))
                                {
                                    unit = (string)Func.GetResource("APPM.k3124", " Qty");
                                    if (TCoreAPI.Util.GetBondsType(Symbol) != "") //公債是"手"
                                        unit = (string)Func.GetResource("APPM.k3125", " Qty");
                                }
                                else if (Symbol.StartsWith("TC.F") || Symbol.StartsWith("TC.O"))
                                    unit = (string)Func.GetResource("APPM.k3110", " Qty");

                                string orderTypeText = TCoreAPI.Util.GetOrderTypeText(OrderType);

                                if (msg_code == 1)//委託回報
                                {
                                    // With AlertAllCum "0", complete fills (ExecType "3") are
                                    // hidden from the tray, but partial fills are still shown.
                                    string AllCumCancel = (string)Func.GetAppCommonProperty("AlertAllCum", "0");
                                    if (ExecType == "3" && AllCumCancel == "0")
                                        ShowMsg = false;

                                    // ExecType "3" is worded as all filled, and every other
                                    // ExecType is worded as partially filled.
                                    alertText += Environment.NewLine + (string)Func.GetResource("APPM.k3105", "Contract") + "：" + Symbol_Name +
                        Environment.NewLine + (string)Func.GetResource("APPM.k3106", "Order") + "：" + (Side == "1" ? (string)Func.GetResource("APPM.k3107", "Buy") : (Side == "2" ? (string)Func.GetResource("APPM.k3108", "Sell") : "")) + " " +
                        orderTypeText + (string)Func.GetResource("APPM.k3109", "") + " " + OrderQty + unit +
                        Environment.NewLine + (string)Func.GetResource("APPM.k3111", "Status") + "：" + (ExecType == "3" ? (string)Func.GetResource("APPM.k3112", "All filled") : (string)Func.GetResource("APPM.k3113", "Partial filled")) +
                        Environment.NewLine + (string)Func.GetResource("APPM.k3114", "Filled") + "：" + CumQty + unit +
                        Environment.NewLine + (string)Func.GetResource("APPM.k3115", "Avg Price") + "：" + AvgPrice;

                                    //加入訂單成交通知
                                    string AlertAllCumSound = Func.GetAppCommonProperty("AlertAllCumSound", "0").ToString();
                                    // The fill sound plays only for complete fills and does not
                                    // depend on ShowMsg, so it can sound even when the tray
                                    // message is hidden.
                                    if (AlertAllCumSound == "1" && ExecType == "3")
                                    {
                                        string filename = Prop.AppCulturePath + "alert_ordercum.wav";
                                        // A missing wave file skips the sound without notice.
                                        // Playback exceptions are logged and do not stop the
                                        // alert.
                                        if (System.IO.File.Exists(filename))
                                        {
                                            try
                                            {
                                                if (soundPlayer_ordercum == null)
                                                {
                                                    soundPlayer_ordercum = new System.Media.SoundPlayer(filename);
                                                }
                                                soundPlayer_ordercum.Play();
                                            }
                                            catch (Exception ex)
                                            {
                                                Func.SystemLogger(Define.LogStatus.STATUS_LOG, this, new string[] { ex.Message + Environment.NewLine + ex.StackTrace });
                                            }
                                        }
                                    }
                                }
                                else if (msg_code == 2)//委託失敗
                                {
                                    string AlertOrderFail = Func.GetAppCommonProperty("AlertOrderFail", "0").ToString();
                                    // AlertOrderFail "0" hides the tray message, but the text is
                                    // still built and the failure sound below can still play.
                                    if (AlertOrderFail == "0")
                                        ShowMsg = false;

                                    // ExecType "12" selects the delete/edit failure wording. The
                                    // note line is built by ExecTypeTextToErrorMessage from
                                    // ExecTypeText and the parsed ErrorCode.
                                    alertText += Environment.NewLine + (string)Func.GetResource("APPM.k3105", "Contract") + "：" + Symbol_Name +
                        Environment.NewLine + (string)Func.GetResource("APPM.k3106", "Order") + "：" + (Side == "1" ? (string)Func.GetResource("APPM.k3107", "Buy") : (Side == "2" ? (string)Func.GetResource("APPM.k3108", "Sell") : "")) + " " +
                        orderTypeText + (string)Func.GetResource("APPM.k3109", "") + " " + OrderQty + unit +
                        Environment.NewLine + (string)Func.GetResource("APPM.k3111", "Status") + "：" + (ExecType == "12" ? (string)Func.GetResource("APPM.k3126", "Delete/edit order failed") : (string)Func.GetResource("APPM.k3116", "Order fail")) +
                        Environment.NewLine + (string)Func.GetResource("APPM.k3117", "OrderID") + "：" + OrderID +
                        Environment.NewLine + (string)Func.GetResource("APPM.k3118", "Note") + "：" + TCoreAPI.Util.ExecTypeTextToErrorMessage(ExecTypeText, ErrorCode);

                                    //新增下單失敗聲音提示
                                    string AlertOrderFailSound = Func.GetAppCommonProperty("AlertOrderFailSound", "0").ToString();
                                    // The failure sound does not depend on ExecType or on ShowMsg,
                                    // only on this setting and the wave file being present.
                                    if (AlertOrderFailSound == "1")
                                    {
                                        string filename = Prop.AppCulturePath + "alert_orderfail.wav";
                                        if (System.IO.File.Exists(filename))
                                        {
                                            try
                                            {
                                                if (soundPlayer_orderfail == null)
                                                {
                                                    soundPlayer_orderfail = new System.Media.SoundPlayer(filename);
                                                }
                                                soundPlayer_orderfail.Play();
                                            }
                                            catch (Exception ex)
                                            {
                                                Func.SystemLogger(Define.LogStatus.STATUS_LOG, this, new string[] { ex.Message + Environment.NewLine + ex.StackTrace });
                                            }
                                        }
                                    }
                                }
                                else if (msg_code == 3)//未收到委託回報
                                {
                                    string AlertOrderNoResponse = Func.GetAppCommonProperty("AlertOrderNoResponse", "0").ToString();
                                    // Unlike codes 1, 2 and 4, a disabled setting returns here at
                                    // once, so no text is built and nothing is shown.
                                    if (AlertOrderNoResponse == "0")
                                        return;

                                    // The alert settings supply the two timeouts that replace
                                    // [SECOND] below.
                                    TCTradeAdvAPILib.OrderStatusItems o = APPManager.SystemManager.Setting.GetOrderStatusAlert();

                                    // OrderType 1 uses resource k3121 with TimeOutFilledSecond,
                                    // and any other type uses k3122 with TimeOutSecond. For
                                    // example, OrderType 1 with TimeOutFilledSecond 30 turns
                                    // [SECOND] into 30.
                                    alertText += Environment.NewLine + (string)Func.GetResource("APPM.k3105", "Contract") + "：" + Symbol_Name +
                        Environment.NewLine + (string)Func.GetResource("APPM.k3106", "Order") + "：" + (Side == "1" ? (string)Func.GetResource("APPM.k3107", "Buy") : (Side == "2" ? (string)Func.GetResource("APPM.k3108", "Sell") : "")) + " " +
                        orderTypeText + (string)Func.GetResource("APPM.k3109", "") + " " + OrderQty + unit +
                        Environment.NewLine + (string)Func.GetResource("APPM.k3111", "Status") + "：" + (string)Func.GetResource("APPM.k3119", "Order") + " " + OrderID + " " +
                        ((OrderType == 1) ? (string)Func.GetResource("APPM.k3121", "") : (string)Func.GetResource("APPM.k3122", "")).Replace("[SECOND]", (OrderType == 1) ? o.TimeOutFilledSecond.ToString() : o.TimeOutSecond.ToString());
                                }
                                else if (msg_code == 4)//委託成功
                                {
                                    string AlertOrderSuccess = Func.GetAppCommonProperty("AlertOrderSuccess", "0").ToString();
                                    // AlertOrderSuccess "0" only hides the tray message. The
                                    // success sound is decided separately below.
                                    if (AlertOrderSuccess == "0")
                                        ShowMsg = false;

                                    alertText += Environment.NewLine + (string)Func.GetResource("APPM.k3105", "Contract") + "：" + Symbol_Name +
                        Environment.NewLine + (string)Func.GetResource("APPM.k3106", "Order") + "：" + (Side == "1" ? (string)Func.GetResource("APPM.k3107", "Buy") : (Side == "2" ? (string)Func.GetResource("APPM.k3108", "Sell") : "")) + " " +
                        orderTypeText + (string)Func.GetResource("APPM.k3109", "") + " " + OrderQty + unit +
                        Environment.NewLine + (string)Func.GetResource("APPM.k3111", "Status") + "：" + (string)Func.GetResource("APPM.k3123", "Order Success") +
                        Environment.NewLine + (string)Func.GetResource("APPM.k3117", "OrderID") + "：" + OrderID;

                                    //新增委託成功聲音提示
                                    string AlertOrderSuccessSound = Func.GetAppCommonProperty("AlertOrderSuccessSound", "0").ToString();
                                    // The sound is not tied to ShowMsg, so it plays whenever this
                                    // setting is "1" and the file exists.
                                    if (AlertOrderSuccessSound == "1")
                                    {
                                        string filename = Prop.AppCulturePath + "alert_orderok.wav";
                                        if (System.IO.File.Exists(filename))
                                        {
                                            try
                                            {
                                                if (soundPlayer_orderok == null)
                                                {
                                                    soundPlayer_orderok = new System.Media.SoundPlayer(filename);
                                                }
                                                soundPlayer_orderok.Play();
                                            }
                                            catch (Exception ex)
                                            {
                                                Func.SystemLogger(Define.LogStatus.STATUS_LOG, this, new string[] { ex.Message + Environment.NewLine + ex.StackTrace });
                                            }
                                        }
                                    }
                                }
                                else if (msg_code == 5)//市價單未收到回報
                                {
                                    string AlertMarketNoResponse = Func.GetAppCommonProperty("AlertMarketNoResponse", "0").ToString();
                                    // Same early return as code 3, but controlled by its own
                                    // setting.
                                    if (AlertMarketNoResponse == "0")
                                        return;

                                    TCTradeAdvAPILib.OrderStatusItems o = APPManager.SystemManager.Setting.GetOrderStatusAlert();
                                    alertText += Environment.NewLine + (string)Func.GetResource("APPM.k3105", "Contract") + "：" + Symbol_Name +
                        Environment.NewLine + (string)Func.GetResource("APPM.k3106", "Order") + "：" + (Side == "1" ? (string)Func.GetResource("APPM.k3107", "Buy") : (Side == "2" ? (string)Func.GetResource("APPM.k3108", "Sell") : "")) + " " +
                        orderTypeText + (string)Func.GetResource("APPM.k3109", "") + " " + OrderQty + unit +
                        Environment.NewLine + (string)Func.GetResource("APPM.k3111", "Status") + "：" + (string)Func.GetResource("APPM.k3120", "Market") + " " + OrderID + " " +
                        ((OrderType == 1) ? (string)Func.GetResource("APPM.k3121", "") : (string)Func.GetResource("APPM.k3122", "")).Replace("[SECOND]", (OrderType == 1) ? o.TimeOutFilledSecond.ToString() : o.TimeOutSecond.ToString());

                                }
                                else if (msg_code == 6)//訂單收到回報未到結果
                                {
                                    // Shares the AlertOrderNoResponse setting with code 3, so one
                                    // switch turns both alerts on or off.
                                    string AlertOrderNoResponse = Func.GetAppCommonProperty("AlertOrderNoResponse", "0").ToString();
                                    if (AlertOrderNoResponse == "0")
                                        return;

                                    TCTradeAdvAPILib.OrderStatusItems o = APPManager.SystemManager.Setting.GetOrderStatusAlert();
                                    // Same timeout wording rule as codes 3 and 5, with the
                                    // edit/delete status label in front of the order ID.
                                    alertText += Environment.NewLine + (string)Func.GetResource("APPM.k3105", "Contract") + "：" + Symbol_Name +
                        Environment.NewLine + (string)Func.GetResource("APPM.k3106", "Order") + "：" + (Side == "1" ? (string)Func.GetResource("APPM.k3107", "Buy") : (Side == "2" ? (string)Func.GetResource("APPM.k3108", "Sell") : "")) + " " +
                        orderTypeText + (string)Func.GetResource("APPM.k3109", "") + " " + OrderQty + unit +
                        Environment.NewLine + (string)Func.GetResource("APPM.k3111", "Status") + "：" + (string)Func.GetResource("APPM.k3127", "Edit/delete order") + " " + OrderID + " " +
                        ((OrderType == 1) ? (string)Func.GetResource("APPM.k3121", "") : (string)Func.GetResource("APPM.k3122", "")).Replace("[SECOND]", (OrderType == 1) ? o.TimeOutFilledSecond.ToString() : o.TimeOutSecond.ToString());
                                }
                            }
                            else if (MsgText.StartsWith("ERRCODE_"))
                            {
                                // Reached only for messages that are neither announcements nor
                                // order status. For example, "ERRCODE_AB(12)" gives code "AB" and
                                // number "12", and the broker error table maps that pair to its
                                // text. An unknown code or number shows MsgText unchanged. Text
                                // without "(" makes Substring throw, and the outer catch logs it,
                                // so no alert appears.
                                string codeAndNumber = MsgText.Replace("ERRCODE_", "");
                                string code = codeAndNumber.Substring(0, codeAndNumber.IndexOf("("));
                                // Only the leading code is cut off, so a code that also appears
                                // inside the number leaves the number whole.
                                string number = codeAndNumber.Substring(code.Length).Replace("(", "").Replace(")", "");
                                if (ReadINI.ErrCode.dict_broker_errCode.Keys.Contains(code))
                                {
                                    if (ReadINI.ErrCode.dict_broker_errCode[code].ContainsKey(number))
                                    {
                                        alertText += ReadINI.ErrCode.dict_broker_errCode[code][number];
                                    }
                                    else
                                        alertText += MsgText;
                                }
                                else
                                    alertText += MsgText;
                            }
                            else if (msg_code == -777)
                            {
                                // Code -777 appends the message text as it stands after the
                                // prefix, with no resource lookup.
                                alertText += MsgText;
                            }
                            else if (msg_code == -218)
                            {
                                string ActionType = "";
                                if (obj["ActionType"] != null)
                                    ActionType = obj["ActionType"].ToString();

                                string m_218 = "";
                                // ActionType "1" or "2" selects a more specific resource. If that
                                // yields an empty string, the generic -218 text is used, and
                                // MsgText follows in parentheses.
                                if (ActionType == "1" || ActionType == "2")
                                    m_218 = (string)Func.GetResource("TCoreEventLog.k-218-" + ActionType, "");
                                if (m_218 == "")
                                    m_218 = (string)Func.GetResource("TCoreEventLog.k-218", "");

                                alertText += m_218 + " (" + MsgText + ")";
                            }
                            else if (msg_code == -219)
                            {
                                string ActionType = "";
                                if (obj["ActionType"] != null)
                                    ActionType = obj["ActionType"].ToString();

                                string m_219 = "";
                                // Same selection as for -218: specific text for ActionType "1" or
                                // "2", and the generic text otherwise or when the specific one is
                                // empty.
                                if (ActionType == "1" || ActionType == "2")
                                    m_219 = (string)Func.GetResource("TCoreEventLog.k-219-" + ActionType, "");
                                if (m_219 == "")
                                    m_219 = (string)Func.GetResource("TCoreEventLog.k-219", "");

                                alertText += m_219 + " (" + MsgText + ")";
                            }
                            else if (msg_code == -262)//改成 尚未開盤 通知格式
                            {
                                // The -262 resource text carries an [EXCHANGE] placeholder, which
                                // is filled with MsgText.
                                alertText += ((string)Func.GetResource("TCoreEventLog.k" + msg_code, "")).Replace("[EXCHANGE]", MsgText);
                            }
                            else
                            {
                                // Accepted order messages get the symbol's display name, or the
                                // raw symbol when no name is found, placed before the event text.
                                if (msg_type == (int)MsgActionType.MsgTypeOrder
                                    && msg_code == (int)MsgActionStatus.MsgActionStatusAccept)
                                {
                                    string strSymbol = "";
                                    if (obj["Symbol"] != null)
                                        strSymbol = obj["Symbol"].ToString();
                                    string v_symbol = "";
                                    if (strSymbol != "")
                                    {
                                        v_symbol = TCoreAPI.Util.GetSymbolName(strSymbol);
                                        if (v_symbol != "")
                                            alertText += v_symbol + " ";
                                        else
                                            alertText += strSymbol + " ";
                                    }
                                }

                                // Code 2000 reuses the -104 event text. Every other code looks up
                                // TCoreEventLog.k followed by the code with an empty default; for
                                // example, -250 gives the key TCoreEventLog.k-250.
                                if (msg_code == 2000)
                                    alertText += (string)Func.GetResource("TCoreEventLog.k-104", "");
                                else
                                {
                                    alertText += (string)Func.GetResource("TCoreEventLog.k" + msg_code, "");
                                    // Non-blank MsgText is appended on its own line after the
                                    // resource text, so an unknown code still shows the server's
                                    // text.
                                    if (MsgText.Trim() != "")
                                        alertText += Environment.NewLine + MsgText;
                                }
                            }

                            // Announcements open their own window through the dispatcher. Since
                            // ShowMsg stays true for them, they also reach the tray call below.
                            if (msg_type == (int)MsgActionType.MsgTypeAnnouncement)
                            {
                                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Threading.ThreadStart(() =>
                                {
                                    try
                                    {
                                        ShowAnnouncement(date, time, MsgTitle, alertText, URL);
                                    }
                                    catch (Exception ex)
                                    {
                                        Func.SystemLogger(Define.LogStatus.STATUS_LOG, this, new string[] { ex.Message + Environment.NewLine + ex.StackTrace });
                                    }
                                }));
                            }

                            if (ShowMsg)
                            {
                                string cap = "";
                                // Currency transfer messages use a fixed caption, and all others
                                // use the configured TCoreName caption.
                                if (msg_type == (int)TCoreAPI.MsgActionType.MsgTypeCurrencyTransferInformation)
                                    cap = "MultiCharts";
                                else
                                    cap = caption;
                                // Date, time and isToday are set only for type 5. Other types pass
                                // empty date and time with isToday true.
                                ShowSystemTrayMessage(cap, alertText, URL, "", "", false, msg_type, msg_code, BrokerName, LoginID, date, time, isToday);
                            }
                        }
                    }
                    else
                        ShowSystemTrayMessage(caption, msg, "", "", "", false, (int)MsgActionType.MsgTypeTrade, 11, "", "", "", "", true);
                }
            }
            catch (Exception ex)
            {
                // Logged against the application object rather than this control, and the message
                // is not requeued.
                Func.SystemLogger(Define.LogStatus.STATUS_LOG, Application.Current, new string[] { ex.Message + Environment.NewLine + ex.StackTrace });
            }
        }
    }
}
