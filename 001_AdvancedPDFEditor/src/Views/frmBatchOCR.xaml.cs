/*
 * Runs a batch OCR window: PDF paths come in from a file dialog, a folder picker or a drop, and
 * AddRecords checks and measures each one and appends it to MainWindow.observableCollection_3.
 * That collection is what the data grid shows, and it outlives this window. The combo boxes pick
 * whether output is PDF only or another format, which format to write and where output goes, while
 * the radio buttons and language combo write straight into the shared
 * OCROperations.Instance.convertOptions. btnConvert_Click starts BatchOCRConvert on a worker
 * thread, which reads the combo indexes through the Dispatcher, converts each listed file in turn,
 * stores its status and output path, and then shows a summary on the UI thread. The static
 * GlobalOutputFolder carries the chosen output folder from the folder combo to the conversion
 * loop, and GetTable resets every row's status to None whenever files or settings change.
 */
using AdvancedPDFEditor.AppClasses;
using AdvancedPDFEditor.UserControls;
using ComDocumentAIKit;
using ComPDFKit_Conversion.Options;
using Microsoft.WindowsAPICodePack.Dialogs;
using Syncfusion.Pdf.Parsing;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TelveVio;

namespace AdvancedPDFEditor.Views
{
    public partial class frmBatchOCR : Window
    {
        /// <summary>
        /// Product status read from MainWindow in Window_Loaded; the Trial value makes the stkNote
        /// panel visible.
        /// </summary>
        private cClientEnum.enProductStatus enProductStatus;
        private string sOpenFolder;
        private string sOpenFile;
        private string sOpen;
        private string sUnlock;
        private string sRemove;
        private string sError;
        /// <summary>
        /// Static, so it is shared by every instance of this window and keeps its last value after
        /// the window closes. It is set by the output-folder combo and, during an original-folder
        /// run, by GetDirectoryPath, and BatchOCRConvert reads it at the start of each file.
        /// </summary>
        private static string GlobalOutputFolder = string.Empty;

        /// <summary>
        /// Items of the output-folder combo, in the order original folder, desktop, documents,
        /// custom, plus the picked path as a fifth entry once AddFolderPath runs; the index cast in
        /// cbOutputFolder_SelectionChanged depends on this order.
        /// </summary>
        private List<OCRData> lstOutputFolderData = null;
        /// <summary>
        /// Items of the OCR option combo: index 0 allows every convert mode, index 1 limits output
        /// to PDF.
        /// </summary>
        private List<OCRData> lstOCRDataOption = null;
        private string CustomOutputFolder = string.Empty;
        private cClientEnum.eConvertMode eMode = cClientEnum.eConvertMode.Word;
        private eActionConvert eActionConvert = eActionConvert.ToWord;
        private string eExt = ".docx";

        /// <summary>
        /// Passed to ShowAddFilesScreen in Window_Loaded: true starts on the empty home grid with
        /// btnConvert disabled, false starts on the file list.
        /// </summary>
        internal bool bHomePageDefault { get; set; }

        /// <summary>
        /// This and the five properties below hold localized strings loaded in LoadLanguage and
        /// raise PropertyChanged with their own name, so anything bound to these names picks up the
        /// new text.
        /// </summary>
        public string OpenFolder
        {
            get { return sOpenFolder; }
            set
            {
                sOpenFolder = value;
                OnPropertyChanged("OpenFolder");
            }
        }

        public string OpenFile
        {
            get { return sOpenFile; }
            set
            {
                sOpenFile = value;
                OnPropertyChanged("OpenFile");
            }
        }

        public string Open
        {
            get { return sOpen; }
            set
            {
                sOpen = value;
                OnPropertyChanged("Open");
            }
        }

        public string Unlock
        {
            get { return sUnlock; }
            set
            {
                sUnlock = value;
                OnPropertyChanged("Unlock");
            }
        }

        public string Remove
        {
            get { return sRemove; }
            set
            {
                sRemove = value;
                OnPropertyChanged("Remove");
            }
        }

