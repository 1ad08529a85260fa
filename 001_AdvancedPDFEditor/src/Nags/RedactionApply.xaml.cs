/*
 * Shows a confirmation dialog before redactions are applied to the PdfDocumentView returned by
 * cGlobalSettings.smethod_124. Window_Loaded fills the captions from cResourceManager. The
 * useMainHandler flag, written by method_1 and read by method_0, decides whether OK hands the work
 * to ucMain.method_88 or applies the redaction here under a wait window. The OK, Cancel and close
 * handlers first close this dialog through MainWindow.Progress_Close with redactionApply_0. Cancel
 * and close always switch redaction mode off and disable btnApply, while OK does so only on its
 * own apply path. OK, Cancel and the checkbox report clicks to App.cTracking_0; close does not.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Syncfusion.Windows.PdfViewer;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;

namespace AdvancedPDFEditor.Nags
{
    /// <summary>
    /// Interaction logic for RedactionApply.xaml
    /// </summary>
    public partial class RedactionApply : Window
    {
        /// <summary>
        /// The flag is false by default, so OK applies the redaction itself unless method_1(true)
        /// is called before the click.
        /// </summary>
        private Boolean useMainHandler = false;
        public RedactionApply()
        {
            InitializeComponent();
        }
        /// <summary>
        /// btnOk_Click reads the flag through this getter.
        /// </summary>
        public Boolean method_0()
        {
            return useMainHandler;
        }

        public void method_1(Boolean value)
        {
            this.useMainHandler = value;
        }

        private string actionText = string.Empty;
        private eActionConvert actionConvert = eActionConvert.None;
        /// <summary>
        /// Fills all captions, then adjusts the font size. Any failure is logged, and the captions
        /// not yet set keep their XAML values.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                this.txtActivationAppName.Text = cResourceManager.GetString("IDS_SEC_MARK");
                this.txtRedactText.Text = cResourceManager.GetString("IDS_REDACTION");
                this.txtMsg.Text = cResourceManager.GetString("IDS_REDACTION_APPLY_MSG");
                this.txtConfirm.Text = cResourceManager.GetString("IDS_REDACTION_APPLY_CONFIRM");
                this.chkAlert.Content = cResourceManager.GetString("IDS_DONOTSHOW");
                this.btnOk.Content = cResourceManager.GetString("IDS_OK");
                this.btnCancel.Content = cResourceManager.GetString("IDS_BTN_CANCEL");

                ContentMultilingual();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("RedactionApply:: Window_Loaded: ", ex, true);
            }
        }
        /// <summary>
        /// Only the value "it" changes the checkbox font to 13; any other value keeps the XAML
        /// size.
        /// </summary>
        private void ContentMultilingual()
        {
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "it")
                this.chkAlert.FontSize= 13;
        }

        # region Click Event

        /// <summary>
        /// OK, Cancel and close all begin by calling method_24 with redactionApply_0 and null.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).redactionApply_0,null);
            // The viewer is fetched before branching but used only when this dialog applies the
            // redaction.
            PdfDocumentView pdfViewerControl = cGlobalSettings.smethod_124();
            // When true, the apply step is left to ucMain.method_88, and this handler does not
            // touch redaction mode or btnApply.
            if (method_0() == true)
            {
                ((UserControls.ucMain)((MainWindow)App.object_0).oMain).method_88();
            }
            else
            {
                ((MainWindow)App.object_0).Dispatcher.Invoke(new Action(() =>
                {
                    // Runs synchronously on the main window's dispatcher. Any old wait-window
                    // reference is dropped, and a new frmWait is shown over the main window before
                    // the redaction starts.
                    if (((MainWindow)App.object_0).frmWait_0 != null)
                        ((MainWindow)App.object_0).frmWait_0 = null;

                    ((MainWindow)App.object_0).frmWait_0 = new Views.frmWait(cResourceManager.GetString("IDS_WAIT"),null);
                    ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmWait_0,(Window)App.object_0,false);
                    ((MainWindow)App.object_0).IsEnabled = true;
                }));
                // The redaction is applied while the mode is still on. Only then is the mode
                // switched off and btnApply disabled.
                pdfViewerControl.PageRedactor.ApplyRedaction();
                pdfViewerControl.PageRedactor.EnableRedactionMode = false;
                ((MainWindow)App.object_0).ucAction_Security_0.btnApply.IsEnabled = false;

                // The title asterisk and page count are refreshed from the changed viewer. A
                // second synchronous Invoke then closes the wait window and re-enables the main
                // window.
                PDFActionManager.smethod_1().UpdateTitleAsterisk(pdfViewerControl);
                PDFActionManager.smethod_1().UpdatePageCount(pdfViewerControl);
                ((MainWindow)App.object_0).Dispatcher.Invoke(new Action(() =>
                {
                    ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0,(Window)App.object_0);
                    ((MainWindow)App.object_0).IsEnabled = true;
                }));

            }
            // Tracked for both branches with Action1; Cancel uses Action2 and the checkbox uses
            // Action3.
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.OKButton.ToString(), cTrackingParameters.eProductName.ApplyRedactionWindow.ToString(), true, true, 0, eReminderEventType.Action1, eReminderOfType.APO);
        }

        /// <summary>
        /// Closes the dialog without calling ApplyRedaction, then turns redaction mode off and
        /// disables btnApply.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).redactionApply_0,null);
            ((MainWindow)App.object_0).ucAction_Security_0.btnApply.IsEnabled = false;
            cGlobalSettings.smethod_124().PageRedactor.EnableRedactionMode = false;
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CancelBtn.ToString(), cTrackingParameters.eProductName.ApplyRedactionWindow.ToString(), true, true, 0, eReminderEventType.Action2, eReminderOfType.APO);
        }

        private void chkAlert_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // IsChecked is a nullable bool, so only true writes 1; false or null writes 0 to
                // "brda" as a DWord.
                if (chkAlert.IsChecked == true)
                {
                    cGlobalSettings.smethod_61("brda", 1, Microsoft.Win32.RegistryValueKind.DWord);
                }
                else
                {
                    cGlobalSettings.smethod_61("brda", 0, Microsoft.Win32.RegistryValueKind.DWord);
                }
                // Tracked on every click, whether the box ends up checked or not.
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.DonotShowAgainBtn.ToString(), cTrackingParameters.eProductName.ApplyRedactionWindow.ToString(), true, true, 0, eReminderEventType.Action3, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("RedactionApply:: chkAlert_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Same steps as Cancel, but without a tracking call.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).redactionApply_0,null);
            ((MainWindow)App.object_0).ucAction_Security_0.btnApply.IsEnabled = false;
            cGlobalSettings.smethod_124().PageRedactor.EnableRedactionMode = false;
        }

        #endregion
    }
}
