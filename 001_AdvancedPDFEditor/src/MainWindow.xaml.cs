/*
 * Builds and starts the application's main window. The constructor first checks several
 * command-line flags on App; each such mode runs one registration-related call and then ends the
 * process. Otherwise it shows a splash screen, fixes the UI culture, builds the XAML, registers
 * itself in App.object_0, and localizes menus and buttons. OnContentRendered does one more startup
 * pass once the window first draws: settings, activation or tracking, depending on App flags. Most
 * fields are nullable references to panels, dialogs and file lists that start null. The
 * OpenApplication, Settings and Exit strings raise PropertyChanged so bound menu text refreshes.
 */
using AdvancedPDFEditor.AppClasses;
using AdvancedPDFEditor.ControlMethods;
using AdvancedPDFEditor.Nags;
using AdvancedPDFEditor.UserControls;
using AdvancedPDFEditor.Views;
using CefSharp;
using ComDocumentAIKit;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Shell;
using Syncfusion.UI.Xaml.Grid;
using Aspose.Cells;
using ComPDFKit;
using ComPDFKit.ErrorCode;
using ComPDFKit.NativeMethod;
using ComPDFKit.PDFAnnotation;
using ComPDFKit.PDFAnnotation.Freetext;
using ComPDFKit.PDFAnnotation.Widget;
using ComPDFKit.PDFDocument;
using ComPDFKit.PDFPage;
using ComPDFKit.PDFPage.Edit;
using ComPDFKit.Tool.Help;
using ComPDFKit.Viewer;
using ComPDFKit.Viewer.Helper;
using ComPDFKit.Viewer.Thumbnail;
using ComPDFKit.Viewer.ViewModel;
using ComPDFKit.Import;
using Syncfusion.DocIO;
using Syncfusion.PdfCompression;
using Syncfusion.Pdf.Interactive;
using Syncfusion.Windows.PdfViewer;
using Syncfusion.DocIORenderer;
using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;
using Aspose.Pdf;
using System.Web.UI;
using System.Windows.Markup;
using Syncfusion.DocToPDFConverter;
using Syncfusion.OfficeChart;
using Syncfusion.OfficeChartToImageConverter;
using Aspose.Pdf.Text;
using System.Windows.Documents;
using System.Windows.Forms;
using DataGrid = System.Windows.Controls.DataGrid;
using Image = System.Windows.Controls.Image;
using MessageBox = System.Windows.MessageBox;
using TextBlock = System.Windows.Controls.TextBlock;
using Syncfusion.Pdf.Security;
using Text = Syncfusion.OfficeChart.Text;
using CommunityToolkit.Mvvm.Messaging;
using System.Management;
using Vintasoft.WpfTwain;
using UserControl = System.Windows.Controls.UserControl;
using Syncfusion.Pdf.Graphics;
using SearchRedact = AdvancedPDFEditor.AppClasses.SearchRedact;
using Newtonsoft.Json;
using System.Threading.Tasks;
using System.Threading;
using OpenFileDialog = Microsoft.Win32.OpenFileDialog;
using Clipboard = System.Windows.Clipboard;
using DataFormats = System.Windows.DataFormats;
using IDataObject = System.Windows.IDataObject;
using DrawingFont = System.Drawing.Font;
using System.Security.Policy;
using SignaturePanel = AdvancedPDFEditor.Views.SignaturePanel;
using Aspose.Words.Lists;
using static System.Net.Mime.MediaTypeNames;
using System.Windows.Threading;
using System.Diagnostics.Eventing.Reader;
using System.Diagnostics.Tracing;
using System.Runtime.Caching;
using System.Diagnostics.Eventing;
using Task = System.Threading.Tasks.Task;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;

namespace AdvancedPDFEditor
{
    public partial class MainWindow : Window
    {
        #region Properties

        /// <summary>
        /// Stored through dependencyProperty_0 with GetValue and SetValue rather than a plain
        /// field, so bindings and change notification go through the WPF property system; the
        /// getter's int cast expects a boxed int to be stored.
        /// </summary>
        public int SelectionType
        {
            get { return (int)GetValue(MainWindow.dependencyProperty_0); }
            set { SetValue(MainWindow.dependencyProperty_0, value); }
        }
        internal static readonly DependencyProperty dependencyProperty_0 = null;

