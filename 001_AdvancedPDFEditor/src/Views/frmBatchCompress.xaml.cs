/*
 * Collects PDF files from a multi-select file dialog, a folder picker or drag-and-drop into the
 * main window's shared batchCompressFiles collection, lists them in cDataGrid1, and compresses
 * each one on a worker thread at the level chosen by three radio buttons. The constructor sets
 * captions, adjusts widths for the interface language, then reads the product status and fills the
 * output-folder combo box. AddRecords filters paths, builds one cPdfDetails per new PDF and
 * enforces the trial cap. btnCompress_Click checks that no protected file lacks a password and
 * then starts BatchCompress, which reads the UI choices through the Dispatcher, calls
 * PdfCompress.Instance.CompressPDF per record and ends in ShowSummary on the UI thread. The static
 * selectedOutputFolder carries the folder chosen in the combo box into that loop.
 */
using AdvancedPDFEditor.AppClasses;
using AdvancedPDFEditor.Views;
using Microsoft.Win32;
using Microsoft.WindowsAPICodePack.Dialogs;
using Syncfusion.Pdf.Parsing;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;

namespace AdvancedPDFEditor.Views
{
    public partial class frmBatchCompress : Window, IComponentConnector, IStyleConnector
    {
        /// <summary>
        /// Set once in Init from the main window; Trial shows the stkNote panel and makes
        /// AddRecords cap the number of listed files at cGlobalSettings.int_3.
        /// </summary>
        private cClientEnum.enProductStatus productStatus;

        /// <summary>
        /// Item source for cbOutputFolder. The item order is a contract:
        /// cbOutputFolder_SelectionChanged casts SelectedIndex to cClientEnum.eOutputFolder, so
        /// index 0 is the original folder, 1 Desktop, 2 Documents and 3 Custom. AddCustomFolder
        /// appends the picked path at index 4.
        /// </summary>
        private List<ConversionFormatData> outputFolderItems = null;

        /// <summary>
        /// Read in Window_Loaded, so it must be set before the window loads: true opens on the
        /// empty home grid, false opens straight on the file list.
        /// </summary>
        internal bool bHomePageDefault { get; set; }

        /// <summary>
        /// Static, so its value outlives this window instance. It is written when the combo box
        /// selection changes and again by GetOriginalFolder for each record during an
        /// original-folder run.
        /// </summary>
        private static string selectedOutputFolder = string.Empty;

        private string outputFolder = string.Empty;

        /// <summary>
        /// Backing fields for the localized captions set in LoadLanguageText and exposed through
        /// the notifying properties below.
        /// </summary>
        private string openFolder;

        private string openFile;

        private string open;

        private string unlock;

        private string remove;


        /// <summary>
        /// Each caption setter stores the value and then raises PropertyChanged with the property's
        /// own name, so any binding to it picks up the new text.
        /// </summary>
        public string OpenFolder
        {
            get
            {
                return this.openFolder;
            }
            set
            {
                this.openFolder = value;
                this.OnPropertyChanged("OpenFolder");
            }
        }

        public string OpenFile
        {
            get
            {
                return this.openFile;
            }
            set
            {
                this.openFile = value;
                this.OnPropertyChanged("OpenFile");
            }
        }

        public string Open
        {
            get
            {
                return this.open;
            }
            set
            {
                this.open = value;
                this.OnPropertyChanged("Open");
            }
        }

        public string Unlock
        {
            get
            {
                return this.unlock;
            }
            set
            {
                this.unlock = value;
                this.OnPropertyChanged("Unlock");
            }
        }

