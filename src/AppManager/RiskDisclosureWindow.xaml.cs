/*
 * Shows a modal risk disclosure dialog that the user must acknowledge. OK sets DialogResult to
 * true and the template close button sets it to false. The body comes from resource APPM.k3801
 * with literal "\n" sequences turned into line breaks. The checkbox label comes from APPM.k3802
 * wrapped in a TextBlock. Each checkbox click makes btn_ok's enabled state follow the checkbox.
 * Loaded defers an Activate call until the dispatcher is idle.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Threading;
using I4Framework;
using System.Diagnostics;

namespace APPManager
{
    /// <summary>
    /// RiskDisclosureWindow.xaml 的互動邏輯
    /// </summary>
    public partial class RiskDisclosureWindow : Window
    {
        public RiskDisclosureWindow()
        {
            this.InitializeComponent();
            // Replaces the two-character sequence backslash-n stored in the resource text with
            // real line breaks.
            textBox.Text = Func.GetResource("APPM.k3801", "").ToString().Replace("\\n", Environment.NewLine);

            string content = Func.GetResource("APPM.k3802", "").ToString();
            // A TextBlock with wrapping is used as the checkbox content so a long label breaks
            // across lines within the checkbox width.
            TextBlock tb = new TextBlock();
            tb.TextWrapping = TextWrapping.Wrap;
            tb.Text = content;

            checkBox.Content = tb;

            if (MainContent.AppExtendedResources == "Dark")
            {
                this.Style = Func.GetResource("BlackWindow", null) as Style;
                // The dark theme also needs a matching checkbox foreground.
                checkBox.Foreground = Func.GetResource("DataGridFG", null) as SolidColorBrush;
            }
            checkBox.Click += checkBox_Click;
            btn_ok.Click += btn_ok_Click;
            Loaded += RiskDisclosureWindow_Loaded;
            // Called directly; only template parts that GetTemplateChild finds at this point get
            // handlers.
            this.OnApplyTemplate();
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

            Border bdr = this.GetTemplateChild("PART_TITLEBAR") as Border;
            if (bdr != null)
            {
                bdr.MouseLeftButtonDown += bdr_MouseLeftButtonDown;
            }
        }
        private void btn_close_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Setting DialogResult closes a window opened with ShowDialog. If the window was
                // not shown as a dialog this throws, and the exception is only logged.
                this.DialogResult = false;
            }
            catch (Exception ex)
            {
                Func.SystemLogger(Define.LogStatus.Error, this, new String[] { ex.Message + Environment.NewLine + ex.StackTrace });
            }
        }
        void RiskDisclosureWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Queued at ApplicationIdle so activation happens after the window has been laid out
            // and shown rather than during Loaded.
            this.Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new ThreadStart(delegate
            {
                try
                {
                    this.Activate();
                }
                catch (Exception ex)
                {
                    Func.SystemLogger(Define.LogStatus.Error, this, new String[] { ex.Message + Environment.NewLine + ex.StackTrace });
                }
            }));
        }

        private void btn_ok_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Closes the dialog with true, which the caller of ShowDialog receives.
                this.DialogResult = true;
            }
            catch (Exception ex)
            {
                Func.SystemLogger(Define.LogStatus.Error, this, new String[] { ex.Message + Environment.NewLine + ex.StackTrace });
            }
        }

        private void checkBox_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // IsChecked is nullable; a null (indeterminate) state makes Value throw, which is
                // caught and logged, leaving the button unchanged.
                btn_ok.IsEnabled = checkBox.IsChecked.Value;
            }
            catch (Exception ex)
            {
                Func.SystemLogger(Define.LogStatus.Error, this, new String[] { ex.Message + Environment.NewLine + ex.StackTrace });
            }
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
