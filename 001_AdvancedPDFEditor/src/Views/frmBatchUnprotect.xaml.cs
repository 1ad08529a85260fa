/*
 * Collects PDF files into a grid, removes their passwords in a background batch, then shows a
 * summary and lets the user filter, export to CSV or copy the listed files. Files arrive through
 * the add-file and add-folder dialogs or by drag and drop. AddRecords inspects each path and adds
 * the protected ones to oList, the ObservableCollection bound to dgFiles, making each change on
 * the UI thread through the Dispatcher. Unprotect and copy each run on their own thread, walk
 * oList in order and report per-row status through UpdateProtectStatus, which also drives the
 * overall progress bar. The isIndeterminate flag is the shared busy state that locks the form's
 * controls, the static processResetEvent gates every loop iteration, and the filter combo sets
 * each row's bHideRow, which decides which rows are counted, removed, exported and copied.
 */
using AdvancedPDFEditor.AppClasses;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Parsing;
using Syncfusion.Pdf.Security;
using Microsoft.Win32;
using System.Windows.Threading;
using TelveVio;

namespace AdvancedPDFEditor.Views
{
    public partial class frmBatchUnprotect : Window
    {
        #region ConversionFormatData Model

        /// <summary>
        /// Item model for the output-folder combo box; Content carries the text shown, either a
        /// localized folder label or, for a fifth entry added by UpdateOutPutFolders, the custom
        /// path the user picked.
        /// </summary>
        private class ConversionFormatData
        {
            public string Content { get; set; }
            public string Icon { get; set; }
            public string RadioButtonTag { get; set; }
            public int Mode { get; set; }
            public int Order { get; set; }
        }
        #endregion

        /// <summary>
        /// The values match the positions of the four entries LoadOutputFolderData adds, because
        /// cbOutputFolder_SelectionChanged casts SelectedIndex straight to this enum; index 4, the
        /// appended custom path, has no member and lands in that handler's default branch.
        /// </summary>
        public enum eOutputFolder
        {
            Org = 0,
            Dekstop = 1,
            Documents = 2,
            Custom = 3
        }

        /// <summary>
        /// Static gate shared by every instance: the add, unprotect and copy loops call WaitOne
        /// before each file, so resetting it pauses them and setting it lets them continue. It is
        /// created in the signaled state, so WaitOne returns at once until something resets it.
        /// </summary>
        public static ManualResetEvent processResetEvent = new ManualResetEvent(true);

        /// <summary>
        /// Cleared when StartBatchProcess begins and set only after its loop finishes without an
        /// exception escaping to the outer catch.
        /// </summary>
        private bool isBatchCompleted;
        #region Variables

        /// <summary>
        /// Number of rows in oList whose bHideRow is false, recomputed by UpdateFileCount; it is
        /// the filtered count, not the size of the list.
        /// </summary>
        public int totalPdfCount = 0;
        /// <summary>
        /// Backing collection for dgFiles. It stays null until the first AddRecords call creates it
        /// on the UI thread, and Window_Loaded sets it back to null, so code that can run before
        /// any file is added has to allow for null.
        /// </summary>
        private ObservableCollection<cPdfDetails> oList = null;
        private List<ConversionFormatData> oConversionFormats = null;
        /// <summary>
        /// Empty means each output file is written beside its source file; otherwise it holds the
        /// folder chosen in cbOutputFolder. GetOutPutPath and ShowSummary both read it.
        /// </summary>
        private string outputFolder = string.Empty;
        /// <summary>
        /// Set by StartCopyFiles and read by ShowSummary as the copy summary's output path.
        /// </summary>
        private string copyDestination = string.Empty;
        /// <summary>
        /// Checked right after WaitOne in the add, unprotect and copy loops; when true the loop
        /// breaks. Each action that starts a new run sets it back to false first.
        /// </summary>
        private bool cancelled = false;
        private frmProtectWait frmProtectWait = null;
        private object receiptAll = null;
        /// <summary>
        /// Static, so it outlives this window; it is updated in step with outputFolder every time
        /// the output combo selection changes.
        /// </summary>
        private static string lastUsedOutputFolder = string.Empty;
        private bool _isIndeterminate;
        string txtUnlockValue;
        string txtRemoveValue;

        #endregion

        private bool IsIndeterminateState
        {
            get { return _isIndeterminate; }
            set { _isIndeterminate = value; }
        }

        /// <summary>
        /// Busy flag for batch runs and file adding. The setter always calls
        /// ProcessEnabledDisabled, which marshals to the UI thread, so StartBatchProcess and
        /// StartCopyFiles set it from their worker threads; the Invoke blocks the worker until the
        /// controls are updated.
        /// </summary>
        private bool isIndeterminate
        {
            get { return IsIndeterminateState; }
            set
            {
                IsIndeterminateState = value;
                ProcessEnabledDisabled();
            }
        }

        #region PropertyChanged Event

