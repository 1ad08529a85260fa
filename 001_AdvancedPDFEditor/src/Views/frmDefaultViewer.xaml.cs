/*
 * Backs a prompt that asks whether to make the application the default PDF viewer. Each of the
 * three buttons first closes the prompt through the main window's Progress_Close and then reports
 * the choice to App.cTracking_0.method_0, each with its own eReminderEventType. Only Yes goes on
 * to call PDFActionManager's setDefaultViewer, and it does so on a separate thread. The "do not
 * show again" checkbox stores 1 or 0 as a DWord named "bhdv" through cGlobalSettings.smethod_61,
 * and reports the click as well.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using Microsoft.Win32;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Interaction logic for frmDefaultViewer.xaml
    /// </summary>
    public partial class frmDefaultViewer : Window
    {
        public frmDefaultViewer()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Has no try of its own, so it relies on Window_Loaded's catch. If GetString returns null
        /// for IDS_YES or IDS_NO, ToUpper throws, the error is logged, and any later assignments
        /// are skipped.
        /// </summary>
        private void LoadStrings()
        {
            this.txtProdName.Text = cResourceManager.GetString("IDS_DU_APP_NAME");
            this.txtFilename.Text = cResourceManager.GetString("IDS_DEFAULTVIEWER_MSG");
            this.txtConfirmMsg.Text = cResourceManager.GetString("IDS_DEFAULTVIEWER_MSG1");
            this.chkAlert.Content = cResourceManager.GetString("IDS_DONOTSHOW");
            this.btnsetdefault.Content = cResourceManager.GetString("IDS_YES").ToUpper();
            this.btnNo.Content = cResourceManager.GetString("IDS_NO").ToUpper();
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                LoadStrings();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmDefaultViewer:: Window_Loaded: ", ex, true);
            }
        }

        private void btnsetdefault_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmDefaultViewer_0, null);
                // Tracking runs after the close call, so if Progress_Close throws, this report and
                // the setDefaultViewer call below are both skipped and only the error is logged.
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.OkBtn.ToString(), cTrackingParameters.eProductName.PdfDefaultViewerWindow.ToString(), true, true, 0, eReminderEventType.Action1, eReminderOfType.APO);
                // Runs setDefaultViewer on a new thread so the UI thread is not blocked. The
                // thread is a foreground thread by default, so it keeps running after the prompt
                // has closed.
                new Thread(() =>
                {
                    PDFActionManager.smethod_1().setDefaultViewer();
                }).Start();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmDefaultViewer:: btnsetdefault_Click: ", ex, true);
            }
        }

        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmDefaultViewer_0, null);
                // Reports the No choice as Action2, so it can be told apart from Yes (Action1) and
                // the close button (Close).
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CancelBtn.ToString(), cTrackingParameters.eProductName.PdfDefaultViewerWindow.ToString(), true, true, 0, eReminderEventType.Action2, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmDefaultViewer:: btnNo_Click: ", ex, true);
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmDefaultViewer_0, null);
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CloseBtn.ToString(), cTrackingParameters.eProductName.PdfDefaultViewerWindow.ToString(), true, true, 0, eReminderEventType.Close, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmDefaultViewer:: btnClose_Click: ", ex, true);
            }
        }

        private void chkAlert_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // IsChecked is a nullable bool, so comparing it with true treats both unchecked
                // and indeterminate as 0.
                if (this.chkAlert.IsChecked == true)
                {
                    cGlobalSettings.smethod_61("bhdv", 1, RegistryValueKind.DWord);
                }
                else
                {
                    cGlobalSettings.smethod_61("bhdv", 0, RegistryValueKind.DWord);
                }
                // The checkbox click is reported as Action3 whichever way the box was toggled;
                // only the stored value depends on the new state.
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.DonotShowAgainBtn.ToString(), cTrackingParameters.eProductName.PdfDefaultViewerWindow.ToString(), true, true, 0, eReminderEventType.Action3, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmDefaultViewer:: chkAlert_Click: ", ex, true);
            }
        }
    }
}
