/*
 * Shows the PDF editor's About window. The constructor fills its labels from localized resource
 * strings. Window_Loaded resets which links and panels are visible, then asks the main window for
 * the product status. AboutWin_Status uses that status to set the status text, its brush and the
 * Register Now and upgrade visibility. Each link hands a fixed URL to AppFunctions.smethod_1 and,
 * in most handlers, records a tracking event. Closing goes through the main window's
 * Progress_Close with its frmAboutUs_0 reference, so these handlers depend on App.object_0 being a
 * MainWindow.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;


namespace AdvancedPDFEditor.Views
{
    public partial class frmAboutUs : Window
    {
        public frmAboutUs()
        {
            // InitializeComponent must run first, because the two calls after it write to the
            // named XAML elements it creates.
            InitializeComponent();
            LocalizeMessages();
            ContentMultilingual();
        }

        /// <summary>
        /// Stays null until Window_Loaded assigns it. Window_MouseMoveDown dereferences it, so a
        /// press before load throws, and that exception is caught and logged there.
        /// </summary>
        internal Window hostWindow = null;

        private void LocalizeMessages()
        {
            txtAppName.Text = cResourceManager.GetString("IDS_DU_APP_NAME");
            txtEmailUs.Text = cResourceManager.GetString("IDS_EMAIL_US");
            txtPrivacyPolicy.Text = cResourceManager.GetString("IDS_PRIVACY_POLICY");
            txtEula.Text = cResourceManager.GetString("IDS_EULA");
            txtUninstallInstructions.Text = cResourceManager.GetString("IDS_UNINSTALL_INSTRUCTIONS");
            txtRefundPolicy.Text = cResourceManager.GetString("IDS_REFUND");
            txtTradeMark.Text = cResourceManager.GetString("IDS_TRADEMARK");
            txtWarning.Text = cResourceManager.GetString("IDS_WARNING");
            txtCopyright.Text = cResourceManager.GetString("IDS_COPYRIGHT");
            // The version label comes from cGlobalSettings.smethod_43, not from a resource key
            // like the other labels.
            txtVersion.Text = cGlobalSettings.smethod_43();
		btnRegisterNow.Content = cResourceManager.GetString("IDS_REGISTER_NOW");		


        }

        private void ContentMultilingual()
        {
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "de")
            {
            }
        }

        #region Methods
        /// <summary>
        /// Chooses the status text and brush in one switch and applies the brush after it. A status
        /// value not matched by any case leaves cl null, and that null is what gets assigned to
        /// Foreground.
        /// </summary>
        public void AboutWin_Status(cClientEnum.enProductStatus productStatus)
        {
            System.Windows.Media.SolidColorBrush cl = null;
            try
            {
                switch (productStatus)
                {
                    case cClientEnum.enProductStatus.Trial:
                        // Every status text gets the same " -" suffix appended after the localized
                        // string.
                        txtproductStatus.Text = cResourceManager.GetString("IDS_TRIALVERSION") + " -";
                        cl = (SolidColorBrush)Application.Current.Resources["cl_txt_normal"];
                        break;

                    case cClientEnum.enProductStatus.TrialExpired:
                        txtproductStatus.Text = cResourceManager.GetString("IDS_KEY_TRIAL_EXPIRED") + " -";
                        cl = (SolidColorBrush)Application.Current.Resources["cl_txt_normal"];
                        break;

                    // A registered copy hides Register Now and starts with the link brush. The
                    // block below may then override both the text and the brush.
                    case cClientEnum.enProductStatus.Registered:
                        txtproductStatus.Text = cResourceManager.GetString("IDS_REGISTEREDVERSION") + " -";
                        btnRegisterNow.Visibility = Visibility.Collapsed;
                        cl = (SolidColorBrush)Application.Current.Resources["cl_txt_Link"];

                        // The text and brush are replaced only when all three hold: the language
                        // code is "en", cRegDetails.smethod_1 returns true and the subscription is
                        // Standard. Otherwise the plain registered text and link brush stay.
                        if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "en" && cGlobalSettings.cRegDetails.smethod_1() && cGlobalSettings.cRegDetails.GetSubscriptionType() == eSubscriptionType.Standard)
                        {
                            txtproductStatus.Text = cResourceManager.GetString("IDS_REGISTEREDVERSION_STANDARD_ABOUT") + " -";
                            cl = (SolidColorBrush)Application.Current.Resources["cl_txt_normal"];
                            // Window_Loaded collapses this panel first, so Upgardable returning
                            // true in this branch is the only way it becomes visible.
                            if (cGlobalSettings.Upgardable())
                                stkUpgradeStandard.Visibility = Visibility.Visible;
                        }
                        break;

                    case cClientEnum.enProductStatus.Expired:
                        txtproductStatus.Text = cResourceManager.GetString("IDS_KEY_EXPIRED") + " -";
                        cl = (SolidColorBrush)Application.Current.Resources["cl_txt_orange"];
                        break;
                }

                txtproductStatus.Foreground = cl;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("AboutUsViewModel:: SetProductStatus: ", ex, true);
            }
            finally
            {
                // Clearing cl only clears the local variable. The brush already assigned to
                // txtproductStatus is not affected.
                cl = null;
            }
        }

       
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // A Window passed to Window.GetWindow returns itself, so hostWindow ends up
                // referring to this About window.
                hostWindow = Window.GetWindow(this);
                txt_productName.Text = cResourceManager.GetString("IDS_DU_APP_NAME");

				// These assignments reset the visibility defaults on every load. They must come
				// before AboutWin_Status, because that call may collapse btnRegisterNow and reveal
				// stkUpgradeStandard.
				btnRegisterNow.Visibility = System.Windows.Visibility.Visible;

                seperator.Visibility = System.Windows.Visibility.Visible;
                seperator1.Visibility = System.Windows.Visibility.Visible;
                txtUninstallInstructions.Visibility = System.Windows.Visibility.Visible;
                txtRefundPolicy.Visibility = System.Windows.Visibility.Visible;
                stkUpgradeStandard.Visibility = System.Windows.Visibility.Collapsed;
                // If App.object_0 is not a MainWindow, the cast throws and the exception is
                // logged. The status text is then left unset, while the visibility defaults above
                // stay in place.
                AboutWin_Status(((MainWindow)App.object_0).GetProductStatus());
			}
			catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("AboutUsViewModel:: Window_Loaded: ", ex, true);
            }
        }

        /// <summary>
        /// Every link handler follows the same order: the URL first, then the tracking call. If
        /// smethod_1 throws, the tracking event is skipped and only the log entry is written. The
        /// event types differ per control: Action5 here, Action4 for privacy, Action3 for
        /// uninstall, Action2 for refund, Action1 for Register Now and Close for the close button.
        /// </summary>
        private void txtEula_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                AppFunctions.smethod_1("https://www.pdfeditor.example/eula/");
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.EulaAboutUsBtn.ToString(), cTrackingParameters.eProductName.AboutUsWindow.ToString(), true, true, 0, eReminderEventType.Action5, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("AboutUs:: txtEula_PreviewMouseLeftButtonDown: ", ex, true);
            }
        }

        private void txtPrivacyPolicy_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                AppFunctions.smethod_1("https://www.pdfeditor.example/privacy-policy/");
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.PrivacyPolicyAboutUsBtn.ToString(), cTrackingParameters.eProductName.AboutUsWindow.ToString(), true, true, 0, eReminderEventType.Action4, eReminderOfType.APO);

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("AboutUs:: txtPrivacyPolicy_PreviewMouseLeftButtonDown: ", ex, true);
            }
        }

        private void txtUninstallInstructions_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                AppFunctions.smethod_1("https://www.pdfeditor.example/uninstall-instructions/");
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.UninstallInstructionsAboutUsBtn.ToString(), cTrackingParameters.eProductName.AboutUsWindow.ToString(), true, true, 0, eReminderEventType.Action3, eReminderOfType.APO);

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("AboutUs:: txtUninstallInstructions_PreviewMouseLeftButtonDown: ", ex, true);
            }
        }

        private void txtRefundPolicy_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                AppFunctions.smethod_1("https://www.pdfeditor.example/refund-policy/");
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.RefundPolicyAboutUsBtn.ToString(), cTrackingParameters.eProductName.AboutUsWindow.ToString(), true, true, 0, eReminderEventType.Action2, eReminderOfType.APO);


            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("AboutUs:: txtRefundPolicy_PreviewMouseLeftButtonDown: ", ex, true);
            }
        }

        #endregion

        private void btnRegisterNow_Click(object sender, RoutedEventArgs e)
        {
            // The return code is set before the About window closes and the activation window
            // opens. This handler has no try/catch, so any exception in these steps leaves the
            // handler uncaught.
            cGlobalSettings.form_RETURN_CODES_0 = FORM_RETURN_CODES.ShowRegistrationNag;
            // The buy-now URL is passed through clsUrls.AppendDownloadUrl with the nag name
            // AboutRegisterNow before it reaches smethod_1.
            AppFunctions.smethod_1(clsUrls.AppendDownloadUrl(cGlobal.PRODUCT_BUY_NOW, cTrackingParameters.eNagName.AboutRegisterNow.ToString(), false, false, ""));
            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmAboutUs_0, null);
            ((MainWindow)App.object_0).Show_ActivationWithKey((Window)App.object_0);
            // Tracking is recorded last, so it runs only if closing the window and showing the
            // activation window both succeed.
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.RegisterNowBtn.ToString(), cTrackingParameters.eProductName.AboutUsWindow.ToString(), true, true, 0, eReminderEventType.Action1, eReminderOfType.APO);
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmAboutUs_0, null);
            // The close event is recorded after Progress_Close has been called on this window.
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CloseBtn.ToString(), cTrackingParameters.eProductName.AboutUsWindow.ToString(), true, true, 0, eReminderEventType.Close, eReminderOfType.APO);
        }
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
         }

        private void Window_MouseMoveDown(object sender, MouseButtonEventArgs e) // Using Mouse Down instead of Mouse Move is a better move, because using mouse move, some blocks are identified as if being clicked. With MouseDown, we can prevent this issue.
        {
            try
            {
                // Window.DragMove throws InvalidOperationException unless the primary mouse button
                // is down, so the state check guards the call.
                if (Mouse.LeftButton == MouseButtonState.Pressed)
                    hostWindow.DragMove();
            }
        
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmABoutUs::Window_MouseLeftButtonDown:", ex, true);
            }
        }


        /// <summary>
        /// Unlike the other link handlers, this one closes the About window before passing the
        /// comparison URL, and it records no tracking event.
        /// </summary>
        private void txtUpdrade_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmAboutUs_0, null);
                AppFunctions.smethod_1("https://www.pdfeditor.example/standard-vs-pro-version/");
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmABoutUs::TxtUpdrade_PreviewMouseLeftButtonDown:", ex, true);
            }
        }
    }
}
