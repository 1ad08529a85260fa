/*
 * Lists the attached scanners, collects scan settings from the user, and starts a scan, then
 * post-processes the file the scanner produces. A scan runs either on a worker thread through
 * scannerDevices.StartAcquireImage or on the UI thread through
 * cGlobalSettings.cAPERequestCaller_0.StartImageAcquire, chosen by the 32-bit flags of the
 * selected DeviceRecord. When ScannerDevices raises ScanFinishedNotification, ShowFinalMessage
 * takes the saved file, optionally runs OCR on it, optionally opens it in a tab, and in
 * InsertFromScanner mode imports its pages into the current tab's document. eScannerMode must be
 * set before the window loads, because Window_Loaded lays out the form rows from it. Output and
 * the static LastOutput carry the chosen folder from the output-folder combo into the scan
 * properties and into OCR, and App.object_0.frmWait_0 holds the wait window shown around each long
 * step while the main window is disabled.
 */
using Xceed.Wpf.Toolkit;
using ScannerDeviceNS;
using Microsoft.WindowsAPICodePack.Dialogs;
using Syncfusion.Pdf.Parsing;
using WIA;
using System.Threading.Tasks;
using AdvancedPDFEditor.Views.Scanner;
using AdvancedPDFEditor.AppClasses;
using AdvancedPDFEditor.ViewModel;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Threading;
using Syncfusion.Pdf;
using TelveVio;
namespace AdvancedPDFEditor.Views.Scanner
{
    /// <summary>
    /// Interaction logic for frmGetImagesfromScanner.xaml
    /// </summary>
    public partial class frmGetImagesfromScanner : Window
    {
        /// <summary>
        /// Backing field for eScannerMode: Window_Loaded uses it to pick which rows to show, and
        /// ShowFinalMessage uses it to decide whether scanned pages are inserted into the open
        /// document.
        /// </summary>
        private cClientEnum.eScannerMode _eScannerMode;
        /// <summary>
        /// Stays null until Window_Loaded creates it, so btnScan_Click, btnCancel_Click and
        /// btnClose_Click depend on the window having loaded first.
        /// </summary>
        private ScannerDevices _scannerDevices;
        #region Properties
        public cClientEnum.eScannerMode eScannerMode
        {
            get { return this._eScannerMode; }
            set { this._eScannerMode = value; }
        }

        public ScannerDevices scannerDevices
        {
            get { return this._scannerDevices; }
            set { this._scannerDevices = value; }
        }
        #endregion
        #region DataMember
        /// <summary>
        /// Items behind cbOutputFolder. The first three entries are fixed. ChangeList rebuilds the
        /// list with a fourth entry holding the custom folder path.
        /// </summary>
        List<ComboData> _ComboDatas = null;
        /// <summary>
        /// Folder path chosen in cbOutputFolder; btnScan_Click copies it into
        /// scannerProperties.Output for each scan.
        /// </summary>
        public string Output = string.Empty;
        /// <summary>
        /// Rebuilt on every scan click. StartImageAcquisition32Bit tests this field, not its own
        /// parameter, before it starts.
        /// </summary>
        public ScannerProperties scannerProperties = null;
        /// <summary>
        /// Static, so it keeps the last chosen folder across instances of this window;
        /// ShowFinalMessage passes it to OCR as the starting value of the output path.
        /// </summary>
        static string LastOutput = string.Empty;
        #endregion
        /// <summary> 
        /// frmGetImagesfromScanner Ctor
        /// </summary>
        public frmGetImagesfromScanner()
        {
            InitializeComponent();

        }

        #region Methods

