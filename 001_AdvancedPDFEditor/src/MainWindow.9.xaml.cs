using AdvancedPDFEditor._2_Preflight;
using AdvancedPDFEditor.Handler;
using AdvancedPDFEditor.Helper.Feature;
using AdvancedPDFEditor.Helper.SendingFeedback;
using AdvancedPDFEditor.UserControls;
using AdvancedPDFEditor.Views;
using AdvancedPDFEditor.Views.Annotate;
using AdvancedPDFEditor.Views.Convert;
using AdvancedPDFEditor.Views.Forms;
using AdvancedPDFEditor.Views.PageTab;
using AdvancedPDFEditor.Views.Security;
using AdvancedPDFEditor.Views.Security.RemoveSecurity;
using AdvancedPDFEditor.Workflow;
using Microsoft.WindowsAPICodePack.Dialogs;
using Microsoft.Win32.TaskScheduler;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Management;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization.Json;
using System.ServiceProcess;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Effects;
using System.Windows.Shell;
using AdvancedPDFEditor.Views.Forms.Flatten;
using APDFEditor.Common;
using System.ComponentModel;
using AdvancedPDFEditor.ViewModel;
using AdvancedPDFEditor.ViewModels;
using csPDFEditor.Export;
using AdvancedPDFEditor.ViewModels.Dialogs;
using System.Web.Script.Serialization;
using ComPDFKit.PDFDocument;
using AdvancedPDFEditor.UserControls.LookUps;
using static AdvancedPDFEditor.Convert;

