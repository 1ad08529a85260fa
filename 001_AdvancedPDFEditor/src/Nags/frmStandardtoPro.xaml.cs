/*
 * Shows an upgrade prompt whose text is filled from resource strings when the window loads, with
 * the layout adjusted for German and French. Close, Cancel, Upgrade and Register each close the
 * window first. They do this through the main window's Progress_Close, passing that window's own
 * frmStandardtoPro_0 reference, and then record a call to App.cTracking_0.method_0 that differs
 * only in button type and event type. Compare leaves the window open. Every handler casts
 * App.object_0 to MainWindow, so the prompt depends on that object being the main window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;

namespace AdvancedPDFEditor.Nags
{
    /// <summary>
    /// Interaction logic for frmStandardToPro.xaml
    /// </summary>
    public partial class frmStandardtoPro : Window
    {
        #region Constructors 

        public frmStandardtoPro()
        {
            InitializeComponent();
        }

        #endregion Constructors 

        #region Events Handling (6) 

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Strings must be set before ContentMultilingual runs, because the German branch
            // copies txtMsg.Text into its tooltip.
            LoadStrings();
            ContentMultilingual();
        }

        private void LoadStrings()
        {
            try
            {
                txtActivationAppName.Text = cResourceManager.GetString("IDS_DU_APP_NAME");
                btnUpgrade.Content = cResourceManager.GetString("IDS_BUYNOW");
                btnCancel.Content = cResourceManager.GetString("IDS_BTN_CANCEL");
                btnCompare.Content = cResourceManager.GetString("IDS_STOP_COMPARE");

                txtMsg.Text = cResourceManager.GetString("IDS_STOP_FEATURE1");
                txtMsg1.Text = cResourceManager.GetString("IDS_STOP_FEATURE2");
                txtMsg2.Text = cResourceManager.GetString("IDS_STOP_FEATURE3");              
            }
            catch (Exception ex)
            {
                // A missing resource or control stops the remaining assignments, while the ones
                // made before it stay set.
                cGlobalSettings.cLogger_0.method_16("frmStandardtoPro.cs::LoadStrings()", ex, true);
            }
        }

        private void ContentMultilingual()
        {
            try
            {
                // For German, txtMsg is capped at 496 pixels and cut with an ellipsis, and the
                // full text stays available in the tooltip.
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "de")
                {
                    txtMsg.MaxWidth = 496;
                    txtMsg.TextTrimming = TextTrimming.CharacterEllipsis;
                    txtMsg.ToolTip = txtMsg.Text;
                    txtMsg.HorizontalAlignment = HorizontalAlignment.Left;
                }                
                // The language code is read again here. Only French swaps the upgrade button to
                // the btnUpgrade_ML style, and any exception in this method is swallowed without
                // logging.
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr")
                    btnUpgrade.Style = FindResource("btnUpgrade_ML") as Style;
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Close and Cancel report the same Close event type and differ only by button type.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmStandardtoPro_0, null);
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CloseBtn.ToString(), cTrackingParameters.eProductName.StandardtoProNg.ToString(), true, true, 0, eReminderEventType.Close, eReminderOfType.APO);
        }

        private void btnUpgrade_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmStandardtoPro_0, null);
            // The price page address goes through clsUrls.AppendGC_All before it is handed to
            // AppFunctions.smethod_1.
            AppFunctions.smethod_1(clsUrls.AppendGC_All("https://www.pdftool.example/price/", false));
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.UpgradeNowBtn.ToString(), cTrackingParameters.eProductName.StandardtoProNg.ToString(), true, true, 0, eReminderEventType.Action1, eReminderOfType.APO);
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmStandardtoPro_0, null);
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CancelBtn.ToString(), cTrackingParameters.eProductName.StandardtoProNg.ToString(), true, true, 0, eReminderEventType.Close, eReminderOfType.APO);
        }

        private void btnCompare_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the other buttons, this one does not close the prompt.
            try
            {
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "en")
                {
                    // The in-app feature list is shown only for English and only when
                    // AppFunctions.smethod_46 returns true. Every other case passes the comparison
                    // page address to AppFunctions.smethod_1.
                    if (AppFunctions.smethod_46())
                    {
                        ((MainWindow)App.object_0).Show_FeatureProList((Window)App.object_0);
                    }
                    else
                    {
                        AppFunctions.smethod_1("https://www.pdftool.example/standard-vs-pro-version/");
                    }
                }
                else
                {
                    AppFunctions.smethod_1("https://www.pdftool.example/standard-vs-pro-version/");
                }

                // This runs after either branch, so the Action2 event is recorded whichever target
                // was opened, but an exception earlier skips it.
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CompareFeaturesBtn.ToString(), cTrackingParameters.eProductName.StandardtoProNg.ToString(), true, true, 0, eReminderEventType.Action2, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmStandardtoPro.cs::BtnCompare_Click()", ex, true);
            }
        }

        private void btn_registerNow_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmStandardtoPro_0, null);
            ((MainWindow)App.object_0).Show_Activation((Window)App.object_0);
            // The prompt is closed before the activation window is shown from the main window, and
            // this tracking call uses event type None.
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.ActivateBtn.ToString(), cTrackingParameters.eProductName.StandardtoProNg.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
        }

        #endregion Events Handling 
    }
}