        /// <summary>
        /// Fills every label, check box and button caption with a localized string looked up by
        /// key. All assignments share one try block, so an exception part way through leaves the
        /// remaining controls with their XAML text, and the exception goes to cLogger_0.method_16.
        /// </summary>
        private void ContentInitial()
        {
            try
            {
                txtHeader.Text = cResourceManager.GetString("IDS_INSERTFROMSCANNER");
                lblScanner.Text = cResourceManager.GetString("IDS_SCANNER");
                chkDefaultScannerSettings.Content = cResourceManager.GetString("IDS_SCANNERINTERFACE");
                lblScannerParams.Text = cResourceManager.GetString("IDS_SCANNERPARAMETERS");
                lblColorMode.Text = cResourceManager.GetString("IDS_COLORMODE");
                BW.Content = cResourceManager.GetString("IDS_BW_COLOR");
                Gray.Content = cResourceManager.GetString("IDS_GRAY_COLOR");
                Color.Content = cResourceManager.GetString("IDS_COLOR");
                lblResolution.Text = cResourceManager.GetString("IDS_RESOLUTION");
                lblPageSize.Text = cResourceManager.GetString("IDS_PAGE_SIZE");
                lblADF.Text = cResourceManager.GetString("IDS_ADF");
                useAdfCheckBox.Content = cResourceManager.GetString("IDS_USE_ADF");
                useDuplexCheckBox.Content = cResourceManager.GetString("IDS_USE_DUPLEX");
                acquireAllImagesRadioButton.Content = cResourceManager.GetString("IDS_ACQUIREALLIMAGES");
                imagesToAcquireRadioButton.Content = cResourceManager.GetString("IDS_ACQUIRE");
                labelImagesToScan.Content = cResourceManager.GetString("IDS_IMAGES");
                lblQuality.Text = cResourceManager.GetString("IDS_QUALITY");
                chkOptimize.Content = cResourceManager.GetString("IDS_OPTIMIZEIMAGE");
                lblOutput.Text = cResourceManager.GetString("IDS_OUTPUT");
                chkOCR.Content = cResourceManager.GetString("IDS_RECOGNIZETEXTOCR");
                chkPdfACompatible.Content = cResourceManager.GetString("IDS_PDFA_COMPATIBLE");
                lblInsert.Text = cResourceManager.GetString("IDS_INSERTLOCATION");
                lblPage.Text = cResourceManager.GetString("IDS_PAGE");
                chkBefore.Content = cResourceManager.GetString("IDS_BEFOREPAGE");
                chkAfter.Content = cResourceManager.GetString("IDS_AFTERPAGE");
                lblOutputFolder.Text = cResourceManager.GetString("IDS_OUTPUTFOLDER");
                chkShowPdf.Content = cResourceManager.GetString("IDS_AFTERPDF_CREATION");
                btnScan.Content = cResourceManager.GetString("IDS_BTN_SCAN");
                btnCancel.Content = cResourceManager.GetString("IDS_BTN_CANCEL");
                lblJPEGQuality.Text = cResourceManager.GetString("IDS_JPEG_QUALITY");
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("Window Loaded - Unable to load strings in Scanner UI", ex, true);
            }
        }
        /// <summary>
        /// Adjusts layout for some UI languages, read from cScanSettings_0.method_16().method_0().
        /// Any exception here is swallowed without being logged.
        /// </summary>
        private void ContentMultilingual()
        {
            try
            {
                // For these four language codes the acquire-all caption is capped at 150 units
                // wide, and the caption is copied into the tooltip so text cut off by the cap can
                // still be read.
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "es" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "it" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru")
                {
                    acquireAllImagesRadioButton.MaxWidth = 150;
                    acquireAllImagesRadioButton.ToolTip = acquireAllImagesRadioButton.Content;
                }
                // Finnish restyles the duplex check box and Russian restyles the optimize check
                // box, both with the CustomCheckBox_ML resource. Russian therefore gets both the
                // width cap above and this style.
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fi")
                {
                    useDuplexCheckBox.Style = FindResource("CustomCheckBox_ML") as Style;
                }
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru")
                {
                    chkOptimize.Style = FindResource("CustomCheckBox_ML") as Style;
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Runs once the window is shown. The folder combo is filled first: setting its index to 0
        /// raises cbOutputFolder_SelectionChanged, which sets Output before any scan can be
        /// started.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            LoadOutputFolderComboBox();
            ContentInitial();
            ContentMultilingual();
            // Any mode other than ScanToPdf hides the output row and the show-PDF row and shows
            // the insert-location row. ScanToPdf does the reverse and checks show-PDF by default.
            // OCR starts unchecked in both cases.
            if (this.eScannerMode != cClientEnum.eScannerMode.ScanToPdf)
            {
                r9_stkOutput.Height = new GridLength(0);
                r10_insert.Height = GridLength.Auto;
                r12_chkShowPdf.Height = new GridLength(0);
                chkShowPdf.IsChecked = false;
                chkOCR.IsChecked = false;
            }
            else
            {
                r9_stkOutput.Height = GridLength.Auto;
                r10_insert.Height = new GridLength(0);
                // Gives the row a star height. If the converter does not produce a GridLength, the
                // row falls back to default(GridLength).
                r12_chkShowPdf.Height = new GridLengthConverter().ConvertFromString("*") as GridLength? ?? default(GridLength);
                chkShowPdf.IsChecked = true;
                chkOCR.IsChecked = false;
            }

            // The JPEG quality controls start hidden; CbCompression_SelectionChanged shows them
            // only when compression index 5 is selected.
            lblJPEGQuality.Visibility = Visibility.Collapsed;
            jpegQualityNumericUpDown.Visibility = Visibility.Collapsed;
            lblJPEGQuality.IsEnabled = false;
            jpegQualityNumericUpDown.IsEnabled = false;

            // When the major number of the Version from cGlobalSettings.smethod_21 is below 10,
            // the OCR option is cleared and hidden, so ShowFinalMessage never runs OCR.
            Version version = cGlobalSettings.smethod_21();
            if (version.Major < 10)
            {
                chkOCR.IsChecked = false;
                chkOCR.Visibility = Visibility.Collapsed;
            }
            #region Scanner Properties
            // Starts with the scanner's own interface selected and every manual setting disabled,
            // the same state chkDefaultScannerSettings_Click sets for a checked box.
            chkDefaultScannerSettings.IsChecked = true;
            pixelTypeComboBox.IsEnabled = false;
            resolutionComboBox.IsEnabled = false;
            pagesizeComboBox.IsEnabled = false;
            useAdfCheckBox.IsEnabled = false;
            useDuplexCheckBox.IsEnabled = false;
            acquireAllImagesRadioButton.IsEnabled = false;
            imagesToAcquireRadioButton.IsEnabled = false;
            imagesToAcquireNumericUpDown.IsEnabled = false;
            #endregion
            try
            {
                // Main window is made topmost only while devices are enumerated. If enumeration
                // throws, the catch is reached before the reset line, so Topmost stays true.
                App.object_0.Topmost = true;
                this.scannerDevices = new ScannerDevices();
                // The task returned by ShowFinalMessage is discarded, so its result is not
                // observed here. savedFileName is read at the moment the notification is raised.
                this.scannerDevices.ScanFinishedNotification += () => { _ = this.ShowFinalMessage(this.scannerDevices.savedFileName); };
                devicesComboBox.Items.Clear();
                List<DeviceRecord> listRec = new List<DeviceRecord>();
                int wiaId = -1;
                // Fills listRec through the ref parameter; an empty or null result leaves the
                // combo with no items and no selection.
                this.scannerDevices.GetAttachedAllScannerDevices(ref listRec, ref wiaId);
                if (listRec != null && listRec.Count > 0)
                {
                    // Duplicates are removed using DeviceRecord's equality. Selecting index 0
                    // raises devicesComboBox_SelectionChanged, which locks the settings when the
                    // first device is WIA.
                    listRec = listRec.Distinct().ToList();
                    devicesComboBox.ItemsSource = listRec;
                    devicesComboBox.UpdateLayout();
                    devicesComboBox.SelectedIndex = 0;
                }
                App.object_0.Topmost = false;
            }
            catch (Exception ex)
            {

                cGlobalSettings.cLogger_0.method_16("Window Loaded - Unable to load Scanner Devices Class", ex, true);
            }
        }

        /// <summary>
        /// Entry order matters: cbOutputFolder_SelectionChanged casts the selected index to
        /// eScannedOutputFolder, so these three positions must line up with that enum.
        /// </summary>
        private void LoadOutputFolderComboBox()
        {
            try
            {
                this._ComboDatas = new List<ComboData>();
                this._ComboDatas.Add(new ComboData { Content = cResourceManager.GetString("IDS_DEKSTOP") });
                this._ComboDatas.Add(new ComboData { Content = cResourceManager.GetString("IDS_DOCUMENTS") });
                this._ComboDatas.Add(new ComboData { Content = cResourceManager.GetString("IDS_CUSTOMFOLDER") });
                cbOutputFolder.ItemsSource = this._ComboDatas;
                cbOutputFolder.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmGetImagesfromScanner|LoadOutputFolderComboBox", ex, true);
            }
        }

        /// <summary>
        /// Duplex and the image count are enabled only while ADF is checked. The null guard covers
        /// the handler firing before the duplex control exists. The (bool) casts need IsChecked to
        /// hold a value.
        /// </summary>
        private void useAdfCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (this.useDuplexCheckBox != null)
            {
                this.useDuplexCheckBox.IsEnabled = (bool)this.useAdfCheckBox.IsChecked;
                imagesToAcquireNumericUpDown.IsEnabled = (bool)this.useAdfCheckBox.IsChecked;
            }
        }
        /// <summary>
        /// Maps the selected index to an output folder and stores it in both Output and LastOutput.
        /// </summary>
        private void cbOutputFolder_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            cClientEnum.eScannedOutputFolder eScannedOutputFolder = (cClientEnum.eScannedOutputFolder)cbOutputFolder.SelectedIndex;

            switch (eScannedOutputFolder)
            {
                // Takes the trimmed text of the last list entry; after ChangeList has run, that
                // entry is the custom path.
                default:
                    {
                        if (this._ComboDatas != null && this._ComboDatas.Count > 0)
                        {
                            var comboData = this._ComboDatas.LastOrDefault();
                            this.Output = LastOutput = comboData.Content.Trim();
                        }

                        break;
                    }
                // Desktop and Documents resolve to the current user's special folders.
                case cClientEnum.eScannedOutputFolder.Dekstop:
                    {
                        this.Output = LastOutput = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                        break;
                    }
                case cClientEnum.eScannedOutputFolder.Documents:
                    {
                        this.Output = LastOutput = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                        break;
                    }
                // Opens a folder picker that starts at the desktop. On OK, the path becomes Output
                // and ChangeList adds it as a fourth entry.
                case cClientEnum.eScannedOutputFolder.Custom:
                    {
                        CommonOpenFileDialog  dialog = new CommonOpenFileDialog();
                        dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                        dialog.IsFolderPicker = true;
                        if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
                        {
                            this.Output = LastOutput = dialog.FileName;

                            ChangeList(dialog.FileName);
                        }
                        else
                        {
                            // On cancel, Output keeps its previous value and the combo is set back
                            // to index 2.
                            this.cbOutputFolder.SelectedIndex = 2;
                        }

                        break;
                    }
            }


        }


