/*
 * Shows an alert dialog with the application name, a message and up to three buttons whose labels
 * and visibility follow the MessageBoxButton option it is given. It reports the user's choice by
 * writing a code into int_0 on the MainWindow held in App.object_0. The constructor stores the
 * message and option and fills the text and the optional checkbox, and Window_Loaded later
 * arranges the panels and buttons. Each button handler writes its code, closes the dialog, then
 * clears Effect and sets Opacity to 1 on that main window.
 */
using System;
using System.Windows;
using System.Windows.Media.Effects;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;


namespace AdvancedPDFEditor.Views
{
    public partial class frmAlertBox
    {
        #region Global variables declaration
        /// <summary>
        /// The default OKCancel is replaced by the constructor; this value picks both the layout in
        /// Window_Loaded and which code each click writes.
        /// </summary>
        private MessageBoxButton _buttonOptions = MessageBoxButton.OKCancel;
        private string _message = string.Empty;
        /// <summary>
        /// Readonly and assigned only in the constructor; SetMessage reads it to decide whether the
        /// checkbox is shown.
        /// </summary>
        private readonly bool showCheckbox = false;
        readonly Window _parent = null;
        #endregion

        #region Constructor
        public frmAlertBox(string msg, MessageBoxButton buttonOptions, Window parent = null, bool isShowCheckbox = false)
        {
            InitializeComponent();
            _message = msg;
            _buttonOptions = buttonOptions;
            showCheckbox = isShowCheckbox;
            _parent = parent;
            // The fields must be assigned before this call, because SetMessage reads _message and
            // showCheckbox; calling it earlier would show an empty message and always hide the
            // checkbox.
            SetMessage();
            contentMultiLingual();
        }
        #endregion

        #region Methods declaration

        #region Set masseges request from pgObjects
        private void SetMessage()
        {
            txt_productName.Text = cResourceManager.GetString("IDS_DU_APP_NAME"); //App Name
            this.chkAlert.Content = cResourceManager.GetString("IDS_SHOWAGAIN_MSG");
            txtMsg.Text = _message;
            // The checkbox is collapsed first, so it stays hidden unless showCheckbox is true.
            chkAlert.Visibility = Visibility.Collapsed;
            if (showCheckbox)
                chkAlert.Visibility = Visibility.Visible;

        }
        #endregion


        private void contentMultiLingual()
        {
            try
            {
                // Only when method_16().method_0() returns "de" is the save text set to size 14;
                // any other value leaves the XAML size, and an exception here is logged without
                // stopping the dialog.
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "de")
                {
                    txtSavetext.FontSize = 14;

                }

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmAlert:: contentMultiLingual: ", ex, true);
            }
        }
        #endregion

        #region Events declaration
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Every optional panel and button is collapsed first, then the switch shows only
                // what the current option needs; for example YesNoCancel shows the save panel with
                // txtMsgSave, relabels OK as Yes, and shows No and Cancel.
                stkInfoMsg.Visibility = Visibility.Collapsed;
                stkSave.Visibility = Visibility.Collapsed;
                btnCancel.Visibility = Visibility.Collapsed;
                btnNo.Visibility = Visibility.Collapsed;
                txtSavetext.Text = cResourceManager.GetString("IDS_SAVEMSG");
                btnOK.Content = cResourceManager.GetString("IDS_OK");
                btnCancel.Content = cResourceManager.GetString("IDS_BTN_CANCEL");
                btnNo.Content = cResourceManager.GetString("IDS_NO");

