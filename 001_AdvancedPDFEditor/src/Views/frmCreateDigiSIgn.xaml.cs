/*
 * Runs a WPF dialog where the user picks a signing certificate and sets the options for a digital
 * signature. The certificate comes either from a .pfx/.p12 file, remembered in a JSON list, or
 * from the current user's personal store, where only unexpired certificates are offered. The user
 * also chooses permissions, LTV and which items the visible signature shows. Window_Loaded fills
 * the file list from the JSON file, looks up the location from the machine's IP, and copies the
 * settings of an existing signature when the current thumbnail view's bool_1 is set.
 * cGlobalSettings.bool_2 records which source is active: rdoPfx_Click sets it true and
 * rdoUsb_Click sets it false, and the show and sign buttons use it to choose between
 * x509Certificate2_0 and x509Certificate2_1. btnCreateSign_Click builds
 * cGlobalSettings.cDigitalSign_0, closes the dialog, hands off to ucMain.method_91 and, for file
 * certificates, saves the list on a background thread.
 */
using AdvancedPDFEditor.AppClasses;
using AdvancedPDFEditor.UserControls;
using Newtonsoft.Json;
using Syncfusion.Pdf.Security;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Web.Script.Serialization;
using Microsoft.Win32;
using TelveVio;

namespace AdvancedPDFEditor.Views
{
    public partial class frmCreateDigiSIgn : Window, IComponentConnector
    {
        /// <summary>
        /// Backing field exposed through the Data property.
        /// </summary>
        private AdvancedPDFEditor.AppClasses.cDigitalSign digitalSign;

        public cDigitalSign Data
        {
            get => this.digitalSign;
            set
            {
                this.digitalSign = value;
            }
        }

        /// <summary>
        /// Unexpired store certificates sorted by subject name. GetStoreCert rebuilds it on each
        /// click of the USB option and binds it to cbUSB.
        /// </summary>
        internal List<CertClass> lstCert;

        /// <summary>
        /// Items of cbFile. Index 0 is a placeholder with an empty Path and CGValue 0, followed by
        /// saved certificate files that still exist on disk. SaveCertData updates this list through
        /// MainWindow's frmCreateDigiSIgn_0 and writes it out whole as JSON, so it is also what the
        /// next session reads back.
        /// </summary>
        internal List<CertClass> lstPfxData;

        /// <summary>
        /// Set in Window_Loaded and read only by Window_MouseLeftButtonDown for DragMove. It stays
        /// null until the window has loaded.
        /// </summary>
        internal Window parentWindow = null;

        /// <summary>
        /// Raw entries read from the JSON file at load. They are copied into lstPfxData only after
        /// filtering.
        /// </summary>
        private List<CertClass> lstSavedCert = null;

        /// <summary>
        /// Path of the certificate file most recently picked through Browse or cbFile.
        /// SaveCertDataThread reads it when the thread runs, after signing.
        /// </summary>
        private string strCertPath = string.Empty;

