/*
 * Lets the user collect PDF files into a list, choose where repaired copies go, and run PDFRepair
 * over every listed file. Files arrive through a file dialog, a recursive folder pick or a
 * drag-and-drop, and all three paths end in AddRecords. AddRecords fills
 * MainWindow.observableCollection_2, which the grid binds to and which is shared with the main
 * window. The repair button starts ProcessFiles on a worker thread, which marshals every control
 * access through Dispatcher.Invoke and ends by handing counts to
 * MainWindow.ShowBatchProcessSummary. In Trial status the add paths apply limits and show the
 * unlock nag instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AdvancedPDFEditor.AppClasses;
using AdvancedPDFEditor.Views;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Interaction logic for frmRepairPdf.xaml
    /// </summary>
    public partial class frmRepairPdf : Window
    {
        /// <summary>
        /// Set in Window_Loaded from MainWindow.GetProductStatus; AddRecords reads it for the trial
        /// cap, so a call before the window loads sees the enum's default value.
        /// </summary>
        private cClientEnum.enProductStatus enProductStatus;
        /// <summary>
        /// Item type for cbOutputFolder; only Content is assigned in this window, and it is the
        /// text shown for each output choice.
        /// </summary>
        private class ConversionFormatData
        {
            public string Content { get; set; }
            public string Icon { get; set; }
            public string Image { get; set; }
            public int Mode { get; set; }
            public int Formats { get; set; }
        }
        /// <summary>
        /// Null until LoadOutputFolderComboBox runs. cbOutputFolder_SelectionChanged casts
        /// SelectedIndex straight to cClientEnum.eOutputFolder, so the order of entries added here
        /// must match that enum's values.
        /// </summary>
        List<ConversionFormatData> lstFormats = null;
        /// <summary>
        /// Passed to DefaultRecords in Window_Loaded: true opens on the empty home grid, false on
        /// the file list grid.
        /// </summary>
        internal bool bHomePageDefault = false;
        internal int formatIndex { get; set; }
        /// <summary>
        /// Reset for each file in ProcessFiles and passed by ref to RepairPDFFile, so after the
        /// loop it holds whatever the last repair call left in it; the summary's OutputPath is
        /// derived from that value.
        /// </summary>
        private string strOutputFolder = string.Empty;
        /// <summary>
        /// Being static, this outlives any single window instance, so a folder chosen in one
        /// session of the window is still set when it is opened again; FindOutputPath also
        /// overwrites it.
        /// </summary>
        private static string strSelectedOutputFolder = string.Empty;
        private cClientEnum.eConvertMode eMode = cClientEnum.eConvertMode.Word;
        /// <summary>
        /// Only read when building the batch summary in ProcessFiles, and never reassigned here, so
        /// every summary reports ToWord as its action.
        /// </summary>
        private AdvancedPDFEditor.eActionConvert eActionConvert = AdvancedPDFEditor.eActionConvert.ToWord;
        string eExt = ".docx";
        int filterIndex = 0;

        private string openFolder;
        /// <summary>
        /// Each of these label properties raises PropertyChanged in its setter so anything bound to
        /// it picks up the localized text that LoadResources assigns.
        /// </summary>
        public string OpenFolder
        {
            get
            {
                return openFolder;
            }
            set
            {
                openFolder = value;
                
                OnPropertyChanged("OpenFolder");  
            }
        }

        private string openFile;
        public string OpenFile
        {
            get
            {
                return openFile;
            }
            set
            {
                openFile = value;
                
                OnPropertyChanged("OpenFile");

            }
        }
        private string open;
        public string Open
        {
            get
            {
                return open;
            }
            set
            {
                open = value;
                
                OnPropertyChanged("Open");

            }
        }
        private string unlock;
        public string Unlock
        {
            get
            {
                return unlock;
            }
            set
            {
                unlock = value;
                
                OnPropertyChanged("Unlock");

            }
        }
        private string remove;
        public string Remove
        {
            get
            {
                return remove;
            }
            set
            {
                remove = value;
                
                OnPropertyChanged("Remove");

            }
        }


        private string error;
        /// <summary>
        /// ProcessFiles reassigns this from its worker thread, so PropertyChanged for Error is
        /// raised off the UI thread.
        /// </summary>
        public string Error
        {
            get
            {
                return error;
            }
            set
            {
                error = value;
                
                OnPropertyChanged("Error");

            }
        }
        #region  INotifyPropertyChanged Implementation
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copies the delegate to a local before testing it, so a handler removed by another thread
        /// between the null check and the call cannot cause a NullReferenceException.
        /// </summary>
        public void OnPropertyChanged(string name)
        {

            System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }

        }
        #endregion
        /// <summary>
        /// LoadResources writes to named controls, so it must run after InitializeComponent has
        /// created them.
        /// </summary>
        public frmRepairPdf()
        {
            InitializeComponent();
            LoadResources();
        }
        /// <summary>
        /// Pulls every visible string from cResourceManager by key, including the column headers
        /// and the bound label properties below.
        /// </summary>
        private void LoadResources()
        {
            BatchLable.Text = cResourceManager.GetString("IDS_RepairPDF");
            btnAdd.Text = btnAddInner.Text = cResourceManager.GetString("");
            cbAddFiles.Content = cbAddFilesInner.Content = cResourceManager.GetString("");
            cbAddFolder.Content = cbAddFolderInner.Content = cResourceManager.GetString("");
            btnRemoveAll.Content = cResourceManager.GetString("");
            dgcName.Header = cResourceManager.GetString("IDS_DG_FILENAME");
            dgcLocation.Header = cResourceManager.GetString("IDS_DG_FOLPATH");
            dgcParentFolder.Header = cResourceManager.GetString("IDS_DG_PGCOUNT");
            dgcSize.Header = cResourceManager.GetString("IDS_DG_SIZE");
            dgcScene.Header = cResourceManager.GetString("IDS_DG_STATUS");
            dgcFlag.Header = cResourceManager.GetString("IDS_DG_ACITON");
            lblOutputFolder.Text = cResourceManager.GetString("IDS_BATCHCONVERT_FOLDER");
            lblMsg.Text = cResourceManager.GetString("IDS_RepairPDF");
            lblMsg1.Text = cResourceManager.GetString("IDS_REPAIRPDF_MSG");
            lblMsg2.Text = cResourceManager.GetString("IDS_BATCHCONVERT_MSG2");
            txt_productName.Text = cResourceManager.GetString("IDS_DU_APP_NAME");
            // Uses the same cGlobalSettings.smethod_122() count that AddRecords uses as the trial
            // file cap, so the note and the enforced limit come from one value.
            txt_limit.Text = string.Format(cResourceManager.GetString("IDS_FILE_CONVERT"),cGlobalSettings.smethod_122());
            btnUpgradeNow.Content = cResourceManager.GetString("IDS_PURCHASENOW");
            btnRepair.Content = cResourceManager.GetString("IDS_REPAIR_BTN");
            Open = cResourceManager.GetString("IDS_BTN_OPEN");
            OpenFile = cResourceManager.GetString("IDS_BATCHCONVERT_OPENFILE");
            OpenFolder = cResourceManager.GetString("IDS_BATCHCONVERT_OPENFOLDER");
            Unlock = cResourceManager.GetString("IDS_TOOLTIP_UNLOCK");
            Remove = cResourceManager.GetString("IDS_PAGE_REMOVE");
            Error = cResourceManager.GetString("IDS_REPAIR_ERROR");
        }
        /// <summary>
        /// Adjusts widths, alignment and styles by the language code from
        /// cScanSettings_0.method_16().method_0(), read again for each test. Any non-"en" code
        /// first gets the common adjustments, then a matching per-language block can override them;
        /// for "ru", btnAdd gets width 230 from the first block and btnRepair gets width 225 plus
        /// the btn_convert_styl style from its own block.
        /// </summary>
        private void ContentMultilingual()
        {
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() != "en")
            {
                alert_img_icon.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                btnAddInner.Width = 200;
                txt_limit.Width = 300;
                btnAdd.Width = 230;
            }
            if(cGlobalSettings.cScanSettings_0.method_16().method_0() == "sv")
            {
                dgcLocation.Width = 130;
            }
            if(cGlobalSettings.cScanSettings_0.method_16().method_0()=="it")
            {
                dgcScene.Width = 155;
            }
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr")
            {
                btnRepair.Style = FindResource("btn_convert_styl") as System.Windows.Style;
                txt_limit.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                stkNote.Margin = new Thickness(-45, 0, 0, 0);
            }
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "ptbr")
            {
                dgcScene.Width = 160;
                dgcName.Width = 145;
                dgcFlag.Width = 90;
            }
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru")
            {
                dgcScene.Width = 160;
                dgcName.Width = 145;
                btnRepair.Width = 225;
                btnRepair.Style = FindResource("btn_convert_styl") as System.Windows.Style;
            }
        }
        #region Events & Methods

        /// <summary>
        /// The order matters: the product status must be known before the trial note is shown, and
        /// the output combo must exist before DefaultRecords picks which grid is visible. The note
        /// is hidden first, so a load that throws partway leaves it hidden.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                stkNote.Visibility = System.Windows.Visibility.Collapsed;
                // App.object_0 is cast to MainWindow throughout; a different object there makes
                // these casts throw InvalidCastException, which the catch blocks absorb.
                enProductStatus = ((MainWindow)App.object_0).GetProductStatus();
                ContentMultilingual();
                LoadOutputFolderComboBox();
                DefaultRecords(bHomePageDefault);
                if (enProductStatus == cClientEnum.enProductStatus.Trial)
                    stkNote.Visibility = System.Windows.Visibility.Visible;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert:: Window_Loaded: ", ex);
            }
        }

        /// <summary>
        /// Builds the four fixed output choices. Assigning SelectedIndex after ItemsSource moves
        /// the selection from -1 to 0, which raises cbOutputFolder_SelectionChanged for the first
        /// entry.
        /// </summary>
        private void LoadOutputFolderComboBox()
        {
            try
            {
                lstFormats = new List<ConversionFormatData>();
                lstFormats.Add(new ConversionFormatData { Content = cResourceManager.GetString("IDS_ORIGINALFOLDER") });
                lstFormats.Add(new ConversionFormatData { Content = cResourceManager.GetString("IDS_DEKSTOP") });
                lstFormats.Add(new ConversionFormatData { Content = cResourceManager.GetString("IDS_DOCUMENTS") });
                lstFormats.Add(new ConversionFormatData { Content = cResourceManager.GetString("IDS_CUSTOMFOLDER") });
                cbOutputFolder.ItemsSource = lstFormats;
                cbOutputFolder.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmRepairPDF|LoadOutputFolderComboBox", ex);
            }
        }

        /// <summary>
        /// ItemsSource is cleared before Items.Clear because WPF throws InvalidOperationException
        /// when Items is modified while ItemsSource is set. The shared collection is emptied too,
        /// so the next opening of the window starts with no files.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            dgRecords.ItemsSource = null;
            dgRecords.Items.Clear();
            if (((MainWindow)App.object_0).observableCollection_2 != null)
                ((MainWindow)App.object_0).observableCollection_2.Clear();
            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmRepairPdf_0, null);
        }

        /// <summary>
        /// In Trial status with cGlobalSettings.blnRepair set, the nag is shown and the dialog
        /// never opens. Otherwise the chosen folder and all its subfolders are scanned for PDFs.
        /// The tracking call also runs when the dialog is cancelled, because only the empty-folder
        /// branch returns early.
        /// </summary>
        private void cbAddFolderInner_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                cClientEnum.enProductStatus status = ((MainWindow)App.object_0).GetProductStatus();
                if (status == cClientEnum.enProductStatus.Trial && cGlobalSettings.blnRepair)
                {
                    ((MainWindow)App.object_0).Show_UnlockProFeature((Window)App.object_0, cTrackingParameters.eNagName.UnlockFeatureNag_RepairPDF.ToString());
                    return;
                }

                string[] strInputPaths = null;
                Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog folderBrowserDialog1 = new Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog();
                folderBrowserDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                folderBrowserDialog1.IsFolderPicker = true;
                if (folderBrowserDialog1.ShowDialog() == Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogResult.Ok)
                {
                    // A three-character extension pattern such as *.pdf also matches longer
                    // extensions that begin with pdf on Windows; AddRecords filters again on the
                    // exact ".pdf" extension, so such files are dropped there.
                    strInputPaths = System.IO.Directory.GetFiles(folderBrowserDialog1.FileName, "*.pdf", System.IO.SearchOption.AllDirectories);
                    if (strInputPaths != null && strInputPaths.Count() > 0)
                        AddRecords(strInputPaths);
                    else
                    {
                        ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_SELECT_ONLYPDF"), (Window)App.object_0, false);
                        return;
                    }
                }
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.AddFolderBtn.ToString(), cTrackingParameters.eProductName.ConvertPdfWindow.ToString(), true, true,remindereventType: eReminderEventType.None);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmRepairPDF|cbAddFolder_PreviewMouseLeftButtonDown", ex);
            }
        }

        /// <summary>
        /// Trial with blnRepair is blocked only once the list already holds at least one file, so a
        /// trial user can add exactly one file this way. Trial users also get a single-select
        /// dialog. ShowDialog returns bool?, and comparing it to bResult (true) is false for both
        /// cancel and null.
        /// </summary>
        private void cbAddFilesInner_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            bool bResult = true;
            try
            {
                cClientEnum.enProductStatus status = ((MainWindow)App.object_0).GetProductStatus();
                if (!(status == cClientEnum.enProductStatus.Trial && cGlobalSettings.blnRepair && ((MainWindow)App.object_0).observableCollection_2 != null && ((MainWindow)App.object_0).observableCollection_2.Count >= 1))
                {
                    Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
                    dlg.CheckFileExists = true;
                    dlg.CheckPathExists = true;
                    dlg.ValidateNames = false;
                    dlg.Filter = "PDF Files|*.pdf";
                    dlg.Title = "Select a file";
                    if (status != cClientEnum.enProductStatus.Trial)
                        dlg.Multiselect = true;
                    else
                        dlg.Multiselect = false;
                    // Tracking is recorded only when the dialog is confirmed and returns at least
                    // one name.
                    if (dlg.ShowDialog() == bResult)
                    {
                        if (dlg.FileNames.Length > 0)
                        {
                            AddRecords(dlg.FileNames);
                            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.AddFileBtn.ToString(), cTrackingParameters.eProductName.ConvertPdfWindow.ToString(), true, true,remindereventType: eReminderEventType.None);
                        }
                    }
                }
                else
                {
                    ((MainWindow)App.object_0).Show_UnlockProFeature((Window)App.object_0, cTrackingParameters.eNagName.UnlockFeatureNag_RepairPDF.ToString());
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmRepairPDF|cbAddFiles_PreviewMouseLeftButtonDown", ex);
            }
        }

        /// <summary>
        /// Matches on an exact, case-sensitive string compare of filePath, so the same file reached
        /// through a path differing in case or separators counts as new. If the collection is null
        /// the exception is caught and false is returned; AddRecords creates the collection before
        /// calling this.
        /// </summary>
        private bool IsExist(string strFilePath)
        {
            bool bExist = false;
            try
            {
                AdvancedPDFEditor.AppClasses.cPdfDetails cPdfDetails = ((MainWindow)App.object_0).observableCollection_2.Where(x => x.filePath == strFilePath).FirstOrDefault();
                if (cPdfDetails != null)
                    bExist = true;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmRepairPDF:: IsExist: ", ex);
            }
            return bExist;
        }

        /// <summary>
        /// Shows a wait window, then filters each path and appends survivors to the shared
        /// collection. A path is kept only if its extension is ".pdf" after lowercasing and
        /// trimming, it is not already listed, and it is shorter than 256 characters. In Trial
        /// status the count must stay below cGlobalSettings.smethod_122(); if that cap were 2 with
        /// one file listed, the first new file is added and the next one shows the limit message
        /// and stops the loop, so later paths are not examined.
        /// </summary>
        internal void AddRecords(string[] strFileNames)
        {
            Open = cResourceManager.GetString("IDS_BTN_OPEN");
            App.smethod_0();
            // Any previous wait window reference is dropped and a fresh one is created each time,
            // so Progress_Close below always targets the window shown by this call.
            if (((MainWindow)App.object_0).frmWait_0 != null)
                ((MainWindow)App.object_0).frmWait_0 = null;
            ((MainWindow)App.object_0).frmWait_0 = new frmWait(cResourceManager.GetString("IDS_WAIT"));
            ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmWait_0, (Window)App.object_0, false);

            if (((MainWindow)App.object_0).observableCollection_2 == null)
                ((MainWindow)App.object_0).observableCollection_2 = new System.Collections.ObjectModel.ObservableCollection<AdvancedPDFEditor.AppClasses.cPdfDetails>();
            try
            {
                foreach (var strFilePath in strFileNames)
                {
                    AdvancedPDFEditor.AppClasses.cPdfDetails cPdfDetails = null;
                    // IsExist is tested before the length check, so duplicates are rejected
                    // whatever their length.
                    if (System.IO.Path.GetExtension(strFilePath).ToLower().Trim() == ".pdf" && !IsExist(strFilePath) && strFilePath.Length < 256)
                    {
                            cPdfDetails = new AdvancedPDFEditor.AppClasses.cPdfDetails();
                            cPdfDetails.filePath = strFilePath;
                            cPdfDetails.fileName = System.IO.Path.GetFileName(strFilePath);
                            cPdfDetails.folderPath = System.IO.Path.GetDirectoryName(strFilePath);
                            cPdfDetails.ProcessStatus = eBatchDataProcessStatus.None;
                            cPdfDetails.bProtect = Visibility.Collapsed;
                            cPdfDetails.bEditable = true;
                            System.IO.FileInfo fileInfo = new System.IO.FileInfo(strFilePath);
                            // The byte length is divided by 1024f to give kilobytes as a float,
                            // e.g. 1536 bytes gives 1.5, and Convert.ToString formats it with the
                            // current culture before method_29 receives it.
                            cPdfDetails.size = ((MainWindow)App.object_0).method_29(Convert.ToString((fileInfo.Length / 1024f)));
                            if (enProductStatus != cClientEnum.enProductStatus.Trial)
                                ((MainWindow)App.object_0).observableCollection_2.Add(cPdfDetails);
                            else
                            {
                            // The cap is compared with the whole collection, including files added
                            // earlier, not just files from this call.
                            if (((MainWindow)App.object_0).observableCollection_2.Count < cGlobalSettings.smethod_122())
                            {
                                ((MainWindow)App.object_0).observableCollection_2.Add(cPdfDetails);
                            }
                                else
                                {
                                    string strMessage = string.Format(cResourceManager.GetString("IDS_FILE_LIMIT"), cGlobalSettings.smethod_122());
                                    ((MainWindow)App.object_0).method_34(strMessage, (Window)App.object_0, false);
                                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0);
                                break;
                                }
                            }

                    }
                }
                // The grid is switched to the list view and rebound only when at least one file is
                // listed; otherwise the current view stays as it is.
                if (((MainWindow)App.object_0).observableCollection_2 != null && ((MainWindow)App.object_0).observableCollection_2.Count > 0)
                {
                    DefaultRecords();
                    dgRecords.ItemsSource = ((MainWindow)App.object_0).observableCollection_2;
                    dgRecords.UpdateLayout();
                    EnableDisable();
                }
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmRepairPDF|AddRecords", ex);
            }
        }

        /// <summary>
        /// Re-enables btnRepair and resets every row to ProcessStatus None, so results from an
        /// earlier run are cleared whenever files are added or the output folder changes.
        /// </summary>
        private void EnableDisable()
        {
            btnRepair.IsEnabled = true;

            // Where is lazy, so its side-effecting lambda only runs because ToList forces
            // enumeration; without ToList no status would change.
            if (((MainWindow)App.object_0).observableCollection_2 != null  && ((MainWindow)App.object_0).observableCollection_2.Count > 0)
                ((MainWindow)App.object_0).observableCollection_2.Where(p => { p.ProcessStatus = eBatchDataProcessStatus.None; return true; }).ToList();
        }

        /// <summary>
        /// The same ItemsSource-then-Items order as btnClose_Click is needed here;
        /// DefaultRecords(true) then returns to the home view and disables btnRepair.
        /// </summary>
        private void btnRemoveAll_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                dgRecords.ItemsSource = null;
                dgRecords.Items.Clear();
                ((MainWindow)App.object_0).observableCollection_2.Clear();
                DefaultRecords(true);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmRepairPDF|btnRemoveAll_Click", ex);
            }
        }

        /// <summary>
        /// true shows the home grid, hides BatchLable and the list grid, and disables btnRepair;
        /// false does the reverse. The default is false.
        /// </summary>
        private void DefaultRecords(bool blnAlways = false)
        {
            if (blnAlways)
            {
                btnRepair.IsEnabled = false;
                BatchLable.Visibility = Visibility.Collapsed;
                grdHome.Visibility = System.Windows.Visibility.Visible;
                grdMain.Visibility = Visibility.Collapsed;
            }
            else
            {
                btnRepair.IsEnabled = true;
                BatchLable.Visibility = Visibility.Visible;
                grdHome.Visibility = System.Windows.Visibility.Collapsed;
                grdMain.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Wraps all work in Dispatcher.Invoke so ProcessFiles can call it from its worker thread;
        /// Invoke waits for the UI thread and runs inline when already on it. true locks the repair
        /// button, the bottom row, the footer and every row's bEditable; false unlocks the bottom
        /// row, the footer and the rows.
        /// </summary>
        private void ProcessEnabledDisabled(bool bProcess)
        {
            try
            {
                Dispatcher.Invoke(new Action(delegate ()
                {
                    if (bProcess)
                    {
                        btnRepair.IsEnabled = false;
                        grdBottomRow.IsEnabled = false;
                        grdfooter1.IsEnabled = false;
                        ((MainWindow)App.object_0).observableCollection_2.Where(p => { p.bEditable = false; return true; }).ToList();
                    }
                    else
                    {
                        grdBottomRow.IsEnabled = true;
                        grdfooter1.IsEnabled = true;
                        ((MainWindow)App.object_0).observableCollection_2.Where(p => { p.bEditable = true; return true; }).ToList();
                    }
                }));
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ProcessEnabledDisabled", ex);
            }
        }

        /// <summary>
        /// Refuses to start while any listed file is marked IsProtected and still has a null
        /// password, and shows IDS_BATCHCONVERT_MSG instead. Otherwise ProcessFiles runs on a new
        /// thread named "RepairPDF", and the click returns at once.
        /// </summary>
        private void btnConvert_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var lstPassword = ((MainWindow)App.object_0).observableCollection_2.Where(x => x.IsProtected == true && x.password == null).ToList();
                if (!(lstPassword.Count() > 0))
                {
                    object cCurrentDocInfo = "RepairPDF";
                    // A new Thread is a foreground thread by default, so the process stays alive
                    // until the repair loop finishes even if the windows close.
                    System.Threading.Thread thrConvert = new System.Threading.Thread(delegate () { ProcessFiles(); }) { Name = cCurrentDocInfo.ToString() };
                    thrConvert.Start();
                    App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.ApplyConvertBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, remindereventType: eReminderEventType.None);
                }
                else
                {
                    ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_BATCHCONVERT_MSG"), (Window)App.object_0, false);
                    return;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("btnConvert_Click", ex);
            }
        }

        /// <summary>
        /// Runs on the worker thread started by btnConvert_Click. It locks the UI, reads the output
        /// choice on the UI thread, then repairs each listed file in order, setting Waiting before
        /// the call and Complete or Failed from the bool RepairPDFFile returns. After the loop it
        /// unlocks the UI and shows the summary. Any exception outside the summary block is handed
        /// to the logger and the UI is unlocked again.
        /// </summary>
        private void ProcessFiles()
        {
            try
            {
                bool bIsInputFolder = false;
                strOutputFolder = string.Empty;
                ProcessEnabledDisabled(true);
                // cbOutputFolder is a UI control, so its SelectedIndex must be read through the
                // dispatcher; the captured local is then used for every file.
                Dispatcher.Invoke(new Action(delegate ()
                {
                    bIsInputFolder = cbOutputFolder.SelectedIndex == (int)cClientEnum.eOutputFolder.Org;
                }));
                foreach (var cPdfDetails in ((MainWindow)App.object_0).observableCollection_2)
                {
                    // Each file starts from the shared selected folder; with the original-folder
                    // choice it is replaced by the file's own directory, e.g. C:\In\a.pdf repairs
                    // into C:\In.
                    strOutputFolder = strSelectedOutputFolder;
                    if(bIsInputFolder)
                        strOutputFolder = FindOutputPath(cPdfDetails);
                    cPdfDetails.CurrentProcess = eBatchProcess.RepairPDF;
                    cPdfDetails.ProcessStatus = eBatchDataProcessStatus.Waiting;
                    // A new PDFRepair is created per file, and strOutputFolder is passed by ref so
                    // the call can replace it with the path it actually wrote.
                    PDFRepair objPDFRepair = new PDFRepair();
                        if (objPDFRepair.RepairPDFFile(cPdfDetails.filePath, ref strOutputFolder))
                            cPdfDetails.ProcessStatus = eBatchDataProcessStatus.Complete;
                        else
                            cPdfDetails.ProcessStatus = eBatchDataProcessStatus.Failed;
                    cPdfDetails.bVisible = Visibility.Collapsed;
                    cPdfDetails.outPath = strOutputFolder;
                    Error = cResourceManager.GetString("IDS_REPAIR_ERROR");
                }
                Dispatcher.Invoke(new Action(delegate ()
                {
                    try
                    {
                        ProcessEnabledDisabled(false);
                        BatchSummaryData objBatchSummaryData = new BatchSummaryData();
                        objBatchSummaryData.ActionConvert = eActionConvert;
                        // Counts are taken after the loop over the whole collection; rows with
                        // status Corrupt are reported as ProtectedFiles.
                        objBatchSummaryData.FailedFiles = ((MainWindow)App.object_0).observableCollection_2.Where(p => p.ProcessStatus == eBatchDataProcessStatus.Failed).Count();
                        objBatchSummaryData.TotalFiles = ((MainWindow)App.object_0).observableCollection_2.Count;
                        objBatchSummaryData.SuccessfulFiles = ((MainWindow)App.object_0).observableCollection_2.Where(p => p.ProcessStatus == eBatchDataProcessStatus.Complete).Count();
                        objBatchSummaryData.ProtectedFiles = ((MainWindow)App.object_0).observableCollection_2.Where(p => p.ProcessStatus == eBatchDataProcessStatus.Corrupt).Count();
                        objBatchSummaryData.SkippedFiles = ((MainWindow)App.object_0).observableCollection_2.Where(p => p.ProcessStatus == eBatchDataProcessStatus.Skipped).Count();
                        objBatchSummaryData.OutputSourceFolder = bIsInputFolder;
                        // strOutputFolder still holds the value left by the last file's
                        // RepairPDFFile call, and GetDirectoryName strips its last segment, e.g.
                        // C:\Out\a.pdf gives C:\Out.
                        objBatchSummaryData.OutputPath = System.IO.Path.GetDirectoryName(strOutputFolder);
                        BatchSummaryData summaryData = objBatchSummaryData;
                        // cGlobalSettings.eBatchProcess_0 is set before ShowBatchProcessSummary so
                        // that call sees this run as a repair batch.
                        cGlobalSettings.eBatchProcess_0 = eBatchProcess.RepairPDF;
                        ((MainWindow)App.object_0).ShowBatchProcessSummary(this, summaryData);
                    }
                    catch (Exception ex)
                    {
                        cGlobalSettings.cLogger_0.method_16("RepairPDF Inner Exception", ex);
                        // If the summary fails, the UI is still unlocked so the window stays
                        // usable.
                        ProcessEnabledDisabled(false);
                    }
                }));
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmRepairPDF|btnConvert_Click", ex);
                ProcessEnabledDisabled(false);
            }
        }

        /// <summary>
        /// Keeps dropped paths whose extension equals ".pdf" ignoring case. In Trial status with
        /// blnRepair, the drop is refused with the nag if more than one PDF is dropped or if a file
        /// is already listed. A drop with no PDFs shows IDS_SELECT_ONLYPDF. Drops that carry no
        /// file list are ignored.
        /// </summary>
        private void brdMain_Drop(object sender, DragEventArgs e)
        {
            List<string> lstPdfFilesPath = null;
            try
            {
                cClientEnum.enProductStatus status = ((MainWindow)App.object_0).GetProductStatus();
                lstPdfFilesPath = new List<string>();
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    string[] strFileList = null;
                    string[] strInputPaths = (string[])e.Data.GetData(DataFormats.FileDrop);
                    foreach (var files in strInputPaths)
                    {
                        string strExtension = System.IO.Path.GetExtension(files);
                        if (strExtension.Equals(".pdf", StringComparison.CurrentCultureIgnoreCase))
                            lstPdfFilesPath.Add(files);
                    }
                    if (lstPdfFilesPath != null && lstPdfFilesPath.Count > 0)
                    {
                        if (!(status == cClientEnum.enProductStatus.Trial && cGlobalSettings.blnRepair && lstPdfFilesPath.Count > 1))
                        {
                            if (!(status == cClientEnum.enProductStatus.Trial && cGlobalSettings.blnRepair && ((MainWindow)App.object_0).observableCollection_2 != null && ((MainWindow)App.object_0).observableCollection_2.Count >= 1))
                            {
                                strFileList = lstPdfFilesPath.ToArray();
                                e.Effects = DragDropEffects.None;
                                AddRecords(strFileList);
                            }
                            else
                            {
                                ((MainWindow)App.object_0).Show_UnlockProFeature((Window)App.object_0, cTrackingParameters.eNagName.UnlockFeatureNag_RepairPDF.ToString());
                            }
                        }
                        else
                        {
                            ((MainWindow)App.object_0).Show_UnlockProFeature((Window)App.object_0, cTrackingParameters.eNagName.UnlockFeatureNag_RepairPDF.ToString());
                        }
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
                cGlobalSettings.cLogger_0.method_16("frmRepairPDF|brdMain_Drop", ex);
            }
        }

        /// <summary>
        /// The row's cPdfDetails arrives through the button's Tag and is handed to a new
        /// frmBatchPassword, replacing any earlier one. A Tag of another type throws
        /// InvalidCastException, which the catch absorbs.
        /// </summary>
        private void btnUnlock_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Controls.Control ctrl = sender as System.Windows.Controls.Control;

                if (ctrl.Tag != null)
                {
                    cPdfDetails objcPdfDetails = (cPdfDetails)ctrl.Tag;
                    if (objcPdfDetails != null)
                    {
                        ((MainWindow)App.object_0).frmBatchPassword_0 = null;
                        ((MainWindow)App.object_0).frmBatchPassword_0 = new frmBatchPassword(objcPdfDetails);
                        ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmBatchPassword_0, null, true);
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmRepairPDF|btnUnlock_Click", ex);
            }
        }

        /// <summary>
        /// Removes the row behind the clicked button; when that leaves the list empty, the grid is
        /// unbound and the home view returns.
        /// </summary>
        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Controls.Control ctrl = sender as System.Windows.Controls.Control;
                if (ctrl.Tag != null)
                {
                    cPdfDetails objcPdfDetails = (cPdfDetails)ctrl.Tag;
                    if (objcPdfDetails != null)
                    {
                        ((MainWindow)App.object_0).observableCollection_2.Remove(objcPdfDetails);
                        if (((MainWindow)App.object_0).observableCollection_2 != null && ((MainWindow)App.object_0).observableCollection_2.Count <= 0)
                        {
                            dgRecords.ItemsSource = null;
                            dgRecords.Items.Clear();
                            DefaultRecords(true);
                        }
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmRepairPDF|btnRemove_Click", ex);
            }
        }

        /// <summary>
        /// Passes the generic UnlockFeatureNag name and the UpgradeNow action to
        /// MainWindow.method_56.
        /// </summary>
        private void btnUpgradeNow_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.object_0).method_56(cTrackingParameters.eNagName.UnlockFeatureNag.ToString(), cTrackingParameters.eNagActionType.UpgradeNow.ToString());
        }

        /// <summary>
        /// Maps the selected index onto cClientEnum.eOutputFolder and stores the folder in both the
        /// instance field and the static one. Desktop and Documents use the special folders;
        /// Personal is the Documents folder. Org stores nothing, because ProcessFiles picks each
        /// file's own directory. EnableDisable runs after every change, re-enabling btnRepair and
        /// resetting row statuses.
        /// </summary>
        private void cbOutputFolder_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            cClientEnum.eOutputFolder objExportAs = (cClientEnum.eOutputFolder)cbOutputFolder.SelectedIndex;
            switch (objExportAs)
            {
                case cClientEnum.eOutputFolder.Dekstop:
                    strOutputFolder = strSelectedOutputFolder = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    break;
                case cClientEnum.eOutputFolder.Documents:
                    strOutputFolder = strSelectedOutputFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    break;
                // Cancelling the picker sets the index to Documents, which raises this handler
                // again and stores the Documents path. Confirming it stores the path and rebuilds
                // the list with the path as a fifth entry.
                case cClientEnum.eOutputFolder.Custom:
                    Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog folderBrowserDialog1 = new Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog();
                    folderBrowserDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    folderBrowserDialog1.IsFolderPicker = true;
                    if (folderBrowserDialog1.ShowDialog() == Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogResult.Ok)
                    {
                        strOutputFolder = strSelectedOutputFolder = folderBrowserDialog1.FileName;
                        LoadCustomOutputFolderComboBox(folderBrowserDialog1.FileName);
                    }
                    else
                        cbOutputFolder.SelectedIndex = (int)cClientEnum.eOutputFolder.Documents;
                    break;
                case cClientEnum.eOutputFolder.Org:
                    break;
                // Reached by index 4 from LoadCustomOutputFolderComboBox when that index matches
                // no named case; the last entry's Content is the custom path, so re-selecting it
                // restores that folder.
                default:
                    if (lstFormats != null && lstFormats.Count > 0)
                    {
                        var lstConvertdata = lstFormats.LastOrDefault();
                        strOutputFolder = strSelectedOutputFolder = lstConvertdata.Content.Trim();
                    }
                    break;
            }
            EnableDisable();
        }

        /// <summary>
        /// Rebuilds the four fixed entries and appends the picked folder as the fifth, so only the
        /// latest custom folder is offered. Setting SelectedIndex to 4 re-enters
        /// cbOutputFolder_SelectionChanged while it is still handling the Custom case.
        /// </summary>
        private void LoadCustomOutputFolderComboBox(string strFolder)
        {
            lstFormats.Clear();
            lstFormats = new List<ConversionFormatData>();
            lstFormats.Add(new ConversionFormatData { Content = cResourceManager.GetString("IDS_ORIGINALFOLDER") });
            lstFormats.Add(new ConversionFormatData { Content = cResourceManager.GetString("IDS_DEKSTOP") });
            lstFormats.Add(new ConversionFormatData { Content = cResourceManager.GetString("IDS_DOCUMENTS") });
            lstFormats.Add(new ConversionFormatData { Content = cResourceManager.GetString("IDS_CUSTOMFOLDER") });
            lstFormats.Add(new ConversionFormatData { Content = strFolder });
            cbOutputFolder.ItemsSource = lstFormats;

            cbOutputFolder.SelectedIndex = 4;
        }

        /// <summary>
        /// Besides returning the file's directory, it overwrites the static
        /// strSelectedOutputFolder, so after an original-folder run that field holds the last
        /// file's directory.
        /// </summary>
        private string FindOutputPath(cPdfDetails cPdfDetails)
        {
            return strSelectedOutputFolder = System.IO.Path.GetDirectoryName(cPdfDetails.filePath);
        }

        /// <summary>
        /// Passes the row's outPath, the value RepairPDFFile left for that file, to
        /// MainWindow.OpenFile; before a run, outPath has not been set by this window.
        /// </summary>
        private void filePathLbl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Controls.Control ctrl = sender as System.Windows.Controls.Control;
            if (ctrl.Tag != null)
            {
                cPdfDetails objcPdfDetails = (cPdfDetails)ctrl.Tag;
                if (objcPdfDetails != null)
                    ((MainWindow)App.object_0).OpenFile(objcPdfDetails.outPath);
            }
        }

        /// <summary>
        /// Same as filePathLbl_PreviewMouseLeftButtonDown except that true is passed as OpenFile's
        /// second argument.
        /// </summary>
        private void folderLbl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Controls.Control ctrl = sender as System.Windows.Controls.Control;
            if (ctrl.Tag != null)
            {
                cPdfDetails objcPdfDetails = (cPdfDetails)ctrl.Tag;
                if (objcPdfDetails != null)
                    ((MainWindow)App.object_0).OpenFile(objcPdfDetails.outPath, true);
            }
        }
        #endregion
    }
}
