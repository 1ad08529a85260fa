/*
 * Shows a welcome window comparing free and premium features, with buttons to buy, to try now and
 * to close. The Loaded handler fills each label from cResourceManager; there is no view model and
 * no language-specific sizing. Every button first closes the window via MainWindow.Progress_Close
 * with MainWindow's frmTrialFeatureWIthPro_0 field, then acts and records the click with
 * App.cTracking_0 under the TrailFeatureWithProNg product name.
 */
using AdvancedPDFEditor;
using System;
using System.Windows;
using System.Windows.Input;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Interaction logic for frmTrialFeatureWIthPro.xaml
    /// </summary>
    public partial class frmTrialFeatureWIthPro : Window
    {
        /// <summary>
        /// Filled on Load and used only for dragging the window.
        /// </summary>
        Window _currentWindow = null;

        public frmTrialFeatureWIthPro()
        {
            InitializeComponent();
        }

        //Load the string and controls
        void contentMultiLingual()
        {
            try
            {
                //Asign strings to controls
                txtActivationAppName.Text = cResourceManager.GetString("IDS_DU_APP_NAME");
                // Only the buy text is upper-cased; the other strings are shown as stored.
                btnUpgrade.Content = cResourceManager.GetString("IDS_BUYNOW").ToUpper();
                btnTryNow.Content = cResourceManager.GetString("IDS_TRIAL_TRYNOW");                
                txtHeader.Text = cResourceManager.GetString("IDS_TRIAL_WELCOME");
                lblFeatures.Text = cResourceManager.GetString("IDS_TRAIL_FEATURE");
                lblFeatures1.Text = cResourceManager.GetString("IDS_TRAIL_FEATURE1");
                lblFeatures2.Text = cResourceManager.GetString("IDS_TRAIL_FEATURE2");
                lblFeatures3.Text = cResourceManager.GetString("IDS_TRAIL_FEATURE3");
                lblFeatures4.Text = cResourceManager.GetString("IDS_TRAIL_FEATURE4");
                lblFeatures5.Text = cResourceManager.GetString("IDS_TRAIL_FEATURE5");
                lblFeatures6.Text = cResourceManager.GetString("IDS_TRAIL_FEATURE6");
                lblFeatures7.Text = cResourceManager.GetString("IDS_TRAIL_FEATURE7");
                lblFeatures8.Text = cResourceManager.GetString("IDS_TRAIL_FEATURE8");
                lblFree.Text = cResourceManager.GetString("IDS_TRIAL_FREE");
                lblPremium.Text = cResourceManager.GetString("IDS_TRIAL_PREMIUM");
                
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmTrialFeatureWIthPro.cs::LoadStrings()", ex);
            }
        }

        /// <summary>
        /// Form Load Event
        /// </summary>
        void frmTrialFeatureWIthPro_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // GetWindow returns this window itself; exceptions here are dropped without
                // logging.
                _currentWindow = Window.GetWindow(this);

                // All label assignments share one catch, so a failure part way leaves later labels
                // with their XAML values.
                contentMultiLingual();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// To close window  and to return on caller window 
        /// </summary>       
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmTrialFeatureWIthPro_0);
                // Uses the same tracking values as the feature-list window's close button, with
                // the parameters named and the product name TrailFeatureWithProNg.
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CloseBtn.ToString(), cTrackingParameters.eProductName.TrailFeatureWithProNg.ToString(), firePixel: true, fireNagTracking: true, nagCounter: 0, remindereventType: eReminderEventType.Close, reminderofferType: eReminderOfType.APO);
            }
                
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmTrialFeatureWIthPro:: btnClose_Click: ", ex);
            }
        }

        /// <summary>
        /// To open buy now or purchase URL on browser
        /// </summary>       
        private void btnUpgrade_Click(object sender, RoutedEventArgs e)
        {
            
            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmTrialFeatureWIthPro_0);
            // The pricing address goes through clsUrls.AppendGC_All with false, and the result
            // goes to AppFunctions.smethod_1; the window is already closed by then.
            AppFunctions.smethod_1(clsUrls.AppendGC_All("https://www.pdfeditor.example/price/", false));
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.UpgradeNowBtn.ToString(), cTrackingParameters.eProductName.TrailFeatureWithProNg.ToString(), true, true, nagCounter: 0, remindereventType: eReminderEventType.Action1, reminderofferType: eReminderOfType.APO);

        }

        /// <summary>
        /// To open activation window
        /// </summary>      
        private void btnTryNow_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmTrialFeatureWIthPro_0);
            ((MainWindow)App.object_0).Show_Activation((Window)App.object_0);
            // The click is recorded with the AlreadyPurchaseBtn type and Action2, the same values
            // the feature-list window's already-purchased button sends.
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.AlreadyPurchaseBtn.ToString(), cTrackingParameters.eProductName.TrailFeatureWithProNg.ToString(), true, true, nagCounter: 0, remindereventType: eReminderEventType.Action2, reminderofferType: eReminderOfType.APO);

        }

        /// <summary>
        /// To drag a window
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws unless the left button is down, so the button state is checked
                // first.
                if (Mouse.LeftButton == MouseButtonState.Pressed)
                    _currentWindow.DragMove();
            }

            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmTrialFeatureWIthPro::Window_MouseLeftButtonDown:", ex);
            }
        }


    }
}
