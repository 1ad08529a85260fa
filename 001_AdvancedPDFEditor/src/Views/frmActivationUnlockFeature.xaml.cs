using System;
using System.Windows;
using System.Windows.Input;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Interaction logic for frmActivationUnlockFeature.xaml
    /// </summary>
    public partial class frmActivationUnlockFeature : Window
    {
        #region Variables

        Window window;

        public string FromApp { get; set; }
        #endregion

        #region Constructor

        public frmActivationUnlockFeature()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        private void LoadStrings()
        {
            try
            {
                txtActivationAppName.Text = cResourceManager.GetString("IDS_DU_APP_NAME");
                txtMsg1.Text = cResourceManager.GetString("IDS_LOCK_MSG1");
                txtMsg2.Text = cResourceManager.GetString("IDS_LOCK_MSG2");
                btnActivate.Content = cResourceManager.GetString("IDS_ACTIVATIONNOWUPPER");
            }
            catch (Exception ex)
            {
                cGlobalSettings.objLogger.WriteException("frmActivationUnlockFeature.cs::LoadStrings()", ex);
            }
        }
        private void ContentMultilingual()
        {
            if (cGlobalSettings.objScanSettings.GetLanguage().GetCode() == "fi" || cGlobalSettings.objScanSettings.GetLanguage().GetCode() == "ru" || cGlobalSettings.objScanSettings.GetLanguage().GetCode() == "no" || cGlobalSettings.objScanSettings.GetLanguage().GetCode() == "ptbr" ||
              cGlobalSettings.objScanSettings.GetLanguage().GetCode() == "nl" || cGlobalSettings.objScanSettings.GetLanguage().GetCode() == "de" || cGlobalSettings.objScanSettings.GetLanguage().GetCode() == "es")
            {
                txtMsg1.FontSize = 22;
                txtMsg1.Margin = new Thickness(0, 20, 0, 0);
            }
            if (cGlobalSettings.objScanSettings.GetLanguage().GetCode() == "it" || cGlobalSettings.objScanSettings.GetLanguage().GetCode() == "fr" || cGlobalSettings.objScanSettings.GetLanguage().GetCode() == "ja")
            {
                btnActivate.Style = this.FindResource("btn_activate_style") as Style;
                txtMsg1.FontSize = 22;
                txtMsg1.Margin = new Thickness(0, 20, 0, 0);
            }
        }
        #endregion

        #region Events

        private void window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                LoadStrings();
                ContentMultilingual();
                window = Window.GetWindow(this);
            }
            catch (Exception ex)
            {
            }
        }
        private void imgCloseButton_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                TelveVio.App.mainWindow.CloseChildWindow(TelveVio.App.mainWindow.objActivationUnlockFeature, null);

            }
            catch (Exception ex)
            {
                cGlobalSettings.objLogger.WriteException("frmActivationUnlockFeature:: imgCloseButton_PreviewMouseLeftButtonDown: ", ex);
            }
        }
        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (Mouse.LeftButton == MouseButtonState.Pressed)
                    window.DragMove();
            }
            catch (Exception ex)
            {
                cGlobalSettings.objLogger.WriteException("frmActivationUnlockFeature::Window_MouseLeftButtonDown:", ex);
            }
        }

        private void btnActivate_Click(object sender, RoutedEventArgs e)
        {
            TelveVio.App.mainWindow.CloseChildWindow(TelveVio.App.mainWindow.objActivationUnlockFeature, null);
            TelveVio.App.mainWindow.ShowActivationWindow(FromApp, cTrackingParameters.eNagActionType.ActivateNowBtn.ToString());
            TelveVio.App.objTracking.TrackButtonClick(cTrackingParameters.eUTM_BTN_TYPE.ActivateNowBtn.ToString(), cTrackingParameters.eProductName.UnlockFeatureNag.ToString());
        }
        #endregion
    }
}