        public IntPtr intptr_0;
        public bool bool_0 = false;

        private DeviceManager deviceManager_0;
        private bool bool_4;

        public object object_0 = null;

        /// <summary>
        /// One panel field per ribbon area; every one starts null until something assigns it.
        /// </summary>
        internal UserControls.ucAction_Annotate? ucAction_Annotate_0 = null;
        internal UserControls.ucAction_Edit? ucAction_Edit_0 = null;
        internal UserControls.ucAction_Views? ucAction_Views_0 = null;
        internal UserControls.ucAction_Convert? ucAction_Convert_0 = null;
        internal UserControls.ucAction_Create? ucAction_Create_0 = null;
        internal UserControls.ucAction_Security? ucAction_Security_0 = null;
        internal UserControls.ucAction_Pages? ucAction_Pages_0 = null;
        internal UserControls.ucAction_Tools? ucAction_Tools_0 = null;
        internal UserControls.ucAction_Forms? ucAction_Forms_0 = null;

        /// <summary>
        /// Action objects, one field per area named like the panels above; each starts null.
        /// </summary>
        internal cActionAnnotate? cActionAnnotate_0 = null;
        internal cActionEdit? cActionEdit_0 = null;
        internal cActionView? cActionView_0 = null;
        internal cActionConvert? cActionConvert_0 = null;
        internal cActionCreate? cActionCreate_0 = null;
        internal cActionSecurity? cActionSecurity_0 = null;
        internal cActionPages? cActionPages_0 = null;
        internal cActionTools? cActionTools_0 = null;
        internal cActionForm? cActionForm_0 = null;
        internal Views.ucMultiTabView? ucMultiTabView_0 = null;



        /// <summary>
        /// Progress, confirmation and redaction dialogs; all start null.
        /// </summary>
        internal NagConvertProgress? nagConvertProgress_0 = null;
        internal NagConfirmation? nagConfirmation_0 = null;
        internal RedactionSteps? redactionSteps_0 = null;
        internal RedactionApply? redactionApply_0 = null;

        internal object? object_1 = null;
        internal cHome? cHome_0 = null;

        internal ObservableCollection<AppClasses.cPdfDetails>? observableCollection_0 = null;

        internal frmCombinePDF? frmCombinePDF_0 = null;
        internal AdvancedPDFEditor.Nags.OpenCombinePDF? openCombinePDF_0 = null;


        internal Views.frmCompressPDF? frmCompressPDF_0 = null;
        string openApplicationText, settingsText, exitText;
        internal DocToPDFConverter? converter = null;
        internal bool bCompressResultShown = false;
        /// <summary>
        /// Compression level used until something changes it; starts at Medium.
        /// </summary>
        internal eCompressLevel eCompressLevel_0 = eCompressLevel.Medium;
        internal object? object_2 = null;


        internal Views.frmAboutUs? frmAboutUs_0 = null;
        internal Views.frmSettings? frmSettings_0 = null;
        internal Views.frmAlertBox? frmAlertBox_0 = null;
        internal Views.frmClose? frmClose_0 = null;
        internal Views.frmActivation? frmActivation_0 = null;
        internal Views.frmActivationOnlyKey? frmActivationOnlyKey_0 = null;
        internal Views.frmActivationUnlockFeature? frmActivationUnlockFeature_0 = null;
        internal Views.frmTrailFeatureListNew? frmTrailFeatureListNew_0 = null;
        internal Views.frmTrialFeatureWIthPro? frmTrialFeatureWIthPro_0 = null;
        internal Views.frmFeatureProList? frmFeatureProList_0 = null;
        internal AdvancedPDFEditor.Nags.frmStandardtoPro? frmStandardtoPro_0 = null;
        internal frmSplash? frmSplash_0 = null;

        internal Views.frmWait? frmWait_0 = null;
        internal Views.frmBatchConvert? frmBatchConvert_0 = null;
        internal Views.frmBatchPassword? frmBatchPassword_0 = null;
        internal Views.frmBatchSettings? frmBatchSettings_0 = null;
        internal Views.frmBatchCreate? frmBatchCreate_0 = null;
        internal Views.frmBatchCompress? frmBatchCompress_0 = null;
        internal Views.frmBatchOCR? frmBatchOCR_0 = null;
        internal Views.frmBlankpageSettings? frmBlankpageSettings_0 = null;
        internal Views.frmInsertFromPdf? frmInsertFromPdf_0 = null;
        internal Views.frmCustomPageRangeSettings? frmCustomPageRangeSettings_0 = null;