        /// <summary>
        /// Localized text exposed for binding; the setter raises PropertyChanged with the
        /// property's own name so any binding to Unlock refreshes.
        /// </summary>
        public string Unlock
        {
            get { return txtUnlockValue; }

            set
            {
                txtUnlockValue = value;
                NotifyPropertyChanged("Unlock");
            }
        }
        public string Remove
        {
            get { return txtRemoveValue; }

            set
            {
                txtRemoveValue = value;
                NotifyPropertyChanged("Remove");
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Does nothing when no handler is attached; the string passed in must match the property
        /// name exactly, or bindings won't pick up the change.
        /// </summary>
        public void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion
        /// <summary>
        /// Order matters: InitializeComponent creates the named controls that the later steps write
        /// to, LoadStrings and ContentMultilingual set their text and widths, and Init then sets
        /// the idle state and fills the combos, whose SelectedIndex changes raise their
        /// SelectionChanged handlers.
        /// </summary>
        public frmBatchUnprotect()
        {
            InitializeComponent();
            LoadStrings();
            ContentMultilingual();
            Init();
        }
        #region Methods
        private void LoadStrings()
        {
            // Any exception is logged and stops the remaining assignments, so text set after the
            // failing line keeps its XAML default.
            try
            {
                txtPwdBox.Tag = (cResourceManager.GetString("IDS_SHOWPWD"));
                lblMsg1.Text = cResourceManager.GetString("IDS_BATCHUNPROTECT_MSG1");

                // The limit text formats IDS_FILE_LIMIT with smethod_122(), the same count that
                // btnConvert_Click and StartBatchProcess compare FileLimitCountUsed against.
                txt_productName.Text = cGlobalSettings.smethod_40();
                txt_limit.Text = string.Format(cResourceManager.GetString("IDS_FILE_LIMIT"), cGlobalSettings.smethod_122());
                lblTotal.Text = cResourceManager.GetString("");
                txt_productName.Text = cGlobalSettings.smethod_40();
                txt_limit.Text = string.Format(cResourceManager.GetString("IDS_FILE_LIMIT"), cGlobalSettings.smethod_122());
                btnUpgradeNow.Content = cResourceManager.GetString("IDS_PURCHASENOW");
                chkIncludeSubFolders.Content = cResourceManager.GetString("IDS_INCLUDE_SUBDIRECTIES");
                chkUnprotected.Content = cResourceManager.GetString("IDS_UNPROTECT_UNENCYPTED_COPY");
                BatchLable.Text = this.lblMsg.Text = cResourceManager.GetString("IDS_BATCHUNPROTECT");
                btnAdd.Text = btnAddInner.Text = cResourceManager.GetString("IDS_ADD_DIALOG_TITLE");
                cbAddFiles.Content = cbAddFilesInner.Content = cResourceManager.GetString("IDS_ADD_FILE");
                cbAddFolder.Content = cbAddFolderInner.Content = cResourceManager.GetString("IDS_ADD_FOLDER");
                btnRemoveAll.Content = cResourceManager.GetString("IDS_REMOVE_ALL");
                btnConvert.Content = cResourceManager.GetString("IDS_BATCHUNPROTECT_BTN");

                colFilename.Header = cResourceManager.GetString("IDS_DG_FILENAME");
                colFolderPath.Header = cResourceManager.GetString("IDS_DG_FOLPATH");
                colPageCount.Header = cResourceManager.GetString("IDS_DG_PGCOUNT");
                colSize.Header = cResourceManager.GetString("IDS_DG_SIZE");
                colStatus.Header = cResourceManager.GetString("IDS_DG_STATUS");
                colActions.Header = cResourceManager.GetString("IDS_DG_ACITON");

                lblOutputFolder.Text = cResourceManager.GetString("IDS_BATCHCONVERT_FOLDER");
                lblSelectFormat.Text= cResourceManager.GetString("IDS_BACHUNPROTECT_ENTERPWD");

                // Assigned through the properties rather than the fields so that PropertyChanged
                // is raised and bound elements update.
                Unlock = cResourceManager.GetString("IDS_TOOLTIP_UNLOCK");
                Remove = cResourceManager.GetString("IDS_PAGE_REMOVE");
                btn_copy.Content= cResourceManager.GetString("IDS_PROTECT_COPT_TO_FOLDER") ;
                btn_Export.Content = cResourceManager.GetString("IDS_PROTECT_EXPORT");
                btn_SelExp2CSV.Content = cResourceManager.GetString("IDS_PROTECT_EXPORT");
                btn_SelCopt2Fol.Content = cResourceManager.GetString("IDS_PROTECT_COPT_TO_FOLDER");
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchUnprotect:: LoadStrings: ", ex, true);
            }
        }
        /// <summary>
        /// Manage Text of controls according to language selected
        /// </summary>
        private void ContentMultilingual()
        {
            // Widths are fixed values in WPF device-independent units, applied only to the
            // controls named per language code; anything not listed keeps its XAML size.
            try
            {
                #region Adjusting Width According to Length of text in some langauges
                // Every non-English language first gets wider add buttons and limit text; the
                // checks that follow then change specific column widths or switch btnConvert to
                // the styl_unprotect_ML style for single language codes, layered on top of this
                // first step.
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() != "en")
                {
                    btnAddInner.Width = 200;
                    txt_limit.Width = 300;
                    btnAdd.Width = 230;
                }

                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "sv")
                {
                    colFolderPath.Width = 140;
                }

                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "it")
                {
                    colStatus.Width = 155;
                }
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "nl")
                {

                    // FindResource throws when the key can't be found; the catch below logs that
                    // and skips the language checks that follow it.
                    btnConvert.Style = this.FindResource("styl_unprotect_ML") as Style;
                    colPageCount.Width = 150;
                }

                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "ptbr")
                {
                    colStatus.Width = 160;
                    colFilename.Width = 145;
                    colActions.Width = 90;
                }
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru")
                {
                    colStatus.Width = 160;
                    colFilename.Width = 145;
                    btnConvert.Style = this.FindResource("styl_unprotect_ML") as Style;
                }
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "da")
                {
                    btnConvert.Style = this.FindResource("styl_unprotect_ML") as Style;
                }
                #endregion
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchUnprotect:: ContentMultilingual: ", ex, true);
            }
        }

        /// <summary>
        /// Init property value,table
        /// </summary>
        private void Init()
        {
            // Runs once from the constructor. oList is still null at this point, so binding
            // dgFiles to it leaves the grid empty; AddRecords binds the grid again once the
            // collection exists. stkNote is shown when cRegDetails.smethod_1() is false or
            // DemoVersion() is true, the same condition that enables the file limit in
            // btnConvert_Click.
            try
            {
                this.Title = cGlobalSettings.smethod_40();
                pnl_loading.Visibility = Visibility.Collapsed;
                // Setting it through the property also runs ProcessEnabledDisabled, which puts the
                // controls into their idle state.
                isIndeterminate = false;
                btnSettings.Visibility = Visibility.Collapsed;
                LoadOutputFolderData();
                LoadFilterComboBox();
                dgFiles.ItemsSource = oList;
                if (!cGlobalSettings.cRegDetails.smethod_1() || cGlobalSettings.cRegDetails.DemoVersion())
                    stkNote.Visibility = Visibility.Visible;
                else
                    stkNote.Visibility = Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchUnprotect:: Init: ", ex, true);
            }
        }
        /// <summary>
        ///  cbItemAll - All files present in File grid
        ///  cbItemProtected - Protected Files present in File grid
        ///  cbItemUnProtected - UnProtected Files present in File grid
        ///  cbItemCorrupt - Corrupted Files present in File grid
        ///  cbItemSkipped - Skipped Files present in File grid
        ///  cbItemFailed - Failed Files present in File grid
        ///  cbItemSuccess - Success Files present in File grid
        /// </summary>
        private void LoadFilterComboBox(bool IsFinish = false)
        {
            // Item order is significant: SetRowVisibilityStatus compares SelectedIndex with the
            // integer values of cClientEnum.eStatusFilter, so each item's position must equal its
            // enum value. Clear drops the selection to -1, which cb_Filter_SelectionChanged
            // ignores; setting index 0 afterwards reapplies the All filter and makes every row
            // visible.
            try
            {
                cb_Filter.Items.Clear();
                cb_Filter.Items.Add(cResourceManager.GetString(string.Format("IDS_FILTER_{0}", cClientEnum.eStatusFilter.ALL)));
                cb_Filter.Items.Add(cResourceManager.GetString(string.Format("IDS_FILTER_{0}", cClientEnum.eStatusFilter.PROTECTED)));
                cb_Filter.Items.Add(cResourceManager.GetString(string.Format("IDS_FILTER_{0}", cClientEnum.eStatusFilter.UNPROTECTED)));
                cb_Filter.Items.Add(cResourceManager.GetString(string.Format("IDS_FILTER_{0}", cClientEnum.eStatusFilter.CORRUPT)));

                // StartBatchProcess passes true when a run ends, so Skipped, Failed and Successful
                // only become selectable once a batch has finished; any other call rebuilds the
                // list with the first four filters only.
                if (IsFinish)
                {
                    cb_Filter.Items.Add(cResourceManager.GetString(string.Format("IDS_FILTER_{0}", cClientEnum.eStatusFilter.SKIPPED)));
                    cb_Filter.Items.Add(cResourceManager.GetString(string.Format("IDS_FILTER_{0}", cClientEnum.eStatusFilter.FAILED)));
                    cb_Filter.Items.Add(cResourceManager.GetString(string.Format("IDS_FILTER_{0}", cClientEnum.eStatusFilter.SUCCESSFUL)));

                    cb_Filter.SelectedIndex = 0;
                }
                else
                    cb_Filter.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert:: LoadFilterComboBox: ", ex, true);
            }
        }
        /// <summary>
        /// Output folder Radio button data
        /// </summary>
        private void LoadOutputFolderData()
        {
            // Builds the four fixed entries in eOutputFolder order. Selecting index 0 raises
            // cbOutputFolder_SelectionChanged, which clears outputFolder so output goes beside the
            // source files until the user picks otherwise.
            oConversionFormats = new List<ConversionFormatData>();
            oConversionFormats.Add(new ConversionFormatData
            {
                Content = cResourceManager.GetString("IDS_ORIGINALFOLDER"),
            });
            oConversionFormats.Add(new ConversionFormatData
            {
                Content = cResourceManager.GetString("IDS_DEKSTOP"),
            });
            oConversionFormats.Add(new ConversionFormatData
            {
                Content = cResourceManager.GetString("IDS_DOCUMENTS"),
            });
            oConversionFormats.Add(new ConversionFormatData
            {
                Content = cResourceManager.GetString("IDS_CUSTOMFOLDER")
            });
            cbOutputFolder.ItemsSource = oConversionFormats;
            cbOutputFolder.SelectedIndex = 0;
        }
        /// <summary>
        /// Rebuilds the four fixed entries and appends the chosen custom path as a fifth. Setting
        /// index 4 re-enters cbOutputFolder_SelectionChanged while it is still handling the Custom
        /// choice; there index 4 reaches the default branch, which reads the path back from the
        /// last entry's Content.
        /// </summary>
        private void UpdateOutPutFolders(string data)
        {
            oConversionFormats.Clear();
            #region Radio Button Content Design
            oConversionFormats = new List<ConversionFormatData>();
            oConversionFormats.Add(new ConversionFormatData
            {
                Content = cResourceManager.GetString("IDS_ORIGINALFOLDER"),
            });
            oConversionFormats.Add(new ConversionFormatData
            {
                Content = cResourceManager.GetString("IDS_DEKSTOP"),
            });
            oConversionFormats.Add(new ConversionFormatData
            {
                Content = cResourceManager.GetString("IDS_DOCUMENTS"),
            });

            oConversionFormats.Add(new ConversionFormatData
            {
                Content = cResourceManager.GetString("IDS_CUSTOMFOLDER"),
            });
            oConversionFormats.Add(new ConversionFormatData
            {
                Content = data,
            });
            #endregion
            cbOutputFolder.ItemsSource = oConversionFormats;
            cbOutputFolder.SelectedIndex = 4;
        }

        /// <summary>
        /// Runs after the constructor's Init; it discards any collection and shows the home panel
        /// grdHome instead of the file grid, because MakeFilterControlEnable(true) is the
        /// empty-list layout.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                oList = null;

                MakeFilterControlEnable(true);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchUnprotect:: Window_Loaded: ", ex, true);
            }
        }
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Resets the progress display, lets the user pick one or more folders, then scans them for
        /// PDF files on a background thread so the window stays responsive while files are
        /// inspected.
        /// </summary>
        private void cbAddFolderInner_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DisableAllDropActions();
            FolderSelectDialog oFolderSelectDialog = null;
            try
            {
                cancelled = false;
                oFolderSelectDialog = new FolderSelectDialog();
                oFolderSelectDialog.Title = cResourceManager.GetString("IDS_CUSTOM_FOLDER_DIALOG_TITLE");
                // The dialog is owned by the main window's handle; a false result ends the handler
                // with nothing added and no wait panel shown.
                if (oFolderSelectDialog.ShowDialog(((MainWindow)App.object_0).intptr_0))
                {
                    ShowWaitProcess(true);
                    // Read on the UI thread before the worker starts, because the worker thread
                    // must not touch WPF controls.
                    bool bIncludeSubFolder = chkIncludeSubFolders.IsChecked == true ? true : false;
                    // Captured before the worker runs so the finally block can tell whether any
                    // row was added.
                    int iCountBeforeAdd = oList != null ? oList.Count : 0;
                    Thread th = new Thread(() =>
                    {
                        try
                        {
                            
                            // FileName can hold several folders separated by '|'; each is scanned
                            // on its own, and a failure in one folder is logged without stopping
                            // the others.
                            foreach (string folder in oFolderSelectDialog.FileName.Split('|'))
                            {
                                try
                                {
                                    // With a three-letter extension the *.pdf pattern can also
                                    // match longer extensions that begin with .pdf; AddRecords'
                                    // own extension check drops those. With AllDirectories, a
                                    // subfolder that can't be read throws and skips that whole
                                    // folder.
                                    string[] files = System.IO.Directory.GetFiles(folder, "*.pdf", bIncludeSubFolder ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
                                    AddRecords(files);
                                }
                                catch (Exception ex)
                                {
                                    cGlobalSettings.cLogger_0.method_16("cbAddFolder", ex, true);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            cGlobalSettings.cLogger_0.method_16("cbAddFolder-1", ex, true);
                        }
                        finally
                        {
                            // Always runs on the UI thread after the scan: it hides the wait panel
                            // and, when the row count is unchanged (every file was already listed,
                            // none was protected, or no PDF was found), shows the
                            // IDS_FILE_ALREADY_UNPROTECTLIST message.
                            Dispatcher.Invoke(new Action(() =>
                            {
                                ShowWaitProcess(false);
                                int iCountAfterAdd = oList != null ? oList.Count : 0;
                                if (iCountBeforeAdd == iCountAfterAdd)
                                    ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_FILE_ALREADY_UNPROTECTLIST"), App.object_0, false);
                            }));
                        }
                    });
                    th.Name = "Th_AddBatchUnProtect";
                    th.Start();
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchUnprotect|cbAddFolder_PreviewMouseLeftButtonDown", ex, true);
            }
        }
        /// <summary>
        /// Same flow as the folder variant, but with a multi-select file dialog whose chosen paths
        /// go straight to AddRecords on a worker thread.
        /// </summary>
        private void cbAddFilesInner_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DisableAllDropActions();
            try
            {
                cancelled = false;
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.CheckFileExists = true;
                dlg.CheckPathExists = true;
                dlg.ValidateNames = false;
                dlg.Filter = "PDF Files|*.pdf";
                dlg.Title = "Select a file";
                dlg.Multiselect = true;
                if (dlg.ShowDialog() == true)
                {

                    // Guards against an empty selection even after an OK result, so no wait panel
                    // or thread is started for nothing.
                    if (dlg.FileNames.Length <= 0)
                        return;
                    ShowWaitProcess(true);
                    int iCountBeforeAdd = oList != null ? oList.Count : 0;
                    Thread th = new Thread(() =>
                    {
                        try
                        {
                            AddRecords(dlg.FileNames);
                        }
                        catch (Exception ex)
                        {
                            cGlobalSettings.cLogger_0.method_16("cbAddFiles", ex, true);
                        }
                        finally
                        {
                            Dispatcher.Invoke(new Action(() =>
                            {
                                ShowWaitProcess(false);
                                int iCountAfterAdd = oList != null ? oList.Count : 0;
                                if (iCountBeforeAdd == iCountAfterAdd)
                                    ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_FILE_ALREADY_UNPROTECTLIST"), App.object_0, false);
                            }));
                        }
                    });
                    th.Name = "Th_AddPDFFiles";
                    th.Start();
                }

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchUnprotect|cbAddFiles_PreviewMouseLeftButtonDown", ex, true);
            }
        }

        /// <summary>
        /// Resets the cancel flag and the overall progress display before new files are added; the
        /// rows' own statuses are left as they are.
        /// </summary>
        private void DisableAllDropActions()
        {
            cancelled = false;
            progress_batch.Value = 0;
            txt_done.Text = "--";
            txt_total.Text = "--";
        }
        #endregion

        #region Collect Files

      
        /// <summary>
        /// Checks each path and adds only protected PDFs to oList. Callers run it on a worker
        /// thread (the dialogs) or on the UI thread (drop); every control and collection update
        /// goes through Dispatcher.Invoke, which runs inline when already on the UI thread. A
        /// failure on one file is logged and the loop moves on to the next path; afterwards the
        /// grid or the home panel is shown depending on whether oList has rows.
        /// </summary>
        internal void AddRecords(string[] inFiles)
        {
            try
            {
                // Creates the collection and binds the grid on the UI thread before the loop,
                // since Init bound the grid while oList was still null.
                Dispatcher.Invoke(new Action(() =>
                {
                    if (oList == null)
                        oList = new ObservableCollection<cPdfDetails>();

                    if (dgFiles.ItemsSource == null)
                        dgFiles.ItemsSource = oList;
                }));
                foreach (var filepath in inFiles)
                {
                    PdfLoadedDocument tempDoc = null;
                    cPdfDetails oPdfRecord = null;
                    try
                    {
                        // Waits on the shared gate before each file, then abandons the rest of the
                        // add when cancelled is set.
                        processResetEvent.WaitOne();
                        if (cancelled)
                        {
                            cGlobalSettings.cLogger_0.method_14("\tStarted for PDF file:\t{0}", filepath);
                            break;
                        }
                        // Skips anything whose extension isn't .pdf in any letter case; dropped
                        // items and folder scans can include other types, and a dropped folder has
                        // no extension at all.
                        if (Path.GetExtension(filepath).ToLower().Trim() != ".pdf")
                        {
                            continue;
                        }
                        // Paths longer than 256 characters are skipped without a log entry.
                        if (filepath.Length > 256)
                        {
                            continue;
                        }
                        // The duplicate check ignores case, so A.pdf and a.pdf at the same
                        // location count as one file; a repeated path adds nothing, which can
                        // trigger the already-listed message.
                        if (oList.Any(p => string.Compare(p.filePath, filepath, true) == 0)) continue;
                        oPdfRecord = new cPdfDetails();
                        oPdfRecord.filePath = filepath;
                        oPdfRecord.fileName = Path.GetFileName(filepath);
                        oPdfRecord.folderPath = Path.GetDirectoryName(filepath);
                        // This flag decides both whether the file is added at all and, later in
                        // StartBatchProcess, whether the document is opened with the password.
                        oPdfRecord.IsProtected = PDFActionManager.smethod_1().method_18(filepath);
                        oPdfRecord.bProtect = Visibility.Collapsed;
                        oPdfRecord.bEditable = true;

                        FileInfo fi = new FileInfo(filepath);
                        oPdfRecord.SizeOnDisk = fi.Length;
                        // The byte count is turned into kilobytes as a float before formatting: a
                        // 3,072-byte file passes "3" to method_29, while SizeOnDisk keeps the raw
                        // byte count for the CSV export.
                        oPdfRecord.size = ((MainWindow)App.object_0).method_29(Convert.ToString(fi.Length / 1024f));

                        // Unprotected files are opened here only to read the page count, and a
                        // load exception marks them Corrupt. Protected files aren't opened, since
                        // that would need the password, so their page count stays unset and their
                        // row's protect indicator is made visible.
                        if (!oPdfRecord.IsProtected)
                        {
                            try
                            {
                                tempDoc = new PdfLoadedDocument(filepath);
                            }
                            catch (Exception)
                            {
                                oPdfRecord.ProcessStatus = eBatchDataProcessStatus.Corrupt;
                                oPdfRecord.IsCorrupted = true;
                                oPdfRecord.IsRepaired = false;
                            }
                            if (tempDoc == null)
                            {
                                oPdfRecord.ProcessStatus = eBatchDataProcessStatus.Corrupt;
                                cGlobalSettings.cLogger_0.method_14("Corrupt file: {0}", oPdfRecord.filePath);
                            }
                            else
                                oPdfRecord.pagecount = tempDoc.Pages.Count;
                        }
                        else
                        {
                            oPdfRecord.bProtect = Visibility.Visible;
                        }
                        // Only protected records reach oList; the rest, including any just marked
                        // Corrupt, are logged as ignored. Adding on the UI thread keeps the bound
                        // ObservableCollection's change notifications on the thread that owns
                        // dgFiles, as WPF requires.
                        Dispatcher.Invoke(new Action(() =>
                        {

                            if (oPdfRecord.IsProtected)
                            {
                                // The current filter is applied before the add, so a row that
                                // arrives while, for example, the Corrupt filter is selected
                                // starts out hidden.
                                SetRowVisibilityStatus(oPdfRecord);
                                oList.Add(oPdfRecord);


                                UpdateFileCount();
                                if (frmProtectWait != null)
                                    frmProtectWait.ShowMessage(string.Format("{0} files added", oList.Count));
                            }
                            else
                            {
                                cGlobalSettings.cLogger_0.method_14("\tIgnored\t{0}", oPdfRecord.filePath);
                            }
                        }));

                        // The document was opened only to count pages, so it is closed before the
                        // next file is inspected.
                        if (tempDoc != null)
                            tempDoc.Close();
                    }
                    catch (Exception ex)
                    {
                        cGlobalSettings.cLogger_0.method_16("While Load Document:: ", ex, true);
                    }
                    finally
                    {
                        tempDoc = null;
                    }
                }
                // Shows the grid or the home panel depending on whether any rows exist once every
                // path has been handled.
                Dispatcher.Invoke(new Action(() =>
                {
                    MakeParentControlsVisible();
                }));
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchUnprotect|AddRecords", ex, true);
            }
        }
        #endregion
        #region Custom Controles
        /// <summary>
        /// Counts the visible rows into totalPdfCount for txtCount, while txtMsg shows the full
        /// list size, so the two differ whenever a filter hides rows. It runs through
        /// Dispatcher.Invoke, so any thread may call it; exceptions, including a null oList, are
        /// swallowed.
        /// </summary>
        public void UpdateFileCount()
        {
            Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    totalPdfCount = oList.Where(p => p.bHideRow == false).Count();
                    //AddTextbox real time total count of the files
                    AppFunctions.smethod_35(txtCount, String.Format(cResourceManager.GetString("IDS_FILES_COUNT"), totalPdfCount));
                    txtMsg.Text = string.Format("{0} files added", oList.Count);
                }
                catch (Exception)
                {
                }
            }));
        }
        /// <summary>
        /// True marks the form busy, shows pnl_loading and calls MakeFilterControlEnable with its
        /// default false, which shows the file grid rather than the home panel while files load;
        /// false only clears the busy state and hides the loading panel.
        /// </summary>
        private void ShowWaitProcess(bool hideGrid)
        {
            try
            {
                isIndeterminate = hideGrid;
                pnl_loading.Visibility = hideGrid ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                if (hideGrid)
                    MakeFilterControlEnable();
            }
            catch (Exception) { }
        }
      
        /// <summary>
        /// The parameter is named hideGrid: false shows grdMain with the file grid and enables
        /// btnConvert, while true shows the empty-state grdHome and disables btnConvert. Callers
        /// pass true whenever oList becomes empty.
        /// </summary>
        private void MakeFilterControlEnable(bool hideGrid = false)
        {
            if (!hideGrid)
            {
                btnConvert.IsEnabled = true;
                BatchLable.Visibility = Visibility.Visible;
                grdHome.Visibility = Visibility.Collapsed;
                grdMain.Visibility = Visibility.Visible; 
            }
            else
            {
                btnConvert.IsEnabled = false;
                BatchLable.Visibility = Visibility.Collapsed;
                grdHome.Visibility = Visibility.Visible;
                grdMain.Visibility = Visibility.Collapsed; 
            }
        }
        /// <summary>
        /// Re-enables btnConvert without changing which panel is shown; called when the list gains
        /// rows and after every output-folder change.
        /// </summary>
        private void MakeFilterControlEnableAfterRemoveAll()
        {
            btnConvert.IsEnabled = true;
        }
        private void btnRemoveAll_Click(object sender, RoutedEventArgs e)
        {
            try
            {
               // Removes only the rows the current filter shows. They are copied to a separate
               // list first because RemoveRecord removes from oList, and changing a collection
               // while a LINQ query over it is being enumerated would throw. When the last row
               // goes, RemoveRecord switches back to the home panel.
               List<cPdfDetails> oAddedPdf = oList.Where(p => p.bHideRow == false).ToList();
               
                for (int iFile = 0; iFile < oAddedPdf.Count; iFile++)
                {
                    RemoveRecord(oAddedPdf[iFile]);
                }
                UpdateFileCount();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchUnprotect|btnRemoveAll_Click", ex, true);
            }
        }
      
        /// <summary>
        /// Returns true only when the removal emptied the list; the grid is then unbound and
        /// cleared and the home panel shown. A null record returns false, and a record that isn't
        /// in oList is simply not removed.
        /// </summary>
        private bool RemoveRecord(cPdfDetails record)
        {
            try
            {
                if (record == null)
                    return false;
                oList.Remove(record);
                if (oList != null && oList.Count <= 0)
                {
                    // ItemsSource is cleared before Items.Clear, because WPF doesn't allow Items
                    // to be changed directly while an ItemsSource is set.
                    dgFiles.ItemsSource = null;
                    dgFiles.Items.Clear();
                    MakeFilterControlEnable(true);
                    return true;
                }
            }
            catch (Exception ex) { cGlobalSettings.cLogger_0.method_16(" RemoveRecord: ", ex, true); }
            return false;
        }


        /// <summary>
        /// Starts the unprotect batch. The limit check mirrors the per-file check in
        /// StartBatchProcess: when smethod_1() is false or DemoVersion() is true, and
        /// FileLimitCountUsed has already reached smethod_122(), the feature list is shown and
        /// nothing runs. An empty password shows IDS_PWD_BLANK instead of starting.
        /// </summary>
        private void btnConvert_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if ((!cGlobalSettings.cRegDetails.smethod_1() || cGlobalSettings.cRegDetails.DemoVersion()) &&
                    cGlobalSettings.FileLimitCountUsed >= cGlobalSettings.smethod_122())
                {
                    ((MainWindow)App.object_0).Show_TrialFeatureList(App.object_0);
                    return;
                }
                cancelled = false;
                string password = txtPassword.Text;
                // The show-password toggle swaps which of the two controls is visible, so the
                // visible one holds the text the user last saw.
                if (txtPwdBox.Visibility == Visibility.Visible)
                    password = txtPwdBox.Password;
                if (!string.IsNullOrEmpty(password))
                {

                    // Read on the UI thread and passed in, because the worker thread can't read
                    // WPF controls; StartBatchProcess reads the same checkbox once more through
                    // Dispatcher.Invoke to work out markAsUnprotected.
                    bool IsCreateUnprotectedFolder = chkUnprotected.IsChecked == true;
                     
                    cGlobalSettings.cLogger_0.method_14("Create Unprotected Folder: {0}\r\nOutput Folder: {1}", new object[] { IsCreateUnprotectedFolder ? "Yes" : "No", !String.IsNullOrEmpty(outputFolder) ? outputFolder : "Same Path" });

                    // Set before HideProgressBar, which reads eBatchProcess_0 to decide how to
                    // reset each row's status.
                    cGlobalSettings.eBatchProcess_0 = eBatchProcess.Unprotect;
                    HideProgressBar();
                    // The worker runs the batch and then the summary one after the other, so
                    // ShowSummary counts statuses only after the last row has been handled.
                    new Thread(() =>
                    {
                        StartBatchProcess(password, IsCreateUnprotectedFolder);
                        ShowSummary(eBatchProcess.Unprotect);
                    }).Start();
                }
                else
                {
                    ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_PWD_BLANK"), App.object_0, false);
                }

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("btnConvert_Click", ex, true);
            }
        }
        private void HideProgressBar()
        {
            // Resets the overall progress display and prepares each row for a new run: Corrupt
            // rows keep their status, rows hidden by the filter become None for a copy run, and
            // every other row becomes Waiting. All is used as a loop; each lambda returns true so
            // every item is visited, and a false return would stop it early.
            try
            {
                cancelled = false;
                progress_batch.Value = 0;
                txt_done.Text = "--";
                txt_total.Text = "--";
                if (oList != null && oList.Count > 0)
                    oList.All(p =>
                    {
                        if (p.ProcessStatus == eBatchDataProcessStatus.Corrupt)
                            return true;
                        if (cGlobalSettings.eBatchProcess_0 == eBatchProcess.Copy && p.bHideRow)
                        {
                            p.ProcessStatus = eBatchDataProcessStatus.None;
                            return true;
                        }

                        p.ProcessStatus = eBatchDataProcessStatus.Waiting;
                        return true;
                    });
            }
            catch (Exception) { }
        }
        #endregion

        #region Process Batch Files

        /// <summary>
        /// Start Unprotect Batch File
        /// </summary>
        /// <param name="password"></param>
        /// <param name="createunprotectedcopy"></param>
        private void StartBatchProcess(string password, bool createunprotectedcopy)
        {
            // Runs on a worker thread and removes the password from each row in oList order,
            // including rows hidden by the filter. For each row it checks the file limit, waits on
            // the gate, opens the document (with the password when IsProtected), empties both
            // security passwords, saves to the path from GetOutPutPath and counts the save in
            // FileLimitCountUsed. Each failure is recorded on its row and the loop goes on; the
            // finally releases the document before the next row.
            bool markAsUnprotected = false;
            isBatchCompleted = false;
            try
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    // Inverse of the createunprotectedcopy choice: with the UnProtected subfolder
                    // option off, each successfully saved row is flagged IsProtected false; with
                    // it on, rows keep IsProtected true.
                    markAsUnprotected = chkUnprotected.IsChecked == false;
                }));
            }
            catch (Exception) { }
            try
            {
                // Set from this worker thread; the setter marshals the control changes to the UI
                // thread.
                isIndeterminate = true;
                for (int iFile = 0; iFile < oList.Count; iFile++)
                {
                    // Checked per file because FileLimitCountUsed grows with each save: starting
                    // from zero with a limit of 5 and 7 rows, the first five are processed and the
                    // last two become Skipped with "Trial limit reached."
                    if ((!cGlobalSettings.cRegDetails.smethod_1() || cGlobalSettings.cRegDetails.DemoVersion()) &&
                 cGlobalSettings.FileLimitCountUsed >= cGlobalSettings.smethod_122())
                    {
                        UpdateProtectStatus(iFile, eBatchDataProcessStatus.Skipped);
                        oList[iFile].ErrorMsg = "Trial limit reached.";
                        continue;
                    }
                    PdfLoadedDocument doc = null;
                    PdfSecurity oPdfSecurity = null;
                    try
                    {
                        processResetEvent.WaitOne();
                        if (cancelled)
                        {
                            cGlobalSettings.cLogger_0.method_14("\tStarted for PDF file:\t{0}", oList[iFile].filePath);
                            break;
                        }

                        cGlobalSettings.cLogger_0.method_14("\tStarted for PDF file:\t{0}", oList[iFile].filePath);
                        UpdateProtectStatus(iFile, eBatchDataProcessStatus.Running);
                        try
                        {
                            // Protected rows need the password to open; any exception while
                            // opening, such as one for a wrong password, goes to the catch below.
                            if (oList[iFile].IsProtected)
                                doc = new PdfLoadedDocument(oList[iFile].filePath, password);
                            else
                                doc = new PdfLoadedDocument(oList[iFile].filePath);
                        }
                        catch (Exception exLoadDoc)
                        {
                            // A load exception marks the row corrupted and hands doc by reference
                            // to method_67 with the same password, or an empty one for unprotected
                            // rows; its result is stored in IsRepaired and ErrorMsg keeps the
                            // original exception text. If doc is still null afterwards the row
                            // fails just below.
                            oList[iFile].IsCorrupted = true;
                            if (oList[iFile].IsProtected)
                                oList[iFile].IsRepaired = PDFActionManager.smethod_1().method_67(oList[iFile].filePath, ref doc, password);
                            else
                                oList[iFile].IsRepaired = PDFActionManager.smethod_1().method_67(oList[iFile].filePath, ref doc, "");
                            oList[iFile].ErrorMsg = exLoadDoc.Message;
                        }
                        if (doc == null)
                        {
                            UpdateProtectStatus(iFile, eBatchDataProcessStatus.Failed);
                            continue;
                        }

                        // Emptying both the user and owner passwords on the loaded document's
                        // PdfSecurity is what the saved copy is written with; the algorithm and
                        // key size are set on the same object.
                        oPdfSecurity = doc.Security;
                        oPdfSecurity.Algorithm = PdfEncryptionAlgorithm.RC4;
                        oPdfSecurity.KeySize = PdfEncryptionKeySize.Key40Bit;
                        oPdfSecurity.UserPassword = string.Empty;
                        oPdfSecurity.OwnerPassword = string.Empty;

                        // An empty path means GetOutPutPath hit an exception, for example when the
                        // folder couldn't be created, and the row fails without saving.
                        oList[iFile].outPath = GetOutPutPath(oList[iFile].filePath, createunprotectedcopy);
                        if (string.IsNullOrEmpty(oList[iFile].outPath))
                        {
                            UpdateProtectStatus(iFile, eBatchDataProcessStatus.Failed);
                            oList[iFile].outPath = "";
                            oList[iFile].ErrorMsg = "Not able to process, failed to unprotect a PDF";
                            cGlobalSettings.cLogger_0.method_14("\tStatus:{0}\t{1}\t{2}", oList[iFile].ErrorMsg, oList[iFile].filePath, oList[iFile].outPath);
                        }
                        else
                        {
                            try
                            {
                                // The handler captures the loop variable iFile itself, not a copy;
                                // it reads the right row because it is attached to this row's
                                // document and fires during that document's Save, before the loop
                                // moves on.
                                doc.SaveProgress += (object sender, ProgressEventArgs e) =>
                                {
                                    OnSaveProgress(sender, e, iFile);
                                };
                                if (cGlobalSettings.smethod_101())
                                    doc.Conformance = PdfConformanceLevel.None;
                                doc.Save(oList[iFile].outPath);
                                // Incremented only after a successful save, so failed and skipped
                                // rows don't count toward the limit.
                                cGlobalSettings.FileLimitCountUsed = cGlobalSettings.FileLimitCountUsed + 1;
                                UpdateProtectStatus(iFile, eBatchDataProcessStatus.Complete);
                                if (markAsUnprotected)
                                    oList[iFile].IsProtected = false;
                            }
                            catch (Exception ex)
                            {
                                cGlobalSettings.cLogger_0.method_16("StartBatchProcess:: While Saving file. - ", ex, true);
                                oList[iFile].ErrorMsg = "Not able to process, failed to unprotect a PDF";
                                UpdateProtectStatus(iFile, eBatchDataProcessStatus.Failed);
                            }
                        }
                    }
                    catch (Exception exTemp)
                    {
                        oList[iFile].ErrorMsg = exTemp.Message;
                        UpdateProtectStatus(iFile, eBatchDataProcessStatus.Failed);
                        cGlobalSettings.cLogger_0.method_16("btnConvert_Click: While removing password;\t" + oList[iFile].filePath, exTemp, true);
                    }
                    finally
                    {
                        // Runs for every row that got past the limit check, including the cancel
                        // break: it logs the final status, calls ClearPassword on the security
                        // object and closes the document with Close(true) before dropping the
                        // references.
                        cGlobalSettings.cLogger_0.method_14("\tStatus:{0}\t{1}\t{2}", oList[iFile].ProcessStatus, oList[iFile].filePath, oList[iFile].outPath);
                        if (oPdfSecurity != null) oPdfSecurity.ClearPassword();
                        oPdfSecurity = null;
                        if (doc != null)
                            doc.Close(true);
                        doc = null;
                    }
                }

                // Reached only when the loop ends without an escaping exception; the filter combo
                // is then rebuilt with the three result filters, and its reset to index 0 makes
                // every row visible.
                isBatchCompleted = true;
                Dispatcher.Invoke(new Action(() =>
                {
                    LoadFilterComboBox(true);
                }));
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchUnprotect:: StartBatchProcess: ", ex, true);
            }
            finally
            {
                // Always clears the busy state, even after an exception, so the form's controls
                // are unlocked again.
                isIndeterminate = false;
            }
        }
        /// <summary>
        /// Called from the document's SaveProgress event during Save; it marshals to the UI thread
        /// and scales Progress to a percentage on the row, so 0.5 becomes 50 and, since the int
        /// cast truncates, 0.257 becomes 25.
        /// </summary>
        private void OnSaveProgress(object sender, ProgressEventArgs progressEventArgs, int a_rowid)
        {
            try
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        oList[a_rowid].ProgressValue = (int)((progressEventArgs.Progress * 100));
                    }
                    catch (Exception ex)
                    {
                        cGlobalSettings.cLogger_0.method_16("ODoc_SaveProgress:: While show save progress:: ", ex, true);
                    }
                }));
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchUnprotect:: ODoc_SaveProgress: ", ex, true);
            }
        }
        /// <summary>
        /// Uses outputFolder when it is set, otherwise the source file's folder, optionally adds
        /// the UnProtected subfolder, creates the folder if missing and keeps the original file
        /// name. With no output folder, In\a.pdf gives In\UnProtected\a.pdf when the option is on,
        /// and a path equal to the source when it is off, so the save replaces the original. Any
        /// exception returns an empty string, which the caller treats as failure.
        /// </summary>
        private string GetOutPutPath(string sInPath, bool IsCreateUnprotectedFolder)
        {
            string path = "";
            try
            {
                string outPath = !String.IsNullOrEmpty(outputFolder) ? outputFolder : Path.GetDirectoryName(sInPath);
                string fileName = Path.GetFileName(sInPath);

                if (IsCreateUnprotectedFolder)
                    outPath = Path.Combine(outPath, "UnProtected");
                if (!Directory.Exists(outPath))
                    Directory.CreateDirectory(outPath);

                path = Path.Combine(outPath, fileName);
            }
            catch (Exception) { }

            return path;
        }
        /// <summary>
        /// Updates the file conversion status in the adapter
        /// </summary>
        /// <param index="index"></param>
        /// <param name="bfileStatus"></param>
        private void UpdateProtectStatus(int index, eBatchDataProcessStatus bfileStatus)
        {
            // Sets the row's status and moves the overall progress by the row's position, not by
            // how many rows succeeded: row index 2 of 8 gives (3 * 100) / 8 = 37 by integer
            // division and shows 3 done. It runs through Dispatcher.Invoke, so the calling worker
            // waits until the UI has the change.
            try
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    oList[index].ProcessStatus = bfileStatus;
                    txt_total.Text = String.Concat(this.oList.Count);
                    int progess_value = ((index + 1) * 100) / this.oList.Count;
                    txt_done.Text = String.Concat(index + 1);
                    progress_batch.Value = progess_value;
                }));
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchUnprotect:: UpdateProtectStatus: ", ex, true);
            }
        }
        /// <summary>
        /// Shows the summary of the finished batch process
        /// </summary>
        /// <param name="oBatchProcess"></param>
        private void ShowSummary(eBatchProcess oBatchProcess)
        {
            // Counts statuses on the calling worker thread once the run has ended, then switches
            // to the UI thread to read chkUnprotected, adjust the output path and pass the data to
            // ShowBatchProcessSummary. OutputSourceFolder is true when no output folder was
            // chosen. For unprotect with a chosen folder and the subfolder option on, OutputPath
            // points at its UnProtected subfolder, as GetOutPutPath does; for copy it is the copy
            // destination and TotalFiles counts only visible rows.
            try
            {
                BatchSummaryData oBatchSummaryData = new BatchSummaryData()
                {
                    OutputSourceFolder = string.IsNullOrEmpty(outputFolder),
                    OutputPath = outputFolder,
                    FailedFiles = oList.Where(p => p.ProcessStatus == eBatchDataProcessStatus.Failed).Count(),
                    TotalFiles = oList.Count,
                    SuccessfulFiles = oList.Where(p => p.ProcessStatus == eBatchDataProcessStatus.Complete).Count(),
                    ProtectedFiles = oList.Where(p => p.ProcessStatus == eBatchDataProcessStatus.Corrupt).Count(),
                    SkippedFiles = oList.Where(p => p.ProcessStatus == eBatchDataProcessStatus.Skipped).Count()
                };
                Dispatcher.Invoke(new Action(() =>
                {
                    switch (oBatchProcess)
                    {
                        case eBatchProcess.Protect:
                            if (!String.IsNullOrEmpty(outputFolder) && chkUnprotected.IsChecked == true)
                            {
                                oBatchSummaryData.OutputPath = Path.Combine(outputFolder, "UnProtected");
                            }
                            break;
                        case eBatchProcess.Unprotect:
                            if (!String.IsNullOrEmpty(outputFolder) && chkUnprotected.IsChecked == true)
                            {
                                oBatchSummaryData.OutputPath = Path.Combine(outputFolder, "UnProtected");
                            }
                            break;
                        case eBatchProcess.Copy:
                            oBatchSummaryData.OutputPath = copyDestination;
                            oBatchSummaryData.TotalFiles = oList.Where(p => p.bHideRow == false).Count();
                            break;
                        default:
                            break;
                    }

                    ((MainWindow)App.object_0).ShowBatchProcessSummary(this, oBatchSummaryData);
                }));

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchUnprotect | ShowSummary()", ex, true);
            }
        }
        #endregion

        #region Other Actions on DataGrid

        /// <summary>
        /// With rows present, shows the grid, refreshes its layout and enables btnConvert; with
        /// none, shows the home panel.
        /// </summary>
        private void MakeParentControlsVisible()
        {
            if (oList != null && oList.Count > 0)
            {
                MakeFilterControlEnable(false);
                dgFiles.UpdateLayout();
                MakeFilterControlEnableAfterRemoveAll();
            }
            else
                MakeFilterControlEnable(true);
        }
        private void cb_Filter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Reapplies the chosen filter to every row and then refreshes the visible count. Index
            // -1, which Items.Clear produces, and a null or empty list both leave everything as it
            // is.
            try
            {
                if (cb_Filter.SelectedIndex >= 0)
                {
                    if (oList != null && oList.Count > 0)
                    {
                        dgFiles.BeginInit();
                        for (int iFile = 0; iFile < oList.Count; iFile++)
                        {
                            SetRowVisibilityStatus(oList[iFile]);
                        }
                        dgFiles.EndInit();

                        UpdateFileCount();
                    }
                    else
                        return;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchUnprotect:: cb_Filter_SelectionChanged: ", ex, true);
            }


        }
        private void SetRowVisibilityStatus(cPdfDetails pdfDetails)
        {
            // Sets bHideRow from the combo's index, compared with the integer values of
            // cClientEnum.eStatusFilter; any index not matched shows the row. Protected and
            // Unprotected both leave out corrupted files, Corrupt depends only on IsCorrupted, and
            // the three result filters compare ProcessStatus. Hidden rows are also left out of
            // counts, removal, export and copying.
            try
            {
                switch (cb_Filter.SelectedIndex)
                {
                    case (int)cClientEnum.eStatusFilter.ALL:
                    default:
                        pdfDetails.bHideRow = false;
                        break;
                    case (int)cClientEnum.eStatusFilter.PROTECTED:
                        if (pdfDetails.IsProtected && !pdfDetails.IsCorrupted)
                            pdfDetails.bHideRow = false;
                        else
                            pdfDetails.bHideRow = true;
                        break;
                    case (int)cClientEnum.eStatusFilter.UNPROTECTED:
                        if (pdfDetails.IsProtected || pdfDetails.IsCorrupted)
                            pdfDetails.bHideRow = true;
                        else
                            pdfDetails.bHideRow = false;
                        break;
                    case (int)cClientEnum.eStatusFilter.CORRUPT:
                        if (pdfDetails.IsCorrupted)
                            pdfDetails.bHideRow = false;
                        else
                            pdfDetails.bHideRow = true;
                        break;
                    case (int)cClientEnum.eStatusFilter.SKIPPED:
                        if (pdfDetails.ProcessStatus == eBatchDataProcessStatus.Skipped)
                            pdfDetails.bHideRow = false;
                        else
                            pdfDetails.bHideRow = true;
                        break;
                    case (int)cClientEnum.eStatusFilter.FAILED:
                        if (pdfDetails.ProcessStatus == eBatchDataProcessStatus.Failed)
                            pdfDetails.bHideRow = false;
                        else
                            pdfDetails.bHideRow = true;
                        break;
                    case (int)cClientEnum.eStatusFilter.SUCCESSFUL:
                        if (pdfDetails.ProcessStatus == eBatchDataProcessStatus.Complete)
                            pdfDetails.bHideRow = false;
                        else
                            pdfDetails.bHideRow = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchUnprotect:: SetRowVisibilityStatus: ", ex, true);
            }
        }
        private void btn_Export_Click(object sender, RoutedEventArgs e)
        {
            ExportList();
        }
       
        private void btn_copy_Click(object sender, RoutedEventArgs e)
        {
            copyList();
        }
        private void ExportList()
        {
            // The default file name carries DateTime.Now.Ticks, so repeated exports propose
            // different names.
            string fileName = string.Format("BatchProcess_{0}.csv", DateTime.Now.Ticks);
            string Filter = "CSV file (*.csv)|*.csv";
            string filePath = ExportData.ShowSaveFileDialog(fileName, Filter);

            if (!String.IsNullOrEmpty(filePath))
            {
                // Exports only the visible rows. File and folder names are wrapped in double
                // quotes here, before SaveListAsCsv writes them, so a comma inside a name stays
                // within one CSV field. Success is judged by the file existing afterwards; with no
                // visible rows nothing is written and IDS_EXPORT2 is shown.
                List<cExportPdfRecord> lstexport = new List<cExportPdfRecord>();
                oList.Where(p => p.bHideRow == false).All(p =>
                {
                    lstexport.Add(new cExportPdfRecord()
                    {
                        FileName = string.Format("\"{0}\"", p.fileName),
                        FolderPath = string.Format("\"{0}\"", p.folderPath),
                        IsProtected = p.IsProtected,
                        PageCount = p.pagecount,
                        FileSize = p.size,
                        SizeOnDisk = p.SizeOnDisk,
                        ProcessStatus = p.ProcessStatus
                    });
                    return true;
                });
                if (lstexport.Count > 0)
                {
                    ExportData.SaveListAsCsv(lstexport, filePath);

                    if (File.Exists(filePath))
                        ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_EXPORT1"), App.object_0, false);
                    else
                        ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_EXPORT3"), App.object_0, false);
                }
                else
                    ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_EXPORT2"), App.object_0, false);
            }
        }
        /// <summary>
        /// Asks for a destination folder and, if it exists, starts the copy run on a named worker
        /// thread followed by the summary. eBatchProcess_0 is set to Copy before HideProgressBar so
        /// hidden rows are reset to None rather than Waiting.
        /// </summary>
        private void copyList()
        {
            try
            {

                string destFolder = ExportData.SelectOutputLocation();
                if (!String.IsNullOrEmpty(destFolder) && Directory.Exists(destFolder))
                {
                    cGlobalSettings.eBatchProcess_0 = eBatchProcess.Copy;
                    HideProgressBar();
                    new Thread(() =>
                    {
                        StartCopyFiles(destFolder);
                        ShowSummary(eBatchProcess.Copy);
                    }) { Name = "Th_CopyFiles" }.Start();
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert:: btn_copy_Click: ", ex, true);
            }
        }       
       

        //Control Selected files Copying and updating display status and progress status
        private void StartCopyFiles(string destFolder)
        {
            // Copies each visible row's source file into destFolder under a free name; hidden rows
            // are passed over and keep the None status HideProgressBar gave them. A failed copy
            // marks only that row Failed, and copyDestination is stored first so ShowSummary can
            // report it.
            try
            {
                isIndeterminate = true;
                copyDestination = destFolder;
                for (int iFile = 0; iFile < oList.Count; iFile++)
                {
                    try
                    {
                        processResetEvent.WaitOne();
                        if (cancelled)
                        {
                            cGlobalSettings.cLogger_0.method_14("\tStarted for PDF file:\t{0}", oList[iFile].filePath);
                            break;
                        }

                        if (!oList[iFile].bHideRow)
                        {
                            cGlobalSettings.cLogger_0.method_14("\tStarted copy for PDF file:\t{0}", oList[iFile].filePath);
                            UpdateProtectStatus(iFile, eBatchDataProcessStatus.Running);
                            // A free name is needed because File.Copy without the overwrite flag
                            // throws when the target exists; two listed files with the same name
                            // from different folders arrive as, for example, a.pdf and a(1).pdf.
                            string outPath = GetUniqueFilepath(Path.Combine(destFolder, oList[iFile].fileName));
                            File.Copy(oList[iFile].filePath, outPath);
                            UpdateProtectStatus(iFile, eBatchDataProcessStatus.Complete);
                        }
                    }
                    catch (Exception exTemp)
                    {
                        UpdateProtectStatus(iFile, eBatchDataProcessStatus.Failed);
                        cGlobalSettings.cLogger_0.method_16("While copy file: " + oList[iFile].filePath, exTemp, true);
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("StartCopyFiles:: frmBatchConvert: ", ex, true);
            }
            finally
            {
                isIndeterminate = false;
            }
        }
        
        #region MISC

        /// <summary>
        /// Returns the path unchanged when nothing exists there; otherwise tries name(1), name(2)
        /// and so on until one is free, so with report.pdf and report(1).pdf present it returns
        /// report(2).pdf. The check and the later copy are separate steps, so the name is only
        /// known to be free at the moment of checking.
        /// </summary>
        private string GetUniqueFilepath(string originalPath)
        {
            string result = originalPath;
            if (File.Exists(originalPath))
            {
                string folder = Path.GetDirectoryName(originalPath);
                string filenameWithoutExtension = Path.GetFileNameWithoutExtension(originalPath);
                string extension = Path.GetExtension(originalPath);
                int number = 1;
                while (File.Exists(result))
                {
                    string tempFileName = string.Format("{0}({1}){2}", filenameWithoutExtension, number, extension);
                    result = Path.Combine(folder, tempFileName);
                    number++;
                }
                return result;
            }
            else return result;
        }


        #endregion
        #endregion

        #region Window Actions

        private void Minimize_Click(object sender, RoutedEventArgs e)
        {
            // Minimizes App.object_0's window rather than this one.
            App.object_0.WindowState = WindowState.Minimized;
        }
        /// <summary>
        /// Dropped paths go to AddRecords on the UI thread, unlike the dialog paths, and no wait
        /// panel is shown; a dropped folder has no .pdf extension and is skipped by AddRecords.
        /// </summary>
        private void brdMain_Drop(object sender, DragEventArgs e)
        {
            try
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    string[] MyStringArray;
                    MyStringArray = (string[])e.Data.GetData(DataFormats.FileDrop);
                    AddRecords(MyStringArray);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchUnprotect|brdMain_Drop", ex, true);
            }
        }
        #endregion
        /// <summary>
        /// Ignored while a batch or a file add is running. The clicked button's Tag carries its
        /// row's cPdfDetails, and that row alone is passed to the password dialog.
        /// </summary>
        private void btnUnlock_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!isIndeterminate)
                {
                    Control clickedButton = sender as Control;
                    if (clickedButton.Tag == null) return;
                    cPdfDetails CPdfDetail = clickedButton.Tag as cPdfDetails;
                    if (CPdfDetail != null) ShowUnlockPDFDialog(CPdfDetail);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchUnprotect|btnUnlock_Click", ex, true);
            }
        }
        /// <summary>
        /// Replaces the main window's frmBatchPassword_0 with a new instance for this row on each
        /// click and shows it through Show_Progress.
        /// </summary>
        private void ShowUnlockPDFDialog(cPdfDetails CPdfDetail)
        {
            try
            {
                ((MainWindow)App.object_0).frmBatchPassword_0 = null; 
                ((MainWindow)App.object_0).frmBatchPassword_0 = new frmBatchPassword(CPdfDetail);
                ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmBatchPassword_0, null, true);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchUnprotect | ShowUnlockPDFDialog()", ex, true);
            }
        }
        /// <summary>
        /// Removes one row, found through the button's Tag, and refuses while busy; emptying the
        /// list unbinds the grid and returns to the home panel, the same steps RemoveRecord takes.
        /// </summary>
        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (isIndeterminate) return;
                Control clickedButton = sender as Control;
                if (clickedButton.Tag == null) return;
                cPdfDetails CPdfDetail = clickedButton.Tag as cPdfDetails;
                if (CPdfDetail != null)
                {
                    oList.Remove(CPdfDetail);
                    UpdateFileCount();
                    if (oList != null && oList.Count <= 0)
                    {
                        dgFiles.ItemsSource = null;
                        dgFiles.Items.Clear();
                        MakeFilterControlEnable(true);
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchUnprotect|btnRemove_Click", ex, true);
            }
        }

        private void btnUpgradeNow_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.object_0).method_56(cTrackingParameters.eNagName.BatchProtect.ToString(), cTrackingParameters.eNagActionType.btnBuyNow.ToString(), -1);
        }

        private void btnSettings_Click(object sender, RoutedEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchUnprotect|btnSettings_Click", ex, true);
            }
        }
        private void cbOutputFolder_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Maps the selected index to outputFolder through eOutputFolder: index 0 clears it so
            // files go beside their sources, while Desktop and Documents use the special folder
            // paths. Custom opens a folder dialog; cancelling it moves the selection to index 2,
            // which re-enters this handler and selects Documents. Exceptions are swallowed,
            // leaving outputFolder as it was.
            try
            {
                switch ((eOutputFolder)cbOutputFolder.SelectedIndex)
                {
                    case eOutputFolder.Org:
                        outputFolder = lastUsedOutputFolder = string.Empty;
                        break;
                    case eOutputFolder.Dekstop:
                        outputFolder = lastUsedOutputFolder = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                        break;
                    case eOutputFolder.Documents:
                        outputFolder = lastUsedOutputFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                        break;
                    case eOutputFolder.Custom:

                        FolderSelectDialog oFolderSelectDialog = new FolderSelectDialog();
                        oFolderSelectDialog.Title = cResourceManager.GetString("IDS_CUSTOM_FOLDER_DIALOG_TITLE");
                        oFolderSelectDialog.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                        if (!oFolderSelectDialog.ShowDialog(((MainWindow)App.object_0).intptr_0))
                            cbOutputFolder.SelectedIndex = 2;
                        else
                        {
                            // Each '|'-separated entry overwrites the one before it, so the last
                            // folder returned wins and becomes the combo's fifth entry.
                            foreach (string folder in oFolderSelectDialog.FileName.Split('|'))
                            {
                                outputFolder = lastUsedOutputFolder = folder;
                                UpdateOutPutFolders(folder);
                            }
                        }
                        break;
                    default:
                        // Reached for index 4, the appended custom path; the folder is read back
                        // from the last entry's Content and trimmed.
                        if (oConversionFormats != null && oConversionFormats.Count > 0)
                        {
                            ConversionFormatData lastFolder = oConversionFormats.LastOrDefault();
                            outputFolder = lastUsedOutputFolder = lastFolder.Content.Trim();
                        }
                        break;
                }
                MakeFilterControlEnableAfterRemoveAll();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Copies the masked password into the plain text box and swaps their visibility; nothing
        /// happens when the box is empty. btnConvert_Click reads whichever of the two is visible.
        /// </summary>
        private void ShowPasswordText_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!string.IsNullOrEmpty(txtPwdBox.Password))
            {
                txtPassword.Text = txtPwdBox.Password;
                txtPassword.Visibility = System.Windows.Visibility.Visible;
                txtPwdBox.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Reverse of the show step: copies the plain text back into the password box and masks it
        /// again, only when there is text to copy.
        /// </summary>
        private void ShowPassword_PreviewMouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            if (!string.IsNullOrEmpty(txtPassword.Text))
            {
                txtPwdBox.Password = txtPassword.Text;
                txtPassword.Visibility = System.Windows.Visibility.Collapsed;
                txtPwdBox.Visibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Enables or disables the controls depending on whether a batch process is running.
        /// </summary>
        private void ProcessEnabledDisabled()
        {
            // While busy, shows pnl_progress, hides btnConvert and disables the footer, the first
            // bottom column, the password and output panels and the subfolder checkbox; when idle,
            // each of these is reversed. Dispatcher.Invoke lets the worker threads that set
            // isIndeterminate call it.
            try
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    pnl_progress.Visibility = !isIndeterminate ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                    grdfooter1.IsEnabled = !isIndeterminate;
                    grdBottomRow.ColumnDefinitions[0].IsEnabled = !isIndeterminate;
                    btnConvert.Visibility = !isIndeterminate ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;

                    pnl_setPass.IsEnabled = !isIndeterminate;
                    pnl_output.IsEnabled = !isIndeterminate;
                    chkIncludeSubFolders.IsEnabled = !isIndeterminate;
                }));
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ProcessEnabledDisabled", ex, true);
            }
        }

        /// <summary>
        /// Closes the sub-process popup, makes Export the shown action button with Copy offered in
        /// the popup instead, then runs the export at once.
        /// </summary>
        private void btn_SelExp2CSV_Click(object sender, RoutedEventArgs e)
        {
            batchSubProcessPopUp.IsOpen = false;
            btn_Export.Visibility = Visibility.Visible;
            btn_copy.Visibility = Visibility.Collapsed;
            btn_SelExp2CSV.Visibility = Visibility.Collapsed;
            btn_SelCopt2Fol.Visibility = Visibility.Visible;
            ExportList();
        }

        /// <summary>
        /// Mirror of the export choice: makes Copy the shown action button, offers Export in the
        /// popup, then starts the copy run at once.
        /// </summary>
        private void btn_SelCopt2Fol_Click(object sender, RoutedEventArgs e)
        {
            batchSubProcessPopUp.IsOpen = false;
            btn_copy.Visibility = Visibility.Visible;
            btn_Export.Visibility = Visibility.Collapsed;
            btn_SelExp2CSV.Visibility = Visibility.Visible;
            btn_SelCopt2Fol.Visibility = Visibility.Collapsed;
            copyList();
        }

        private void ShowBatchSubProcessOptions()
        {
            // Closes the popup first when it is already open, then opens it again and brings it
            // into view, so each click reopens it.
            try
            {
                if (batchSubProcessPopUp.IsOpen)
                    batchSubProcessPopUp.IsOpen = false;
                batchSubProcessPopUp.IsOpen = true;
                batchSubProcessPopUp.BringIntoView();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchUnprotect:: ShowBatchSubProcessOptions: ", ex, true);
            }
        }

        private void btnSelSubProcess_Click(object sender, RoutedEventArgs e)
        {
            ShowBatchSubProcessOptions();
        }
    }
} 
