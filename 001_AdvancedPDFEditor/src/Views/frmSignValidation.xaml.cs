/*
 * Shows the validation status of a digital signature described by the cDigitalSign in Data. When
 * the window loads, it picks the icon and header from SignValid and DocumentEdited, tests the
 * signer certificate against several Windows certificate stores and shows an expiry line when
 * needed. Sign Properties closes this window and opens a new frmSignProperties with the same Data.
 * Data must be set before the window loads.
 */
using AdvancedPDFEditor.AppClasses;
using System;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using TelveVio;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Interaction logic for frmSignValidation.xaml
    /// </summary>
    public partial class frmSignValidation : Window
    {
        #region Properties

        /// <summary>
        /// Read in LoadStrings; if it is null, the first access throws, the catch reports it, and
        /// the texts stay as defined in XAML.
        /// </summary>
        public AdvancedPDFEditor.AppClasses.cDigitalSign Data { get; set; }
        /// <summary>
        /// Captured in window_Loaded for Window_MouseLeftButtonDown's DragMove.
        /// </summary>
        Window window;
        #endregion

        #region Constructor

        public frmSignValidation()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        private void LoadStrings()
        {
            try
            {
                ImageSource iconImageSource = null;

                lblHeader.Text = cResourceManager.GetString("IDS_DigiSign_Status");

                // A valid signature gets the valid icon and an issuer-formatted message passed to
                // AppFunctions.smethod_36 with a black brush and 15. An invalid one shows
                // "Invalid" if the document was edited and "Unknown" otherwise.
                if (Data.SignValid)
                {
                    // Resources are looked up on the application's main window. TryFindResource
                    // returns null for a missing key, so the icon is then simply empty.
                    iconImageSource = (ImageSource)TelveVio.App.Current.MainWindow.TryFindResource("valid_signatureDrawingImage");
                    AppFunctions.smethod_36(txtHeaderMsg, string.Format(cResourceManager.GetString("IDS_DigiSign_Valid"), Data.IssuerName), new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 0, 0)), false, false, 15);
                    // Copies the text into the tooltip, which helps when the issuer name is too
                    // long to show fully.
                    txtHeaderMsg.ToolTip = txtHeaderMsg.Text;
                }
                else
                {
                    iconImageSource = (ImageSource)TelveVio.App.Current.MainWindow.TryFindResource("invalid_signatureDrawingImage");

                    if (Data.DocumentEdited)
                        txtHeaderMsg.Text = cResourceManager.GetString("IDS_DigiSign_Invalid");
                    else
                        txtHeaderMsg.Text = cResourceManager.GetString("IDS_DigiSign_Unknown");
                }


                // The first feature line depends only on DocumentEdited, whatever the value of
                // SignValid.
                if (Data.DocumentEdited)
                    txtMsgfeature1.Text = cResourceManager.GetString("IDS_DigiSign_MSg2");
                else
                    txtMsgfeature1.Text = cResourceManager.GetString("IDS_DigiSign_MSg1");

                // The stores are tried in the order Root, AuthRoot, My, TrustedPeople,
                // TrustedPublisher, CertificateAuthority, and the checks stop at the first
                // success. For example, a certificate present only in TrustedPeople fails the
                // first three checks, passes the fourth, and the last two are skipped.
                bool IsValidCertificate = false;
                IsValidCertificate = App.object_0.IsCheckforTrustedCert(Data.Certificate, StoreName.Root);
                if (!IsValidCertificate)
                    IsValidCertificate = App.object_0.IsCheckforTrustedCert(Data.Certificate, StoreName.AuthRoot);
                if (!IsValidCertificate)
                    IsValidCertificate = App.object_0.IsCheckforTrustedCert(Data.Certificate, StoreName.My);
                if (!IsValidCertificate)
                    IsValidCertificate = App.object_0.IsCheckforTrustedCert(Data.Certificate, StoreName.TrustedPeople);
                if (!IsValidCertificate)
                    IsValidCertificate = App.object_0.IsCheckforTrustedCert(Data.Certificate, StoreName.TrustedPublisher);
                if (!IsValidCertificate)
                    IsValidCertificate = App.object_0.IsCheckforTrustedCert(Data.Certificate, StoreName.CertificateAuthority);
                if (IsValidCertificate)
                    txtMsgfeature3.Text = cResourceManager.GetString("IDS_DigiSign_Signer_VALID");
                else
                    txtMsgfeature3.Text = cResourceManager.GetString("IDS_DigiSign_Signer_INVALID");


                // The message and its separator are shown or collapsed together, so no stray
                // separator is left when the certificate has not expired.
                if (Data.Expired)
                {
                    txtMsgfeature2.Visibility = lblSep2.Visibility = Visibility.Visible;
                    txtMsgfeature2.Text = cResourceManager.GetString("IDS_CERT_EXPIRY");
                }
                else
                    txtMsgfeature2.Visibility = lblSep2.Visibility = Visibility.Collapsed;

                imgIcon.Source = iconImageSource;


                btnSignProperties.Content = cResourceManager.GetString("IDS_Sign_PROP");
                btnCancel.Content = cResourceManager.GetString("IDS_CLOSE");
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmSignValidation.cs::LoadStrings()", ex);
            }
        }

        #endregion

        #region Events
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
        /// <summary>
        /// For "nl", "fi" and "ptbr" the properties button gets the "btnSignProperties_ML" style;
        /// exceptions, such as a missing resource key, are swallowed here.
        /// </summary>
        private void ContentMultilingual()
        {
            try
            {
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "nl" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "fi" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "ptbr")
                    btnSignProperties.Style = this.FindResource("btnSignProperties_ML") as Style;
            }
            catch (Exception ex)
            { }
        }
        private void imgCloseButton_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {

                App.object_0.Progress_Close(App.object_0.frmSignValidation_0, null);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmSignValidation:: imgCloseButton_PreviewMouseLeftButtonDown: ", ex);
            }
        }
        /// <summary>
        /// DragMove requires the left button to be pressed and throws otherwise, hence the check;
        /// window is null until Loaded runs.
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (Mouse.LeftButton == MouseButtonState.Pressed)
                    window.DragMove();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmActivationUnlockFeature::Window_MouseLeftButtonDown:", ex);
            }
        }
        /// <summary>
        /// This window is closed first, and the click is tracked as SignPropertyBtn under
        /// DigitalSignValidateWindow. App's frmSignProperties_0 is then replaced by a new instance
        /// that receives the same cDigitalSign object. Show_Progress is given App.object_0 and
        /// true. No exception handling surrounds these calls.
        /// </summary>
        private void btnSignProperties_Click(object sender, RoutedEventArgs e)
        {
            App.object_0.Progress_Close(App.object_0.frmSignValidation_0, null);
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.SignPropertyBtn.ToString(), cTrackingParameters.eProductName.DigitalSignValidateWindow.ToString());
            App.object_0.frmSignProperties_0 = null;
            App.object_0.frmSignProperties_0 = new frmSignProperties();
            App.object_0.frmSignProperties_0.Data = Data;
            App.object_0.Show_Progress(App.object_0.frmSignProperties_0, App.object_0, true);
        }

        /// <summary>
        /// Does the same as the close image, closing the instance App holds in frmSignValidation_0.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                App.object_0.Progress_Close(App.object_0.frmSignValidation_0, null);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmSignValidation:: btnCancel_Click: ", ex);
            }
        }
        #endregion
    }
}