        public string Remove
        {
            get
            {
                return this.remove;
            }
            set
            {
                this.remove = value;
                this.OnPropertyChanged("Remove");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local before the null check, so a subscriber removed
            // between the check and the call cannot cause a null invocation.
            PropertyChangedEventHandler propertyChangedEventHandler = this.PropertyChanged;
            if (propertyChangedEventHandler != null)
            {
                propertyChangedEventHandler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// InitializeComponent must run first because every later step writes to named controls.
        /// Init runs last, so the product status and the combo box are set up after the captions
        /// and widths.
        /// </summary>
        public frmBatchCompress()
        {
            this.InitializeComponent();
            this.LoadLanguageText();
            this.ContentMultilingual();
            this.Init();
        }

        /// <summary>
        /// Every caption is looked up in cResourceManager by key. txt_limit formats IDS_FILE_LIMIT
        /// with int_3, the same string and number AddRecords shows when the trial cap is hit.
        /// </summary>
        private void LoadLanguageText()
        {
            this.lblMsg.Text = cResourceManager.GetString("IDS_BATCHCOMPRESS_HEADER_MSG");
            this.lblMsg1.Text = cResourceManager.GetString("IDS_BATCHCOMPRESS_MSG1");
            this.lblMsg2.Text = cResourceManager.GetString("IDS_BATCHCONVERT_MSG2");
            this.txt_productName.Text = cResourceManager.GetString("IDS_DU_APP_NAME");
            this.btnCompress.Content = cResourceManager.GetString("");
            this.lblCompressMode.Text = cResourceManager.GetString("IDS_BATCHCOMPRESS_MODE");
            this.chkIncludeSubFolders.Content = cResourceManager.GetString("IDS_INCLUDE_SUBDIRECTIES");
            this.rdoHigh.Content = cResourceManager.GetString("IDS_HIGH_TEXT");
            this.rdoHigh.ToolTip = cResourceManager.GetString("IDS_HIGH_MSG");
            this.rdoMed.Content = cResourceManager.GetString("IDS_MEDIUM_TEXT");
            this.rdoMed.ToolTip = cResourceManager.GetString("IDS_MEDIUM_MSG");
            this.rdoLow.Content = cResourceManager.GetString("IDS_LOW_TEXT");
            this.rdoLow.ToolTip = cResourceManager.GetString("IDS_LOW_MSG");
            this.lblOutputFolder.Text = cResourceManager.GetString("IDS_BATCHCONVERT_FOLDER");
            this.lblSelectFormat.Text = cResourceManager.GetString("IDS_BATCHCONVERT_FORMAT");
            this.txt_limit.Text = string.Format(cResourceManager.GetString("IDS_FILE_LIMIT"), cGlobalSettings.int_3);
            this.btnUpgradeNow.Content = cResourceManager.GetString("IDS_PURCHASENOW");
            this.colFileName.Header = cResourceManager.GetString("IDS_DG_FILENAME");
            this.colFolderPath.Header = cResourceManager.GetString("IDS_DG_FOLPATH");
            this.colSize.Header = cResourceManager.GetString("IDS_DG_SIZE");
            this.colStatus.Header = cResourceManager.GetString("IDS_DG_STATUS");
            this.colAction.Header = cResourceManager.GetString("IDS_DG_ACITON");
            this.colPageCount.Header = cResourceManager.GetString("IDS_DG_PGCOUNT");
            this.BatchLable.Text = cResourceManager.GetString("IDS_BATCHCOMPRESS_HEADER_MSG");
            // The chained assignment gives the outer and inner variants of each add control the
            // same text from a single lookup.
            this.btnAdd.Text = (this.btnAddInner.Text = cResourceManager.GetString(""));
            this.cbAddFilesInner.Content = (this.cbAddFiles.Content = cResourceManager.GetString(""));
            this.cbAddFolderInner.Content = (this.cbAddFolder.Content = cResourceManager.GetString(""));
            this.btnRemoveAll.Content = cResourceManager.GetString("");
            this.Open = cResourceManager.GetString("IDS_BTN_OPEN");
            this.OpenFile = cResourceManager.GetString("IDS_BATCHCONVERT_OPENFILE");
            this.OpenFolder = cResourceManager.GetString("IDS_BATCHCONVERT_OPENFOLDER");
            this.Unlock = cResourceManager.GetString("IDS_TOOLTIP_UNLOCK");
            this.Remove = cResourceManager.GetString("IDS_PAGE_REMOVE");
        }

        private void ContentMultilingual()
        {
            try
            {
                // The language code is fetched again for each comparison. The checks are
                // independent ifs: any code other than "en" first widens the add controls and the
                // limit text, then a matching code such as "fr" also changes its own columns or
                // style.
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() != "en")
                {
                    this.btnAddInner.Width = 200.0;
                    this.txt_limit.Width = 300.0;
                    this.btnAdd.Width = 230.0;
                }
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "sv")
                {
                    this.colFolderPath.Width = 130.0;
                }
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "it")
                {
                    this.colStatus.Width = 155.0;
                }
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr")
                {
                    // FindResource throws if the key is not found, which lands in the catch below
                    // and skips the remaining checks. The "as" cast yields null if the resource is
                    // not a Style.
                    this.btnCompress.Style = (this.FindResource("btn_compress_styl_ML") as Style);
                    this.colPageCount.Width = 150.0;
                }
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "ptbr")
                {
                    this.colStatus.Width = 160.0;
                    this.colFileName.Width = 145.0;
                    this.colAction.Width = 90.0;
                }
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru")
                {
                    this.colStatus.Width = 160.0;
                    this.colFileName.Width = 145.0;
                }
            }
            catch (Exception ex)
            {
                // A failure here only leaves some widths at their XAML defaults; the constructor
                // carries on to Init.
                cGlobalSettings.cLogger_0.method_16("frmBatchCompress:: ContentMultilingual: ", ex, true);
            }
        }

