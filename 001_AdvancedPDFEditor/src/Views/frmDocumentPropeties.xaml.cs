/*
 * Shows a read-only properties window for the PDF behind the view returned by
 * cGlobalSettings.smethod_126. On load it fills the localized labels, opens that file with
 * Syncfusion's PdfLoadedDocument, and copies the file name, size, metadata, PDF version,
 * permissions, encryption method and used fonts into the controls. Window_Loaded drives the order:
 * LoadStrings, then the description fields, then GetSecurityDetails and the font list. The last
 * two read the shared loadedDocument field, so it must be opened before they run. Each step logs
 * its exceptions through cLogger_0.method_16 instead of rethrowing, and the OK button and close
 * image both hand the window to MainWindow.Progress_Close.
 */
using Syncfusion.Pdf.Parsing;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Security;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using TelveVio;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Interaction logic for frmDocumentPropeties.xaml
    /// </summary>
    public partial class frmDocumentPropeties : Window
    {
        #region Variables

        /// <summary>
        /// Assigned in Window_Loaded and used by Window_MouseLeftButtonDown for dragging, so it is
        /// null until the load handler has run.
        /// </summary>
        internal Window parentWindow = null;
        /// <summary>
        /// Backing field for Type; LoadStrings fills it with the localized font-type caption.
        /// </summary>
        string fontTypeLabel;
        /// <summary>
        /// Opened in Window_Loaded and read afterwards by GetSecurityDetails and the font section;
        /// it stays null when smethod_126 returns no view.
        /// </summary>
        PdfLoadedDocument loadedDocument = null;
        #endregion

        #region Public Methods

        /// <summary>
        /// Constructor
        /// </summary>
        public frmDocumentPropeties()
        {
            InitializeComponent();
        }

        #region Multilanguage

        /// <summary>
        /// Font-type caption that the window can bind to; setting it raises PropertyChanged so a
        /// bound element refreshes.
        /// </summary>
        public string Type
        {

            get
            {
                return fontTypeLabel;
            }
            set
            {
                fontTypeLabel = value;
                // The name passed must match the property name exactly, or a binding listening for
                // Type will not update.
                OnPropertyChanged("Type");
            }
        }

        #endregion

        #region Property Changed

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propName)
        {
            // The event is null when nothing has subscribed, so raising it without this check
            // would throw.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propName));
        }

        #endregion

        #endregion

        #region Multilanguage
        /// <summary>
        /// Load strings from resource file
        /// </summary>
        private void LoadStrings()
        {
            // If any lookup throws, the labels after it keep their XAML text and the error is only
            // logged.
            try
            {                
                txtHeader.Text = cResourceManager.GetString("IDS_DP_HEADER");
                tbDes.Header = cResourceManager.GetString("IDS_DESCRIPTION_HEADER");
                tbSec.Header = cResourceManager.GetString("IDS_TAB_SECURITY_HEADER");                
                tbFont.Header = cResourceManager.GetString("IDS_DP_FONT_HEADER");
                btnOK.Content = cResourceManager.GetString("IDS_OK");

                // Every description and security caption gets a ":" suffix appended after the
                // localized text, so resource strings should not carry their own colon.
                lblFileName.Text = cResourceManager.GetString("IDS_DG_FILENAME") + ":";
                lblFileSize.Text = cResourceManager.GetString("IDS_DP_DESCRIPTION_SIZE") + ":";
                lblAuthor.Text = cResourceManager.GetString("IDS_DP_DESCRIPTION_AUT") + ":";
                lblTitle.Text = cResourceManager.GetString("IDS_DP_DESCRIPTION_TITLE") + ":";
                lblSubject.Text = cResourceManager.GetString("IDS_DP_DESCRIPTION_SUB") + ":";
                lblxPageCount.Text = cResourceManager.GetString("IDS_DG_PGCOUNT") + ":";
                lblLastModified.Text = cResourceManager.GetString("IDS_DP_DESCRIPTION_LASTMOD") + ":";
                lblApp.Text = cResourceManager.GetString("IDS_DP_DESCRIPTION_App") + ":";
                lblVersion.Text = cResourceManager.GetString("IDS_DP_DES_PDFVERSION") + ":";
                lblKeywords.Text = cResourceManager.GetString("IDS_DP_DES_KEYWORDS") + ":";
                lblProducer.Text = cResourceManager.GetString( "")+ ":";
               
                lblAdd.Text = cResourceManager.GetString("IDS_DP_SECURITY_METHOD") + ":";
                lblprinting.Text = cResourceManager.GetString("IDS_DP_SECURITY_PRINT") + ":";
                lblCopy.Text = cResourceManager.GetString("IDS_DP_SECURITY_COPY") + ":";
                lblAccess.Text =  cResourceManager.GetString("IDS_DP_SECURITY_ACCESS") + ":";
                lblDoc.Text = cResourceManager.GetString("IDS_DP_SECURITY_ASSEMBLY") + ":";
                lblChange.Text = cResourceManager.GetString("IDS_DP_SECURITY_EDITING") + ":";
                lblComment.Text =cResourceManager.GetString("IDS_DP_SECURITY_COMMENT") + ":";
                lblSign.Text = cResourceManager.GetString("IDS_DP_SECURITY_SIGN") + ":";
                lblFill.Text =  cResourceManager.GetString("IDS_DP_SECURITY_FILL") + ":";
                // Unlike the label captions, Type ends in ": " with a trailing space, because it
                // is presumably followed directly by the font type text in the view.
                Type = cResourceManager.GetString("IDS_FONT_TYPE") + ": ";
            }
            catch (System.Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmDocumentPropeties.cs::LoadStrings()", ex, true);
            }
        }
        #endregion

        #region Events
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Captions are loaded before the document is read, so they show even if opening
                // the PDF fails below.
                LoadStrings();
                this.parentWindow = Window.GetWindow(this);
                int index;
                float KBFileSize;
                // May return null; in that case none of the description fields are filled and
                // loadedDocument is left unset.
                ucSingleThumbNailView singleNailView = cGlobalSettings.smethod_126();                
                if (singleNailView != null)
                {
                    KBFileSize = 0;
                    FileInfo fileInfo = null;
                    // When bool_0 is false the one-argument constructor opens the file by path;
                    // otherwise the two-argument overload also passes string_1, which Syncfusion
                    // takes as the password.
                    if (!singleNailView.bool_0)
                        loadedDocument = new PdfLoadedDocument(singleNailView.method_2());
                    else
                        loadedDocument = new PdfLoadedDocument(singleNailView.method_2(), singleNailView.string_1);
                    fileInfo = new FileInfo(singleNailView.method_2());
                    // Size in kilobytes as a float, e.g. a 2,560,000-byte file gives 2560000 /
                    // 1024 = 2500, later formatted as "2,500.00" by N2 in a culture with comma
                    // grouping.
                    KBFileSize = (float)(fileInfo.Length / 1024.0f);
                    // Turns off incremental updates on the loaded document, so any save of it
                    // would rewrite the whole file rather than append changes.
                    loadedDocument.FileStructure.IncrementalUpdate = false;
                    txtFname.Text = Path.GetFileName(singleNailView.method_2());                    
                    // Tooltips repeat the field text so values cut off by the control width can
                    // still be read in full.
                    txtFname.ToolTip = txtFname.Text;
                    txtCount.Text = Convert.ToString(loadedDocument.Pages.Count);
                    txtSubject.Text = loadedDocument.DocumentInformation.Subject;
                    txtSubject.ToolTip = txtSubject.Text;
                    txtAuthor.Text = loadedDocument.DocumentInformation.Author;
                    txtAuthor.ToolTip = txtAuthor.Text;
                    txtKeywords.Text = loadedDocument.DocumentInformation.Keywords;
                    txtKeywords.ToolTip = txtKeywords.Text;
                    // Converted through GetVersion, so versions outside 1.3 to 2.0 show as an
                    // empty string.
                    txtVersion.Text = GetVersion(loadedDocument.FileStructure.Version);
                    txtPDfProducer.Text = loadedDocument.DocumentInformation.Producer;
                    txtTitle.Text = Convert.ToString(loadedDocument.DocumentInformation.Title);
                    txtTitle.ToolTip = txtTitle.Text;
                    // Day-first date with 24-hour time; the "/" in the custom format is replaced
                    // by the current culture's date separator.
                    txtModified.Text = loadedDocument.DocumentInformation.ModificationDate.ToString("dd/MM/yyyy HH:mm");
                    // The N2 text (two decimals, culture grouping) is passed to
                    // MainWindow.method_29, and its return value is what the size field shows.
                    txtSize.Text = ((MainWindow)App.object_0).method_29(KBFileSize.ToString("N2"));
                    txtApp.Text = loadedDocument.DocumentInformation.Creator;
                    txtApp.ToolTip = loadedDocument.DocumentInformation.Creator;
                }
                // Drops the local reference only; the opened document stays in loadedDocument for
                // the steps below.
                singleNailView = null;
                // Runs after the description fields because it reads the same loadedDocument.
                GetSecurityDetails();

                #region Font 
                try
                {
                    // The font tab is shown only when at least one used font is reported, and
                    // collapsed otherwise.
                    if (loadedDocument.UsedFonts != null && loadedDocument.UsedFonts.Count() > 0)
                    {
                        tbFont.Visibility = Visibility.Visible;
                        List<fontDetails> k = new List<fontDetails>();
                        index = 1;
                        foreach (var fonts in loadedDocument.UsedFonts)
                        {
                            var f = new fontDetails();
                            // Produces serial text such as "1.", "2.", "3." in enumeration order,
                            // since index starts at 1 and rises once per font.
                            f.s_no = Convert.ToString(index + ".");
                            f.fName = fonts.Name;
                            // Convert.ToString on the font type gives its enum member name.
                            f.fType = Convert.ToString(fonts.Type);
                            k.Add(f);
                            index = index + 1;
                        }
                        // Binding the whole list at once replaces any previous rows in the list
                        // view.
                        lstView.ItemsSource = k;
                        lstView.UpdateLayout();
                    }
                    else
                        tbFont.Visibility = Visibility.Collapsed;
                }
                catch (System.Exception ex)
                {
                    cGlobalSettings.cLogger_0.method_16("Unable to get font details:", ex, true);
                    // Any failure while reading fonts hides the tab instead of showing a partial
                    // list.
                    tbFont.Visibility = Visibility.Collapsed;
                }
                #endregion
            }
            catch (System.Exception ex)
            {
                // Catches failures from opening the file or filling the description fields; the
                // steps after the failing line are skipped.
                cGlobalSettings.cLogger_0.method_16("frmDocumentPropeties:: Window_Loaded: ", ex, true);
            }
        }

        private void imgCloseButton_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Closes the window through the same MainWindow.Progress_Close call the OK button
            // makes, passing MainWindow's frmDocumentPropeties_0 and App.object_0 as a Window.
            try
            {
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmDocumentPropeties_0, (Window)App.object_0);
            }
            catch (System.Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmDocumentPropeties:: imgCloseButton_PreviewMouseLeftButtonDown: ", ex, true);
            }
        }

        private void Window_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            #region Exception Handling
            try
            {
                // DragMove throws if the left button is not down when it is called, so the button
                // state is checked first.
                if (Mouse.LeftButton == MouseButtonState.Pressed)
                    this.parentWindow.DragMove();
            }
            #endregion

            #region Exception Handling
            catch (System.Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmDocumentPropeties::Window_MouseLeftButtonDown:", ex, true);
            }
            #endregion
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Get Security Details
        /// </summary>
        void GetSecurityDetails()
        {
            #region  Exception Handling
            try
            {
                // Start from "not secured" and "allowed" for every permission; these stay when the
                // document reports no security or zero permissions.
                txtnSecurity.Text = cResourceManager.GetString("IDS_DP_SECURITY_NOT");
                txtPrint.Text = cResourceManager.GetString("IDS_DP_SECURITY_ALLOW");
                txtCopy.Text = cResourceManager.GetString("IDS_DP_SECURITY_ALLOW");
                txtAccess.Text = cResourceManager.GetString("IDS_DP_SECURITY_ALLOW");
                txtDoc.Text = cResourceManager.GetString("IDS_DP_SECURITY_ALLOW");
                txtComment.Text = cResourceManager.GetString("IDS_DP_SECURITY_ALLOW");
                txtSign.Text = cResourceManager.GetString("IDS_DP_SECURITY_ALLOW");
                txtFill.Text = cResourceManager.GetString("IDS_DP_SECURITY_ALLOW");
                txtChange.Text = cResourceManager.GetString("IDS_DP_SECURITY_ALLOW");
                // Only a non-null Security with a nonzero permission set is examined; each
                // permission flag below that is missing switches its field to not allowed.
                if (loadedDocument.Security != null && loadedDocument.Security.Permissions != 0)
                {
                    PdfEncryptionAlgorithm encryptionAlgorithm = loadedDocument.Security.Algorithm;
                    PdfEncryptionKeySize keySize = loadedDocument.Security.KeySize;
                    PdfEncryptionOptions encryptOptions = loadedDocument.Security.EncryptionOptions;
                    if (!loadedDocument.Security.Permissions.HasFlag(PdfPermissionsFlags.CopyContent))
                        txtCopy.Text = cResourceManager.GetString("IDS_DP_SECURITY_NO_ALLOW");
                    if (!loadedDocument.Security.Permissions.HasFlag(PdfPermissionsFlags.AccessibilityCopyContent))
                        txtAccess.Text = cResourceManager.GetString("IDS_DP_SECURITY_NO_ALLOW");
                    if (!loadedDocument.Security.Permissions.HasFlag(PdfPermissionsFlags.AssembleDocument))
                        txtDoc.Text = cResourceManager.GetString("IDS_DP_SECURITY_NO_ALLOW");
                    if (!loadedDocument.Security.Permissions.HasFlag(PdfPermissionsFlags.EditAnnotations))
                        txtComment.Text = cResourceManager.GetString("IDS_DP_SECURITY_NO_ALLOW");
                    // FillFields governs both the signing and the form-filling fields, so clearing
                    // that one flag marks both as not allowed.
                    if (!loadedDocument.Security.Permissions.HasFlag(PdfPermissionsFlags.FillFields))
                    {
                        txtSign.Text = cResourceManager.GetString("IDS_DP_SECURITY_NO_ALLOW");
                        txtFill.Text = cResourceManager.GetString("IDS_DP_SECURITY_NO_ALLOW");
                    }
                    if (!loadedDocument.Security.Permissions.HasFlag(PdfPermissionsFlags.EditContent))
                        txtChange.Text = cResourceManager.GetString("IDS_DP_SECURITY_NO_ALLOW");
                    if (!loadedDocument.Security.Permissions.HasFlag(PdfPermissionsFlags.Print))
                        txtPrint.Text = cResourceManager.GetString("IDS_DP_SECURITY_NO_ALLOW");
                    // Mapping traced: RC4 with Key128Bit gives the RC4 128 text, RC4 with any
                    // other key size gives RC4 40, AES with Key128Bit gives AES 128, and every
                    // remaining combination falls to the AES 256 text.
                    if (encryptionAlgorithm == PdfEncryptionAlgorithm.RC4 && keySize == PdfEncryptionKeySize.Key128Bit)
                        txtnSecurity.Text = "RC4 128 bit Encyption";
                    else if (encryptionAlgorithm == PdfEncryptionAlgorithm.RC4)
                        txtnSecurity.Text = "RC4 40 bit Encyption";
                    else if (!(encryptionAlgorithm == PdfEncryptionAlgorithm.AES && keySize == PdfEncryptionKeySize.Key128Bit))
                        txtnSecurity.Text = "AES 256 bit Encyption";
                    else
                        txtnSecurity.Text = "AES 128 bit Encyption";
                }
            }
            #endregion
            #region  Exception Handling
            catch (System.Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmDocumentPropeties::GetSecurityDetails:", ex, true);
            }
            #endregion
        }

        /// <summary>
        /// PDF Version
        /// </summary>
        private string GetVersion(PdfVersion pdfVersion)
        {
            // Returned unchanged for any version the switch does not list.
            string objVersion = "";
            #region  Exception Handling
            try
            {
                // Each listed PdfVersion maps to a "Version x.y" display string, e.g. Version1_7
                // becomes "Version 1.7".
                switch (pdfVersion)
                {
                    case  PdfVersion.Version1_3:
                        objVersion = "Version 1.3";
                        break;
                    case  PdfVersion.Version1_4:
                        objVersion = "Version 1.4";
                        break;
                    case  PdfVersion.Version1_5:
                        objVersion = "Version 1.5";
                        break;
                    case  PdfVersion.Version1_6:
                        objVersion = "Version 1.6";
                        break;
                    case  PdfVersion.Version1_7:
                        objVersion = "Version 1.7";
                        break;
                    case  PdfVersion.Version2_0:
                        objVersion = "Version 2.0";
                        break;
                }
            }
            #endregion

            #region  Exception Handling
            catch (System.Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmDocumentPropeties.cs::GetVersion()", ex, true);
            }
            #endregion
            return objVersion;
        }

        /// <summary>
        /// Ok button click
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmDocumentPropeties_0, (Window)App.object_0);
        }

        #endregion

        #region Font Details Class
        /// <summary>
        /// Row type for the font list view: s_no holds the "n." serial, fName the font name and
        /// fType the font type name, all set in Window_Loaded.
        /// </summary>
        public class fontDetails
        {
            private string serialNumber;
            public string s_no
            {
                get
                {
                    return this.serialNumber;
                }
                set
                {
                    this.serialNumber = value;
                }
            }
            private string fontName;
            public string fName
            {
                get
                {
                    return this.fontName;
                }
                set
                {
                    this.fontName = value;
                }
            }
            private string fontType;
            public string fType
            {
                get
                {
                    return this.fontType;
                }
                set
                {
                    this.fontType = value;
                }
            }
        }
        #endregion
    }
}