        /// <summary>
        /// Rebuilds the list with exactly four entries, so a second custom pick replaces the first.
        /// For example, picking D:\A and then D:\B leaves only D:\B at index 3. A new list instance
        /// is assigned as ItemsSource, because a plain List does not notify the combo of changes.
        /// Selecting index 3 raises cbOutputFolder_SelectionChanged again.
        /// </summary>
        private void ChangeList(string path)
        {
            _ComboDatas.Clear();
            this._ComboDatas = new List<ComboData>();
            this._ComboDatas.Add(new ComboData { Content = cResourceManager.GetString("IDS_DEKSTOP") });
            this._ComboDatas.Add(new ComboData { Content = cResourceManager.GetString("IDS_DOCUMENTS") });
            this._ComboDatas.Add(new ComboData { Content = cResourceManager.GetString("IDS_CUSTOMFOLDER") });
            this._ComboDatas.Add(new ComboData { Content = path });
            cbOutputFolder.ItemsSource = this._ComboDatas;
            cbOutputFolder.SelectedIndex = 3;
        }

        /// <summary>
        /// Text of one output-folder entry: a localized caption for the first three entries, or a
        /// folder path for the fourth.
        /// </summary>
        class ComboData
        {
            public string Content
            {
                get;
                set;
            }
        }

