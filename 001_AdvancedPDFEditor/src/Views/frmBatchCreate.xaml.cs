/*
 * Runs a batch window that collects Office, text, HTML, XPS, image and CAD files and turns each
 * one into a PDF. Files come in through a multi-select file dialog, a folder picker (optionally
 * recursive) or drag and drop, and all of them pass through AddRecords. AddRecords removes
 * duplicates, enforces the trial file limit and fills the collection shared on MainWindow that the
 * grid shows. The output folder combo keeps a static target path up to date. btnCreate_Click
 * starts BatchCreate on a worker thread, which picks a converter by extension, sets each item's
 * status and then shows a summary on the UI thread. ChangeViewStatus switches between the empty
 * home grid and the file grid.
 */
using AdvancedPDFEditor.AppClasses;
using Microsoft.Win32;
using Syncfusion.Pdf.Parsing;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Resources;
using Microsoft.WindowsAPICodePack.Dialogs;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Interaction logic for frmBatchCreate.xaml
    /// </summary>
    public partial class frmBatchCreate : Window
    {
        /// <summary>
        /// Product status read from MainWindow in Window_Loaded; AddRecords uses it to decide
        /// whether the trial file cap applies, so it has its default value until the window has
        /// loaded.
        /// </summary>
        cClientEnum.enProductStatus enProductStatus;

        /// <summary>
        /// Passed to ChangeViewStatus in Window_Loaded: true opens the window on the empty home
        /// grid with Create disabled, false opens it on the file grid.
        /// </summary>
        internal bool bHomePageDefault
        {
            get { return _bHomePageDefault; }
            set { _bHomePageDefault = value; }
        }

        bool _bHomePageDefault = false;

        /// <summary>
        /// Filled by LoadComboBox with the PDF/A variants; nothing in this class binds it to a
        /// control.
        /// </summary>
        private List<ConversionFormatData> conVersionData = null;
        /// <summary>
        /// Backing list of cbOutputFolder. Its item order is what the SelectedIndex checks in
        /// BatchCreate and cbOutputFolder_SelectionChanged rely on.
        /// </summary>
        private List<ConversionFormatData> conVersionDataForOutputFolder = null;  //Internal Conversion Data

        internal int formatIndex
        {
            get { return _int; }
            set { _int = value; }
        }

        int _int = 0;

        string conversionExtPath = string.Empty;
        /// <summary>
        /// Static, so every instance of this window shares one target folder.
        /// cbOutputFolder_SelectionChanged writes it, fnSetOutputFolder overwrites it during a
        /// batch, and BatchCreate copies it into a local for each file.
        /// </summary>
        private static string outputDirectory = string.Empty;

        /// <summary>
        /// Set per file by BatchCreate from the file's extension, and handed to frmBatchSettings.
        /// The settings dialog therefore gets Word before any batch has run, and after that the
        /// mode of the last file processed.
        /// </summary>
        private cClientEnum.eConvertMode eMode = cClientEnum.eConvertMode.Word;
        string format = ".docx";
        int filterIndex = 0;
        eActionConvert eActionConvert = eActionConvert.ToWord;

        /// <summary>
        /// Localized texts and width adjustments are applied in the constructor, right after
        /// InitializeComponent has created the named controls they touch.
        /// </summary>
        public frmBatchCreate()
        {
            InitializeComponent();
          
            SetLangTextbox();
            ContentMultilingual();
        }

        private void SetLangTextbox()
        {
            lblMsg.Text = cResourceManager.GetString("");  
            lblMsg1.Text = cResourceManager.GetString("");         
            // Each caption is looked up by resource key, so the language is fixed when the window
            // is built and is not refreshed afterwards.
            lblMsg2.Text = cResourceManager.GetString("IDS_BATCHCONVERT_MSG2");
            txt_productName.Text = cResourceManager.GetString("IDS_DU_APP_NAME");
            btnCreate.Content = cResourceManager.GetString("IDS_ACTIVATION_MERGEHEADER");
            chkIncludeSubFolders.Content = cResourceManager.GetString("IDS_INCLUDE_SUBDIRECTIES");
            lblOutputFolder.Text = cResourceManager.GetString("IDS_BATCHCONVERT_FOLDER");
            lblSelectFormat.Text = cResourceManager.GetString("IDS_BATCHCONVERT_FORMAT");
            // The limit text is built from the same value that AddRecords uses as the trial cap,
            // so the label and the enforced cap always match.
            txt_limit.Text = string.Format(cResourceManager.GetString("IDS_FILE_LIMIT"), cGlobalSettings.smethod_122());   //Text Free Trial
            btnUpgradeNow.Content = cResourceManager.GetString("IDS_PURCHASENOW");
            colFileName.Header = cResourceManager.GetString("IDS_DG_FILENAME");
            colFolPath.Header = cResourceManager.GetString("IDS_DG_FOLPATH");
            colSize.Header = cResourceManager.GetString("IDS_DG_SIZE");
            colStatus.Header = cResourceManager.GetString("IDS_DG_STATUS");
            colAction.Header = cResourceManager.GetString("IDS_DG_ACITON");
            BatchLable.Text = cResourceManager.GetString("");
            btnAdd.Text = btnAddInner.Text = cResourceManager.GetString("IDS_BATCHCREATE_CONVERT_HEADER");
            cbAddFiles.Content = cbAddFilesInner.Content = cResourceManager.GetString("IDS_BATCHCREATE_COMBOBOX_ADDFILE");
            cbAddFolder.Content = cbAddFolderInner.Content = cResourceManager.GetString("IDS_BATCHCREATE_COMBOBOX_ADDFOLDER");
            btnRemoveAll.Content = cResourceManager.GetString("");
            // These six properties raise PropertyChanged with their own names and provide the row
            // button texts used by the grid.
            Open = cResourceManager.GetString("IDS_BTN_OPEN");
            OpenFile = cResourceManager.GetString("IDS_BATCHCONVERT_OPENFILE");
            OpenFolder = cResourceManager.GetString("IDS_BATCHCONVERT_OPENFOLDER");
            Unlock = cResourceManager.GetString("IDS_TOOLTIP_UNLOCK");
            Remove = cResourceManager.GetString("IDS_PAGE_REMOVE");
            Error = cResourceManager.GetString("IDS_CONVERT_ERROR");
        }

        /// <summary>
        /// Widens fixed-size controls when the code returned by method_16().method_0() is not "en",
        /// and resizes single columns for "sv", "it" and "ru". Any exception is only logged, and
        /// the widths then stay as set in XAML.
        /// </summary>
        private void ContentMultilingual()
        {
            try
            {
                // Any code other than "en" gets the wider Add buttons and limit label; the "sv",
                // "it" and "ru" checks below then adjust single columns on top of that.
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() != "en")
                {
                    btnAddInner.Width = 200;
                    txt_limit.Width = 300;
                    btnAdd.Width = 230;
                }

                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "sv")
                    colFolPath.Width = 140;

                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "it" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru")
                    colStatus.Width = 155;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert:: ContentMultilingual: ", ex, true);
            }
        }

        /// <summary>
        /// The order here matters. The product status must be known before any file is added.
        /// LoadOutputFolderComboBox sets SelectedIndex 0, which raises SelectionChanged and enables
        /// btnCreate through ShowCreateButton. ChangeViewStatus runs after that, so its button
        /// state is the one that stays.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                #region HIDEStatusMessage

                // The trial note is hidden first and only shown again for Trial, so licensed users
                // never see it, even if the XAML has it visible.
                stkNote.Visibility = Visibility.Hidden;

                #endregion HIDEStatusMessage
                enProductStatus = ((MainWindow)App.object_0).GetProductStatus();

                LoadComboBox();
                LoadOutputFolderComboBox();

                ChangeViewStatus(bHomePageDefault);

                if (enProductStatus == cClientEnum.enProductStatus.Trial)
                    stkNote.Visibility = Visibility.Visible;

                // Resets the shared conversion settings on every load. The Flow recognition mode
                // and blank-page removal apply until RdoText_Click or RdoFlow_Click changes the
                // mode.
                cPdfConvertSettings.SetRecognitionMode(Aspose.Pdf.DocSaveOptions.RecognitionMode.Flow);
                cPdfConvertSettings.removeBlankPage = true;
            }

            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert:: Window_Loaded: ", ex, true);
            }
        }


        private void LoadComboBox()
        {
            try
            {
                // Eight PDF/A profiles. All of them share Mode 9 and the ".pdfa" type, and they
                // differ only in their label and in iActionConvert, which runs 17 to 24 in list
                // order.
                conVersionData = new List<ConversionFormatData>()
                {
                    new ConversionFormatData(){ Icon = "\\Resources\\pdf_a_format.png", Content="Pdf/A-1a",Mode=9,ftype=".pdfa", iActionConvert = 17}, 
                    new ConversionFormatData(){ Icon = "\\Resources\\pdf_a_format.png", Content="Pdf/A-1b",Mode=9,ftype=".pdfa", iActionConvert = 18},
                    new ConversionFormatData(){ Icon = "\\Resources\\pdf_a_format.png", Content="Pdf/A-2a",Mode=9,ftype=".pdfa", iActionConvert = 19},
                    new ConversionFormatData(){ Icon = "\\Resources\\pdf_a_format.png", Content="Pdf/A-2b",Mode=9,ftype=".pdfa", iActionConvert = 20},
                    new ConversionFormatData(){ Icon = "\\Resources\\pdf_a_format.png", Content="Pdf/A-3a",Mode=9,ftype=".pdfa", iActionConvert = 21},
                    new ConversionFormatData(){ Icon = "\\Resources\\pdf_a_format.png", Content="Pdf/A-3b",Mode=9,ftype=".pdfa", iActionConvert = 22},
                    new ConversionFormatData(){ Icon = "\\Resources\\pdf_a_format.png", Content="Pdf/A-2u",Mode=9,ftype=".pdfa", iActionConvert = 23},
                    new ConversionFormatData(){ Icon = "\\Resources\\pdf_a_format.png", Content="Pdf/A-3u",Mode=9,ftype=".pdfa", iActionConvert = 24},
                };
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchCreate|LoadComboBox", ex, true);
            }
        }

        /// <summary>
        /// Fills the output folder combo with four fixed choices and selects the first. BatchCreate
        /// treats index 0 as "write next to each source file".
        /// </summary>
        private void LoadOutputFolderComboBox()
        {
            try
            {
                conVersionDataForOutputFolder = new List<ConversionFormatData>()
                {
                    new ConversionFormatData(){  Content=cResourceManager.GetString("IDS_ORIGINALFOLDER")},
                    new ConversionFormatData(){  Content=cResourceManager.GetString("IDS_DEKSTOP")},
                    new ConversionFormatData(){  Content = cResourceManager.GetString("IDS_DOCUMENTS")},
                     new ConversionFormatData(){  Content = cResourceManager.GetString("IDS_CUSTOMFOLDER")},
                };

                cbOutputFolder.ItemsSource = conVersionDataForOutputFolder;
                // Changing SelectedIndex from -1 to 0 raises cbOutputFolder_SelectionChanged,
                // which runs its handling for index 0 and then ShowCreateButton.
                cbOutputFolder.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchCreate|LoadOutputFolderComboBox", ex, true);
            }
        }

        /// <summary>
        /// ItemsSource has to be null before Items.Clear, because WPF throws when Items is changed
        /// while ItemsSource is bound. The shared collection is cleared too, so the next opening of
        /// the window starts empty.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            //Clearing the grid
            dGBatchCreateSource.ItemsSource = null;
            dGBatchCreateSource.Items.Clear();

            if (((MainWindow)App.object_0).batchCreateFiles != null)
                ((MainWindow)App.object_0).batchCreateFiles.Clear();

            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmBatchCreate_0, null);
        }

        private void cbAddFilesInner_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The same pattern serves as both the description and the filter, so the dialog
                // shows one entry that lists every accepted extension. The pattern list matches
                // the extensions accepted by the drop handler.
                var dialog = new OpenFileDialog
                {
                    CheckFileExists = true,
                    CheckPathExists = true,
                    ValidateNames = false,
                    Filter = "*.doc;*.docx;*.jpeg;*.jpg;*.png;*.gif;*.bmp;*.tiff;*.xlsx;*.xls;*.xlsm;*.csv;*.ods;*.pptx;*.ppt;*.Xps;*.txt;*.html;*.htm;*.dwg;*.dxf|*.doc;*.docx;*.jpeg;*.jpg;*.png;*.gif;*.bmp;*.tiff;*.xlsx;*.xls;*.xlsm;*.csv;*.ods;*.pptx;*.ppt;*.Xps;*.txt;*.html;*.htm;*.dwg;*.dxf",
                    Title = "Select a file",
                    Multiselect = true
                };

                // Cancelling the dialog returns without touching the grid.
                if ((bool)dialog.ShowDialog() == false ) return;

                if (dialog.FileNames.Length > 0)
                {
                    AddRecords(dialog.FileNames);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchCreate|cbAddFiles_PreviewMouseLeftButtonDown", ex, true);
            }
        }

        /// <summary>
        /// Lists the files of a picked folder, recursively when chkIncludeSubFolders is checked,
        /// and keeps only the accepted extensions. If nothing matches, it shows the IDS_DROP_CREATE
        /// message and adds nothing.
        /// </summary>
        private void cbAddFolderInner_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            IEnumerable<string> fileNames = null;

            try
            {
                var browseFolderDialog = new CommonOpenFileDialog();
                browseFolderDialog.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
                browseFolderDialog.IsFolderPicker = true;

                if (browseFolderDialog.ShowDialog() == CommonFileDialogResult.Ok)
                {
                    // Only a checked box counts as true; an unchecked or indeterminate box gives a
                    // search of the top directory only.
                    var bIncludeSubsFolder = chkIncludeSubFolders.IsChecked == true ? true : false;

                    // EnumerateFiles is lazy, so the directory is walked when Count() and
                    // ToArray() run below. Unlike the file dialog and drop lists, this list has no
                    // ".txt".
                    fileNames = Directory.EnumerateFiles(browseFolderDialog.FileName, "*.*", bIncludeSubsFolder ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly)
                                          .Where(file => { string s = file.ToLowerInvariant();
                                                      // The path is lowercased with the invariant culture
                                                      // before the suffix tests, so "Report.DOCX" becomes
                                                      // "report.docx" and passes.
                                                      return s.EndsWith(".doc") || s.EndsWith(".docx") ||
                                                      s.EndsWith(".xlsx") || s.EndsWith(".xls") || s.EndsWith(".xlsm") || s.EndsWith(".csv") || s.EndsWith(".ods") ||
                                                      s.EndsWith(".pptx") || s.EndsWith(".ppt") ||
                                                      s.EndsWith(".xps") ||
                                                      s.EndsWith(".html") || s.EndsWith(".htm") ||
                                                      s.EndsWith(".jpeg") || s.EndsWith(".jpg") || s.EndsWith(".png") || s.EndsWith(".gif") || s.EndsWith(".tiff") || s.EndsWith(".bmp")
                                                      || s.EndsWith(".dxf") || s.EndsWith(".dwg"); });

                    // If file dialog.
                    if (fileNames != null && fileNames.Count() > 0)
                        AddRecords(fileNames.ToArray());
                    else
                    {
                        ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_DROP_CREATE"), (Window)App.object_0, false);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchCreate|cbAddFolder_PreviewMouseLeftButtonDown", ex, true);
            }
        }
        /// <summary>
        /// Duplicate check against the shared collection. It compares filePath with ordinal,
        /// case-sensitive string equality, so "C:\a.docx" and "C:\A.docx" count as two files. If
        /// the lookup throws, the exception is logged and false is returned.
        /// </summary>
        private bool IsExist(string path)
        {
            bool isExist = false;
            try
            {
                var file = ((MainWindow)App.object_0).batchCreateFiles.Where(x => x.filePath == path).FirstOrDefault();
                if (file != null)
                    isExist = true;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchCreate:: IsExist: ", ex, true);
            }

            return isExist;
        }

        /// <summary>
        /// Central entry point for the dialog, folder and drop paths. It shows a wait window,
        /// creates the shared collection on first use and adds a new cPdfDetails row for each path
        /// that is not yet listed. After adding, it binds the grid and resets all statuses. Callers
        /// must pass existing file paths, because FileInfo.Length throws for missing files and that
        /// ends the whole call in the catch block.
        /// </summary>
        internal void AddRecords(string[] fileNames)
        {
            cGlobalSettings.SetWaitCursor();
            // Any earlier wait window reference is dropped, and a fresh one is created and shown
            // modeless over the main window. It is closed before AddRecords returns, unless an
            // exception occurs first.
            if (((MainWindow)App.object_0).frmWait_0 != null)  ((MainWindow)App.object_0).frmWait_0 = null;          
            ((MainWindow)App.object_0).frmWait_0 = new frmWait(cResourceManager.GetString("IDS_WAIT"), null);
            ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmWait_0, (Window)App.object_0, false);

            cPdfDetails p = null;
            // The collection lives on MainWindow, so it outlives this window and other code can
            // reach it. It is created here on first use, which means later code in this method can
            // assume it is not null.
            if (((MainWindow)App.object_0).batchCreateFiles == null)
                ((MainWindow)App.object_0).batchCreateFiles = new System.Collections.ObjectModel.ObservableCollection<cPdfDetails>();
            try
            {
                foreach (var s in fileNames)
                {
                    // Duplicates and paths of 256 characters or more are skipped without any
                    // message. For example, a path of 300 characters is simply not added.
                    if (!IsExist(s) && s.Length < 256)
                    {
                        p = new cPdfDetails();
                        p.filePath = s;
                        p.fileName = System.IO.Path.GetFileName(s);
                        p.folderPath = System.IO.Path.GetDirectoryName(s);
                        p.ProcessStatus = eBatchDataProcessStatus.None;
                        // New rows start as editable and without the protected indicator;
                        // ProcessEnabledDisabled later toggles bEditable for the whole list.
                        p.bEditable = true;
                        p.bProtect = Visibility.Collapsed;
                        FileInfo fi = new FileInfo(s);
                        // Converts the size to kilobytes as a float before formatting it. For
                        // example, 3584 bytes gives 3.5, which Convert.ToString renders using the
                        // current culture ("3.5" or "3,5") before passing it to method_29.
                        p.size = ((MainWindow)App.object_0).method_29(System.Convert.ToString((fi.Length / 1024f)));

                        if (enProductStatus == cClientEnum.enProductStatus.Trial)
                        {
                            // The cap counts everything already in the list, including rows from
                            // earlier calls. With a limit of 5 and 4 rows present, the next file
                            // is added. The one after that finds 5 rows, shows the limit message
                            // and stops, so the remaining paths in the array are never looked at.
                            if (((MainWindow)App.object_0).batchCreateFiles.Count < cGlobalSettings.smethod_122())
                                ((MainWindow)App.object_0).batchCreateFiles.Add(p);
                            else
                            {
                                string errorMessage = string.Format(cResourceManager.GetString("IDS_FILE_LIMIT"), cGlobalSettings.smethod_122());
                                ((MainWindow)App.object_0).method_34(errorMessage, (Window)App.object_0, false);
                                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, null);
                                break;
                            }
                        }
                        else
                            ((MainWindow)App.object_0).batchCreateFiles.Add(p);
                    }
                }

                // This block also runs after the trial break, so the files added before the cap
                // was reached still appear in the grid.
                if (((MainWindow)App.object_0).batchCreateFiles != null && ((MainWindow)App.object_0).batchCreateFiles.Count > 0)
                {
                    // With no argument this switches to the file grid and enables Create.
                    ChangeViewStatus();
                    dGBatchCreateSource.ItemsSource = ((MainWindow)App.object_0).batchCreateFiles;
                    dGBatchCreateSource.UpdateLayout();
                    ShowCreateButton();
                }                    

                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, null);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchCreate|AddRecords", ex, true);
            }
            finally
            {
                p = null;
            }
        }

        /// <summary>
        /// Enables Create and puts every row back to status None. Results from an earlier run are
        /// cleared whenever files are added or the output folder changes.
        /// </summary>
        private void ShowCreateButton()
        {
            btnCreate.IsEnabled = true;

            if (((MainWindow)App.object_0).batchCreateFiles != null && ((MainWindow)App.object_0).batchCreateFiles.Count > 0)
                ((MainWindow)App.object_0).batchCreateFiles.All(p => { p.ProcessStatus = eBatchDataProcessStatus.None; return true; });
        }

    
        /// <summary>
        /// ItemsSource is unbound before Items.Clear for the same reason as in btnClose_Click.
        /// After that, the window returns to the empty home view.
        /// </summary>
        private void btnRemoveAll_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //Clearing the grid
                dGBatchCreateSource.ItemsSource = null;
                dGBatchCreateSource.Items.Clear();

                ((MainWindow)App.object_0).batchCreateFiles.Clear();

                ChangeViewStatus(true);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchCreate|btnRemoveAll_Click", ex, true);
            }
        }

        /// <summary>
        /// true shows the home grid, hides the batch label and disables Create; false (the default)
        /// shows the file grid, the label and Create.
        /// </summary>
        private void ChangeViewStatus(bool status = false)
        {
            if (status)
            {
                btnCreate.IsEnabled = false;
                BatchLable.Visibility = Visibility.Hidden;
                grdHome.Visibility = Visibility.Visible;
                grdMain.Visibility = Visibility.Hidden;
            }
            else
            {
                btnCreate.IsEnabled = true;
                BatchLable.Visibility = Visibility.Visible;
                grdHome.Visibility = Visibility.Hidden;
                grdMain.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Locks or unlocks the footer controls and every row's bEditable flag. It goes through
        /// Dispatcher.Invoke, so the BatchCreate worker thread can call it, and the call blocks
        /// until the UI thread has applied the change. Only the locking branch touches btnCreate.
        /// </summary>
        private void ProcessEnabledDisabled(bool bProcess)
        {
            try
            {
                this.Dispatcher.Invoke(new Action(() => 
                {
                    if (!bProcess)
                    {
                        grdBottomRow.IsEnabled = true;
                        grdfooter1.IsEnabled = true;

                        ((MainWindow)App.object_0).batchCreateFiles.All(x => { x.bEditable = true; return true; });
                    }
                    else
                    {
                        btnCreate.IsEnabled = false;
                        grdBottomRow.IsEnabled = false;
                        grdfooter1.IsEnabled = false;

                        ((MainWindow)App.object_0).batchCreateFiles.All(x => { x.bEditable = false; return true; });
                    }
                }));
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ProcessEnabledDisabled", ex, true);
            }
        }
        private void btnCreate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A run is refused while any protected row still has a null password. The user
                // gets the IDS_BATCHCONVERT_MSG message and must supply passwords first
                // (btnUnlock_Click).
                var p = ((MainWindow)App.object_0).batchCreateFiles.Where(x => x.IsProtected && x.password == null).ToList();
                if (p != null && p.Count > 0)
                    ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_BATCHCONVERT_MSG"), (Window)App.object_0, false);
                else
                {
                    #region Tracking

                    App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CreatePdfBtn.ToString(), cTrackingParameters.eProductName.BatchCreateWIndow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);

                    #endregion

                    // The conversion runs on a new named thread so the UI stays responsive. The
                    // thread is not marked as a background thread, so it keeps the process alive
                    // until it finishes.
                    new Thread(new ThreadStart(BatchCreate)) { Name = "BatchCreate" }.Start();
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("btnCreate_Click", ex, true);
            }
        }

        /// <summary>
        /// Maps a file extension to a conversion mode, ignoring case. For example, ".PNG" becomes
        /// ".png" and maps to Image. A null extension matches no case, and neither does an unlisted
        /// one, so both fall back to Word.
        /// </summary>
        private cClientEnum.eConvertMode fnSetMode(string fileExtension)
        {
            cClientEnum.eConvertMode convertMode = cClientEnum.eConvertMode.Word;

            switch (fileExtension?.ToLowerInvariant())
            {
                case ".doc":
                case ".docx":
                    convertMode = cClientEnum.eConvertMode.Word;
                    break;

                case ".jpeg":
                case ".jpg":
                case ".png":
                case ".gif":
                case ".tiff":
                case ".bmp":
                    convertMode = cClientEnum.eConvertMode.Image;
                    break;

                case ".xlsx":
                case ".xlsm":
                case ".csv":
                case ".ods":
                case ".xls":
                    convertMode = cClientEnum.eConvertMode.Excel;
                    break;

                case ".pptx":
                case ".ppt":
                    convertMode = cClientEnum.eConvertMode.PowerPoint;
                    break;

                case ".txt":
                    convertMode = cClientEnum.eConvertMode.Txt;
                    break;

                case ".html":
                case ".htm":
                    convertMode = cClientEnum.eConvertMode.Html;
                    break;

                case ".xps":
                    convertMode = cClientEnum.eConvertMode.Xps;
                    break;

                // ".pdf", ".epub" and ".svg" have modes here, but none of the add paths in this
                // class accept those extensions.
                case ".pdf":
                    convertMode = cClientEnum.eConvertMode.PdfA;
                    break;

                case ".epub":
                    convertMode = cClientEnum.eConvertMode.Epub;
                    break;

                case ".svg":
                    convertMode = cClientEnum.eConvertMode.Svg;
                    break;

                case ".dwg":
                case ".dxf":
                    convertMode = cClientEnum.eConvertMode.CAD;
                    break;
            }

            return convertMode;
        }

        /// <summary>
        /// Worker-thread body. It locks the UI, reads the output choice through the dispatcher and
        /// converts each row in list order with the PdfCreate converter for its mode. Each row is
        /// then marked Complete or Failed, and its result path is recorded. A summary is built and
        /// shown on the UI thread at the end. If an exception escapes the loop, the rest of the
        /// batch is skipped, the UI is unlocked and no summary appears.
        /// </summary>
        private void BatchCreate()
        {
            bool errorStatus = false;
            try
            {
                bool bOriginalFolder = false;
                string outputDirectory = string.Empty;
                string strExtension = string.Empty;

                // Locking the rows and footer first stops the user from adding or removing rows.
                // Changing the ObservableCollection while the foreach below enumerates it would
                // throw InvalidOperationException.
                ProcessEnabledDisabled(true);

                // WPF controls can only be read on their own thread, so SelectedIndex is fetched
                // synchronously through the dispatcher. Index 0 means writing next to each source
                // file.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    bOriginalFolder = cbOutputFolder.SelectedIndex == 0;
                }));

                foreach (var cPdfData in ((MainWindow)App.object_0).batchCreateFiles)
                {
                    strExtension = Path.GetExtension(cPdfData.filePath);

                    eMode = fnSetMode(strExtension);

                    // The local variable hides the static field and is reset from it for each
                    // file, because the converter may change it through ref.
                    outputDirectory = frmBatchCreate.outputDirectory;

                    // For the original-folder choice, fnSetOutputFolder returns the file's own
                    // directory and also writes it into the shared static field.
                    if (bOriginalFolder)
                        outputDirectory = fnSetOutputFolder(cPdfData);

                    // Marks the row as Waiting before its converter runs, so the grid shows it as
                    // pending while that file is being processed.
                    cPdfData.CurrentProcess = eBatchProcess.Create;
                    cPdfData.ProcessStatus = eBatchDataProcessStatus.Waiting;


                    // Each of the eleven modes that fnSetMode can return has a case here, so
                    // errorStatus is assigned for every file. The converter receives the target
                    // folder by ref and can replace it with its own value.
                    switch (eMode)
                    {
                        case cClientEnum.eConvertMode.Word:
                            errorStatus = PdfCreate.Instance.BatchPdfWordConvert(cPdfData, ref outputDirectory);
                            break;
                        case cClientEnum.eConvertMode.Image:
                            errorStatus = PdfCreate.Instance.BatchImagesToPdf(cPdfData, ref outputDirectory);
                            break;
                        case cClientEnum.eConvertMode.Excel:
                            errorStatus = PdfCreate.Instance.BatchPdfExcelConvert(cPdfData, ref outputDirectory);
                            break;
                        case cClientEnum.eConvertMode.PowerPoint:
                            errorStatus = PdfCreate.Instance.BatchPdfPPTConvert(cPdfData, ref outputDirectory);
                            break;
                        case cClientEnum.eConvertMode.Txt:
                            errorStatus = PdfCreate.Instance.BatchPdfTxtConvert(cPdfData, ref outputDirectory);
                            break;
                        case cClientEnum.eConvertMode.Xps:
                            errorStatus = PdfCreate.Instance.BatchPdfXpsConvert(cPdfData, ref outputDirectory);
                            break;
                        case cClientEnum.eConvertMode.Svg:
                            errorStatus = PdfCreate.Instance.BatchPdfSvgConvert(cPdfData, ref outputDirectory);
                            break;
                        case cClientEnum.eConvertMode.PdfA:
                            errorStatus = PdfCreate.Instance.BatchPdfAConvert(cPdfData, ref outputDirectory);
                            break;
                        case cClientEnum.eConvertMode.Html:
                            errorStatus = PdfCreate.Instance.BatchPdfHTMLConvert(cPdfData, ref outputDirectory);
                            break;
                        case cClientEnum.eConvertMode.Epub:
                            errorStatus = PdfCreate.Instance.BatchPdfEpubConvert(cPdfData, ref outputDirectory);
                            break;
                        case cClientEnum.eConvertMode.CAD:
                            errorStatus = PdfCreate.Instance.BatchPdfCadConvert(cPdfData, ref outputDirectory);
                            break;
                    }

                    cPdfData.bVisible = Visibility.Collapsed;
                    // A true result from the converter means success and sets Complete; false sets
                    // Failed. The row's bVisible is collapsed either way.
                    if (!errorStatus)
                        cPdfData.ProcessStatus = eBatchDataProcessStatus.Failed;
                    else
                        cPdfData.ProcessStatus = eBatchDataProcessStatus.Complete;

                    // The path left by the converter is stored on the row; Grid_MouseDown and
                    // OpenButton_Click later open it.
                    cPdfData.outPath = outputDirectory;
                }


                // Show Statistics
                this.Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        ProcessEnabledDisabled(false);

                        BatchSummaryData mBatchSummaryData = new BatchSummaryData();
                        // Each count is taken over the whole list by status. Corrupt rows are
                        // reported as ProtectedFiles. This method only sets Failed and Complete,
                        // so the Corrupt and Skipped counts reflect statuses set elsewhere.
                        mBatchSummaryData.FailedFiles = ((MainWindow)App.object_0).batchCreateFiles.Where(p => p.ProcessStatus == eBatchDataProcessStatus.Failed).Count();
                        mBatchSummaryData.TotalFiles = ((MainWindow)App.object_0).batchCreateFiles.Count;
                        mBatchSummaryData.SuccessfulFiles = ((MainWindow)App.object_0).batchCreateFiles.Where(p => p.ProcessStatus == eBatchDataProcessStatus.Complete).Count();
                        mBatchSummaryData.ProtectedFiles = ((MainWindow)App.object_0).batchCreateFiles.Where(p => p.ProcessStatus == eBatchDataProcessStatus.Corrupt).Count();
                        mBatchSummaryData.SkippedFiles = ((MainWindow)App.object_0).batchCreateFiles.Where(p => p.ProcessStatus == eBatchDataProcessStatus.Skipped).Count();
                        mBatchSummaryData.OutputSourceFolder = bOriginalFolder;
                        // Uses the value left by the last file's converter and takes its parent
                        // with GetDirectoryName.
                        mBatchSummaryData.OutputPath = System.IO.Path.GetDirectoryName(outputDirectory);
                        // The global process type is set before ShowBatchProcessSummary runs, so
                        // the summary is shown as a Create batch.
                        cGlobalSettings.eBatchProcess_0 = eBatchProcess.Create;
                        ((MainWindow)App.object_0).ShowBatchProcessSummary(this, mBatchSummaryData);
                    }
                    catch (Exception ex)
                    {
                        cGlobalSettings.cLogger_0.method_16("BatchCreate Inner Exception", ex, true);
                        ProcessEnabledDisabled(false);
                    }
                }));
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchCreate|btnCreate_Click", ex, true);
                ProcessEnabledDisabled(false);
            }

        }

        /// <summary>
        /// Accepts only file-drop data and keeps paths whose extension matches the accepted list,
        /// compared case-insensitively. The kept paths go to AddRecords, or the IDS_DROP_CREATE
        /// message is shown if none matched.
        /// </summary>
        private void brdMain_Drop(object sender, DragEventArgs e)
        {
            List<string> imageName = null;

            try
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    imageName = new List<string>();
                    string[] datalist = null;

                    string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                    foreach (string s in files)
                    {
                        // A dropped folder has an empty extension, so it matches nothing and is
                        // ignored; folders are only expanded through the Add Folder picker.
                        string extension = Path.GetExtension(s);
                        if (extension.Equals(".doc", StringComparison.CurrentCultureIgnoreCase) ||
                            extension.Equals(".docx", StringComparison.CurrentCultureIgnoreCase) ||

                            extension.Equals(".xlsx", StringComparison.CurrentCultureIgnoreCase) ||
                            extension.Equals(".xls", StringComparison.CurrentCultureIgnoreCase) ||
                            extension.Equals(".xlsm", StringComparison.CurrentCultureIgnoreCase) ||
                            extension.Equals(".ods", StringComparison.CurrentCultureIgnoreCase) ||

                            extension.Equals(".csv", StringComparison.CurrentCultureIgnoreCase) ||
                            extension.Equals(".pptx", StringComparison.CurrentCultureIgnoreCase) ||
                            extension.Equals(".ppt", StringComparison.CurrentCultureIgnoreCase) ||
                            extension.Equals(".txt", StringComparison.CurrentCultureIgnoreCase) ||
                            extension.Equals(".html", StringComparison.CurrentCultureIgnoreCase) ||
                            extension.Equals(".htm", StringComparison.CurrentCultureIgnoreCase) ||
                            extension.Equals(".xps", StringComparison.CurrentCultureIgnoreCase) ||

                            extension.Equals(".jpeg", StringComparison.CurrentCultureIgnoreCase) ||
                            extension.Equals(".jpg", StringComparison.CurrentCultureIgnoreCase) ||
                            extension.Equals(".png", StringComparison.CurrentCultureIgnoreCase) ||
                            extension.Equals(".gif", StringComparison.CurrentCultureIgnoreCase) ||
                            extension.Equals(".tiff", StringComparison.CurrentCultureIgnoreCase) ||
                            extension.Equals(".bmp", StringComparison.CurrentCultureIgnoreCase) ||
                            extension.Equals(".dxf", StringComparison.CurrentCultureIgnoreCase) ||
                        extension.Equals(".dwg", StringComparison.CurrentCultureIgnoreCase))
                            imageName.Add(s);
                    }
                    if (imageName != null && imageName.Count > 0)
                    {
                        datalist = imageName.ToArray();
                        // The drop effect is set to None before the files are added, so the source
                        // application is not told the data was moved or copied.
                        e.Effects = DragDropEffects.None;
                        AddRecords(datalist);
                    }
                    else
                    {
                        ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_DROP_CREATE"), (Window)App.object_0, false);
                        return;
                    }

                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert|brdMain_Drop", ex, true);
            }
            finally
            {
                imageName = null;
            }
        }

        /// <summary>
        /// The clicked control's Tag holds the grid row's cPdfDetails. A password dialog for that
        /// row is created fresh and shown modally.
        /// </summary>
        private void btnUnlock_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Controls.Control c = (System.Windows.Controls.Control)sender;
                if (c.Tag == null) return;

                cPdfDetails cPdfDetails = (cPdfDetails)c.Tag;
                if (cPdfDetails != null)
                {
                    ((MainWindow)App.object_0).frmBatchPassword_0 = null;
                    ((MainWindow)App.object_0).frmBatchPassword_0 = new frmBatchPassword(cPdfDetails);
                    ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmBatchPassword_0, null, true);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert|btnUnlock_Click", ex, true);
            }
        }

        /// <summary>
        /// Removes the row taken from the button's Tag from the shared collection; the bound grid
        /// updates through the ObservableCollection. When the last row goes, the grid is unbound,
        /// cleared and returned to the home view.
        /// </summary>
        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Controls.Control c = (System.Windows.Controls.Control)sender;
                if (c.Tag != null)
                {
                    cPdfDetails cPdfDetails = (cPdfDetails)c.Tag;

                    if (cPdfDetails != null)
                    {
                        ((MainWindow)App.object_0).batchCreateFiles.Remove(cPdfDetails);

                        if (((MainWindow)App.object_0).batchCreateFiles != null && ((MainWindow)App.object_0).batchCreateFiles.Count <= 0)
                        {
                            dGBatchCreateSource.ItemsSource = null;
                            dGBatchCreateSource.Items.Clear();
                            ChangeViewStatus(true);
                        }
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert|btnRemove_Click", ex, true);
            }
        }

      

        /// <summary>
        /// Passes the BatchCreate nag name and the UpgradeNow action to method_56 with -1.
        /// </summary>
        private void btnUpgradeNow_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.object_0).method_56(cTrackingParameters.eNagName.BatchCreate.ToString(), cTrackingParameters.eNagActionType.UpgradeNow.ToString(), -1);
        }


        /// <summary>
        /// A new settings dialog is created each time, with the current eMode, and shown modally.
        /// </summary>
        private void btnSettings_Click(object sender, RoutedEventArgs e)
        {
            try
            {
               
                ((MainWindow)App.object_0).frmBatchSettings_0 = null;
                ((MainWindow)App.object_0).frmBatchSettings_0 = new frmBatchSettings(eMode);
                ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmBatchSettings_0, null, true);

           
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert|btnSettings_Click", ex, true);
            }
        }

        /// <summary>
        /// The combo's index is cast directly to eOutputFolder, so the item order built by
        /// LoadOutputFolderComboBox and fnAddBrowseFolder has to line up with the enum values.
        /// </summary>
        private void cbOutputFolder_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Setting SelectedIndex inside this handler, as the Custom branch and
            // fnAddBrowseFolder do, raises SelectionChanged again and re-enters this method with
            // the new index.
            cClientEnum.eOutputFolder selectedFolder = (cClientEnum.eOutputFolder)cbOutputFolder.SelectedIndex;
            switch (selectedFolder)
            {
                // A confirmed pick stores the folder and rebuilds the list with the path as a
                // fifth item. A cancelled pick moves the selection to index 2 and re-enters this
                // handler for that entry.
                case cClientEnum.eOutputFolder.Custom:                    
                    {
                        var browseFolderDialog = new CommonOpenFileDialog();
                        browseFolderDialog.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
                        browseFolderDialog.IsFolderPicker = true;

                        if (browseFolderDialog.ShowDialog() == CommonFileDialogResult.Ok)
                        {                           
                            outputDirectory = conversionExtPath = browseFolderDialog.FileName;
                            fnAddBrowseFolder(browseFolderDialog.FileName);
                        }
                        else
                            cbOutputFolder.SelectedIndex = 2;
                    }
                    break;
                // No folder is stored for this choice; BatchCreate uses each file's own directory
                // when index 0 is selected.
                case cClientEnum.eOutputFolder.Org:
                    break;
                // An index that matches no named case takes the last item's text as the folder.
                // After fnAddBrowseFolder that text is the custom path it appended.
                default:
                    if (conVersionDataForOutputFolder != null && conVersionDataForOutputFolder.Count > 0)
                    {
                        ConversionFormatData cConversion = conVersionDataForOutputFolder.LastOrDefault();
                        outputDirectory = conversionExtPath = cConversion.Content.Trim();
                    }
                    break;
                // Output goes to a "Create" subfolder on the desktop, which is created here if
                // missing, so the folder exists before any conversion runs.
                case cClientEnum.eOutputFolder.Dekstop:
                    string folderDeskTopPath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop), "Create");
                    if (!Directory.Exists(folderDeskTopPath))
                        Directory.CreateDirectory(folderDeskTopPath);

                    outputDirectory = conversionExtPath = folderDeskTopPath;
                    break;
                case cClientEnum.eOutputFolder.Documents:
                    // SpecialFolder.Personal resolves to the user's Documents folder; a "Create"
                    // subfolder is used there in the same way as for the desktop.
                    string folderDocPath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "Create");
                    if (!Directory.Exists(folderDocPath))
                        Directory.CreateDirectory(folderDocPath);

                    outputDirectory = conversionExtPath = folderDocPath;
                    break;
            }

            // Any change of target folder re-enables Create and clears earlier per-row statuses.
            ShowCreateButton();
        }

        /// <summary>
        /// Rebuilds the combo list from the four fixed entries plus the chosen path, so repeated
        /// custom picks never pile up extra entries. Selecting index 4 re-raises the
        /// SelectionChanged handler for the new path entry.
        /// </summary>
        private void fnAddBrowseFolder(string path)
        {
            conVersionDataForOutputFolder.Clear();

            conVersionDataForOutputFolder = new List<ConversionFormatData>()
                {
                    new ConversionFormatData(){  Content=cResourceManager.GetString("IDS_ORIGINALFOLDER")},
                    new ConversionFormatData(){  Content=cResourceManager.GetString("IDS_DEKSTOP")},
                    new ConversionFormatData(){  Content = cResourceManager.GetString("IDS_DOCUMENTS")},
                     new ConversionFormatData(){  Content = cResourceManager.GetString("IDS_CUSTOMFOLDER")},
                     new ConversionFormatData(){  Content = path},
                };

            cbOutputFolder.ItemsSource = conVersionDataForOutputFolder;
            cbOutputFolder.SelectedIndex = 4;
        }

        /// <summary>
        /// Returns the source file's directory. For example, "C:\in\a.docx" gives "C:\in". The
        /// result is also written into the shared static output folder field.
        /// </summary>
        private string fnSetOutputFolder(cPdfDetails cPdfDetails)
        {
            outputDirectory = System.IO.Path.GetDirectoryName(cPdfDetails.filePath);
            return outputDirectory;
        }

        /// <summary>
        /// Opens the row's recorded output path with false; OpenButton_Click does the same with
        /// true. Both depend on outPath, which BatchCreate sets.
        /// </summary>
        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Controls.Control c = (System.Windows.Controls.Control)sender;
            if (c.Tag != null)
            {
                cPdfDetails cPdfDetails = (cPdfDetails)c.Tag;
                if (cPdfDetails != null)
                    ((MainWindow)App.object_0).OpenFile(cPdfDetails.outPath, false);
            }
        }

        private void OpenButton_Click(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Controls.Control c = (System.Windows.Controls.Control)sender;
            if (c.Tag != null)
            {
                cPdfDetails cPdfDetails = (cPdfDetails)c.Tag;
                if (cPdfDetails != null)
                    ((MainWindow)App.object_0).OpenFile(cPdfDetails.outPath, true);
            }
        }

        /// <summary>
        /// Switches the shared recognition mode to Text; Window_Loaded puts it back to Flow each
        /// time the window loads.
        /// </summary>
        private void RdoText_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                cPdfConvertSettings.SetRecognitionMode(Aspose.Pdf.DocSaveOptions.RecognitionMode.Text);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert|RdoText_Click", ex, true);
            }
        }

        private void RdoFlow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                cPdfConvertSettings.SetRecognitionMode(Aspose.Pdf.DocSaveOptions.RecognitionMode.Flow);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert|RdoFlow_Click", ex, true);
            }
        }

        private void ChkMinimize_Click(object sender, RoutedEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert|ChkMinimize_Click", ex, true);
            }
        }

        private void ChkBlank_Click(object sender, RoutedEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert|ChkBlank_Click", ex, true);
            }
        }
    }

    public partial class frmBatchCreate : Window
    {
        /// <summary>
        /// Item type for the format and output folder combos. Content is the shown text and, for
        /// the custom entry, the folder path itself. Icon, ftype, Mode and iActionConvert are set
        /// only for the PDF/A entries.
        /// </summary>
        private class ConversionFormatData
        {
            public string Content { get; set; }
            public string Icon { get; set; }
            // for file type
            string _ftype;
            public string ftype
            {
                get { return _ftype; }
                set { _ftype = value; }
            }

            public int Mode { get; set; }

            /// <summary>
            /// Backing field for iActionConvert; it stays 0 for the output folder entries, which
            /// never set it.
            /// </summary>
            int _int = 0;
            public int iActionConvert

            {
                get { return _int; }
                set { _int = value; }
            }
        }

        /// <summary>
        /// Raised by the label properties below; it is null when no handler is attached.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Reads the event once and raises it only when a handler is attached, passing the property
        /// name so the listener knows which text changed.
        /// </summary>
        public void NotifyPropertyChanged(string propName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propName));
        }

        #region OpenFolder

        private string Open_;
        /// <summary>
        /// Like the other label properties in this region, it stores the value and raises
        /// PropertyChanged with its own name; SetLangTextbox fills all of them from resources.
        /// </summary>
        public string Open
        {
            get { return Open_; }
            set
            {
                Open_ = value;
                this.NotifyPropertyChanged("Open");
            }
        }

        private string OpenFolder_;
        public string OpenFolder
        {
            get { return OpenFolder_; }
            set
            {
                OpenFolder_ = value;
                this.NotifyPropertyChanged("OpenFolder");
            }
        }

        private string OpenFile_;
        public string OpenFile
        {
            get { return OpenFile_; }
            set
            {
                OpenFile_ = value;
                this.NotifyPropertyChanged("OpenFile");
            }
        }

        private string Unlock_;
        public string Unlock
        {
            get { return Unlock_; }
            set
            {
                Unlock_ = value;
                this.NotifyPropertyChanged("Unlock");
            }
        }

        private string Remove_;
        public string Remove
        {
            get { return Remove_; }
            set
            {
                Remove_ = value;
                this.NotifyPropertyChanged("Remove");
            }
        }

        private string Error_;
        public string Error
        {
            get { return Error_; }
            set
            {
                Error_ = value;
                this.NotifyPropertyChanged("Error");
            }
        }

        #endregion
    }
}
