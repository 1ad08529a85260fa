/*
 * Runs a WPF window that gathers PDF files into a list shared with MainWindow
 * (observableCollection_1) and converts each of them to one chosen format on a worker thread.
 * Files come from a file dialog, a recursive folder scan or drag and drop. AddRecords filters
 * them, reads page counts and password state, and appends cPdfDetails rows that the grid binds to.
 * The format combo sets eMode, eExt and, for PDF/A, conversionMode, and the output-folder combo
 * sets the static target folder. BatchConvert reads those fields, calls the matching PdfConvert
 * method per row, records status and output path, and then shows a summary on the UI thread. In
 * trial status without a premium purchase, folder adds are blocked and file dialogs and drops can
 * list only one file.
 */
using AdvancedPDFEditor.AppClasses;
using Microsoft.WindowsAPICodePack.Dialogs;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AdvancedPDFEditor.Views;
using System.Threading;
using TelveVio;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Interaction logic for frmBatchConvert.xaml
    /// </summary>
    public partial class frmBatchConvert : Window
    {
        #region Variables

        /// <summary>
        /// Refreshed from MainWindow in Window_Loaded, where it decides whether the trial note is
        /// shown; the add handlers read the status again into their own locals instead of using
        /// this field.
        /// </summary>
        private cClientEnum.enProductStatus enProductStatus = cClientEnum.enProductStatus.Trial;
        /// <summary>
        /// Set by the caller before the window loads; Window_Loaded passes it to ShowHomeGrid, so
        /// true starts on the empty home page and false on the file grid.
        /// </summary>
        internal bool bHomePageDefault { get; set; } = false;
        /// <summary>
        /// Index of the format entry LoadComboBox selects first; the list holds entries 0 to 16
        /// without the PDF/A formats and 0 to 24 with them.
        /// </summary>
        internal int formatIndex { get; set; } = 0;
        /// <summary>
        /// Format entries bound to cbFormat; cbFormat_SelectionChanged looks the chosen extension
        /// up here by FormatIndex.
        /// </summary>
        List<ConversionFormatData> conversionListFormat = null;
        /// <summary>
        /// Entries for cbOutputFolder, of which only Content is used; AddCustomFolderPath replaces
        /// the list with one holding a fifth entry for the picked folder.
        /// </summary>
        List<ConversionFormatData> outputConversionListFormat = null;
        string strFolderPath = string.Empty;
        /// <summary>
        /// Target folder for a run, written by cbOutputFolder_SelectionChanged and by
        /// GetOptputPath; being static, its value is shared by every instance of this window and
        /// outlives a closed one.
        /// </summary>
        static string strOutputFolderPath = string.Empty;
        /// <summary>
        /// Zero-based PDF/A level from 0 to 7 set by SetPDFAConversionMode; BatchConvert passes it
        /// plus one.
        /// </summary>
        int conversionMode = 0;

        /// <summary>
        /// Current output mode and extension, written by cbFormat_SelectionChanged on the UI thread
        /// and read by BatchConvert on its worker thread; the defaults match the Word .docx entry.
        /// </summary>
        cClientEnum.eConvertMode eMode = cClientEnum.eConvertMode.Word;
        /// <summary>
        /// Written inside BatchConvert's switch and copied into the summary, so after a run it
        /// names the action of the last converted row.
        /// </summary>
        eActionConvert eActionConvert = AdvancedPDFEditor.eActionConvert.ToWord;
        string eExt = ".docx";

        #endregion Variables

        #region Constructor
        public frmBatchConvert()
        {
            // InitializeComponent must run first so the named controls exist before
            // SetResourceReference assigns their texts.
            InitializeComponent();
            SetResourceReference();
        }

        /// <summary>
        /// LoadComboBox selecting its first item raises cbFormat_SelectionChanged, which loads
        /// eMode and eExt; the output combo's first selection is the original-folder choice, which
        /// changes no path. Any failure during loading is only logged, leaving the window partly
        /// set up.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The note is hidden first and shown again below only for trial status.
                stkNote.Visibility = Visibility.Collapsed;
                enProductStatus = ((MainWindow)App.object_0).GetProductStatus();
                LoadComboBox();
                ContentMultilingual();
                LoadOutputFolderComboBox();
                ShowHomeGrid(bHomePageDefault);
                if (enProductStatus == cClientEnum.enProductStatus.Trial)
                    stkNote.Visibility = Visibility.Visible;
                // Every load resets the converter defaults in cPdfConvertSettings to flow
                // recognition with Flag2 on, whatever a previous window left there.
                cPdfConvertSettings.SetRecognitionMode(Aspose.Pdf.DocSaveOptions.RecognitionMode.Flow);
                cPdfConvertSettings.SetFlag2(true);
                // When the version reported by smethod_21 is 6.1 or 6.2, the rdoAdvanced choice is
                // hidden.
                if (cGlobalSettings.smethod_21().Major == 6 && (cGlobalSettings.smethod_21().Minor == 1 || cGlobalSettings.smethod_21().Minor == 2))
                    rdoAdvanced.Visibility = Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert:: Window_Loaded: ", ex);
            }
        }

        /// <summary>
        /// Fills the visible labels from the resource table. The six string properties at the end
        /// raise PropertyChanged so bound row templates in the grid pick up their texts; AddRecords
        /// and BatchConvert reassign Open and Error later.
        /// </summary>
        private void SetResourceReference()
        {
            BatchLable.Text = cResourceManager.GetString("IDS_BATCHCONVERT_HEADER_MSG");
            btnAdd.Text = btnAddInner.Text = cResourceManager.GetString("");
            cbAddFiles.Content = cbAddFilesInner.Content = cResourceManager.GetString("");
            cbAddFolder.Content = cbAddFolderInner.Content = cResourceManager.GetString("");
            btnRemoveAll.Content = cResourceManager.GetString("");
            colFileName.Header = cResourceManager.GetString("IDS_DG_FILENAME");
            colFolderPath.Header = cResourceManager.GetString("IDS_DG_FOLPATH");
            colPageCount.Header = cResourceManager.GetString("IDS_DG_PGCOUNT");
            colSize.Header = cResourceManager.GetString("IDS_DG_SIZE");
            colStatus.Header = cResourceManager.GetString("IDS_DG_STATUS");
            colAction.Header = cResourceManager.GetString("IDS_DG_ACITON");
            lblOutputFolder.Text = cResourceManager.GetString("IDS_BATCHCONVERT_FOLDER");
            lblSelectFormat.Text = cResourceManager.GetString("IDS_BATCHCONVERT_FORMAT");
            lblConvertMode.Text = cResourceManager.GetString("IDS_BATCHCONVERT_MODE");
            chkMinimize.Content = cResourceManager.GetString("IDS_MINIMIZESHEETS_CONTENT");
            chkBlank.Content = cResourceManager.GetString("IDS_BLANKATFIRST_CONTENT");
            chkExcelAdvanced.Content = cResourceManager.GetString("IDS_ADVANCED_MODE");
            lblMsg.Text = cResourceManager.GetString("IDS_BATCHCONVERT_HEADER_MSG");
            lblMsg1.Text = cResourceManager.GetString("IDS_BATCHCONVERT_MSG1");
            lblMsg2.Text = cResourceManager.GetString("IDS_BATCHCONVERT_MSG2");
            txt_productName.Text = cResourceManager.GetString("IDS_DU_APP_NAME");
            btnConvert.Content = cResourceManager.GetString("IDS_CONVERTOWORD");
            rdoText.ToolTip = cResourceManager.GetString("IDS_TEXTBOX_FLOW");
            rdoFlow.ToolTip = cResourceManager.GetString("IDS_FLOWMODE_FLOW");
            rdoText.Content = cResourceManager.GetString("IDS_TEXTFLOW_MODE");
            rdoFlow.Content = cResourceManager.GetString("IDS_DOCUMENT_FLOW");
            rdoAdvanced.Content = cResourceManager.GetString("IDS_ADVANCED_FLOW");
            // The limit text is a format string whose placeholder is filled with the value of
            // smethod_122.
            txt_limit.Text = string.Format(cResourceManager.GetString("IDS_FILE_CONVERT"), cGlobalSettings.smethod_122());
            btnUpgradeNow.Content = cResourceManager.GetString("IDS_PURCHASENOW");

            Open = cResourceManager.GetString("IDS_BTN_OPEN");
            OpenFile = cResourceManager.GetString("IDS_BATCHCONVERT_OPENFILE");
            OpenFolder = cResourceManager.GetString("IDS_BATCHCONVERT_OPENFOLDER");
            Unlock = cResourceManager.GetString("IDS_TOOLTIP_UNLOCK");
            Remove = cResourceManager.GetString("IDS_PAGE_REMOVE");
            Error = cResourceManager.GetString("IDS_CONVERT_ERROR");

            btnSettings.ToolTip = cResourceManager.GetString("IDS_SETTINGS");
        }

        /// <summary>
        /// Adjusts widths, alignment and styles by UI language code: any code other than "en" gets
        /// the first block, and "sv", "it", "fr", "ptbr" and "ru" then get their own extra sizes on
        /// top. The code is fetched again from method_0 for each test.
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
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "sv")
                colFolderPath.Width = 130;
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "it")
                colStatus.Width = 155;
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr")
            {
                btnConvert.Style = FindResource("btn_convert_styl") as Style;
                colPageCount.Width = 150;
                txt_limit.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                stkNote.Margin = new Thickness(-45, 0, 0, 0);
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
                btnConvert.Width = 225;
                btnConvert.Style = FindResource("btn_convert_styl") as Style;
            }
        }

        /// <summary>
        /// Builds the format list in a fixed order and binds it. cbFormat_SelectionChanged casts
        /// the selected index straight to eConvertExtensions and then finds the extension by
        /// FormatIndex, so it reaches the intended entry only when each entry's position equals its
        /// FormatIndex value; inserting or reordering entries must keep that match.
        /// </summary>
        private void LoadComboBox()
        {
            try
            {
                conversionListFormat = new List<ConversionFormatData>();
                conversionListFormat.Add(new ConversionFormatData() { Icon = @"\Resources\word_format.png", Content = "Word(*.docx)", Mode = (int)cClientEnum.eConvertMode.Word, FormatIndex = (int)cClientEnum.eConvertExtensions.Docx, extension = ".docx" });
                conversionListFormat.Add(new ConversionFormatData() { Icon = @"\Resources\word_format.png", Content = "Word(*.doc)", Mode = (int)cClientEnum.eConvertMode.Word, FormatIndex = (int)cClientEnum.eConvertExtensions.Doc, extension = ".doc" });
                conversionListFormat.Add(new ConversionFormatData() { Icon = @"\Resources\excel_format.png", Content = "Excel(*.xlsx)", Mode = (int)cClientEnum.eConvertMode.Excel, FormatIndex = (int)cClientEnum.eConvertExtensions.Xlsx, extension = ".xlsx" });
                conversionListFormat.Add(new ConversionFormatData() { Icon = @"\Resources\excel_format.png", Content = "Excel(*.xls)", Mode = (int)cClientEnum.eConvertMode.Excel, FormatIndex = (int)cClientEnum.eConvertExtensions.Xls, extension = ".xls" });
                conversionListFormat.Add(new ConversionFormatData() { Icon = @"\Resources\ppt_format.png", Content = "PowerPoint(*.pptx)", Mode = (int)cClientEnum.eConvertMode.PowerPoint, FormatIndex = (int)cClientEnum.eConvertExtensions.Pptx, extension = ".pptx" });
                conversionListFormat.Add(new ConversionFormatData() { Icon = @"\Resources\ppt_format.png", Content = "PowerPoint(*.ppt)", Mode = (int)cClientEnum.eConvertMode.PowerPoint, FormatIndex = (int)cClientEnum.eConvertExtensions.Ppt, extension = ".ppt" });
                conversionListFormat.Add(new ConversionFormatData() { Icon = @"\Resources\image_format.png", Content = "Image(*.Jpg)", Mode = (int)cClientEnum.eConvertMode.Image, FormatIndex = (int)cClientEnum.eConvertExtensions.Jpg, extension = ".jpg" });
                conversionListFormat.Add(new ConversionFormatData() { Icon = @"\Resources\image_format.png", Content = "Image(*.Jpeg)", Mode = (int)cClientEnum.eConvertMode.Image, FormatIndex = (int)cClientEnum.eConvertExtensions.Jpeg, extension = ".jpeg" });
                conversionListFormat.Add(new ConversionFormatData() { Icon = @"\Resources\image_format.png", Content = "Image(*.png)", Mode = (int)cClientEnum.eConvertMode.Image, FormatIndex = (int)cClientEnum.eConvertExtensions.Png, extension = ".png" });
                conversionListFormat.Add(new ConversionFormatData() { Icon = @"\Resources\image_format.png", Content = "Image(*.tiff)", Mode = (int)cClientEnum.eConvertMode.Image, FormatIndex = (int)cClientEnum.eConvertExtensions.Tiff, extension = ".tiff" });
                conversionListFormat.Add(new ConversionFormatData() { Icon = @"\Resources\image_format.png", Content = "Image(*.bmp)", Mode = (int)cClientEnum.eConvertMode.Image, FormatIndex = (int)cClientEnum.eConvertExtensions.Bmp, extension = ".bmp" });
                conversionListFormat.Add(new ConversionFormatData() { Icon = @"\Resources\image_format.png", Content = "Image(*.gif)", Mode = (int)cClientEnum.eConvertMode.Image, FormatIndex = (int)cClientEnum.eConvertExtensions.gif, extension = ".gif" });
                conversionListFormat.Add(new ConversionFormatData() { Icon = @"\Resources\text_format.png", Content = "Txt", Mode = (int)cClientEnum.eConvertMode.Txt, FormatIndex = (int)cClientEnum.eConvertExtensions.Txt, extension = ".txt" });
                conversionListFormat.Add(new ConversionFormatData() { Icon = @"\Resources\svg_format.png", Content = "Svg", Mode = (int)cClientEnum.eConvertMode.Svg, FormatIndex = (int)cClientEnum.eConvertExtensions.Svg, extension = ".svg" });
                conversionListFormat.Add(new ConversionFormatData() { Icon = @"\Resources\epub_format.png", Content = "Epub", Mode = (int)cClientEnum.eConvertMode.Epub, FormatIndex = (int)cClientEnum.eConvertExtensions.Epub, extension = ".epub" });
                conversionListFormat.Add(new ConversionFormatData() { Icon = @"\Resources\html_format.png", Content = "Html", Mode = (int)cClientEnum.eConvertMode.Html, FormatIndex = (int)cClientEnum.eConvertExtensions.Html, extension = ".html" });
                conversionListFormat.Add(new ConversionFormatData() { Icon = @"\Resources\xps_format.png", Content = "Xps", Mode = (int)cClientEnum.eConvertMode.Xps, FormatIndex = (int)cClientEnum.eConvertExtensions.Xps, extension = ".xps" });

                // PDF/A targets are listed only when the product is not the low version for that
                // feature. All eight carry the same ".pdfa" extension, so BatchConvert tells them
                // apart by conversionMode, not by eExt.
                if (!FeaturesAccessControl.IsProductLowVersion(FeaturesAccessControl.eFeaturesInApp.Convert_ConvertTo_PDfA))
                {
                    conversionListFormat.Add(new ConversionFormatData() { Icon = @"\Resources\pdf_a_format.png", Content = "PDF/A-1A", Mode = (int)cClientEnum.eConvertMode.PdfA, FormatIndex = (int)cClientEnum.eConvertExtensions.pdf1a, extension = ".pdfa" });
                    conversionListFormat.Add(new ConversionFormatData() { Icon = @"\Resources\pdf_a_format.png", Content = "PDF/A-1B", Mode = (int)cClientEnum.eConvertMode.PdfA, FormatIndex = (int)cClientEnum.eConvertExtensions.pdf1b, extension = ".pdfa" });
                    conversionListFormat.Add(new ConversionFormatData() { Icon = @"\Resources\pdf_a_format.png", Content = "PDF/A-2A", Mode = (int)cClientEnum.eConvertMode.PdfA, FormatIndex = (int)cClientEnum.eConvertExtensions.pdf2a, extension = ".pdfa" });
                    conversionListFormat.Add(new ConversionFormatData() { Icon = @"\Resources\pdf_a_format.png", Content = "PDF/A-2B", Mode = (int)cClientEnum.eConvertMode.PdfA, FormatIndex = (int)cClientEnum.eConvertExtensions.pdf2b, extension = ".pdfa" });
                    conversionListFormat.Add(new ConversionFormatData() { Icon = @"\Resources\pdf_a_format.png", Content = "PDF/A-3A", Mode = (int)cClientEnum.eConvertMode.PdfA, FormatIndex = (int)cClientEnum.eConvertExtensions.pdf3a, extension = ".pdfa" });
                    conversionListFormat.Add(new ConversionFormatData() { Icon = @"\Resources\pdf_a_format.png", Content = "PDF/A-3B", Mode = (int)cClientEnum.eConvertMode.PdfA, FormatIndex = (int)cClientEnum.eConvertExtensions.pdf3b, extension = ".pdfa" });
                    conversionListFormat.Add(new ConversionFormatData() { Icon = @"\Resources\pdf_a_format.png", Content = "PDF/A-2U", Mode = (int)cClientEnum.eConvertMode.PdfA, FormatIndex = (int)cClientEnum.eConvertExtensions.pdf2u, extension = ".pdfa" });
                    conversionListFormat.Add(new ConversionFormatData() { Icon = @"\Resources\pdf_a_format.png", Content = "PDF/A-3U", Mode = (int)cClientEnum.eConvertMode.PdfA, FormatIndex = (int)cClientEnum.eConvertExtensions.pdf3u, extension = ".pdfa" });
                }

                cbFormat.ItemsSource = conversionListFormat;
                // Setting the index after binding raises SelectionChanged, which is what loads
                // eMode and eExt for the first format.
                cbFormat.SelectedIndex = formatIndex;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert|LoadComboBox", ex);
            }
        }

        /// <summary>
        /// Four fixed choices in the order cbOutputFolder_SelectionChanged casts them to
        /// eOutputFolder: original folder, desktop, documents, custom.
        /// </summary>
        private void LoadOutputFolderComboBox()
        {
            try
            {
                outputConversionListFormat = new List<ConversionFormatData>();
                outputConversionListFormat.Add(new ConversionFormatData() { Content = cResourceManager.GetString("IDS_ORIGINALFOLDER") });
                outputConversionListFormat.Add(new ConversionFormatData() { Content = cResourceManager.GetString("IDS_DEKSTOP") });
                outputConversionListFormat.Add(new ConversionFormatData() { Content = cResourceManager.GetString("IDS_DOCUMENTS") });
                outputConversionListFormat.Add(new ConversionFormatData() { Content = cResourceManager.GetString("IDS_CUSTOMFOLDER") });

                cbOutputFolder.ItemsSource = outputConversionListFormat;
                // Index 0 raises cbOutputFolder_SelectionChanged with the original-folder choice,
                // which leaves strOutputFolderPath as it was.
                cbOutputFolder.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert|LoadOutputFolderComboBox", ex);
            }
        }

        #endregion Constructor

        /// <summary>
        /// Clears the grid and the shared list on MainWindow so the next opening starts empty, then
        /// has MainWindow close this window. ItemsSource is cleared first because WPF refuses
        /// Items.Clear while an ItemsSource is bound.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            dgBatchConvertFile.ItemsSource = null;
            dgBatchConvertFile.Items.Clear();
            if (((MainWindow)App.object_0).observableCollection_1 != null)
                ((MainWindow)App.object_0).observableCollection_1.Clear();

            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmBatchConvert_0, null);
        }

        #region Events

        /// <summary>
        /// Scans a picked folder and all its subfolders for PDFs. The tracking call also runs when
        /// the dialog is cancelled, but not when the folder holds no PDF.
        /// </summary>
        private void cbAddFolderInner_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // A local status read fresh on each click; it shadows the field of the same name.
                cClientEnum.enProductStatus enProductStatus = ((MainWindow)App.object_0).GetProductStatus();
                if (enProductStatus == cClientEnum.enProductStatus.Trial && cGlobalSettings.IsPremiumNotPurchased)
                {
                    ((MainWindow)App.object_0).Show_UnlockProFeature((Window)App.object_0, cTrackingParameters.eNagName.UnlockFeatureNag_BatchConvert.ToString());
                    return;
                }

                string[] files = null;
                CommonOpenFileDialog dialog = new CommonOpenFileDialog();
                dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                dialog.IsFolderPicker = true;
                if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
                {
                    // With a three-letter extension the Windows search pattern "*.pdf" can also
                    // match longer extensions that begin with ".pdf"; AddRecords drops those with
                    // its exact extension test. A subfolder that cannot be read makes GetFiles
                    // throw, and the outer catch only logs it.
                    files = Directory.GetFiles(dialog.FileName, "*.pdf", SearchOption.AllDirectories);

                    if (files != null && files.Count() > 0)
                        AddRecords(files);
                    else
                    {
                        ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_SELECT_ONLYPDF"), (Window)App.object_0);
                        return;
                    }
                }

                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.AddFolderBtn.ToString(), cTrackingParameters.eProductName.ConvertPdfWindow.ToString(), true);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert|cbAddFolder_PreviewMouseLeftButtonDown", ex);
            }
        }

        /// <summary>
        /// Adds PDFs picked in a file dialog. In trial status without a premium purchase, nothing
        /// more can be added once one row is listed.
        /// </summary>
        private void cbAddFilesInner_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                cClientEnum.enProductStatus enProductStatus = ((MainWindow)App.object_0).GetProductStatus();
                if (enProductStatus == cClientEnum.enProductStatus.Trial && cGlobalSettings.IsPremiumNotPurchased && ((MainWindow)App.object_0).observableCollection_1 != null && ((MainWindow)App.object_0).observableCollection_1.Count >= 1)
                {
                    ((MainWindow)App.object_0).Show_UnlockProFeature((Window)App.object_0, cTrackingParameters.eNagName.UnlockFeatureNag_BatchConvert.ToString());
                    return;
                }

                OpenFileDialog dlg = new OpenFileDialog();
                dlg.CheckFileExists = true;
                dlg.CheckPathExists = true;
                dlg.ValidateNames = false;
                dlg.Filter = "PDF Files|*.pdf";
                dlg.Title = "Select a file";

                // Any trial status, purchased premium or not, limits the dialog to one file.
                if (enProductStatus == cClientEnum.enProductStatus.Trial)
                    dlg.Multiselect = false;
                else
                    dlg.Multiselect = true;

                Nullable<bool> dr = dlg.ShowDialog();
                if (dr == true)
                {
                    if (dlg.FileNames.Length == 0)
                        return;
                    // Tracking is sent only after files were handed to AddRecords.
                    AddRecords(dlg.FileNames);
                        App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.AddFileBtn.ToString(), cTrackingParameters.eProductName.ConvertPdfWindow.ToString(), true);
                    return;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert|cbAddFiles_PreviewMouseLeftButtonDown", ex);
            }
        }

        /// <summary>
        /// Reports whether a row with exactly this path string is listed; the comparison is
        /// case-sensitive, so "C:\a.pdf" and "c:\A.pdf" count as two files. If the shared list is
        /// null the exception is logged and false returned; AddRecords creates the list before
        /// calling here.
        /// </summary>
        bool IsExist(string filePath)
        {
            bool flag = false;
            try
            {
                cPdfDetails cPdfDetails = ((MainWindow)App.object_0).observableCollection_1.Where(x => x.filePath == filePath).FirstOrDefault();
                if (cPdfDetails != null)
                    flag = true;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert:: IsExist: ", ex);
            }
            return flag;
        }

        /// <summary>
        /// Turns paths into rows of the shared list while a wait window is shown. A path is taken
        /// only if it ends in ".pdf" in any case, is not listed yet and is under 256 characters;
        /// others are skipped without a message. Each row is added as soon as it is built, so a
        /// path repeated within one call is added once. The grid is bound only if the list ends
        /// non-empty, and the wait window is closed on success and on error.
        /// </summary>
        internal void AddRecords(string[] FileNames)
        {
            // Reassigned so the bound open-button text is current when the new rows appear.
            Open = cResourceManager.GetString("IDS_BTN_OPEN");
            cPdfDetails cPdfDetails = null;
            ucSingleThumbNailView sViewThumb = null;

            // The thumbnail view may be null; its path from method_2 is compared below, and when
            // it matches a protected file its stored password is reused.
            sViewThumb = cGlobalSettings.smethod_126();

            // A fresh wait window replaces any earlier one kept on MainWindow.
            if (((MainWindow)App.object_0).frmWait_0 != null)
                ((MainWindow)App.object_0).frmWait_0 = null;
            ((MainWindow)App.object_0).frmWait_0 = new frmWait(cResourceManager.GetString("IDS_WAIT"));
            ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmWait_0, (Window)App.object_0, false);

            if (((MainWindow)App.object_0).observableCollection_1 == null)
                ((MainWindow)App.object_0).observableCollection_1 = new ObservableCollection<cPdfDetails>();

            try
            {
                foreach (string fileName in FileNames)
                {

                    cPdfDetails = null;
                    Syncfusion.Pdf.Parsing.PdfLoadedDocument pdfLoadDocument = null;
                    if (Path.GetExtension(fileName).ToLower().Trim() == ".pdf" && IsExist(fileName) == false && fileName.Length < 256)
                    {
                        cPdfDetails = new cPdfDetails();
                        cPdfDetails.filePath = fileName;
                        cPdfDetails.fileName = Path.GetFileName(fileName);
                        cPdfDetails.folderPath = Path.GetDirectoryName(fileName);
                        cPdfDetails.ProcessStatus = eBatchDataProcessStatus.None;
                        // method_18 decides protection; a protected file gets no page count here
                        // unless a usable password is found.
                        cPdfDetails.IsProtected = PDFActionManager.smethod_1().method_18(fileName);
                        cPdfDetails.bProtect = Visibility.Collapsed;
                        cPdfDetails.bEditable = true;
                        FileInfo fi = new FileInfo(fileName);
                        // Length is divided by 1024 as a float before conversion to text, so a
                        // 2048-byte file passes "2" to method_29 for display.
                        cPdfDetails.size = ((MainWindow)App.object_0).method_29(Convert.ToString(fi.Length / 1024f));

                        // Unprotected files are opened only to count their pages.
                        if (!cPdfDetails.IsProtected)
                        {
                            try
                            {
                                pdfLoadDocument = new Syncfusion.Pdf.Parsing.PdfLoadedDocument(fileName);
                                cPdfDetails.pagecount = pdfLoadDocument.Pages.Count;
                            }
                            catch (Exception ex)
                            {
                                // An unreadable file is still listed, and its conversion fails; the other files are added.
                                cGlobalSettings.cLogger_0.method_16("frmBatchConvert|AddRecords: " + fileName, ex);
                            }
                        }
                        else
                        {
                            // When CheckAutoPwds returns false, the file stays locked unless it is
                            // the document in the thumbnail view: paths are compared ignoring case
                            // and spaces at the ends, and only then, if bool_0 is set and string_1
                            // is non-empty, is that password used. A file not matching gets a
                            // visible unlock button in its row.
                            if (PdfConvert.GetInstance().CheckAutoPwds(cPdfDetails) == false)
                            {
                                if (sViewThumb == null || sViewThumb.method_2().ToLower().Trim().Equals(cPdfDetails.filePath.ToLower().Trim()) == false)
                                    cPdfDetails.bProtect = Visibility.Visible;
                                else
                                {
                                    if (sViewThumb.bool_0 && !string.IsNullOrEmpty(sViewThumb.string_1))
                                    {
                                        // An exception from this open is handled only by the outer
                                        // catch, which ends the loop, so paths after this one are
                                        // not added in this call.
                                        pdfLoadDocument = new Syncfusion.Pdf.Parsing.PdfLoadedDocument(fileName, sViewThumb.string_1);
                                        cPdfDetails.pagecount = pdfLoadDocument.Pages.Count;
                                        cPdfDetails.password = sViewThumb.string_1;
                                    }
                                }
                            }
                        }
                        // The document is closed after its page count is read in either branch;
                        // the row keeps only path, count and password.
                        if (pdfLoadDocument != null)
                            pdfLoadDocument.Close(true);

                        ((MainWindow)App.object_0).observableCollection_1.Add(cPdfDetails);
                    }
                }

                // Binding happens only when at least one row exists; if the list is still empty
                // the window stays on the home grid.
                if (((MainWindow)App.object_0).observableCollection_1 != null && ((MainWindow)App.object_0).observableCollection_1.Count > 0)
                {
                    ShowHomeGrid(false);
                    dgBatchConvertFile.ItemsSource = ((MainWindow)App.object_0).observableCollection_1;
                    dgBatchConvertFile.UpdateLayout();
                    EnableDisableButton();
                }
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, null);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert|AddRecords", ex);
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, null);
            }
            finally
            {
                sViewThumb = null;
            }
        }

        /// <summary>
        /// Enables convert and resets every row to status None, so results of an earlier run are
        /// cleared. All serves as a loop here: its lambda always returns true, so every item is
        /// visited.
        /// </summary>
        private void EnableDisableButton()
        {
            btnConvert.IsEnabled = true;
            if (((MainWindow)App.object_0).observableCollection_1 != null && ((MainWindow)App.object_0).observableCollection_1.Count > 0)
                ((MainWindow)App.object_0).observableCollection_1.All(p => { p.ProcessStatus = eBatchDataProcessStatus.None; return true; });
        }

        /// <summary>
        /// Empties the grid and the shared list and returns to the home grid; a null list throws,
        /// which is only logged.
        /// </summary>
        private void btnRemoveAll_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                dgBatchConvertFile.ItemsSource = null;
                dgBatchConvertFile.Items.Clear();
                ((MainWindow)App.object_0).observableCollection_1.Clear();

                ShowHomeGrid(true);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert|btnRemoveAll_Click", ex);
            }
        }

        /// <summary>
        /// Swaps between the empty home grid and the file grid; the convert button is enabled only
        /// with the file grid.
        /// </summary>
        private void ShowHomeGrid(bool bShowHome = false)
        {
            if (!bShowHome)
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
        /// Locks or unlocks the list and footer around a run. Dispatcher.Invoke lets BatchConvert
        /// call this from its worker thread; a call already on the UI thread runs at once. The
        /// unlocking branch leaves btnConvert as it is; EnableDisableButton and ShowHomeGrid are
        /// where it gets enabled.
        /// </summary>
        private void ProcessEnabledDisabled(bool bProcess)
        {
            try
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    if (bProcess)
                    {
                        btnConvert.IsEnabled = false;
                        grdBottomRow.IsEnabled = false;
                        grdfooter1.IsEnabled = false;
                        ((MainWindow)App.object_0).observableCollection_1.All(p => { p.bEditable = false; return true; });
                    }
                    else
                    {
                        grdBottomRow.IsEnabled = true;
                        grdfooter1.IsEnabled = true;
                        ((MainWindow)App.object_0).observableCollection_1.All(p => { p.bEditable = true; return true; });
                    }
                }));
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ProcessEnabledDisabled", ex);
            }
        }

        /// <summary>
        /// Refuses to start while any protected row has a null password; a row whose password is an
        /// empty string is not null and passes this check.
        /// </summary>
        private void btnConvert_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var FoundPasswordProtectedFile = ((MainWindow)App.object_0).observableCollection_1.Where(x => x.IsProtected == true && x.password == null).ToList();

                if (FoundPasswordProtectedFile.Count() > 0)
                {
                    ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_BATCHCONVERT_MSG"), (Window)App.object_0);
                    return;
                }

                // The run gets its own thread so the window keeps responding; a new Thread is
                // foreground by default, so the process does not exit until it ends.
                Thread t = new Thread(BatchConvert)
                {
                    Name = "BatchConvert",
                };
                t.Start();

                // Tracking is sent right after the thread starts, before any file has finished.
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.ApplyConvertBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("btnConvert_Click", ex);
            }
        }

        /// <summary>
        /// Worker-thread body of a run. It locks the UI first so no row can be removed while the
        /// shared list is enumerated, since changing the collection during the foreach would throw.
        /// For each row it picks the output folder, calls the PdfConvert method for eMode and
        /// records status and output path; the summary is then built and shown on the UI thread.
        /// </summary>
        private void BatchConvert()
        {
            try
            {
                string strOutputFolder = string.Empty;
                bool result = false;
                bool isAdvancedPDFtoWord = false;
                bool isAdvancedPDFtoExcel = false;
                bool isOutputSameFolder = false;

                ProcessEnabledDisabled(true);

                // WPF controls can only be read on their own thread, so the option states are
                // copied out through Dispatcher.Invoke before the loop. Each flag is true when its
                // control is unchecked, and the switch calls the first method of each Word or
                // Excel pair when its flag is true; output index 0 means each source file's
                // folder.
                Dispatcher.Invoke(new Action(() =>
                {
                    isAdvancedPDFtoWord = rdoAdvanced.IsChecked != true;
                    isAdvancedPDFtoExcel = chkExcelAdvanced.IsChecked != true;
                    isOutputSameFolder = cbOutputFolder.SelectedIndex == 0;
                }));


                foreach (var cPdfDetails in ((MainWindow)App.object_0).observableCollection_1)
                {
                    // Each row starts from the shared folder; with the original-folder choice
                    // GetOptputPath replaces it with the file's directory, for example C:\Docs for
                    // C:\Docs\a.pdf. The converter can rewrite it through ref, and the rewritten
                    // value becomes outPath.
                    strOutputFolder = strOutputFolderPath;

                    if (isOutputSameFolder)
                        strOutputFolder = GetOptputPath(cPdfDetails);

                    cPdfDetails.CurrentProcess = eBatchProcess.Convert;
                    cPdfDetails.ProcessStatus = eBatchDataProcessStatus.Waiting;
                    // eMode and eExt are read as they stand at each file, as the last format
                    // selection left them.
                    switch (eMode)
                    {
                        case cClientEnum.eConvertMode.Word:
                            this.eActionConvert = eActionConvert.ToWord;
                            if (isAdvancedPDFtoWord)
                                result = PdfConvert.GetInstance().PdfToWordAspose(cPdfDetails, ref strOutputFolder, eExt);
                            else
                                result = PdfConvert.GetInstance().PdfToWordAspose2(cPdfDetails, ref strOutputFolder, eExt);
                            break;
                        case cClientEnum.eConvertMode.Excel:
                            this.eActionConvert = eActionConvert.ToExcel;
                            if (isAdvancedPDFtoExcel)
                                result = PdfConvert.GetInstance().PdfToExcelAspose(cPdfDetails, ref strOutputFolder, eExt);
                            else
                                result = PdfConvert.GetInstance().PdfToExcelAspose2(cPdfDetails, ref strOutputFolder, eExt);
                            break;
                        case cClientEnum.eConvertMode.PowerPoint:
                            this.eActionConvert = eActionConvert.ToPPT;
                            result = PdfConvert.GetInstance().PdfToPptAspose(cPdfDetails, ref strOutputFolder, eExt);
                            break;
                        case cClientEnum.eConvertMode.Image:
                            this.eActionConvert = eActionConvert.ToImage;
                            result = PdfConvert.GetInstance().PdfToImagesAspose(cPdfDetails, ref strOutputFolder, eExt);
                            break;
                        case cClientEnum.eConvertMode.Txt:
                            this.eActionConvert = eActionConvert.ToText;
                            result = PdfConvert.GetInstance().PdfToText(cPdfDetails, ref strOutputFolder, eExt);
                            break;
                        case cClientEnum.eConvertMode.Svg:
                            this.eActionConvert = eActionConvert.ToSVG;
                            result = PdfConvert.GetInstance().PdfToSVGAspose(cPdfDetails, ref strOutputFolder, eExt);
                            break;
                        case cClientEnum.eConvertMode.Xps:
                            this.eActionConvert = eActionConvert.ToXPS;
                            result = PdfConvert.GetInstance().PdfToOtherAspose(cPdfDetails, ref strOutputFolder, eExt, Aspose.Pdf.SaveFormat.Xps);
                            break;
                        case cClientEnum.eConvertMode.Epub:
                            this.eActionConvert = eActionConvert.ToEPUB;
                            result = PdfConvert.GetInstance().PdfToEPUBAspose(cPdfDetails, ref strOutputFolder, eExt, Aspose.Pdf.SaveFormat.Epub);
                            break;
                        case cClientEnum.eConvertMode.Html:
                            this.eActionConvert = eActionConvert.ToHTML;
                            result = PdfConvert.GetInstance().PdfToOtherAspose(cPdfDetails, ref strOutputFolder, eExt, Aspose.Pdf.SaveFormat.Html);
                            break;
                        case cClientEnum.eConvertMode.PdfA:
                            this.eActionConvert = eActionConvert.ToPDFA;
                            // conversionMode is zero-based, so PDF/A-1A passes 1 and PDF/A-3U
                            // passes 8.
                            result = PdfConvert.GetInstance().PdfTopdfAAspose(cPdfDetails, ref strOutputFolder, conversionMode + 1);
                            break;
                        default:
                            break;
                    }
                    cPdfDetails.bVisible = Visibility.Visible;
                    if (result == false)
                        cPdfDetails.ProcessStatus = eBatchDataProcessStatus.Failed;
                    else
                        cPdfDetails.ProcessStatus = eBatchDataProcessStatus.Complete;
                    // bVisible stays visible only for Word, Excel, PowerPoint, text and HTML
                    // output; the other modes collapse it for that row.
                    if (eMode == cClientEnum.eConvertMode.Svg || eMode == cClientEnum.eConvertMode.Image || eMode == cClientEnum.eConvertMode.PdfA || eMode == cClientEnum.eConvertMode.Epub || eMode == cClientEnum.eConvertMode.Xps)
                        cPdfDetails.bVisible = Visibility.Collapsed;
                    cPdfDetails.outPath = strOutputFolder;

                    // Reassigned on every row, which raises PropertyChanged for the bound error
                    // text each time.
                    Error = cResourceManager.GetString("IDS_CONVERT_ERROR");
                }

                // Summary counts come from row statuses: Failed, Complete, Corrupt (reported as
                // protected files) and Skipped. OutputPath is the directory part of the last row's
                // output value, so with several source folders it names only the last one.
                Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        ProcessEnabledDisabled(false);
                        BatchSummaryData batchSummaryData = new BatchSummaryData();
                        batchSummaryData.ActionConvert = eActionConvert;
                        batchSummaryData.FailedFiles = ((MainWindow)App.object_0).observableCollection_1.Where(p => p.ProcessStatus == eBatchDataProcessStatus.Failed).Count();
                        batchSummaryData.TotalFiles = ((MainWindow)App.object_0).observableCollection_1.Count;
                        batchSummaryData.SuccessfulFiles = ((MainWindow)App.object_0).observableCollection_1.Where(p => p.ProcessStatus == eBatchDataProcessStatus.Complete).Count();
                        batchSummaryData.ProtectedFiles = ((MainWindow)App.object_0).observableCollection_1.Where(p => p.ProcessStatus == eBatchDataProcessStatus.Corrupt).Count();
                        batchSummaryData.SkippedFiles = ((MainWindow)App.object_0).observableCollection_1.Where(p => p.ProcessStatus == eBatchDataProcessStatus.Skipped).Count();
                        batchSummaryData.OutputSourceFolder = isOutputSameFolder;
                        batchSummaryData.OutputPath = Path.GetDirectoryName(strOutputFolder);
                        var cbatchSummaryData = batchSummaryData;
                        // The batch kind is stored globally before MainWindow opens the summary.
                        cGlobalSettings.eBatchProcess_0 = eBatchProcess.Convert;
                        ((MainWindow)App.object_0).ShowBatchProcessSummary(this, cbatchSummaryData);
                    }
                    catch (Exception ex)
                    {
                        cGlobalSettings.cLogger_0.method_16("BatchConvert Inner Exception", ex);
                        ProcessEnabledDisabled(false);
                    }
                }));
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert|btnConvert_Click", ex);
                ProcessEnabledDisabled(false);
            }
        }

        /// <summary>
        /// Maps the chosen format to eMode, eExt and the convert button text, showing the Word or
        /// Excel option panels only for those formats. eExt is first looked up by FormatIndex;
        /// SingleOrDefault gives null when no entry matches and throws when two do, which the catch
        /// logs. Word, Excel and PowerPoint then set it again by hand, while the other formats keep
        /// the looked-up value, such as ".png" for Png.
        /// </summary>
        private void cbFormat_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                stkWordPriority.Visibility = Visibility.Collapsed;
                stkExcelPriority.Visibility = Visibility.Collapsed;
                // The index is cast directly, which relies on the list order set up in
                // LoadComboBox.
                cClientEnum.eConvertExtensions eConvertExtensions = (cClientEnum.eConvertExtensions)cbFormat.SelectedIndex;

                if (conversionListFormat != null && conversionListFormat.Count > 0)
                    eExt = conversionListFormat.Where(x => x.FormatIndex == (int)eConvertExtensions).Select(x => x.extension).SingleOrDefault();

                switch (eConvertExtensions)
                {
                    case cClientEnum.eConvertExtensions.Docx:
                    case cClientEnum.eConvertExtensions.Doc:
                        stkWordPriority.Visibility = Visibility.Visible;
                        // Only Word formats show the settings button here; the recognition-mode
                        // radio handlers can show or hide it again later.
                        btnSettings.Visibility = Visibility.Visible;
                        eExt = eConvertExtensions == cClientEnum.eConvertExtensions.Docx ? ".docx" : ".doc";
                        eMode = cClientEnum.eConvertMode.Word;
                        btnConvert.Content = cResourceManager.GetString("IDS_CONVERTOWORD");
                        break;
                    case cClientEnum.eConvertExtensions.Xlsx:
                    case cClientEnum.eConvertExtensions.Xls:
                        stkExcelPriority.Visibility = Visibility.Visible;
                        btnSettings.Visibility = Visibility.Collapsed;
                        eExt = eConvertExtensions == cClientEnum.eConvertExtensions.Xlsx ? ".xlsx" : ".xls";
                        eMode = cClientEnum.eConvertMode.Excel;
                        btnConvert.Content = cResourceManager.GetString("IDS_CONVERTOEXCEL");
                        break;
                    case cClientEnum.eConvertExtensions.Pptx:
                    case cClientEnum.eConvertExtensions.Ppt:
                        btnSettings.Visibility = Visibility.Collapsed;
                        eExt = eConvertExtensions == cClientEnum.eConvertExtensions.Pptx ? ".pptx" : ".ppt";
                        eMode = cClientEnum.eConvertMode.PowerPoint;
                        btnConvert.Content = cResourceManager.GetString("IDS_CONVERTOPPT");
                        break;
                    case cClientEnum.eConvertExtensions.Jpg:
                    case cClientEnum.eConvertExtensions.Jpeg:
                    case cClientEnum.eConvertExtensions.Png:
                    case cClientEnum.eConvertExtensions.Tiff:
                    case cClientEnum.eConvertExtensions.Bmp:
                    case cClientEnum.eConvertExtensions.gif:
                        btnSettings.Visibility = Visibility.Collapsed;
                        eMode = cClientEnum.eConvertMode.Image;
                        btnConvert.Content = cResourceManager.GetString("IDS_CONVERTOIMAGE");
                        break;
                    case cClientEnum.eConvertExtensions.Txt:
                        btnSettings.Visibility = Visibility.Collapsed;
                        eMode = cClientEnum.eConvertMode.Txt;
                        btnConvert.Content = cResourceManager.GetString("IDS_CONVERTOTEXT");
                        break;
                    case cClientEnum.eConvertExtensions.Svg:
                        btnSettings.Visibility = Visibility.Collapsed;
                        eMode = cClientEnum.eConvertMode.Svg;
                        btnConvert.Content = cResourceManager.GetString("IDS_CONVERTOSVG");
                        break;
                    case cClientEnum.eConvertExtensions.Epub:
                        btnSettings.Visibility = Visibility.Collapsed;
                        eMode = cClientEnum.eConvertMode.Epub;
                        btnConvert.Content = cResourceManager.GetString("IDS_CONVERTOEPUB");
                        break;
                    case cClientEnum.eConvertExtensions.Html:
                        btnSettings.Visibility = Visibility.Collapsed;
                        eMode = cClientEnum.eConvertMode.Html;
                        btnConvert.Content = cResourceManager.GetString("IDS_CONVERTOHTML");
                        break;
                    case cClientEnum.eConvertExtensions.Xps:
                        btnSettings.Visibility = Visibility.Collapsed;
                        eMode = cClientEnum.eConvertMode.Xps;
                        btnConvert.Content = cResourceManager.GetString("IDS_CONVERTOXPS");
                        break;
                    case cClientEnum.eConvertExtensions.pdf1a:
                    case cClientEnum.eConvertExtensions.pdf1b:
                    case cClientEnum.eConvertExtensions.pdf2a:
                    case cClientEnum.eConvertExtensions.pdf2b:
                    case cClientEnum.eConvertExtensions.pdf3a:
                    case cClientEnum.eConvertExtensions.pdf3b:
                    case cClientEnum.eConvertExtensions.pdf2u:
                    case cClientEnum.eConvertExtensions.pdf3u:
                        btnSettings.Visibility = Visibility.Collapsed;
                        // The level is stored together with eMode, so the next run sees both.
                        SetPDFAConversionMode(eConvertExtensions);
                        eMode = cClientEnum.eConvertMode.PdfA;
                        btnConvert.Content = cResourceManager.GetString("IDS_CONVERTTOPDFA");
                        break;
                    default:
                        break;
                }
                // Any format change resets every row to None and enables convert, so earlier
                // results disappear from the grid.
                EnableDisableButton();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert|cbFormat_SelectionChanged", ex);
                // A failed selection change also unlocks the list and footer.
                ProcessEnabledDisabled(false);
            }
        }

        /// <summary>
        /// Turns a PDF/A entry into a zero-based level in list order 1A, 1B, 2A, 2B, 3A, 3B, 2U,
        /// 3U; any other value leaves conversionMode unchanged.
        /// </summary>
        private void SetPDFAConversionMode(cClientEnum.eConvertExtensions eConvertExtensions)
        {
            switch (eConvertExtensions)
            {
                case cClientEnum.eConvertExtensions.pdf1a:
                    conversionMode = 0;
                    break;
                case cClientEnum.eConvertExtensions.pdf1b:
                    conversionMode = 1;
                    break;
                case cClientEnum.eConvertExtensions.pdf2a:
                    conversionMode = 2;
                    break;
                case cClientEnum.eConvertExtensions.pdf2b:
                    conversionMode = 3;
                    break;
                case cClientEnum.eConvertExtensions.pdf3a:
                    conversionMode = 4;
                    break;
                case cClientEnum.eConvertExtensions.pdf3b:
                    conversionMode = 5;
                    break;
                case cClientEnum.eConvertExtensions.pdf2u:
                    conversionMode = 6;
                    break;
                case cClientEnum.eConvertExtensions.pdf3u:
                    conversionMode = 7;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Accepts dropped files, keeping names ending in ".pdf" in any case. In trial status
        /// without a premium purchase, a drop of more than one PDF, or any drop while a row is
        /// already listed, shows the unlock prompt instead. Drops that carry no files are ignored
        /// without a message; a file drop with no PDF shows one.
        /// </summary>
        private void brdMain_Drop(object sender, DragEventArgs e)
        {
            List<string> fileNameList = null;
            try
            {
                cClientEnum.enProductStatus enProductStatus = ((MainWindow)App.object_0).GetProductStatus();

                fileNameList = new List<string>();
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    string[] strFiles = null;
                    string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                    foreach (string filePath in files)
                    {
                        string strExtentionName = Path.GetExtension(filePath);
                        if (strExtentionName.Equals(".pdf", StringComparison.CurrentCultureIgnoreCase))
                            fileNameList.Add(filePath);
                    }
                    if (fileNameList != null ? fileNameList.Count > 0 : false)
                    {
                        if (enProductStatus == cClientEnum.enProductStatus.Trial && cGlobalSettings.IsPremiumNotPurchased && fileNameList.Count > 1)
                        {
                            ((MainWindow)App.object_0).Show_UnlockProFeature((Window)App.object_0, cTrackingParameters.eNagName.UnlockFeatureNag_BatchConvert.ToString());
                            return;
                        }

                        if (enProductStatus == cClientEnum.enProductStatus.Trial && cGlobalSettings.IsPremiumNotPurchased && ((MainWindow)App.object_0).observableCollection_1 != null && ((MainWindow)App.object_0).observableCollection_1.Count >= 1)
                        {
                            ((MainWindow)App.object_0).Show_UnlockProFeature((Window)App.object_0, cTrackingParameters.eNagName.UnlockFeatureNag_BatchConvert.ToString());
                            return;
                        }

                        strFiles = fileNameList.ToArray();
                        // Effects is set to None before the rows are added, telling the drag
                        // source that nothing was moved or copied.
                        e.Effects = DragDropEffects.None;
                        AddRecords(strFiles);
                    }
                    else
                    {
                        ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_SELECT_ONLYPDF"), (Window)App.object_0);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert|brdMain_Drop", ex);
            }
        }

        /// <summary>
        /// The row's cPdfDetails travels in the button's Tag; a new frmBatchPassword for it
        /// replaces any earlier one kept on MainWindow. A Tag of another type causes an invalid
        /// cast, which is logged.
        /// </summary>
        private void btnUnlock_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Control ctrl = (Control)sender;
                if (ctrl.Tag == null) return;
                cPdfDetails cPdfDetails = (cPdfDetails)ctrl.Tag;
                if (cPdfDetails != null)
                {
                    ((MainWindow)App.object_0).frmBatchPassword_0 = null;
                    ((MainWindow)App.object_0).frmBatchPassword_0 = new frmBatchPassword(cPdfDetails);
                    ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmBatchPassword_0, null, true);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert|btnUnlock_Click", ex);
            }
        }

        /// <summary>
        /// Removes the row in the button's Tag from the shared list; the grid follows through its
        /// binding, and when the last row is gone the grid is unbound and the home page shown.
        /// </summary>
        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Control ctrl = (Control)sender;
                if (ctrl.Tag != null)
                {
                    cPdfDetails cPdfDetails = (cPdfDetails)ctrl.Tag;
                    if (cPdfDetails != null)
                    {
                        ((MainWindow)App.object_0).observableCollection_1.Remove(cPdfDetails);
                        if (((MainWindow)App.object_0).observableCollection_1 != null && ((MainWindow)App.object_0).observableCollection_1.Count <= 0)
                        {

                            dgBatchConvertFile.ItemsSource = null;
                            dgBatchConvertFile.Items.Clear();
                            ShowHomeGrid(true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert|btnRemove_Click", ex);
            }
        }

        private void btnUpgradeNow_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.object_0).method_56(cTrackingParameters.eNagName.BatchConvert.ToString(), cTrackingParameters.eNagActionType.UpgradeNow.ToString(), -1);
        }

        /// <summary>
        /// Opens the settings window for the current eMode, replacing any earlier instance kept on
        /// MainWindow.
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
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert|btnSettings_Click", ex);
            }
        }

        /// <summary>
        /// Sets strOutputFolderPath from the chosen entry; the original-folder choice changes
        /// nothing because BatchConvert calls GetOptputPath per row. Cancelling the custom picker
        /// selects Documents, which raises this handler again and stores that path. Picking a
        /// folder rebuilds the list and selects index 4, which raises it again and, when 4 is none
        /// of the named cases, reaches the default branch that reads the custom path from the last
        /// entry.
        /// </summary>
        private void cbOutputFolder_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            cClientEnum.eOutputFolder OutputFolder = (cClientEnum.eOutputFolder)cbOutputFolder.SelectedIndex;
            ConversionFormatData conversionFormatData;
            switch (OutputFolder)
            {
                case cClientEnum.eOutputFolder.Org:
                    break;
                case cClientEnum.eOutputFolder.Dekstop:
                    // Desktop and Documents paths are resolved fresh on each selection.
                    strFolderPath = strOutputFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    break;
                case cClientEnum.eOutputFolder.Documents:
                    strFolderPath = strOutputFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    break;
                case cClientEnum.eOutputFolder.Custom:
                    CommonOpenFileDialog commonOpenFolder = new CommonOpenFileDialog();
                    commonOpenFolder.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    commonOpenFolder.IsFolderPicker = true;
                    if (commonOpenFolder.ShowDialog() == CommonFileDialogResult.Ok)
                    {
                        strFolderPath = strOutputFolderPath = commonOpenFolder.FileName;
                        AddCustomFolderPath(commonOpenFolder.FileName);
                    }
                    else
                    {
                        cbOutputFolder.SelectedIndex = 2;
                    }
                    break;
                default:
                    if (outputConversionListFormat != null && outputConversionListFormat.Count > 0)
                    {
                        conversionFormatData = outputConversionListFormat.LastOrDefault();
                        // Trim removes spaces at the ends of the stored path.
                        strFolderPath = strOutputFolderPath = conversionFormatData.Content.Trim();
                    }
                    break;
            }
            EnableDisableButton();
        }

        /// <summary>
        /// Rebuilds the four fixed choices plus the picked folder as a fifth and rebinds, so each
        /// new pick replaces the earlier custom entry and at most one is listed.
        /// </summary>
        private void AddCustomFolderPath(string path)
        {
            outputConversionListFormat.Clear();
            outputConversionListFormat = new List<ConversionFormatData>();
            outputConversionListFormat.Add(new ConversionFormatData() { Content = cResourceManager.GetString("IDS_ORIGINALFOLDER") });
            outputConversionListFormat.Add(new ConversionFormatData() { Content = cResourceManager.GetString("IDS_DEKSTOP") });
            outputConversionListFormat.Add(new ConversionFormatData() { Content = cResourceManager.GetString("IDS_DOCUMENTS") });
            outputConversionListFormat.Add(new ConversionFormatData() { Content = cResourceManager.GetString("IDS_CUSTOMFOLDER") });
            outputConversionListFormat.Add(new ConversionFormatData() { Content = path });
            cbOutputFolder.ItemsSource = outputConversionListFormat;
            cbOutputFolder.SelectedIndex = 4;
        }

        /// <summary>
        /// Returns the directory of the row's source file and also stores it in static
        /// strOutputFolderPath, so after a run with the original-folder choice that field holds the
        /// last row's directory.
        /// </summary>
        String GetOptputPath(cPdfDetails cPdfDetails)
        {
            return strOutputFolderPath = Path.GetDirectoryName(cPdfDetails.filePath);
        }

        /// <summary>
        /// Both open handlers pass the row's outPath to MainWindow.OpenFile; this one uses the
        /// one-argument form and the next adds true.
        /// </summary>
        private void btnOpenFolder_Click(object sender, MouseButtonEventArgs e)
        {
            Control ctrl = (Control)sender;
            if (ctrl.Tag != null)
            {
                cPdfDetails cPdfDetails = (cPdfDetails)ctrl.Tag;
                if (cPdfDetails != null)
                    ((MainWindow)App.object_0).OpenFile(cPdfDetails.outPath);
            }
        }
        private void btnOpenFile_Click(object sender, MouseButtonEventArgs e)
        {
            Control ctrl = (Control)sender;
            if (ctrl.Tag != null)
            {
                cPdfDetails cPdfDetails = (cPdfDetails)ctrl.Tag;
                if (cPdfDetails != null)
                    ((MainWindow)App.object_0).OpenFile(cPdfDetails.outPath, true);
            }
        }

        /// <summary>
        /// Text-box recognition is stored in cPdfConvertSettings at once and holds for later runs
        /// until another radio or a new window load changes it.
        /// </summary>
        private void rdoText_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                cPdfConvertSettings.SetRecognitionMode(Aspose.Pdf.DocSaveOptions.RecognitionMode.Textbox);
                btnSettings.Visibility = Visibility.Visible;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert|RdoText_Click", ex);
            }
        }

        /// <summary>
        /// Flow recognition is the same value Window_Loaded sets as the default.
        /// </summary>
        private void rdoFlow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                cPdfConvertSettings.SetRecognitionMode(Aspose.Pdf.DocSaveOptions.RecognitionMode.Flow);
                btnSettings.Visibility = Visibility.Visible;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert|RdoFlow_Click", ex);
            }
        }

        /// <summary>
        /// Only hides the settings button; the advanced choice is read from rdoAdvanced when a run
        /// starts, and the recognition mode stays as last set.
        /// </summary>
        private void rdoAdvanced_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                btnSettings.Visibility = Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert|RdoAdvanced_Click", ex);
            }
        }

        /// <summary>
        /// IsChecked.Value throws if the box is indeterminate; the catch logs that case.
        /// </summary>
        private void chkMinimize_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                cPdfConvertSettings.SetFlag2(chkMinimize.IsChecked.Value);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert|ChkMinimize_Click", ex);
            }
        }

        /// <summary>
        /// Stores the blank-at-first option as Flag1 of the converter settings.
        /// </summary>
        private void chkBlank_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                cPdfConvertSettings.SetFlag1(chkBlank.IsChecked.Value);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchConvert|ChkBlank_Click", ex);
            }
        }

        /// <summary>
        /// In advanced Excel mode the two sheet options are hidden; the flags they stored earlier
        /// are left unchanged here.
        /// </summary>
        private void chkExcelAdvanced_Click(object sender, RoutedEventArgs e)
        {
            if (chkExcelAdvanced.IsChecked == true)
            {
                chkMinimize.Visibility = Visibility.Collapsed;
                chkBlank.Visibility = Visibility.Collapsed;
            }
            else
            {
                chkMinimize.Visibility = Visibility.Visible;
                chkBlank.Visibility = Visibility.Visible;
            }
        }

        #endregion Events

        #region Properties

        /// <summary>
        /// Bound texts for row buttons and messages; each setter raises PropertyChanged with the
        /// property name so bindings refresh.
        /// </summary>
        public string Open
        {
            get { return _Open; }
            set { _Open = value; OnPropertyChanged("Open"); }
        }

        string _Open = string.Empty;

        public string OpenFolder
        {
            get { return _OpenFolder; }
            set { _OpenFolder = value; OnPropertyChanged("OpenFolder"); }
        }

        string _OpenFolder = string.Empty;

        public string OpenFile
        {
            get { return _OpenFile; }
            set { _OpenFile = value; OnPropertyChanged("OpenFile"); }
        }

        string _OpenFile = string.Empty;

        public string Unlock
        {
            get { return _Unlock; }
            set { _Unlock = value; OnPropertyChanged("Unlock"); }
        }

        string _Unlock = string.Empty;

        public string Remove
        {
            get { return _Remove; }
            set { _Remove = value; OnPropertyChanged("Remove"); }
        }

        string _Remove = string.Empty;

        public string Error
        {
            get { return _Error; }
            set { _Error = value; OnPropertyChanged("Error"); }
        }

        string _Error = string.Empty;

        /// <summary>
        /// Raises PropertyChanged with the given name when a handler is attached; with none
        /// attached the call does nothing.
        /// </summary>
        public void OnPropertyChanged(string info)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(info));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// One combo entry holding display text, icon, file extension, output mode and extensions
        /// index; the output-folder list uses only Content.
        /// </summary>
        class ConversionFormatData
        {
            public string Content { get; set; }
            public string Icon { get; set; }

            string _extension = string.Empty;

            public string extension
            {
                get { return _extension; }
                set { _extension = value; }
            }
            int _Mode = 0;

            public int Mode
            {
                get { return _Mode; }
                set { _Mode = value; }
            }
            int _FormatIndex = 0;

            public int FormatIndex
            {
                get { return _FormatIndex; }
                set { _FormatIndex = value; }
            }
        }

        #endregion Properties
    }
}
