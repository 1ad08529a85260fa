/*
 * Shows a localized window that explains the redaction steps, adjusts its layout to the interface
 * language, and reports button clicks to tracking. When the window loads, Window_Loaded fills the
 * text elements from cResourceManager and then calls ContentMultilingual, which reads the language
 * code from cGlobalSettings and changes width, trimming or tooltips for "de", "ru" and "fr". The
 * OK and close buttons both ask the main window to close its redactionSteps_0 instance, then send
 * a tracking event that differs only in button type and event type. The checkbox stores a "brds"
 * setting and sends its own tracking event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Win32;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;


namespace AdvancedPDFEditor.Nags
{
    public partial class RedactionSteps
    {
        string _screenType = string.Empty;
        eActionConvert _actionConvert = eActionConvert.None;
        public RedactionSteps()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            txtActivationAppName.Text = cResourceManager.GetString("IDS_SEC_MARK");
            txtRedactText.Text = cResourceManager.GetString("IDS_REDACTION");
            txtRedactMsg.Text = cResourceManager.GetString("IDS_REDACT_STEPS_MSG");
            txtMsg1.Text = cResourceManager.GetString("IDS_REDACT_STEPS");
            txtStep1.Text = cResourceManager.GetString("IDS_REDACT_STEPS1");
            txtStep2.Text = cResourceManager.GetString("IDS_REDACT_STEPS2");
            chkAlert.Content = cResourceManager.GetString("IDS_DONOTSHOW");
            // The notes text comes from inserting IDS_NOTE_MSG into the IDS_NOTES template with
            // string.Format. It is then passed to AppFunctions.smethod_36 with a gray brush (RGB
            // 108, 109, 108) and the value 16.
            AppFunctions.smethod_36(txtNotes, string.Format(cResourceManager.GetString("IDS_NOTES"), cResourceManager.GetString("IDS_NOTE_MSG")), new SolidColorBrush(Color.FromRgb(108, 109, 108)), false, false, 16);
            btnOk.Content = cResourceManager.GetString("IDS_OK");

            // The tooltip is set before ContentMultilingual runs, so the full message is available
            // in every language. The ru and fr branches set it again after turning on ellipsis
            // trimming, which can hide the end of the text.
            txtRedactMsg.ToolTip = txtRedactMsg.Text;
            ContentMultilingual();
        }

        private void ContentMultilingual()
        {
            // German gets a fixed 400-unit notes width, left alignment and a tooltip holding
            // IDS_NOTE_MSG, so a cut-off note can still be read in full by hovering.
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "de")
            {
                txtNotes.ToolTip = cResourceManager.GetString("IDS_NOTE_MSG");
                txtNotes.Width = 400;
                txtNotes.HorizontalAlignment = HorizontalAlignment.Left;
            }
            else if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru")
            {
                txtRedactMsg.TextTrimming = TextTrimming.CharacterEllipsis;
                txtRedactMsg.ToolTip = txtRedactMsg.Text;

                txtMsg1.TextTrimming = TextTrimming.CharacterEllipsis;
                txtMsg1.ToolTip = txtMsg1.Text;

                txtMsg1.TextTrimming = TextTrimming.CharacterEllipsis;
                txtMsg1.ToolTip = txtMsg1.Text;
            }

            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr")
            {
                // French caps the redaction message at 445 units and trims the overflow with an
                // ellipsis, while the tooltip keeps the complete text.
                txtRedactMsg.MaxWidth = 445;
                txtRedactMsg.TextTrimming = TextTrimming.CharacterEllipsis;
                txtRedactMsg.ToolTip = txtRedactMsg.Text;
            }
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).redactionSteps_0, null);

            App.cTracking_0.method_0($"{cTrackingParameters.eUTM_BTN_TYPE.OkBtn}", $"{cTrackingParameters.eProductName.InformativeRedactionWindow}", true, true, 0, eReminderEventType.Action1, eReminderOfType.APO);
        }

        private void chkAlert_Click(object sender, RoutedEventArgs e)
        {
            const bool flag = true;
            try
            {
                if (chkAlert.IsChecked == flag)
                {
                    // A checked box stores 1 and an unchecked box stores 0, as a DWord under
                    // "brds" through smethod_61. The tracking call runs after either write, and an
                    // exception from the write or the tracking call is logged rather than passed
                    // to the UI.
                    cGlobalSettings.smethod_61("brds", 1, RegistryValueKind.DWord);
                }
                else
                {
                    cGlobalSettings.smethod_61("brds", 0, RegistryValueKind.DWord);
                }
                App.cTracking_0.method_0($"{cTrackingParameters.eUTM_BTN_TYPE.DonotShowAgainBtn}", $"{cTrackingParameters.eProductName.InformativeRedactionWindow}", true, true, 0, eReminderEventType.Action2, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("RedactionSteps:: chkAlert_Click: ", ex, true);
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).redactionSteps_0, null);

            App.cTracking_0.method_0($"{cTrackingParameters.eUTM_BTN_TYPE.CloseBtn}", $"{cTrackingParameters.eProductName.InformativeRedactionWindow}", true, true, 0, eReminderEventType.Close, eReminderOfType.APO);
        }
    }
}
