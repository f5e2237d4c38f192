/*
 * Shows option exercise rows in a data grid backed by a static ObservableCollection shared by
 * every instance. SetData parses a JSON object with optional ACCOUNT and Data members. It drops
 * the rows already held for that account, then appends one OptionExerciseData per object in Data,
 * formatting the two balance fields as numbers. Closing the window through the system is cancelled
 * and the window hidden instead, and the template close button also hides it and activates the
 * main window. So one instance and its rows can be shown again. The icon comes from the framework
 * main window or a fallback file, and the dark theme applies the BlackWindow style.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using I4Framework;
using System.IO;
using System.Xml.Linq;
using System.Windows.Threading;
using Microsoft.Win32;
using System.Diagnostics;

namespace APPManager
{
    /// <summary>
    /// OptionExerciseWindow.xaml 的互動邏輯
    /// </summary>
    public partial class OptionExerciseWindow : Window
    {
        /// <summary>
        /// Holds the most recently constructed window.
        /// </summary>
        public static OptionExerciseWindow self = null;

        /// <summary>
        /// Static, so rows outlive hiding and any instance sees the same list; the constructor
        /// binds it to the grid.
        /// </summary>
        public static ObservableCollection<OptionExerciseData> exerciseDatas = new ObservableCollection<OptionExerciseData>();

        public OptionExerciseWindow()
        {
            this.InitializeComponent();
            self = this;
            // The framework main window's icon is reused when present; if that leaves Icon null,
            // AppLogo.ico under AppDictionariesAPath is loaded instead.
            if (I4Framework.Prop.MainWindow != null)
            {
                this.Icon = I4Framework.Prop.MainWindow.Icon;
            }
            if (this.Icon == null)
            {
                var iconurl = new Uri(I4Framework.Prop.AppDictionariesAPath + @"Images\AppLogo.ico", UriKind.RelativeOrAbsolute);
                this.Icon = BitmapFrame.Create(iconurl);
            }
            // Called directly; it attaches handlers only for the template parts GetTemplateChild
            // can find at this point and skips any that return null.
            this.OnApplyTemplate();
            this.dataGrid.ItemsSource = exerciseDatas;
            Loaded += OptionExerciseWindow_Loaded;

            Closing += OptionExerciseWindow_Closing;

            if (MainContent.AppExtendedResources == "Dark")
            {
                this.Style = Func.GetResource("BlackWindow", null) as Style;
            }
        }

        /// <summary>
        /// Expects JSON such as {"ACCOUNT":"x","Data":[{...},...]}. Each call replaces the rows of
        /// that one account and leaves rows of other accounts in place.
        /// </summary>
        public void SetData(string param)
        {
            try
            {
                // Input that is valid JSON but not an object makes the cast yield null, so nothing
                // changes; malformed JSON throws and is only logged.
                JObject jparams = JsonConvert.DeserializeObject(param) as JObject;

                if (jparams != null)
                {
                    //取得 ACCOUNT
                    if (jparams["ACCOUNT"] != null)
                    {
                        string account = jparams["ACCOUNT"].ToString();

                        // Iterates over a ToList snapshot because removing from the collection
                        // while enumerating it directly would throw. Without an ACCOUNT member
                        // nothing is removed and new rows are appended to the existing ones.
                        foreach (var data in exerciseDatas.ToList())
                        {
                            if (data.ACCOUNT == account)
                            {
                                exerciseDatas.Remove(data);
                            }
                        }
                    }


                    if (jparams["Data"] != null)
                    {
                        JArray jaDATA = jparams["Data"] as JArray;
                        // A Data member that is not an array gives null here and adds no rows.
                        if (jaDATA != null)
                        {
                            // Each element is cast to JObject; a non-object element throws, ending
                            // the loop, so rows added before it stay and the remaining elements
                            // are skipped.
                            foreach (JObject jobj in jaDATA)
                            {
                                if (jobj != null)
                                {
                                    // Every field falls back to "" when its key is absent from the
                                    // element.
                                    String TYPE = "";
                                    if (jobj["TYPE"] != null)
                                    {
                                        TYPE = jobj["TYPE"].ToString();
                                    }

                                    string ACCOUNT = "";
                                    if (jobj["ACCOUNT"] != null)
                                    {
                                        ACCOUNT = jobj["ACCOUNT"].ToString();
                                    }

                                    string OPT_ID = "";
                                    if (jobj["OPT_ID"] != null)
                                    {
                                        OPT_ID = jobj["OPT_ID"].ToString();
                                    }

                                    string STK_ID = "";
                                    if (jobj["STK_ID"] != null)
                                    {
                                        STK_ID = jobj["STK_ID"].ToString();
                                    }

                                    string OPTHOLD_TYPE = "";
                                    if (jobj["OPTHOLD_TYPE"] != null)
                                    {
                                        OPTHOLD_TYPE = jobj["OPTHOLD_TYPE"].ToString();
                                    }

                                    string EXERCISE_PRICE = "";
                                    if (jobj["EXERCISE_PRICE"] != null)
                                    {
                                        EXERCISE_PRICE = jobj["EXERCISE_PRICE"].ToString();
                                    }

                                    string EXERCISE_AMOUNT = "";
                                    if (jobj["EXERCISE_AMOUNT"] != null)
                                    {
                                        EXERCISE_AMOUNT = jobj["EXERCISE_AMOUNT"].ToString();
                                    }

                                    string EXEFROZEN_BALANCE = "";
                                    if (jobj["EXEFROZEN_BALANCE"] != null)
                                    {
                                        EXEFROZEN_BALANCE = jobj["EXEFROZEN_BALANCE"].ToString();
                                    }

                                    string SETTLE_AMOUNT = "";
                                    if (jobj["SETTLE_AMOUNT"] != null)
                                    {
                                        SETTLE_AMOUNT = jobj["SETTLE_AMOUNT"].ToString();
                                    }

                                    string SETTLE_BALANCE = "";
                                    if (jobj["SETTLE_BALANCE"] != null)
                                    {
                                        SETTLE_BALANCE = jobj["SETTLE_BALANCE"].ToString();
                                    }

                                    // TryParse leaves 0 on failure, so unparseable text is
                                    // displayed as zero rather than rejected.
                                    decimal _EXEFROZEN_BALANCE, _SETTLE_BALANCE;
                                    _EXEFROZEN_BALANCE = _SETTLE_BALANCE = 0;

                                    decimal.TryParse(EXEFROZEN_BALANCE, out _EXEFROZEN_BALANCE);
                                    decimal.TryParse(SETTLE_BALANCE, out _SETTLE_BALANCE);
                                    // "N" uses the current culture with two decimals; for example
                                    // "1234.5" becomes "1,234.50" under an en-US culture, and
                                    // "abc" becomes "0.00". The other numeric fields are passed
                                    // through unformatted.
                                    EXEFROZEN_BALANCE = _EXEFROZEN_BALANCE.ToString("N");
                                    SETTLE_BALANCE = _SETTLE_BALANCE.ToString("N");
                                    OptionExerciseData data = new OptionExerciseData(TYPE
                                        , ACCOUNT
                                        , OPT_ID
                                        , STK_ID
                                        , OPTHOLD_TYPE
                                        , EXERCISE_PRICE
                                        , EXERCISE_AMOUNT
                                        , EXEFROZEN_BALANCE
                                        , SETTLE_AMOUNT
                                        , SETTLE_BALANCE);
                                    // Adding to the bound ObservableCollection raises a collection
                                    // change that the grid picks up. WPF requires this to happen
                                    // on the dispatcher thread unless collection synchronization
                                    // is enabled.
                                    exerciseDatas.Add(data);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Func.SystemLogger(Define.LogStatus.Error, this, new String[] { ex.Message + Environment.NewLine + ex.StackTrace });
            }
        }


        /// <summary>
        /// Cancelling the close and hiding instead keeps this instance and its bound rows alive for
        /// a later Show.
        /// </summary>
        private void OptionExerciseWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.Hide();
            e.Cancel = true;
        }


        private void OptionExerciseWindow_Loaded(object sender, RoutedEventArgs e)
        {

        }
        // Apply a template to the window.
        public override void OnApplyTemplate()
        {
            // Find the template parts and add event handlers.
            Button closeButton = this.GetTemplateChild("PART_Close") as Button;
            if (closeButton != null)
            {
                closeButton.Click += btn_close_Click;
            }

            // Pressing on the template title bar lets the user move the window.
            Border bdr = this.GetTemplateChild("PART_TITLEBAR") as Border;
            if (bdr != null)
            {
                bdr.MouseLeftButtonDown += bdr_MouseLeftButtonDown;
            }
        }

        private void btn_close_Click(object sender, RoutedEventArgs e)
        {
            // Activating the main window afterwards returns focus to it rather than to whichever
            // window Windows picks next.
            this.Hide();
            Application.Current.MainWindow.Activate();
        }

        private void bdr_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Begin dragging the window
                this.DragMove();
            }
            catch (Exception ex)
            {
                Func.SystemLogger(Define.LogStatus.Error, this, new String[] { ex.Message + Environment.NewLine + ex.StackTrace });
            }
        }
    }
}
