/*
 * Shows a license-key activation window whose controls bind to a RegistrationViewModel created in
 * the constructor. When the window loads, it fills every label from cResourceManager, applies a
 * style for some languages and keeps the hosting Window so the header grid can drag it. The close
 * and paste handlers work on controls and App-held state directly. The view model holds a
 * reference back to this window.
 */
using AdvancedPDFEditor.ViewModel;
using System;
using System.Windows;
using System.Windows.Input;
using TelveVio;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Interaction logic for frmActivationOnlyKey.xaml
    /// </summary>
    public partial class frmActivationOnlyKey : Window
    {
        #region Variables

        /// <summary>
        /// Set only in window_Loaded, so Grid_MouseLeftButtonDown relies on the Loaded event having
        /// run first; before that the DragMove call hits null and the exception goes to the catch.
        /// </summary>
        Window window;
        RegistrationViewModel registrationViewModel = null;

        #endregion

        #region Constructor

        /// <summary>
        /// Init runs after InitializeComponent, so the named controls exist before DataContext is
        /// set and the bindings resolve against the new view model.
        /// </summary>
        public frmActivationOnlyKey()
        {
            InitializeComponent();
            this.Init();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Any resource lookup that throws stops the remaining assignments, leaving later controls
        /// with their XAML text. The exception goes to cGlobalSettings.cLogger_0.method_16 with a
        /// context label.
        /// </summary>
        private void LoadStrings()
        {
            try
            {
                txtActivationAppName.Text = cResourceManager.GetString("IDS_DU_APP_NAME");

                txtMainHeader.Text = cResourceManager.GetString("IDS_ACTIVATIONHEADER");
                txtsubHeader.Text = cResourceManager.GetString("IDS_ACTIVATION_SUBHEADER");
                //palette
                txtMergeHeader.Text = cResourceManager.GetString("IDS_ACTIVATION_MERGEHEADER");
                txtMergesubHeader.Text = cResourceManager.GetString("IDS_ACTIVATION_MERGESUBHEADER");
                txtSplitHeader.Text = cResourceManager.GetString("IDS_ACTIVATION_SPLITHEADER");
                txtSplitsubHeader.Text = cResourceManager.GetString("IDS_ACTIVATION_SPLITSUBHEADER");
                txtRotateHeader.Text = cResourceManager.GetString("IDS_ACTIVATION_REORDERHEADER");
                txtRotatesubHeader.Text = cResourceManager.GetString("IDS_ACTIVATION_REORDERSUBHEADER");
                txtProtectHeader.Text = cResourceManager.GetString("IDS_ACTIVATION_PROTECTHEADER");
                txtProtectsubHeader.Text = cResourceManager.GetString("IDS_ACTIVATION_PROTECTSUBHEADER");

                // The resource string is expected to contain a placeholder that string.Format
                // fills with the fixed value 60.
                txtMoneyBackHeader.Text = string.Format(cResourceManager.GetString("IDS_ACTIVATION_MONEYBACKHEADER"), 60);
                txtMoneyBackHeader1.Text = cResourceManager.GetString("IDS_ACTIVATION_MONEYBACKHEADER1");
                btnPurchaseNow.Content = cResourceManager.GetString("IDS_PURCHASENOW");


                txtalreadykey.Text = cResourceManager.GetString("IDS_ACTIVATION_ALREADYKEY");
                txtkeyheader.Text = cResourceManager.GetString("IDS_ACTIVATION_ALREADYKEYHEADER");
                txtkeyheader1.Text = cResourceManager.GetString("IDS_ACTIVATION_ALREADYKEYHEADER1");

                btnRegisterNow.Content = cResourceManager.GetString("IDS_ACTIVATIONNOWUPPER");

                txtCopyPaste.Content = cResourceManager.GetString("IDS_ACTIVATION_COPYPASTE");
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmActivation.cs::LoadStrings()", ex);
            }
        }

        /// <summary>
        /// The language code comes from cGlobalSettings.cScanSettings_0.method_16().method_0() and
        /// is fetched again for each comparison. For "ja", "it", "fr" or "ru" the register button
        /// gets the "activate_btn" style, and every other code keeps the XAML style. FindResource
        /// throws if the key is missing, and that exception is caught by window_Loaded.
        /// </summary>
        private void ContentMultilingual()
        {
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "ja" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "it" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru")
                btnRegisterNow.Style = this.FindResource("activate_btn") as Style;
        }
        private void Init()
        {

            try
            {
                registrationViewModel = new RegistrationViewModel();
                // Gives the view model this window instance so it can act on the window that
                // created it.
                registrationViewModel.RegisterActivateWindow_ = this;
                this.DataContext = registrationViewModel;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmActivationOnlyKey:: Init: ", ex);
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// The order sets the texts first and then the language style, and it captures the Window
        /// last for dragging.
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
                // Closes the instance App holds in frmActivationOnlyKey_0, not necessarily this
                // object, so App must still reference this window.
                App.object_0.Progress_Close(App.object_0.frmActivationOnlyKey_0, null);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmActivation:: imgCloseButton_PreviewMouseLeftButtonDown: ", ex);
            }
        }

        private void txtCopyPaste_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Uses the WinForms clipboard, which can throw if another process holds the
                // clipboard; the catch handles that.
                string text = System.Windows.Forms.Clipboard.GetText();

                // Only non-empty clipboard text replaces the key, so an empty clipboard never
                // clears a key already typed.
                if (!string.IsNullOrEmpty(text))
                    txtLicenseKey.Text = text;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmActivation:: txtCopyPaste_Click: ", ex);
            }
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws unless the left button is down, so the check guards against a
                // release racing the event.
                if (Mouse.LeftButton == MouseButtonState.Pressed)
                    window.DragMove();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmActivation::Window_MouseLeftButtonDown:", ex);
            }
        }
        #endregion
    }
}
