/*
 * Backs the activation window, which shows the product's features, a purchase button and a
 * licence-key entry box. The constructor creates a RegistrationViewModel, links it back to this
 * window and makes it the DataContext. When the window loads, it fills every label from
 * cResourceManager, then applies per-language font sizes and styles, then picks a localized badge
 * image, and finally records the hosting window in parentWindow. Dragging the window with the
 * mouse depends on parentWindow, so it works only after that load sequence has finished. Most
 * handlers catch their own exceptions and pass them to cGlobalSettings.cLogger_0.method_16.
 */
using AdvancedPDFEditor.ViewModel;
using ComPDFKit.PDFDocument;
using ComPDFKit;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Forms;
using MessageBox = System.Windows.MessageBox;
using TelveVio;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Interaction logic for frmActivation.xaml
    /// </summary>
    public partial class frmActivation : Window
    {
        /// <summary>
        /// Holds the window that contains this view, as found by Window.GetWindow. It stays null
        /// until Window_Loaded reaches its last step, so a drag attempted before then throws inside
        /// the mouse handler and is logged there.
        /// </summary>
        internal Window parentWindow = null;
        private RegistrationViewModel registrationViewModel = null;
        public frmActivation()
        {
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// Runs once from the constructor, after InitializeComponent, so the named controls already
        /// exist when the view model is bound to them.
        /// </summary>
        private void Init()
        {
            try
            {
                registrationViewModel = new RegistrationViewModel();
                // Gives the view model a back-reference to this window; the DataContext line then
                // points the XAML bindings at that same instance.
                registrationViewModel.RegisterActivateWindow_ = this;
                DataContext = registrationViewModel;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmActivation:: Init: ", ex, true);
            }
        }
        /// <summary>
        /// Each label's text is looked up by resource key, so the language shown is whatever
        /// cResourceManager returns. If any lookup throws, the labels after it keep their XAML
        /// defaults and the error is logged.
        /// </summary>
        private void LoadStrings()
        {
            try
            {
                this.txtActivationAppName.Text = cResourceManager.GetString("IDS_DU_APP_NAME");
                txtMainHeader.Text = cResourceManager.GetString("IDS_ACTIVATIONHEADER");
                txtsubHeader.Text = cResourceManager.GetString("IDS_ACTIVATION_SUBHEADER");
                txtMergeHeader.Text = cResourceManager.GetString("IDS_ACTIVATION_MERGEHEADER");
                txtMergesubHeader.Text = cResourceManager.GetString("IDS_ACTIVATION_MERGESUBHEADER");

                txtSplitHeader.Text = cResourceManager.GetString("IDS_ACTIVATION_SPLITHEADER");
                txtSplitsubHeader.Text = cResourceManager.GetString("IDS_ACTIVATION_SPLITSUBHEADER");
                txtRotateHeader.Text = cResourceManager.GetString("IDS_ACTIVATION_REORDERHEADER");
                txtRotatesubHeader.Text = cResourceManager.GetString("IDS_ACTIVATION_REORDERSUBHEADER");

                txtProtectHeader.Text = cResourceManager.GetString("IDS_ACTIVATION_PROTECTHEADER");
                txtProtectsubHeader.Text = cResourceManager.GetString("IDS_ACTIVATION_PROTECTSUBHEADER");

                // The resource text is used as a format pattern, and 60 is inserted into its {0}
                // placeholder.
                txtMoneyBackHeader.Text = string.Format(cResourceManager.GetString("IDS_ACTIVATION_MONEYBACKHEADER"), Convert.ToInt32(60));
                txtMoneyBackHeader1.Text = cResourceManager.GetString("IDS_ACTIVATION_MONEYBACKHEADER1");
                btnPurchaseNow.Content = cResourceManager.GetString("IDS_PURCHASENOW");

                txtalreadykey.Text = cResourceManager.GetString("IDS_ACTIVATION_ALREADYKEY");
                txtkeyheader.Text = cResourceManager.GetString("IDS_ACTIVATION_ALREADYKEYHEADER");
                txtkeyheader1.Text = cResourceManager.GetString("IDS_ACTIVATION_ALREADYKEYHEADER1");
                btnRegisterNow.Content = cResourceManager.GetString("IDS_ACTIVATIONNOWUPPER");
                this.txtCopyPaste.Content = cResourceManager.GetString("IDS_ACTIVATION_COPYPASTE");

                // This runs after the string.Format assignment above, so the text it sets is the
                // one the label ends up showing.
                this.txtMoneyBackHeader.Text = cResourceManager.GetString("IDS_60DAYSGUARANTEE");
            }
            catch (System.Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmActivation.cs::LoadStrings()", ex, true);
            }
        }
        /// <summary>
        /// Picks the badge image by language code. Each case assigns the image and returns at once.
        /// Codes without their own case, including "en", fall through to 60_days.png; for example
        /// "PTBR" is lowercased to "ptbr" and loads badge_ptbr.png.
        /// </summary>
        private void LoadMBGLogoLang()
        {
            string languageCode = string.Empty;
            try
            {
                // Clears any previously shown image first, so if the lookup below throws, the
                // badge stays empty rather than showing a stale language.
                if (this.imgMOneyBack1.Source != null)
                    this.imgMOneyBack1.Source = null;
                // The code is lowercased before the switch, so the case labels match no matter how
                // the setting is capitalized. A null code throws here and the error is logged.
                languageCode = cGlobalSettings.cScanSettings_0.method_24().ToLower();
                switch (languageCode)
                {
                    case "de":
                        this.imgMOneyBack1.Source = new BitmapImage(new Uri("/Images/badge_de.png", UriKind.Relative));
                        return;
                    case "da":
                        this.imgMOneyBack1.Source = new BitmapImage(new Uri("/Images/badge_da.png", UriKind.Relative));
                        return;
                    case "fr":
                        this.imgMOneyBack1.Source = new BitmapImage(new Uri("/Images/badge_fr.png", UriKind.Relative));
                        return;
                    case "ja":
                        this.imgMOneyBack1.Source = new BitmapImage(new Uri("/Images/badge_ja.png", UriKind.Relative));
                        return;
                    case "no":
                        this.imgMOneyBack1.Source = new BitmapImage(new Uri("/Images/badge_no.png", UriKind.Relative));
                        return;
                    case "nl":
                        this.imgMOneyBack1.Source = new BitmapImage(new Uri("/Images/badge_nl.png", UriKind.Relative));
                        return;
                    case "fi":
                        this.imgMOneyBack1.Source = new BitmapImage(new Uri("/Images/badge_fi.png", UriKind.Relative));
                        return;
                    case "zhcn":
                        this.imgMOneyBack1.Source = new BitmapImage(new Uri("/Images/badge_zhcn.png", UriKind.Relative));
                        return;
                    case "ptbr":
                        this.imgMOneyBack1.Source = new BitmapImage(new Uri("/Images/badge_ptbr.png", UriKind.Relative));
                        return;
                    case "sv":
                        this.imgMOneyBack1.Source = new BitmapImage(new Uri("/Images/badge_sv.png", UriKind.Relative));
                        return;
                    case "ru":
                        this.imgMOneyBack1.Source = new BitmapImage(new Uri("/Images/badge_ru.png", UriKind.Relative));
                        return;
                    case "it":
                        this.imgMOneyBack1.Source = new BitmapImage(new Uri("/Images/badge_it.png", UriKind.Relative));
                        return;
                    case "es":
                        this.imgMOneyBack1.Source = new BitmapImage(new Uri("/Images/badge_es.png", UriKind.Relative));
                        return;
                    case "en":
                    default:
                        this.imgMOneyBack1.Source = new BitmapImage(new Uri("/Images/60_days.png", UriKind.Relative));
                        return;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("LoadMBGLogoLang: ", ex, true);
            }
        }
        /// <summary>
        /// Adjusts font sizes and styles for languages whose text needs more room. This uses
        /// method_16().method_0(), not the method_24 code used for the badge, and compares it
        /// case-sensitively. The if blocks are independent, so one language can match more than
        /// one: "fr" gets the fr block and then the activate_btn style from the ja/it/fr check.
        /// There is no try here, so an exception, such as FindResource missing a key, reaches
        /// Window_Loaded's empty catch and skips the badge and parentWindow steps.
        /// </summary>
        private void ContentMultilingual()
        {
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "de" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "ja" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "es" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "sv" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "it")
            {
                this.txtMainHeader.FontSize = 15.0;
                this.txtMergeHeader.FontSize = 15.0;
                this.txtSplitHeader.FontSize = 15.0;
                this.txtRotateHeader.FontSize = 15.0;
                this.txtProtectHeader.FontSize = 15.0;
                this.txtProtectsubHeader.FontSize = 11.0;
                this.txtMergesubHeader.FontSize = 11.0;
                this.txtSplitsubHeader.FontSize = 11.0;
                this.txtRotatesubHeader.FontSize = 11.0;

            }
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr")
            {
                this.txtMergeHeader.FontSize = 14.0;
                this.txtSplitHeader.FontSize = 14.0;
                this.txtRotateHeader.FontSize = 14.0;
                this.txtProtectHeader.FontSize = 14.0;
                this.txtProtectsubHeader.FontSize = 11.0;
                this.txtMergesubHeader.FontSize = 10.0;
                this.txtSplitsubHeader.FontSize = 11.0;
                this.txtRotatesubHeader.FontSize = 11.0;
                // FindResource searches this window's resources and then the application
                // resources; the as-cast leaves the Style null if the resource found is not a
                // Style.
                this.btnPurchaseNow.Style = base.FindResource("btn_purchase_styl") as Style;
                // The chained assignment gives all four feature panels the same Style instance.
                this.stkFr1.Style = this.stkFr2.Style = this.stkFr3.Style = this.stkFr4.Style = FindResource("styl_pnlFeature_ML") as Style;
            }
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "nl")
            {
                this.txtMergeHeader.FontSize = 14.0;
                this.txtSplitHeader.FontSize = 14.0;
                this.txtRotateHeader.FontSize = 14.0;
                this.txtProtectHeader.FontSize = 14.0;
                this.txtProtectsubHeader.FontSize = 11.0;
                this.txtMergesubHeader.FontSize = 11.0;
                this.txtSplitsubHeader.FontSize = 11.0;
                this.txtRotatesubHeader.FontSize = 11.0;
            }
            // This check is separate from the language blocks above; "ru" gets the same button
            // style inside its own block.
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "ja" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "it" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr")
                this.btnRegisterNow.Style = base.FindResource("activate_btn") as Style;
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru")
            {
                this.txtMergeHeader.FontSize = 14.0;
                this.txtSplitHeader.FontSize = 14.0;
                this.txtRotateHeader.FontSize = 14.0;
                this.txtProtectHeader.FontSize = 14.0;
                this.txtProtectsubHeader.FontSize = 11.0;
                this.txtMergesubHeader.FontSize = 11.0;
                this.txtSplitsubHeader.FontSize = 11.0;
                this.txtRotatesubHeader.FontSize = 11.0;
                this.btnRegisterNow.Style = base.FindResource("activate_btn") as Style;
                this.stkFr1.Style = this.stkFr2.Style = this.stkFr3.Style = this.stkFr4.Style = FindResource("styl_pnlFeature_ML") as Style;
            }
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fi")
            {
                this.txtMergeHeader.FontSize = 14.0;
                this.txtSplitHeader.FontSize = 14.0;
                this.txtRotateHeader.FontSize = 14.0;
                this.txtProtectHeader.FontSize = 14.0;
                this.txtProtectsubHeader.FontSize = 11.0;
                this.txtMergesubHeader.FontSize = 11.0;
                this.txtSplitsubHeader.FontSize = 11.0;
                this.txtRotatesubHeader.FontSize = 11.0;
                this.btnPurchaseNow.Style = base.FindResource("btn_purchase_styl") as Style;
                this.stkFr1.Style = this.stkFr2.Style = this.stkFr3.Style = this.stkFr4.Style = FindResource("styl_pnlFeature_ML") as Style;
            }
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove works only while the left button is held down, so the handler checks
                // the live button state before moving the window that hosts this view.
                if (Mouse.LeftButton == MouseButtonState.Pressed)
                    parentWindow.DragMove();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmActivation::Window_MouseLeftButtonDown:", ex, true);
            }
        }

        /// <summary>
        /// Order matters here: the strings must exist before ContentMultilingual restyles the
        /// labels, and parentWindow is assigned last. Any exception that escapes
        /// ContentMultilingual skips the remaining steps, and this catch discards it without
        /// logging.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                LoadStrings();
                ContentMultilingual();
                LoadMBGLogoLang();
                parentWindow = Window.GetWindow(this);
            }
            catch (Exception) { }
        }

        private void imgCloseButton_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Closing is handed to App.object_0.Progress_Close together with its
                // frmActivation_0 reference, rather than calling Close on this window directly.
                App.object_0.Progress_Close(App.object_0.frmActivation_0, null);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmActivation:: imgCloseButton_PreviewMouseLeftButtonDown: ", ex, true);
            }
        }

        private void txtCopyPaste_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Reads the clipboard through the Windows Forms API, which needs an STA thread;
                // this handler runs on the WPF UI thread. When the clipboard has no text, the
                // existing key in txtLicenseKey is left unchanged.
                string clipboardText = System.Windows.Forms.Clipboard.GetText();
                if (string.IsNullOrEmpty(clipboardText) == false)
                    txtLicenseKey.Text = clipboardText;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmActivation:: txtCopyPaste_Click: ", ex, true);
            }
        }
    }
}