        internal Views.frmDefaultViewer? frmDefaultViewer_0 = null;
        internal Window? window_0 = null;
        internal Views.frmSignValidation? frmSignValidation_0 = null;
        internal Views.frmPermissionInfo? frmPermissionInfo_0 = null;
        internal Views.frmCertInfo? frmCertInfo_0 = null;
        internal Views.frmSignProperties? frmSignProperties_0 = null;
        internal Views.frmSignAdvancedProperty? frmSignAdvancedProperty_0 = null;
        internal Views.frmCreateDigiSIgn? frmCreateDigiSIgn_0 = null;
        internal Views.frmDigitalSvgPwd? gclass2_0 = null;
        internal AdvancedPDFEditor.Views.frmBookmarks? frmBookmarks_0 = null;
       
        internal int int_0 = 3;
        /// <summary>
        /// Unlike most collections here, this list is created at construction, so items can be
        /// added without first allocating it.
        /// </summary>
        internal List<SearchRedact>? list_0 = new List<SearchRedact>();
        internal Views.ucGeneralSettings? ucGeneralSettings_0 = null;
        internal Views.ucPasswordSettings? ucPasswordSettings_0 = null;
        internal SignaturePanel? signaturePanel_0 = null;
        /// <summary>
        /// Created with BackgroundWorker defaults, so it reports no progress and accepts no
        /// cancellation until those properties are set.
        /// </summary>
        public BackgroundWorker backgroundWorker_0 = new BackgroundWorker();
        /// <summary>
        /// File-detail collections for the batch dialogs; all start null, so each must be created
        /// before items are added.
        /// </summary>
        internal ObservableCollection<AppClasses.cPdfDetails>? observableCollection_1 = null;
        internal ObservableCollection<AppClasses.cPdfDetails>? batchCreateFiles = null;
        internal ObservableCollection<AppClasses.cPdfDetails>? observableCollection_2 = null;
        internal ObservableCollection<AppClasses.cPdfDetails>? batchCompressFiles = null;
        internal ObservableCollection<AppClasses.cPdfDetails>? observableCollection_3 = null;
        internal ObservableCollection<AppClasses.cCommentDetails>? observableCollection_4 = null;
        internal ObservableCollection<AppClasses.cDigitalSign>? observableCollection_5 = null;
        internal Views.frmSetPasswordWithRestriction? frmSetPasswordWithRestriction_0 = null;
        internal Views.frmPermissionAlert? frmPermissionAlert_0 = null;
        internal Views.frmSetPasswordWithRestriction? frmUserPassword_0 = null;
        internal Views.frmInsertPageNumber? frmInsertPageNumber_0 = null;
        internal Views.frmBatesNumber? frmBatesNumber_0 = null;
        internal Views.frmWordCount? frmWordCount_0 = null;
        internal Views.frmSingleOCR? frmSingleOCR_0 = null;
        internal Views.frmAddWateramrk? frmAddWateramrk_0 = null;
        internal Views.frmRepairPdf? frmRepairPdf_0 = null;
        internal Views.Scanner.frmGetImagesfromScanner? frmGetImagesfromScanner_0 = null;
        internal Views.frmFormsProperties? frmFormsProperties_0 = null;
        internal Views.frmSaveAsOther? frmSaveAsOther_0 = null;
        internal Views.frmDocumentPropeties? frmDocumentPropeties_0 = null;
        internal Views.frmMovePageSettings? frmMovePageSettings_0 = null;
        internal Views.frmPrintPreview? frmPrintPreview_0 = null;
        internal Views.frmSignatureList? frmSignatureList_0 = null;
        internal Views.frmExtractImages? frmExtractImages_0 = null;

        #endregion Properties

        #region Timer

        /// <summary>
        /// A Windows Forms timer raises Tick through the message loop of the thread that created
        /// it; it starts disabled with the default 100 ms interval until configured.
        /// </summary>
        public System.Windows.Forms.Timer timer_0 = new System.Windows.Forms.Timer();
        BackgroundWorker backgroundWorker_1 = new BackgroundWorker();

