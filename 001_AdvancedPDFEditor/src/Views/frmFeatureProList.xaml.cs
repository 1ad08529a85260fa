/*
 * An upgrade window that lists features from a FeaturesProListViewModel and lets the user switch
 * between the pro list and the trial comparison. The state of that switch is kept as a string in
 * btnFiletr.Tag: "0" means the pro list is shown and "1" the trial list. Window_Loaded must run
 * first, because it sets the window reference used for dragging, the first list and the initial
 * Tag. Most button actions report a tracking event under the FeatureProListNg product with a
 * reminder event type. The upgrade and learn-more buttons open web pages through
 * AppFunctions.smethod_1, and the purchased button hands over to the main window's activation
 * screen.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Interaction logic for frmFeatureProList.xaml
    /// </summary>
    public partial class frmFeatureProList : Window
    {
        /// <summary>
        /// Stays null until Window_Loaded assigns it, so the drag handler depends on the load
        /// having run.
        /// </summary>
        Window window = null;
        /// <summary>
        /// A fresh view model is created on every filter toggle instead of reloading the existing
        /// one.
        /// </summary>
        FeaturesProListViewModel featuresProListViewModel = null;

        public frmFeatureProList()
        {
            InitializeComponent();
        }
        #region Strings
        private void LoadStrings()
        {
            try
            {
                txtActivationAppName.Text = cResourceManager.GetString("IDS_DU_APP_NAME");
                txtHeader.Text = cResourceManager.GetString("IDS_UPGRADE_TO_PRO");
                txt_subHead.Text = cResourceManager.GetString("IDS_UPGRADE_TO_ALL_PRO");
                lblFeatures.Text = cResourceManager.GetString("IDS_PRO_VERSION_FEATURES");
                lblStandard.Text = cResourceManager.GetString("IDS_PRO_Standard");
                lblPro.Text = cResourceManager.GetString("IDS_PRO_VERSION");
                btnFiletr.Content = cResourceManager.GetString("IDS_TRIAL_FILTERPRO");
                // "0" marks the pro list that Window_Loaded has just bound, and btnFiletr_Click
                // reads this value to decide which list to show next.
                btnFiletr.Tag = "0";
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmTrialFeatureWIthPro.cs::LoadStrings()", ex);
            }
        }
        #endregion
        #region ContentMultilingual
        private void ContentMultilingual()
        {
            try
            {
                // Only French swaps the upgrade button style. FindResource throws if the key is
                // missing, and that exception is caught and logged below.
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr")
                    btnUpgrade1.Style = this.FindResource("btnUpgrade_ML") as Style;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmTrialFeatureWIthPro.cs::ContentMultilingual()", ex);
            }
        }
        #endregion
        #region Loaded
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                window = Window.GetWindow(this);
                featuresProListViewModel = new FeaturesProListViewModel();
                // The pro features are bound before LoadStrings sets Tag to "0", which keeps the
                // list and the toggle state matched.
                featuresProListViewModel.LoadProFeatures();
                featuresListView.ItemsSource = featuresProListViewModel.FeaturesList;
                LoadStrings();
                ContentMultilingual();
                // Records that the window was shown, with a Close reminder event type.
                App.cTracking_0.method_0(cTrackingParameters.eNagActionType.Show.ToString(),
                cTrackingParameters.eProductName.FeatureProListNg.ToString(), true, true, 0, eReminderEventType.Close, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmTrialFeatureWIthPro.cs::Window_Loaded()", ex);
            }
        }
        // Close This Window
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The tracking call still runs after Close, since it only uses App state.
                this.Close();
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CloseBtn.ToString(),
                cTrackingParameters.eProductName.FeatureProListNg.ToString(), true, true, 0, eReminderEventType.Close, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmTrialFeatureWIthPro:: btnClose_Click: ", ex);
            }
        }
        //operation on mouse down
        private void Window_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws unless the left button is down, so the press is checked before
                // moving the window.
                if (System.Windows.Input.Mouse.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
                   window.DragMove();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmTrialFeatureWIthPro::Window_MouseLeftButtonDown:", ex);
            }
        }
        private void btnUpgrade1_Click(object sender, RoutedEventArgs e)
        {
            // The window closes before the page opens, and the click is tracked with the Action1
            // reminder type.
            Close();
            AppFunctions.smethod_1(clsUrls.AppendGC_All("https://www.vendor-site.example/price/"));
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.UpgradeNowBtn.ToString(),
               cTrackingParameters.eProductName.FeatureProListNg.ToString(), true, true, 0, eReminderEventType.Action1, eReminderOfType.APO);
        }

        #endregion

        #region Already purchased the Plan Click
        private void AlreadyPurchasedPlan_Button_Click(object sender, RoutedEventArgs e)
        {
            // Hide keeps this window instance alive while the activation screen opens. The click
            // is tracked as Action2.
            Hide();
            ((MainWindow)App.object_0).Show_ActivationWithKey(App.object_0);
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.AlreadyPurchaseBtn.ToString(),
               cTrackingParameters.eProductName.FeatureProListNg.ToString(), true, true, 0, eReminderEventType.Action2, eReminderOfType.APO);

        }
        #endregion
        #region btnCancel
        /// <summary>
        /// Cancel behaves exactly like the close button and sends the same CloseBtn tracking event.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CloseBtn.ToString(),
                cTrackingParameters.eProductName.FeatureProListNg.ToString(), true, true, 0, eReminderEventType.Close, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmTrialFeatureWIthPro:: btnClose_Click: ", ex);
            }
        }
        #endregion
        #region btnFiletr_Click
        private void btnFiletr_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // For example, the first click after load sees "0", binds the trial features,
                // shows the stop-compare caption and stores "1". The next click restores the pro
                // list and "0".
                if (btnFiletr.Tag == "0")
                {
                    featuresProListViewModel = new FeaturesProListViewModel();
                    featuresProListViewModel.LoadTrialFeatures();
                    featuresListView.ItemsSource = featuresProListViewModel.FeaturesList;
                    btnFiletr.Content = cResourceManager.GetString("IDS_STOP_COMPARE");
                    btnFiletr.Tag = "1";
                }
                else
                {
                    featuresProListViewModel = new FeaturesProListViewModel();
                    featuresProListViewModel.LoadProFeatures();
                    featuresListView.ItemsSource = featuresProListViewModel.FeaturesList;
                    btnFiletr.Content = cResourceManager.GetString("IDS_TRIAL_FILTERPRO");
                    btnFiletr.Tag = "0";
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmTrialFeatureWIthPro:: BtnFiletr_Click: ", ex);
            }
        }
        #endregion
        #region btnLearnMore_Click
        private void btnLearnMore_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Unlike the other buttons, this only opens the comparison page and sends no
                // tracking event.
                AppFunctions.smethod_1("https://www.vendor-site.example/standard-vs-pro-version/");
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmTrialFeatureWIthPro:: BtnLearnMore_Click: ", ex);
            }
        }
        #endregion

    }
}
