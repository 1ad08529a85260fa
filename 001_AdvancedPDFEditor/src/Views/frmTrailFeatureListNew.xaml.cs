/*
 * Shows a trial feature-list window that offers buying, entering an existing purchase, or closing.
 * The constructor binds a RegistrationViewModel as DataContext and hands that view model this
 * window. The Loaded handler fills every text from cResourceManager, then adjusts font sizes and a
 * button style by the language code in cGlobalSettings. UpdateUIData picks the header message from
 * two cRegDetails checks and the GetNtdr count. Each button first closes this window through
 * MainWindow.Progress_Close, passing MainWindow's frmTrailFeatureListNew_0 field, then acts and
 * records the click with App.cTracking_0 under the TrialExpireNg product name.
 */
using AdvancedPDFEditor.ViewModel;
using System;
using System.Text;
using System.Windows;
using System.Windows.Input;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;


namespace AdvancedPDFEditor.Views
{
    public partial class frmTrailFeatureListNew : Window
    {
        /// <summary>
        /// Set when the window loads and used by the drag handler to call DragMove.
        /// </summary>
        Window _currentWindow = null;        

        /// <summary>
        /// Created in Init and kept as this window's DataContext; it also holds a reference back to
        /// this window.
        /// </summary>
        RegistrationViewModel regViewModel = null;

        public frmTrailFeatureListNew()
        {
            InitializeComponent();
            // Init runs after InitializeComponent, so the controls declared in XAML already exist
            // when the view model is bound.
            Init();
        }

        private void Init()
        {
            try
            {
                // If the view model constructor throws, the exception is logged and DataContext
                // stays unset.
                regViewModel = new RegistrationViewModel();
                //We are passing window's instance to viewmodel
                regViewModel.RegisterActivateWindow_ = this;
                // The view model already has this window when it becomes the DataContext.
                this.DataContext = regViewModel;
               

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmTrailFeatureListNew:: Init: ", ex);
            }
        }

        //Load the UI strings on this current window
        private void LoadStrings()
        {
            try
            {
                //Load Title text on this window Title bar 
                txtActivationAppName.Text = cResourceManager.GetString("IDS_DU_APP_NAME");

                // All assignments share one catch, so a failure part way leaves the remaining
                // controls with their XAML values.
                txtHeaderMsg2.Text = cResourceManager.GetString("IDS_TRAILFEATURENEW_MSG");
                txtProHeader.Text = cResourceManager.GetString("IDS_TRAILFEATURENEW_PRO");
                txtFeature1.Text = cResourceManager.GetString("IDS_TRAILFEATURENEW1");
                txtFeature2.Text = cResourceManager.GetString("IDS_TRAILFEATURENEW2");
                txtFeature3.Text = cResourceManager.GetString("IDS_TRAILFEATURENEW3");
                txtFeature4.Text = cResourceManager.GetString("IDS_TRAILFEATURENEW4");
                txtFeature5.Text = cResourceManager.GetString("IDS_TRAILFEATURENEW5");
                txtFeature6.Text = cResourceManager.GetString("IDS_TRAILFEATURENEW6");

                btnUpgrade.Content = cResourceManager.GetString("IDS_BUYNOW");
                btnAlreadyPurchase.Content = cResourceManager.GetString("IDS_HOME_ALREADYPURCHASE");

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmTrailFeatureListNew.cs::LoadStrings()", ex);
            }
        }

        /// <summary>
        /// Set the multilanguage font
        /// </summary>
        void contentMultiLingual()
        {
            try
            {
                // The language code is read again for each comparison; for de, sv, no, fr, fi and
                // nl the six feature lines drop to font size 13.
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "de" ||
                    cGlobalSettings.cScanSettings_0.method_16().method_0() == "sv" ||
                    cGlobalSettings.cScanSettings_0.method_16().method_0() == "no" ||
                    cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr" ||
                    cGlobalSettings.cScanSettings_0.method_16().method_0() == "fi" ||
                    cGlobalSettings.cScanSettings_0.method_16().method_0() == "nl")
                {
                    txtFeature1.FontSize = 13;
                    txtFeature2.FontSize = 13;
                    txtFeature3.FontSize = 13;
                    txtFeature4.FontSize = 13;
                    txtFeature5.FontSize = 13;
                    txtFeature6.FontSize = 13;

                }
                // fr also matches the block above, so French gets both the smaller feature text
                // and the btn_upgradeNow_ML_styl style on the upgrade button.
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr")
                {
                    // FindResource throws when the key is missing; the catch below logs it, and
                    // the font sizes set above stay applied.
                    btnUpgrade.Style = this.FindResource("btn_upgradeNow_ML_styl") as System.Windows.Style;

                }

                // ru gets the same size-13 feature lines and also sets the first header to size
                // 20; any other code keeps the XAML sizes.
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru")
                {
                    txtFeature1.FontSize = 13;
                    txtFeature2.FontSize = 13;
                    txtFeature3.FontSize = 13;
                    txtFeature4.FontSize = 13;
                    txtFeature5.FontSize = 13;
                    txtFeature6.FontSize = 13;
                    txtHeaderMsg1.FontSize = 20;

                }


            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmTrailFeatureListNew:: contentMultiLingual: ", ex);
            }
        }