        #endregion Methods


        /// <summary>
        /// Only compression index 5 shows and enables the JPEG quality controls. The null check
        /// guards against the event firing while the XAML is still being built, before
        /// lblJPEGQuality is assigned.
        /// </summary>
        private void CbCompression_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (lblJPEGQuality != null)
            {

                if (CbCompression.SelectedIndex == 5)
                {
                    lblJPEGQuality.Visibility = Visibility.Visible;
                    jpegQualityNumericUpDown.Visibility = Visibility.Visible;
                    lblJPEGQuality.IsEnabled = true;
                    jpegQualityNumericUpDown.IsEnabled = true;
                }
                else
                {
                    lblJPEGQuality.Visibility = Visibility.Collapsed;
                    jpegQualityNumericUpDown.Visibility = Visibility.Collapsed;
                    lblJPEGQuality.IsEnabled = false;
                    jpegQualityNumericUpDown.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Keeps the insert page within the active document. With a PageCount of 10, typing 12 or 0
        /// resets the box to 1. That change raises this handler again, and the value 1 is stored in
        /// cGlobalSettings.int_4.
        /// </summary>
        private void txtPage_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                TextBox txtBox = (TextBox)sender;
                string text = txtBox.Text;
                if (text == txtBox.Text && !string.IsNullOrEmpty(text))
                {
                    // Text that is not a number, or too large for Int32, makes Convert.ToInt32
                    // throw; the catch below logs it, and int_4 keeps its old value.
                    if (Convert.ToInt32(text) <= 0 || (Convert.ToInt32(text) > cGlobalSettings.smethod_124().PageCount))
                        txtPage.Text = "1";

                    cGlobalSettings.int_4 = Convert.ToInt32(txtPage.Text.Trim());
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("txtCurrentPage_TextChanged:: frmGetImagesFromScanner: ", ex, true);
            }
        }


        /// <summary>
        /// Builds ScannerProperties from the form and starts a scan. A click while IsAcquiring is
        /// true does nothing.
        /// </summary>
        private void btnScan_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!this.scannerDevices.IsAcquiring)
                {
                    this.scannerDevices.IsAcquiring = true;

                    DeviceRecord deviceRecord = (DeviceRecord)this.devicesComboBox.SelectedItem;
                    #region Scanner Properties
                    // Property building has its own try block. If it throws, for example when no
                    // device is selected and deviceRecord is null, the error is logged and the
                    // scan still starts with the properties filled so far.
                    try
                    {
                        scannerProperties = new ScannerProperties();
                        scannerProperties.ShowUI = chkDefaultScannerSettings.IsChecked.Value;
                        scannerProperties.DeviceName = (deviceRecord.ProductName);
                        scannerProperties.PageSize = pagesizeComboBox.SelectedIndex;

                        scannerProperties.pixelType = pixelTypeComboBox.SelectedIndex;
                        scannerProperties.ResolutionId = resolutionComboBox.SelectedIndex;
                        scannerProperties.PdfACompatible = chkPdfACompatible.IsChecked.Value;
                        scannerProperties.OptimizeImage = chkOptimize.IsChecked.Value;
                        scannerProperties.ImageCompressionId = CbCompression.SelectedIndex;
                        scannerProperties.JpegQuality = (int)jpegQualityNumericUpDown.Value;
                        scannerProperties.useADF = useAdfCheckBox.IsChecked.Value;
                        scannerProperties.useDuplex = useDuplexCheckBox.IsChecked.Value;
                        scannerProperties.useacquireAll = acquireAllImagesRadioButton.IsChecked.Value;
                        scannerProperties.xferCount = (short)imagesToAcquireNumericUpDown.Value;
                        scannerProperties.Output = this.Output;
                    }
                    catch (Exception ex)
                    {
                        cGlobalSettings.cLogger_0.method_15("acquireImageButton_Click device-Scanner Properties:" + ex, false, true);
                    }
                    #endregion
                    // The 32-bit path is taken only when the record exists and both its device and
                    // process flags are true. Every other case, including a null record, goes to
                    // the 64-bit path.
                    if (!(deviceRecord != null && deviceRecord.Is32BitDevice && deviceRecord.Is32BitProcess))
                    {

                        cGlobalSettings.cLogger_0.method_17("Scan start 64 bit...", false);
                        StartImageAcquisition64Bit(deviceRecord, scannerProperties);
                    }
                    else
                    {
                        cGlobalSettings.cLogger_0.method_17("Scan start 32 bit...", false);
                        StartImageAcquisition32Bit(deviceRecord, scannerProperties);
                    }

                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_15("acquireImageButton_Click:-" + ex, false, true);
            }




        }

