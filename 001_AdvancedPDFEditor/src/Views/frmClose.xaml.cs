/*
 * Shows the close dialog with three choices covering the open tabs and the app. Each choice sends
 * a tracking event to cTracking_0 under the MainCloseWindow product name. Window_Loaded fills the
 * texts from cResourceManager, then narrows the button padding for German. The close button only
 * dismisses the dialog through Progress_Close. btnExit_Click sends its event and then calls
 * App.object_0.method_32 and App.smethod_0.
 */
using TelveVio;
namespace AdvancedPDFEditor.Views
{
    #region Using directives.

    using System;
    using System.Windows;
    using System.Windows.Controls;

    #endregion

    /// <summary>
    /// Interaction logic for frmClose.xaml
    /// </summary>
    public partial class frmClose : Window
    {
        private MessageBoxButton messageBoxButton = MessageBoxButton.OKCancel;
        private string strTitle = string.Empty;
        private object message = null;
        public frmClose()
        {
            InitializeComponent();
        }

        #region Multilingual Support

        /// <summary>
        /// Method to implement multilingual support
        /// </summary>
        private void LoadStrings()
        {
            try
            {
                txt_productName.Text = cResourceManager.GetString("IDS_DU_APP_NAME");
                txtMsg.Text = cResourceManager.GetString("IDS_CLOSE_MSG");
                btnCloseAll.Content = cResourceManager.GetString("IDS_CLOSE_ALLTABS");
                btnCurrent.Content = cResourceManager.GetString("IDS_CLOSE_CURENTTAB");
                btnExit.Content = cResourceManager.GetString("IDS_CLOSE_WITHOUTSAVE");
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmClose:: LoadStrings ", ex, true);
            }
        }

        /// <summary>
        /// To adjust button padding for the German language
        /// </summary>
        private void ContentMultilingual()
        {
            // The language code from the scan settings is lowercased before the compare. Only "de"
            // sets 5 units of left and right padding; other languages keep the padding from the
            // XAML.
            if (cGlobalSettings.cScanSettings_0.method_16().method_0().ToLower() == "de")
            {
                btnCloseAll.Padding = new Thickness(5, 0, 5, 0);
                btnCurrent.Padding = new Thickness(5, 0, 5, 0);
            }
        }
        #endregion

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Strings are loaded first and the padding adjusted second. A failure in either is
                // logged, and the window still opens.
                LoadStrings();
                ContentMultilingual();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmAlert:: Window_Loaded: ", ex, true);
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Closes the dialog with no tracking event and outside any try/catch.
            App.object_0.Progress_Close(App.object_0.frmClose_0, null);
        }

        /// <summary>
        /// Close ALl Tabs of the app
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCloseAll_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Calls CloseCurrentTab with false on the tabs view model; this handler does not
                // close the dialog itself.
                App.AppViewModel.TabsViewModel.CloseCurrentTab(false);
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CloseAllTabsBtn.ToString(), cTrackingParameters.eProductName.MainCloseWindow.ToString(), firePixel: true);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmClose:: btnCloseAll_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Close current tab only
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCurrent_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The tab close is started first, then the dialog is closed and the event tracked.
                // The call is not awaited, so those steps do not wait for it.
                App.object_0.oHeader.Btn_close_ClickAsync(false);
                App.object_0.Progress_Close(App.object_0.frmClose_0, null);
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CloseCurrentTabBtn.ToString(), cTrackingParameters.eProductName.MainCloseWindow.ToString(), firePixel: true);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmClose:: btnCurrent_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Exit the application
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            // The tracking event is sent before method_32 and App.smethod_0 run, and nothing in
            // this handler is wrapped in try/catch.
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.ExitBtn.ToString(), cTrackingParameters.eProductName.MainCloseWindow.ToString(), firePixel: true);
            App.object_0.method_32();
            App.smethod_0();
        }
    }
}