        //Loaded event to load the strings and fonts of this window
        private void frmTrailFeatureListNew_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // For a Window, GetWindow returns the window itself.
                _currentWindow = Window.GetWindow(this);
                // Any exception from either step is swallowed without logging, unlike the other
                // handlers in this window.
                LoadStrings();
                contentMultiLingual();
            }
            catch (Exception)
            {              
            }
        }        

        public void UpdateUIData()
        {
            try
            {
                // Three cases by the two cRegDetails checks: both false shows a day-count message,
                // smethod_5 alone shows IDS_TRIAL_ACTIVATHASEXPIRE, both true shows
                // IDS_TRIAL_LICENSEEXPIRE. With smethod_1 true and smethod_5 false no branch
                // matches and the header keeps its previous text.
                if (!cGlobalSettings.cRegDetails.smethod_5() && !cGlobalSettings.cRegDetails.smethod_1())
                {
                    // GetNtdr is read up to three times: 0 gives the expiry text, 1 the single-day
                    // message, and any other value, such as 5, is passed as the single format
                    // argument of IDS_REMAIN_DAYSHEADER.
                    if (cGlobalSettings.GetNtdr() == 0)
                        txtHeaderMsg1.Text = cResourceManager.GetString("IDS_TRIAL_ACTIVATHASEXPIRE");

                    else if (cGlobalSettings.GetNtdr() == 1)
                        txtHeaderMsg1.Text = cResourceManager.GetString("IDS_REMAIN_1DAYHEADER");
                    else
                        txtHeaderMsg1.Text = string.Format(cResourceManager.GetString("IDS_REMAIN_DAYSHEADER"), cGlobalSettings.GetNtdr());
                }
                else if (!cGlobalSettings.cRegDetails.smethod_1() && cGlobalSettings.cRegDetails.smethod_5())
                {
                    txtHeaderMsg1.Text = cResourceManager.GetString("IDS_TRIAL_ACTIVATHASEXPIRE");
                }
                else if (cGlobalSettings.cRegDetails.smethod_1() && cGlobalSettings.cRegDetails.smethod_5())
                {
                    txtHeaderMsg1.Text = cResourceManager.GetString("IDS_TRIAL_LICENSEEXPIRE");
                }
                
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmTrialFeatureListNew:: UpdateUIData: ", ex);
            }

        }

        /// <summary>
        /// To close window  and to return on caller window 
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmTrailFeatureListNew_0);
                // Tracking runs only after Progress_Close returns; if closing throws, the error is
                // logged and the click is not tracked. The Close event type sets this apart from
                // the two action buttons.
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CloseBtn.ToString(), cTrackingParameters.eProductName.TrialExpireNg.ToString(), true, true, nagCounter: 0, remindereventType: eReminderEventType.Close, reminderofferType: eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmTrailFeatureListNew:: btnClose_Click: ", ex);
            }
        }
        /// <summary>
        /// To open buy now or purchase URL on browser
        /// </summary>
        private void btnUpgrade_Click(object sender, RoutedEventArgs e)
        {            
            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmTrailFeatureListNew_0);
            // The nag name passed to method_56 is TrialExpireNag when either cRegDetails check is
            // true, and freetrialpremiumfeatures only when both are false; the action type is
            // UpgradeNow in both cases.
            if ((cGlobalSettings.cRegDetails.smethod_5() || cGlobalSettings.cRegDetails.smethod_1()))
                ((MainWindow)App.object_0).method_56(cTrackingParameters.eNagName.TrialExpireNag.ToString(), cTrackingParameters.eNagActionType.UpgradeNow.ToString());
            else
                ((MainWindow)App.object_0).method_56(cTrackingParameters.eNagName.freetrialpremiumfeatures.ToString(), cTrackingParameters.eNagActionType.UpgradeNow.ToString());
            // Recorded with the UpgradeNowBtn type and event type Action1.
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.UpgradeNowBtn.ToString(), cTrackingParameters.eProductName.TrialExpireNg.ToString(), true, true, nagCounter: 0, remindereventType: eReminderEventType.Action1, reminderofferType: eReminderOfType.APO);
        }

        /// <summary>
        /// To open activation window
        /// </summary>
        private void btnAlreadyPurchase_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmTrailFeatureListNew_0);
            ((MainWindow)App.object_0).Show_Activation((Window)App.object_0);
            
            // Recorded as Action2, after the activation window has been shown with the main window
            // passed to Show_Activation.
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.AlreadyPurchaseBtn.ToString(), cTrackingParameters.eProductName.TrialExpireNg.ToString(), true, true, nagCounter: 0, remindereventType: eReminderEventType.Action2, reminderofferType: eReminderOfType.APO);
        }

        /// <summary>
        /// To drag a window
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove is called only while the left button is held, since WPF's DragMove
                // throws when it is not.
                if (Mouse.LeftButton == MouseButtonState.Pressed)

                    _currentWindow.DragMove();
            }

            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmUpgrade::Window_MouseLeftButtonDown:", ex);
            }
        }
    }
}