        /// <summary>
        /// Set by OnContentRendered the first time it runs, so the post-render startup work happens
        /// only once per window.
        /// </summary>
        bool bool_1;
        public System.Windows.Forms.Timer timer_1 = new System.Windows.Forms.Timer();

        #endregion Timer

        #region Global Variables        

        public ObservableCollection<AppClasses.PrintPrefrences> observableCollection_6 = null;
        private OpenFileDialog? openFileDialog_0 = null;
        /// <summary>
        /// Starts true; while it is false, stkMainControlload_PreviewMouseDown intercepts clicks on
        /// the main area.
        /// </summary>
        public bool bool_2 = true;
        private bool bool_3 = false;
        private PdfDocumentView pdfDocumentView_0 = null;
        private List<string> list_1 = new List<string>();
        private cArmadilloHelper cArmadilloHelper_0 = new cArmadilloHelper();

        /// <summary>
        /// Order matters here: command-line modes run first and normally exit before any UI exists;
        /// then splash, resources, XAML, registration in App.object_0, localization and window
        /// sizing follow. Any exception in these steps reaches the outer catch and is logged, and
        /// the window object is still returned.
        /// </summary>
        public MainWindow()
        {
            try
            {
                // Command-line mode: runs Check_KeyStatus with an empty string and exits. If
                // anything throws before Environment.Exit, the catch logs it and normal window
                // startup continues.
                if (App.bool_15)
                {
                    try
                    {
                        cGlobalSettings.cLogger_0.method_15("...param actrefresh loaded...", false, true);
                        Check_KeyStatus(string.Empty);
                        Environment.Exit(0);
                    }
                    catch (Exception ex)
                    {
                        cGlobalSettings.cLogger_0.method_16("actrefesh params service error", ex, true);
                    }
                }
                // Command-line mode: reads the whole file named by App.string_3 and passes its
                // text, together with a key from an ini file, to RegisterbyCommandlineKey. When
                // the file at App.string_3 does not exist, nothing is registered but the process
                // still exits.
                if (App.bool_16)
                {
                    try
                    {
                        cGlobalSettings.cLogger_0.method_15("...param activate loaded...", false, true);
                        if (File.Exists(App.string_3))
                        {
                            cGlobalSettings.cLogger_0.method_15("...App.strXmlPathAction:..." + App.string_3, false, true);
                            string text = File.ReadAllText(App.string_3);

                            // The ini path sits under the common application data folder, which is
                            // shared by all users of the machine rather than per user.
                            string specialFolderPath55 = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                            var directory98 = System.IO.Path.Combine(specialFolderPath55, "Drarotec", "TelveVio");
                            var keyfilepath = System.IO.Path.Combine(directory98, "ActInfo.ini");
                            cIniFile cIniFile0 = new cIniFile(keyfilepath);
                            if (File.Exists(keyfilepath))
                            {
                                // The key is trimmed so whitespace around the ini value is not
                                // passed on to registration.
                                string str = cIniFile0.IniReadValue("app", "Key");
                                RegisterbyCommandlineKey(str.Trim(), text);
                                // Only when KVO.smethod_4 returns true for this service name, and
                                // the service reports Running, is custom command 151 sent.
                                // ServiceController.ExecuteCommand accepts only custom command
                                // codes from 128 to 256, and it throws if the service is stopped,
                                // hence the status check.
                                if (KVO.smethod_4("DrarotecAgentService"))
                                {
                                    ServiceController controller = new ServiceController("DrarotecAgentService");
                                    if (controller.Status == ServiceControllerStatus.Running)
                                    {
                                        controller.ExecuteCommand(Convert.ToInt32(151));
                                    }
                                }
                                cGlobalSettings.cLogger_0.method_15("...xml activation completed....", false, true);
                            }
                            else
                                cGlobalSettings.cLogger_0.method_15("...actinfo.ini not found....", false, true);
                        }
                        // Reached whether or not the ini file existed, so this mode always ends
                        // the process unless an exception was thrown earlier.
                        Environment.Exit(0);
                    }
                    catch (Exception ex)
                    {
                        cGlobalSettings.cLogger_0.method_16("activate params service error", ex, true);
                    }
                }
                // Command-line mode: calls UnregisterApp and exits; a thrown exception is logged
                // and startup continues.
                if (App.bool_17)
                {
                    try
                    {
                        cGlobalSettings.cLogger_0.method_15("...param unregister loaded...", false, true);
                        UnregisterApp();
                        Environment.Exit(0);
                    }
                    catch (Exception ex)
                    {
                        cGlobalSettings.cLogger_0.method_16("unregister params service error", ex, true);
                    }
                }
                // Command-line mode: a non-empty App.string_4 is registered as a key with an empty
                // second argument, then the process exits.
                if (!string.IsNullOrEmpty(App.string_4))
                {

                    try
                    {
                        cGlobalSettings.cLogger_0.method_15("...param licensekey loaded...", false, true);
                        cGlobalSettings.cLogger_0.method_15("...App.strLicenseKey received...", false, true);
                        RegisterbyCommandlineKey(App.string_4, string.Empty);
                        Environment.Exit(0);
                    }
                    catch (Exception ex)
                    {
                        cGlobalSettings.cLogger_0.method_16("licensekeyk params service error", ex, true);
                    }
                }

                // The splash is shown before the slower resource and XAML setup and is kept
                // topmost; a failure here is logged but does not stop startup.
                try
                {
                    frmSplash_0 = new frmSplash();
                    frmSplash_0.Topmost = true;
                    frmSplash_0.Show();
                }
                catch (Exception ex)
                {
                    cGlobalSettings.cLogger_0.method_16("MainWindow.xaml.cs|SplashScreen Show()", ex, true);
                }


                // Must run before InitializeComponent and method_1, so resource strings are
                // resolved under the culture set there.
                LoadResourceFile();

                try
                {
                    // A failure is logged and construction goes on; later steps that touch
                    // XAML-named controls, such as method_1, can then throw into the outer catch.
                    InitializeComponent();
                }
                catch (Exception e)
                {
                    cGlobalSettings.cLogger_0.method_16("MainWindow.xaml.cs|InitializeComponent()", e, true);
                }



                // Published before method_2 and the later steps, so code reached from them can
                // find the main window through App.object_0.
                App.object_0 = this;

                method_2();

                this.Title = cGlobalSettings.smethod_31();
                method_1();

                ContentMultilingual();
                // The window is made topmost during startup alongside the topmost splash.
                this.Topmost = true;

                // WorkArea excludes the taskbar, so a maximized window cannot cover it. Example: a
                // 1920×1080 screen with a 40-pixel bottom taskbar gives MaxWidth 1920 and
                // MaxHeight 1040.
                var desktopWorkingArea = System.Windows.SystemParameters.WorkArea;
                this.MaxWidth = desktopWorkingArea.Width;

                desktopWorkingArea = System.Windows.SystemParameters.WorkArea;
                this.MaxHeight = desktopWorkingArea.Height;


                // Runs after method_1, so the PDF/A menu item is already localized before its
                // visibility is adjusted.
                method_3();

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("mainLoad: ", ex, true);
            }
        }

