/*
 * Builds a menu bar whose buttons either switch pages in MainContent or open an update dialog, and
 * shows a count badge driven by framework messages. The constructor styles and labels the buttons.
 * It gives each pair (btn1/btn1_2, btn2/btn2_2) the same text and tag so either button of a pair
 * leads to the same page. It also registers with Func under the group name that
 * OnFrameworkMessageEx checks. The click handler reads the sender's tag: "4" opens a modal
 * DialogWindow, and any other tag is parsed as the page number passed to
 * MainContent.self.ShowPage.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using I4Framework;
using System.Diagnostics;

namespace APPManager
{
    /// <summary>
    /// MenuBar2.xaml 的互動邏輯
    /// </summary>
    public partial class MenuBar2 : UserControl
    {
        /// <summary>
        /// Overwritten by every constructed instance, so it refers to the most recently created
        /// menu bar.
        /// </summary>
        public static MenuBar2 self = null;

        public MenuBar2()
        {
            this.InitializeComponent();
            self = this;
            this.Loaded += MenuBar2_Loaded;


            // Within each pair, the first button gets the "_Selected" style and the second the
            // plain one, while both carry identical content and tag.
            btn1.Style = Func.GetResource("APPM.MenuItem1_2_Selected", null) as Style;
            btn1_2.Style = Func.GetResource("APPM.MenuItem1_2", null) as Style;
            this.btn1.Content = Func.GetResource("APPM.k1705", "APP List").ToString();
            this.btn1_2.Content = Func.GetResource("APPM.k1705", "APP List").ToString();
            // The tag doubles as the page number: btn_PreviewMouseLeftButtonDown parses it with
            // int.Parse, so any tag other than "4" must be an integer string or the click only
            // logs an exception.
            btn1.Tag = "1";
            btn1_2.Tag = "1";
            btn1.PreviewMouseLeftButtonDown += btn_PreviewMouseLeftButtonDown;
            btn1_2.PreviewMouseLeftButtonDown += btn_PreviewMouseLeftButtonDown;


            btn2.Style = Func.GetResource("APPM.MenuItem2_2_Selected", null) as Style;
            btn2_2.Style = Func.GetResource("APPM.MenuItem2_2", null) as Style;
            this.btn2.Content = Func.GetResource("APPM.k1706", "Downloaded").ToString();
            this.btn2_2.Content = Func.GetResource("APPM.k1706", "Downloaded").ToString();
            btn2.Tag = "2";
            btn2_2.Tag = "2";
            btn2.PreviewMouseLeftButtonDown += btn_PreviewMouseLeftButtonDown;
            btn2_2.PreviewMouseLeftButtonDown += btn_PreviewMouseLeftButtonDown;

            btn4.Style = Func.GetResource("APPM.MenuItem4_2", null) as Style;
            this.btn4.Content = Func.GetResource("APPM.k1704", "System Update").ToString();
            btn4.Tag = "4";
            btn4.PreviewMouseLeftButtonDown += btn_PreviewMouseLeftButtonDown;
            // btn4 starts collapsed; its "4" tag still routes to the dialog branch rather than to
            // ShowPage.
            btn4.Visibility = Visibility.Collapsed;
            // This group string has to match the one compared in OnFrameworkMessageEx, or badge
            // updates are ignored.
            Func.RegisterMessage(this, "UpdateAppCountText", false);
        }

        void MenuBar2_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // For window postfix "4" the count badge is shifted with a 3 top and 15 right
                // margin; any other postfix keeps the XAML margin.
                if (MainContent.MainWindowPostfix == "4")
                {
                    border_count.Margin = new Thickness(0, 3, 15, 0);
                }
            }
            catch(Exception ex)
            {
                Func.SystemLogger(Define.LogStatus.Error, this, new String[] { ex.Message + Environment.NewLine + ex.StackTrace });
            }
        }
        private void btn_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Button btn = sender as Button;
                // Runs on the preview (tunnelling) mouse-down, before any Click handling. A sender
                // that is not a Button leaves btn null, and the resulting exception is caught and
                // logged.
                if (btn.Tag.ToString() == "4")
                {

                    // The counter on MainContent is raised before the dialog opens and is not
                    // lowered in this method.
                    MainContent.self.UpdateConfirmDialogCount++;
                    DialogWindow dlgW = new DialogWindow(1, true, "", "", true);
                    // The main window owns the dialog only when it may be shown and is already
                    // loaded; activating it first brings it forward so the modal dialog appears
                    // above it.
                    if (MainContent.DoNotShowMainWindow != "1" && Application.Current.MainWindow.IsLoaded)
                    {
                        dlgW.Owner = System.Windows.Application.Current.MainWindow;
                        System.Windows.Application.Current.MainWindow.Activate();
                    }
                    // With postfix "4" the owner is replaced by the window hosting this control,
                    // overriding the assignment above.
                    if (MainContent.MainWindowPostfix == "4")
                    {
                        dlgW.Owner = Window.GetWindow(this);
                    }
                    // Blocks until the dialog is closed.
                    dlgW.ShowDialog();
                }
                else
                {
                    // Example: tag "2" becomes ShowPage(2, 1, "", "").
                    MainContent.self.ShowPage(int.Parse(btn.Tag.ToString()), 1, "", "");
                }
            }
            catch (Exception ex)
            {
                Func.SystemLogger(Define.LogStatus.Error, this, new String[] { ex.Message + Environment.NewLine + ex.StackTrace });
            }
        }

        public void OnFrameworkMessageEx(object sender, Define.MessageType MsgType, object MsgData, Object Group)
        {
            try
            {
                if (Group.ToString() == "UpdateAppCountText")
                {
                    // Example: MsgData "" or "0" hides the badge and clears its text, while "3"
                    // shows the badge with "3". A null MsgData throws on ToString and is only
                    // logged.
                    if (MsgData.ToString() == "" || MsgData.ToString() == "0")
                    {
                        border_count.Visibility = Visibility.Collapsed;
                        text_count.Text = "";
                    }
                    else
                    {
                        border_count.Visibility = Visibility.Visible;
                        text_count.Text = MsgData.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Func.SystemLogger(Define.LogStatus.Error, this, new String[] { ex.Message + Environment.NewLine + ex.StackTrace });
            }
        }
    }
}
