using System;
using System.Windows;
using System.Windows.Controls;
using DocumentUnderstanding.ControlLibrary;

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
                cGlobalSettings.Logger.LogError("frmStandardtoPro.cs::LoadStrings()", ex, true);
            }
        }

        private void ContentMultilingual()
        {
            try
            {
                if (cGlobalSettings.ScanSettings.GetUserSetSettings().GetLanguage() == "de")
                {
                    txtMsg.MaxWidth = 496;
                    txtMsg.TextTrimming = TextTrimming.CharacterEllipsis;
                    txtMsg.ToolTip = txtMsg.Text;
                    txtMsg.HorizontalAlignment = HorizontalAlignment.Left;
                }                
                if (cGlobalSettings.ScanSettings.GetUserSetSettings().GetLanguage() == "fr")
                    btnUpgrade.Style = FindResource("btnUpgrade_ML") as Style;
            }
            catch (Exception)
            {
            }
        }


        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.MainWindowInstance).HideNagScreen(((MainWindow)App.MainWindowInstance).StandardToProNag, null);
            App.Tracking.TrackEvent(cTrackingParameters.eUTM_BTN_TYPE.CloseBtn.ToString(), cTrackingParameters.eProductName.StandardtoProNg.ToString(), true, true, 0, eReminderEventType.Close, eReminderOfType.APO);
        }

        private void btnUpgrade_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.MainWindowInstance).HideNagScreen(((MainWindow)App.MainWindowInstance).StandardToProNag, null);
            AppFunctions.OpenUrl(clsUrls.GetUrlWithParameters("https://www.pdftool.example/price/", false));
            App.Tracking.TrackEvent(cTrackingParameters.eUTM_BTN_TYPE.UpgradeNowBtn.ToString(), cTrackingParameters.eProductName.StandardtoProNg.ToString(), true, true, 0, eReminderEventType.Action1, eReminderOfType.APO);
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.MainWindowInstance).HideNagScreen(((MainWindow)App.MainWindowInstance).StandardToProNag, null);
            App.Tracking.TrackEvent(cTrackingParameters.eUTM_BTN_TYPE.CancelBtn.ToString(), cTrackingParameters.eProductName.StandardtoProNg.ToString(), true, true, 0, eReminderEventType.Close, eReminderOfType.APO);
        }

        private void btnCompare_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (cGlobalSettings.ScanSettings.GetUserSetSettings().GetLanguage() == "en")
                {
                    if (cGlobalSettings.IsInternetConnection())
                    {
                        ((MainWindow)App.MainWindowInstance).ShowCompareFeatures((Window)App.MainWindowInstance);
                    }
                    else
                    {
                        AppFunctions.OpenUrl("https://www.pdftool.example/standard-vs-pro-version/");
                    }
                }
                else
                {
                    AppFunctions.OpenUrl("https://www.pdftool.example/standard-vs-pro-version/");
                }

                App.Tracking.TrackEvent(cTrackingParameters.eUTM_BTN_TYPE.CompareFeaturesBtn.ToString(), cTrackingParameters.eProductName.StandardtoProNg.ToString(), true, true, 0, eReminderEventType.Action2, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.Logger.LogError("frmStandardtoPro.cs::BtnCompare_Click()", ex, true);
            }
        }

        private void btn_registerNow_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.MainWindowInstance).HideNagScreen(((MainWindow)App.MainWindowInstance).StandardToProNag, null);
            ((MainWindow)App.MainWindowInstance).ShowActivationWindow((Window)App.MainWindowInstance);
            App.Tracking.TrackEvent(cTrackingParameters.eUTM_BTN_TYPE.ActivateBtn.ToString(), cTrackingParameters.eProductName.StandardtoProNg.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
        }

        #endregion Events Handling 
    }
}