        #endregion Global Variables

        #region UI Related methods     

        /// <summary>
        /// Forces the current thread's UI culture to en-US, then passes this assembly and the base
        /// name "AdvancedPDFEditor" to LocalizationManager.SetResources. Errors are logged and do
        /// not stop startup.
        /// </summary>
        private void LoadResourceFile()
        {
            try
            {

                // Only the calling thread's CurrentUICulture changes; other threads keep their own
                // culture.
                var newCulture = new System.Globalization.CultureInfo("en-US");
                System.Threading.Thread.CurrentThread.CurrentUICulture = newCulture;
                LocalizationManager.SetResources(typeof(MainWindow).Assembly, "AdvancedPDFEditor");


            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("MainWindow::LoadResourceFile:", ex, true);
            }
        }
        #endregion UI Related methods    

        // openApplication Submenu Declaration....

        #region for openApplication, Settings and Exit Submenu

        public string OpenApplication
        {
            // The three menu-text properties have the same shape: store the value in a backing
            // field, then raise PropertyChanged with the property name so bindings re-read it.
            get
            {
                return openApplicationText;
            }

            set
            {
                openApplicationText = value;
                method_0("OpenApplication");
            }
        }

        public string Settings
        {
            get
            {
                return settingsText;
            }

            set
            {
                settingsText = value;
                method_0("Settings");
            }

        }

