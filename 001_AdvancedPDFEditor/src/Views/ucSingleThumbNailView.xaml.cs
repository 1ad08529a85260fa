/*
 * Hosts one PDF in a tab as a WPF user control. It sets up a view model, a drag-and-drop list of
 * page items, labels in the chosen language and a 300 ms timer, then loads the PDF file on a
 * worker thread when the control is first shown. Loading is done in LoadedPdfDocument: it asks for
 * a password when the file needs one, reads the file's encryption settings and permissions into
 * public fields, and falls back to CheckForCorruptedFile, which can reopen the file in repair
 * mode. Work that touches the UI from the loading path is sent to the UI thread with
 * Dispatcher.Invoke.
 */
using AdvancedPDFEditor.ViewModel;
using Compdfkit_Tools.ContentEditor;
using Compdfkit_Tools.EditOperationHelper;
using Compdfkit_Tools.Edit;
using Compdfkit_Tools.PDFControl;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Interactive;
using Syncfusion.Pdf.Parsing;
using Syncfusion.Pdf.Security;
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using TelveVio;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Interaction logic for ucSingleThumbNailView.xaml
    /// </summary>
    public partial class ucSingleThumbNailView : UserControl
    {
        #region Common

        #region Variables & properties

        internal static readonly DependencyProperty IsReadOnlyProperty;

        /// <summary>
        /// Key under which this tab's document is looked up in cGlobalSettings.dictionary_0; read
        /// with method_0 and written with method_1.
        /// </summary>
        private int _documentIndex;
        private AdvancedPDFEditor.CustomControls.ListViewDragDropManager<cPDFLoadDoc> listViewDragDropManager;
        /// <summary>
        /// Created in Init over lstpdfRearranger with a half-transparent drag adorner.
        /// </summary>
        private AdvancedPDFEditor.CustomControls.ListViewDragDropManager<cPDFLoadDoc> ListViewDragManager;
        private string _save;
        private string _cancel;
        private bool _digiSignEnabled;
        private string _clockwise;
        private string _anticlockwise;
        private string _removePage;
        private string _editBookmark;
        private string _addChildBookmark;
        private string _removeBookmark;
        private bool _isViewInitialized;

        public PDFTextEditPanel textEditPanel = null;
        public Compdfkit_Tools.Edit.GControl1 editToolControl;
        public Compdfkit_Tools.PDFControl.GControl2 pdfToolControl;

        /// <summary>
        /// Created once in Init with a 300 ms interval and its Tick handler, but not started there.
        /// </summary>
        public System.Windows.Forms.Timer timer_0 = null;
        public SingleThumbNailViewModel singleThumbNailViewModel_0 = null;
        private PdfBookmark pdfBookmark_0 = null;
        string sPdfLayout = string.Empty;
        public bool bool_0 = false;
        public bool IsSaving = false;
        public bool bSaveInProgress = false;
        public AppClasses.cDigitalSign cDigitalSign_0 = null;
        public bool bool_2 = false;
        public bool isThumbEdited = false;
        public bool bIsSignValidated = false;
        /// <summary>
        /// Open password for the current file. Empty means the file is first opened without one.
        /// LoadedPdfDocument and CheckForCorruptedFile both pass it to the PdfLoadedDocument
        /// constructors when it is set.
        /// </summary>
        public string string_1 = string.Empty;
        public string string_2 = string.Empty;
        public int iZoomMaximumValue = 100;
        public Syncfusion.Windows.PdfViewer.ZoomMode zoomMode_0 = default(Syncfusion.Windows.PdfViewer.ZoomMode);
        public int completeDocPageNumber = 0;
        public int pageRearrange = 0;
        public int thumbDocPageNumber = 0;
        public int prevDocPageNumber = 200;
        public eMainAction eMainAction_0 = eMainAction.Views;
        public eMainSubAction eMainSubAction_0 = eMainSubAction.None;
        public eLeftNavigation eLeftNavigation_0 = eLeftNavigation.None;
        public eThumbView eThumbView_0 = eThumbView.Small;
        /// <summary>
        /// bool_6 to bool_14 are set only by LoadedPdfDocument, from the permission flags of an
        /// encrypted file. That code only ever sets them to true and never clears them.
        /// </summary>
        public bool bool_6 = false;
        public bool bool_7 = false;
        public bool bool_8 = false;
        public bool bool_9 = false;
        public bool bool_10 = false;
        public bool bool_11 = false;
        public bool bool_12 = false;
        public bool bool_13 = false;
        public bool bool_14 = false;
        /// <summary>
        /// Keeps its AES_128 default until LoadedPdfDocument reads a file whose Security object is
        /// not null.
        /// </summary>
        public eSecurityLevel eSecurityLevel_0 = eSecurityLevel.AES_128;
        public eEncryptLevel eEncryptLevel_0 = eEncryptLevel.All;
        /// <summary>
        /// Path of the file this tab loads. LoadedPdfDocument fills it only while it is empty, so a
        /// path set earlier through method_3 is kept.
        /// </summary>
        private string _FiletoSave = string.Empty;
        private System.Windows.Point LastRect = default(System.Windows.Point);
        Syncfusion.Pdf.Graphics.PdfUnitConvertor unitConvertor = new Syncfusion.Pdf.Graphics.PdfUnitConvertor();
        public double zoom = 1;
        public int selectedIndex = 0;
        public int TabItemID = 0;
        private bool _IsReadOnly = false;
        private int current_page = 0;
        public int _scrollCount = 0;
        public int _ScrollValue = 1;
        private int _currentPageCount = 0;

        internal int method_0()
        { return _documentIndex; }

        internal void method_1(int value)
        { _documentIndex = value; }

        public int IsReadOnly
        {
            get { return (int)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        public string method_2()
        { return _FiletoSave; }

        public void method_3(string value)
        { _FiletoSave = value; }

        /// <summary>
        /// Each of these string properties raises PropertyChanged on every set, even when the value
        /// is unchanged. LoadString fills them once from the resource strings.
        /// </summary>
        public string Save
        {
            get { return _save; }
            set
            {
                _save = value;
                OnPropertyChanged("Save");
            }
        }

        public string Cancel
        {
            get { return _cancel; }
            set
            {
                _cancel = value;
                OnPropertyChanged("Cancel");
            }
        }

        public bool DigiSignEnabled
        {
            get { return _digiSignEnabled; }
            set
            {
                _digiSignEnabled = value;
                OnPropertyChanged("DigiSignEnabled");
            }
        }

        public string Clockwise
        {
            get { return _clockwise; }
            set
            {
                _clockwise = value;
                OnPropertyChanged("Clockwise");
            }
        }

        public string Anticlockwise
        {
            get { return _anticlockwise; }
            set
            {
                _anticlockwise = value;
                OnPropertyChanged("Anticlockwise");
            }
        }

        public string RemovePage
        {
            get { return _removePage; }
            set
            {
                _removePage = value;
                OnPropertyChanged("RemovePage");
            }
        }

        public string EditBookmark
        {
            get { return _editBookmark; }
            set
            {
                _editBookmark = value;
                OnPropertyChanged("EditBookmark");
            }
        }

        public string AddChildBookmark
        {
            get { return _addChildBookmark; }
            set
            {
                _addChildBookmark = value;
                OnPropertyChanged("AddChildBookmark");
            }
        }

        public string RemoveBookmark
        {
            get { return _removeBookmark; }
            set
            {
                _removeBookmark = value;
                OnPropertyChanged("RemoveBookmark");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            // Copied to a local first, so a subscriber removed between the null check and the call
            // cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion Variables & properties

        #region Constructor

        /// <summary>
        /// Contructor init method
        /// </summary>
        public ucSingleThumbNailView()
        {
            // InitializeComponent must run first, because Init, LoadString and ContentMultilingual
            // all use named XAML elements such as lstpdfRearranger and btnPerformOCR.
            InitializeComponent();
            Init();
            LoadString();
            // Runs after LoadString so that the per-language sizes and styles apply to buttons
            // that already hold their translated text.
            ContentMultilingual();
            // Assigned last because singleThumbNailViewModel_0 is null until Init creates it. If
            // Init throws before that point, the DataContext becomes null.
            this.DataContext = singleThumbNailViewModel_0;
        }

        private void LoadString()
        {
            // Each lookup runs in order inside one try. If one lookup throws, every assignment
            // after it is skipped and the error is only logged.
            try
            {
                lblComments.Text = cResourceManager.GetString("IDS_MAIN_COMMENTS");
                lblBookmarks.Text = cResourceManager.GetString("IDS_MAIN_BOOKMARKS");
                lblPages.Text = cResourceManager.GetString("IDS_MAIN_PAGE_THUMBNAILS");
                lblSign.Text = cResourceManager.GetString("IDS_SIGNATURES");
                lblNoComments.Text = cResourceManager.GetString("IDS_NO_Comments");
                lblNoBookmark.Text = cResourceManager.GetString("IDS_NO_Bookmarks");
                lblNoSign.Text = cResourceManager.GetString("IDS_NO_SIGNATURES");
                btnAddbookmarks.ToolTip = cResourceManager.GetString("IDS_ADD_BOOKMARk");
                btnRemovebookmarks.ToolTip = cResourceManager.GetString("IDS_REMOVE_BOOKMARk");
                btnClearBookmarks.ToolTip = cResourceManager.GetString("IDS_ClearAll");
                btnPerformOCR.Content = cResourceManager.GetString("IDS_TOOLS_PERFORMOCR");
                btnViewSign.Content = cResourceManager.GetString("IDS_VIEW_SIGN");
                btnEnableEditing.Content = cResourceManager.GetString("IDS_ENABLEDITING");
                btnDigiSignEnableEditing.Content = cResourceManager.GetString("IDS_ENABLEDITING");
                btnViewSignBottom.Content = cResourceManager.GetString("IDS_VIEW_SIGN");
                Save = cResourceManager.GetString("IDS_SAVE");
                Cancel = cResourceManager.GetString("IDS_BTN_CANCEL");
                Clockwise = cResourceManager.GetString("IDS_PAGE_ROTAECLOCK");
                Anticlockwise = cResourceManager.GetString("IDS_PAGE_ROTAEANTICLOCK");
                RemovePage = cResourceManager.GetString("IDS_PAGE_REMOVE");
                EditBookmark = cResourceManager.GetString("IDS_RENAME");
                AddChildBookmark = cResourceManager.GetString("IDS_ADDCHILD");
                RemoveBookmark = cResourceManager.GetString("IDS_PAGE_REMOVE");
                lblNoSign.Text = cResourceManager.GetString("IDS_NO_SIGNATURES");
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucSingleThumbNailView:: LoadString: ", ex, true);
            }
        }

        private void ContentMultilingual()
        {
            // The language code is compared exactly and read again for each check, and several
            // blocks can match one code. For "fi", the third block sets the OCR style, padding and
            // margin, and the fifth then sets btnViewSign to width 150 with padding 4 and
            // btnPerformOCR to width 115. "ru" gets both its own OCR block and the last block.
            // Other codes keep the XAML defaults. FindResource throws when a key is missing, and
            // nothing here catches it.
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "de")
            {
                btnPerformOCR.Width = 220;
                btnPerformOCR.Height = 25;
                btnPerformOCR.Padding = new Thickness(3, 0, 3, 0);
                btnPerformOCR.Margin = new Thickness(5, 0, 7, 0);

                btnViewSign.Padding = new Thickness(3, 0, 3, 0);

                btnDigiSignEnableEditing.Style = this.FindResource("ButtonBlueRound_ML") as Style;
            }

            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "it")
            {
                btnPerformOCR.Style = this.FindResource("btn_performOCR_style") as Style;
                btnPerformOCR.Padding = new Thickness(3, 0, 3, 0);
                btnPerformOCR.Margin = new Thickness(5, 0, 7, 0);
                btnDigiSignEnableEditing.Style = this.FindResource("ButtonBlueRound_ML") as Style;
            }

            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fi")
            {
                btnPerformOCR.Style = this.FindResource("btn_performOCR_style") as Style;
                btnPerformOCR.Padding = new Thickness(3, 0, 3, 0);
                btnPerformOCR.Margin = new Thickness(5, 0, 7, 0);
            }

            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru")
            {
                btnPerformOCR.Style = this.FindResource("btn_performOCR_style") as Style;
                btnPerformOCR.Padding = new Thickness(3, 0, 3, 0);
                btnPerformOCR.Margin = new Thickness(5, 0, 7, 0);
            }

            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fi")
            {
                btnViewSign.Width = 150;
                btnViewSign.Padding = new Thickness(4, 0, 4, 0);
                btnPerformOCR.Width = 115;
                btnDigiSignEnableEditing.Style = this.FindResource("ButtonBlueRound_ML") as Style;
            }

            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "nl")
            {
                btnViewSign.Style = this.FindResource("ButtonBlueRound_ML") as Style;
                btnDigiSignEnableEditing.Style = this.FindResource("ButtonBlueRound_ML") as Style;
            }
        }

        /// <summary>
        /// Will be invoked only once when the control is loaded
        /// </summary>
        public void zControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                bool IsPDFAvailable = false;
                // The document counts as already available when this tab's index is a key in the
                // shared dictionary. For example, with index 3 and keys {1, 3}, no load is
                // started. With keys {1, 2} and a non-empty path, loading begins.
                if (cGlobalSettings.dictionary_0 != null ? cGlobalSettings.dictionary_0.Count > 0 : false)
                {
                    foreach (var vFile in cGlobalSettings.dictionary_0)
                    {
                        if (vFile.Key == this.method_0())
                        {
                            IsPDFAvailable = true;
                            break;
                        }
                    }
                }
                if (!IsPDFAvailable && !string.IsNullOrEmpty(this.method_2()))
                    LoadPdfInBackground(this.method_2());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucSingleThumbNailView:: UserControl_Loaded: ", ex, true);
            }
            finally
            {
                // Runs on every exit, including after a logged exception.
                App.smethod_0();
            }
        }

        /// <summary>
        /// The modules which intialized in this class
        /// </summary>
        private void Init()
        {
            try
            {
                // A shared global, reset each time any instance of this control is built.
                cGlobalSettings.eInsertPage_0 = cClientEnum.eInsertPage.None;
                textEditPanel = new PDFTextEditPanel();

                editToolControl = new Compdfkit_Tools.Edit.GControl1();
                pdfToolControl = new Compdfkit_Tools.PDFControl.GControl2();
                lstpdfRearranger.Name = "PDF1";


                // The null check means a second call to Init would not add a second Tick handler.
                if (this.timer_0 == null)
                {
                    this.timer_0 = new System.Windows.Forms.Timer();
                    this.timer_0.Interval = 300;
                    this.timer_0.Tick += timer_0_Tick;
                }
                singleThumbNailViewModel_0 = new SingleThumbNailViewModel();

                ListViewDragManager = new AdvancedPDFEditor.CustomControls.ListViewDragDropManager<cPDFLoadDoc>(lstpdfRearranger);
                ListViewDragManager.ListView = lstpdfRearranger;
                ListViewDragManager.ShowDragAdorner = true;
                ListViewDragManager.DragAdornerOpacity = 0.5;

                // The as cast yields null when the resource is not a Style, which leaves the list
                // without an item container style.
                lstpdfRearranger.ItemContainerStyle = this.FindResource("ItemContStyle") as Style;
                lstpdfRearranger.DragEnter += lstpdfRearranger_DragEnter;
                lstpdfRearranger.Drop += lstpdfRearranger_Drop;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucPdfViewer.cs::Init()", ex, true);
            }
            finally
            {
                App.smethod_0();
            }
        }

        #endregion Constructor

        #region LoadPDFFileForViewing

        public void LoadPdfInBackground(string pdfPath, PdfLoadedDocument oDuplicateDoc = null)
        {
            // The thread does not set IsBackground, so it is a foreground thread and keeps the
            // process alive until UpdatePanel returns. Code on this path that touches the UI has
            // to go through the Dispatcher.
            new Thread((ThreadStart)(() =>
            {
                UpdatePanel(pdfPath, oDuplicateDoc);
            })) { Name = "Update Panel" }.Start();
        }

        #endregion  LoadPDFFileForViewing

        #region " LoadPdfDocument "

        /// <summary>
        /// Method used to load the corrupted pdf.        
        /// </summary>
        /// <param name="loadDocPath">load document path</param>
        /// <param name="pdfLoadedDocument">the pdf loaded document</param>
        /// <param name="bExceptionInConstructor">Exception in constructor</param>
        private void LoadedPdfDocument(string loadDocPath, ref Syncfusion.Pdf.Parsing.PdfLoadedDocument pdfLoadedDocument, ref bool bExceptionInConstructor)
        {
            // Both outputs are reset first. An empty path therefore returns a null document with
            // the flag false, and no load is tried.
            pdfLoadedDocument = null;
            bExceptionInConstructor = false;

            try
            {
                if (!string.IsNullOrEmpty(loadDocPath))
                {
                    //To get the file name into the class member.
                    if (string.IsNullOrEmpty(this.method_2()))
                        this.method_3(loadDocPath);
                    // With no password known, the file is first opened plainly. With a stored
                    // password, the file is opened with it directly, and a wrong password is
                    // caught by the outer PdfInvalidPasswordException handler.
                    if (string.IsNullOrEmpty(string_1))
                    {
                        pdfLoadedDocument = new Syncfusion.Pdf.Parsing.PdfLoadedDocument(loadDocPath);

                        try
                        {
                            //Check for password protected 
                            var attachments = pdfLoadedDocument.Attachments;
                        }
                        catch (PdfInvalidPasswordException)
                        {
                            // Cleared before prompting, so that if the prompt leaves string_1
                            // empty, the early return hands back a null document with
                            // bExceptionInConstructor false. The finally block still runs on that
                            // return.
                            pdfLoadedDocument.Close(true);
                            pdfLoadedDocument = null;
                            bExceptionInConstructor = false;

                            // The prompt runs synchronously on the UI thread. The check on the
                            // next line reads string_1 only after the prompt has finished.
                            showPasswordWindow();
                            if (!string.IsNullOrEmpty(string_1))
                            {
                                // Reopened only once with whatever the prompt stored. A wrong
                                // password here throws out to the outer handler, which shows the
                                // prompt again but does not retry the open.
                                pdfLoadedDocument = new Syncfusion.Pdf.Parsing.PdfLoadedDocument(loadDocPath, string_1);
                            }
                            else
                                return;
                        }
                    }
                    else
                    {
                        pdfLoadedDocument = new Syncfusion.Pdf.Parsing.PdfLoadedDocument(loadDocPath, string_1);
                    }

                    //Method called to get Read only and other formats information.
                    bool_0 = pdfLoadedDocument.IsEncrypted;

                    // Security details are read only when the library returns a Security object
                    // for the file.
                    if (pdfLoadedDocument.Security != null)
                    {
                        PdfEncryptionAlgorithm encryptAlgorithm = pdfLoadedDocument.Security.Algorithm;
                        PdfEncryptionKeySize encryptStength = pdfLoadedDocument.Security.KeySize;
                        PdfEncryptionOptions encryptOption = pdfLoadedDocument.Security.EncryptionOptions;

                        // Any option other than the two named ones maps to Except_Metadata.
                        if (encryptOption == PdfEncryptionOptions.EncryptAllContents)
                            eEncryptLevel_0 = eEncryptLevel.All;
                        else if (encryptOption == PdfEncryptionOptions.EncryptOnlyAttachments)
                            eEncryptLevel_0 = eEncryptLevel.OnlyAttachments;
                        else
                            eEncryptLevel_0 = eEncryptLevel.Except_Metadata;

                        // Only the two 128-bit pairs are matched exactly. Every other pair falls
                        // to AES_256; for example, RC4 with a 40-bit key also ends up as AES_256.
                        if (encryptAlgorithm == PdfEncryptionAlgorithm.RC4 && encryptStength == PdfEncryptionKeySize.Key128Bit)
                        {
                            eSecurityLevel_0 = eSecurityLevel.RC4_128;
                        }
                        else if (encryptAlgorithm == PdfEncryptionAlgorithm.AES && encryptStength == PdfEncryptionKeySize.Key128Bit)
                        {
                            eSecurityLevel_0 = eSecurityLevel.AES_128;
                        }
                        else
                        {
                            eSecurityLevel_0 = eSecurityLevel.AES_256;
                        }

                        PdfPermissionsFlags encryptPermissions = pdfLoadedDocument.Security.Permissions;

                        // Skipped for Default permissions. Otherwise each missing right turns on
                        // its field. For example, Print plus CopyContent sets bool_11, bool_6,
                        // bool_8, bool_9, bool_7 and bool_13, and leaves bool_10, bool_12 and
                        // bool_14 false.
                        if (encryptPermissions != PdfPermissionsFlags.Default)
                        {
                            if (!encryptPermissions.HasFlag(PdfPermissionsFlags.CopyContent))
                                bool_10 = true;
                            if (!encryptPermissions.HasFlag(PdfPermissionsFlags.AccessibilityCopyContent))
                                bool_11 = true;
                            if (!encryptPermissions.HasFlag(PdfPermissionsFlags.AssembleDocument))
                                bool_6 = true;
                            if (!encryptPermissions.HasFlag(PdfPermissionsFlags.EditAnnotations))
                                bool_8 = true;
                            if (!encryptPermissions.HasFlag(PdfPermissionsFlags.FillFields))
                                bool_9 = true;
                            if (!encryptPermissions.HasFlag(PdfPermissionsFlags.EditContent))
                                bool_7 = true;
                            if (!encryptPermissions.HasFlag(PdfPermissionsFlags.Print))
                                bool_12 = true;

                            // Print without FullQualityPrint sets bool_13, and Print
                            // with FullQualityPrint sets bool_14. Without Print, neither is
                            // set; only bool_12 is.
                            if (encryptPermissions.HasFlag(PdfPermissionsFlags.Print) && !encryptPermissions.HasFlag(PdfPermissionsFlags.FullQualityPrint))
                                bool_13 = true;
                            if (encryptPermissions.HasFlag(PdfPermissionsFlags.FullQualityPrint) && encryptPermissions.HasFlag(PdfPermissionsFlags.Print))
                                bool_14 = true;
                        }
                    }

                    PdfCompressionLevel compressOption = pdfLoadedDocument.Compression;
                }
            }
            catch (PdfInvalidPasswordException)
            {
                // If the throw came from a PdfLoadedDocument constructor, the assignment never
                // finished, so the caller gets a null document with the flag false after the
                // prompt.
                bExceptionInConstructor = false;
                showPasswordWindow();
            }
            catch (PdfDocumentException)
            {
                // Handled in the same way as a wrong password: flag false and the prompt is shown.
                bExceptionInConstructor = false;
                showPasswordWindow();
            }
            catch (Exception ex)//Unknown error.
            {
                // Only this branch reports a constructor failure. Before logging, it tries a
                // repair, which may replace the null document with a repaired one.
                bExceptionInConstructor = true;
                CheckForCorruptedFile(loadDocPath, ref pdfLoadedDocument);
                cGlobalSettings.cLogger_0.method_16("ucPdfViewer.cs:: LoadedPdfDocument(): ", ex, true);
            }
            finally
            {
                App.smethod_0();
            }
        }

        /// <summary>
        /// Method used to get the password from the pop up.
        /// </summary>
        private void showPasswordWindow()
        {
            // Dispatcher.Invoke is synchronous. A worker thread waits here until the prompt
            // returns, which lets the caller read string_1 straight afterwards.
            this.Dispatcher.Invoke(new Action(Password_Click));
        }

        /// <summary>
        /// Asks for the document's open password: frmPasswordProtect in mode 0 (user password)
        /// stores what the user enters in string_1; cancelling it closes the tab.
        /// </summary>
        private void Password_Click()
        {
            // App.object_0 is cast to Window, so that cast throws if it holds anything else.
            App.smethod_2((Window)App.object_0, this.TabItemID, 0);
        }

        /// <summary>
        /// Shows on the loading panel that the damaged file is being repaired.
        /// </summary>
        private void RepairingCurruptedPdf()
        {
            // Touches UI elements, so it is only reached through Dispatcher.Invoke from
            // CheckForCorruptedFile.
            grdLoading.Visibility = Visibility.Visible;
            txtLoadMsg.Text = cResourceManager.GetString("IDS_REPAIRPDF_MSG");
        }

        /// <summary>
        /// Method used to check if the pdf loaded has any corruption.
        /// If the pdf has corruption, reconstruct it
        /// </summary>
        /// <param name="loadDocPath">the load doc path</param>
        /// <param name="pdfLoadedDocument">the pdf loaded document</param>
        private void CheckForCorruptedFile(string loadDocPath, ref PdfLoadedDocument pdfLoadedDocument)
        {
            // Declared outside the try so the finally block can see how far analysis got and close
            // the analyzer at most once.
            PdfDocumentAnalyzer analyzer = null;
            SyntaxAnalyzerResult results = null;

            try
            {
                analyzer = new PdfDocumentAnalyzer(loadDocPath);
                results = analyzer.AnalyzeSyntax();
                if (results.IsCorrupted)
                {
                    // Closed here in the corrupted branch. The finally block then skips its own
                    // close because IsCorrupted is true, so Close runs once on each path that
                    // creates an analyzer.
                    analyzer.Close();
                    /// corrupted pdf restoration starts
                    this.Dispatcher.Invoke(new Action(RepairingCurruptedPdf));

                    // The final true asks the library to open and repair the file. The stored
                    // password is passed when there is one. If the file is not corrupted,
                    // pdfLoadedDocument is left exactly as the caller passed it.
                    if (!string.IsNullOrEmpty(string_1))
                        pdfLoadedDocument = new Syncfusion.Pdf.Parsing.PdfLoadedDocument(loadDocPath, string_1, true);
                    else
                        pdfLoadedDocument = new Syncfusion.Pdf.Parsing.PdfLoadedDocument(loadDocPath, true);
                }
            }
            catch (Exception ex)
            {
                // A failure in analysis or in the repairing open is only logged. The document then
                // keeps whatever value it had before the failing step.
                cGlobalSettings.cLogger_0.method_16("CheckForCorruptedFile:: ", ex, true);
            }
            finally
            {
                // If the analyzer constructor threw, analyzer is null and nothing is closed. If
                // AnalyzeSyntax threw, results is null and the analyzer is closed here.
                if (analyzer != null && (results == null || !results.IsCorrupted))
                    analyzer.Close();
                results = null;
                analyzer = null;
                App.smethod_0();
            }
        }

        #endregion  " LoadPdfDocument "

        #endregion
    }

}
