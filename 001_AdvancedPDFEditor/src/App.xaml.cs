// The program's start: App turns the command line into the statics that the MainWindow
// constructor, zControl_Loaded and OnContentRendered read, hands a second instance over to the
// first (WinSingleInstance), and holds the state the rest of the code reaches through App.X.
// Callers of other names for the same thing were pointed at these definitions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using AdvancedPDFEditor;
using AdvancedPDFEditor.ViewModel;
using AdvancedPDFEditor.Views;
using cSingleInstanceAppMutex;

namespace TelveVio
{
    public partial class App : Application
    {
        #region Shared state

        /// <summary>The main window; set by the MainWindow constructor.</summary>
        public static MainWindow object_0;

        /// <summary>The document-password window (frmPasswordProtect) opened by smethod_2; its Tag is the tab id.</summary>
        public static Window kwMnjaqlJr;

        /// <summary>The application view-model; TabsViewModel holds the open tabs.</summary>
        public static ApplicationViewModel AppViewModel = new ApplicationViewModel();

        /// <summary>The tracking object.</summary>
        public static cTracking cTracking_0 = new cTracking();

        /// <summary>Set by the WndProc action 6 once the IO file is handed to its thread.</summary>
        public static bool ProcessMessage;

        /// <summary>Lets the trial watermark be skipped on load; never set here.</summary>
        public static bool HardcodedPDFWaterMarkAllowed;

        #endregion

        #region Start-up state (command line)

        /// <summary>install mode: after-install pages and settings from the update INI.</summary>
        public static bool bool_0;
        /// <summary>after install: open the after-install page inside the app.</summary>
        public static bool bool_1;
        /// <summary>after install: open the after-install page in the browser.</summary>
        public static bool bool_2;
        /// <summary>virtual printer: string_0 is the printer's ini.</summary>
        public static bool bool_3;
        /// <summary>task mode: the settings' relaunch (/exepath"..." /createstartup ...) is handed to cTasksHelper.</summary>
        public static bool bool_4;
        /// <summary>first install: the update INI's [application] settings are stored.</summary>
        public static bool bool_6;
        /// <summary>silent scan: no after-install pages.</summary>
        public static bool bool_7;
        /// <summary>crash report: string_7 is the crash file.</summary>
        public static bool bool_8;
        /// <summary>the update worker was started with stopApp.</summary>
        public static bool bool_9;
        /// <summary>an update is available and not yet offered; /updatecheck sets it, so a check that offers none ends the program.</summary>
        public static bool bool_10;
        /// <summary>update-check mode.</summary>
        public static bool bool_11;
        /// <summary>open Settings after start.</summary>
        public static bool bool_12;
        /// <summary>open the purchase page (string_1 button, string_2 product).</summary>
        public static bool bool_13;
        /// <summary>nag mode: tracking and the registration window.</summary>
        public static bool bool_14;
        /// <summary>actrefresh mode.</summary>
        public static bool bool_15;
        /// <summary>activate mode: string_3 is the action XML.</summary>
        public static bool bool_16;
        /// <summary>unregister mode.</summary>
        public static bool bool_17;
        /// <summary>buy mode: tracking, purchase page and the registration window.</summary>
        public static bool WiWnhiBprs;

        /// <summary>virtual printer ini.</summary>
        public static string string_0 = string.Empty;
        /// <summary>button name (tracking / purchase url).</summary>
        public static string string_1 = string.Empty;
        /// <summary>product/window name (tracking / purchase url).</summary>
        public static string string_2 = string.Empty;
        /// <summary>strXmlPathAction: the activate mode's XML.</summary>
        public static string string_3 = string.Empty;
        /// <summary>strLicenseKey: the licensekey mode's key.</summary>
        public static string string_4 = string.Empty;
        /// <summary>strAgentKey.</summary>
        public static string string_6 = string.Empty;
        /// <summary>crash file.</summary>
        public static string string_7 = string.Empty;

        /// <summary>PDF to open (command line or handed over by a second instance).</summary>
        public static string InputPDFPath = string.Empty;
        /// <summary>path= of a handed-over command line.</summary>
        public static string InputFilePath = string.Empty;
        public static string VirtualPrinterName = string.Empty;
        public static string VirtualDriverPath = string.Empty;
        public static string UserEmail = string.Empty;
        public static string LicenseKey = string.Empty;