        /// <summary>
        /// Exceptions from InitializeComponent are passed to cLogger_0.method_16 instead of
        /// propagating, so constructing the window does not throw.
        /// </summary>
        public frmCreateDigiSIgn()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("Exception is:", ex, true);
            }
        }

        /// <summary>
        /// Fills every caption from cResourceManager. Window_Loaded calls it before
        /// ContentMultilingual, which copies lblConfigure's text into its tooltip and so needs that
        /// text set first.
        /// </summary>
        private void LoadStrings()
        {
            try
            {
                this.lblHeader.Text = cResourceManager.GetString("IDS_CDS_HEADER");
                this.lblMethod.Text = cResourceManager.GetString("IDS_CDS_SM");
                ((ContentControl)this.rdoPfx).Content = cResourceManager.GetString("IDS_CDS_SM_1");
                ((ContentControl)this.rdoUsb).Content = cResourceManager.GetString("IDS_CDS_SM_2");
                this.lblOrg.Text = cResourceManager.GetString("IDS_CDS_Org");
                this.lblBrowse.Text = cResourceManager.GetString("IDS_CDS_Cert");
                this.lblValidfrom.Text = cResourceManager.GetString("IDS_CDS_VALIDFROM");
                this.lblValidto.Text = cResourceManager.GetString("IDS_CDS_VALIDTO");
                this.lblReason.Text = cResourceManager.GetString("IDS_DS_REASON");
                this.lblLocation.Text = cResourceManager.GetString("IDS_DS_LOCATION");
                // A colon is appended here. chkLocation and chkReason below strip any colon from
                // the strings they share with lblLocation and lblReason, so one resource serves
                // both as a label and as a checkbox caption.
                this.lblPermission.Text = cResourceManager.GetString("IDS_CDS_PER") + ":";
                ((ContentControl)this.chkLTV).Content = cResourceManager.GetString("IDS_CDS_LTV");
                ((TextBlock)this.lblConfigure).Text = cResourceManager.GetString("IDS_DIGITALSIGN_CG") + ":";
                ((ContentControl)this.chkLabels).Content = cResourceManager.GetString("IDS_DIGITALSIGN_LABELS");
                ((ContentControl)this.chkName).Content = cResourceManager.GetString("IDS_DIGITALSIGN_NAME");
                ((ContentControl)this.chkDate).Content = cResourceManager.GetString("IDS_DIGITALSIGN_DATE");
                ((ContentControl)this.chkIssuer).Content = cResourceManager.GetString("IDS_DIGITALSIGN_ISSUER");
                ((ContentControl)this.chkLogo).Content = cResourceManager.GetString("IDS_DIGITALSIGN_LOGO");
                ((ContentControl)this.chkWithBorder).Content = cResourceManager.GetString("IDS_FORMS_WITHBORDER");
                ((ContentControl)this.chkLocation).Content = cResourceManager.GetString("IDS_DS_LOCATION").Replace(":", "");
                ((ContentControl)this.chkReason).Content = cResourceManager.GetString("IDS_DS_REASON").Replace(":", "");
                ((ContentControl)this.rdoFormFill).Content = cResourceManager.GetString("IDS_DS_FORMFILLIN_ALLOWED_TXT");
                ((ContentControl)this.rdoComments).Content = cResourceManager.GetString("IDS_DS_COMMENTS_ALLOWED_TXT");
                ((ContentControl)this.rdoNotAllowed).Content = cResourceManager.GetString("IDS_DS_NOALLOWED_TXT");
                ((ContentControl)this.btnCreateSign).Content = cResourceManager.GetString("IDS_CDS_Sign");
                ((ContentControl)this.btnCancel).Content = cResourceManager.GetString("IDS_CLOSE");
                ((ContentControl)this.btnBrowse).Content = cResourceManager.GetString("IDS_BROWSE");
                ((ContentControl)this.btnClear).Content = cResourceManager.GetString("IDS_SIGN_CLEAR");
                ((ContentControl)this.btnShowCert).Content = cResourceManager.GetString("IDS_SHOW_CERT");
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmCreateDigiSIgn.cs::LoadStrings()", ex, true);
            }
        }

        /// <summary>
        /// Swaps in the _ML variants of some checkbox and radio styles for certain language codes
        /// returned by cScanSettings_0.method_16().method_0(). The branches are independent, so
        /// "fr" matches both the first and the last branch. Any exception, including FindResource
        /// failing on a missing key, is swallowed without logging.
        /// </summary>
        private void ContentMultilingual()
        {
            try
            {
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr"
                    || cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru")
                {
                    this.lblConfigure.ToolTip = ((TextBlock)this.lblConfigure).Text;
                    this.chkLocation.Style = (base.FindResource("CustomCheckBox_ML") as Style);
                    this.rdoUsb.Style = (base.FindResource("SettingsRadioButtonStyle_ML") as Style);
                }
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fi")
                {
                    this.rdoUsb.Style = (base.FindResource("SettingsRadioButtonStyle_ML") as Style);
                    this.chkIssuer.Style = (base.FindResource("CustomCheckBox_ML") as Style);
                }
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "es"
                    || cGlobalSettings.cScanSettings_0.method_16().method_0() == "ptbr")
                {
                    // For these two codes the radio's caption is also copied into its tooltip
                    // before the style changes.
                    this.rdoUsb.ToolTip = ((ContentControl)this.rdoUsb).Content;
                    this.rdoUsb.Style = (base.FindResource("SettingsRadioButtonStyle_ML") as Style);
                }
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "nl")
                {
                    this.rdoComments.Style = (base.FindResource("SettingsRadioButtonStyle_ML") as Style);
                    this.chkWithBorder.Style = (base.FindResource("CustomCheckBox_ML") as Style);
                }

                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "sv"
                    || cGlobalSettings.cScanSettings_0.method_16().method_0() == "no"
                    || cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr")
                {
                    this.chkWithBorder.Style = (base.FindResource("CustomCheckBox_ML") as Style);
                }
            }
            catch 
            {
            }
        }

        /// <summary>
        /// Resets the form, fills cbFile, fetches the location and applies the permission rules.
        /// Each stage has its own try, so a failure loading certificates or the location does not
        /// stop the later stages. The placeholder is bound before the JSON file is read, so cbFile
        /// has a usable entry even when the file is missing or unreadable.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                cGlobalSettings.cLogger_0.method_17("Start DSC", false);
                LoadStrings();
                ContentMultilingual();
                this.parentWindow = Window.GetWindow(this);
                cGlobalSettings.cLogger_0.method_17("Start DSC 11", false);
                this.chkLTV.IsChecked = false;
                this.chkWithBorder.IsChecked = false;
                this.btnCreateSign.IsEnabled = false;
                this.btnShowCert.IsEnabled = false;
                this.rdoComments.IsChecked = true;
                // The dialog starts with the file-certificate source active. rdoUsb_Click switches
                // this to false and rdoPfx_Click back to true.
                cGlobalSettings.bool_2 = true;
                this.txtReason.Text = this.cbFile.Text = this.txtLocation.Text = this.txtOrg.Text = (this.txtValidTo.Text = (this.txtValidFrom.Text = string.Empty));
                this.txtOrg.Text = string.Empty;
                this.txtOrg.ToolTip = string.Empty;
                this.txtValidFrom.Text = string.Empty;
                this.txtValidTo.Text = string.Empty;
                try
                {
                    // The placeholder lets the user step back to "no certificate". Selecting it
                    // makes cbFile_SelectionChanged clear the details and disable signing.
                    this.lstPfxData = new List<CertClass>
                    {
                        new CertClass
                        {
                            Path = string.Empty,
                            CertName = cResourceManager.GetString("IDS_SLECT_CERT"),
                            CGValue = 0
                        }
                    };
                    this.cbFile.ItemsSource = this.lstPfxData;
                    this.cbFile.SelectedIndex = 0;
                    // The JSON list lives at string_7 + "\" + string_8. SaveCertData and
                    // btnClear_Click build the same path.
                    string text = cGlobalSettings.string_7 + "\\" + cGlobalSettings.string_8;
                    if (File.Exists(text) && !string.IsNullOrEmpty(text))
                    {
                        cGlobalSettings.cLogger_0.method_17("file found", false);
                        using (StreamReader streamReader = new StreamReader(text))
                        {
                            string value = streamReader.ReadToEnd();
                            this.lstSavedCert = JsonConvert.DeserializeObject<List<CertClass>>(value);
                        }
                        // Entries with an empty Path and entries whose file no longer exists are
                        // skipped. The empty-path case includes the placeholder, which
                        // SaveCertData writes out with the rest of lstPfxData. As a result the
                        // placeholder appears once and stale paths drop out of the combo box.
                        if (this.lstSavedCert != null && this.lstSavedCert.Count > 0)
                        {
                            foreach (CertClass certClass in this.lstSavedCert)
                            {
                                if (!string.IsNullOrEmpty(certClass.Path) && File.Exists(certClass.Path))
                                {
                                    this.lstPfxData.Add(new CertClass
                                    {
                                        Path = certClass.Path,
                                        CertName = certClass.CertName,
                                        CGValue = certClass.CGValue
                                    });
                                }
                            }
                            this.cbFile.ItemsSource = this.lstPfxData;
                            this.cbFile.SelectedIndex = 0;
                            cGlobalSettings.bool_2 = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    cGlobalSettings.cLogger_0.method_16("Unable to load personal certificates", ex, true);
                }
                try
                {
                    cGlobalSettings.cLogger_0.method_17("getting location", false);
                    // GetCountryByIP makes a synchronous network request, so loading waits for it.
                    // On any failure it returns an empty string, leaving the location box empty
                    // for the user to fill.
                    this.txtLocation.Text = this.GetCountryByIP();
                    cGlobalSettings.cLogger_0.method_17("location found", false);
                }
                catch (Exception ex)
                {
                    cGlobalSettings.cLogger_0.method_16("Unable to Get location", ex, true);
                }
                cGlobalSettings.cLogger_0.method_17("DSC...", false);
                // smethod_126 supplies the current thumbnail view. Its bool_1 decides whether the
                // permission radios and LTV can be edited.
                ucSingleThumbNailView ucSingleThumbNailView = cGlobalSettings.smethod_126();
                if (!ucSingleThumbNailView.bool_1)
                {
                    RadioButton radioButton = this.rdoComments;
                    RadioButton radioButton2 = this.rdoFormFill;
                    RadioButton radioButton3 = this.rdoNotAllowed;
                    this.chkLTV.IsEnabled = true;
                    radioButton3.IsEnabled = true;
                    radioButton2.IsEnabled = true;
                    radioButton.IsEnabled = true;
                }
                else
                {
                    // When bool_1 is set, the permission radios and LTV are locked. If the view
                    // already holds a cDigitalSign_0, they are copied from it: AllowFormFill and
                    // AllowComments select their own radios, and any other flag value selects Not
                    // allowed.
                    RadioButton radioButton4 = this.rdoComments;
                    RadioButton radioButton5 = this.rdoFormFill;
                    RadioButton radioButton6 = this.rdoNotAllowed;
                    this.chkLTV.IsEnabled = false;
                    radioButton6.IsEnabled = false;
                    radioButton5.IsEnabled = false;
                    radioButton4.IsEnabled = false;
                    cGlobalSettings.cLogger_0.method_17("DSC....", false);
                    if (ucSingleThumbNailView.cDigitalSign_0 != null)
                    {
                        this.chkLTV.IsChecked = ucSingleThumbNailView.cDigitalSign_0.LTvEnabled;
                        if (ucSingleThumbNailView.cDigitalSign_0.PermissionFlags == PdfCertificationFlags.AllowFormFill)
                        {
                            this.rdoFormFill.IsChecked = true;
                        }
                        else if (ucSingleThumbNailView.cDigitalSign_0.PermissionFlags == PdfCertificationFlags.AllowComments)
                        {
                            this.rdoComments.IsChecked = true;
                        }
                        else
                        {
                            this.rdoNotAllowed.IsChecked = true;
                        }
                    }
                    cGlobalSettings.cLogger_0.method_17("DSC......", false);
                }
                cGlobalSettings.cLogger_0.method_17("DSC..Stop", false);
                ucSingleThumbNailView = null;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmCreateDigiSIgn.cs::Window_Loaded()", ex, true);
            }
        }

        /// <summary>
        /// Turns a stored value back into the eight appearance checkboxes. All boxes are cleared
        /// first. The Default value then checks all eight and returns; otherwise each
        /// DigitalSignConfigureFlags member that HasFlag finds checks its box. Because of the
        /// initial clear, a flag missing from the value leaves its box unchecked rather than
        /// keeping its earlier state.
        /// </summary>
        public void GetConfigureGraphic(int value)
        {
            try
            {
                this.chkWithBorder.IsChecked = (this.chkName.IsChecked = (this.chkDate.IsChecked = (this.chkIssuer.IsChecked = (this.chkLabels.IsChecked = (this.chkLocation.IsChecked = (this.chkReason.IsChecked = (this.chkLogo.IsChecked = new bool?(false))))))));
                DigitalSignConfigureFlags digitalSignConfigureFlags = (DigitalSignConfigureFlags)value;
                if (digitalSignConfigureFlags == DigitalSignConfigureFlags.Default)
                {
                    this.chkWithBorder.IsChecked = (this.chkName.IsChecked = (this.chkDate.IsChecked = (this.chkIssuer.IsChecked = (this.chkLabels.IsChecked = (this.chkLocation.IsChecked = (this.chkReason.IsChecked = (this.chkLogo.IsChecked = new bool?(true))))))));
                    return;
                }
                if (digitalSignConfigureFlags.HasFlag(DigitalSignConfigureFlags.Name))
                {
                    this.chkName.IsChecked = new bool?(true);
                }
                if (digitalSignConfigureFlags.HasFlag(DigitalSignConfigureFlags.Date))
                {
                    this.chkDate.IsChecked = new bool?(true);
                }
                if (digitalSignConfigureFlags.HasFlag(DigitalSignConfigureFlags.Issuer))
                {
                    this.chkIssuer.IsChecked = new bool?(true);
                }
                if (digitalSignConfigureFlags.HasFlag(DigitalSignConfigureFlags.Location))
                {
                    this.chkLocation.IsChecked = new bool?(true);
                }
                if (digitalSignConfigureFlags.HasFlag(DigitalSignConfigureFlags.Reason))
                {
                    this.chkReason.IsChecked = new bool?(true);
                }
                if (digitalSignConfigureFlags.HasFlag(DigitalSignConfigureFlags.Labels))
                {
                    this.chkLabels.IsChecked = new bool?(true);
                }
                if (digitalSignConfigureFlags.HasFlag(DigitalSignConfigureFlags.Logo))
                {
                    this.chkLogo.IsChecked = new bool?(true);
                }
                if (digitalSignConfigureFlags.HasFlag(DigitalSignConfigureFlags.WithBorder))
                {
                    this.chkWithBorder.IsChecked = new bool?(true);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmCreateDigiSIgn.cs::SetConfigureGraphic()", ex, true);
            }
        }

        /// <summary>
        /// Packs the eight checkboxes into a bitmask: Name 1, Issuer 2, Date 4, Location 8, Reason
        /// 16, Labels 32, Logo 64, WithBorder 128. Each bit is toggled at most once starting from
        /// 0, so XOR acts like OR. For example, Name, Date and Logo checked give 1 + 4 + 64 = 69,
        /// and no boxes checked gives 0. Dispatcher.Invoke runs the reads on the UI thread and
        /// waits, so the captured local holds the result on return even when called from a worker
        /// thread.
        /// </summary>
        public int SetConfigureGraphic()
        {
            int configureValue = 0;
            this.Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    if (this.chkName.IsChecked == true)
                    {
                        // A plain assignment gives the same result as XOR here, because
                        // configureValue is still 0.
                        configureValue = 1;
                    }
                    if (this.chkIssuer.IsChecked == true)
                    {
                        configureValue ^= 2;
                    }
                    if (this.chkDate.IsChecked == true)
                    {
                        configureValue ^= 4;
                    }
                    if (this.chkLocation.IsChecked == true)
                    {
                        configureValue ^= 8;
                    }
                    if (this.chkReason.IsChecked == true)
                    {
                        configureValue ^= 16;
                    }
                    if (this.chkLabels.IsChecked == true)
                    {
                        configureValue ^= 32;
                    }
                    if (this.chkLogo.IsChecked == true)
                    {
                        configureValue ^= 64;
                    }
                    if (this.chkWithBorder.IsChecked == true)
                    {
                        configureValue ^= 128;
                    }
                }
                catch (Exception ex)
                {
                    cGlobalSettings.cLogger_0.method_16("frmCreateDigiSIgn.cs::SetConfigureGraphic()", ex, true);
                }
            }));
            return configureValue;
        }

        /// <summary>
        /// Closes this dialog through MainWindow.Progress_Close, passing the instance held in
        /// frmCreateDigiSIgn_0, which is the same path btnCancel_Click takes.
        /// </summary>
        private void imgCloseButton_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmCreateDigiSIgn_0, null);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmCreateDigiSIgn:: imgCloseButton_PreviewMouseLeftButtonDown: ", ex, true);
            }
        }

        /// <summary>
        /// DragMove needs the left button to be down, hence the Mouse.LeftButton check. If the
        /// window has not loaded, parentWindow is null and the resulting exception is logged.
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (Mouse.LeftButton == MouseButtonState.Pressed)
                {
                    this.parentWindow.DragMove();
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmSignAdvancedProperty::Window_MouseLeftButtonDown:", ex, true);
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmCreateDigiSIgn_0, null);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmCreateDigiSIgn:: btnCancel_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Lets the user pick one .p12 or .pfx file and opens a password window for it.
        /// </summary>
        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            bool? flag = false;
            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                CheckFileExists = true,
                CheckPathExists = true,
                ValidateNames = false
            };
            try
            {
                openFileDialog.Title = "Select a file";
                openFileDialog.Filter = "*.p12;*.pfx|*.p12;*.pfx";
                openFileDialog.Multiselect = false;
                flag = openFileDialog.ShowDialog();
                bool? flag2 = flag;
                // ShowDialog returns false or null on cancel; only an explicit true continues.
                if (flag2.GetValueOrDefault() == true && flag2 != null)
                {
                    // The path is recorded for SaveCertDataThread. Unlike cbFile_SelectionChanged,
                    // which opens the password window only when gclass2_0 is null, this handler
                    // always replaces gclass2_0 with a new frmDigitalSvgPwd set to the chosen
                    // path.
                    this.strCertPath = openFileDialog.FileName;
                    ((MainWindow)App.object_0).gclass2_0 = null;
                    ((MainWindow)App.object_0).gclass2_0 = new frmDigitalSvgPwd();
                    ((MainWindow)App.object_0).gclass2_0.SetPath(openFileDialog.FileName);
                    ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).gclass2_0, (Window)App.object_0, true);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmCreateDigiSIgn:: BtnBrowse_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Collects the form into a new cGlobalSettings.cDigitalSign_0 and closes the dialog. It
        /// then passes the thumbnail view, cGlobalSettings.point_0 and the certificate chosen by
        /// bool_2 to ucMain.method_91. The thumbnail view is fetched first, before the dialog
        /// closes.
        /// </summary>
        private void btnCreateSign_Click(object sender, RoutedEventArgs e)
        {
            try { 
                ucSingleThumbNailView ucSingleThumbNailView = cGlobalSettings.smethod_126();
                cGlobalSettings.cDigitalSign_0 = new cDigitalSign();
                // A blank location or reason is replaced with the IDS_NOTAVAIL string, so neither
                // field reaches cDigitalSign_0 empty.
                cGlobalSettings.cDigitalSign_0.Location = (string.IsNullOrEmpty(this.txtLocation.Text) ? cResourceManager.GetString("IDS_NOTAVAIL") : this.txtLocation.Text);
                cGlobalSettings.cDigitalSign_0.Reason = (string.IsNullOrEmpty(this.txtReason.Text) ? cResourceManager.GetString("IDS_NOTAVAIL") : this.txtReason.Text);
                cGlobalSettings.cDigitalSign_0.LTvEnabled = this.chkLTV.IsChecked.Value;
                cGlobalSettings.cDigitalSign_0.BorderEnabled = this.chkWithBorder.IsChecked.Value;
                cGlobalSettings.cDigitalSign_0.bShowName = this.chkName.IsChecked.Value;
                cGlobalSettings.cDigitalSign_0.bShowSignedDate = this.chkDate.IsChecked.Value;
                cGlobalSettings.cDigitalSign_0.bShowReason = this.chkReason.IsChecked.Value;
                cGlobalSettings.cDigitalSign_0.bShowLocation = this.chkLocation.IsChecked.Value;
                cGlobalSettings.cDigitalSign_0.bShowIssuer = this.chkIssuer.IsChecked.Value;
                cGlobalSettings.cDigitalSign_0.bShowLogo = this.chkLogo.IsChecked.Value;
                cGlobalSettings.cDigitalSign_0.bShowLabels = this.chkLabels.IsChecked.Value;
                // Radios map to certification flags. If neither form fill nor comments is checked,
                // ForbidChanges is used; this is the reverse of the mapping Window_Loaded applies
                // when locking the permissions.
                if (this.rdoFormFill.IsChecked == true)
                {
                    cGlobalSettings.cDigitalSign_0.PermissionFlags = PdfCertificationFlags.AllowFormFill;
                }
                else if (this.rdoComments.IsChecked == true)
                {
                    cGlobalSettings.cDigitalSign_0.PermissionFlags = PdfCertificationFlags.AllowComments;
                }
                else
                {
                    cGlobalSettings.cDigitalSign_0.PermissionFlags = PdfCertificationFlags.ForbidChanges;
                }
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmCreateDigiSIgn_0, null);
                // With bool_2 false, the store certificate x509Certificate2_1 is used and true is
                // passed as the last argument. File certificates (x509Certificate2_0) pass false,
                // and afterwards their appearance settings are saved on a separate named thread,
                // so the JSON write runs off the UI thread.
                if (!cGlobalSettings.bool_2)
                {
                    ((UserControls.ucMain)((MainWindow)App.object_0).oMain).method_91(ucSingleThumbNailView, cGlobalSettings.point_0, cGlobalSettings.x509Certificate2_1, true);
                }
                else
                {
                    ((UserControls.ucMain)((MainWindow)App.object_0).oMain).method_91(ucSingleThumbNailView, cGlobalSettings.point_0, cGlobalSettings.x509Certificate2_0, false);
                    Thread thread = new Thread(new ThreadStart(this.SaveCertDataThread))
                    {
                        Name = "Json data"
                    };
                    thread.Start();
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmCreateDigiSIgn:: BtnCreateSign_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Records the appearance bitmask for certPath in lstPfxData and writes the whole list,
        /// placeholder included, to the JSON file as indented text. Paths are matched trimmed and
        /// lower-cased, so "C:\A.pfx " and "c:\a.pfx" update the same entry. An unmatched path is
        /// appended with cGlobalSettings.string_0 as its name. Any failure in reading or writing
        /// ends in cLogger_0.method_16, and nothing is thrown out of the thread.
        /// </summary>
        private void SaveCertData(string certPath)
        {
            try
            {
                List<CertClass> list = null;
                string text = cGlobalSettings.string_7 + "\\" + cGlobalSettings.string_8;
                if (File.Exists(text))
                {
                    using (StreamReader streamReader = new StreamReader(text))
                    {
                        string value = streamReader.ReadToEnd();
                        list = JsonConvert.DeserializeObject<List<CertClass>>(value);
                    }
                }
                // This runs on the worker thread; SetConfigureGraphic marshals the checkbox reads
                // to the UI thread and waits for them.
                int configureValue = this.SetConfigureGraphic();
                CertClass certClass = Enumerable.FirstOrDefault<CertClass>(Enumerable.Where<CertClass>(((MainWindow)App.object_0).frmCreateDigiSIgn_0.lstPfxData, (CertClass x) => x.Path.Trim().ToLower() == certPath.Trim().ToLower()));
                if (certClass != null)
                {
                    certClass.CGValue = configureValue;
                }
                else
                {
                    ((MainWindow)App.object_0).frmCreateDigiSIgn_0.lstPfxData.Add(new CertClass
                    {
                        Path = certPath,
                        CertName = cGlobalSettings.string_0,
                        CGValue = configureValue
                    });
                    ((MainWindow)App.object_0).frmCreateDigiSIgn_0.lstPfxData = Enumerable.ToList<CertClass>(((MainWindow)App.object_0).frmCreateDigiSIgn_0.lstPfxData);
                }
                // In either case the file is overwritten with the current lstPfxData. Entries left
                // out at load because their files were missing are therefore dropped from the file
                // as well.
                if (list != null && list.Count > 0)
                {
                    string value2 = JsonConvert.SerializeObject(((MainWindow)App.object_0).frmCreateDigiSIgn_0.lstPfxData, Formatting.Indented);
                    try
                    {
                        File.WriteAllText(text, value2);
                    }
                    catch (Exception ex)
                    {
                        cGlobalSettings.cLogger_0.method_16("Unable to Add data in json: ", ex, true);
                    }
                }
                else
                {
                    string value3 = JsonConvert.SerializeObject(((MainWindow)App.object_0).frmCreateDigiSIgn_0.lstPfxData, Formatting.Indented);
                    try
                    {
                        File.WriteAllText(text, value3);
                    }
                    catch (Exception ex2)
                    {
                        cGlobalSettings.cLogger_0.method_16("Unable to Add data in json: ", ex2, true);
                    }
                }
                list = null;
            }
            catch (Exception ex3)
            {
                cGlobalSettings.cLogger_0.method_16("Unable to Add data in json: ", ex3, true);
            }
        }

        /// <summary>
        /// Uses the same trimmed, case-insensitive comparison as SaveCertData. It stops at the
        /// first match and returns false for an empty list.
        /// </summary>
        private bool IsPathInList(List<CertClass> lstCertData, string certPath)
        {
            bool result = false;
            foreach (CertClass certClass in lstCertData)
            {
                if (certClass.Path.Trim().ToLower() == certPath.Trim().ToLower())
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Opens the standard Windows certificate dialog for the certificate of the active source:
        /// the file certificate while bool_2 is true, the store certificate otherwise.
        /// </summary>
        private void btnShowCert_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (cGlobalSettings.bool_2)
                {
                    X509Certificate2UI.DisplayCertificate(cGlobalSettings.x509Certificate2_0);
                }
                else
                {
                    X509Certificate2UI.DisplayCertificate(cGlobalSettings.x509Certificate2_1);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmCreateDigiSIgn:: BtnShowCert_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Reacts to a pick in the saved-file list by opening the password window or, for the
        /// placeholder, resetting the details.
        /// </summary>
        private void cbFile_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // SelectionChanged also fires when items are only removed, for example when
                // btnClear_Click detaches the source. With nothing added there is no new selection
                // to act on.
                if (e.AddedItems == null || e.AddedItems.Count == 0)
                {
                    return;
                }
                CertClass certClass = (CertClass)e.AddedItems[0];
                // A non-empty Path is a saved file, and the password window opens only when
                // gclass2_0 is null, so an existing one is not replaced. The empty-path
                // placeholder instead clears the certificate details and disables signing.
                if (!string.IsNullOrEmpty(certClass.Path))
                {
                    this.strCertPath = certClass.Path;
                    if (((MainWindow)App.object_0).gclass2_0 == null)
                    {
                        ((MainWindow)App.object_0).gclass2_0 = new frmDigitalSvgPwd();
                        ((MainWindow)App.object_0).gclass2_0.SetPath(certClass.Path);
                        ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).gclass2_0, (Window)App.object_0, true);
                    }
                }
                else
                {
                    this.txtOrg.Text = string.Empty;
                    ((TextBox)this.txtOrg).ToolTip = string.Empty;
                    this.txtValidFrom.Text = string.Empty;
                    this.txtValidTo.Text = string.Empty;
                    this.btnCreateSign.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmCreateDigiSIgn:: CbFile_SelectionChanged: ", ex, true);
            }
        }

        /// <summary>
        /// Downloads the IP information service's JSON response, reads its Country code and returns
        /// the English country name from RegionInfo; for example, a Country of "DE" gives
        /// "Germany". A network error, or a missing or unknown code (RegionInfo throws for both),
        /// leaves the result as the initial empty string.
        /// </summary>
        public string GetCountryByIP()
        {
            string result = string.Empty;
            try
            {
                IpInfo ipInfo = new IpInfo();
                string value = new WebClient().DownloadString("http://ipinfo.io");
                ipInfo = new JavaScriptSerializer().Deserialize<IpInfo>(value);
                RegionInfo regionInfo = new RegionInfo(ipInfo.Country);
                result = regionInfo.EnglishName;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmCreateDigiSIgn:: GetCountryByIP: ", ex, true);
            }
            return result;
        }

        /// <summary>
        /// Shows the issuer and validity of the chosen store certificate, formatted with
        /// cGlobalSettings.string_32 under the invariant culture. It also makes that certificate
        /// the one btnShowCert_Click and btnCreateSign_Click use while bool_2 is false.
        /// </summary>
        private void cbUSB_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (e.AddedItems != null && e.AddedItems.Count > 0)
                {
                    CertClass certClass = (CertClass)e.AddedItems[0];
                    X509Certificate2 value = certClass.Value;
                    PdfCertificate pdfCertificate = new PdfCertificate(value);
                    this.txtOrg.Text = pdfCertificate.IssuerName;
                    ((TextBox)this.txtOrg).ToolTip = this.txtOrg.Text;
                    this.txtValidFrom.Text = pdfCertificate.ValidFrom.ToString(cGlobalSettings.string_32, CultureInfo.InvariantCulture);
                    this.txtValidTo.Text = pdfCertificate.ValidTo.ToString(cGlobalSettings.string_32, CultureInfo.InvariantCulture);
                    cGlobalSettings.x509Certificate2_1 = value;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmCreateDigiSIgn:: CbFile_SelectionChanged: ", ex, true);
            }
        }

        /// <summary>
        /// Switches to the file-certificate panel, marks the file source active and clears the
        /// details shown for any store certificate.
        /// </summary>
        private void rdoPfx_Click(object sender, RoutedEventArgs e)
        {
            this.stkpfx.Visibility = Visibility.Visible;
            this.stkUsbToken.Visibility = Visibility.Collapsed;
            cGlobalSettings.bool_2 = true;
            this.txtOrg.Text = string.Empty;
            ((TextBox)this.txtOrg).ToolTip = string.Empty;
            this.txtValidFrom.Text = string.Empty;
            this.txtValidTo.Text = string.Empty;
            // The buttons are enabled only when a real file entry, not the placeholder, is
            // selected; otherwise they keep whatever state they had.
            if (this.cbFile.Items != null && this.cbFile.SelectedItem is CertClass && !string.IsNullOrEmpty(((CertClass)this.cbFile.SelectedItem).Path))
            {
                this.btnCreateSign.IsEnabled = true;
                this.btnShowCert.IsEnabled = true;
            }
        }

        /// <summary>
        /// Switches to the store panel and marks the store source active.
        /// </summary>
        private void rdoUsb_Click(object sender, RoutedEventArgs e)
        {
            this.stkpfx.Visibility = Visibility.Collapsed;
            this.stkUsbToken.Visibility = Visibility.Visible;
            cGlobalSettings.bool_2 = false;
            // The store is re-read on every click, so certificates added since the last click
            // appear.
            this.GetStoreCert();
            // The buttons are enabled only when at least one unexpired certificate was found.
            if (this.cbUSB.Items != null && this.cbUSB.Items.Count > 0)
            {
                this.btnCreateSign.IsEnabled = true;
                this.btnShowCert.IsEnabled = true;
            }
        }

        /// <summary>
        /// A new frmPermissionInfo is created on every click and shown through Show_Progress.
        /// </summary>
        private void imgPermissionInfo_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                ((MainWindow)App.object_0).frmPermissionInfo_0 = new frmPermissionInfo();
                ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmPermissionInfo_0, (Window)App.object_0, true);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmCreateDigiSIgn:: Image_MouseLeftButtonDown: ", ex, true);
            }
        }

        /// <summary>
        /// Forgets all remembered certificate files, both in the combo box and on disk.
        /// </summary>
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string text = cGlobalSettings.string_7 + "\\" + cGlobalSettings.string_8;
                // The placeholder is cleared too, so cbFile has no entries until the window loads
                // again. Detaching ItemsSource and calling Refresh makes the combo box drop the
                // old items.
                if (this.lstPfxData != null && this.lstPfxData.Count > 0)
                {
                    this.lstPfxData.Clear();
                    this.cbFile.ItemsSource = null;
                    this.cbFile.Items.Refresh();
                    this.txtValidFrom.Text = (this.txtValidTo.Text = string.Empty);
                    this.txtOrg.Text = string.Empty;
                    this.btnCreateSign.IsEnabled = false;
                    this.btnShowCert.IsEnabled = false;
                }
                // The JSON file is deleted even when the list was already empty.
                if (File.Exists(text))
                {
                    File.Delete(text);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmCreateDigiSIgn:: BtnClear_Click: ", ex, true);
            }
        }

        private void imgUsbToken_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                ((MainWindow)App.object_0).frmCertInfo_0 = new frmCertInfo();
                ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmCertInfo_0, (Window)App.object_0, true);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmCreateDigiSIgn:: ImgCertFile_PreviewMouseLeftButtonDown: ", ex, true);
            }
        }

        /// <summary>
        /// Lists the current user's personal certificates in cbUSB and shows the first one. lstCert
        /// and cbUSB are replaced only when the store holds at least one certificate.
        /// </summary>
        private void GetStoreCert()
        {
            X509Store x509Store = null;
            try
            {
                x509Store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                // MaxAllowed opens the store with the highest access permitted, and
                // OpenExistingOnly makes Open fail rather than create the store if it is absent.
                x509Store.Open(OpenFlags.MaxAllowed | OpenFlags.OpenExistingOnly);
                X509Certificate2Collection certificates = x509Store.Certificates;
                if (certificates != null && certificates.Count > 0)
                {
                    this.lstCert = new List<CertClass>();
                    X509Certificate2Enumerator enumerator = certificates.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        X509Certificate2 x509Certificate = enumerator.Current;
                        PdfCertificate pdfCertificate = new PdfCertificate(x509Certificate);
                        // DateTime.Compare(Now, ValidTo) <= 0 keeps certificates whose ValidTo is
                        // now or later. Expired ones are left out; ValidFrom is not checked.
                        if (DateTime.Compare(DateTime.Now, pdfCertificate.ValidTo) <= 0)
                        {
                            this.lstCert.Add(new CertClass
                            {
                                CertName = pdfCertificate.SubjectName,
                                Value = x509Certificate
                            });
                        }
                        pdfCertificate = null;
                    }
                    // OrderBy uses the default culture-aware string comparer on the subject names.
                    this.lstCert = Enumerable.ToList<CertClass>(Enumerable.OrderBy<CertClass, string>(this.lstCert, (CertClass x) => x.CertName));
                    this.cbUSB.ItemsSource = this.lstCert;
                    // The first certificate is selected, and its issuer and validity dates are
                    // filled in here directly, in the same format cbUSB_SelectionChanged uses.
                    if (this.cbUSB.Items != null && this.cbUSB.Items.Count > 0)
                    {
                        this.cbUSB.SelectedIndex = 0;
                        PdfCertificate pdfCertificate2 = new PdfCertificate(this.lstCert[0].Value);
                        this.txtOrg.Text = pdfCertificate2.IssuerName;
                        this.txtValidFrom.Text = pdfCertificate2.ValidFrom.ToString(cGlobalSettings.string_32, CultureInfo.InvariantCulture);
                        this.txtValidTo.Text = pdfCertificate2.ValidTo.ToString(cGlobalSettings.string_32, CultureInfo.InvariantCulture);
                        pdfCertificate2 = null;
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmCreateDigiSIgn:: GetStoreCert: ", ex, true);
            }
            finally
            {
                // The store is closed in finally, so it is released whether or not reading it
                // failed.
                if (x509Store != null)
                {
                    x509Store.Close();
                }
            }
        }

        /// <summary>
        /// chkName, chkLocation, chkIssuer, chkReason and chkDate each have a handler like this
        /// one. Unchecking the last of these five that is still checked re-checks it, so a click
        /// cannot leave all five cleared. For example, with only Name checked, clicking Name turns
        /// it back on; with Name and Date checked, Name can be cleared. Labels, Logo and WithBorder
        /// do not count.
        /// </summary>
        private void chkName_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool? flag = this.chkName.IsChecked;
                bool flag2 = false;
                if (flag.GetValueOrDefault() == flag2 && flag != null)
                {
                    flag = this.chkLocation.IsChecked;
                    bool flag3 = false;
                    if (flag.GetValueOrDefault() == flag3 && flag != null && (this.chkReason.IsChecked == new bool?(false) && this.chkDate.IsChecked == new bool?(false)) && this.chkIssuer.IsChecked == new bool?(false))
                    {
                        this.chkName.IsChecked = new bool?(true);
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmCreateDigiSIgn:: ChkName_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Same rule as chkName_Click: Location is re-checked when it is the last of the five text
        /// items left.
        /// </summary>
        private void chkLocation_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool? flag = this.chkLocation.IsChecked;
                bool flag2 = false;
                if (flag.GetValueOrDefault() == flag2 && flag != null)
                {
                    flag = this.chkName.IsChecked;
                    bool flag3 = false;
                    if (flag.GetValueOrDefault() == flag3 && flag != null && (this.chkReason.IsChecked == new bool?(false) && this.chkDate.IsChecked == new bool?(false)) && this.chkIssuer.IsChecked == new bool?(false))
                    {
                        this.chkLocation.IsChecked = new bool?(true);
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmCreateDigiSIgn:: ChkLocation_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Same rule as chkName_Click: Issuer is re-checked when it is the last of the five text
        /// items left.
        /// </summary>
        private void chkIssuer_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool? flag = this.chkIssuer.IsChecked;
                bool flag2 = false;
                if (flag.GetValueOrDefault() == flag2 && flag != null)
                {
                    flag = this.chkName.IsChecked;
                    bool flag3 = false;
                    if (flag.GetValueOrDefault() == flag3 && flag != null && (this.chkReason.IsChecked == new bool?(false) && this.chkDate.IsChecked == new bool?(false)) && this.chkLocation.IsChecked == new bool?(false))
                    {
                        this.chkIssuer.IsChecked = new bool?(true);
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmCreateDigiSIgn:: ChkIssuer_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Same rule as chkName_Click: Reason is re-checked when it is the last of the five text
        /// items left.
        /// </summary>
        private void chkReason_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool? flag = this.chkReason.IsChecked;
                bool flag2 = false;
                if (flag.GetValueOrDefault() == flag2 && flag != null)
                {
                    flag = this.chkName.IsChecked;
                    bool flag3 = false;
                    if (flag.GetValueOrDefault() == flag3 && flag != null && (this.chkIssuer.IsChecked == new bool?(false) && this.chkDate.IsChecked == new bool?(false)) && this.chkLocation.IsChecked == new bool?(false))
                    {
                        this.chkReason.IsChecked = new bool?(true);
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmCreateDigiSIgn:: ChkReason_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Same rule as chkName_Click: Date is re-checked when it is the last of the five text
        /// items left.
        /// </summary>
        private void chkDate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool? flag = this.chkDate.IsChecked;
                bool flag2 = false;
                if (flag.GetValueOrDefault() == flag2 && flag != null)
                {
                    flag = this.chkName.IsChecked;
                    bool flag3 = false;
                    if (flag.GetValueOrDefault() == flag3 && flag != null && (this.chkIssuer.IsChecked == new bool?(false) && this.chkReason.IsChecked == new bool?(false)) && this.chkLocation.IsChecked == new bool?(false))
                    {
                        this.chkDate.IsChecked = new bool?(true);
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmCreateDigiSIgn:: ChkDate_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Parameterless entry point for the ThreadStart started by btnCreateSign_Click. It reads
        /// strCertPath when the thread runs.
        /// </summary>
        private void SaveCertDataThread()
        {
            this.SaveCertData(this.strCertPath);
        }

        /// <summary>
        /// One certificate choice. Store entries set Value and CertName. File entries set Path,
        /// CertName and CGValue, the bitmask from SetConfigureGraphic, and are the ones saved to
        /// and read from the JSON list.
        /// </summary>
        public class CertClass
        {
            public X509Certificate2 Value { get; set; }

            public string CertName { get; set; }

            public string Path { get; set; }

            public int CGValue { get; set; }
        }

        /// <summary>
        /// Target for deserializing the IP service response; only Country is read, by
        /// GetCountryByIP.
        /// </summary>
        public class IpInfo
        {
            public string Country { get; set; }

            public string City { get; set; }
        }
    }
}