        /// <summary>
        /// Shows the wait window and disables the main window, then calls StartAcquireImage on a
        /// new thread so the UI stays responsive. The outcome is marshalled back with
        /// Dispatcher.Invoke, because the wait window and main window belong to the UI thread.
        /// </summary>
        private void StartImageAcquisition64Bit(ScannerDeviceNS.DeviceRecord deviceRecord, ScannerProperties scannerProperties)
        {
            // Any earlier wait window reference is dropped before a new one is created, so
            // frmWait_0 always points at the window that Progress_Close will later close.
            if (App.object_0.frmWait_0 != null)
                App.object_0.frmWait_0 = null;
            App.object_0.frmWait_0 = new frmWait(cResourceManager.GetString("IDS_WAIT"), null);
            App.object_0.Show_Progress(App.object_0.frmWait_0, App.object_0, false);
            App.object_0.IsEnabled = false;

            new Thread(delegate ()
            {
                GlobalResInclude.eErrorCodes errorCodes = GlobalResInclude.eErrorCodes.SUCCESS;
                try
                {
                    errorCodes = this.scannerDevices.StartAcquireImage(deviceRecord, scannerProperties);
                    App.object_0.Dispatcher.Invoke(
                           delegate ()
                           {
                               // Success and failure both close the wait window and re-enable the
                               // main window; only failure also shows the IDS_SCANNER_ERROR
                               // message through method_34.
                               if (errorCodes == GlobalResInclude.eErrorCodes.SUCCESS)
                               {
                                   cGlobalSettings.cLogger_0.method_17("Scan result... SUCCESS", false);
                                   App.object_0.Progress_Close(App.object_0.frmWait_0, null);
                                   App.object_0.IsEnabled = true;
                               }
                               else
                               {
                                   cGlobalSettings.cLogger_0.method_17("Scan result... FAILED", false);
                                   App.object_0.Progress_Close(App.object_0.frmWait_0, null);
                                   App.object_0.IsEnabled = true;
                                   App.object_0.method_34(cResourceManager.GetString("IDS_SCANNER_ERROR"), App.object_0, false);
                               }
                           }
                       );
                }
                catch (System.Exception ex)
                {
                    cGlobalSettings.cLogger_0.method_16("Error in Scan 64 bit", ex, true);
                    // An exception from the acquisition is logged on the worker thread and then
                    // handled the same way as a failed result on the UI thread.
                    App.object_0.Dispatcher.Invoke(delegate ()
                    {
                        App.object_0.Progress_Close(App.object_0.frmWait_0, null);
                        App.object_0.IsEnabled = true;
                        App.object_0.method_34(cResourceManager.GetString("IDS_SCANNER_ERROR"), App.object_0, false);
                    });

                }

            }).Start();

        }