        private void Init()
        {
            try
            {
                // The note is collapsed first and made visible only for Trial, so any other
                // status, or a failure in GetProductStatus, leaves it hidden.
                this.stkNote.Visibility = Visibility.Collapsed;
                // App.object_0 cast to MainWindow is used throughout as the owner of
                // batchCompressFiles and of the wait and password windows this form opens.
                this.productStatus = ((MainWindow)App.object_0).GetProductStatus();
                this.LoadOutputFolderComboBox();
                if (this.productStatus == cClientEnum.enProductStatus.Trial)
                {
                    this.stkNote.Visibility = Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert:: Init: ", ex, true);
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Choosing the home grid or the list here is the only place bHomePageDefault is
                // read.
                this.ShowHomePage(this.bHomePageDefault);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchCompress:: Window_Loaded: ", ex, true);
            }
        }

        private void LoadOutputFolderComboBox()
        {
            try
            {
                // A fresh list is built on every call, so the combo box always starts with exactly
                // the four fixed choices.
                this.outputFolderItems = new List<ConversionFormatData>();
                this.outputFolderItems.Add(new ConversionFormatData
                {
                    Content = cResourceManager.GetString("IDS_ORIGINALFOLDER")
                });
                this.outputFolderItems.Add(new ConversionFormatData
                {
                    Content = cResourceManager.GetString("IDS_DEKSTOP")
                });
                this.outputFolderItems.Add(new ConversionFormatData
                {
                    Content = cResourceManager.GetString("IDS_DOCUMENTS")
                });
                this.outputFolderItems.Add(new ConversionFormatData
                {
                    Content = cResourceManager.GetString("IDS_CUSTOMFOLDER")
                });
                this.cbOutputFolder.ItemsSource = this.outputFolderItems;
                // Index 0 makes "original folder" the default, so BatchCompress writes each output
                // beside its source file unless the user picks another choice.
                this.cbOutputFolder.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchCompress|LoadOutputFolderComboBox", ex, true);
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // ItemsSource is detached before Items.Clear because WPF throws when Items is modified
            // while an ItemsSource is bound.
            this.cDataGrid1.ItemsSource = null;
            this.cDataGrid1.Items.Clear();
            // Clearing the shared collection makes the next opening of this window start with an
            // empty list. Progress_Close is then handed the window stored on the main window as
            // frmBatchCompress_0.
            if (((MainWindow)App.object_0).batchCompressFiles != null)
            {
                ((MainWindow)App.object_0).batchCompressFiles.Clear();
            }
            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmBatchCompress_0, null);
        }

        private void cbAddFolderInner_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            bool flag = true;
            string[] array = null;
            CommonOpenFileDialog commonOpenFileDialog;
            try
            {
                commonOpenFileDialog = new CommonOpenFileDialog
                {
                    InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop)
                };
                commonOpenFileDialog.IsFolderPicker = true;
                if (commonOpenFileDialog.ShowDialog() == CommonFileDialogResult.Ok)
                {
                    bool? isChecked = this.chkIncludeSubFolders.IsChecked;
                    // The nullable comparison is true only when IsChecked holds true. An unchecked
                    // box (false) or an indeterminate one (null, so HasValue is false) both search
                    // the top folder only.
                    bool includeSubFolders = isChecked.GetValueOrDefault() == flag & isChecked.HasValue;

                    // With AllDirectories, a subfolder that cannot be read makes GetFiles throw,
                    // which is caught below, so nothing from that folder is added. The "*.pdf"
                    // pattern can also match longer extensions, and AddRecords checks the
                    // extension again.
                    array = Directory.GetFiles(commonOpenFileDialog.FileName, "*.pdf", includeSubFolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
                    // A folder with no matching files shows IDS_SELECT_ONLYPDF and leaves the list
                    // unchanged.
                    if ((array == null || array.Count<string>() <= 0))
                    {
                        ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_SELECT_ONLYPDF"), (Window)App.object_0, false);
                        return;
                    }
                    this.AddRecords(array);
                    return;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchCompress|cbAddFolder_PreviewMouseLeftButtonDown", ex, true);
            }
        }

        private void cbAddFilesInner_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            bool flag = true;
            try
            {
                // CheckFileExists and CheckPathExists make the dialog reject paths that do not
                // exist, while ValidateNames = false skips its file-name validation.
                OpenFileDialog openFileDialog = new OpenFileDialog
                {
                    CheckFileExists = true,
                    CheckPathExists = true,
                    ValidateNames = false
                };
                openFileDialog.Filter = "PDF Files|*.pdf";
                openFileDialog.Title = "Select a file";
                openFileDialog.Multiselect = true;
                bool? flag2 = openFileDialog.ShowDialog();
                // Same nullable test as in the folder handler: only a true result from ShowDialog,
                // meaning the user confirmed, adds files. Cancel (false) or null does nothing.
                if (flag2.GetValueOrDefault() == flag & flag2.HasValue)
                {
                    if (openFileDialog.FileNames.Length != 0)
                    {
                        this.AddRecords(openFileDialog.FileNames);
                        return;
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchCreate|cbAddFiles_PreviewMouseLeftButtonDown", ex, true);
            }
        }

        /// <summary>
        /// Tests for duplicates by exact, case-sensitive comparison of filePath, so "C:\A.pdf" and
        /// "c:\a.pdf" count as two files. Any exception, such as a null collection, is caught and
        /// the method returns false.
        /// </summary>
        private bool IsExist(string filePath)
        {
            bool flag = false;
            try
            {
                cPdfDetails cPdfDetails = ((MainWindow)App.object_0).batchCompressFiles.Where((cPdfDetails x) => x.filePath == filePath).FirstOrDefault<cPdfDetails>();
                if (cPdfDetails != null)
                {
                    flag = true;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchCreate:: IsExist: ", ex, true);
            }
            return flag;
        }

        /// <summary>
        /// Used by the file dialog, the folder picker and drag-and-drop. Under a wait window it
        /// turns each acceptable path into a cPdfDetails with name, folder, size, protection state
        /// and page count, appends it to the shared collection, and then switches to the list view
        /// and resets every status to None.
        /// </summary>
        internal void AddRecords(string[] filePaths)
        {
            // Fetched once before the loop. If a protected file's path matches this view's
            // method_2() and its bool_0 is set with a non-empty string_1, that string_1 is used as
            // the password to open the file.
            ucSingleThumbNailView ucSingleThumbNailView = cGlobalSettings.smethod_126();
            // Any earlier wait window reference is dropped and a new one is shown for this call,
            // so each add shows its own wait window.
            if (((MainWindow)App.object_0).frmWait_0 != null)
            {
                ((MainWindow)App.object_0).frmWait_0 = null;
            }
            ((MainWindow)App.object_0).frmWait_0 = new frmWait(cResourceManager.GetString("IDS_WAIT"), null);
            ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmWait_0, (Window)App.object_0, false);
            cPdfDetails cPdfDetails = null;
            PdfLoadedDocument pdfLoadedDocument = null;
            bool limitReached = false;
            // The shared collection is created on first use, so IsExist and the Add calls below
            // never see it null here.
            if (((MainWindow)App.object_0).batchCompressFiles == null)
            {
                ((MainWindow)App.object_0).batchCompressFiles = new ObservableCollection<cPdfDetails>();
            }
            try
            {
                string[] array = filePaths;
                for (int i = 0; i < array.Length; i++)
                {
                    string text = array[i];
                    // A path is kept only if its trimmed extension is ".pdf" in any case, it is
                    // not already listed, and it is shorter than 256 characters. For example,
                    // "C:\Docs\Report.PDF" is kept, while a repeat of an existing path or a
                    // 300-character path is skipped without a message.
                    if ((Path.GetExtension(text).ToLower().Trim() == ".pdf" && !this.IsExist(text)) && text.Length < 256)
                    {
                        cPdfDetails = new cPdfDetails();
                        cPdfDetails.filePath = text;
                        cPdfDetails.fileName = Path.GetFileName(text);
                        cPdfDetails.folderPath = Path.GetDirectoryName(text);
                        cPdfDetails.ProcessStatus = eBatchDataProcessStatus.None;
                        // The record starts with status None and editable. bProtect, which shows
                        // the unlock action, starts collapsed and is made visible only in the
                        // protected branch below.
                        cPdfDetails.IsProtected = PDFActionManager.smethod_1().method_18(text);
                        cPdfDetails.bProtect = Visibility.Collapsed;
                        cPdfDetails.bEditable = true;
                        FileInfo fileInfo = new FileInfo(text);
                        // Bytes divided by 1024f give kilobytes as a float, which is turned into a
                        // string in the current culture before method_29 formats it. For example,
                        // 1536 bytes gives 1.5, written "1.5" or "1,5" depending on the culture.
                        cPdfDetails.size = ((MainWindow)App.object_0).method_29(Convert.ToString(fileInfo.Length / 1024f));
                        // For a protected file the page count is read only when a password is
                        // available. When CheckAutoPwds returns true, nothing more is done here.
                        if (cPdfDetails.IsProtected)
                        {
                            if (!PdfConvert.GetInstance().CheckAutoPwds(cPdfDetails))
                            {
                                // When the path matches the view but the view holds no password,
                                // bProtect stays collapsed and password stays null.
                                // btnCompress_Click will then refuse to start until a password is
                                // set.
                                if (ucSingleThumbNailView != null && ucSingleThumbNailView.method_2().ToLower().Trim().Equals(cPdfDetails.filePath.ToLower().Trim()))
                                {
                                    if (ucSingleThumbNailView.bool_0 && !string.IsNullOrEmpty(ucSingleThumbNailView.string_1))
                                    {
                                        pdfLoadedDocument = new PdfLoadedDocument(text, ucSingleThumbNailView.string_1);
                                        cPdfDetails.pagecount = pdfLoadedDocument.Pages.Count;
                                        cPdfDetails.password = ucSingleThumbNailView.string_1;
                                    }
                                }
                                else
                                {
                                    // Showing the unlock action lets the user give a password
                                    // through btnUnlock_Click.
                                    cPdfDetails.bProtect = Visibility.Visible;
                                }
                            }
                        }
                        else
                        {
                            // Opened only to read the page count. The document is closed right
                            // after the branch.
                            try
                            {
                                pdfLoadedDocument = new PdfLoadedDocument(text);
                                cPdfDetails.pagecount = pdfLoadedDocument.Pages.Count;
                            }
                            catch (Exception ex)
                            {
                                // An unreadable file is still listed, and its compress fails; the other files are added.
                                cGlobalSettings.cLogger_0.method_16("frmBatchCompress|AddRecords: " + text, ex, true);
                            }
                        }
                        // pdfLoadedDocument is not cleared between iterations, so this check also
                        // sees a document opened for an earlier file.
                        if (pdfLoadedDocument != null)
                        {
                            pdfLoadedDocument.Close(true);
                        }
                        // The cap is checked before each add against everything already listed,
                        // including files from earlier calls. For example, if int_3 were 5 and
                        // three files were listed, picking four new PDFs adds two, then the loop
                        // stops at the third with limitReached set.
                        if (this.productStatus == cClientEnum.enProductStatus.Trial)
                        {
                            if (((MainWindow)App.object_0).batchCompressFiles.Count >= cGlobalSettings.int_3)
                            {
                                limitReached = true;
                                break;
                            }
                            ((MainWindow)App.object_0).batchCompressFiles.Add(cPdfDetails);
                        }
                        else
                        {
                            ((MainWindow)App.object_0).batchCompressFiles.Add(cPdfDetails);
                        }
                    }
                }
                // When the cap is hit, the limit message is shown and the wait window is closed
                // here as well as after the block below.
                if (limitReached)
                {
                    string str = string.Format(cResourceManager.GetString("IDS_FILE_LIMIT"), cGlobalSettings.int_3);
                    ((MainWindow)App.object_0).method_34(str, (Window)App.object_0, false);
                    ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, null);
                }
                // The view switches to the list only when at least one record exists. Rebinding
                // the same ObservableCollection and resetting statuses clears results left from a
                // previous run and re-enables btnCompress.
                if (((MainWindow)App.object_0).batchCompressFiles != null && ((MainWindow)App.object_0).batchCompressFiles.Count > 0)
                {
                    this.ShowHomePage(false);
                    this.cDataGrid1.ItemsSource = ((MainWindow)App.object_0).batchCompressFiles;
                    this.cDataGrid1.UpdateLayout();
                    this.ResetRecordsStatus();
                }
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, null);
            }
            catch (Exception ex)
            {
                // If adding fails partway, records added before the failure stay in the
                // collection, and the wait window is still closed.
                cGlobalSettings.cLogger_0.method_16("frmBatchCompress|AddRecords", ex, true);
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, null);
            }
            finally
            {
                // The locals are only dropped here. Documents are closed inside the loop, not in
                // this block.
                cPdfDetails = null;
                pdfLoadedDocument = null;
                ucSingleThumbNailView = null;
            }
        }

        /// <summary>
        /// Enables btnCompress even when the list is empty, then marks every record None. All(...)
        /// is used as a for-each: since the lambda always returns true, it visits every item.
        /// </summary>
        private void ResetRecordsStatus()
        {
            this.btnCompress.IsEnabled = true;
            if (((MainWindow)App.object_0).batchCompressFiles != null && ((MainWindow)App.object_0).batchCompressFiles.Count > 0)
            {
                ((MainWindow)App.object_0).batchCompressFiles.All((cPdfDetails p) =>
                {
                    p.ProcessStatus = eBatchDataProcessStatus.None;
                    return true;
                });
            }
        }

        private void btnRemoveAll_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The ItemsSource is detached before Items.Clear for the same WPF reason as in
                // btnClose_Click. Then the shared collection is emptied and the empty home grid is
                // shown.
                this.cDataGrid1.ItemsSource = null;
                this.cDataGrid1.Items.Clear();
                ((MainWindow)App.object_0).batchCompressFiles.Clear();
                this.ShowHomePage(true);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchCompress|btnRemoveAll_Click", ex, true);
            }
        }

        /// <summary>
        /// The two states are exclusive: the home grid with btnCompress disabled, or the file list
        /// with BatchLable shown and btnCompress enabled. The default false selects the list.
        /// </summary>
        private void ShowHomePage(bool showHome = false)
        {
            if (!showHome)
            {
                this.btnCompress.IsEnabled = true;
                this.BatchLable.Visibility = Visibility.Visible;
                this.grdHome.Visibility = Visibility.Collapsed;
                this.grdMain.Visibility = Visibility.Visible;
                return;
            }
            this.btnCompress.IsEnabled = false;
            this.BatchLable.Visibility = Visibility.Collapsed;
            this.grdHome.Visibility = Visibility.Visible;
            this.grdMain.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Called from the worker thread in BatchCompress, so the work is marshalled with
        /// Dispatcher.Invoke, which waits until the UI thread has run it. True locks the bottom
        /// row, the footer and every record's bEditable, and disables btnCompress.
        /// </summary>
        private void ProcessEnabledDisabled(bool bProcess)
        {
            try
            {
                base.Dispatcher.Invoke(new Action(() =>
                {
                    // Unlocking does not touch btnCompress, so it stays disabled after a run until
                    // ResetRecordsStatus or ShowHomePage(false) enables it again.
                    if (!bProcess)
                    {
                        this.grdBottomRow.IsEnabled = true;
                        this.grdfooter1.IsEnabled = true;
                        ((MainWindow)App.object_0).batchCompressFiles.All((cPdfDetails p) =>
                        {
                            p.bEditable = true;
                            return true;
                        });
                        return;
                    }
                    this.btnCompress.IsEnabled = false;
                    this.grdBottomRow.IsEnabled = false;
                    this.grdfooter1.IsEnabled = false;
                    ((MainWindow)App.object_0).batchCompressFiles.All((cPdfDetails p) =>
                    {
                        p.bEditable = false;
                        return true;
                    });
                }));
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ProcessEnabledDisabled", ex, true);
            }
        }

        /// <summary>
        /// A run starts only when no record is both IsProtected and has a null password. An
        /// empty-string password passes this check. Otherwise IDS_BATCHCONVERT_MSG is shown and
        /// nothing is compressed.
        /// </summary>
        private void btnCompress_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                List<cPdfDetails> list = ((MainWindow)App.object_0).batchCompressFiles.Where((cPdfDetails x) => x.IsProtected && x.password == null).ToList<cPdfDetails>();
                if (list.Count<cPdfDetails>() <= 0)
                {
                    App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.ApplyCompressBtn.ToString(), cTrackingParameters.eProductName.BatchCompressWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
                    // The compress loop runs on a new, non-background thread named
                    // "BatchCompress". Because it is not a background thread, an unfinished run
                    // keeps the process alive after the windows close.
                    ThreadStart start = delegate ()
                    {
                        this.BatchCompress();
                    };
                    new Thread(start)
                    {
                        Name = "BatchCompress"
                    }.Start();
                    return;
                }
                ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_BATCHCONVERT_MSG"), (Window)App.object_0, false);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("btnCompress_Click", ex, true);
            }
        }

        /// <summary>
        /// Runs on the worker thread. It locks the UI, reads the combo box and radio choices on the
        /// UI thread, then compresses the records one by one and hands the last output path to
        /// ShowSummary.
        /// </summary>
        private void BatchCompress()
        {
            try
            {
                bool flag = false;
                bool isOriginalFolder = false;
                string outputPath = string.Empty;
                eCompressLevel compressLevel = eCompressLevel.Medium;
                this.ProcessEnabledDisabled(true);
                // WPF controls may only be read on their own thread, so SelectedIndex and the
                // radio states are copied into locals through a synchronous Invoke before the loop
                // uses them.
                base.Dispatcher.Invoke(new Action(() =>
                {
                    isOriginalFolder = (this.cbOutputFolder.SelectedIndex == 0);
                    compressLevel = this.GetCurrentLevel();
                }));
                foreach (cPdfDetails current in ((MainWindow)App.object_0).batchCompressFiles)
                {
                    // Reset for each record, because CompressPDF takes outputPath by ref and may
                    // change it. In original-folder mode it is replaced by the record's own
                    // directory.
                    outputPath = frmBatchCompress.selectedOutputFolder;
                    if (isOriginalFolder)
                    {
                        outputPath = this.GetOriginalFolder(current);
                    }
                    current.CurrentProcess = eBatchProcess.Compress;
                    current.ProcessStatus = eBatchDataProcessStatus.Waiting;
                    // Waiting is set before the call and Failed or Complete after it, and these
                    // are the last status values BatchCompress gives each record. The bVisible
                    // change follows the call in both cases.
                    flag = PdfCompress.Instance.CompressPDF(current, isOriginalFolder, compressLevel, ref outputPath);
                    current.bVisible = Visibility.Collapsed;
                    if (!flag)
                    {
                        current.ProcessStatus = eBatchDataProcessStatus.Failed;
                    }
                    else
                    {
                        current.ProcessStatus = eBatchDataProcessStatus.Complete;
                    }
                    // The path left by CompressPDF is kept on the record, where the open-file and
                    // open-folder actions read it.
                    current.outPath = outputPath;
                }
                // After the loop, outputPath holds the value from the last record only, and that
                // is what the summary receives.
                base.Dispatcher.Invoke(new Action(() => this.ShowSummary(isOriginalFolder, outputPath)));
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchCompress|btnCompress_Click", ex, true);
                // On an exception the summary is skipped, and the UI is unlocked here so the
                // window stays usable.
                this.ProcessEnabledDisabled(false);
            }
        }

        /// <summary>
        /// Counts the records by ProcessStatus into a BatchSummaryData and passes it to the main
        /// window together with the output choice.
        /// </summary>
        private void ShowSummary(bool isOriginalFolder, string outputPath)
        {
            try
            {
                // Unlocking first means the controls are usable again even if building the summary
                // throws.
                this.ProcessEnabledDisabled(false);
                BatchSummaryData batchSummaryData = new BatchSummaryData();
                batchSummaryData.FailedFiles = ((MainWindow)App.object_0).batchCompressFiles.Where((cPdfDetails p) => p.ProcessStatus == eBatchDataProcessStatus.Failed).Count<cPdfDetails>();
                batchSummaryData.TotalFiles = ((MainWindow)App.object_0).batchCompressFiles.Count;
                batchSummaryData.SuccessfulFiles = ((MainWindow)App.object_0).batchCompressFiles.Where((cPdfDetails p) => p.ProcessStatus == eBatchDataProcessStatus.Complete).Count<cPdfDetails>();
                batchSummaryData.ProtectedFiles = ((MainWindow)App.object_0).batchCompressFiles.Where((cPdfDetails p) => p.ProcessStatus == eBatchDataProcessStatus.Corrupt).Count<cPdfDetails>();
                batchSummaryData.SkippedFiles = ((MainWindow)App.object_0).batchCompressFiles.Where((cPdfDetails p) => p.ProcessStatus == eBatchDataProcessStatus.Skipped).Count<cPdfDetails>();
                batchSummaryData.OutputSourceFolder = isOriginalFolder;
                // outputPath is reduced to its directory. For example, a returned "C:\Out\a.pdf"
                // shows as "C:\Out".
                batchSummaryData.OutputPath = Path.GetDirectoryName(outputPath);
                BatchSummaryData data = batchSummaryData;
                // cGlobalSettings.eBatchProcess_0 is set to Compress before
                // ShowBatchProcessSummary is called.
                cGlobalSettings.eBatchProcess_0 = eBatchProcess.Compress;
                ((MainWindow)App.object_0).ShowBatchProcessSummary(this, data);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("BatchCompress Inner Exception", ex, true);
                this.ProcessEnabledDisabled(false);
            }
        }

        /// <summary>
        /// Low if rdoLow is checked, otherwise Medium if rdoMed is checked, otherwise High. This
        /// means High is also chosen when no radio is checked. The initial Medium is returned only
        /// if reading a radio throws.
        /// </summary>
        private eCompressLevel GetCurrentLevel()
        {
            bool flag = true;
            eCompressLevel result = eCompressLevel.Medium;
            try
            {
                bool? flag2 = this.rdoLow.IsChecked;
                if (flag2.GetValueOrDefault() == flag & flag2.HasValue)
                {
                    result = eCompressLevel.Low;
                }
                else
                {
                    flag2 = this.rdoMed.IsChecked;
                    if (!(flag2.GetValueOrDefault() == flag & flag2.HasValue))
                    {
                        result = eCompressLevel.High;
                    }
                    else
                    {
                        result = eCompressLevel.Medium;
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchCompress|GetCurrentLevel", ex, true);
            }
            return result;
        }

        private void brdMain_Drop(object sender, DragEventArgs e)
        {
            List<string> list = null;
            try
            {
                list = new List<string>();
                // Drops that carry no file list are ignored without a message.
                bool flag = e.Data.GetDataPresent(DataFormats.FileDrop);
                if (flag)
                {
                    string[] array = null;
                    string[] array2 = (string[])e.Data.GetData(DataFormats.FileDrop);
                    for (int i = 0; i < array2.Length; i++)
                    {
                        string text = array2[i];
                        string extension = Path.GetExtension(text);
                        // Only entries whose extension is ".pdf", in any case, are kept. Dropped
                        // folders normally have no extension and are left out, so nothing inside a
                        // dropped folder is added.
                        if (extension.Equals(".pdf", StringComparison.CurrentCultureIgnoreCase))
                        {
                            list.Add(text);
                        }
                    }
                    if ((list != null && list.Count > 0))
                    {
                        array = list.ToArray();
                        // The drop effect is set to None before AddRecords runs, and the paths are
                        // then filtered again there.
                        e.Effects = DragDropEffects.None;
                        this.AddRecords(array);
                        return;
                    }
                    ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_SELECT_ONLYPDF"), (Window)App.object_0, false);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchCompress|brdMain_Drop", ex, true);
            }
        }

        private void btnUnlock_Click(object sender, RoutedEventArgs e)
        {
            Control control;
            try
            {
                // Each row's control carries its cPdfDetails in Tag. A Tag of another type makes
                // the cast throw, which is caught below.
                control = (Control)sender;
                if (control.Tag != null)
                {
                    cPdfDetails cPdfDetails = (cPdfDetails)control.Tag;
                    if (cPdfDetails != null)
                    {
                        ((MainWindow)App.object_0).frmBatchPassword_0 = null;
                        ((MainWindow)App.object_0).frmBatchPassword_0 = new frmBatchPassword(cPdfDetails);
                        ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmBatchPassword_0, null, true);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchCompress|btnUnlock_Click", ex, true);
            }
        }

        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            Control control;
            try
            {
                control = (Control)sender;
                if ((control.Tag == null))
                {
                    return;
                }
                // Removing from the ObservableCollection updates the grid directly. When the last
                // record goes, the grid is detached and the home grid is shown again.
                cPdfDetails cPdfDetails = (cPdfDetails)control.Tag;
                if (cPdfDetails != null)
                {
                    ((MainWindow)App.object_0).batchCompressFiles.Remove(cPdfDetails);
                    if ((((MainWindow)App.object_0).batchCompressFiles != null && ((MainWindow)App.object_0).batchCompressFiles.Count <= 0))
                    {
                        this.cDataGrid1.ItemsSource = null;
                        this.cDataGrid1.Items.Clear();
                        this.ShowHomePage(true);
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchCompress|btnRemove_Click", ex, true);
            }
        }

        private void btnUpgradeNow_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.object_0).method_56(cTrackingParameters.eNagName.BatchCompress.ToString(), cTrackingParameters.eNagActionType.UpgradeNow.ToString(), -1);
        }

        private void cbOutputFolder_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The selected index is cast to cClientEnum.eOutputFolder, so the order of
            // outputFolderItems decides the branch. Index 4 (the custom path) and -1 both land in
            // default. Every branch ends by resetting record statuses, so results from the last
            // run are cleared when the output choice changes.
            cClientEnum.eOutputFolder eOutputFolder = (cClientEnum.eOutputFolder)this.cbOutputFolder.SelectedIndex;
            switch (eOutputFolder)
            {
                case cClientEnum.eOutputFolder.Org:
                    // Nothing is stored for the original folder: BatchCompress replaces the path
                    // per record through GetOriginalFolder.
                    break;
                case cClientEnum.eOutputFolder.Dekstop:
                    {
                        // Desktop and Documents both use a "Compress" subfolder, created here if
                        // it is missing, so it exists before any run.
                        string text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "Compress");
                        if (!Directory.Exists(text))
                        {
                            Directory.CreateDirectory(text);
                        }
                        this.outputFolder = frmBatchCompress.selectedOutputFolder = text;
                        break;
                    }
                case cClientEnum.eOutputFolder.Documents:
                    {
                        string text2 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Compress");
                        if (!Directory.Exists(text2))
                        {
                            Directory.CreateDirectory(text2);
                        }
                        this.outputFolder = frmBatchCompress.selectedOutputFolder = text2;
                        break;
                    }
                case cClientEnum.eOutputFolder.Custom:
                    {
                        CommonOpenFileDialog commonOpenFileDialog = new CommonOpenFileDialog();
                        commonOpenFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                        commonOpenFileDialog.IsFolderPicker = true;
                        if (commonOpenFileDialog.ShowDialog() != CommonFileDialogResult.Ok)
                        {
                            // On cancel the selection moves to index 2, which runs this handler
                            // again and takes the Documents branch.
                            this.cbOutputFolder.SelectedIndex = 2;
                        }
                        else
                        {
                            this.outputFolder = frmBatchCompress.selectedOutputFolder = commonOpenFileDialog.FileName;
                            // AddCustomFolder selects index 4, which runs this handler again
                            // through default and stores the same path from the last item.
                            this.AddCustomFolder(commonOpenFileDialog.FileName);
                        }
                        break;
                    }
                default:
                    // The last item's trimmed Content becomes the output folder. After
                    // AddCustomFolder, that item is the picked path.
                    if ((this.outputFolderItems != null && this.outputFolderItems.Count > 0))
                    {
                        ConversionFormatData conversionFormatData = this.outputFolderItems.LastOrDefault<ConversionFormatData>();
                        if (conversionFormatData != null)
                        {
                            this.outputFolder = frmBatchCompress.selectedOutputFolder = conversionFormatData.Content.Trim();
                        }
                    }
                    break;
            }
            this.ResetRecordsStatus();
        }

        /// <summary>
        /// The combo box is rebuilt rather than appended to, because a plain List&lt;T&gt; sends no
        /// change notice to the combo box. Only one custom path is kept, so picking another folder
        /// replaces the previous one at index 4.
        /// </summary>
        private void AddCustomFolder(string folderPath)
        {
            this.outputFolderItems.Clear();
            this.outputFolderItems = new List<ConversionFormatData>();
            this.outputFolderItems.Add(new ConversionFormatData
            {
                Content = cResourceManager.GetString("IDS_ORIGINALFOLDER")
            });
            this.outputFolderItems.Add(new ConversionFormatData
            {
                Content = cResourceManager.GetString("IDS_DEKSTOP")
            });
            this.outputFolderItems.Add(new ConversionFormatData
            {
                Content = cResourceManager.GetString("IDS_DOCUMENTS")
            });
            this.outputFolderItems.Add(new ConversionFormatData
            {
                Content = cResourceManager.GetString("IDS_CUSTOMFOLDER")
            });
            this.outputFolderItems.Add(new ConversionFormatData
            {
                Content = folderPath
            });
            this.cbOutputFolder.ItemsSource = this.outputFolderItems;
            this.cbOutputFolder.SelectedIndex = 4;
        }

        /// <summary>
        /// Returns the record's directory and also writes it into the static selectedOutputFolder.
        /// </summary>
        private string GetOriginalFolder(cPdfDetails pdfDetails)
        {
            return frmBatchCompress.selectedOutputFolder = Path.GetDirectoryName(pdfDetails.filePath);
        }

        private void cbOpenFile_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Both open actions read the row's cPdfDetails from Tag and pass its outPath to
            // method_51, differing only in the boolean argument. outPath is set only once a
            // compress run has reached that record.
            Control control = (Control)sender;
            if (control.Tag != null)
            {
                cPdfDetails cPdfDetails = (cPdfDetails)control.Tag;
                if (cPdfDetails != null)
                {
                    ((MainWindow)App.object_0).method_51(cPdfDetails.outPath, false);
                }
            }
        }

        private void cbOpenFolder_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Control control = (Control)sender;
            if (control.Tag != null)
            {
                cPdfDetails cPdfDetails = (cPdfDetails)control.Tag;
                if (cPdfDetails != null)
                {
                    ((MainWindow)App.object_0).method_51(cPdfDetails.outPath, true);
                }
            }
        }
        /// <summary>
        /// Only Content is set in this file; it is the text of each output-folder choice in
        /// cbOutputFolder.
        /// </summary>
        private class ConversionFormatData
        {
            public string Content { get; set; }

            public string Icon { get; set; }

            public string Value { get; set; }

            public int Mode { get; set; }

            public int Type { get; set; }
        }
    }
}
