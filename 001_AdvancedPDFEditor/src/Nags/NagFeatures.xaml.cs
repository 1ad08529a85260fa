/*
 * Shows a trial nag window that lists five localized features with purchase and guarantee texts,
 * plus a trial button whose label and enabled state depend on cGlobalSettings and
 * cGlobalSettings.cRegDetails. The constructor clears the four feature images and fills the fixed
 * texts from cResourceManager. UpdateUIData recomputes everything that depends on registration
 * state; Window_Loaded calls it, and because it is public it can be called again on the same
 * window. Three branches are chosen by the pair smethod_1 and smethod_5 of cRegDetails. The fourth
 * combination, smethod_1 true with smethod_5 false, leaves headers and images as they were.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace AdvancedPDFEditor.Nags
{
    /// <summary>
    /// Interaction logic for NagFeatures.xaml
    /// </summary>
    public partial class NagFeatures : Window
    {
        /// <summary>
        /// Images are cleared and fixed texts loaded once per window instance here; the
        /// state-dependent texts wait until Window_Loaded calls UpdateUIData.
        /// </summary>
        public NagFeatures()
        {
            InitializeComponent();
            // Starting with no images means cross marks appear only if UpdateUIData later takes
            // the branch where smethod_1 is false and smethod_5 is true.
            ClearFeatureImages();
            LoadLanguageTexts();
        }

        private void ClearFeatureImages()
        {
            try
            {
                this.img2.Source = null;
                this.img3.Source = null;
                this.img4.Source = null;
                this.img5.Source = null;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each lookup fills one control. An exception stops the remaining assignments and is
        /// swallowed, so later controls keep whatever their XAML set.
        /// </summary>
        private void LoadLanguageTexts()
        {
            try
            {
                this.lblAppTitle.Text = cResourceManager.GetString("IDS_DU_APP_NAME");
                this.txtFeature.Text = cResourceManager.GetString("IDS_TRIAL_FEATURES");

                this.txtFeature1.Text = cResourceManager.GetString("IDS_FEATURE1");
                this.txtFeature1Des.Text = cResourceManager.GetString("IDS_FEATUREDesc1");

                this.txtFeature2.Text = cResourceManager.GetString("IDS_FEATURE2");
                this.txtFeature2Des.Text = cResourceManager.GetString("IDS_FEATUREDesc2");

                this.txtFeature3.Text = cResourceManager.GetString("IDS_FEATURE3");
                this.txtFeature3Des.Text = cResourceManager.GetString("IDS_FEATUREDesc3");

                this.txtFeature4.Text = cResourceManager.GetString("IDS_FEATURE4");
                this.txtFeature4Des.Text = cResourceManager.GetString("IDS_FEATUREDesc4");

                this.txtFeature5.Text = cResourceManager.GetString("IDS_FEATURE5");
                this.txtFeature5Des.Text = cResourceManager.GetString("IDS_FEATUREDesc5");
            
                this.btnPurchase.Content = cResourceManager.GetString("IDS_PURCHASENOW");

                this.txtMsg11.Text = cResourceManager.GetString("IDS_60DAYSGUARANTEE");
                this.txtMsg21.Text = cResourceManager.GetString("IDS_100SATISFACTIONGUARANTEE");

                this.txtFreeTrial.Text = cResourceManager.GetString("IDS_FREETRIAL");
            }
            catch (Exception)
            {
            }
        }

        public void UpdateUIData()
        {
            try
            {
                // The button is re-enabled first because the expired case below disables it, and
                // UpdateUIData may run more than once on the same window.
                this.btnFreeTrial.IsEnabled = true;
                // The start-trial label appears only when smethod_17 is false and GetNtdr equals
                // smethod_118. Otherwise the label depends on cRegDetails, and only smethod_1
                // false with smethod_5 true gives the disabled expired label.
                if (cGlobalSettings.smethod_17() || cGlobalSettings.GetNtdr() != cGlobalSettings.smethod_118())
                {
                    if (cGlobalSettings.cRegDetails.smethod_1() || !cGlobalSettings.cRegDetails.smethod_5())
                        this.btnFreeTrial.Content = cResourceManager.GetString("IDS_NAG_CONTTRIAL");
                    else
                    {
                        this.btnFreeTrial.Content = cResourceManager.GetString("IDS_KEY_TRIAL_EXPIRED");
                        this.btnFreeTrial.IsEnabled = false;
                    }
                }
                else
                    this.btnFreeTrial.Content = cResourceManager.GetString("IDS_NAG_STARTTRIAL");
                #region GetRemainigDays

                // All four counters are collapsed up front so that only the first registration
                // branch below shows them; the other branches leave them hidden.
                this.txt_2.Visibility =  Visibility.Collapsed;
                this.txt_3.Visibility  =  Visibility.Collapsed;
                this.txt_4.Visibility  =  Visibility.Collapsed;
                this.txt_5.Visibility  =  Visibility.Collapsed;
                if (!cGlobalSettings.cRegDetails.smethod_5() && !cGlobalSettings.cRegDetails.smethod_1())
                {
                    this.txt_2.Visibility =  Visibility.Visible;
                    this.txt_3.Visibility =  Visibility.Visible;
                    this.txt_4.Visibility =  Visibility.Visible;
                    this.txt_5.Visibility =  Visibility.Visible;
                    // The chained assignment gives one shared white brush to the free-trial text
                    // and the four counters.
                    this.txtFreeTrial.Foreground = this.txt_2.Foreground = this.txt_3.Foreground = this.txt_4.Foreground = this.txt_5.Foreground = new SolidColorBrush(Colors.White);

                    this.btnFreeTrial.Visibility  =  Visibility.Visible;

                    // Clearing here removes cross images that an earlier call may have set in the
                    // second branch.
                    this.img2.Source = null;
                    this.img3.Source = null;
                    this.img4.Source = null;
                    this.img5.Source = null;

                    // The same formatted text goes to all four counters. For example, a GetNtdr of
                    // 1 uses IDS_ONEDAY_LEFT, and 5 uses IDS_REMAIN_DAYSLEFT, with the value
                    // passed as the format argument.
                    if (cGlobalSettings.GetNtdr() == 1)
                        this.txt_2.Text = this.txt_3.Text =
                            this.txt_4.Text = this.txt_5.Text
                                = string.Format(cResourceManager.GetString("IDS_ONEDAY_LEFT"), cGlobalSettings.GetNtdr());

                    else
                        this.txt_2.Text = this.txt_3.Text =
                            this.txt_4.Text = this.txt_5.Text
                                = string.Format(cResourceManager.GetString("IDS_REMAIN_DAYSLEFT"), cGlobalSettings.GetNtdr());
                    // This is the default sub-header for the branch; the zero case below
                    // overwrites it with IDS_UPGRADESUBHEADER.
                    this.txtHeaderMsg2.Text = cResourceManager.GetString("IDS_TRIAL_ACTIVATESUBHEADER");

                    // The checks run in order, so if smethod_118 returned 7 or 0, this first case
                    // wins. For example, a GetNtdr of 3 with a different smethod_118 falls to the
                    // last case and formats IDS_REMAIN_DAYSHEADER with 3 at size 22.
                    if (cGlobalSettings.GetNtdr() == cGlobalSettings.smethod_118())
                    {
                        this.txtHeaderMsg1.Text = cResourceManager.GetString("IDS_TRIAL_ACTIVATEHEADER");
                        this.txtHeaderMsg1.FontSize = 24;
                    }
                    else if (cGlobalSettings.GetNtdr() == 7)
                    {
                        this.txtHeaderMsg1.Text = cResourceManager.GetString("IDS_REMAINHEADER");
                        this.txtHeaderMsg1.FontSize = 22;
                    }
                    else if (cGlobalSettings.GetNtdr() == 0)
                    {
                        this.txtHeaderMsg1.Text = cResourceManager.GetString("IDS_TRIAL_ACTIVATHASEXPIRE");
                        this.txtHeaderMsg2.Text = cResourceManager.GetString("IDS_UPGRADESUBHEADER");
                        this.txtHeaderMsg1.FontSize = 22;
                    }
                    else
                    {
                        if (cGlobalSettings.GetNtdr() == 1)
                            this.txtHeaderMsg1.Text = cResourceManager.GetString("IDS_REMAIN_1DAYHEADER");
                        else this.txtHeaderMsg1.Text = string.Format(cResourceManager.GetString("IDS_REMAIN_DAYSHEADER"), cGlobalSettings.GetNtdr());
                        this.txtHeaderMsg1.FontSize = 22;
                    }
                }
                #endregion

                #region Check trial, no key, key expired

                else if (!cGlobalSettings.cRegDetails.smethod_1() && cGlobalSettings.cRegDetails.smethod_5())
                {
                    // Reached when smethod_1 is false and smethod_5 is true. FindResource throws
                    // if the key is missing, which ends in the catch below, and "as" yields null
                    // if the resource is not a DrawingImage.
                    this.img2.Source = Application.Current.FindResource("crossDrawingImage") as DrawingImage;
                    this.img3.Source = Application.Current.FindResource("crossDrawingImage") as DrawingImage;
                    this.img4.Source = Application.Current.FindResource("crossDrawingImage") as DrawingImage;
                    this.img5.Source = Application.Current.FindResource("crossDrawingImage") as DrawingImage;

                    this.txtHeaderMsg1.Text = cResourceManager.GetString("IDS_TRIAL_ACTIVATHASEXPIRE");
                    this.txtHeaderMsg2.Text = cResourceManager.GetString("IDS_UPGRADESUBHEADER");
                }
                #endregion
                #region Registered-key activated but got expired

                else if (cGlobalSettings.cRegDetails.smethod_1() && cGlobalSettings.cRegDetails.smethod_5())
                {
                    // Reached when smethod_1 and smethod_5 are both true, with images and counters
                    // left unchanged. When smethod_1 is true and smethod_5 is false, no branch
                    // runs.
                    this.txtHeaderMsg1.Text = cResourceManager.GetString("IDS_TRIAL_LICENSEEXPIRE");
                    this.txtHeaderMsg2.Text = cResourceManager.GetString("IDS_UPGRADESUBHEADER");
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Assignments made before the failure stay on screen.
                cGlobalSettings.cLogger_0.method_16("frmTrialFeatureList:: UpdateUIData: ", ex, true);
            }
        }

        /// <summary>
        /// Runs the state-dependent update each time the window's Loaded event fires.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateUIData();
        }
    }
}