        /// <summary>
        /// Scanner Scan.
        /// </summary>
        /// <param name="deviceRecord"></param>
        /// <param name="scannerProperties"></param>
        private void StartImageAcquisition32Bit(ScannerDeviceNS.DeviceRecord deviceRecord, ScannerProperties scannerProperties)
        {
            // Runs the whole acquisition on the calling UI thread. The inner catch restores the UI
            // after a failed request; the outer catch only logs.
            try
            {
                if (this.scannerProperties != null)
                {
                    try
                    {

                        if (App.object_0.frmWait_0 != null)
                            App.object_0.frmWait_0 = null;
                        App.object_0.frmWait_0 = new frmWait(cResourceManager.GetString("IDS_WAIT"), null);
                        App.object_0.Show_Progress(App.object_0.frmWait_0, App.object_0, false);
                        App.object_0.IsEnabled = false;

                        GlobalResInclude.eErrorCodes errorCode = cGlobalSettings.cAPERequestCaller_0.StartImageAcquire(deviceRecord, scannerProperties);

                        // Blocks the UI thread for 2000 ms after the request returns and before
                        // the wait window is closed.
                        Thread.Sleep(2000);
                        if (errorCode == GlobalResInclude.eErrorCodes.SUCCESS)
                        {

                            cGlobalSettings.cLogger_0.method_17("Scan result... SUCCESS", false);
                            App.object_0.Progress_Close(App.object_0.frmWait_0, null);
                            App.object_0.IsEnabled = true;
                        }
                        else
                        {
                            cGlobalSettings.cLogger_0.method_17("Scan result... FAILED", false);
                            App.object_0.Progress_Close(App.object_0.frmWait_0, null);
                            App.object_0.IsEnabled = true;
                            App.object_0.method_34(cResourceManager.GetString("IDS_SCANNER_ERROR"), App.object_0, false);
                        }




                    }
                    catch (Exception ex1)
                    {
                        cGlobalSettings.cLogger_0.method_16("Error in Scan 32 bit", ex1, true);
                        App.object_0.Progress_Close(App.object_0.frmWait_0, null);
                        App.object_0.IsEnabled = true;
                        App.object_0.method_34(cResourceManager.GetString("IDS_SCANNER_ERROR"), App.object_0, false);
                    }
                    finally
                    {
                    }
                }

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_15("StartImageAcquisition32Bit:-outer" + ex, false, true);
            }
        }


