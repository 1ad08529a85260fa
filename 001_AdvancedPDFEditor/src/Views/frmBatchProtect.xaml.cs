/*
 * Gathers PDF files into a grid, password-protects them in bulk with Syncfusion on a worker
 * thread, and can then export the visible rows to CSV or copy them to a folder. Files come in
 * through the add-files dialog, the add-folder dialog or drag and drop. Every path goes through
 * AddRecords, which checks protection, page count and corruption, then adds a cPdfDetails row on
 * the UI thread. The shared pdfFiles collection, the static PauseEvent and the stopRequested flag
 * tie together the add, protect and copy loops: each loop waits on PauseEvent before every item
 * and breaks once stopRequested is set. Worker threads reach controls only through
 * Dispatcher.Invoke, and the IsProcessing setter locks or unlocks the input panels while work
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using AdvancedPDFEditor.AppClasses;
using Microsoft.Win32;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Parsing;
using Syncfusion.Pdf.Security;
using TelveVio;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Interaction logic for frmBatchProtect.xaml
    /// </summary>
    public partial class frmBatchProtect : Window
    {
        /// <summary>
        /// Pauses and resumes the batch threads
        /// </summary>
        public static ManualResetEvent PauseEvent = new ManualResetEvent(true);
        /// <summary>
        /// Number of rows not hidden by the status filter. UpdateFileCount recomputes it, so it
        /// lags until that method runs after an add, a removal or a filter change.
        /// </summary>
        public int FileCount = 0;
        /// <summary>
        /// Backing field for IsProcessing. Assign the property rather than this field so the panels
        /// are enabled or disabled along with it.
        /// </summary>
        bool isProcessing;
        /// <summary>
        /// Stays null until AddRecords first creates it on the UI thread. Window_Loaded sets it
        /// back to null. The protect and copy worker threads index into it directly, and the grid
        /// is bound to it.
        /// </summary>
        ObservableCollection<cPdfDetails> pdfFiles = null;
        /// <summary>
        /// Items of cbOutputFolder. The first four entries must stay in eOutputFolder order,
        /// because the selection handler casts SelectedIndex straight to that enum.
        /// </summary>
        List<ConversionFormatData> outputFolders = null;

        /// <summary>
        /// An empty value means "save beside the source file": CreateFolder then uses the source
        /// directory, and DisplaySummary reports the source folder as the output.
        /// </summary>
        private string outputFolder = string.Empty;
        /// <summary>
        /// Static, so it is shared by every instance of this window. Each output-folder branch
        /// writes it together with outputFolder.
        /// </summary>
        private static string lastOutputFolder = string.Empty;
        /// <summary>
        /// Set by StartCopyFiles to the chosen target folder and read by DisplaySummary, which
        /// reports it as the output path of a copy run.
        /// </summary>
        private string copyFolder = string.Empty;
        /// <summary>
        /// Checked before each item by AddRecords, StartBatchProcess and StartCopyFiles, each of
        /// which breaks out of its loop when it is true. Every add, protect and copy entry point
        /// resets it to false first.
        /// </summary>
        private bool stopRequested = false;
        /// <summary>
        /// When non-null, AddRecords sends it a running "N files added" message after each accepted
        /// file.
        /// </summary>
        frmProtectWait protectWait = null;

        /// <summary>
        /// Backing fields for the Unlock and Remove tooltip texts, filled from resources in
        /// LoadStrings.
        /// </summary>
        string unlockText;
        string removeText;
        /// <summary>
        /// InitializeComponent must run first so the named controls exist. LoadStrings then sets
        /// their text, ContentMultilingual adjusts widths for the UI language, and Init sets the
        /// starting state.
        /// </summary>
        public frmBatchProtect()
        {
            this.InitializeComponent();
            LoadStrings();
            ContentMultilingual();
            Init();
        }

        #region Properties

        /// <summary>
        /// The setter calls ProcessEnabledDisabled on every assignment, even when the value is
        /// unchanged. The protect and copy workers assign it from background threads, which is why
        /// that method goes through the dispatcher.
        /// </summary>
        bool IsProcessing
        {
            get { return this.isProcessing; }
            set
            {
                this.isProcessing = value;
                ProcessEnabledDisabled();
            }
        }

        /// <summary>
        /// Raises PropertyChanged with "Unlock" on each set, so anything bound to this tooltip text
        /// refreshes. Remove below works the same way.
        /// </summary>
        public string Unlock
        {
            get { return unlockText; }
            set
            {
                unlockText = value;
                OnPropertyChanged("Unlock");
            }
        }

        public string Remove
        {
            get { return removeText; }
            set
            {
                removeText = value;
                OnPropertyChanged("Remove");
            }
        }
        #endregion Properties

        #region INotifyPropertyChanged Members

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is subscribed. Otherwise it raises the event with this
        /// window as sender and the given property name.
        /// </summary>
        public void OnPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
        #endregion


        /// <summary>
        /// Fills control captions from cResourceManager. A single try wraps all the assignments, so
        /// an exception logs once and leaves every caption after the failing one unset.
        /// </summary>
        private void LoadStrings()
        {
            try
            {
                /***************************************Top Menu******************************************************************************************/
                chk_skip.Content = cResourceManager.GetString("");
                txtPwdBox.Tag = cResourceManager.GetString("IDS_SHOWPWD");
                this.lblTotal.Text = cResourceManager.GetString("");

                this.txt_protectMode.Text = cResourceManager.GetString("");
                this.txt_productName.Text = cGlobalSettings.smethod_40();
                // The IDS_FILE_LIMIT resource is a format string; cGlobalSettings.int_3 fills its
                // {0} placeholder.
                txt_limit.Text = string.Format(cResourceManager.GetString("IDS_FILE_LIMIT"), cGlobalSettings.int_3);
                btnUpgradeNow.Content = cResourceManager.GetString("IDS_PURCHASENOW");
                /*************************************Top Menu********************************************************************************************/

                /********************************Home screen options**********************************************************************************/
                BatchLable.Text = lblMsg.Text = cResourceManager.GetString("");
                // Chained assignments give the outer and inner versions of each add control the
                // same caption.
                btnAdd.Text = btnAddInner.Text = cResourceManager.GetString("");
                cbAddFiles.Content = cbAddFilesInner.Content = cResourceManager.GetString("");
                cbAddFolder.Content = cbAddFolderInner.Content = cResourceManager.GetString("");
                btnRemoveAll.Content = cResourceManager.GetString("");
                /*******************************Bottom Menu**************************************************************************************************/
                this.btnConvert.Content = cResourceManager.GetString("");
                chkIncludeSubFolders.Content = cResourceManager.GetString("IDS_INCLUDE_SUBDIRECTIES");

                chkProtected.Content = cResourceManager.GetString("IDS_PROTECT_ENCYPTED_COPY");

                this.rb_default.Content = cResourceManager.GetString("IDS_PROTECT_MODE_DEFAULT");
                this.rb_fast.Content = cResourceManager.GetString("IDS_PROTECT_MODE_FAST");
                /*******************************************************************************************************************************/
                
                /********************************Grid view style************************************************************************************/
                this.colFileName.Header = (cResourceManager.GetString("IDS_DG_FILENAME"));
                this.colFolderPath.Header = (cResourceManager.GetString("IDS_DG_FOLPATH"));
                this.colPageCount.Header = (cResourceManager.GetString("IDS_DG_PGCOUNT"));
                this.colSize.Header = (cResourceManager.GetString("IDS_DG_SIZE"));
                this.colStatus.Header = (cResourceManager.GetString("IDS_DG_STATUS"));
                this.colAction.Header = (cResourceManager.GetString("IDS_DG_ACITON"));
                
                /**********************************Output folder******************************************************************************************/
                this.lblOutputFolder.Text = cResourceManager.GetString("IDS_BATCHCONVERT_FOLDER");

                /******************************Protect PDF password*****************************************************/
                this.lblSelectFormat.Text = cResourceManager.GetString("IDS_BACHPROTECT_SETPWD") + ":";

                /*************************************Tool Tip**********************************************************/
                Unlock = cResourceManager.GetString("IDS_TOOLTIP_UNLOCK");
                Remove = cResourceManager.GetString("IDS_PAGE_REMOVE");
                /*******************************Batch Sub Process***************************************************/
                btn_SelCopt2Fol.Content = cResourceManager.GetString("IDS_PROTECT_COPT_TO_FOLDER");
                btn_SelExp2CSV.Content = cResourceManager.GetString("IDS_PROTECT_EXPORT");

                /********************Exporty and copy files***********************************/
                this.btnExportOutput.Content = cResourceManager.GetString("IDS_PROTECT_EXPORT");
                this.btnCopyFiles.Content = cResourceManager.GetString("IDS_PROTECT_COPT_TO_FOLDER");

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchProtect:: LoadStrings: ", ex, true);
            }
        }

        /// <summary>
        /// Adjusts widths according to the code returned by method_16().method_0(). The checks are
        /// separate ifs rather than else-ifs, so any code other than "en" first gets the three
        /// general widths, and the specific codes then add column widths on top. For "ru", for
        /// example, btnAddInner becomes 200, txt_limit 300 and btnAdd 230, and then colStatus
        /// becomes 160 and colFileName 145.
        /// </summary>
        private void ContentMultilingual()
        {
            try
            {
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
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr")
                {
                    colPageCount.Width = 150;
                }
            }
            catch (Exception e)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchProtect:: ContentMultilingual: ", e, true);
            }
        }
        /// <summary>
        /// Sets the starting state: loading panel hidden, default protection mode checked,
        /// output-folder and filter lists built. pdfFiles is still null at this point, so the grid
        /// starts with no source and AddRecords binds it later.
        /// </summary>
        private void Init()
        {
            try
            {
                this.Title = cGlobalSettings.smethod_40();

                pnl_loading.Visibility = System.Windows.Visibility.Collapsed;

                rb_default.IsChecked = true;
                // Assigning through the property runs ProcessEnabledDisabled, so the progress
                // panel starts hidden and the input panels start enabled.
                this.IsProcessing = false;

                this.btnSettings.Visibility = System.Windows.Visibility.Collapsed;

                LoadThresholds();

                LoadFilterComboBox();

                dgPdfFiles.ItemsSource = pdfFiles;

                // The note panel is hidden only when smethod_1 is true and smethod_5 is false.
                // This is the same condition that exempts a run from the count limit in
                // btnConvert_Click and StartBatchProcess.
                if ((cGlobalSettings.cRegDetails.smethod_1() && !cGlobalSettings.cRegDetails.smethod_5()))
                    stkNote.Visibility = Visibility.Collapsed;
                else
                    stkNote.Visibility = Visibility.Visible;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert:: Init: ", ex, true);
            }
        }

        /// <summary>
        /// Rebuilds the status filter list. The item order must match the eStatusFilter values,
        /// because FiterPDF compares SelectedIndex with those enum casts. The four base filters are
        /// always present. The Skipped, Failed and Successful filters are added only when
        /// showProcessFilters is true, which StartBatchProcess passes after a run. Both branches
        /// reselect the first item, so any active filter is reset to showing all rows.
        /// </summary>
        private void LoadFilterComboBox(bool showProcessFilters = false)
        {
            try
            {
                cb_Filter.Items.Clear();
                cb_Filter.Items.Add(cResourceManager.GetString(string.Format("IDS_FILTER_{0}", cClientEnum.eStatusFilter.ALL)));
                cb_Filter.Items.Add(cResourceManager.GetString(string.Format("IDS_FILTER_{0}", cClientEnum.eStatusFilter.PROTECTED)));
                cb_Filter.Items.Add(cResourceManager.GetString(string.Format("IDS_FILTER_{0}", cClientEnum.eStatusFilter.UNPROTECTED)));
                cb_Filter.Items.Add(cResourceManager.GetString(string.Format("IDS_FILTER_{0}", cClientEnum.eStatusFilter.CORRUPT)));
                if (showProcessFilters)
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
        /// Builds the four fixed output choices in eOutputFolder order and selects Org, meaning
        /// output goes beside each source file.
        /// </summary>
        void LoadThresholds()
        {
            outputFolders = new List<ConversionFormatData>();
            outputFolders.Add(new ConversionFormatData() { Content = cResourceManager.GetString("IDS_ORIGINALFOLDER") });
            outputFolders.Add(new ConversionFormatData() { Content = cResourceManager.GetString("IDS_DEKSTOP") });
            outputFolders.Add(new ConversionFormatData() { Content = cResourceManager.GetString("IDS_DOCUMENTS") });
            outputFolders.Add(new ConversionFormatData() { Content = cResourceManager.GetString("IDS_CUSTOMFOLDER") });
            this.cbOutputFolder.ItemsSource = outputFolders;
            cbOutputFolder.SelectedIndex = (int)eOutputFolder.Org;
        }

        /// <summary>
        /// Rebuilds the list with the chosen custom path as a fifth entry and selects it. For
        /// example, picking D:\Out gives [Original, Desktop, Documents, Custom, D:\Out] with
        /// SelectedIndex 4. Index 4 is outside eOutputFolder, so the selection handler falls to its
        /// default branch, which reads the last entry's Content as the output folder. A new list is
        /// assigned so the combo box receives a new ItemsSource.
        /// </summary>
        void AddThresholds(string customFolder)
        {
            outputFolders.Clear();
            outputFolders = new List<ConversionFormatData>();
            outputFolders.Add(new ConversionFormatData() { Content = cResourceManager.GetString("IDS_ORIGINALFOLDER") });
            outputFolders.Add(new ConversionFormatData() { Content = cResourceManager.GetString("IDS_DEKSTOP") });
            outputFolders.Add(new ConversionFormatData() { Content = cResourceManager.GetString("IDS_DOCUMENTS") });
            outputFolders.Add(new ConversionFormatData() { Content = cResourceManager.GetString("IDS_CUSTOMFOLDER") });
            outputFolders.Add(new ConversionFormatData() { Content = customFolder });
            this.cbOutputFolder.ItemsSource = outputFolders;
            cbOutputFolder.SelectedIndex = outputFolders.Count - 1;
        }

        /// <summary>
        /// Each value is the index of the matching fixed entry in cbOutputFolder. Custom is the
        /// "choose a folder" entry; it is not the path that gets added later.
        /// </summary>
        public enum eOutputFolder
        {
            Org = 0,
            Dekstop,
            Documents,
            Custom
        }

        /// <summary>
        /// Row type for the output-folder combo box. In this window only Content is set: it holds
        /// either a display caption or, for the added fifth entry, the custom folder path itself.
        /// </summary>
        class ConversionFormatData
        {
            public string Content { get; set; }
            public string Icon { get; set; }
            public string SaveFormat { get; set; }
            public int Mode { get; set; }
            public int Savefootype { get; set; }
        }

        #region Events


        /// <summary>
        /// Drops any previous list and shows the home panel. Because pdfFiles is null again, the
        /// next AddRecords call creates a fresh collection.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                pdfFiles = null;
                SwitchPanels(true);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert:: Window_Loaded: ", ex, true);
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Order of steps: reset progress, ask for folders with the main window as dialog owner,
        /// then enumerate and add files on a background thread while the wait popup blocks the
        /// window. The row count is taken before the thread starts and compared in the finally
        /// block, so the "already in list" message appears whenever nothing new was added, for
        /// whatever reason.
        /// </summary>
        private void cbAddFolderInner_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ResetProgress();
            try
            {
                var folderSelectDialog = new FolderSelectDialog
                {
                    Title = cResourceManager.GetString("IDS_CUSTOM_FOLDER_DIALOG_TITLE")
                };

                stopRequested = false;
                if ((bool)folderSelectDialog.ShowDialog(((MainWindow)(App.object_0)).intptr_0))
                {
                    
                    this.DisplayWaitPopUp(true);
                    // Read here on the UI thread, because the worker thread cannot read the
                    // checkbox.
                    var includeSubFolders = chkIncludeSubFolders.IsChecked ?? false;
                    var countBefore = pdfFiles !=null ? pdfFiles.Count : 0;
                    new Thread(() =>
                    {
                        try
                        {
                            // The dialog's FileName can hold several folders joined by '|'. Each
                            // folder is scanned on its own, and the inner try keeps one unreadable
                            // folder from stopping the rest.
                            var folders = folderSelectDialog.FileName.Split('|');
                            foreach (var folder in folders)
                            {
                                try
                                {
                                    // With AllDirectories, a single call returns matching files
                                    // from the whole subtree. Each folder's result is handed to
                                    // AddRecords as one batch.
                                    var filesInDir = Directory.GetFiles(folder, "*.pdf", includeSubFolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
                                    AddRecords(filesInDir);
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
                            // Runs in the finally block so the wait popup is always taken down,
                            // even if enumeration throws. It goes through the dispatcher because
                            // this code runs on the worker thread.
                            this.Dispatcher.Invoke(() =>
                            {
                                this.DisplayWaitPopUp(false);
                                int countAfter = pdfFiles != null ? pdfFiles.Count : 0;
                                if (countBefore == countAfter)
                                    ((MainWindow)(App.object_0)).method_34(cResourceManager.GetString("IDS_FILE_ALREADY_PROTECTLIST"), (Window)(App.object_0), false);
                            });
                        }
                    })
                    {
                        Name = "Th_AddBatchProtect"
                    }.Start();
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert|cbAddFolder_PreviewMouseLeftButtonDown", ex, true);
            }
        }

        /// <summary>
        /// Same flow as adding a folder, but with a multi-select file dialog limited to *.pdf. The
        /// selected paths go to AddRecords on a worker thread, and the row count is compared
        /// afterwards.
        /// </summary>
        private void cbAddFilesInner_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ResetProgress();
            try
            {
                var openFileDialog = new OpenFileDialog
                {
                    CheckFileExists = true,
                    CheckPathExists = true,
                    ValidateNames = false,
                    Filter = "PDF Files|*.pdf",
                    Title = "Select a file",
                    Multiselect = true
                };

                stopRequested = false;
                if (openFileDialog.ShowDialog() == true)
                {
                    // Returns quietly when the dialog is confirmed with no files, without showing
                    // the wait popup or starting a thread.
                    if (openFileDialog.FileNames.Length > 0)
                    {
                        this.DisplayWaitPopUp(true);
                        var countBefore = pdfFiles != null ? pdfFiles.Count : 0;
                        new Thread(() =>
                        {
                            try
                            {
                                AddRecords(openFileDialog.FileNames);
                            }
                            catch (Exception ex)
                            {
                                cGlobalSettings.cLogger_0.method_16("cbAddFiles", ex, true);
                            }
                            finally
                            {
                                this.Dispatcher.Invoke(() =>
                                {
                                    this.DisplayWaitPopUp(false);
                                    int countAfter = pdfFiles == null ? 0 : pdfFiles.Count;
                                    if (countBefore == countAfter)
                                    {
                                        ((MainWindow)(App.object_0)).method_34(cResourceManager.GetString("IDS_FILE_ALREADY_PROTECTLIST"), (Window)(App.object_0), false);
                                    }
                                });
                            }
                        })
                        {
                            Name = "Th_AddPDFFiles"
                        }.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert|cbAddFiles_PreviewMouseLeftButtonDown", ex, true);
            }
        }


        #endregion Events

        #region Core Methods

        /// <summary>
        /// Reset the progress values before files are added
        /// </summary>
        private void ResetProgress()
        {
            // Clearing stopRequested here lets a new add run go ahead after an earlier stop.
            this.stopRequested = false;
            this.progress_batch.Value = 0;
            txt_done.Text = "--";
            txt_total.Text = "--";
        }

        /// <summary>
        /// Restrict user to click on containter
        /// </summary>
        /// <param name="show">True or False</param>
        private void DisplayWaitPopUp(bool show)
        {
            try
            {
                // Showing sets IsProcessing, which disables the inputs, and switches to the grid
                // view. Hiding only clears IsProcessing and the loading panel; AddRecords picks
                // the final panel itself.
                IsProcessing = show;
                this.pnl_loading.Visibility = show ? Visibility.Visible : Visibility.Collapsed;
                if (show) SwitchPanels(false);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Add PDF documents to list for processing
        /// </summary>
        /// <param name="filePaths">filepath</param>
        internal void AddRecords(String[] filePaths)
        {
            try
            {
                // Can run on a worker thread (the add dialogs) or on the UI thread (drag and
                // drop). The collection is created and bound through the dispatcher, and rows are
                // later added the same way, because WPF requires changes to a bound
                // ObservableCollection to happen on the UI thread.
                this.Dispatcher.Invoke(() =>
                {
                    if (pdfFiles == null)
                        pdfFiles = new ObservableCollection<cPdfDetails>();
                    if (dgPdfFiles.ItemsSource == null)
                        dgPdfFiles.ItemsSource = pdfFiles;
                });
                // WaitOne with no timeout blocks while PauseEvent is reset and returns true once
                // it is set, so the body runs as soon as the batch is resumed.
                foreach (var filepath in filePaths)
                {
                    if (PauseEvent.WaitOne())
                    {
                        if (!stopRequested)
                        {
                            PdfLoadedDocument odoc = null;
                            try
                            {
                                // Three filters are applied: paths without a .pdf extension are
                                // skipped, paths longer than 256 characters are skipped, and paths
                                // already listed are skipped. The duplicate check ignores case, so
                                // C:\A.pdf and c:\a.PDF count as the same file.
                                if (System.IO.Path.GetExtension(filepath).ToLower().Trim() != ".pdf") continue;
                                if (filepath.Length > 256) continue;
                                if (pdfFiles.Any(p => string.Compare(p.filePath, filepath, true) == 0)) continue;
                                cPdfDetails pdfDetails = new cPdfDetails();
                                pdfDetails.filePath = filepath;
                                pdfDetails.fileName = System.IO.Path.GetFileName(filepath);
                                pdfDetails.folderPath = Path.GetDirectoryName(filepath);
                                // Protection status comes from PDFActionManager's method_18.
                                // Protected files get a visible bProtect and are not opened here,
                                // so no page count is read for them.
                                pdfDetails.IsProtected = PDFActionManager.smethod_1().method_18(filepath);
                                pdfDetails.bProtect = Visibility.Collapsed;
                                pdfDetails.bEditable = true;
                                FileInfo fileInfo = new FileInfo(filepath);
                                pdfDetails.SizeOnDisk = fileInfo.Length;
                                pdfDetails.size = cSystemInfo.GetHumanReadableByteCount(fileInfo.Length);
                                if (pdfDetails.IsProtected)
                                    pdfDetails.bProtect = Visibility.Visible;
                                else
                                {
                                    try
                                    {
                                        // A load failure marks the row Corrupt, with IsCorrupted
                                        // true and IsRepaired false. StartBatchProcess later gives
                                        // such rows the Corrupt status without trying to open them
                                        // again.
                                        odoc = new PdfLoadedDocument(filepath);
                                    }
                                    catch (Exception)
                                    {
                                        pdfDetails.ProcessStatus = eBatchDataProcessStatus.Corrupt;
                                        pdfDetails.IsCorrupted = true;
                                        pdfDetails.IsRepaired = false;
                                    }
                                    if (odoc != null)
                                        pdfDetails.pagecount = odoc.Pages.Count;
                                    else
                                    {
                                        pdfDetails.ProcessStatus = eBatchDataProcessStatus.Corrupt;
                                        cGlobalSettings.cLogger_0.method_14("Corrupt file: {0}", new object[] { pdfDetails.filePath });
                                    }
                                }
                                // The skip checkbox is read on the UI thread. Protected files are
                                // left out when it is checked. FiterPDF runs before the row is
                                // added, so a new file obeys the current filter straight away, and
                                // the counts update after every file.
                                this.Dispatcher.Invoke(() =>
                                {
                                    bool skipProtected = chk_skip.IsChecked == true;
                                    if (!(pdfDetails.IsProtected && skipProtected))
                                    {
                                        FiterPDF(pdfDetails);
                                        this.pdfFiles.Add(pdfDetails);
                                        UpdateFileCount();
                                        if (this.protectWait != null)
                                            this.protectWait.ShowMessage(string.Format("{0} files added", this.pdfFiles.Count));
                                    }
                                });
                                // The document is closed here once its row has been queued, and
                                // again in the finally block on every path, including failures.
                                if (odoc != null)
                                    odoc.Close(true);
                            }
                            catch (Exception ex)
                            {
                                cGlobalSettings.cLogger_0.method_16("While Load Document:: ", ex, true);
                            }
                            finally
                            {
                                if (odoc != null)
                                    odoc.Close(true);
                                odoc = null;
                            }
                        }
                        else
                        {
                            // After a stop request, the remaining paths are ignored. The closing
                            // panel switch below still runs.
                            cGlobalSettings.cLogger_0.method_14("\tStarted for PDF file:\t{0}", new object[] { filepath });
                            break;
                        }
                    }
                }
                // If any rows exist, shows the grid and enables the convert button; otherwise it
                // returns to the home panel.
                this.Dispatcher.Invoke(() =>
                {
                    if (pdfFiles != null && pdfFiles.Count > 0)
                    {
                        SwitchPanels(false);
                        dgPdfFiles.ItemsSource = pdfFiles;
                        dgPdfFiles.UpdateLayout();
                        UpdateButton();
                    }
                    else SwitchPanels(true);
                });
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert|AddRecords", ex, true);
            }
        }

        /// <summary>
        /// Add total file count
        /// </summary>
        public void UpdateFileCount()
        {
            // FileCount counts only rows visible under the filter, while txtMsg shows the total.
            // For example, with 10 rows and a filter showing 3, txtCount gets 3 and txtMsg reads
            // "10 files added". Exceptions, such as pdfFiles being null, are ignored.
            this.Dispatcher.Invoke(() =>
            {
                try
                {
                    FileCount = pdfFiles.Count(p => p.bHideRow == false);
                    AppFunctions.smethod_35(txtCount, string.Format(cResourceManager.GetString("IDS_FILES_COUNT"), FileCount));
                    txtMsg.Text = string.Format("{0} files added", pdfFiles.Count);
                }
                catch (Exception)
                {

                }
            });
        }

        /// <summary>
        /// Switch container between commands and correct message
        /// </summary>
        /// <param name="showHome">True/False</param>
        private void SwitchPanels(bool showHome = false)
        {
            // Passing false shows the main grid and enables convert; passing true shows the home
            // panel and disables convert. It touches controls directly, so it must be called on
            // the UI thread.
            if (!showHome)
            {
                btnConvert.IsEnabled = true;
                BatchLable.Visibility = Visibility.Visible;

                grdHome.Visibility = Visibility.Collapsed;
                grdMain.Visibility = Visibility.Visible;
                /******************************They have added files or records ********************************/

            }
            else
            {
                btnConvert.IsEnabled = false;
                BatchLable.Visibility = Visibility.Collapsed;

                grdHome.Visibility = Visibility.Visible;
                grdMain.Visibility = Visibility.Collapsed;

                /******************************They dont added files or records ********************************/

            }

        }

        /// <summary>
        /// Only enables the convert button. It does not check whether any rows exist.
        /// </summary>
        private void UpdateButton()
        {
            btnConvert.IsEnabled = true;
        }

        /// <summary>
        /// Clear the files that are shown in the list
        /// </summary>
        private void btnRemoveAll_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Removes only the rows visible under the current filter. ToList takes a snapshot
                // so that removing items does not disturb the query. For example, a Corrupt filter
                // showing 2 of 8 rows removes those 2 and leaves 6. The filter list is then
                // rebuilt, which resets it to All.
                var listcPdfDetails = pdfFiles.Where(p => p.bHideRow == false).ToList();
                for (var item = 0; item < listcPdfDetails.Count; item++)
                    RemoveRecord(listcPdfDetails[item]);

                UpdateFileCount();
                LoadFilterComboBox();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert|btnRemoveAll_Click", ex, true);
            }
        }

        /// <summary>
        /// Clear the files
        /// </summary>
        /// <param name="pdfDetails">Object -> PDF file</param>
        private bool RemoveRecord(cPdfDetails pdfDetails)
        {
            try
            {
                if (pdfDetails != null)
                {
                    pdfFiles.Remove(pdfDetails);
                    // Returns true only when this removal emptied the list, after unbinding the
                    // grid and showing the home panel. It returns false otherwise, including for
                    // null input. ItemsSource is cleared before Items.Clear because WPF throws if
                    // Items is changed while an ItemsSource is set.
                    if (pdfFiles != null && pdfFiles.Count <= 0)
                    {
                        dgPdfFiles.ItemsSource = null;
                        dgPdfFiles.Items.Clear();
                        SwitchPanels(true);
                        return true;
                    }
                }
              
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16(" RemoveRecord: ", ex, true);
            }
            return false;
        }

        private void btnConvert_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Count limit check: unless smethod_1 is true and smethod_5 is false, the batch is
                // refused once smethod_160 reaches int_2. StartBatchProcess adds one to that count
                // after each saved file.
                if (!(cGlobalSettings.cRegDetails.smethod_1() && !cGlobalSettings.cRegDetails.smethod_5()) && cGlobalSettings.smethod_160() >= cGlobalSettings.int_2)
                {
                    ((MainWindow)App.object_0).Show_TrialFeatureList((Window)App.object_0);
                    return;
                }
                stopRequested = false;

                // Uses whichever password box is visible: the plain text box while the password is
                // being revealed, the masked box otherwise. An empty password aborts with a
                // message.
                string password = txtPassword.Text;
                if (txtPwdBox.Visibility == Visibility.Visible)
                    password = txtPwdBox.Password;
                if ((string.IsNullOrEmpty(password)))
                {
                    ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_PWD_BLANK"), (Window)App.object_0, false);
                    return;
                }
                // These options are captured on the UI thread so the worker never reads the
                // controls.
                bool createProtectedFolder = chkProtected.IsChecked == true;
                bool useFastMethod = rb_fast.IsChecked == true;

                cGlobalSettings.cLogger_0.method_14("UseFastMethod: {0}\r\nCreate Protected Folder: {1}\r\nOutput Folder: {2}",
                    new object[] { useFastMethod == false ? "No" : "Yes",
                                            createProtectedFolder == false ? "No" : "Yes",
                                            string.IsNullOrEmpty(outputFolder) == false ? outputFolder : "Same Path" });

                // Aborts if any protected row still has no stored password, because such a file
                // cannot be opened for re-encryption.
                if (pdfFiles.Any(p => p.IsProtected && String.IsNullOrEmpty(p.password) ? true : false))
                {
                    ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_BATCHCONVERT_MSG"), (Window)(App.object_0), false);
                    return;
                }

                // Set before SetInitValues, because SetInitValues decides how to reset each row
                // based on this value.
                cGlobalSettings.eBatchProcess_0 = eBatchProcess.Protect;
                SetInitValues();
                
                // The batch and the summary run one after the other on the same worker, so the
                // summary counts the final statuses.
                new Thread(() =>
                {
                    StartBatchProcess(password, useFastMethod, createProtectedFolder);
                    DisplaySummary(eBatchProcess.Protect);
                })
                {
                    Name = "Th_BatchProtect"
                }.Start();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("btnConvert_Click", ex, true);
            }
        }

        /// <summary>
        /// Set initials values before process start
        /// </summary>
        private void SetInitValues()
        {
            try
            {
                this.stopRequested = false;
                this.progress_batch.Value = 0;
                txt_done.Text = "--";
                txt_total.Text = "--";
                // All is used only to visit every row; its lambda always returns true. Corrupt
                // rows keep their status. Other rows become Waiting, except in a copy run, where
                // rows hidden by the filter become None because StartCopyFiles skips them. For
                // example, a copy with 5 rows, 2 of them hidden, gives 3 Waiting and 2 None.
                if (pdfFiles != null && pdfFiles.Count > 0)
                    pdfFiles.All(p =>
                    {
                        if (p.ProcessStatus != eBatchDataProcessStatus.Corrupt)
                        {
                            if (!(cGlobalSettings.eBatchProcess_0 == eBatchProcess.Copy && p.bHideRow))
                                p.ProcessStatus = eBatchDataProcessStatus.Waiting;
                            else
                                p.ProcessStatus = eBatchDataProcessStatus.None;
                        }
                        return true;
                    });
            }
            catch (Exception) { }
        }

        private void StartBatchProcess(string password, bool useFastMethod, bool createProtectedFolder)
        {
            bool markAsProtected = false;
            try
            {
                this.Dispatcher.Invoke(() =>
                {
                    // markAsProtected is true when chkProtected is unchecked. The checkbox is read
                    // through the dispatcher because this runs on the worker. When the flag is
                    // true, each successfully saved row is set to IsProtected afterwards.
                    markAsProtected = chkProtected.IsChecked == false;
                });
            }
            catch (Exception) { }

            try
            {
                IsProcessing = true;
                // Visits every row, including rows hidden by the filter. StartCopyFiles, by
                // contrast, skips hidden rows.
                for (Int32 i = 0; i < this.pdfFiles.Count; i++)
                {

                    // Checked before each file, so the limit can be reached partway through a run.
                    // The loop continues instead of breaking, so every remaining row gets the
                    // Skipped status and a message rather than staying Waiting.
                    if (!(cGlobalSettings.cRegDetails.smethod_1() && !cGlobalSettings.cRegDetails.smethod_5()) && cGlobalSettings.smethod_160() >= cGlobalSettings.int_2)
                    {
                        UpdateProtectStatus(i, eBatchDataProcessStatus.Skipped);
                        this.pdfFiles[i].ErrorMsg = "Trial limit reached.";
                        continue;
                    }

                    PdfLoadedDocument odoc = null;
                    PdfSecurity security = null;

                    try
                    {
                        if (PauseEvent.WaitOne())
                        {

                            if (!stopRequested)
                            {
                                cGlobalSettings.cLogger_0.method_14("\tStarted for PDF file:\t{0}", new object[] { pdfFiles[i].filePath });
                                UpdateProtectStatus(i, eBatchDataProcessStatus.Running);
                                // Only a null password fails here. btnConvert_Click has already
                                // refused to start if any protected row had a null or empty
                                // password.
                                if (this.pdfFiles[i].IsProtected && this.pdfFiles[i].password == null)
                                {
                                    UpdateProtectStatus(i, eBatchDataProcessStatus.Failed);
                                    this.pdfFiles[i].ErrorMsg = "PDF is password protected, first unlock and try again";
                                    cGlobalSettings.cLogger_0.method_14("\tStatus:{0}\t{1}\t{2}",
                                        new object[] { this.pdfFiles[i].ErrorMsg, this.pdfFiles[i].filePath, this.pdfFiles[i].outPath });
                                    continue;
                                }

                                // Rows are opened unless they are corrupt and not repaired; those
                                // fall to the else branch and get the Corrupt status.
                                if (!this.pdfFiles[i].IsCorrupted || this.pdfFiles[i].IsRepaired)
                                {
                                    try
                                    {
                                        // Protected rows are opened with the password stored on
                                        // the row, so the new user password replaces the old one.
                                        if (!this.pdfFiles[i].IsProtected)
                                            odoc = new PdfLoadedDocument(this.pdfFiles[i].filePath);
                                        else
                                            odoc = new PdfLoadedDocument(this.pdfFiles[i].filePath, this.pdfFiles[i].password);

                                    }
                                    catch (Exception ex)
                                    {
                                        // When loading fails, method_67 gets the path and the
                                        // document by reference, and its result is stored as
                                        // IsRepaired. The row is still marked Failed for this run.
                                        // If IsRepaired is true, a later run will try the file
                                        // again, because the check above accepts repaired rows.
                                        // The finally block closes any document it returns.
                                        this.pdfFiles[i].IsCorrupted = true;
                                        this.pdfFiles[i].IsRepaired = PDFActionManager.smethod_1().method_67(this.pdfFiles[i].filePath, ref odoc, "");
                                        UpdateProtectStatus(i, eBatchDataProcessStatus.Failed);
                                        this.pdfFiles[i].ErrorMsg = "Not able to process, failed to protect a PDF";
                                        cGlobalSettings.cLogger_0.method_16("Not able to process, failed to protect a PDF:: ", ex, true);
                                        continue;
                                    }
                                    // The fast mode forces AES with a 128-bit key. The default
                                    // mode leaves Algorithm and KeySize as the document was loaded
                                    // and sets only the user password.
                                    security = odoc.Security;
                                    if (useFastMethod)
                                    {
                                        security.Algorithm = PdfEncryptionAlgorithm.AES;
                                        security.KeySize = PdfEncryptionKeySize.Key128Bit;
                                    }
                                    security.UserPassword = password;
                                    // CreateFolder returns an empty string on failure. With no
                                    // output folder and no Protected subfolder, the output path
                                    // equals the source path.
                                    this.pdfFiles[i].outPath = CreateFolder(this.pdfFiles[i].filePath, createProtectedFolder);
                                    if (string.IsNullOrEmpty(this.pdfFiles[i].outPath))
                                    {
                                        UpdateProtectStatus(i, eBatchDataProcessStatus.Failed);
                                        this.pdfFiles[i].outPath = "";
                                        this.pdfFiles[i].ErrorMsg = "Not able to create a folder to save a protected file";
                                        cGlobalSettings.cLogger_0.method_14("\tStatus:{0}\t{1}\t{2}",
                                            new object[] { this.pdfFiles[i].ErrorMsg, this.pdfFiles[i].filePath, this.pdfFiles[i].outPath });
                                        continue;
                                    }
                                    try
                                    {
                                        // The handler carries the loop index so ODoc_SaveProgress
                                        // can update that row's progress value.
                                        odoc.SaveProgress += (sender, e) => ODoc_SaveProgress(sender, e, i);
                                        // When smethod_101 returns true, the conformance level is
                                        // set to None before saving.
                                        if (cGlobalSettings.smethod_101())
                                            odoc.Conformance = PdfConformanceLevel.None;
                                        odoc.Save(this.pdfFiles[i].outPath);
                                        // The count checked against the limit goes up by one only
                                        // after a successful save, and only then is the row marked
                                        // Complete.
                                        cGlobalSettings.smethod_161(cGlobalSettings.smethod_160() + 1);
                                        UpdateProtectStatus(i, eBatchDataProcessStatus.Complete);
                                        if (markAsProtected)
                                            this.pdfFiles[i].IsProtected = true;
                                    }
                                    catch (Exception ex)
                                    {
                                        cGlobalSettings.cLogger_0.method_16("StartBatchProcess:: While Saving file. - ", ex, true);
                                        this.pdfFiles[i].ErrorMsg = "Not able to process, failed to protect a PDF";
                                        UpdateProtectStatus(i, eBatchDataProcessStatus.Failed);
                                        continue;
                                    }
                                }
                                else
                                {
                                    UpdateProtectStatus(i, eBatchDataProcessStatus.Corrupt);
                                    this.pdfFiles[i].ErrorMsg = "PDF is corrupt, skipped from the process";
                                    cGlobalSettings.cLogger_0.method_14("\tStatus:{0}\t{1}\t{2}",
                                        new object[] { this.pdfFiles[i].ErrorMsg, this.pdfFiles[i].filePath, this.pdfFiles[i].outPath });
                                }
                            }
                            else
                            {
                                cGlobalSettings.cLogger_0.method_14("\tStarted for PDF file:\t{0}", new object[] { pdfFiles[i].filePath });
                                // A stop request ends the loop; rows not yet reached keep their
                                // Waiting status.
                                break;
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        // Catches any failure not handled by the inner blocks; the exception
                        // message is stored as the row's error text.
                        this.pdfFiles[i].ErrorMsg = ex.Message;
                        UpdateProtectStatus(i, eBatchDataProcessStatus.Failed);
                        cGlobalSettings.cLogger_0.method_16("btnConvert_Click: While settings password;\t" + this.pdfFiles[i].filePath, ex, true);
                    }
                    finally
                    {
                        // Runs on every path, including the continue statements, so each row logs
                        // its final status, its security object is passed to smethod_5, and its
                        // document is closed.
                        cGlobalSettings.cLogger_0.method_14("\tStatus:{0}\t{1}\t{2}",
                                        new object[] { this.pdfFiles[i].ProcessStatus,
                                                this.pdfFiles[i].filePath, this.pdfFiles[i].outPath });
                        if (security != null)
                            ExtensionMethods.smethod_5(security);
                        security = null;
                        if (odoc != null)
                            odoc.Close(true);
                        odoc = null;
                    }
                }
                this.Dispatcher.Invoke(() =>
                {
                    // Rebuilding the filter list with the process filters makes Skipped, Failed
                    // and Successful selectable after a run, and resets the view to all rows.
                    LoadFilterComboBox(true);
                });
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchProtect:: StartBatchProcess: ", ex, true);
            }
            finally
            {
                IsProcessing = false;
            }
        }

        private void ODoc_SaveProgress(object sender, ProgressEventArgs progressEventArgs, int index)
        {
            try
            {
                this.Dispatcher.Invoke(() =>
                {
                    try
                    {
                        // The code treats Progress as a fraction and scales it to a percentage, so
                        // 0.45 becomes 45. The dispatcher is needed because saving happens on the
                        // worker thread.
                        this.pdfFiles[index].ProgressValue = (int)(progressEventArgs.Progress * 100F);
                    }
                    catch (Exception ex)
                    {
                        cGlobalSettings.cLogger_0.method_16("ODoc_SaveProgress:: While show save progress:: ", ex, true);
                    }
                });
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchProtect:: ODoc_SaveProgress: ", ex, true);
            }
        }

        /// <summary>
        /// Worked example: source C:\Docs\a.pdf with no output folder and createProtectedFolder
        /// true gives C:\Docs\Protected\a.pdf, creating the Protected folder if needed. Any
        /// exception returns an empty string, which StartBatchProcess treats as failure.
        /// </summary>
        private string CreateFolder(string sourcePath, bool createProtectedFolder)
        {
            string outPath = string.Empty;
            try
            {
                string filePath = String.IsNullOrEmpty(outputFolder) ? Path.GetDirectoryName(sourcePath) : outputFolder;
                string fileName = Path.GetFileName(sourcePath);
                if (createProtectedFolder)
                    filePath = Path.Combine(filePath, "Protected");
                if ((!Directory.Exists(filePath)))
                    Directory.CreateDirectory(filePath);
                outPath = Path.Combine(filePath, fileName);
            }
            catch (Exception) { }
            return outPath;
        }

        private void UpdateProtectStatus(int index, eBatchDataProcessStatus processStatus)
        {
            try
            {
                // The progress figures come from the row index, not from the number of completed
                // rows. For example, with 4 rows, index 2 shows 3 done and a bar at 75. Integer
                // division rounds down, so the first of 3 rows shows 33. Setting Running at the
                // start of a row already counts that row. The protect and copy loops both use this
                // method.
                this.Dispatcher.Invoke(() =>
                {
                    this.pdfFiles[index].ProcessStatus = processStatus;
                    this.txt_total.Text = string.Format("{0}", pdfFiles.Count);
                    int complete = ((index + 1) * 100) / pdfFiles.Count;
                    this.txt_done.Text = string.Format("{0}", (index + 1));
                    this.progress_batch.Value = complete;
                });
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchProtect:: UpdateProtectStatus: ", ex, true);
            }
        }

        private void cbFormat_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchProtect|cbFormat_SelectionChanged", ex, true);
            }
        }

        private void brdMain_Drop(object sender, DragEventArgs e)
        {
            try
            {
                // Only file drops are handled; any other dragged data is ignored.
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                    // Unlike the add dialogs, this calls AddRecords directly on the UI thread,
                    // with no wait popup, no progress reset and no "already in list" message. Its
                    // Dispatcher.Invoke calls therefore run inline.
                    AddRecords(files);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchProtect|brdMain_Drop", ex, true);
            }
        }

        private void btnUnlock_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Ignored while a batch runs. The row is taken from the clicked control's Tag.
                if (!(IsProcessing))
                {
                    var control = (Control)sender;
                    if (control.Tag == null) return;
                    var pdfDetails = (cPdfDetails)control.Tag;
                    if (pdfDetails != null)
                        ShowUnlockPDFDialog(pdfDetails);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchProtect|btnUnlock_Click", ex, true);
            }
        }
        private void ShowUnlockPDFDialog(cPdfDetails pdfDetails)
        {
            // Replaces the main window's frmBatchPassword_0 with a new dialog for this row and
            // shows it through Show_Progress.
            try
            {
                ((MainWindow)App.object_0).frmBatchPassword_0 = null;
                ((MainWindow)App.object_0).frmBatchPassword_0 = new frmBatchPassword(pdfDetails);
                ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmBatchPassword_0, null, true);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ShowUnlockPDFDialog:: ", ex, true);
            }
        }

        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Ignored while processing. The filter list is reset only when the removal leaves
                // the list empty.
                if (!(IsProcessing))
                {
                    var control = (Control)sender;
                    if (control.Tag != null)
                    {
                        var pdfDetails = (cPdfDetails)control.Tag;
                        RemoveRecord(pdfDetails);
                        UpdateFileCount();
                        if (pdfFiles.Count == 0)
                            LoadFilterComboBox();
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert|btnRemove_Click", ex, true);
            }
        }

        private void btnUpgradeNow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((MainWindow)App.object_0).method_56(cTrackingParameters.eNagName.BatchProtect.ToString(), cTrackingParameters.eNagActionType.btnBuyNow.ToString(), -1);
            }
            catch (Exception ex) { cGlobalSettings.cLogger_0.method_16("frmBatchProtect:: btnUpgradeNow_Click: ", ex, true); }
        }

        

        private void btnSettings_Click(object sender, RoutedEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert|btnSettings_Click", ex, true);
            }
        }

        private void cbOutputFolder_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {

                // Indexes 0 to 3 map to the named enum values. Index 4, the custom path added by
                // AddThresholds, reaches the default branch.
                eOutputFolder selectedFolder = (eOutputFolder)cbOutputFolder.SelectedIndex;
                switch (selectedFolder)
                {
                    case eOutputFolder.Org:
                        this.outputFolder = lastOutputFolder = string.Empty;
                        break;
                    case eOutputFolder.Dekstop:
                        this.outputFolder = lastOutputFolder = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                        break;
                    case eOutputFolder.Documents:
                        this.outputFolder = lastOutputFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                        break;
                    case eOutputFolder.Custom:
                        FolderSelectDialog folderSelectDialog = new FolderSelectDialog() { Title = cResourceManager.GetString("IDS_CUSTOM_FOLDER_DIALOG_TITLE") };
                        folderSelectDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                        // Cancelling the custom dialog selects Documents instead. The new
                        // selection raises this handler again, which then sets the Documents path.
                        if (!folderSelectDialog.ShowDialog(((MainWindow)(App.object_0)).intptr_0))
                            this.cbOutputFolder.SelectedIndex = (int)eOutputFolder.Documents;
                        else
                        {
                            // Each selected path goes through AddThresholds, so with several paths
                            // the last one is the one that ends up selected and stored.
                            var OutputPath = folderSelectDialog.FileName.Split('|');
                            foreach (string filepath in OutputPath)
                            {
                                this.outputFolder = lastOutputFolder = filepath;
                                AddThresholds(filepath);
                            }
                        }
                        break;
                    default:
                        {
                            // Uses the trimmed Content of the last entry, which is the custom path
                            // after AddThresholds has run.
                            if (outputFolders != null && outputFolders.Count > 0)
                            {
                                ConversionFormatData lastFolder = outputFolders.LastOrDefault();
                                this.outputFolder = lastOutputFolder = lastFolder.Content.Trim();
                            }
                        }
                        break;
                }
                // Re-enables convert after any folder choice, whether or not rows exist.
                this.UpdateButton();
            }
            catch (Exception)
            {
            }
        }

        private void btnShowPwd_MouseDown(object sender, MouseButtonEventArgs e)
        {

        }

        private void lblRepairPdf_MouseDown(object sender, MouseButtonEventArgs e)
        {

        }

        #endregion Core Methods

        #region ToggleButton Show/Unshow Password

        private void showHoldLeft_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // While the button is held, the password is copied into the plain text box and that
            // box replaces the masked one. Nothing happens if the password is empty.
            if (!string.IsNullOrEmpty(txtPwdBox.Password))
            {
                txtPassword.Text = txtPwdBox.Password;
                txtPassword.Visibility = Visibility.Visible;
                txtPwdBox.Visibility = Visibility.Collapsed;
            }
        }
        private void showHoldLeft_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // On release, the text is copied back so any edits made while revealed are kept, and
            // the masked box is shown again.
            if (!string.IsNullOrEmpty(txtPassword.Text))
            {
                txtPwdBox.Password = txtPassword.Text;
                txtPassword.Visibility = Visibility.Collapsed;
                txtPwdBox.Visibility = Visibility.Visible;
            }
        }
        #endregion

        #region Start and Stop process
        private void ProcessEnabledDisabled()
        {
            try
            {
                // Uses the dispatcher because IsProcessing is set from worker threads. While
                // processing it shows the progress panel, hides the convert button and disables
                // the option panels; otherwise it does the reverse.
                this.Dispatcher.Invoke(() =>
                {
                    this.pnl_progress.Visibility = IsProcessing ? Visibility.Visible : Visibility.Collapsed;
                    grdfooter1.IsEnabled = !IsProcessing;

                    grdBottomRow.ColumnDefinitions[0].IsEnabled = !IsProcessing;
                    btnConvert.Visibility = !IsProcessing ? Visibility.Visible : Visibility.Collapsed;
                    chkIncludeSubFolders.IsEnabled = !IsProcessing;
                    pnl_secureMethods.IsEnabled = !IsProcessing;
                    pnl_output.IsEnabled = !IsProcessing;
                    pnl_setPass.IsEnabled = !IsProcessing;
                });
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ProcessEnabledDisabled", ex, true);
            }
        }
        #endregion Start and Stop process

        #region Save output data
        private void DisplaySummary(eBatchProcess batchProcess)
        {
            try
            {
                // The counts are computed on the worker thread and shown through the dispatcher.
                // ProtectedFiles is filled with the number of Corrupt rows. Protect and Unprotect
                // runs add the Protected subfolder to the path only when an explicit output folder
                // is set. A copy run reports copyFolder and counts only visible rows as the total;
                // for example, 5 rows with 2 hidden gives a total of 3.
                BatchSummaryData batchSummaryData = new BatchSummaryData();
                batchSummaryData.OutputSourceFolder = String.IsNullOrEmpty(outputFolder) ? true : false;
                batchSummaryData.OutputPath = outputFolder;
                batchSummaryData.FailedFiles = pdfFiles.Where(p => p.ProcessStatus == eBatchDataProcessStatus.Failed).Count();
                batchSummaryData.TotalFiles = pdfFiles.Count;
                batchSummaryData.SuccessfulFiles = pdfFiles.Where(p => p.ProcessStatus == eBatchDataProcessStatus.Complete).Count();
                batchSummaryData.ProtectedFiles = pdfFiles.Where(p => p.ProcessStatus == eBatchDataProcessStatus.Corrupt).Count();
                batchSummaryData.SkippedFiles = pdfFiles.Where(p => p.ProcessStatus == eBatchDataProcessStatus.Skipped).Count();
                this.Dispatcher.Invoke(() =>
                {
                    switch (batchProcess)
                    {
                        case eBatchProcess.Protect:
                            if (!string.IsNullOrEmpty(outputFolder) && chkProtected.IsChecked == true)
                                batchSummaryData.OutputPath = Path.Combine(outputFolder, "Protected");
                            break;
                        case eBatchProcess.Unprotect:
                            if (!string.IsNullOrEmpty(outputFolder) && chkProtected.IsChecked == true)
                                batchSummaryData.OutputPath = Path.Combine(outputFolder, "Protected");
                            break;
                        case eBatchProcess.Copy:
                            batchSummaryData.OutputPath = copyFolder;
                            batchSummaryData.TotalFiles = pdfFiles.Where(p => p.bHideRow == false).Count();
                            break;
                    }
                    ((MainWindow)App.object_0).ShowBatchProcessSummary(this, batchSummaryData);
                });
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ShowSummary: ", ex, true);
            }
        }

        /// <summary>
        /// Verfiy and Save file after successfully protected
        /// </summary>
        /// <param name="pdfDetails">file</param>
        /// <param name="newPassword">new password</param>
        /// <param name="ownerPassword">Owner Password</param>
        /// <returns>True/False</returns>
        private bool VerfiyandSave(cPdfDetails pdfDetails, string newPassword, string ownerPassword = "")
        {
            // Uses Aspose. A protected row with no password opens nothing and returns false.
            // Otherwise the file is encrypted with RC4 40-bit and default permissions and saved to
            // the row's outPath. Any exception marks the row Failed and returns false.
            bool Flag = false;
            try
            {
                Aspose.Pdf.Document aspose_document = null;
                if (!pdfDetails.IsProtected)
                    aspose_document = new Aspose.Pdf.Document(pdfDetails.filePath);
                else if (!string.IsNullOrEmpty(pdfDetails.password))
                    aspose_document = new Aspose.Pdf.Document(pdfDetails.filePath, pdfDetails.password);
                if (aspose_document != null)
                {
                    aspose_document.Encrypt(newPassword, ownerPassword, default(Aspose.Pdf.Permissions), Aspose.Pdf.CryptoAlgorithm.RC4x40);
                    aspose_document.Save(pdfDetails.outPath);
                    Flag = true;
                    return Flag;
                }
                else
                    return false;
            }
            catch (Exception)
            {
                pdfDetails.ProcessStatus = eBatchDataProcessStatus.Failed;
            }
            return Flag;
        }
        private void btnExportOutput_Click(object sender, RoutedEventArgs e)
        {
            ShowExportOutput();
        }

        private void ShowExportOutput()
        {
            // The timestamp ticks make the suggested file name differ on each export. A cancelled
            // dialog returns an empty string, and then nothing is exported.
            var FileName = string.Format("BatchProcess_{0}.csv", DateTime.Now.Ticks);
            var Filter = "CSV file (*.csv)|*.csv";
            var OutPut = ExportData.ShowSaveFileDialog(FileName, Filter);
            if ((!string.IsNullOrEmpty(OutPut)))
            {
                List<cExportPdfRecord> batchProtectOutput = new List<cExportPdfRecord>();
                // Only rows visible under the current filter are exported. File name and folder
                // are wrapped in double quotes before export; the other fields are copied as they
                // are.
                pdfFiles.Where(p => p.bHideRow == false).All(p =>
                {
                    cExportPdfRecord outputRow = new cExportPdfRecord { FileName = string.Format("\"{0}\"", p.fileName) };
                    outputRow.FolderPath = string.Format("\"{0}\"", p.folderPath);
                    outputRow.IsProtected = p.IsProtected;
                    outputRow.PageCount = p.pagecount;
                    outputRow.FileSize = p.size;
                    outputRow.SizeOnDisk = p.SizeOnDisk;
                    outputRow.ProcessStatus = p.ProcessStatus;
                    batchProtectOutput.Add(outputRow);
                    return true;
                });
                if (batchProtectOutput.Count > 0)
                {
                    ExportData.SaveListAsCsv(batchProtectOutput, OutPut);
                    // After saving, success is judged only by whether the file exists; an empty
                    // visible list gets its own message instead.
                    if (!File.Exists(OutPut))
                        ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_EXPORT3"), (Window)App.object_0, false);
                    else
                        ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_EXPORT1"), (Window)App.object_0, false);

                }
                else
                    ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_EXPORT2"), (Window)App.object_0, false);
            }
        }
        private void cb_Filter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Returns when the index is -1, which happens while the filter list is being
                // cleared, or when there are no rows. BeginInit and EndInit group the row
                // visibility changes before the counts refresh.
                if (this.cb_Filter.SelectedIndex >= 0)
                {
                    if (pdfFiles == null || pdfFiles.Count <= 0) return;
                    dgPdfFiles.BeginInit();
                    for (int i = 0; i < pdfFiles.Count; i++)
                        FiterPDF(pdfFiles[i]);
                    dgPdfFiles.EndInit();
                    UpdateFileCount();
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("cb_Filter_SelectionChanged:: ", ex, true);
            }
        }
        private void FiterPDF(cPdfDetails p)
        {
            try
            {
                // Any index not listed, including -1, shows the row. Protected shows protected
                // rows that are not corrupt. Unprotected shows rows that are neither protected nor
                // corrupt. Corrupt shows every corrupted row. The last three filters test
                // ProcessStatus. For example, a corrupted protected file appears only under All
                // and Corrupt.
                switch (cb_Filter.SelectedIndex)
                {
                    //Show all
                    case (int)cClientEnum.eStatusFilter.ALL:
                    default:
                        p.bHideRow = false;
                        break;
                    case (int)cClientEnum.eStatusFilter.PROTECTED:
                        {
                            if (p.IsProtected && !p.IsCorrupted)
                                p.bHideRow = false;
                            else
                                p.bHideRow = true;
                            break;
                        }
                    case (int)cClientEnum.eStatusFilter.UNPROTECTED:
                        {
                            if (p.IsProtected || p.IsCorrupted)
                                p.bHideRow = true;
                            else
                                p.bHideRow = false;
                            break;
                        }
                    case (int)cClientEnum.eStatusFilter.CORRUPT:
                        {
                            if (p.IsCorrupted)
                                p.bHideRow = false;
                            else
                                p.bHideRow = true;
                            break;
                        }
                    case (int)cClientEnum.eStatusFilter.SKIPPED:
                        {
                            if (p.ProcessStatus == eBatchDataProcessStatus.Skipped)
                                p.bHideRow = false;
                            else
                                p.bHideRow = true;
                            break;
                        }
                    case (int)cClientEnum.eStatusFilter.FAILED:
                        {
                            if (p.ProcessStatus == eBatchDataProcessStatus.Failed)
                                p.bHideRow = false;
                            else
                                p.bHideRow = true;
                            break;
                        }
                    case (int)cClientEnum.eStatusFilter.SUCCESSFUL:
                        {
                            if (p.ProcessStatus == eBatchDataProcessStatus.Complete)
                                p.bHideRow = false;
                            else
                                p.bHideRow = true;
                            break;
                        }
                }
            }
            catch (Exception)
            {

            }
        }
        private void btnCopyFiles_Click(object sender, RoutedEventArgs e)
        {
            ShowExportCopyFiles();
        }

        private void ShowExportCopyFiles()
        {
            try
            {
                // The target folder must exist. The run then switches to Copy mode, resets
                // statuses and starts the copy and its summary on a worker thread.
                var folderPath = ExportData.SelectOutputLocation();
                if ((string.IsNullOrEmpty(folderPath) || !Directory.Exists(folderPath)))
                    return;
                cGlobalSettings.eBatchProcess_0 = eBatchProcess.Copy;
                SetInitValues();
                new Thread(() =>
                {
                    StartCopyFiles(folderPath);
                    DisplaySummary(eBatchProcess.Copy);
                })
                {
                    Name = "Th_CopyFiles"
                }.Start();
            }
            catch (Exception ex)
            { cGlobalSettings.cLogger_0.method_16("frmBatchConvert:: btn_copy_Click: ", ex, true); }
        }

        private void StartCopyFiles(string folderPath)
        {
            try
            {
                // Only rows visible under the current filter are copied, whatever their status.
                // GetFileName picks a name that does not exist yet, so existing files are never
                // overwritten. A failed copy marks that row Failed and the loop moves on.
                IsProcessing = true;
                copyFolder = folderPath;
                for (int i = 0; i < pdfFiles.Count; i++)
                {
                    try
                    {
                        if (PauseEvent.WaitOne())
                        {
                            if (!stopRequested)
                            {
                                if (pdfFiles[i].bHideRow)
                                    continue;
                                cGlobalSettings.cLogger_0.method_14("\tStarted copy for PDF file:\t{0}", new object[] { pdfFiles[i].filePath });
                                UpdateProtectStatus(i, eBatchDataProcessStatus.Running);
                                string targetPath = GetFileName(Path.Combine(folderPath, pdfFiles[i].fileName));
                                File.Copy(pdfFiles[i].filePath, targetPath);
                                UpdateProtectStatus(i, eBatchDataProcessStatus.Complete);
                            }
                            else
                            {
                                cGlobalSettings.cLogger_0.method_14("\tStarted for PDF file:\t{0}", new object[] { pdfFiles[i].filePath });
                                break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        UpdateProtectStatus(i, eBatchDataProcessStatus.Failed);
                        cGlobalSettings.cLogger_0.method_16("While copy file: " + pdfFiles[i].filePath, ex, true);
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("StartCopyFiles:: frmBatchConvert: ", ex, true);
            }
            finally
            {
                IsProcessing = false;
            }
        }

        private string GetFileName(string filePath)
        {
            // Returns the path unchanged if it is free. Otherwise it appends (1), (2) and so on
            // until a free name is found. For example, if report.pdf and report(1).pdf exist, the
            // result is report(2).pdf. The counter starts at 1 on every call.
            string uniquePath = filePath;
            if ((!File.Exists(filePath)))
                return uniquePath;
            string directory = Path.GetDirectoryName(filePath);
            string value = Path.GetFileNameWithoutExtension(filePath);
            string extension = Path.GetExtension(filePath);
            int counter = 1;
            while (File.Exists(uniquePath))
            {
                string newName = string.Format("{0}({1}){2}", value, counter, extension);
                uniquePath = Path.Combine(directory, newName);
                counter++;
            }
            return uniquePath;
        }
        #endregion

        private void btnMinimize_Click(object sender, RoutedEventArgs e)
        {
            ((System.Windows.Window)(App.object_0)).WindowState = WindowState.Minimized;
        }

        private void btnSelSubProcess_Click(object sender, RoutedEventArgs e)
        {
            ShowBatchSubProcessOptions();
        }

        private void btn_SelExp2CSV_Click(object sender, RoutedEventArgs e)
        {
            // Picking a sub-process from the popup makes it the direct button and puts the other
            // choice in the popup, then runs the chosen one at once. The copy-to-folder handler
            // below mirrors this.
            batchSubProcessPopUp.IsOpen = false;
            this.btnExportOutput.Visibility = Visibility.Visible;
            this.btnCopyFiles.Visibility = Visibility.Collapsed;

            this.btn_SelExp2CSV.Visibility = Visibility.Collapsed;
            this.btn_SelCopt2Fol.Visibility = Visibility.Visible;
            ShowExportOutput();
        }

        private void btn_SelCopt2Fol_Click(object sender, RoutedEventArgs e)
        {
            batchSubProcessPopUp.IsOpen = false;
            this.btnCopyFiles.Visibility = Visibility.Visible;
            this.btnExportOutput.Visibility = Visibility.Collapsed;

            this.btn_SelExp2CSV.Visibility = Visibility.Visible;
            this.btn_SelCopt2Fol.Visibility = Visibility.Collapsed;
            ShowExportCopyFiles();
        }

        private void ShowBatchSubProcessOptions()
        {
            try
            {
                // Closing an open popup before reopening it makes it open again even when it was
                // already showing.
                if (batchSubProcessPopUp.IsOpen)
                    batchSubProcessPopUp.IsOpen = false;
                batchSubProcessPopUp.IsOpen = true;
                this.batchSubProcessPopUp.BringIntoView();
            }
            catch (Exception ex) { cGlobalSettings.cLogger_0.method_16("frmBatchUnprotect:: ShowBatchSubProcessOptions: ", ex, true); }
        }
    }
}
