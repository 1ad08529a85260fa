/*
 * Shows a nag window for a locked feature with two choices: activate an existing license or buy
 * one. On load it fills the texts from resources and, for some languages, enlarges the first
 * message and may restyle the activate button. Activation closes this window through App and then
 * opens the activation window. Purchase passes FromApp on to App.object_0.method_56.
 */
using System;
using System.Windows;
using System.Windows.Input;
using TelveVio;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Interaction logic for frmActivationUnlockFeature.xaml
    /// </summary>
    public partial class frmActivationUnlockFeature : Window
    {
        #region Variables

        /// <summary>
        /// Set only in window_Loaded, so dragging before Loaded hits null and the exception goes to
        /// the catch.
        /// </summary>
        Window window;

        /// <summary>
        /// Set by the caller before the purchase button is used; it is passed unchanged as the
        /// first argument of method_56.
        /// </summary>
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
                btnPurchaseNow.Content = cResourceManager.GetString("IDS_PURCHASENOW");
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmActivationUnlockFeature.cs::LoadStrings()", ex);
            }
        }
        /// <summary>
        /// The two language groups do not overlap. Both groups get a 22-point first message with a
        /// 20-pixel top margin. Only "it", "fr" and "ja" also switch btnActivate to
        /// "btn_activate_style". Any other code keeps the XAML layout.
        /// </summary>
        private void ContentMultilingual()
        {
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fi" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "no" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "ptbr" ||
              cGlobalSettings.cScanSettings_0.method_16().method_0() == "nl" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "de" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "es")
            {
                txtMsg1.FontSize = 22;
                txtMsg1.Margin = new Thickness(0, 20, 0, 0);
            }
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "it" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "ja")
            {
                btnActivate.Style = this.FindResource("btn_activate_style") as Style;
                txtMsg1.FontSize = 22;
                txtMsg1.Margin = new Thickness(0, 20, 0, 0);
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Runs the texts, then the language layout, then captures the Window used by
        /// Grid_MouseLeftButtonDown.
        /// </summary>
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
                // Closes the instance stored in App.object_0.frmActivationUnlockFeature_0 rather
                // than this reference.
                App.object_0.Progress_Close(App.object_0.frmActivationUnlockFeature_0, null);

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmActivationUnlockFeature:: imgCloseButton_PreviewMouseLeftButtonDown: ", ex);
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
                cGlobalSettings.cLogger_0.method_16("frmActivationUnlockFeature::Window_MouseLeftButtonDown:", ex);
            }
        }

        /// <summary>
        /// The nag closes before Show_Activation runs, so two modal windows are not open at once.
        /// The tracking call records the ActivateNowBtn type under the UnlockFeatureNag product
        /// name. Nothing here catches exceptions.
        /// </summary>
        private void btnActivate_Click(object sender, RoutedEventArgs e)
        {
            App.object_0.Progress_Close(App.object_0.frmActivationUnlockFeature_0, null);
            App.object_0.Show_Activation(App.object_0);
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.ActivateNowBtn.ToString(), cTrackingParameters.eProductName.UnlockFeatureNag.ToString());
        }

        private void btnPurchaseNow_Click(object sender, RoutedEventArgs e)
        {
            // Only the action type UpgradeNow is fixed here; the window stays open.
            App.object_0.method_56(FromApp, cTrackingParameters.eNagActionType.UpgradeNow.ToString());
        }
        #endregion
    }
}