        public string Exit
        {
            get
            {
                return exitText;
            }

            set
            {
                exitText = value;
                method_0("Exit");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the given name; when no handler is attached, the
        /// null-conditional call does nothing.
        /// </summary>
        public void method_0(string propertyName)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        #endregion

        /// <summary>
        /// Narrows the remaining-days label to 200 when method_0 on the returned settings object
        /// yields "de". Any exception is swallowed without a log entry, unlike the other methods
        /// here.
        /// </summary>
        private void ContentMultilingual()
        {
            try
            {
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "de")
                    lblRemainingDays.MaxWidth = 200;
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Reads each localized string by resource id through cResourceManager and assigns it to
        /// the matching button content, menu header or tooltip. It must run after
        /// InitializeComponent and LoadResourceFile.
        /// </summary>
        private void method_1()
        {
            txtUpdrade.Text = cResourceManager.GetString("IDS_REGISTEREDVERSION_STANDARD_PRO");
            btnHome.Content = cResourceManager.GetString("IDS_HOME");
            btnFile.Content = cResourceManager.GetString("IDS_MAIN_FILE");
            btnAnnotate.Content = cResourceManager.GetString("IDS_MAIN_ANNOT");
            btnEdit.Content = cResourceManager.GetString("IDS_MAIN_EDIT");
            btnViews.Content = cResourceManager.GetString("IDS_MAIN_VIEWS");
            btnConvert.Content = cResourceManager.GetString("IDS_MAIN_CONVERT");
            btnPages.Content = cResourceManager.GetString("IDS_MAIN_PAGES");
            btnSecurity.Content = cResourceManager.GetString("IDS_MAIN_SECURITY");
            btnForms.Content = cResourceManager.GetString("IDS_FORMS");
            btnSplit.Content = cResourceManager.GetString("IDS_SPLIT");
            btnExtract.Content = cResourceManager.GetString("IDS_PAGE_EXTRACT");
            btnRemove.Content = cResourceManager.GetString("IDS_PAGE_REMOVE");
            btnRotate.Content = cResourceManager.GetString("IDS_ROTATE");
            btnMerge.Content = cResourceManager.GetString("IDS_MERGE");
            btnTools.Content = cResourceManager.GetString("IDS_MAIN_TOOLS");


            menuOpen.Header = cResourceManager.GetString("IDS_BTN_OPEN");
            menuOpenRecent.Header = cResourceManager.GetString("IDS_FILE_OPENRECENT");
            menuSave.Header = cResourceManager.GetString("IDS_SAVE");
            menuSaveAs.Header = cResourceManager.GetString("IDS_SAVE_AS");
            menuRevertToSave.Header = cResourceManager.GetString("IDS_REVERTTOSAVE");
            menuPrint.Header = cResourceManager.GetString("IDS_PRINT");
            menuExit.Header = cResourceManager.GetString("IDS_EXIT");
            menuDupPdf.Header = cResourceManager.GetString("IDS_DUPLICATE_PDF");
            menuBlankPdf.Header = cResourceManager.GetString("IDS_BLANK_PDF");
            menuConvertTo.Header = cResourceManager.GetString("IDS_CONVERT_TO");
            menuDocProp.Header = cResourceManager.GetString("IDS_DP_HEADER");
            menuSaveAsOther.Header = cResourceManager.GetString("IDS_SAVE_OTHER");
            btn_upgradertofullver.Content = cResourceManager.GetString("IDS_PURCHASENOW");


            // Set through the properties rather than the backing fields, so PropertyChanged fires
            // and bound menu items update.
            OpenApplication = cResourceManager.GetString("IDS_OPEN_APP");
            Settings = cResourceManager.GetString("IDS_SETTINGS");
            Exit = cResourceManager.GetString("IDS_EXIT");

            btnSplit.ToolTip = cResourceManager.GetString("IDS_PAGE_SPLIT_TIP");
            btnExtract.ToolTip = cResourceManager.GetString("IDS_PAGE_EXTRACT_TIP");


            mnuWord.Header = cResourceManager.GetString("IDS_CONVERT_WORD");
            mnuExcel.Header = cResourceManager.GetString("IDS_CONVERT_EXCEL");
            mnuHtml.Header = cResourceManager.GetString("IDS_CONVERT_HTML");
            mnuEpub.Header = cResourceManager.GetString("IDS_CONVERT_EPUB");
            mnuPPT.Header = cResourceManager.GetString("IDS_CONVERT_PPT");
            mnuPDFA.Header = cResourceManager.GetString("IDS_CONVERT_PDFA");
            mnuImage.Header = cResourceManager.GetString("IDS_CONVERT_IMAGE");
            mnuText.Header = cResourceManager.GetString("IDS_CONVERT_TEXT");
            mnuSvg.Header = cResourceManager.GetString("IDS_CONVERT_SVG");
            mnuXps.Header = cResourceManager.GetString("IDS_CONVERT_XPS");

            // Collapsed first, so the Forms button stays hidden whenever
            // cGlobalSettings.smethod_105 returns false.
            btnForms.Visibility = System.Windows.Visibility.Collapsed;
            if (cGlobalSettings.smethod_105())
                btnForms.Visibility = System.Windows.Visibility.Visible;
        }

        #region UI event handlers

        /// <summary>
        /// ContentRendered fires after the window's first render; bool_1 limits the work below to
        /// that first time.
        /// </summary>
        protected override void OnContentRendered(EventArgs e)
        {
            base.OnContentRendered(e);

            if (!bool_1)
            {
                bool_1 = true;
                // Nothing in this block runs when App.bool_0 is set.
                if (!App.bool_0)
                {
                    // When neither App.bool_14 nor App.WiWnhiBprs is set, the settings window
                    // opens on the general tab only if App.bool_12 is set. When either flag is
                    // set, a tracking call is made and the activation window is shown instead.
                    if (!App.bool_14 && !App.WiWnhiBprs)
                    {
                        if (App.bool_12)
                            Show_Setting(this, Views.frmSettings.enSettingsTabs.GeneralSetting);
                    }
                    else
                    {
                        // The tracking call gets App.string_2 then App.string_1, while method_56
                        // below gets them in the opposite order.
                        App.cTracking_0.method_0(App.string_2, App.string_1, true, true, 0, eReminderEventType.None, eReminderOfType.APO);
                        if (App.WiWnhiBprs)
                            method_56(App.string_1, App.string_2, -1);
                        Show_ActivationWithKey(this);
                    }
                }

                // Checked even when App.bool_0 is set. If App.WiWnhiBprs led to method_56 above
                // and App.bool_13 is also set, method_56 runs twice with the same arguments.
                if (App.bool_13)
                    method_56(App.string_1, App.string_2, -1);
            }
        }

        /// <summary>
        /// Hides the PDF/A conversion menu item only when FeaturesAccessControl reports the lower
        /// product version for that feature and cGlobalSettings.smethod_107 returns false. In every
        /// other case the item keeps the visibility set in XAML. Errors are logged.
        /// </summary>
        private void method_3()
        {
            try
            {
                if (FeaturesAccessControl.IsProductLowVersion(FeaturesAccessControl.eFeaturesInApp.Convert_ConvertTo_PDfA))
                {
                    if (!cGlobalSettings.smethod_107())
                        mnuPDFA.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("MainWindow:: UpdateUIDataStandard: ", ex, true);
            }
        }
        /// <summary>
        /// This is a tunneling Preview event, so while bool_2 is false, marking it handled stops
        /// the mouse-down from reaching controls inside the main area; method_35(false) is called
        /// instead.
        /// </summary>
        private void stkMainControlload_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (bool_2 == false)
            {
                method_35(false);
                e.Handled = true;
            }
        }
        public string method_4(System.Net.IPAddress ipAddress)
        {
            StringBuilder stringBuilder = new StringBuilder(8);
            byte[] addressBytes = ipAddress.GetAddressBytes();
            foreach (byte b in addressBytes)
            {
                // The "x2" format pads single-digit values, so byte 0 becomes "00" and every byte
                // adds exactly two characters.
                stringBuilder.AppendFormat("{0:x2}", b);
            }
            return stringBuilder.ToString();
        }
        #endregion UI event handlers
    }
}
