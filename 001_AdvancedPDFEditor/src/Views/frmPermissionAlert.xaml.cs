/*
 * Shows a permission alert window whose texts come from resource strings, with smaller, wrapping
 * feature text when the language setting equals "ru". The Close image and OK both route through
 * MainWindow.Progress_Close with the frmPermissionAlert_0 instance held by App.object_0 instead of
 * calling Close. The check box writes "basp" as a DWord of 1 or 0 through smethod_61 on every
 * click and sends a tracking event. Dragging uses parentWindow, which Window_Loaded sets.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Interaction logic for frmPermissionAlert.xaml
    /// </summary>
    public partial class frmPermissionAlert : Window
    {
        #region Implementation
        /// <summary>
        /// Null until Window_Loaded runs; a drag before then throws inside the try and is only
        /// logged.
        /// </summary>
        internal Window parentWindow = null;
        #endregion

        #region Constructor

        public frmPermissionAlert()
        {
            InitializeComponent();
        }

        #endregion

        #region Functions
        private void LoadStrings()
        {
            try
            {
                //Slogan
                lblHeader.Text = cResourceManager.GetString("IDS_PWD");
                //HeaderMessage
                txtHeaderMsg.Text = cResourceManager.GetString("IDS_PERMISSION_ALERT_HEADER");

                //Features
                txtMsgfeature1.Text = cResourceManager.GetString("IDS_PERMISSION_SAVE_CLOSE");
                // The close and alert messages are separate text blocks so ContentMultilingual can
                // size each one.
                txtMsgfeature2.Text = cResourceManager.GetString("IDS_PERMISSION_ALERT");

                chkAlert.Content = cResourceManager.GetString("IDS_DONOTSHOW");

                //Bottom Button
                btnOK.Content = cResourceManager.GetString("IDS_OK");
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmPermissionAlert.cs::LoadStrings()", ex, true);
            }
        }
        private void ContentMultilingual()
        {
            try
            {
                // For "ru" both feature texts get a smaller font, and the second one wraps with a
                // minimum width; other languages keep the XAML layout.
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru")
                {
                    txtMsgfeature1.FontSize = 12;
                    txtMsgfeature2.FontSize = 12;
                    txtMsgfeature2.MinWidth = 60;
                    txtMsgfeature2.TextWrapping = TextWrapping.WrapWithOverflow;
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region EventHandlers

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                LoadStrings();
                ContentMultilingual();
                // Stored for Window_MouseLeftButtonDown, which drags this window through the
                // stored reference.
                this.parentWindow = (Window)GetWindow(this);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Closing goes through MainWindow rather than Close(), so the same path handles both the
        /// close image and OK.
        /// </summary>
        private void imgCloseButton_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmPermissionAlert_0, null);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmPermissionAlert:: imgCloseButton_PreviewMouseLeftButtonDown: ", ex, true);
            }
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws unless the left button is down, so the state is checked first.
                if (Mouse.LeftButton == MouseButtonState.Pressed)
                {
                    parentWindow.DragMove();
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmPermissionAlert::Window_MouseLeftButtonDown:", ex, true);
                return;
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {

            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmPermissionAlert_0, null);
        }

        private void chkAlert_Click(object sender, RoutedEventArgs e)
        {

            try
            {
                if (chkAlert.IsChecked == true)
                {
                    // Each click writes the current check state, so unchecking writes 0 again
                    // rather than leaving the earlier 1.
                    cGlobalSettings.smethod_61("basp", 1, RegistryValueKind.DWord);
                }
                else
                {
                    cGlobalSettings.smethod_61("basp", 0, RegistryValueKind.DWord);
                }
                // Sent on every click, whether the box was checked or cleared.
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.DonotShowAgainBtn.ToString(),
                                cTrackingParameters.eProductName.AdvancedSecurityWIndow.ToString(),
                                true, true, 0, eReminderEventType.Action1, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmPermissionAlert:: chkAlert_Click: ", ex, true);
            }
        }

        #endregion

    }
}
