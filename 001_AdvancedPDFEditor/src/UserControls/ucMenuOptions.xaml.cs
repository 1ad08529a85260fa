/*
 * Drives a menu of dashboard options. The constructor fills each text block from resource strings
 * and then adjusts widths, trimming and tooltips for certain languages. Most click handlers hide
 * the PDF viewer on the main window, open a window or web page, and record a tracking event. Every
 * handler reaches the main window by casting App.object_0 to MainWindow. Handler exceptions are
 * passed to cGlobalSettings.cLogger_0.method_16 together with the handler name.
 */
#region Using Directives

using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using AdvancedPDFEditor.Helper;
using AdvancedPDFEditor.Views;
using TelveVio;

#endregion

namespace AdvancedPDFEditor.UserControls
{
    /// <summary>
    ///     Interaction logic for ucMenuOptions.xaml
    /// </summary>
    public partial class ucMenuOptions
    {
        public ucMenuOptions()
        {
            // InitializeComponent must run first because the next calls use the named text blocks
            // it creates. SetTextBlockValues must come before ContentMultilingual because the
            // tooltips copy the text it assigns.
            InitializeComponent();

            // setting the textblock values
            SetTextBlockValues();

            //for content multilingulaisation
            ContentMultilingual();
        }

        #region UserDefinedFunctions

        /// <summary>
        /// Looks up each label by key with cResourceManager.GetString. An exception from any lookup
        /// stops the remaining assignments without logging, so later text blocks keep their
        /// previous text.
        /// </summary>
        private void SetTextBlockValues()
        {
            try
            {
                txt_settings.Text = cResourceManager.GetString("IDS_SETTINGS");
                txt_activationCode.Text = cResourceManager.GetString("IDS_ENTER_ACTIVATION_CODE");
                txt_checkUpdate.Text = cResourceManager.GetString("IDS_CHECK_FOR_UPDATE");
                txt_techSupport.Text = cResourceManager.GetString("IDS_TECHNICAL_SUPPORT");
                txt_faq.Text = cResourceManager.GetString("IDS_FAQS");
                txt_aboutUs.Text = cResourceManager.GetString("IDS_ABOUT_US");
                txt_userGuide.Text = cResourceManager.GetString("IDS_USERGUIDE");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        ///     Adjusts text widths, trimming and tooltips based on the language selection
        /// </summary>
        private void ContentMultilingual()
        {
            #region font Multilanguage

            // The language value is read again for each test. The compared values are distinct, so
            // at most one branch runs, with de and fr sharing the first. Each branch sets a width
            // and copies the label into its tooltip, so text cut off by the width can still be
            // read in full.
            if ((cGlobalSettings.cScanSettings_0.method_16().method_0() == "de") ||
                (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr"))
            {
                txt_activationCode.Width = 120;
                txt_activationCode.ToolTip = txt_activationCode.Text;
            }

            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "ja")
                txt_techSupport.ToolTip = txt_techSupport.Text;
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "es")
            {
                txt_techSupport.ToolTip = txt_techSupport.Text;
                txt_activationCode.Width = 130;
                txt_activationCode.ToolTip = txt_activationCode.Text;
                // CharacterEllipsis cuts the text at a character boundary and appends an ellipsis
                // once it exceeds the width of 130.
                txt_activationCode.TextTrimming = TextTrimming.CharacterEllipsis;
            }

            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "sv")
            {
                txt_checkUpdate.Width = 130;
                txt_checkUpdate.TextTrimming = TextTrimming.CharacterEllipsis;
                txt_checkUpdate.ToolTip = txt_checkUpdate.Text;
                txt_techSupport.ToolTip = txt_techSupport.Text;
            }
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru")
            {
                // For ru, MaxWidth 173 is used instead of a fixed Width, so shorter labels can
                // still shrink below that limit.
                txt_techSupport.MaxWidth = 173;
                txt_techSupport.TextTrimming = TextTrimming.CharacterEllipsis;
                txt_techSupport.ToolTip = txt_techSupport.Text;
                txt_userGuide.MaxWidth = 173;
                txt_userGuide.TextTrimming = TextTrimming.CharacterEllipsis;
                txt_userGuide.ToolTip = txt_userGuide.Text;
                txt_activationCode.MaxWidth = 173;
                txt_activationCode.TextTrimming = TextTrimming.CharacterEllipsis;
                txt_activationCode.ToolTip = txt_techSupport.Text;
            }

            #endregion
        }

        #endregion

        #region Methods

        /// <summary>
        /// Hides the PDF viewer, opens the settings window on its general tab, and then reports the
        /// settings button with the right-menu source. If Show_Setting throws, no tracking is sent.
        /// </summary>
        private void btnSettings_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                ((MainWindow) App.object_0).CanVisiblePDFViewer(false);
                ((MainWindow) App.object_0).Show_Setting((Window) App.object_0, frmSettings.enSettingsTabs.GeneralSetting);
                // calling tracking
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.SettingBtn.ToString(),
                    cTrackingParameters.eProductName.DashboardWindowRightMenu.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMenuOptions:: btnSettings_Click: ", ex);
            }
        }

