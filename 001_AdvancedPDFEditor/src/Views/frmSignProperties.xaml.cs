/*
 * Shows the properties of one digital signature held in Data, a cDigitalSign that callers assign
 * before the window is shown. On load it passes the signer certificate to
 * MainWindow.IsCheckforTrustedCert for six certificate stores. It then fills the labels, status
 * icon and messages from Data and cResourceManager, and restyles buttons for some languages. The
 * buttons add the certificate to the current user's TrustedPeople store, show it in the system
 * certificate dialog, open frmSignAdvancedProperty with the same Data, or re-validate, which
 * closes this window and opens a new one. Closing goes through MainWindow.Progress_Close with its
 * frmSignProperties_0 reference.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using AdvancedPDFEditor.AppClasses;
using AdvancedPDFEditor.UserControls;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Interaction logic for frmSignProperties.xaml
    /// </summary>
    public partial class frmSignProperties : Window
    {
        #region Fields

        internal Window parentWindow = null;

        #endregion Fields

        #region Constructors

        public frmSignProperties()
        {
            InitializeComponent();
        }

        /// <summary>
        /// LoadStrings, Window_Loaded and the certificate buttons dereference this, so it must be
        /// set before Show_Progress, as btnValidate_Click and btnAdvanced_Click do for the windows
        /// they open.
        /// </summary>
        public cDigitalSign Data { set; get; }

        #endregion Constructors

        #region Methods

        // load string resources
        private void LoadStrings()
        {
            try
            {
                // The plain labels are set before Data is first read, so they are filled even if a
                // null Data ends the block early.
                this.lblHeader.Text = cResourceManager.GetString("IDS_Sign_PROP");

                this.lblSummary.Text = cResourceManager.GetString("IDS_VALIDATE_SUMMARY");
                this.lblTime.Text = cResourceManager.GetString("IDS_DS_TIME");
                this.lblLocation.Text = cResourceManager.GetString("IDS_DS_LOCATION");
                this.lblReason.Text = cResourceManager.GetString("IDS_DS_REASON");
                this.lblSignedby.Text = cResourceManager.GetString("IDS_DS_SignedBy") + ":";



                object Imageresource = null;

                // Two flags pick the icon and header. A valid signature gets the valid icon and a
                // message formatted with IssuerName. An invalid one gets IDS_DigiSign_Invalid when
                // the document was edited and IDS_DigiSign_Unknown otherwise.
                if (!Data.SignValid)
                {
                    Imageresource = Application.Current.MainWindow.TryFindResource("invalid_signatureDrawingImage");
                    if (Data.DocumentEdited)
                        txtHeaderMsg.Text = cResourceManager.GetString("IDS_DigiSign_Invalid");
                    else
                        txtHeaderMsg.Text = cResourceManager.GetString("IDS_DigiSign_Unknown");
                }
                else
                {
                    Imageresource = Application.Current.MainWindow.TryFindResource("valid_signatureDrawingImage");
                    // The header text is set through AppFunctions.smethod_36 with a black brush
                    // and size 15, and the tooltip then copies the resulting Text.
                    AppFunctions.smethod_36(txtHeaderMsg, string.Format(cResourceManager.GetString("IDS_DigiSign_Valid"), Data.IssuerName), new SolidColorBrush(Color.FromRgb(0, 0, 0)), false, false, 15.0);
                    txtHeaderMsg.ToolTip = txtHeaderMsg.Text;
                }

                if (!Data.DocumentEdited)
                    this.txtMsgfeature1.Text = cResourceManager.GetString("IDS_DigiSign_MSg1");
                else
                    this.txtMsgfeature1.Text = cResourceManager.GetString("IDS_DigiSign_MSg2");

                // A null or empty Reason or Location falls back to IDS_NOTAVAIL; the signer name
                // and time are shown as given.
                this.txtResaon.Text = !string.IsNullOrEmpty(Data.Reason) ? Data.Reason : cResourceManager.GetString("IDS_NOTAVAIL");
                this.txtLocation.Text = string.IsNullOrEmpty(Data.Location) ? cResourceManager.GetString("IDS_NOTAVAIL") : Data.Location;

                this.txtSignedBy.Text = Data.IssuerName;
                this.txtTime.Text = Data.SignedDate;
                this.txtMsgfeature3.Text = cResourceManager.GetString("IDS_SIGNPROP_CLOCK");


                // TryFindResource returns null for a missing key, which leaves the image empty
                // instead of throwing.
                imgIcon.Source = (ImageSource)Imageresource;

                this.btnAdd.Content = cResourceManager.GetString("IDS_ADDCERT");
                this.btnValidate.Content = cResourceManager.GetString("IDS_CERT_VALIDATE");
                this.btnShowCert.Content = cResourceManager.GetString("IDS_SHOW_CERT");
                this.btnAdvanced.Content = cResourceManager.GetString("IDS_ADVANCEDPROPERTY");
                this.btnCancel.Content = cResourceManager.GetString("IDS_CLOSE");
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmSignProperties.cs::LoadStrings()", ex, true);
            }
        }

        /// <summary>
        /// Swaps in the customBtnRoundTransML style for some languages. FindResource throws when
        /// the key is missing, and that exception is dropped here, so the buttons then keep their
        /// current style.
        /// </summary>
        public void AdjustLayoutForLanguage()
        {
            try
            {
                // This is true for "de", "fi", "es" or "fr", and only btnAdd is restyled and
                // centred.
                if (!(!(cGlobalSettings.cScanSettings_0.method_16().method_0() == "de") && !(cGlobalSettings.cScanSettings_0.method_16().method_0() == "fi") && !(cGlobalSettings.cScanSettings_0.method_16().method_0() == "es")) ? true : cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr")
                {
                    this.btnAdd.Style = this.FindResource((object)"customBtnRoundTransML") as Style;
                    this.btnAdd.HorizontalContentAlignment = HorizontalAlignment.Center;
                }
                // For "nl" or "ru", a chained assignment gives btnAdd, btnValidate and btnAdvanced
                // the style.
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "nl" ? true : cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru")
                {
                    this.btnAdvanced.Style = this.btnValidate.Style = this.btnAdd.Style = this.FindResource((object)"customBtnRoundTransML") as Style;
                    this.btnAdd.HorizontalContentAlignment = HorizontalAlignment.Center;
                }
            }
            catch (Exception)
            {
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // parentWindow is taken before the trust check so that dragging works even if the
                // check throws.
                this.parentWindow = Window.GetWindow(this);
                // The signer counts as trusted if IsCheckforTrustedCert returns true for any of
                // Root, AuthRoot, My, TrustedPeople, TrustedPublisher or CertificateAuthority, and
                // || stops at the first hit. Untrusted shows btnAdd with 5 top padding; trusted
                // hides it and uses 10.
                if (!(((MainWindow)App.object_0).IsCheckforTrustedCert(Data.Certificate, System.Security.Cryptography.X509Certificates.StoreName.Root) || ((MainWindow)App.object_0).IsCheckforTrustedCert(Data.Certificate, System.Security.Cryptography.X509Certificates.StoreName.AuthRoot) || ((MainWindow)App.object_0).IsCheckforTrustedCert(Data.Certificate, System.Security.Cryptography.X509Certificates.StoreName.My)
                    || ((MainWindow)App.object_0).IsCheckforTrustedCert(Data.Certificate, System.Security.Cryptography.X509Certificates.StoreName.TrustedPeople) || ((MainWindow)App.object_0).IsCheckforTrustedCert(Data.Certificate, System.Security.Cryptography.X509Certificates.StoreName.TrustedPublisher) || ((MainWindow)App.object_0).IsCheckforTrustedCert(Data.Certificate, System.Security.Cryptography.X509Certificates.StoreName.CertificateAuthority)))
                {
                    this.btnAdd.Visibility = Visibility.Visible;
                    this.txtMsgfeature2.Text = cResourceManager.GetString("IDS_DigiSign_Signer_INVALID");
                    lblSep2.Padding = txtMsgfeature2.Padding = new Thickness(0.0, 5.0, 0.0, 0.0);
                }
                else
                {
                    this.btnAdd.Visibility = Visibility.Collapsed;
                    this.txtMsgfeature2.Text = cResourceManager.GetString("IDS_DigiSign_Signer_VALID");
                    lblSep2.Padding = txtMsgfeature2.Padding = new Thickness(0.0, 10.0, 0.0, 0.0);
                }

                // Strings and layout run after the trust branch and again in the catch, so the
                // dialog text is filled whether or not the check throws.
                this.LoadStrings();
                this.AdjustLayoutForLanguage();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmSignProperties::Window_Loaded:", ex, true);
                this.LoadStrings();
                this.AdjustLayoutForLanguage();
            }
        }

        private void imgCloseButton_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Closes through Progress_Close on the stored frmSignProperties_0 instead of calling
            // this.Close(); btnCancel_Click takes the same path.
            try
            {
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmSignProperties_0, null);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmSignProperties:: imgCloseButton_PreviewMouseLeftButtonDown: ", ex, true);
            }
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove requires the left button to be down; a null parentWindow lands in the
                // catch.
                if (Mouse.LeftButton == MouseButtonState.Pressed)
                {
                    this.parentWindow.DragMove();
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmSignProperties::Window_MouseLeftButtonDown:", ex, true);
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmSignProperties_0, null);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmSignProperties:: btnCancel_Click: ", ex, true);
            }
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            System.Security.Cryptography.X509Certificates.X509Store x509Store = null;
            try
            {
                // The usage event is sent before any store work, so it is recorded even when
                // adding fails.
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.AddtoTrustedCertBtn.ToString(),
                   cTrackingParameters.eProductName.DigitalSignPropertiesWindow.ToString(), true, true, 0, eReminderEventType.Action3, eReminderOfType.APO);


                // The current user's TrustedPeople store is opened read-write and closed in
                // finally, even when Open or Add throws.
                x509Store = new System.Security.Cryptography.X509Certificates.X509Store(System.Security.Cryptography.X509Certificates.StoreName.TrustedPeople, System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser);
                x509Store.Open(System.Security.Cryptography.X509Certificates.OpenFlags.ReadWrite);

                // The certificate is wrapped in a new X509Certificate2 before Add. btnAdd is
                // disabled only when no exception occurs, so a failed Open or Add leaves it
                // clickable, while a null Certificate adds nothing but still disables it.
                if (Data.Certificate != null) x509Store.Add(new System.Security.Cryptography.X509Certificates.X509Certificate2(Data.Certificate));
                btnAdd.IsEnabled = false;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmSignProperties:: BtnAdd_Click: ", ex, true);
            }
            finally
            {
                if (x509Store != null) x509Store.Close();
            }
        }

        private void btnShowCert_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // X509Certificate2UI.DisplayCertificate opens the standard Windows certificate
                // dialog for the signer.
                if (Data.Certificate != null) System.Security.Cryptography.X509Certificates.X509Certificate2UI.DisplayCertificate(Data.Certificate);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmSignProperties:: BtnShowCert_Click: ", ex, true);
            }
        }

        /// <summary>
        /// The old advanced window reference is cleared and replaced by a new
        /// frmSignAdvancedProperty that shares this same Data instance, and the main window is
        /// passed to Show_Progress.
        /// </summary>
        private void btnAdvanced_Click(object sender, RoutedEventArgs e)
        {
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.AdvancedPropertiesBtn.ToString(),
                   cTrackingParameters.eProductName.DigitalSignPropertiesWindow.ToString(), true, true, 0, eReminderEventType.Action1, eReminderOfType.APO);

            ((MainWindow)App.object_0).frmSignAdvancedProperty_0 = null;
            ((MainWindow)App.object_0).frmSignAdvancedProperty_0 = new frmSignAdvancedProperty();
            ((MainWindow)App.object_0).frmSignAdvancedProperty_0.Data = Data;
            ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmSignAdvancedProperty_0, (Window)App.object_0, true);
        }

        /// <summary>
        /// Re-validates and reopens the dialog. ValidateDigitalSign runs on the view from
        /// cGlobalSettings.smethod_126(), and this window closes. Data is then replaced by the
        /// entry in observableCollection_5 with the same SignName, and a new frmSignProperties is
        /// shown with it. For example, if the collection holds a matching SignName, the new window
        /// shows that entry's SignValid and DocumentEdited; if none matches, Data becomes null; a
        /// null or empty collection keeps the old Data.
        /// </summary>
        private void btnValidate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.ValidateSIgnBtn.ToString(),
                    cTrackingParameters.eProductName.DigitalSignPropertiesWindow.ToString(), true, true, 0, eReminderEventType.Action2, eReminderOfType.APO);

                ucSingleThumbNailView ucTemp = cGlobalSettings.smethod_126();
                ((ucMain)((MainWindow)App.object_0).oMain).ValidateDigitalSign(ucTemp);
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmSignProperties_0, null);

                if (((MainWindow)App.object_0).observableCollection_5 != null && ((MainWindow)App.object_0).observableCollection_5.Count > 0)
                    Data = ((MainWindow)App.object_0).observableCollection_5.Where(signature => signature.SignName == Data.SignName).FirstOrDefault();

                ((MainWindow)App.object_0).frmSignProperties_0 = null;
                ((MainWindow)App.object_0).frmSignProperties_0 = new frmSignProperties();
                ((MainWindow)App.object_0).frmSignProperties_0.Data = Data;
                ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmSignProperties_0, (Window)App.object_0, true);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmSignProperties:: BtnValidate_Click: ", ex, true);
            }
        }

        #endregion Methods
    }
}
