/*
 * Builds a localized trial and feature-list window. On construction it binds a new
 * RegistrationViewModel as the DataContext, fills the static labels from cResourceManager strings,
 * and picks a money-back badge image by the current language code. The trial-dependent parts stay
 * blank until UpdateUIData runs. That method reads registration state from
 * cGlobalSettings.cRegDetails and the day count from cGlobalSettings.GetNtdr(), then sets the
 * trial button, the remaining-days texts, the header and the per-feature images. The purchase
 * button hands the closing of this window back to the MainWindow held in App.object_0.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using AdvancedPDFEditor;
using AdvancedPDFEditor.Properties;
using AdvancedPDFEditor.ViewModel;
using TelveVio;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Interaction logic for frmTrialFeatureList.xaml
    /// </summary>
    public partial class frmTrialFeatureList : Window
    {
        /// <summary>
        /// Starts at -1; MyProperty reads and writes this same field with no checks, so the two are
        /// interchangeable.
        /// </summary>
        public int myVar = -1;

        public int MyProperty
        {
            get { return myVar; }
            set { myVar = value; }
        }

        RegistrationViewModel registrationViewModel = null;
        public frmTrialFeatureList()
        {
            // InitializeComponent must run first, because the named XAML elements used by the
            // later calls are null until it has built the tree.
            InitializeComponent();
            LoadWindow();
            UpdateLanguage();
            MoneyBackGuaranteeLogo();
        }

        private void LoadWindow()
        {
            try
            {
                registrationViewModel = new RegistrationViewModel();
                // The view model gets a reference back to this window, so the window and its
                // DataContext point at each other.
                registrationViewModel.RegisterActivateWindow_ = this;
                DataContext = registrationViewModel;

                // The feature images start empty; UpdateUIData fills them only in the state where
                // the cross image is shown.
                img2.Source = null;
                img3.Source = null;
                img4.Source = null;
                img5.Source = null;
            }
            catch (Exception ex)
            {

            }
        }
        private void UpdateLanguage()
        {
            try
            {
                // Each key is looked up once at construction, so these texts do not follow a later
                // language change unless the lookups run again.
                lblAppTitle.Text = cResourceManager.GetString("IDS_DU_APP_NAME");
                txtFeature.Text = cResourceManager.GetString("IDS_TRIAL_FEATURES");

                txtFeature1.Text = cResourceManager.GetString("IDS_FEATURE1");
                txtFeature1Des.Text = cResourceManager.GetString("IDS_FEATUREDesc1");

                txtFeature2.Text = cResourceManager.GetString("IDS_FEATURE2");
                txtFeature2Des.Text = cResourceManager.GetString("IDS_FEATUREDesc2");

                txtFeature3.Text = cResourceManager.GetString("IDS_FEATURE3");
                txtFeature3Des.Text = cResourceManager.GetString("IDS_FEATUREDesc3");

                txtFeature4.Text = cResourceManager.GetString("IDS_FEATURE4");
                txtFeature4Des.Text = cResourceManager.GetString("IDS_FEATUREDesc4");

                txtFeature5.Text = cResourceManager.GetString("IDS_FEATURE5");
                txtFeature5Des.Text = cResourceManager.GetString("IDS_FEATUREDesc5");

                btnPurchase.Content = cResourceManager.GetString("IDS_PURCHASENOW");

                txtMsg11.Text = cResourceManager.GetString("IDS_60DAYSGUARANTEE");
                txtMsg21.Text = cResourceManager.GetString("IDS_100SATISFACTIONGUARANTEE");
                txtFreeTrial.Text = cResourceManager.GetString("IDS_FREETRIAL");

            }
            catch (Exception ex)
            { }
        }

        #region Money back guarantee logo

        private void MoneyBackGuaranteeLogo()
        {
            try
            {
                if(imgMOneyBack1.Source != null)
                imgMOneyBack1.Source = null;
                // The language code is lower-cased before the switch, so "DE" and "de" both pick
                // the German badge.
                string asLang = cGlobalSettings.cScanSettings_0.method_24().ToLower();
                switch (asLang)
                {
                    case "de":
                        imgMOneyBack1.Source = new BitmapImage(new Uri("/Images/badge_de.png", UriKind.Relative));
                        break;
                    // "en" and any other code without a case of its own fall through to the 60-day
                    // image.
                    case "en":
                    default:
                        // The relative URI is resolved against the application's resources; any
                        // exception raised while building the image is logged below instead of
                        // stopping the window.
                        imgMOneyBack1.Source = new BitmapImage(new Uri("/Images/60_days.png", UriKind.Relative));
                        break;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("LoadMBGLogoLang: ", ex);
            }
        }
        #endregion

        /// <summary>
        /// Not called by the constructor, so the trial texts stay empty until something invokes it;
        /// each call re-enables the trial button and re-hides txt_2 to txt_5 before deciding again.
        /// </summary>
        public void UpdateUIData()
        {
            try
            {
                btnFreeTrial.IsEnabled = true;

                // There are three cases for the trial button. It shows start-trial when
                // smethod_1() is false and GetNtdr() equals smethod_118(). It shows continue-trial
                // when smethod_5() is false or UpdateExpired() is true. Otherwise it is disabled
                // with the expired text. Example: with smethod_1 true, smethod_5 true and
                // UpdateExpired false, the inner test is true, so the last branch runs.
                if ((!cGlobalSettings.cRegDetails.smethod_1()) && (cGlobalSettings.GetNtdr() == cGlobalSettings.smethod_118()))
                    btnFreeTrial.Content = cResourceManager.GetString("IDS_NAG_STARTTRIAL");
                else
                    if ((!cGlobalSettings.cRegDetails.UpdateExpired() && cGlobalSettings.cRegDetails.smethod_5()) == false)
                    btnFreeTrial.Content = cResourceManager.GetString("IDS_NAG_CONTTRIAL");
                else
                {
                    btnFreeTrial.Content = cResourceManager.GetString("IDS_KEY_TRIAL_EXPIRED");
                    btnFreeTrial.IsEnabled = false;
                }
                // These are hidden first so that only the branch below can show them again; with
                // smethod_5() false and UpdateExpired() true, no branch matches and they stay
                // collapsed.
                txt_2.Visibility = Visibility.Collapsed;
                txt_3.Visibility = Visibility.Collapsed;
                txt_4.Visibility = Visibility.Collapsed;
                txt_5.Visibility = Visibility.Collapsed;

                if ((cGlobalSettings.cRegDetails.smethod_5() == false) && cGlobalSettings.cRegDetails.UpdateExpired() == false)
                {
                    txt_5.Visibility = Visibility.Visible;
                    txt_4.Visibility = Visibility.Visible;
                    txt_3.Visibility = Visibility.Visible;
                    txt_2.Visibility = Visibility.Visible;
                    btnFreeTrial.Visibility = Visibility.Visible;
                    img2.Source = null;
                    img3.Source = null;
                    img4.Source = null;
                    img5.Source = null;

                    // GetNtdr() is called anew at each use. A value of 1 picks the singular
                    // string; any other value, such as 5, is formatted into the plural one, and
                    // all four labels get the same text.
                    if (cGlobalSettings.GetNtdr() == 1)
                        txt_2.Text = txt_3.Text = txt_4.Text = txt_5.Text  = string.Format(cResourceManager.GetString("IDS_ONEDAY_LEFT"), 
                                                                cGlobalSettings.GetNtdr());
                    else
                        txt_2.Text = txt_3.Text = txt_4.Text = txt_5.Text = string.Format(cResourceManager.GetString("IDS_REMAIN_DAYSLEFT"), 
                                                        cGlobalSettings.GetNtdr());
                    txtHeaderMsg2.Text = cResourceManager.GetString("IDS_TRIAL_ACTIVATESUBHEADER");
                    
                    
                    // The header checks run in order. A count equal to smethod_118() wins even if
                    // that value is 7 or 0; then exactly 7 is tested, then any other non-zero
                    // count. Zero falls through to the expired header with the upgrade subheader.
                    if (cGlobalSettings.GetNtdr() == cGlobalSettings.smethod_118())
                    {
                        txtHeaderMsg1.Text = cResourceManager.GetString("IDS_TRIAL_ACTIVATEHEADER");
                        txtHeaderMsg1.FontSize = 24;
                    }
                    else
                    if (cGlobalSettings.GetNtdr() == 7)
                    {
                        txtHeaderMsg1.Text = cResourceManager.GetString("IDS_REMAINHEADER");
                        txtHeaderMsg1.FontSize = 22;
                    }
                    else if (cGlobalSettings.GetNtdr() != 0)
                    {
                        if (cGlobalSettings.GetNtdr() == 1)
                            txtHeaderMsg1.Text = cResourceManager.GetString("IDS_REMAIN_1DAYHEADER");
                        else
                            txtHeaderMsg1.Text = string.Format(cResourceManager.GetString("IDS_REMAIN_DAYSHEADER"), cGlobalSettings.GetNtdr());
                        txtHeaderMsg1.FontSize = 22;
                    }
                    else
                    {
                        txtHeaderMsg1.Text = cResourceManager.GetString("IDS_TRIAL_ACTIVATHASEXPIRE");
                        txtHeaderMsg2.Text = cResourceManager.GetString("IDS_UPGRADESUBHEADER");
                        txtHeaderMsg1.FontSize = 22;
                    }
                }
                else if (cGlobalSettings.cRegDetails.smethod_5() && cGlobalSettings.cRegDetails.UpdateExpired() == false)
                {
                    // FindResource throws if the key is missing, which skips the header texts
                    // below and is logged by the catch.
                    img2.Source = (System.Windows.Media.ImageSource)(Application.Current.FindResource("upgrade_crossDrawingImage") as DrawingImage);
                    img3.Source = (System.Windows.Media.ImageSource)(Application.Current.FindResource("upgrade_crossDrawingImage") as DrawingImage);
                    img4.Source = (System.Windows.Media.ImageSource)(Application.Current.FindResource("upgrade_crossDrawingImage") as DrawingImage);
                    img5.Source = (System.Windows.Media.ImageSource)(Application.Current.FindResource("upgrade_crossDrawingImage") as DrawingImage);
                    txtHeaderMsg1.Text = cResourceManager.GetString("IDS_TRIAL_ACTIVATHASEXPIRE");
                    txtHeaderMsg2.Text = cResourceManager.GetString("IDS_UPGRADESUBHEADER");
                }
                else if (cGlobalSettings.cRegDetails.smethod_5() && cGlobalSettings.cRegDetails.UpdateExpired())
                {                  
                    // A width of 0 collapses the second grid column entirely in this state.
                    grid_col2.Width = new GridLength(0);
                    txtHeaderMsg1.Text = cResourceManager.GetString("IDS_TRIAL_LICENSEEXPIRE");
                    txtHeaderMsg2.Text = cResourceManager.GetString("IDS_UPGRADESUBHEADER");
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmTrialFeatureList:: UpdateUIData: ", ex);

            }
        }
        /// <summary>
        /// Both panels are made visible once the window has loaded, whatever trial state
        /// UpdateUIData has set.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            moneyBackPanel.Visibility = Visibility.Visible;
            grdLicenceKeyPanel.Visibility = Visibility.Visible;

        }


        /// <summary>
        /// Casts App.object_0 to MainWindow and passes it this list through Progress_Close. The
        /// handler runs on the tunnelling preview mouse-down, before the button's own click
        /// handling.
        /// </summary>
        private void purchase_productbutton_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmTrailFeatureListNew_0, null);
        }
    }
}