        /// <summary>
        /// Follows the same order as the settings handler: hide the viewer, show the activation
        /// window, then record the tracking event.
        /// </summary>
        private void btnActivate_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                ((MainWindow) App.object_0).CanVisiblePDFViewer(false);
                ((MainWindow) App.object_0).Show_Activation((Window) App.object_0);
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.ActivateNowBtn.ToString(),
                    cTrackingParameters.eProductName.DashboardWindowRightMenu.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMenuOptions:: btnActivate_Click: ", ex);
            }
        }

        /// <summary>
        /// The update check starts on a new thread, and the tracking call runs right after
        /// Thread.Start without waiting for the check.
        /// </summary>
        private void btnCheckForUpdate_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                ((MainWindow) App.object_0).CanVisiblePDFViewer(false);
                ThreadStart threadStart = CheckForUpdate;
                new Thread(threadStart).Start();
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CheckForUpdateBtn.ToString(),
                    cTrackingParameters.eProductName.DashboardWindowRightMenu.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMenuOptions:: btnCheckForUpdate_Click: ", ex);
            }

            // The worker is started with argument true only when it is not busy. A click during a
            // running check therefore does nothing here, instead of calling RunWorkerAsync on a
            // busy worker, which throws InvalidOperationException.
            void CheckForUpdate()
            {
                if (!((MainWindow) App.object_0).backgroundWorker_0.IsBusy)
                    ((MainWindow) App.object_0).backgroundWorker_0.RunWorkerAsync(true);
            }
        }

        /// <summary>
        /// Hides the viewer, passes the support page address to AppFunctions.smethod_1, and then
        /// records the support button.
        /// </summary>
        private void btnTechSupport_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                ((MainWindow) App.object_0).CanVisiblePDFViewer(false);
                string _url = @"https://www.telvevio.com/support/";
                AppFunctions.smethod_1(_url);
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.SupportBtn.ToString(),
                    cTrackingParameters.eProductName.DashboardWindowRightMenu.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMenuOptions:: btnTechSupport_Click: ", ex);
            }
        }

        /// <summary>
        /// Hides the viewer and records the FAQ tracking event.
        /// </summary>
        private void btnFaqs_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                ((MainWindow) App.object_0).CanVisiblePDFViewer(false);

                // calling tracking
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.FAQBtn.ToString(),
                    cTrackingParameters.eProductName.DashboardWindowRightMenu.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMenuOptions:: btnFaqs_Click: ", ex);
            }
        }

        /// <summary>
        /// Passes the main window to Show_AboutUs after hiding the viewer, and then records the
        /// about button.
        /// </summary>
        private void btnAboutUs_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                ((MainWindow) App.object_0).CanVisiblePDFViewer(false);
                ((MainWindow) App.object_0).Show_AboutUs((Window) App.object_0);

                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.AboutUsSettingBtn.ToString(),
                    cTrackingParameters.eProductName.DashboardWindowRightMenu.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMenuOptions:: btnAboutUs_Click: ", ex);
            }
        }

        /// <summary>
        ///     Method to show the activation and check for update button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Runs on every Loaded event, so both buttons become visible each time the control
            // loads, whatever visibility they had before.
            btnActivate.Visibility = Visibility.Visible;
            btnCheckForUpdate.Visibility = Visibility.Visible;
        }

        private void btnUserGuide_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Opens the user guide address through AppFunctions.smethod_1 directly, without hiding
            // the PDF viewer or sending a tracking event.
            AppFunctions.smethod_1("https://www.telvevio.com/user-guide/");
        }

        #endregion
    }
}