        #endregion

        private static WinSingleInstance winSingleInstance_0;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            int action = smethod_4(e.Args);
            winSingleInstance_0 = new WinSingleInstance("TelveVio");
            bool commandMode = bool_4 || bool_15 || bool_16 || bool_17 || !string.IsNullOrEmpty(string_4);
            if (!commandMode && !winSingleInstance_0.IsFirstInstance())
            {
                // A second instance writes its command line to the "param" setting (the file first,
                // then nagname=, licensekey=, path=), which the first instance's WndProc reads
                // (ReadInstanceParams), and tells it what to do.
                string first = action == 11 ? string_0 : InputPDFPath;
                string param = string.Join("|", first, "nagname=" + UserEmail, "licensekey=" + LicenseKey, "path=" + InputFilePath);
                cGlobalSettings.smethod_61("param", param, Microsoft.Win32.RegistryValueKind.String);
                winSingleInstance_0.ShowFirstInstance(action);
                Shutdown();
                return;
            }
            LoadSettings();
            if (bool_4)
            {
                new AdvancedPDFEditor.Helper.cTasksHelper(e.Args);
                Shutdown();
                return;
            }
            AppViewModel.InitMultiTabViewModel();
            MainWindow window = new MainWindow();
            MainWindow = window;
            window.Show();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            winSingleInstance_0?.Release();
            base.OnExit(e);
        }

        /// <summary>The program's set-up before its window: log, working folders and user files
        /// (cGlobalSettings.smethod_23), the UI language (smethod_38), then the licence state the header reads.</summary>
        public static void LoadSettings()
        {
            cGlobalSettings.smethod_23();
            cGlobalSettings.smethod_38();
            cGlobalSettings.clsFeatureControl_0.method_10();
        }

        /// <summary>
        /// Reads the command line into the statics; returns the WM_SHOWFIRSTINSTANCE action a
        /// second instance hands over (1 open PDF, 2 settings, 3 show, 11 virtual printer).
        /// Switches may start with / or -; a value follows its switch or comes after '='.
        /// </summary>
        public static int smethod_4(string[] args)
        {
            int action = 3;
            for (int i = 0; i < args.Length; i++)
            {
                string arg = args[i].Trim();
                string name = arg.TrimStart('/', '-').ToLower();
                string value = string.Empty;
                int eq = name.IndexOf('=');
                if (eq > 0)
                {
                    value = arg.TrimStart('/', '-').Substring(eq + 1);
                    name = name.Substring(0, eq);
                }
                else if (i + 1 < args.Length && !args[i + 1].StartsWith("/") && !args[i + 1].StartsWith("-"))
                {
                    value = args[i + 1];
                }
                bool usedValue = eq <= 0 && value.Length > 0;
                switch (name)
                {
                    case "actrefresh": bool_15 = true; usedValue = false; break;
                    case "activate": bool_16 = true; string_3 = value; break;
                    case "unregister": bool_17 = true; usedValue = false; break;
                    case "licensekey": string_4 = value; LicenseKey = value; break;
                    case "install": bool_0 = true; usedValue = false; break;
                    case "firstinstall": bool_0 = true; bool_6 = true; usedValue = false; break;
                    case "afterinstall": bool_2 = true; usedValue = false; break;
                    case "afterinstallinapp": bool_1 = true; usedValue = false; break;
                    case "silentscan": bool_7 = true; usedValue = false; break;
                    case "updatecheck": bool_11 = true; bool_10 = true; usedValue = false; break;
                    case "settings": bool_12 = true; action = 2; usedValue = false; break;
                    case "upgrade": bool_13 = true; string_1 = value; break;
                    case "nag": bool_14 = true; string_2 = value; break;
                    case "buy": WiWnhiBprs = true; string_2 = value; break;
                    case "button": string_1 = value; break;
                    case "virtualprinter": bool_3 = true; string_0 = value; VirtualPrinterName = value; action = 11; break;
                    case "crash": bool_8 = true; string_7 = value; break;
                    case "createstartup": case "deletestartup": case "createautoupdate": case "deleteautoupdate":
                    case "createvirtualprinter": case "deletevirtualprinter": bool_4 = true; usedValue = false; break;
                    case "email": UserEmail = value; break;
                    case "driver": VirtualDriverPath = value; break;
                    case "path": InputFilePath = value; break;
                    default:
                        usedValue = false;
                        if (!arg.StartsWith("/") && !arg.StartsWith("-") && System.IO.File.Exists(arg))
                        {
                            InputPDFPath = arg;
                            action = 1;
                        }
                        break;
                }
                if (usedValue)
                    i++;
            }
            return action;
        }