namespace AdvancedPDFEditor
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        #region Dependency Properties

        // using a dependency property as the backing store for SelectionType
        // this enables animation, styling, binding, etc
        static MainWindow()
        {
            dependencyProperty_0 = DependencyProperty.Register("SelectionType", typeof(int), typeof(MainWindow),
                new PropertyMetadata(-1));
        }

        #endregion Dependency Properties

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (bool_4)
            {
                return;
            }
            bool_4 = true;
            System.Uri resourceLocater = new System.Uri("/TelveVio;component/mainwindow.xaml", System.UriKind.Relative);

            
            
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler)
        {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }

        /// <summary>
        /// Connect
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.zControl = ((MainWindow)(target));
                    ((System.Windows.FrameworkElement)(this.zControl)).SizeChanged += new System.Windows.SizeChangedEventHandler(this.zControl_SizeChanged);
                    ((System.Windows.FrameworkElement)(this.zControl)).Loaded += new System.Windows.RoutedEventHandler(this.zControl_Loaded);
                    ((System.Windows.Window)(this.zControl)).Closing += new System.ComponentModel.CancelEventHandler(this.zControl_Closing);
                    ((System.Windows.UIElement)(this.zControl)).PreviewKeyDown += new System.Windows.Input.KeyEventHandler(this.zControl_PreviewKeyDown);
                    break;
                case 2:
                    this.windowChrome_0 = ((System.Windows.Shell.WindowChrome)(target));
                    break;
                case 6:
                    ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.method_57);
                    break;
                case 7:
                    ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.method_58);
                    break;
                case 8:
                    ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.method_59);
                    break;
                case 9:
                    ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.method_60);
                    break;
                case 10:
                    ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.method_61);
                    break;
                case 11:
                    ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.method_63);
                    break;
                case 12:
                    this.grdMain = ((System.Windows.Controls.Grid)(target));
                    break;
                case 13:
                    this.oHeader = ((AdvancedPDFEditor.UserControls.ucHeader)(target));
                    break;
                case 14:
                    this.btnFile = ((System.Windows.Controls.Button)(target));
                    ((System.Windows.Controls.Primitives.ButtonBase)(this.btnFile)).Click += new System.Windows.RoutedEventHandler(this.btnFile_Click);
                    break;
                case 15:
                    this.cmbFileMenu = ((System.Windows.Controls.ContextMenu)(target));
                    break;
                case 16:
                    this.menuOpen = ((System.Windows.Controls.MenuItem)(target));
                    break;
                case 17:
                    this.menuOpenRecent = ((System.Windows.Controls.MenuItem)(target));
                    ((System.Windows.Controls.MenuItem)(this.menuOpenRecent)).SubmenuOpened += new System.Windows.RoutedEventHandler(this.menuOpenRecent_SubmenuOpened);
                    break;
                case 18:
                    this.menuSave = ((System.Windows.Controls.MenuItem)(target));
                    break;
                case 19:
                    this.menuSaveAs = ((System.Windows.Controls.MenuItem)(target));
                    break;
                case 20:
                    this.menuSaveAsOther = ((System.Windows.Controls.MenuItem)(target));
                    ((System.Windows.Controls.MenuItem)(this.menuSaveAsOther)).Click += new System.Windows.RoutedEventHandler(this.menuSaveAsOther_Click);
                    break;
                case 21:
                    this.menuConvertTo = ((System.Windows.Controls.MenuItem)(target));
                    break;
                case 22:
                    this.mnuWord = ((System.Windows.Controls.MenuItem)(target));
                    ((System.Windows.Controls.MenuItem)(this.mnuWord)).Click += new System.Windows.RoutedEventHandler(this.mnuWord_Click);
                    break;
                case 23:
                    this.mnuExcel = ((System.Windows.Controls.MenuItem)(target));
                    ((System.Windows.Controls.MenuItem)(this.mnuExcel)).Click += new System.Windows.RoutedEventHandler(this.mnuExcel_Click);
                    break;
                case 24:
                    this.mnuPPT = ((System.Windows.Controls.MenuItem)(target));
                    ((System.Windows.Controls.MenuItem)(this.mnuPPT)).Click += new System.Windows.RoutedEventHandler(this.mnuPPT_Click);
                    break;
                case 25:
                    this.mnuText = ((System.Windows.Controls.MenuItem)(target));
                    ((System.Windows.Controls.MenuItem)(this.mnuText)).Click += new System.Windows.RoutedEventHandler(this.mnuText_Click);
                    break;
                case 26:
                    this.mnuImage = ((System.Windows.Controls.MenuItem)(target));
                    ((System.Windows.Controls.MenuItem)(this.mnuImage)).Click += new System.Windows.RoutedEventHandler(this.mnuImage_Click);
                    break;
                case 27:
                    this.mnuPDFA = ((System.Windows.Controls.MenuItem)(target));
                    ((System.Windows.Controls.MenuItem)(this.mnuPDFA)).Click += new System.Windows.RoutedEventHandler(this.mnuPDFA_Click);
                    break;
                case 28:
                    this.mnuHtml = ((System.Windows.Controls.MenuItem)(target));
                    ((System.Windows.Controls.MenuItem)(this.mnuHtml)).Click += new System.Windows.RoutedEventHandler(this.mnuHtml_Click);
                    break;
                case 29:
                    this.mnuSvg = ((System.Windows.Controls.MenuItem)(target));
                    ((System.Windows.Controls.MenuItem)(this.mnuSvg)).Click += new System.Windows.RoutedEventHandler(this.mnuSvg_Click);
                    break;
                case 30:
                    this.mnuEpub = ((System.Windows.Controls.MenuItem)(target));
                    ((System.Windows.Controls.MenuItem)(this.mnuEpub)).Click += new System.Windows.RoutedEventHandler(this.mnuEpub_Click);
                    break;
                case 31:
                    this.mnuXps = ((System.Windows.Controls.MenuItem)(target));
                    ((System.Windows.Controls.MenuItem)(this.mnuXps)).Click += new System.Windows.RoutedEventHandler(this.mnuXps_Click);
                    break;
                case 32:
                    this.menuDupPdf = ((System.Windows.Controls.MenuItem)(target));
                    ((System.Windows.Controls.MenuItem)(this.menuDupPdf)).Click += new System.Windows.RoutedEventHandler(this.menuDupPdf_Click);
                    break;
                case 33:
                    this.menuBlankPdf = ((System.Windows.Controls.MenuItem)(target));
                    ((System.Windows.Controls.MenuItem)(this.menuBlankPdf)).Click += new System.Windows.RoutedEventHandler(this.menuBlankPdf_Click);
                    break;
                case 34:
                    this.menuRevertToSave = ((System.Windows.Controls.MenuItem)(target));
                    ((System.Windows.Controls.MenuItem)(this.menuRevertToSave)).Click += new System.Windows.RoutedEventHandler(this.menuRevertToSave_Click);
                    break;
                case 35:
                    this.menuDocProp = ((System.Windows.Controls.MenuItem)(target));
                    ((System.Windows.Controls.MenuItem)(this.menuDocProp)).Click += new System.Windows.RoutedEventHandler(this.menuDocProp_Click);
                    break;
                case 36:
                    this.menuPrint = ((System.Windows.Controls.MenuItem)(target));
                    break;
                case 37:
                    this.menuExit = ((System.Windows.Controls.MenuItem)(target));
                    break;
                case 38:
                    this.btnHome = ((System.Windows.Controls.Button)(target));
                    break;
                case 39:
                    this.btnEdit = ((System.Windows.Controls.Button)(target));
                    ((System.Windows.Controls.Primitives.ButtonBase)(this.btnEdit)).Click += new System.Windows.RoutedEventHandler(this.btnEdit_Click);
                    break;
                case 40:
                    this.btnAnnotate = ((System.Windows.Controls.Button)(target));
                    ((System.Windows.Controls.Primitives.ButtonBase)(this.btnAnnotate)).Click += new System.Windows.RoutedEventHandler(this.btnAnnotate_Click);
                    break;
                case 41:
                    this.btnConvert = ((System.Windows.Controls.Button)(target));
                    ((System.Windows.Controls.Primitives.ButtonBase)(this.btnConvert)).Click += new System.Windows.RoutedEventHandler(this.btnConvert_Click);
                    break;
                case 42:
                    this.btnViews = ((System.Windows.Controls.Button)(target));
                    ((System.Windows.Controls.Primitives.ButtonBase)(this.btnViews)).Click += new System.Windows.RoutedEventHandler(this.btnViews_Click);
                    break;
                case 43:
                    this.btnPages = ((System.Windows.Controls.Button)(target));
                    ((System.Windows.Controls.Primitives.ButtonBase)(this.btnPages)).Click += new System.Windows.RoutedEventHandler(this.btnPages_Click);
                    break;
                case 44:
                    this.btnCreate = ((System.Windows.Controls.Button)(target));
                    ((System.Windows.Controls.Primitives.ButtonBase)(this.btnCreate)).Click += new System.Windows.RoutedEventHandler(this.btnCreate_Click);
                    break;
                case 45:
                    this.btnMerge = ((System.Windows.Controls.Button)(target));
                    ((System.Windows.Controls.Primitives.ButtonBase)(this.btnMerge)).Click += new System.Windows.RoutedEventHandler(this.BtnMerge_Click);
                    break;
                case 46:
                    this.btnSecurity = ((System.Windows.Controls.Button)(target));
                    ((System.Windows.Controls.Primitives.ButtonBase)(this.btnSecurity)).Click += new System.Windows.RoutedEventHandler(this.btnSecurity_Click);
                    break;
                case 47:
                    this.btnForms = ((System.Windows.Controls.Button)(target));
                    ((System.Windows.Controls.Primitives.ButtonBase)(this.btnForms)).Click += new System.Windows.RoutedEventHandler(this.btnForms_Click);
                    break;
                case 48:
                    this.btnSplit = ((System.Windows.Controls.Button)(target));
                    ((System.Windows.Controls.Primitives.ButtonBase)(this.btnSplit)).Click += new System.Windows.RoutedEventHandler(this.btnSplit_Click);
                    break;
                case 49:
                    this.btnExtract = ((System.Windows.Controls.Button)(target));
                    ((System.Windows.Controls.Primitives.ButtonBase)(this.btnExtract)).Click += new System.Windows.RoutedEventHandler(this.btnExtract_Click);
                    break;
                case 50:
                    this.btnRemove = ((System.Windows.Controls.Button)(target));
                    ((System.Windows.Controls.Primitives.ButtonBase)(this.btnRemove)).Click += new System.Windows.RoutedEventHandler(this.btnRemove_Click);
                    break;
                case 51:
                    this.btnRotate = ((System.Windows.Controls.Button)(target));
                    ((System.Windows.Controls.Primitives.ButtonBase)(this.btnRotate)).Click += new System.Windows.RoutedEventHandler(this.btnRotate_Click);
                    break;
                case 52:
                    this.btnTools = ((System.Windows.Controls.Button)(target));
                    ((System.Windows.Controls.Primitives.ButtonBase)(this.btnTools)).Click += new System.Windows.RoutedEventHandler(this.btnTools_Click);
                    break;
                case 53:
                    this.stkUpgradeStandard = ((System.Windows.Controls.StackPanel)(target));
                    break;
                case 54:
                    this.seperator2 = ((System.Windows.Controls.TextBlock)(target));
                    break;
                case 55:
                    this.txtUpdrade = ((System.Windows.Controls.TextBlock)(target));
                    ((System.Windows.UIElement)(this.txtUpdrade)).PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.txtUpdrade_PreviewMouseLeftButtonDown);
                    break;
                case 56:
                    this.stkTrial = ((System.Windows.Controls.StackPanel)(target));
                    break;
                case 57:
                    this.lblRemainingDays = ((System.Windows.Controls.TextBlock)(target));
                    break;
                case 58:
                    this.btn_upgradertofullver = ((System.Windows.Controls.Button)(target));
                    ((System.Windows.Controls.Primitives.ButtonBase)(this.btn_upgradertofullver)).Click += new System.Windows.RoutedEventHandler(this.btn_upgradertofullver_Click);
                    break;
                case 59:
                    this.stkMainControlload = ((System.Windows.Controls.Grid)(target));
                    ((System.Windows.UIElement)(this.stkMainControlload)).PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(this.stkMainControlload_PreviewMouseDown_1);
                    break;
                case 60:
                    this.oHome = ((AdvancedPDFEditor.UserControls.ucHome)(target));
                    break;
                case 61:
                    this.oMain = ((AdvancedPDFEditor.UserControls.ucMain)(target));
                    break;
                case 62:
                    this.pnlRightMenu = ((System.Windows.Controls.Border)(target));
                    break;
                case 63:
                    this.AppMenu = ((AdvancedPDFEditor.UserControls.ucMenuOptions)(target));
                    break;
                default:
                    this.bool_4 = true;
                    break;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IStyleConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 3:
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.method_30);
                    break;
                case 4:
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.method_30);
                    break;
                case 5:
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.method_30);
                    break;
            }
        }

        public void SyncAdditionalFiles()
        {
            try
            {
                try
                {
                    string sourcePath = Path.Combine(cGlobalSettings.smethod_74(), "SetUserFTA.exe");
                    string destination = Path.Combine(cGlobalSettings.smethod_52(), "SetUserFTA.exe");
                    if (!File.Exists(destination))
                    {
                        cGlobalSettings.cLogger_0.method_15("Copy FTA files from appexepath to appdata", false, true);
                        File.Copy(sourcePath, destination);
                    }
                }
                catch (Exception ex)
                {
                    cGlobalSettings.cLogger_0.method_16("Unable to copy FTA files", ex, true);
                }
                try
                {
                    string icon = Path.Combine(cGlobalSettings.smethod_74(), "signature_file_icon.png");
                    string newIcon = Path.Combine(cGlobalSettings.smethod_52(), "signature_file_icon.png");
                    string defaultIcon = Path.Combine(cGlobalSettings.smethod_74(), "signature_icon_bg-2.png");
                    string bgIcon = Path.Combine(cGlobalSettings.smethod_52(), "signature_icon_bg-2.png");
                    if (!File.Exists(newIcon))
                    {
                        cGlobalSettings.cLogger_0.method_15("Copy dsc files from appexepath to appdata", false, true);
                        File.Copy(icon, newIcon);

                    }
                    if (!File.Exists(bgIcon))
                    {
                        cGlobalSettings.cLogger_0.method_15("Copy dsc files from appexepath to appdata", false, true);
                        File.Copy(defaultIcon, bgIcon);

                    }
                }
                catch (Exception ex)
                {
                    cGlobalSettings.cLogger_0.method_16("Unable to copy Dsc files", ex, true);
                }
                try
                {
                    string sourceIni = Path.Combine(cGlobalSettings.smethod_74(), "Update.ini");
                    string destinationIni = Path.Combine(cGlobalSettings.smethod_52(), "Update.ini");
                    if (!File.Exists(destinationIni))
                    {
                        cGlobalSettings.cLogger_0.method_15("Copy iNi_Update files from appexepath to appdata", false, true);
                        File.Copy(sourceIni, destinationIni);
                    }
                }
                catch (Exception ex)
                {
                    cGlobalSettings.cLogger_0.method_16("Unable to copy update ini files", ex, true);
                }
                try
                {
                    string sourceIni = Path.Combine(cGlobalSettings.smethod_74(), "spehkey.ini");
                    string destinationIni = Path.Combine(cGlobalSettings.smethod_52(), "spehkey.ini");
                    if (!File.Exists(destinationIni))
                    {
                        cGlobalSettings.cLogger_0.method_15("Copy iNi_spehkey files from appexepath to appdata", false, true);
                        File.Copy(sourceIni, destinationIni);
                    }

                }
                catch (Exception ex)
                {
                    cGlobalSettings.cLogger_0.method_16("Unable to copy spehkey ini files", ex, true);
                }
                try
                {
                    string x64bitqpdfpath = string.Empty;
                    string sourceQpdfls = Path.Combine(cGlobalSettings.smethod_74(), "qpdf");
                    string destinationQpdf = Path.Combine(cGlobalSettings.smethod_52(), "qpdf");
                    if (!Utility.smethod_4())
                    {
                        x64bitqpdfpath = "qpdf\\x86\\qpdf.exe";
                        cGlobalSettings.cLogger_0.method_17("32 bit OS", false);
                    }
                    else
                    {
                        x64bitqpdfpath = "qpdf\\x64\\qpdf.exe";
                        cGlobalSettings.cLogger_0.method_17("64 bit OS", false);
                    }
                    string destination = Path.Combine(cGlobalSettings.smethod_52(), x64bitqpdfpath);

                    if (!File.Exists(destination))
                    {
                        cGlobalSettings.cLogger_0.method_15("Copy qpdf from appexepath to appdata", false, true);
                        if (!Directory.Exists(destinationQpdf))
                            Directory.CreateDirectory(destinationQpdf);

                        DirectoryInfo sourceofQpdf = new DirectoryInfo(sourceQpdfls);
                        DirectoryInfo qpdfDir = new DirectoryInfo(destinationQpdf);
                        CopyAll(sourceofQpdf, qpdfDir);

                    }
                }
                catch (Exception ex)
                {
                    cGlobalSettings.cLogger_0.method_16("Unable to copy Qpdf", ex, true);
                }
                try
                {
                    string defaultPath = Path.Combine(cGlobalSettings.smethod_74(), "Helper");
                    string helperPath = Path.Combine(cGlobalSettings.smethod_52(), "Helper");
                    string destinationPath = Path.Combine(cGlobalSettings.smethod_52(), "Helper\\OCRHelper");
                    string sourcePath = Path.Combine(cGlobalSettings.smethod_74(), "Helper\\OCRHelper");

                    if (!File.Exists(destinationPath) && File.Exists(sourcePath))
                    {
                        cGlobalSettings.cLogger_0.method_15("Copy Searchable Pdf from appexepath to appdata", false, true);
                        if (!Directory.Exists(helperPath))
                            Directory.CreateDirectory(helperPath);

                        DirectoryInfo OcrpdfPath = new DirectoryInfo(defaultPath);
                        DirectoryInfo qpdfDir = new DirectoryInfo(helperPath);
                        CopyAll(OcrpdfPath, qpdfDir);

                    }
                }
                catch (Exception ex)
                {
                    cGlobalSettings.cLogger_0.method_16("Unable to copy Searchable Pdf", ex, true);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("SyncAdditionalFiles()", ex, true);
            }
        }
        public static void CopyAll(DirectoryInfo source, DirectoryInfo target)
        {
            Directory.CreateDirectory(target.FullName);

            // Copy each file into the new directory.
            foreach (FileInfo fi in source.GetFiles())
            {
                Console.WriteLine(@"Copying {0}\{1}", target.FullName, fi.Name);
                fi.CopyTo(Path.Combine(target.FullName, fi.Name), true);
            }

            // Copy each subdirectory using recursion.
            foreach (DirectoryInfo diSourceSubDir in source.GetDirectories())
            {
                var nextTargetSubDir = target.CreateSubdirectory(diSourceSubDir.Name);
                CopyAll(diSourceSubDir, nextTargetSubDir);
            }
        }

        private void method_102()
        {
            try
            {
                method_96();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("Unable to Launch 32 bit helper exe:", ex, true);
            }
        }
        private void method_103()
        {
            OqtzvRtOrd();
        }

        private void method_104()
        {
            if (!backgroundWorker_0.IsBusy)
                backgroundWorker_0.RunWorkerAsync(false);
        }

        private void method_101()
        {
            SyncAdditionalFiles();
        }

        private void method_105()
        {
            try
            {
                cGlobalSettings.cLogger_0.method_15("...param actrefresh loaded...", false, true);
                method_6(string.Empty);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("error:", ex, true);
            }
        }
        private void nGdffqjonbP()
        {
            try
            {
                cGlobalSettings.cLogger_0.method_15("...param activate loaded...", false, true);
                if (File.Exists(App.string_3))
                {
                    cGlobalSettings.cLogger_0.method_15("...App.strXmlPathAction:..." + App.string_3, false, true);
                    string xmlpath = File.ReadAllText(App.string_3);
                    string commonPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                    string kvopath = Path.Combine(commonPath, "Drarotec", "TelveVio");
                    string actInfoPath = Path.Combine(kvopath, "ActInfo.ini");
                    var myIni = new cIniFile(actInfoPath);
                    if (File.Exists(actInfoPath))
                    {
                        string key = (myIni.IniReadValue("app", "Key"));
                        method_92(key.Trim(), xmlpath);

                        if (KVO.smethod_4("DrarotecAgentService"))
                        {
                            ServiceController sc = new ServiceController("DrarotecAgentService");
                            if (sc.Status == ServiceControllerStatus.Running)
                                sc.ExecuteCommand(151);
                        }

                        cGlobalSettings.cLogger_0.method_15("...xml activation completed....", false, true);
                    }
                    else
                        cGlobalSettings.cLogger_0.method_15("...actinfo.ini not found....", false, true);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("error:", ex, true);
            }
        }
        private void method_106()
        {
            try
            {
                cGlobalSettings.cLogger_0.method_15("...param unregister loaded...", false, true);
                method_91();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("error:", ex, true);
            }
        }
        private void method_107()
        {
            try
            {
                if (!string.IsNullOrEmpty(App.string_4))
                {
                    cGlobalSettings.cLogger_0.method_15("...param licensekey loaded...", false, true);
                    cGlobalSettings.cLogger_0.method_15("...App.strLicenseKey received...", false, true);
                    method_92(App.string_4, string.Empty);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("error:", ex, true);
            }
        }
        private void method_108()
        {
            if(oHeader != null)
                this.oHeader.method_0();
            if (this.oHome != null)
                (oHome as ucHome).method_2();
            if ((App.object_0 != null))
            {
                (App.object_0 as MainWindow).method_72();
            }
        }
        private void method_109()
        {
            if (oHeader != null)
                this.oHeader.method_0();
            if (this.oHome != null)
                (oHome as ucHome).method_2();
        }
        private void method_110()
        {
            if ((App.object_0 != null))
            {
                btn_upgradertofullver.Visibility = Visibility.Collapsed;
                this.lblRemainingDays.Text = string.Empty;
            }
        }
    }
}