                // An option outside these four cases leaves only the OK button, with its OK label
                // and no message panel visible.
                switch (_buttonOptions)
                {
                    case MessageBoxButton.OK:
                        stkInfoMsg.Visibility = Visibility.Visible;
                        txtMsg.Text = _message;
                        txtMsg.ToolTip = _message;
                        break;
                    case MessageBoxButton.OKCancel:
                        stkInfoMsg.Visibility = Visibility.Visible;
                        txtMsg.Text = _message;
                        txtMsg.ToolTip = _message;
                        btnCancel.Visibility = Visibility.Visible;
                        break;
                    case MessageBoxButton.YesNoCancel:
                        stkSave.Visibility = Visibility.Visible;
                        txtMsgSave.Text = _message;
                        txtMsgSave.ToolTip = _message;
                        // btnOK doubles as the Yes button, which is why btnOK_Click writes 0
                        // instead of 2 for the Yes options.
                        btnOK.Content = cResourceManager.GetString("IDS_YES");
                        btnNo.Visibility = Visibility.Visible;
                        btnCancel.Visibility = Visibility.Visible;
                        break;
                    case MessageBoxButton.YesNo:
                        stkInfoMsg.Visibility = Visibility.Visible;
                        txtMsg.Text = _message;
                        btnOK.Content = cResourceManager.GetString("IDS_YES");
                        btnNo.Visibility = Visibility.Visible;
                        break;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmAlert:: Window_Loaded: ", ex, true);
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The OK options write 2 and the Yes options write 0 through this same button; any
                // other option leaves int_0 unchanged.
                switch (_buttonOptions)
                {
                    case MessageBoxButton.OK:
                    case MessageBoxButton.OKCancel:
                        ((MainWindow)App.object_0).int_0 = 2;//yes-ok
                        break;
                    case MessageBoxButton.YesNoCancel:
                    case MessageBoxButton.YesNo:
                        ((MainWindow)App.object_0).int_0 = 0;//yes
                        break;
                }
                // The dialog closes before the main window's Effect is cleared and its Opacity set
                // back to 1, and this happens whether or not a code was written.
                Close();
                ((UIElement)App.object_0).Effect = null;
                ((UIElement)App.object_0).Opacity = 1;
               
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmAlert:: btnOK_Click: ", ex, true);
            }
        }

        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only the Yes/No options write 1; for the others btnNo was collapsed in
                // Window_Loaded, and int_0 keeps whatever value it already had.
                switch (_buttonOptions)
                {
                    case MessageBoxButton.YesNoCancel:
                    case MessageBoxButton.YesNo:
                        ((MainWindow)App.object_0).int_0 = 1;//No
                        break;
                }
                Close();
                ((UIElement)App.object_0).Effect = null;
                ((UIElement)App.object_0).Opacity = 1;
                
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmAlert:: btnNo_Click: ", ex, true);
            }
        }


        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // OKCancel and YesNoCancel write 3; for the other options Cancel was hidden and
                // nothing is written.
                switch (_buttonOptions)
                {
                    case MessageBoxButton.OKCancel:
                    case MessageBoxButton.YesNoCancel:
                        ((MainWindow)App.object_0).int_0 = 3;//Cancel
                        break;
                }
                Close();
                ((UIElement)App.object_0).Effect = null;
                ((UIElement)App.object_0).Opacity = 1;
               
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmAlert:: btnCancel_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Unlike the other handlers this one writes 3 for every option and has no try/catch, so an
        /// exception here is not logged.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.object_0).int_0 = 3;//Cancel
            Close();
            ((UIElement)App.object_0).Effect = null;
            ((UIElement)App.object_0).Opacity = 1;
        }

        private void chkAlert_Click(object sender, RoutedEventArgs e)
        {
            bool chk = true;
            try
            {
                // IsChecked is a nullable bool, so only true writes 1; false and null both write 0
                // as a DWord under "bdsm".
                if (chkAlert.IsChecked == chk)
                {
                    cGlobalSettings.smethod_61("bdsm", 1, Microsoft.Win32.RegistryValueKind.DWord);
                }
                else
                {
                    cGlobalSettings.smethod_61("bdsm", 0, Microsoft.Win32.RegistryValueKind.DWord);
                }

                // The tracking event is sent on every click after the value is stored, whether the
                // box was checked or cleared.
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.DonotShowAgainBtn.ToString(), cTrackingParameters.eProductName.ALertBoxWindow.ToString(), true, true, 0, eReminderEventType.Action2, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("AlertBox:: chkAlert_Click: ", ex, true);
            }
        }
        #endregion
	}
}