        #region Static helpers

        /// <summary>Releases memory: after closing tabs, conversions and before exit.</summary>
        public static void smethod_0()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        /// <summary>
        /// Asks for the password of a protected document in tab tabId: securityMode 0 opens the
        /// document (user password), 1 unlocks its permissions (owner password), 2 removes the
        /// password. The window is kwMnjaqlJr; it closes itself through smethod_3.
        /// </summary>
        public static void smethod_2(Window owner, int tabId, int securityMode = 1)
        {
            try
            {
                frmPasswordProtect window = new frmPasswordProtect();
                window.SecurityMode = securityMode;
                window.Tag = tabId.ToString();
                if (owner != null && owner.IsLoaded)
                    window.Owner = owner;
                kwMnjaqlJr = window;
                window.ShowDialog();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("App::smethod_2", ex, true);
            }
        }

        /// <summary>Closes the password window; bCloseTab closes its tab too (the document cannot be opened).</summary>
        public static void smethod_3(bool bCloseTab)
        {
            try
            {
                Window window = kwMnjaqlJr;
                kwMnjaqlJr = null;
                if (window == null)
                    return;
                if (bCloseTab && window.Tag != null && int.TryParse(window.Tag.ToString(), out int tabId))
                {
                    TabItemModel tab = AppViewModel.TabsViewModel.MultiTabItems?.FirstOrDefault(x => x.TabItemID == tabId);
                    if (tab != null)
                        AppViewModel.TabsViewModel.CloseTab(tab);
                }
                window.Close();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("App::smethod_3", ex, true);
            }
        }

        /// <summary>Downloads the conversion components (Aspose.PDF.dll and the rest); true when they are there afterwards.</summary>
        public static bool DownloadConversionComponents(int iOwner)
        {
            smethod_6(null, iOwner);
            return System.IO.File.Exists(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Aspose.PDF.dll"));
        }

        /// <summary>Downloads the OCR components; true when the OCR model is there afterwards.</summary>
        public static bool smethod_5(int iOwner)
        {
            smethod_6(eRuntimeDownloadType.OCR, iOwner);
            return System.IO.File.Exists(System.IO.Path.Combine(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "source\\models"), "OCR.model"));
        }

        private static void smethod_6(eRuntimeDownloadType? downloadType, int iOwner)
        {
            try
            {
                frmComponentProgress window = new frmComponentProgress();
                if (downloadType.HasValue)
                    window.method_1(downloadType.Value);
                window.method_3(ConverterHelper.GetComponentDownloads(downloadType));
                if (iOwner > 0 && object_0 != null)
                    window.Owner = object_0;
                window.ShowDialog();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("App::DownloadComponents", ex, true);
            }
        }

        /// <summary>Installs a licence key the update server offers: it goes through the activation server like any key.</summary>
        public static bool smethod_8()
        {
            return new cArmadilloHelper().KeyValidatorMethodTrueFile(string.Empty, cGlobalSettings.cRegDetails.Key, true);
        }

        /// <summary>Clears the command-line state after a failed restart, so the running window starts plain.</summary>
        public static void RestartResetValues()
        {
            bool_0 = bool_1 = bool_2 = bool_3 = bool_4 = bool_6 = bool_7 = bool_8 = bool_11 = bool_12 = bool_13 = bool_14 = bool_15 = bool_16 = bool_17 = WiWnhiBprs = false;
            string_0 = string_1 = string_2 = string_3 = string_4 = string_7 = string.Empty;
            InputPDFPath = InputFilePath = LicenseKey = string.Empty;
        }

        /// <summary>Re-reads the licence state into the feature locks after a licence change.</summary>
        public static void DoFeatureControl()
        {
            try
            {
                cGlobalSettings.clsFeatureControl_0?.method_14();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("App::DoFeatureControl", ex, true);
            }
        }

        /// <summary>After a successful activation: reloads the feature state.</summary>
        public static void InitiateStorageHandler()
        {
            DoFeatureControl();
        }

        #endregion
    }
}