        public string Error
        {
            get { return sError; }
            set
            {
                sError = value;
                OnPropertyChanged("Error");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is copied to a local first, so a subscriber removed between the null check
        /// and the call cannot cause a call on null.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// InitializeComponent runs before convertOptions is replaced, so option handlers fired
        /// while the XAML loads can still see the earlier object or null; each of those handlers
        /// therefore checks for null. A fresh ConvertOptions for each window means choices made in
        /// an earlier batch OCR window do not carry over.
        /// </summary>
        public frmBatchOCR()
        {
            InitializeComponent();
            OCROperations.Instance.convertOptions = new OCROperations.ConvertOptions();
            LoadLanguage();
        }

        /// <summary>
        /// Fills every label, column header, radio button and button text from cResourceManager;
        /// the option labels get their trailing colon appended here rather than in the resource.
        /// </summary>
        private void LoadLanguage()
        {
            BatchLable.Text = cResourceManager.GetString("IDS_BATCHOCR_HEADER_MSG");
            btnAdd.Text = btnAddInner.Text = cResourceManager.GetString( "IDS_ADD");
            cbAddFiles.Content = cbAddFilesInner.Content = cResourceManager.GetString("IDS_FILES");
            cbAddFolder.Content = cbAddFolderInner.Content = cResourceManager.GetString( "IDS_FOLDER");
            btnRemoveAll.Content = cResourceManager.GetString( "IDS_PAGE_REMOVEALL");
            colFileName.Header = cResourceManager.GetString("IDS_DG_FILENAME");
            colFolderPath.Header = cResourceManager.GetString("IDS_DG_FOLPATH");
            colPageCount.Header = cResourceManager.GetString("IDS_DG_PGCOUNT");
            colSize.Header = cResourceManager.GetString("IDS_DG_SIZE");
            colStatus.Header = cResourceManager.GetString("IDS_DG_STATUS");
            colAction.Header = cResourceManager.GetString("IDS_DG_ACITON");
            lblMsg.Text = cResourceManager.GetString("IDS_BATCHOCR_HEADER_MSG");
            lblMsg1.Text = cResourceManager.GetString("IDS_BATCHCONVERT_MSG1");
            lblMsg2.Text = cResourceManager.GetString("IDS_BATCHCONVERT_MSG2");
            txt_productName.Text = cResourceManager.GetString("IDS_DU_APP_NAME");
            btnConvert.Content = cResourceManager.GetString("IDS_OCRNOW");
            lblOption.Text = cResourceManager.GetString("IDS_OCROPTION") + ":";
            lblLang.Text = cResourceManager.GetString("IDS_OCR_LANG") + ":";
            lblOutputFolder.Text = cResourceManager.GetString( "IDS_BATCHCONVERT_FOLDER");
            lblConvertMode.Text = cResourceManager.GetString( "IDS_BATCHCONVERT_MODE");
            lblLayoutOption.Text = cResourceManager.GetString("IDS_LAYOUTOpt") + ":";
            lblContentOption.Text = cResourceManager.GetString("IDS_CONTENTOPT") + ":";
            lblWorksheetOption.Text = cResourceManager.GetString("IDS_WORKSHEETOPT") + ":";
            rdoAllContent.Content = cResourceManager.GetString("IDS_ALLCONTENT");
            rdoOnlyText.Content = cResourceManager.GetString("IDS_ONLYTEXT");
            rdoOnlyTable.Content = cResourceManager.GetString("IDS_ONLYTABLE");
            rdoForEachPage.Content = cResourceManager.GetString("IDS_FORPAGE");
            rdoForEachTable.Content = cResourceManager.GetString("IDS_FORTABLE");
            rdoDocument.Content = cResourceManager.GetString("IDS_FORDOC");
            rdoFlow.Content = cResourceManager.GetString("IDS_FLOWLAYOUT");
            rdoPage.Content = cResourceManager.GetString("IDS_PAGELAYOUT");
            // The resource string is used as a format pattern, and its placeholder is filled with
            // cGlobalSettings.int_2.
            txt_limit.Text = String.Format(cResourceManager.GetString("IDS_FILE_CONVERT"), cGlobalSettings.int_2);
            btnUpgradeNow.Content = cResourceManager.GetString("IDS_PURCHASENOW");
            // Assigned through the properties rather than the fields, so PropertyChanged fires for
            // each of these texts.
            Open = cResourceManager.GetString("IDS_BTN_OPEN");
            OpenFile = cResourceManager.GetString("IDS_BATCHCONVERT_OPENFILE");
            OpenFolder = cResourceManager.GetString("IDS_BATCHCONVERT_OPENFOLDER");
            Unlock = cResourceManager.GetString("IDS_TOOLTIP_UNLOCK");
            Remove = cResourceManager.GetString("IDS_PAGE_REMOVE");
            Error = cResourceManager.GetString("IDS_CONVERT_ERROR");
        }

        /// <summary>
        /// Adjusts widths and layout by the code returned from
        /// cScanSettings_0.method_16().method_0(). Any code other than "en" first widens the add
        /// buttons and the limit text, and the checks after it make further changes for "sv", "it",
        /// "fr", "ptbr" and "ru". For "fr", for example, the add widths change first, and then the
        /// convert button style, page-count column, limit alignment and note margin change as well.
        /// </summary>
        private void ContentMultilingual()
        {
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() != "en")
            {
                btnAddInner.Width = 200;
                txt_limit.Width = 300;
                btnAdd.Width = 230;
            }
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "sv") colFolderPath.Width = 130;
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "it") colStatus.Width = 155;
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr")
            {
                // FindResource throws when the key is missing; the as-cast yields null only when
                // the resource exists but is not a Style.
                btnConvert.Style = FindResource("btn_convert_styl") as Style;
                colPageCount.Width = 150;
                txt_limit.HorizontalAlignment = HorizontalAlignment.Left;
                // The negative left margin pulls the note panel 45 units to the left.
                stkNote.Margin = new System.Windows.Thickness(-45, 0, 0, 0);
            } 
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "ptbr")
            {
                colStatus.Width = 160;
                colFileName.Width = 145;
                colAction.Width = 90;
            }
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru")
            {
                colStatus.Width = 160;
                colFileName.Width = 145;
            }
        }

        /// <summary>
        /// Order matters here: product status is read before ContentMultilingual and the Trial
        /// check, and the combos are filled before ShowAddFilesScreen. The option panels are hidden
        /// last, so they start hidden whatever the selection handlers did while the combos were
        /// being filled.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Hidden first and shown again further down only for Trial.
                stkNote.Visibility = Visibility.Hidden;
                enProductStatus = ((MainWindow)App.object_0).GetProductStatus();
                ContentMultilingual();
                LoadOutputFolderComboBox();
                LoadOCROptionsData();
                ShowAddFilesScreen(bHomePageDefault);

                if (enProductStatus == cClientEnum.enProductStatus.Trial) stkNote.Visibility = Visibility.Visible;

                // Only cbConvertMode_SelectionChanged makes the layout and Excel panels visible,
                // for modes 1 and 2.
                stkWordOptions.Visibility = Visibility.Hidden;
                lblLayoutOption.Visibility = Visibility.Hidden;
                stkExcelOptions.Visibility = Visibility.Hidden;
                lblWorksheetOption.Visibility = Visibility.Hidden;
                stkExcelWorksheetOptions.Visibility = Visibility.Hidden;
                lblContentOption.Visibility = Visibility.Hidden;
            }
            catch (Exception ex)
            {
                // A failure in any step above skips the remaining ones and is passed to
                // cLogger_0.method_16; the window still opens.
                cGlobalSettings.cLogger_0.method_16("frmBatchOCR:: Window_Loaded: ", ex);
            }
        }

        /// <summary>
        /// Index 0 is the option that allows all convert modes and index 1 the option that
        /// restricts output to PDF; cbOption_SelectionChanged and BatchOCRConvert both rely on this
        /// order.
        /// </summary>
        private void LoadOCROptionsData()
        {
            try
            {
                lstOCRDataOption = new List<OCRData>();
                lstOCRDataOption.Add(new OCRData { OCROptions = cResourceManager.GetString("IDS_OCR_OPTIONS_OTHERS") });
                lstOCRDataOption.Add(new OCRData { OCROptions = cResourceManager.GetString("IDS_OCR_OPTIONS_PDF") });
                cbOption.ItemsSource = lstOCRDataOption;
                // Setting SelectedIndex here raises cbOption_SelectionChanged, which puts the
                // convert mode back on its first entry.
                cbOption.SelectedIndex = 0;
                cbOption.ToolTip = lstOCRDataOption;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchOCR|LoadOCROptionsData", ex);
            }
        }

        /// <summary>
        /// The original-folder entry starts selected, which makes BatchOCRConvert write each output
        /// next to its source file.
        /// </summary>
        private void LoadOutputFolderComboBox()
        {
            try
            {
                lstOutputFolderData = new List<OCRData>();
                lstOutputFolderData.Add(new OCRData { Content = cResourceManager.GetString("IDS_ORIGINALFOLDER") });
                lstOutputFolderData.Add(new OCRData { Content = cResourceManager.GetString("IDS_DEKSTOP") });
                lstOutputFolderData.Add(new OCRData { Content = cResourceManager.GetString("IDS_DOCUMENTS") });
                lstOutputFolderData.Add(new OCRData { Content = cResourceManager.GetString( "IDS_CUSTOMFOLDER") });
                cbOutputFolder.ItemsSource = lstOutputFolderData;
                // This assignment raises cbOutputFolder_SelectionChanged for the original-folder
                // entry, which leaves GlobalOutputFolder as it is.
                cbOutputFolder.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchOCR|LoadOutputFolderComboBox", ex);
            }
        }

        /// <summary>
        /// Every convert-mode item is made visible first, so switching back from the PDF-only
        /// option restores the full list; option 1 then hides every item except cbiPDF. Each branch
        /// sets the convert mode to index 0, the mode that BatchOCRConvert handles as PDF output.
        /// </summary>
        private void cbOption_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int index;
            try
            {
                index=cbOption.SelectedIndex;
                cbiWord.Visibility = Visibility.Visible;
                cbiExcel.Visibility = Visibility.Visible;
                cbiPPT.Visibility = Visibility.Visible;
                cbiText.Visibility = Visibility.Visible;
                cbiJPEG.Visibility = Visibility.Visible;
                cbiPNG.Visibility = Visibility.Visible;
                cbiRTF.Visibility = Visibility.Visible;
                cbiHTML.Visibility = Visibility.Visible;
                cbiPDF.Visibility = Visibility.Visible;

                switch (index)
                {
                    case 0:
                        cbConvertMode.SelectedIndex = 0;
                        break;
                    case 1:
                        cbiWord.Visibility = Visibility.Hidden;
                        cbiExcel.Visibility = Visibility.Hidden;
                        cbiPPT.Visibility = Visibility.Hidden;
                        cbiText.Visibility = Visibility.Hidden;
                        cbiJPEG.Visibility = Visibility.Hidden;
                        cbiPNG.Visibility = Visibility.Hidden;
                        cbiRTF.Visibility = Visibility.Hidden;
                        cbiHTML.Visibility = Visibility.Hidden;
                        cbConvertMode.SelectedIndex = 0;
                        break;
                    default:
                        cbConvertMode.SelectedIndex = 0;
                        break;
                }

                // Resets every row's status to None, because results from an earlier run no longer
                // match the new choice.
                GetTable();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchOCR|CbOption_SelectionChanged", ex);
            }
        }

        /// <summary>
        /// Index 1 is the Word mode and shows the layout options, and index 2 is the Excel mode and
        /// shows the content and worksheet options, matching cases 1 and 2 in BatchOCRConvert;
        /// every other mode hides both panels.
        /// </summary>
        private void cbConvertMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int index;
            try
            {
                index = cbConvertMode.SelectedIndex;
                switch(index)
                {
                    case 1:
                        stkWordOptions.Visibility = Visibility.Visible;
                        lblLayoutOption.Visibility = Visibility.Visible;
                        stkExcelOptions.Visibility = Visibility.Hidden;
                        lblWorksheetOption.Visibility = Visibility.Hidden;
                        stkExcelWorksheetOptions.Visibility = Visibility.Hidden;
                        lblContentOption.Visibility = Visibility.Hidden;
                        break;
                    case 2:
                        stkWordOptions.Visibility = Visibility.Hidden;
                        lblLayoutOption.Visibility = Visibility.Hidden;
                        stkExcelOptions.Visibility = Visibility.Visible;
                        lblWorksheetOption.Visibility = Visibility.Visible;
                        stkExcelWorksheetOptions.Visibility = Visibility.Visible;
                        lblContentOption.Visibility = Visibility.Visible;
                        break;
                    default:
                        stkWordOptions.Visibility = Visibility.Hidden;
                        lblLayoutOption.Visibility = Visibility.Hidden;
                        stkExcelOptions.Visibility = Visibility.Hidden;
                        lblWorksheetOption.Visibility = Visibility.Hidden;
                        stkExcelWorksheetOptions.Visibility = Visibility.Hidden;
                        lblContentOption.Visibility = Visibility.Hidden;
                        break;
                }

                GetTable();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchOCR|CbConvertMode_SelectionChanged", ex);
            }
        }

        /// <summary>
        /// The file list lives on MainWindow as observableCollection_3 and AddRecords reuses it, so
        /// it is cleared here to keep the next batch OCR window from starting with these files.
        /// ItemsSource is set to null before Items.Clear because WPF throws when Items is changed
        /// while ItemsSource is set.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            dataGrid.ItemsSource = null;
            dataGrid.Items.Clear();
            if (((MainWindow)App.object_0).observableCollection_3 != null) ((MainWindow)App.object_0).observableCollection_3.Clear();
            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmBatchOCR_0, null); 
        }

        /// <summary>
        /// Collects every .pdf under the picked folder, subfolders included. An empty result shows
        /// the only-PDF message and returns before the tracking call, while a cancelled dialog
        /// still reaches it.
        /// </summary>
        private void cbAddFolder_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                string[] getFiles = null;
                CommonOpenFileDialog dlg = new CommonOpenFileDialog();
                dlg.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                dlg.IsFolderPicker = true;
                if (dlg.ShowDialog() == CommonFileDialogResult.Ok)
                {
                    // GetFiles gives an empty array when nothing matches, so the count is what
                    // leads to the message.
                    getFiles = Directory.GetFiles(dlg.FileName, "*.pdf", SearchOption.AllDirectories);
                    if (getFiles != null && getFiles.Count() > 0)
                        AddRecords(getFiles);
                    else
                    {
                        ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_SELECT_ONLYPDF"), (Window)App.object_0, false);
                        return;
                    }
                }
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.AddFolderBtn.ToString(), cTrackingParameters.eProductName.BatchOCRWindow.ToString(), true, true);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchOCR|cbAddFolder_PreviewMouseLeftButtonDown", ex);
            }
        }

        /// <summary>
        /// Trial status turns off multi-select, so a Trial user adds one file per dialog; a
        /// cancelled dialog or an empty selection returns without the tracking call.
        /// </summary>
        private void cbAddFiles_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                cClientEnum.enProductStatus enStatus = ((MainWindow)App.object_0).GetProductStatus();
                // Names are not validated while file and path existence are still checked, and the
                // filter lists only .pdf names.
                Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog() { CheckFileExists = true, CheckPathExists = true, ValidateNames = false };
                openFileDialog.Filter = "PDF Files|*.pdf";
                openFileDialog.Title = "Select a file";
                if (enStatus == cClientEnum.enProductStatus.Trial) openFileDialog.Multiselect = false; else openFileDialog.Multiselect = true;
                if (openFileDialog.ShowDialog() != true) return;

                if (openFileDialog.FileNames.Length == 0) return;

                AddRecords(openFileDialog.FileNames);
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.AddFileBtn.ToString(), cTrackingParameters.eProductName.BatchOCRWindow.ToString(), true, true);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchOCR|cbAddFiles_PreviewMouseLeftButtonDown", ex);
            }
        }

        /// <summary>
        /// Looks for an entry whose filePath equals the given path using ordinal, case-sensitive
        /// string equality, so C:\a.pdf and c:\A.PDF count as two different files. Any exception is
        /// logged and the path is reported as not present.
        /// </summary>
        bool IsExist(string values)
        {
            bool b = false;
            try 
            {
                var rt = ((MainWindow)App.object_0).observableCollection_3.Where(x => x.filePath == values).FirstOrDefault();
                if (rt != null) b = true;
            }
            catch(Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchOCR:: IsExist: ", ex);
            }
            return b;
        }

        /// <summary>
        /// A wait window is shown for the whole loop and closed in finally, whether or not an error
        /// occurs. For each kept path it builds a cPdfDetails with name, folder, size and
        /// protection flag, and it takes the page count by opening the file with PdfLoadedDocument,
        /// which for a protected file happens only when a password is at hand.
        /// </summary>
        internal void AddRecords(string[] pdffiles)
        {
            // Reassigned on each add, so PropertyChanged fires again for the Open text.
            Open = cResourceManager.GetString("IDS_BTN_OPEN");
            ucSingleThumbNailView view = null;
            // Compared below with each protected file; it may be null.
            view = cGlobalSettings.smethod_126();

            // Any earlier wait window reference is dropped, and a new one is created for this add.
            if (((MainWindow)App.object_0).frmWait_0 != null) ((MainWindow)App.object_0).frmWait_0 = null;
            ((MainWindow)App.object_0).frmWait_0 = new frmWait(cResourceManager.GetString("IDS_WAIT"), null);
            ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmWait_0, (Window)App.object_0, false);

            // Created on first use; later adds append to the same collection, so files from
            // earlier adds stay listed.
            if (((MainWindow)App.object_0).observableCollection_3 == null) ((MainWindow)App.object_0).observableCollection_3 = new ObservableCollection<cPdfDetails>();
            try
            {
                foreach (string sPdfPath in pdffiles)
                {
                    cPdfDetails cpdatItem = null;
                    PdfLoadedDocument pdfDocument = null;
                    // ToLower on the extension lets .PDF and .Pdf pass, and a path already in the
                    // list is skipped without a message.
                    if (Path.GetExtension(sPdfPath).ToLower().Trim() == ".pdf" && !IsExist(sPdfPath))
                    {
                        // Paths of 256 characters or more are skipped without a message, so a deep
                        // folder can add fewer files than it holds.
                        if (sPdfPath.Length<256)
                        {
                            cpdatItem = new cPdfDetails() { filePath = sPdfPath, fileName = Path.GetFileName(sPdfPath), folderPath = Path.GetDirectoryName(sPdfPath), ProcessStatus = eBatchDataProcessStatus.None };

                            // bProtect starts collapsed and is made visible below only for
                            // protected files that stay closed for lack of a matching view.
                            cpdatItem.IsProtected = PDFActionManager.smethod_1().method_18(sPdfPath);
                            cpdatItem.bProtect = Visibility.Collapsed;
                            cpdatItem.bEditable = true;

                            FileInfo fileInfo = new FileInfo(sPdfPath);
                            // File length is divided by 1024 as a float and turned into a string
                            // in the current culture before method_29 gets it; for example 1536
                            // bytes gives 1.5 and 2048 gives 2.
                            cpdatItem.size = ((MainWindow)App.object_0).method_29(Convert.ToString(fileInfo.Length / 1024f));
                            
                            if (cpdatItem.IsProtected == true)
                            {
                                // The else binds to the view check, not to CheckAutoPwds. When
                                // CheckAutoPwds returns true, nothing more happens here. When it
                                // returns false and view belongs to this file (paths compared
                                // trimmed and ignoring case), the file is opened with
                                // view.string_1 only if view.bool_0 is true and string_1 is not
                                // empty, which also records pagecount and password; otherwise
                                // nothing is set. When view is null or belongs to another file,
                                // bProtect becomes Visible.
                                if (PdfConvert.GetInstance().CheckAutoPwds(cpdatItem) == false) if (view != null && view.method_2().ToLower().Trim().Equals(cpdatItem.filePath.ToLower().Trim())) { if (view.bool_0 == true && !string.IsNullOrEmpty(view.string_1)) { pdfDocument = new PdfLoadedDocument(sPdfPath, view.string_1); cpdatItem.pagecount = pdfDocument.Pages.Count; cpdatItem.password = view.string_1; } } else { cpdatItem.bProtect = Visibility.Visible; }    
                            }
                            else
                            {
                                try
                                {
                                    pdfDocument = new PdfLoadedDocument(sPdfPath);
                                    cpdatItem.pagecount = pdfDocument.Pages.Count;
                                }
                                catch (Exception ex)
                                {
                                    // An unreadable file is still listed, and its OCR fails; the other files are added.
                                    cGlobalSettings.cLogger_0.method_16("frmBatchOCR|AddRecords: " + sPdfPath, ex);
                                }
                            }
                            // Close(true) closes the loaded document completely; pdfDocument is
                            // still null for protected files left closed and for failed opens, and
                            // the item is added in every case, even with no page count.
                            if (pdfDocument != null) pdfDocument.Close(true);
                            ((MainWindow)App.object_0).observableCollection_3.Add(cpdatItem);
                        }                        
                    }
                }

                // Only when the list has entries does the window switch to the file grid, rebind
                // it and reset every status; when no file was kept and the list is empty, the home
                // screen stays.
                if (((MainWindow)App.object_0).observableCollection_3 != null && ((MainWindow)App.object_0).observableCollection_3.Count > 0)
                {
                    ShowAddFilesScreen();
                    dataGrid.ItemsSource = ((MainWindow)App.object_0).observableCollection_3;
                    dataGrid.UpdateLayout();
                    GetTable(); 
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchOCR|AddRecords", ex);
            }
            finally
            {
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, null);
                view = null;
            }
        }

        /// <summary>
        /// Enables btnConvert and sets every row back to None. All is used only to visit each item,
        /// and the lambda returns true so that no item is skipped; an empty or null list only
        /// enables the button.
        /// </summary>
        private void GetTable()
        {
            btnConvert.IsEnabled = true;
            if (((MainWindow)App.object_0).observableCollection_3 != null && ((MainWindow)App.object_0).observableCollection_3.Count > 0)
            {
                ((MainWindow)App.object_0).observableCollection_3.All(p => { p.ProcessStatus = eBatchDataProcessStatus.None; return true; });
            }
        }

        /// <summary>
        /// Clears the shared list and returns to the home screen, which disables btnConvert;
        /// ItemsSource is cleared first for the same reason as in btnClose_Click.
        /// </summary>
        private void btnRemoveAll_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                dataGrid.ItemsSource = null;
                dataGrid.Items.Clear();
                ((MainWindow)App.object_0).observableCollection_3.Clear();
                ShowAddFilesScreen(true);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchOCR|btnRemoveAll_Click", ex);
            }
        }

        /// <summary>
        /// Switches between the empty home grid and the file grid; btnConvert is enabled only with
        /// the file grid.
        /// </summary>
        private void ShowAddFilesScreen(bool bShowHome = false)
        {
            if (bShowHome)
            {
                btnConvert.IsEnabled = false;
                BatchLable.Visibility = Visibility.Hidden;
                grdHome.Visibility = Visibility.Visible;
                grdMain.Visibility = Visibility.Hidden;
            }
            else
            {
                btnConvert.IsEnabled = true;
                BatchLable.Visibility = Visibility.Visible;
                grdHome.Visibility = Visibility.Hidden;
                grdMain.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Runs through Dispatcher.Invoke so the worker thread can call it; on the UI thread,
        /// Invoke runs the lambda at once. True locks the bottom row, the footer and every row's
        /// bEditable and disables btnConvert; false unlocks them but leaves btnConvert as it is, so
        /// GetTable or ShowAddFilesScreen is what enables it again.
        /// </summary>
        private void ProcessEnabledDisabled(bool bProcess)
        {
            this.Dispatcher.Invoke((Action)(() =>
            {
                try
                {
                    if (!bProcess)
                    {
                        grdBottomRow.IsEnabled = true;
                        grdfooter1.IsEnabled = true;
                        ((MainWindow)App.object_0).observableCollection_3.All(p => { p.bEditable = true; return true; });
                    }
                    else
                    {
                        btnConvert.IsEnabled = false;
                        grdBottomRow.IsEnabled = false;
                        grdfooter1.IsEnabled = false;
                        ((MainWindow)App.object_0).observableCollection_3.All(p => { p.bEditable = false; return true; });
                    }
                }
                catch (Exception ex)
                {
                    cGlobalSettings.cLogger_0.method_16("ProcessEnabledDisabled", ex);
                }
            }));
        }

        /// <summary>
        /// A run is refused while any row is protected and still has a null password. Otherwise
        /// BatchOCRConvert runs on a new thread, which is a foreground thread by default, so the
        /// window stays responsive while files are converted one by one, and the tracking call runs
        /// after conversion has already started.
        /// </summary>
        private void btnConvert_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                List<cPdfDetails> lstProtected = ((MainWindow)App.object_0).observableCollection_3.Where(x => x.IsProtected == true && x.password == null).ToList();
                if (lstProtected.Count() > 0)
                {
                    ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_BATCHCONVERT_MSG"), (Window)App.object_0, false);
                    return;
                }

                Thread t = new Thread(BatchOCRConvert);
                t.Name = "BatchConvert";
                t.Start();
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.PerformOcrBtn.ToString(), cTrackingParameters.eProductName.BatchOCRWindow.ToString(), true, true);
            }
            catch(Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("btnConvert_Click", ex);
            }
        }

        /// <summary>
        /// Runs on the worker thread: controls are read and changed only through Dispatcher.Invoke,
        /// while pdfItem properties are set directly from this thread. outputPath is passed by ref
        /// to each converter, so the value a converter leaves in it is stored as the row's outPath,
        /// and for the last row it is also where the summary folder comes from.
        /// </summary>
        private void BatchOCRConvert()
        {
            // index is the OCR option (1 means PDF only), xindex is the convert mode, and Todir is
            // true when the output combo is on its first, original-folder entry.
            int index = 0; 
            int xindex = 0;
            bool Todir = false;
            bool bResult = false;
            string outputPath = string.Empty;
            string docOutputPath;
            string fileoutput = string.Empty;
            ProcessEnabledDisabled(true);
            this.Dispatcher.Invoke((Action)(() =>
            {
                try
                {
                    index = cbOption.SelectedIndex;
                    xindex = cbConvertMode.SelectedIndex;
                    Todir = cbOutputFolder.SelectedIndex == 0 ? true : false;
                }
                catch (Exception ex)
                {
                    cGlobalSettings.cLogger_0.method_16("BatchOCRConvert Inner Exception", ex);
                }
            }));

            // Rows are converted one at a time in list order; each row starts from
            // GlobalOutputFolder, which is replaced by the row's own folder when Todir is true.
            foreach (cPdfDetails pdfItem in ((MainWindow)App.object_0).observableCollection_3)
            {
                outputPath = GlobalOutputFolder;
                if (Todir == true)
                    outputPath = GetDirectoryPath(pdfItem);

                // Waiting marks the row as in progress until the result below sets Complete or
                // Failed.
                pdfItem.CurrentProcess = eBatchProcess.Convert;
                pdfItem.ProcessStatus = eBatchDataProcessStatus.Waiting;

                // xindex follows the convert-mode order: 0 PDF, 1 Word, 2 Excel, 3 PPT, 4 text, 5
                // JPEG, 6 PNG, 7 RTF, 8 HTML. Each case copies the matching fields of the shared
                // convertOptions into a fresh ComPDFKit options object before it calls the
                // converter.
                switch (xindex)
                {
                    case 0:
                        // With the PDF-only OCR option, PerformOCR handles the row and the
                        // two-step route below is skipped.
                        if (index == 1)
                        {
                            bResult = OCROperations.Instance.PerformOCR(pdfItem, ref outputPath);
                            break;
                        }
                        // Without the PDF-only option, a PDF result is built in two steps: OCR to
                        // a docx file, then that docx file converted to PDF.
                        ComPDFKit_Conversion.Options.CPDFConvertWordOptions convertOptions = new CPDFConvertWordOptions();
                        convertOptions.OCRLanguage = OCROperations.Instance.convertOptions.language;
                        convertOptions.IsAllowOCR = OCROperations.Instance.convertOptions.bool_0;
                        convertOptions.IsContainOCRBgImage = OCROperations.Instance.convertOptions.bool_2;
                        convertOptions.IsContainAnnotations = OCROperations.Instance.convertOptions.bool_3;
                        convertOptions.IsContainImages = OCROperations.Instance.convertOptions.bool_4;
                        convertOptions.LayoutOpts = OCROperations.Instance.convertOptions.layout;
                        // The folder is saved before the call because outputPath is passed by ref
                        // and may come back changed.
                        docOutputPath = outputPath;
                        bResult = OCROperations.Instance.PerformWordOCR(pdfItem, convertOptions, ref outputPath, ref fileoutput);
                        if (bResult)
                        {
                            // Example: for C:\Docs\scan.pdf with C:\Docs as docOutputPath, the
                            // target starts as C:\Docs\scan_OCR, GetFileNameWhenfilealreadyexist
                            // turns it into the final name, the file read for the PDF step is
                            // C:\Docs\scan.docx, and that docx file is deleted afterwards.
                            string strOutPutPath = Path.GetFileNameWithoutExtension(pdfItem.filePath) + "_OCR";
                            strOutPutPath = Path.Combine(docOutputPath, strOutPutPath);
                            string newFileName = ((ucMain)((MainWindow)App.object_0).oMain).GetFileNameWhenfilealreadyexist(strOutPutPath);
                            string filename = Path.GetFileNameWithoutExtension(pdfItem.filePath);
                            bResult = PdfCreate.Instance.AsposeWordToPdfConvert(Path.Combine(docOutputPath, filename + ".docx"), newFileName);
                            // The row's output then points at the new PDF rather than the docx
                            // file.
                            outputPath = newFileName;
                            try
                            {
                                //Delete Output Temp Word File 
                                string strOutPutPath2 = Path.Combine(docOutputPath, filename + ".docx");
                                // A failed delete is only logged, and the row keeps its result
                                // from the PDF step.
                                File.Delete(strOutPutPath2);
                            }
                            catch (Exception ex)
                            {
                                cGlobalSettings.cLogger_0.method_16("Unable to delete file:", ex);
                            }
                        }
                        break;
                    case 1:
                        // Word output uses the same fields as the first step of mode 0, including
                        // the layout option.
                        ComPDFKit_Conversion.Options.CPDFConvertWordOptions options = new CPDFConvertWordOptions();
                        options.OCRLanguage = OCROperations.Instance.convertOptions.language;
                        options.IsAllowOCR = OCROperations.Instance.convertOptions.bool_0;
                        options.IsContainOCRBgImage = OCROperations.Instance.convertOptions.bool_2;
                        options.IsContainAnnotations = OCROperations.Instance.convertOptions.bool_3;
                        options.IsContainImages = OCROperations.Instance.convertOptions.bool_4;
                        options.LayoutOpts = OCROperations.Instance.convertOptions.layout;
                        bResult = OCROperations.Instance.PerformWordOCR(pdfItem, options, ref outputPath, ref fileoutput);
                        break;
                    case 2:
                        // Excel output adds the content and worksheet options chosen with the
                        // radio buttons.
                        ComPDFKit_Conversion.Options.CPDFConvertExcelOptions cpdfConvertExcelOptions1 = new CPDFConvertExcelOptions();
                        cpdfConvertExcelOptions1.OCRLanguage = OCROperations.Instance.convertOptions.language;
                        cpdfConvertExcelOptions1.IsAllowOCR = OCROperations.Instance.convertOptions.bool_0;
                        cpdfConvertExcelOptions1.IsContainOCRBgImage = OCROperations.Instance.convertOptions.bool_2;
                        cpdfConvertExcelOptions1.IsContainAnnotations = OCROperations.Instance.convertOptions.bool_3;
                        cpdfConvertExcelOptions1.IsContainImages = OCROperations.Instance.convertOptions.bool_4;
                        cpdfConvertExcelOptions1.ContentOpts = OCROperations.Instance.convertOptions.contentOption;
                        cpdfConvertExcelOptions1.WorksheetOpts = OCROperations.Instance.convertOptions.worksheetOption;
                        bResult = OCROperations.Instance.PerformExcelOCR(pdfItem, cpdfConvertExcelOptions1, ref outputPath, ref fileoutput);
                        break;
                    case 3:
                        // No layout option is set for PPT output.
                        ComPDFKit_Conversion.Options.CPDFConvertPPTOptions cpdfConvertPPTOptions = new CPDFConvertPPTOptions();
                        cpdfConvertPPTOptions.OCRLanguage = OCROperations.Instance.convertOptions.language;
                        cpdfConvertPPTOptions.IsAllowOCR = OCROperations.Instance.convertOptions.bool_0;
                        cpdfConvertPPTOptions.IsContainOCRBgImage = OCROperations.Instance.convertOptions.bool_2;
                        cpdfConvertPPTOptions.IsContainAnnotations = OCROperations.Instance.convertOptions.bool_3;
                        cpdfConvertPPTOptions.IsContainImages = OCROperations.Instance.convertOptions.bool_4;
                        bResult = OCROperations.Instance.PerformPPTOCR(pdfItem, cpdfConvertPPTOptions, ref outputPath, ref fileoutput);
                        break;
                    case 4:
                        // Text output takes only the language and the allow-OCR flag.
                        ComPDFKit_Conversion.Options.CPDFConvertTxtOptions cpdfConvertTxtOptions = new CPDFConvertTxtOptions();
                        cpdfConvertTxtOptions.OCRLanguage = OCROperations.Instance.convertOptions.language;
                        cpdfConvertTxtOptions.IsAllowOCR = OCROperations.Instance.convertOptions.bool_0;
                        bResult = OCROperations.Instance.PerformTextOCR(pdfItem, cpdfConvertTxtOptions, ref outputPath, ref fileoutput);
                        break;
                    case 5:
                        // JPEG and PNG differ only in ImageType; both go to PerformJpegOCR and
                        // take the DPI from convertOptions, and no language is set.
                        ComPDFKit_Conversion.Options.CPDFConvertImgOptions cpdfConvertImgOptions = new CPDFConvertImgOptions();
                        cpdfConvertImgOptions.IsContainAnnotations = OCROperations.Instance.convertOptions.bool_3;
                        cpdfConvertImgOptions.ImageType = ImgType.JPEG;
                        cpdfConvertImgOptions.ImageDpi = OCROperations.Instance.convertOptions.dpi;
                        bResult = OCROperations.Instance.PerformJpegOCR(pdfItem, cpdfConvertImgOptions, ref outputPath, ref fileoutput);
                        break;
                    case 6:
                        ComPDFKit_Conversion.Options.CPDFConvertImgOptions cpdfConvertImgOptions1 = new CPDFConvertImgOptions();
                        cpdfConvertImgOptions1.IsContainAnnotations = OCROperations.Instance.convertOptions.bool_3;
                        cpdfConvertImgOptions1.ImageType = ImgType.PNG;
                        cpdfConvertImgOptions1.ImageDpi = OCROperations.Instance.convertOptions.dpi;
                        bResult = OCROperations.Instance.PerformJpegOCR(pdfItem, cpdfConvertImgOptions1, ref outputPath, ref fileoutput);
                        break;
                    case 7:
                        // RTF takes the same fields as Word except the layout option.
                        ComPDFKit_Conversion.Options.CPDFConvertRTFOptions cpdfConvertRTFOptions = new CPDFConvertRTFOptions();
                        cpdfConvertRTFOptions.OCRLanguage = OCROperations.Instance.convertOptions.language;
                        cpdfConvertRTFOptions.IsAllowOCR = OCROperations.Instance.convertOptions.bool_0;
                        cpdfConvertRTFOptions.IsContainOCRBgImage = OCROperations.Instance.convertOptions.bool_2;
                        cpdfConvertRTFOptions.IsContainAnnotations = OCROperations.Instance.convertOptions.bool_3;
                        cpdfConvertRTFOptions.IsContainImages = OCROperations.Instance.convertOptions.bool_4;
                        bResult = OCROperations.Instance.PerformRtfOCR(pdfItem, cpdfConvertRTFOptions, ref outputPath, ref fileoutput);
                        break;
                    case 8:
                        // HTML adds the page and navigation-pane option.
                        ComPDFKit_Conversion.Options.CPDFConvertHTMLOptions cpdfConvertHTMLOptions = new CPDFConvertHTMLOptions();
                        cpdfConvertHTMLOptions.OCRLanguage = OCROperations.Instance.convertOptions.language;
                        cpdfConvertHTMLOptions.IsAllowOCR = OCROperations.Instance.convertOptions.bool_0;
                        cpdfConvertHTMLOptions.IsContainOCRBgImage = OCROperations.Instance.convertOptions.bool_2;
                        cpdfConvertHTMLOptions.IsContainAnnotations = OCROperations.Instance.convertOptions.bool_3;
                        cpdfConvertHTMLOptions.IsContainImages = OCROperations.Instance.convertOptions.bool_4;
                        cpdfConvertHTMLOptions.PageAndNavigationPaneOpts = OCROperations.Instance.convertOptions.pageAndNaviOption;
                        bResult = OCROperations.Instance.PerformHTMLOCR(pdfItem, cpdfConvertHTMLOptions, ref outputPath, ref fileoutput);
                        break;
                }

                // bVisible is shown for every row and collapsed again below for modes 0, 5 and 6,
                // that is PDF, JPEG and PNG output.
                pdfItem.bVisible = Visibility.Visible;

                if (bResult == true)
                {
                    pdfItem.ProcessStatus = eBatchDataProcessStatus.Complete;
                }
                else
                {
                    pdfItem.ProcessStatus = eBatchDataProcessStatus.Failed;
                }

                if (xindex == 0 || xindex == 5 || xindex == 6)
                    pdfItem.bVisible = Visibility.Collapsed;

                // Stored on the row whether or not conversion succeeded; btnGotoLocation_Click and
                // btnView_Click open this value.
                pdfItem.outPath = outputPath;
                // Raises PropertyChanged for the error text again after each row.
                Error = cResourceManager.GetString("IDS_CONVERT_ERROR");
            }
            // The summary is built on the UI thread once every row is done; at that point each row
            // holds the Complete or Failed status set by the loop above.
            this.Dispatcher.Invoke((Action)(() =>
            {
                try
                {
                    ProcessEnabledDisabled(false);
                    BatchSummaryData batchSummary = new BatchSummaryData();
                    batchSummary.ActionConvert = eActionConvert;
                    batchSummary.FailedFiles = ((MainWindow)App.object_0).observableCollection_3.Where(p => p.ProcessStatus == eBatchDataProcessStatus.Failed).Count();
                    batchSummary.TotalFiles = ((MainWindow)App.object_0).observableCollection_3.Count;
                    batchSummary.SuccessfulFiles = ((MainWindow)App.object_0).observableCollection_3.Where(p => p.ProcessStatus == eBatchDataProcessStatus.Complete).Count();
                    batchSummary.ProtectedFiles = ((MainWindow)App.object_0).observableCollection_3.Where(p => p.ProcessStatus == eBatchDataProcessStatus.Corrupt).Count();
                    batchSummary.SkippedFiles = ((MainWindow)App.object_0).observableCollection_3.Where(p => p.ProcessStatus == eBatchDataProcessStatus.Skipped).Count();
                    batchSummary.OutputSourceFolder = Todir;
                    // Folder of the last row's outputPath; for example a last outputPath of
                    // C:\Out\scan.docx gives C:\Out.
                    batchSummary.OutputPath = Path.GetDirectoryName(outputPath);
                    // eBatchProcess_0 is set to OCR just before the summary window is shown.
                    cGlobalSettings.eBatchProcess_0 = eBatchProcess.OCR;
                    ((MainWindow)App.object_0).ShowBatchProcessSummary(this, batchSummary);
                }
                catch (Exception ex)
                {
                    // When building the summary fails, the controls are still unlocked.
                    cGlobalSettings.cLogger_0.method_16("BatchOCR Inner Exception", ex);
                    ProcessEnabledDisabled(false);
                }
            }));
        }

        /// <summary>
        /// Keeps only dropped paths ending in .pdf, ignoring case, and passes them to AddRecords;
        /// dropped folders have no extension and are left out. A drop with no PDF shows the
        /// only-PDF message, and a drop without file data does nothing.
        /// </summary>
        private void brdMain_Drop(object sender, DragEventArgs e)
        {
            List<string> dropfiles = null;
            try
            {
                ((MainWindow)App.object_0).GetProductStatus();

                dropfiles = new List<string>();
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    string[] getFiles = null;
                    string[] dropfile = (string[])e.Data.GetData(DataFormats.FileDrop);
                    foreach (string filepath in dropfile)
                    {
                        string extension = Path.GetExtension(filepath);
                        if (extension.Equals(".pdf", StringComparison.CurrentCultureIgnoreCase)) dropfiles.Add(filepath);
                    }

                    if (dropfiles != null && dropfiles.Count > 0)
                    {
                        getFiles = dropfiles.ToArray();
                        e.Effects = DragDropEffects.None;
                        AddRecords(getFiles);
                    }
                    else
                    {
                        ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_SELECT_ONLYPDF"), (Window)App.object_0, false);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchOCR|brdMain_Drop", ex);
            }
        }

        /// <summary>
        /// The button's Tag carries the row's cPdfDetails; a new frmBatchPassword for that row
        /// replaces any earlier one on MainWindow and is shown through Show_Progress.
        /// </summary>
        private void btnUnlock_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Control c = (Control)sender;
                if (c.Tag != null)
                {
                    cPdfDetails pdf = (cPdfDetails)c.Tag;
                    if (pdf != null)
                    {
                        ((MainWindow)App.object_0).frmBatchPassword_0 = null;
                        ((MainWindow)App.object_0).frmBatchPassword_0 = new frmBatchPassword(pdf);
                        ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmBatchPassword_0, null, true);
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchOCR|btnUnlock_Click", ex);
            }
        }

        /// <summary>
        /// Removes the tagged row from the shared list; when the list becomes empty, the grid is
        /// unbound and the home screen returns, which disables btnConvert.
        /// </summary>
        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Control c = (Control)sender;
                if (c.Tag != null)
                {
                    cPdfDetails pdf = (cPdfDetails)c.Tag;
                    if (pdf != null)
                    {
                        ((MainWindow)App.object_0).observableCollection_3.Remove(pdf);
                        if (((MainWindow)App.object_0).observableCollection_3 != null && ((MainWindow)App.object_0).observableCollection_3.Count <= 0)
                        {
                            dataGrid.ItemsSource = null;
                            dataGrid.Items.Clear();
                            ShowAddFilesScreen(true);
                        }
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchOCR|btnRemove_Click", ex);
            }
        }

        private void btnUpgradeNow_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.object_0).method_56(cTrackingParameters.eNagName.BatchOCR.ToString(), cTrackingParameters.eNagActionType.UpgradeNow.ToString(), -1);
        }

        /// <summary>
        /// The combo index is cast straight to cClientEnum.eOutputFolder, so the entry order in
        /// lstOutputFolderData has to match that enum. The original-folder case leaves
        /// GlobalOutputFolder untouched, because BatchOCRConvert then uses each file's own folder,
        /// and every path ends with GetTable, which resets row statuses.
        /// </summary>
        private void cbOutputFolder_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            cClientEnum.eOutputFolder oFolderType = (cClientEnum.eOutputFolder)cbOutputFolder.SelectedIndex;
            switch (oFolderType)
            {
                case cClientEnum.eOutputFolder.Org:
                    break;
                case cClientEnum.eOutputFolder.Dekstop:
                    CustomOutputFolder = GlobalOutputFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    break;
                case cClientEnum.eOutputFolder.Documents:
                    CustomOutputFolder = GlobalOutputFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    break;
                case cClientEnum.eOutputFolder.Custom:
                    CommonOpenFileDialog dlg = new CommonOpenFileDialog();
                    dlg.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    dlg.IsFolderPicker = true;
                    if (dlg.ShowDialog() == CommonFileDialogResult.Ok)
                    {
                        CustomOutputFolder = GlobalOutputFolder = dlg.FileName;
                        AddFolderPath(dlg.FileName);
                    }
                    else
                    {
                        // Cancelling the picker selects index 2, the documents entry, which raises
                        // this handler again and sets the documents folder.
                        cbOutputFolder.SelectedIndex = 2;
                    }
                    break;
                // Takes the last entry's text as the folder, which after AddFolderPath is the
                // picked path; for example, after picking D:\Out, GlobalOutputFolder becomes
                // D:\Out.
                default:
                    if (lstOutputFolderData != null && lstOutputFolderData.Count > 0)
                    {
                        OCRData ocData = lstOutputFolderData.LastOrDefault();
                        CustomOutputFolder = GlobalOutputFolder = ocData.Content.Trim().ToString();
                    }
                    break;
            }
            GetTable();
        }

        /// <summary>
        /// Rebuilds the output-folder list from the four fixed entries plus the picked path and
        /// selects that fifth entry, which raises cbOutputFolder_SelectionChanged again. Picking
        /// another folder later replaces the path, so at most one custom path is listed.
        /// </summary>
        void AddFolderPath(string filepath)
        {
            lstOutputFolderData.Clear();
            lstOutputFolderData = new List<OCRData>();
            lstOutputFolderData.Add(new OCRData { Content = cResourceManager.GetString("IDS_ORIGINALFOLDER") });
            lstOutputFolderData.Add(new OCRData { Content = cResourceManager.GetString( "IDS_DEKSTOP") });
            lstOutputFolderData.Add(new OCRData { Content = cResourceManager.GetString( "IDS_DOCUMENTS") });
            lstOutputFolderData.Add(new OCRData { Content = cResourceManager.GetString("IDS_CUSTOMFOLDER") });
            lstOutputFolderData.Add(new OCRData { Content = filepath });
            cbOutputFolder.ItemsSource = lstOutputFolderData;
            cbOutputFolder.SelectedIndex = 4;
        }

        /// <summary>
        /// Returns the row's own folder and also stores it in GlobalOutputFolder, so after an
        /// original-folder run the static holds the last file's folder.
        /// </summary>
        private string GetDirectoryPath(cPdfDetails pdfItem)
        {
            return GlobalOutputFolder = Path.GetDirectoryName(pdfItem.filePath);
        }

        /// <summary>
        /// Both this handler and btnView_Click pass the row's outPath to MainWindow.method_51; they
        /// differ only in the flag, false here and true there.
        /// </summary>
        private void btnGotoLocation_Click(object sender, MouseButtonEventArgs e)
        {
            var element = ((Control)sender);
            cPdfDetails cpdatItem;
            if (element.Tag != null)
            {
                cpdatItem = (cPdfDetails)element.Tag;
                if (cpdatItem != null)
                    ((MainWindow)App.object_0).method_51(cpdatItem.outPath, false);
            }
        }

        private void btnView_Click(object sender, MouseButtonEventArgs e)
        {
            var element = ((Control)sender);
            cPdfDetails cpdatItem;
            if (element.Tag != null)
            {
                cpdatItem = (cPdfDetails)element.Tag;
                if (cpdatItem != null)
                    ((MainWindow)App.object_0).method_51(cpdatItem.outPath, true);
            }
        }

        /// <summary>
        /// The combo index is cast to COCRLanguage, so the item order has to follow that enum's
        /// order.
        /// </summary>
        private void cbLang_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(OCROperations.Instance.convertOptions != null)
                OCROperations.Instance.convertOptions.language = (COCRLanguage)cbLang.SelectedIndex;
        }

        /// <summary>
        /// Page layout maps to LayoutOptions.ORIGINAL and flow layout to FLOW; only Word output and
        /// the docx step of mode 0 read this value.
        /// </summary>
        private void rdoPage_Click(object sender, RoutedEventArgs e)
        {
            if (OCROperations.Instance.convertOptions != null)
                OCROperations.Instance.convertOptions.layout = LayoutOptions.ORIGINAL;
        }

        private void rdoFlow_Click(object sender, RoutedEventArgs e)
        {
            if (OCROperations.Instance.convertOptions != null)
                OCROperations.Instance.convertOptions.layout = LayoutOptions.FLOW;
        } 

        /// <summary>
        /// BatchOCRConvert reads the content and worksheet choices only for Excel output.
        /// </summary>
        private void rdoAllContent_Click(object sender, RoutedEventArgs e)
        {
            if (OCROperations.Instance.convertOptions != null)
                OCROperations.Instance.convertOptions.contentOption = ContentOptions.AllContent;
        }

        private void rdoOnlyText_Click(object sender, RoutedEventArgs e)
        {
            if (OCROperations.Instance.convertOptions != null)
                OCROperations.Instance.convertOptions.contentOption = ContentOptions.OnlyText;
        }

        private void rdoOnlyTable_Click(object sender, RoutedEventArgs e)
        {
            if (OCROperations.Instance.convertOptions != null)
                OCROperations.Instance.convertOptions.contentOption = ContentOptions.OnlyTable;
        }

        private void rdoForEachPage_Click(object sender, RoutedEventArgs e)
        {
            if (OCROperations.Instance.convertOptions != null)
                OCROperations.Instance.convertOptions.worksheetOption = WorksheetOptions.FOREACH_PAGE;
        }

        private void rdoForEachTable_Click(object sender, RoutedEventArgs e)
        {
            if (OCROperations.Instance.convertOptions != null)
                OCROperations.Instance.convertOptions.worksheetOption = WorksheetOptions.FOREACH_TABLE;
        }

        private void rdoDocument_Click(object sender, RoutedEventArgs e)
        {
            if (OCROperations.Instance.convertOptions != null)
                OCROperations.Instance.convertOptions.worksheetOption = WorksheetOptions.DOCUMENT;
        }

        /// <summary>
        /// Item type for both combos: output-folder entries fill only Content, and OCR option
        /// entries fill only OCROptions.
        /// </summary>
        private class OCRData
        {
            public string Content { get; set; }

            public string OCROptions { get; set; }
        }
    }
}