        /// <summary>
        /// Calls ClosingEvent on scannerDevices, then closes the window held in
        /// App.object_0.frmGetImagesfromScanner_0. btnClose_Click does exactly the same.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.scannerDevices.ClosingEvent();
            App.object_0.Progress_Close(App.object_0.frmGetImagesfromScanner_0, null);
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.scannerDevices.ClosingEvent();
            App.object_0.Progress_Close(App.object_0.frmGetImagesfromScanner_0, null);
        }

        /// <summary>
        /// Post-processes a finished scan. It can be reached from the scanner notification, so
        /// every UI access goes through App.object_0.Dispatcher.Invoke. The steps run in order:
        /// wait window, read options, OCR, show, insert, restore UI. It returns false only when an
        /// exception reaches the outer catch.
        /// </summary>
        public async Task<bool> ShowFinalMessage(string SavePath)
        {
            bool bResult = true;
            try
            {
                App.object_0.Dispatcher.Invoke(delegate ()
                {
                    if (App.object_0.frmWait_0 != null)
                        App.object_0.frmWait_0 = null;
                    App.object_0.frmWait_0 = new frmWait(cResourceManager.GetString("IDS_WAIT"), null);
                    App.object_0.frmWait_0.Topmost = true;
                    App.object_0.Show_Progress(App.object_0.frmWait_0, App.object_0, false);
                    // This nested Invoke already runs on the dispatcher thread, so it executes at
                    // once, before the outer delegate returns.
                    App.object_0.Dispatcher.Invoke(delegate ()
                    {
                        App.object_0.IsEnabled = false;
                    });
                });

                string scannedPath = SavePath;
                bool IsOCR = false;
                bool bShowPDF = false;
                bool bAfter = false;
                // The check box states are copied into locals so the rest of the method can use
                // them without touching controls.
                App.object_0.Dispatcher.Invoke(delegate ()
                {
                    IsOCR = this.chkOCR.IsChecked.Value;
                    bShowPDF = this.chkShowPdf.IsChecked.Value;
                    bAfter = this.chkAfter.IsChecked.Value;
                });

                if (IsOCR)
                {

                    // cGlobalSettings.bool_13 is cleared before OCR starts.
                    cGlobalSettings.bool_13 = false;
                    bool IsSucc = false;
                    // PerformOCR receives TempDir by ref, starting from LastOutput. On success,
                    // the value it leaves there becomes the new SavePath. For example, a scan
                    // saved as X whose OCR reports Y continues with Y.
                    string TempDir = LastOutput;
                    cPdfDetails _pdfDetails = new cPdfDetails();
                    _pdfDetails.IsProtected = false;
                    _pdfDetails.filePath = SavePath;
                    _pdfDetails.fileName = System.IO.Path.GetFileName(SavePath);
                    _pdfDetails.password = string.Empty;

                    // OCR runs on a pool thread. An exception inside is logged and leaves IsSucc
                    // false, so the scanned file is kept and used as is.
                    await Task.Run(() =>
                    {
                        try
                        {

                            IsSucc = OCROperations.Instance.PerformOCR(_pdfDetails, ref TempDir);
                        }
                        catch (Exception ex)
                        {
                            cGlobalSettings.cLogger_0.method_16("SearchablePDF Error:", ex, true);
                        }
                    });

                    if (IsSucc)
                        SavePath = TempDir;

                    // The scanned file is deleted once its OCR copy is made; after a failed OCR it is the result.
                    try
                    {
                        if (IsSucc && File.Exists(scannedPath))
                            File.Delete(scannedPath);
                    }
                    catch (Exception x)
                    {
                        cGlobalSettings.cLogger_0.method_16("Unable to delete file Error:", x, true);

                    }
                }

                // Opens SavePath through TabsViewModel.method_19, then shows the selected tab.
                // TabItemID is one-based while the tab control index is zero-based, so ID 3
                // selects index 2. SingleOrDefault throws if more than one tab is selected, and
                // the outer catch handles that.
                if (bShowPDF)
                {
                    App.object_0.Dispatcher.Invoke(delegate ()
                    {
                        App.AppViewModel.TabsViewModel.method_19(SavePath);
                        TabItemModel _currTabDetail = (from x in App.AppViewModel.TabsViewModel.MultiTabItems where x.IsSelected select x).SingleOrDefault();
                        if (_currTabDetail != null)
                        {
                            // When no multi-tab view exists yet, one is created and added to
                            // grdTab instead of being given a selected index.
                            if (App.object_0.ucMultiTabView_0 != null)
                                App.object_0.ucMultiTabView_0.tabControl.SelectedIndex = _currTabDetail.TabItemID - 1;
                            else
                            {
                                App.object_0.ucMultiTabView_0 = new ucMultiTabView();
                                App.object_0.oMain.grdTab.Children.Add(App.object_0.ucMultiTabView_0);
                            }
                        }
                        App.object_0.oMain.grdBottom.Visibility = Visibility.Visible;
                        App.object_0.oMain.grdDropImage.Visibility = Visibility.Collapsed;
                        App.object_0.oMain.stkPageViewer.Visibility = Visibility.Visible;
                    });
                }

                // In insert mode, all pages of the scanned PDF are copied into a new document. It
                // is saved to memory and reloaded as a PdfLoadedDocument, then handed to the
                // target tab's UpdatePanel.
                if (this.eScannerMode == cClientEnum.eScannerMode.InsertFromScanner)
                {
                    PdfDocument newDocument = null;
                    PdfPage page = null;
                    MemoryStream stream = null;
                    MemoryStream memStream = null;
                    Syncfusion.Pdf.Parsing.PdfLoadedDocument _loadedDoc = null;
                    // The target tab comes from cGlobalSettings.smethod_126, and its TabItemID is
                    // matched against the open tabs. If no tab matches, tabItem is null and the
                    // UpdatePanel call throws into the outer catch.
                    var tabControl = cGlobalSettings.smethod_126();

                    _loadedDoc = new Syncfusion.Pdf.Parsing.PdfLoadedDocument(SavePath);
                    newDocument = new PdfDocument();
                    newDocument.ImportPageRange(_loadedDoc, 0, _loadedDoc.Pages.Count - 1);
                    // Records one-based page numbers for the inserted pages; a three-page scan
                    // appends 1, 2 and 3 to cGlobalSettings.list_2.
                    for (int i = 1; i <= _loadedDoc.Pages.Count; i++)
                        cGlobalSettings.list_2.Add(i);
                    stream = new MemoryStream();
                    newDocument.Save(stream);
                    Syncfusion.Pdf.Parsing.PdfLoadedDocument file = new Syncfusion.Pdf.Parsing.PdfLoadedDocument(stream);
                    int tabItemId = tabControl.TabItemID;
                    TabItemModel tabItem = App.AppViewModel.TabsViewModel.MultiTabItems.FirstOrDefault(x => x.TabItemID == tabItemId);
                    // Both branches set eInsertPage_0 to Custom. Only Before also lowers int_4 by
                    // one, so page 5 becomes 4 for Before and stays 5 for After.
                    if (!bAfter)
                    {
                        cGlobalSettings.eInsertPage_0 = cClientEnum.eInsertPage.Custom;
                        cGlobalSettings.int_4--;
                    }
                    else
                        cGlobalSettings.eInsertPage_0 = cClientEnum.eInsertPage.Custom;

                    ((ucSingleThumbNailView)tabItem.TabContentControl).UpdatePanel(tabItem.PdfFullPath, file);
                    _loadedDoc = null;

                    // cGlobalSettings.smethod_127 runs after the panel has been updated; the local
                    // references are then cleared.
                    cGlobalSettings.smethod_127();
                    newDocument = null;
                    page = null;
                    stream = null;
                    memStream = null;
                    _loadedDoc = null;
                    tabControl = null;
                    file = null;
                    tabItem = null;
                }

                // Closes the wait window if one exists and re-enables the main window. The catch
                // below does the same after logging.
                App.object_0.Dispatcher.Invoke(delegate ()
                {
                    if (App.object_0.frmWait_0 != null)
                        App.object_0.Progress_Close(App.object_0.frmWait_0, null);
                    App.object_0.IsEnabled = true;
                });
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmGetImagesFromScanner:: AfterSaveProcess: ", ex, true);
                bResult = false;
                App.object_0.Dispatcher.Invoke(delegate ()
                {
                    if (App.object_0.frmWait_0 != null)
                        App.object_0.Progress_Close(App.object_0.frmWait_0, null);
                    App.object_0.IsEnabled = true;
                });
            }

            return bResult;
        }

        /// <summary>
        /// Unchecking optimize disables compression and the JPEG controls. Checking it again
        /// re-enables only the compression combo. For example, with index 5 selected, uncheck then
        /// check leaves the JPEG quality box visible but disabled until the compression selection
        /// changes.
        /// </summary>
        private void chkOptimize_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (chkOptimize.IsChecked == true)
                {
                    CbCompression.IsEnabled = true;
                }
                else
                {
                    CbCompression.IsEnabled = false;
                    lblJPEGQuality.IsEnabled = false;
                    jpegQualityNumericUpDown.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmGetImagesFromScanner:: ChkOptimize_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Checked means the scanner's own interface is used, so every manual setting is disabled.
        /// Unchecking enables all of them, including duplex and image count, whatever the ADF box
        /// says.
        /// </summary>
        private void chkDefaultScannerSettings_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (chkDefaultScannerSettings.IsChecked == true)
                {
                    pixelTypeComboBox.IsEnabled = false;
                    resolutionComboBox.IsEnabled = false;
                    pagesizeComboBox.IsEnabled = false;
                    useAdfCheckBox.IsEnabled = false;
                    useDuplexCheckBox.IsEnabled = false;
                    acquireAllImagesRadioButton.IsEnabled = false;
                    imagesToAcquireRadioButton.IsEnabled = false;
                    imagesToAcquireNumericUpDown.IsEnabled = false;
                }
                else
                {
                    pixelTypeComboBox.IsEnabled = true;
                    resolutionComboBox.IsEnabled = true;
                    pagesizeComboBox.IsEnabled = true;
                    useAdfCheckBox.IsEnabled = true;
                    useDuplexCheckBox.IsEnabled = true;
                    acquireAllImagesRadioButton.IsEnabled = true;
                    imagesToAcquireRadioButton.IsEnabled = true;
                    imagesToAcquireNumericUpDown.IsEnabled = true;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmGetImagesFromScanner:: ChkDefaultScannerSettings_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Lets only top-row digits, keypad digits, Backspace and Delete reach the page box; all
        /// other keys are marked handled. Text arriving by other means, such as a context-menu
        /// paste, is left to txtPage_TextChanged.
        /// </summary>
        private void txtPage_PreviewKeyDown(object sender, KeyEventArgs e)
        {

            if (e.Key >= Key.D0 && e.Key <= Key.D9 || e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9 || e.Key == Key.Back || e.Key == Key.Delete)
            {
                return;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Each new selection re-enables the default-settings box. A WIA device then forces it
        /// checked and disabled and locks every manual setting. A non-WIA device leaves the manual
        /// controls as they were.
        /// </summary>
        private void devicesComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (devicesComboBox != null)
                {
                    chkDefaultScannerSettings.IsEnabled = true;
                    DeviceRecord dr = devicesComboBox.SelectedItem as DeviceRecord;
                    if (dr != null && dr.IsWIA)
                    {
                        chkDefaultScannerSettings.IsChecked = true;
                        chkDefaultScannerSettings.IsEnabled = false;
                        pixelTypeComboBox.IsEnabled = false;
                        resolutionComboBox.IsEnabled = false;
                        pagesizeComboBox.IsEnabled = false;
                        useAdfCheckBox.IsEnabled = false;
                        useDuplexCheckBox.IsEnabled = false;
                        acquireAllImagesRadioButton.IsEnabled = false;
                        imagesToAcquireRadioButton.IsEnabled = false;
                        imagesToAcquireNumericUpDown.IsEnabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmGetImagesFromScanner:: DevicesComboBox_SelectionChanged: ", ex, true);
            }

        }
    }
}
