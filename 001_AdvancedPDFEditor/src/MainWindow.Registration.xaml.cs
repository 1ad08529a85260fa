/*
 * Turns a trial restriction mask into global disable flags, acts on license verification results,
 * undoes a registration, checks for TWAIN scanners, and runs several menu actions of the main
 * window. RegisterbyCommandlineKey verifies a key and passes the numeric result to
 * ActivationProcess, which stores the key, refreshes registration state and can show messages.
 * UnregisterApp reverses that: it clears registry values and rewrites the activation INI file
 * through SetUnregisteredActivationValues. IsScannerAttached opens a Vintasoft TWAIN device
 * manager only long enough to count devices. Most methods reach the window through App.object_0
 * and shared state in cGlobalSettings, and they log exceptions instead of throwing them.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Interactive;
using Syncfusion.Pdf.Parsing;
using Vintasoft.WpfTwain;
using AdvancedPDFEditor.Views;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;


namespace AdvancedPDFEditor
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

        #region RestrictFeaturesForFreeVersions

        /// <summary>
        /// UD function to get locked features according to TrialRestrictionFlags
        /// </summary>
        private void GetFreeRestrictFeature()
        {
            try
            {
                // The value from smethod_123 is cast to the flags enum, and Default and None are
                // tested as exact values before any single bit is looked at.
                TrialRestrictionFlags freeversionRestrictedFlags = (TrialRestrictionFlags)cGlobalSettings.smethod_123();

                // Default locks everything: the chained assignment sets all twelve disable flags
                // to true in one statement.
                if (freeversionRestrictedFlags == TrialRestrictionFlags.Default)
                {
                    cGlobalSettings.bScannerDisable =
                    cGlobalSettings.bCompareDisable =
                    cGlobalSettings.bAdvancedSecurityDisable =
                    cGlobalSettings.blnRepair =
                    cGlobalSettings.bBatchCompressDisable =
                    cGlobalSettings.bBatchWatermarkDisable =
                    cGlobalSettings.bOCRDisable =
                    cGlobalSettings.bBatchCreateDisable =
                    cGlobalSettings.bBatchConvertDisable =
                    cGlobalSettings.bBatchUnprotectDisable =
                    cGlobalSettings.bBatchProtectDisable =
                    cGlobalSettings.bEditContentDisable = true;
                }
                else if (freeversionRestrictedFlags == TrialRestrictionFlags.None)
                {
                    // None means no restriction, so the method leaves every flag as it was;
                    // nothing in this method ever resets a flag to false.
                    return;
                }
                else
                {
                    // Each bit is mapped to its own flag. For example, a mask with only
                    // OCRRestricted and ScannerRestricted set turns on just bOCRDisable and
                    // bScannerDisable and leaves the other ten untouched.
                    if (freeversionRestrictedFlags.HasFlag(TrialRestrictionFlags.EditContentRestricted)) cGlobalSettings.bEditContentDisable = true;
                    if (freeversionRestrictedFlags.HasFlag(TrialRestrictionFlags.OCRRestricted)) cGlobalSettings.bOCRDisable = true;
                    if (freeversionRestrictedFlags.HasFlag(TrialRestrictionFlags.BatchConvertRestricted)) cGlobalSettings.bBatchConvertDisable = true;
                    if (freeversionRestrictedFlags.HasFlag(TrialRestrictionFlags.BatchCreateRestricted)) cGlobalSettings.bBatchCreateDisable = true;
                    if (freeversionRestrictedFlags.HasFlag(TrialRestrictionFlags.BatchProtectRestricted)) cGlobalSettings.bBatchProtectDisable = true;
                    if (freeversionRestrictedFlags.HasFlag(TrialRestrictionFlags.BatchUnprotectRestricted)) cGlobalSettings.bBatchUnprotectDisable = true;
                    if (freeversionRestrictedFlags.HasFlag(TrialRestrictionFlags.BatchCompressRestricted)) cGlobalSettings.bBatchCompressDisable = true;
                    if (freeversionRestrictedFlags.HasFlag(TrialRestrictionFlags.BatchWatermarkRestricted)) cGlobalSettings.bBatchWatermarkDisable = true;
                    if (freeversionRestrictedFlags.HasFlag(TrialRestrictionFlags.AdvancedSecurityRestricted)) cGlobalSettings.bAdvancedSecurityDisable = true;
                    if (freeversionRestrictedFlags.HasFlag(TrialRestrictionFlags.RepairRestricted)) cGlobalSettings.blnRepair = true;
                    if (freeversionRestrictedFlags.HasFlag(TrialRestrictionFlags.CompareRestricted)) cGlobalSettings.bCompareDisable = true;
                    if (freeversionRestrictedFlags.HasFlag(TrialRestrictionFlags.ScannerRestricted)) cGlobalSettings.bScannerDisable = true;
                }
            }
            catch (Exception ex)
            {
                // If an exception is thrown partway through, the flags already set stay set.
                cGlobalSettings.cLogger_0.method_16("MainWindow:: GetFreeRestrictFeature: ", ex);
            }
        }

        #endregion RestrictFeaturesForFreeVersions

        /// <summary>
        /// Walks the pages in order and returns true at the first annotation of any page that is a
        /// loaded watermark annotation. It returns false for a document with no pages, for one with
        /// no watermark, or when reading the pages throws.
        /// </summary>
        internal bool AddOrChangeWatermarkAsText(PdfLoadedDocument loadedDocument)
        {
            int pageIndex;
            try
            {
                for (pageIndex = 0; pageIndex < loadedDocument.Pages.Count; pageIndex++)
                {
                    for (int j = 0; j < loadedDocument.Pages[pageIndex].Annotations.Count; j++)
                    {
                        if (loadedDocument.Pages[pageIndex].Annotations[j] is PdfLoadedWatermarkAnnotation == true)
                            return true;
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("MainWIndow.cs::IsWatermarkExist()", ex);
                return false;
            }

            return false;
        }
        /// <summary>
        /// Deregistration runs in this order: remove the agent subkey, clear the cloud email data,
        /// blank the stored key, reset the registration and offline-activation flags, refresh the
        /// UI, and finally write zeroed values with the current hardware hash to the INI file.
        /// </summary>
        private void UnregisterApp()
        {
            try
            {
                string subKeyAgent = @"Software\drarotec\SPE";
                // The key is opened writable only to test whether it exists; the deletion below
                // goes through Registry.CurrentUser, not through this handle.
                RegistryKey regGotagentRow = Registry.CurrentUser.OpenSubKey(subKeyAgent, true);
                if (regGotagentRow != null)
                {
                    try
                    {
                        // With throwOnMissingSubKey set to true the call throws if the key is
                        // gone, and it also throws if the key has child subkeys. The inner catch
                        // lets the rest of the unregistration continue in both cases.
                        Registry.CurrentUser.DeleteSubKey(subKeyAgent, true);
                    }
                    catch (Exception ex)
                    {
                        cGlobalSettings.cLogger_0.method_16("MainWIndow:: Unable to delete SPE agent folder", ex);
                    }
                }

                KeyValidator.DeleteEmailDataReceivedFromCloud();
                // The Key value is overwritten with an empty string rather than deleted, and
                // nothing is written when the product key itself is absent.
                RegistryKey regGota = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Drarotec\Drarotec Pdf Editor", true);
                if (regGota != null)
                    regGota.SetValue("Key", string.Empty);
                cGlobalSettings.cRegDetails.smethod_2(false);
                cGlobalSettings.cRegDetails.SetOfflineActivation(false);
                // Dispatcher.Invoke runs synchronously on the UI thread, so the header update
                // finishes before the nag-window step starts, and the method can be called from a
                // worker thread.
                Dispatcher.Invoke(UpdateHeaderUIData);
                Dispatcher.Invoke(OpeningAlreadyOpennedNagWindow);
                // Writes "0" for the registered flag, the action id and the key, which are the
                // same INI slots a successful activation would fill.
                SetUnregisteredActivationValues("0", HardwareHash.GetUserHardwareHash(), "0", "0");
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("MainWIndow:: UnregisterApp: ", ex);
            }
        }

        /// <summary>
        /// Static helper that writes four values under section "app" of ActInfo.ini, creating the
        /// folder and an empty file first if needed. Any failure is logged and swallowed, so the
        /// caller gets no signal.
        /// </summary>
        public static void SetUnregisteredActivationValues(string isRegistered, string machineid, string action_id,
            string key)
        {
            try
            {
                // CommonApplicationData is the machine-wide folder, so these values are shared by
                // every user account on the computer.
                string commonAppData = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

                string folderName = System.IO.Path.Combine(commonAppData, "Drarotec", "TelveVio");
                if (!Directory.Exists(folderName))
                    Directory.CreateDirectory(folderName);
                string userActInfoPath = System.IO.Path.Combine(folderName, "ActInfo.ini");
                cIniFile iniFile = new cIniFile(userActInfoPath);
                // The file is created empty, and both streams are closed before the INI writes, so
                // no handle stays open while cIniFile writes to it.
                if (!File.Exists(userActInfoPath))
                {
                    FileStream fileStream = new FileStream(userActInfoPath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                    StreamWriter streamWriter = new StreamWriter(fileStream);
                    streamWriter.Write(string.Empty);
                    streamWriter.Close();
                    fileStream.Close();
                }

                // Each Write names the section and key explicitly, so the order of these four
                // calls does not change the file's content.
                iniFile.Write("app", "KeyActionId", action_id);
                iniFile.Write("app", "IsReg", isRegistered);
                iniFile.Write("app", "UserMachineId", machineid);
                iniFile.Write("app", "Key", key);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("SetUnregisteredActivationValues:", ex);
            }
        }

        /// <summary>
        /// Verifies the key against the given hardware id at register time, then hands the result
        /// to ActivationProcess with no owner window. Because showMessages keeps its default of
        /// false, this path only logs and never shows a dialog.
        /// </summary>
        private void RegisterbyCommandlineKey(string key, string hwId)
        {
            try
            {
                IntPtr WindowHandle = IntPtr.Zero;
                string pszLicenseKey = key;
                // These starting values are placeholders; the out parameters of VerifyLicense
                // overwrite them.
                cClientEnum.eKeyActionToTake uiKeyActionTaken = cClientEnum.eKeyActionToTake.KEY_RESERVED;
                int iDaysLeft = 0;
                int iClientActivationCount = 0;
                int iActivationResult = 0;
                // A zero window handle and the constant 33 are passed through unchanged to the
                // verifier.
                iActivationResult = cArmadilloHelper_0.VerifyLicense(pszLicenseKey, hwId, WindowHandle, 33, cClientEnum.eVerificationTime.Register, out uiKeyActionTaken, out iDaysLeft, out iClientActivationCount);
                ActivationProcess(iActivationResult, pszLicenseKey, uiKeyActionTaken, null);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("MainWIndow.cs:: RegisterbyCommandlineKey: ", ex);
            }
        }

        /// <summary>
        /// Performs the same agent-subkey removal as the first step of UnregisterApp, but without
        /// an outer try, so an exception from OpenSubKey reaches the caller.
        /// </summary>
        public void RemoveAgentRecordingWithID()
        {
            string subKeyAgent = @"Software\drarotec\SPE";
            RegistryKey regGotagentRow = Registry.CurrentUser.OpenSubKey(subKeyAgent, true);
            if (regGotagentRow != null)
            {
                try
                {
                    cGlobalSettings.cLogger_0.method_17("agentKey found...");
                    Registry.CurrentUser.DeleteSubKey(subKeyAgent, true);
                }
                catch (Exception ex)
                {
                    cGlobalSettings.cLogger_0.method_16("Unable to delete SPE agent folder", ex);
                }
            }
        }

        /// <summary>
        /// Every click builds a new properties window, stores it on the main window instance held
        /// in App.object_0, and opens it through Show_Progress.
        /// </summary>
        private void menuDocProp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((MainWindow)App.object_0).frmDocumentPropeties_0 = new frmDocumentPropeties();
                ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmDocumentPropeties_0, null, true);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("MainWIndow.cs::MenuDocProp_Click()", ex);
            }
        }

        /// <summary>
        /// Follows the same pattern as menuDocProp_Click: a new form for each click, shown through
        /// Show_Progress.
        /// </summary>
        private void menuSaveAsOther_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((MainWindow)App.object_0).frmSaveAsOther_0 = new frmSaveAsOther();
                ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmSaveAsOther_0, null, true);
            }

            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("MainWindow:: MenuSaveAsOther_Click: ", ex);
            }
        }

        /// <summary>
        /// Maps a PDF/A conformance level to its display label; any level not listed in the switch
        /// gets the generic "PDF/A".
        /// </summary>
        internal string GetConformance(PdfConformanceLevel ver)
        {
            string strConformance = "";
            try
            {
                switch (ver)
                {
                    case PdfConformanceLevel.Pdf_A1B:
                        strConformance = "PDF/A 1B";
                        break;       
                    case PdfConformanceLevel.Pdf_A1A:
                        strConformance = "PDF/A 1A";
                        break;
                    case PdfConformanceLevel.Pdf_A2B:
                        strConformance = "PDF/A 2B";
                        break;
                    case PdfConformanceLevel.Pdf_A2A:
                        strConformance = "PDF/A 2A";
                        break;
                    case PdfConformanceLevel.Pdf_A2U:
                        strConformance = "PDF/A 2U";
                        break;
                    case PdfConformanceLevel.Pdf_A3B:
                        strConformance = "PDF/A 3B";
                        break;
                    case PdfConformanceLevel.Pdf_A3A:
                        strConformance = "PDF/A 3A";
                        break;
                    case PdfConformanceLevel.Pdf_A3U:
                        strConformance = "PDF/A 3U";
                        break;
                    case PdfConformanceLevel.Pdf_A4:
                        strConformance = "PDF/A 4";
                        break;
                    default:
                        strConformance = "PDF/A";
                        break;
                }

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("MainWindow.cs::GetConformance()", ex);
            }
            return strConformance;
        }

        /// <summary>
        /// Reverts the active document to its saved state by reloading it from its source. Which of
        /// the two viewers is currently visible decides how the reload is done, and a reload
        /// message follows either way.
        /// </summary>
        private void menuRevertToSave_Click(object sender, RoutedEventArgs e)
        {
            PdfLoadedDocument loadDoc = null;
            MemoryStream ms = null;

            ucSingleThumbNailView ucSingleThumbDocview = cGlobalSettings.smethod_126();
            try
            {
                // When comViewer is collapsed, the Syncfusion thumbnail viewer holds the document,
                // so it is made visible and reloaded.
                if (ucSingleThumbDocview.comViewer.Visibility == Visibility.Collapsed)
                {
                    ucSingleThumbDocview.singleThumbDocViewer.Visibility = Visibility.Visible;
                    ucSingleThumbDocview.comViewer.Visibility = Visibility.Collapsed;
                    // When bool_0 is set, string_1 is passed as the password argument of the
                    // PdfLoadedDocument constructor; the viewer Load call below chooses its
                    // overload the same way.
                    if (!ucSingleThumbDocview.bool_0)
                        loadDoc = new PdfLoadedDocument(ucSingleThumbDocview.method_2());
                    else
                        loadDoc = new PdfLoadedDocument(ucSingleThumbDocview.method_2(), ucSingleThumbDocview.string_1);

                    // The source is saved into a memory stream, and the viewer is loaded from this
                    // in-memory copy.
                    ms = new MemoryStream();
                    loadDoc.Save(ms);

                    // The current document is unloaded before the new stream is loaded into the
                    // same viewer.
                    if (ucSingleThumbDocview.singleThumbDocViewer.IsLoaded)
                        ucSingleThumbDocview.singleThumbDocViewer.Unload();

                    if (!ucSingleThumbDocview.bool_0)
                        ucSingleThumbDocview.singleThumbDocViewer.Load(ms);
                    else
                        ucSingleThumbDocview.singleThumbDocViewer.Load(ms, ucSingleThumbDocview.string_1);

                    // The global dictionary entry keyed by method_0() is pointed at the newly
                    // loaded document, so other code that looks it up sees the reloaded instance
                    // and not the discarded one.
                    cGlobalSettings.dictionary_0[ucSingleThumbDocview.method_0()] = ucSingleThumbDocview.singleThumbDocViewer.LoadedDocument;
                    ucSingleThumbDocview.setPdfPages(null);
                }
                else
                {
                    // The other viewer reloads through ComPdfKit.ReloadDocument; its text-edit
                    // panel events are then cleared and the zoom is restored.
                    ComPdfKit.ReloadDocument(ucSingleThumbDocview, false, false, true);

                    var textViewer = ucSingleThumbDocview.textEditPanel;
                    if (textViewer != null)
                        textViewer.SetEvent(null);
                    // int_1 is treated as a percentage: a value of 150 gives a zoom factor of 1.5.
                    ucSingleThumbDocview.comViewer.Zoom(Convert.ToDouble(ucSingleThumbDocview.int_1) / 100.0);
                }

                cGlobalSettings.ShowReloadMessage();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("MainWindow.cs::MenuRevertToSave_Click()", ex);
            }
            finally
            {
                loadDoc = null;
                ucSingleThumbDocview = null;
                ms = null;
            }
        }


        /// <summary>
        /// If bool_0 is set but string_1 is empty, a dispatcher step runs first, and when int_0
        /// equals 3 afterwards the wait window is closed and no form opens. In every other case a
        /// new digital signature form replaces the previous one and is shown.
        /// </summary>
        public void OpenDigiSignForm()
        {
            try
            {

                ucSingleThumbNailView ucSingleThumbDocview = cGlobalSettings.smethod_126();
                if (ucSingleThumbDocview.bool_0 && string.IsNullOrEmpty(ucSingleThumbDocview.string_1))
                {
                    ((MainWindow)App.object_0).Dispatcher.Invoke(() => new MainWindow.gj { ucSingleThumbNailView_0 = ucSingleThumbDocview }.method_0());

                    // The value of int_0 is read after the synchronous Invoke has returned, so it
                    // reflects what that step set.
                    if (((MainWindow)App.object_0).int_0 == 3)
                    {
                        if (((MainWindow)App.object_0).frmWait_0 != null)
                            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, (Window)App.object_0);

                        return;
                    }
                }
                // Reached directly, or after the dispatcher step when int_0 is not 3.
                cGlobalSettings.cLogger_0.method_17("Going to Open Form...");
                ((MainWindow)App.object_0).frmCreateDigiSIgn_0 = null;
                ((MainWindow)App.object_0).frmCreateDigiSIgn_0 = new frmCreateDigiSIgn();
                ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmCreateDigiSIgn_0, null, true);

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("cActionSecurity:: OpenDigiSignForm: ", ex);
            }

        }

        /// <summary>
        /// Returns true only when the device manager opens and reports at least one device.
        /// initialisationProblem is true only when a 64-bit process finds TWAIN 2.x unavailable;
        /// every other failure reports false. The finally block closes and disposes the manager on
        /// each return path.
        /// </summary>
        public bool IsScannerAttached(out bool initialisationProblem)
        {
            try
            {

                try
                {
                    ((MainWindow)App.object_0).GetCountryAndLanguage(out var countryCode, out var languageType);
                    // The manager gets the country and language that GetCountryAndLanguage derives
                    // from the UI culture.
                    deviceManager_0 = new Vintasoft.WpfTwain.DeviceManager(this, countryCode, languageType);
                    // An IntPtr size of 4 means a 32-bit process, which uses TWAIN 1.x with no
                    // availability check; a 64-bit process needs TWAIN 2 and checks for it first.
                    if (IntPtr.Size == 4)
                    {
                        deviceManager_0.IsTwain2Compatible = false;
                        cGlobalSettings.cLogger_0.method_17("Use 32 bit devices", true);
                    }
                    else
                    {
                        deviceManager_0.IsTwain2Compatible = true;
                        cGlobalSettings.cLogger_0.method_17("Use 64 bit devices", true);
                        if (!deviceManager_0.IsTwainAvailable)
                        {
                            cGlobalSettings.cLogger_0.method_17("TWAIN device manager 2.x is not  available.", true);
                            initialisationProblem = true;
                            // The finally block still closes and disposes the manager before this
                            // return takes effect.
                            return false;
                        }
                    }

                    try
                    {
                        cGlobalSettings.cLogger_0.method_17("...device_manager opening...", true);
                        deviceManager_0.Open();
                    }
                    catch (Vintasoft.WpfTwain.TwainDeviceManagerException ex)
                    {
                        // A TwainDeviceManagerException from Open is treated as "no scanner", not
                        // as an initialisation problem.
                        deviceManager_0.Close();
                        cGlobalSettings.cLogger_0.method_16("IsScannerAttached :", ex);
                        initialisationProblem = false;
                        return false;
                    }
                    Vintasoft.WpfTwain.DeviceCollection devices = deviceManager_0.Devices;
                    cGlobalSettings.cLogger_0.method_17("Device COunt" + devices.Count);
                    // A count of zero falls through to the final return false.
                    if (devices.Count > 0)
                    {
                        initialisationProblem = false;
                        return true;
                    }
                }
                catch (Exception e)
                {
                    // Any other exception is logged and falls through to return false with
                    // initialisationProblem false.
                    cGlobalSettings.cLogger_0.method_16("MainWindow.cs::IsScannerAttached()", e);
                }
            }
            finally
            {
                deviceManager_0.Close();
                deviceManager_0.Dispose();
            }
            // Assigned here so the out parameter is set on every path that reaches the end of the
            // method.
            initialisationProblem = false;
            return false;
        }

        /// <summary>
        /// Restarts the helper program found next to the executing assembly: any running instance
        /// is killed first, a new one is started with a hidden window style, and Register is then
        /// called on the global request caller. Every exception is swallowed silently.
        /// </summary>
        private void RunHelper32bitApp()
        {
            try
            {
                KillApplication("SPEScannerHelper");
                var executingAssembly = Assembly.GetExecutingAssembly().Location;
                string exePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(executingAssembly), "SPEScannerHelper.exe");
                System.Diagnostics.Process p = new System.Diagnostics.Process();
                p.StartInfo.FileName = exePath;
                p.StartInfo.CreateNoWindow = false;
                p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                p.Start();
                cGlobalSettings.cAPERequestCaller_0.Register("Drarotec Software", "licensing@vendor.example", "YOUR_LICENSE_KEY");
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Looks up processes by name and kills only the first match. Returns true when one was
        /// found and killed, and false when none was found or the lookup or Kill threw.
        /// </summary>
        private bool KillApplication(string targetName)
        {
            try
            {
                Process[] list;
                list = Process.GetProcessesByName(targetName);
                if (list.Length == 0)
                {
                    return false;
                }
                else
                {
                    list[0].Kill();
                    return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }
        /// <summary>
        /// Maps the parent culture of the current UI culture to a TWAIN country and language,
        /// defaulting to USA and US English. For example, de-AT has parent "de", which gives
        /// Germany and German. A neutral UI culture such as "de" has the invariant culture as
        /// parent, whose empty tag matches no case and keeps the defaults.
        /// </summary>
        public void GetCountryAndLanguage(out CountryCode country, out LanguageType language)
        {
            country = CountryCode.CountryUsa;
            language = LanguageType.EnglishUSA;
            string m = CultureInfo.CurrentUICulture.Parent.IetfLanguageTag;

            switch (m)
            {
                case "de":
                    country = CountryCode.CountryGermany;
                    language = LanguageType.German;
                    break;

                case "es":
                    country = CountryCode.CountrySpain;
                    language = LanguageType.SpainSpanish;
                    break;

                case "fr":
                    country = CountryCode.CountryFrance;
                    language = LanguageType.French;
                    break;

                case "it":
                    country = CountryCode.CountryItaly;
                    language = LanguageType.Italian;
                    break;

                case "pt":
                    country = CountryCode.CountryPortugal;
                    language = LanguageType.PortugueseStandard;
                    break;

                case "ru":
                    country = CountryCode.CountryRussia;
                    language = LanguageType.Russian;
                    break;
            }
        }

        /// <summary>
        /// Copies the scanner dialog's check boxes, image count and output choice into a new
        /// ScannerProperties instance; reading IsChecked.Value assumes each check box has a
        /// definite checked state.
        /// </summary>
        public void GetScannerProperties()
        {
            try
            {
                ScannerProperties scannerSettings = new ScannerProperties();
                scannerSettings.ShowUI = ((MainWindow)App.object_0).frmGetImagesfromScanner_0.chkDefaultScannerSettings.IsChecked.Value;
                scannerSettings.useADF = ((MainWindow)App.object_0).frmGetImagesfromScanner_0.useAdfCheckBox.IsChecked.Value;
                scannerSettings.useDuplex = ((MainWindow)App.object_0).frmGetImagesfromScanner_0.useDuplexCheckBox.IsChecked.Value;

                scannerSettings.xferCount = (short)((MainWindow)App.object_0).frmGetImagesfromScanner_0.imagesToAcquireNumericUpDown.Value.Value;

                scannerSettings.Output = ((MainWindow)App.object_0).frmGetImagesfromScanner_0.Output;
            }

            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("MainWIndow:: GetScannerProperties: ", ex);
            }
        }
        /// <summary>
        /// Acts on a verification result. Result 1 first asks KeyActionChecker whether the key
        /// action is acceptable, and result 0 goes straight to key validation; any other value does
        /// nothing. Dialogs appear only when showMessages is true and are marshalled to the UI
        /// thread.
        /// </summary>
        public void ActivationProcess(int activationResult, string licenseKey, cClientEnum.eKeyActionToTake keyActionTaken, Window ownerWindow = null, bool showMessages = false)
        {
            try
            {
                switch (activationResult)
                {
                    case 1:
                        {
                            // A rejected key action skips all storing: it is turned into an
                            // activation message, which is shown or logged.
                            if (cArmadilloHelper_0.KeyActionChecker(keyActionTaken))
                            {
                                // When the validator returns false, Expired() on a fresh helper
                                // decides the outcome. If not expired, the key is stored,
                                // registration is refreshed and the KVO request is sent; if
                                // expired, the method returns without storing anything.
                                if (!cArmadilloHelper_0.KeyValidatorMethodTrueFile(string.Empty, licenseKey, true))
                                {

                                    cArmadilloHelper armadilloHelper = new cArmadilloHelper();
                                    if (!armadilloHelper.Expired())
                                    {
                                        cGlobalSettings.smethod_61("key", licenseKey,
                                            Microsoft.Win32.RegistryValueKind.String);

                                        cGlobalSettings.smethod_172();
                                        if (showMessages)
                                            ((MainWindow)App.object_0).Dispatcher.Invoke(() => new MainWindow.gk { window_0 = ownerWindow }.method_0());
                                        if (((MainWindow)App.object_0) != null)
                                            ((MainWindow)App.object_0).method_108();
                                        // iOptionValue becomes 1 only when smethod_1() is true and
                                        // BuyAction() is false, otherwise 0, and it is sent as the
                                        // string "1" or "0".
                                        int iOptionValue = 0;

                                        if (cGlobalSettings.cRegDetails.smethod_1())
                                        {
                                            if (!cGlobalSettings.cRegDetails.BuyAction())
                                                iOptionValue = 1;
                                        }
                                        KVO.CallKVOrequest(Convert.ToString(iOptionValue), HardwareHash.GetUserHardwareHash(), cGlobalSettings.smethod_43(), licenseKey);
                                    }
                                    else
                                    {
                                        if (showMessages)
                                            ((MainWindow)App.object_0).Dispatcher.Invoke(() => new MainWindow.gk { window_0 = ownerWindow }.method_2());
                                        cGlobalSettings.cLogger_0.method_17(cResourceManager.GetString("IDS_UNREGISTERMESSAGE"), true);
                                        return;
                                    }
                                }
                                else
                                {
                                    // When the validator accepts the key, the same steps run as
                                    // above, plus the activated registry value is set to "1".
                                    cGlobalSettings.smethod_61("key", licenseKey,
                                        Microsoft.Win32.RegistryValueKind.String);

                                    cGlobalSettings.smethod_172();
                                    if (showMessages)
                                        ((MainWindow)App.object_0).Dispatcher.Invoke(() => new MainWindow.gk { window_0 = ownerWindow }.method_1());
                                    if (((MainWindow)App.object_0) != null)
                                        ((MainWindow)App.object_0).method_108();

                                    cGlobalSettings.smethod_61(cGlobalSettings.strActivatedRegValueName, "1",
                                        Microsoft.Win32.RegistryValueKind.String);

                                    int iOptionValue = 0;
                                    if (cGlobalSettings.cRegDetails.smethod_1() && !cGlobalSettings.cRegDetails.BuyAction())
                                        iOptionValue = 1;

                                    KVO.CallKVOrequest(Convert.ToString(iOptionValue), HardwareHash.GetUserHardwareHash(), cGlobalSettings.smethod_43(), licenseKey);

                                }
                            }
                            else
                            {
                                // Enum.Parse on the action's number converts it to a message enum;
                                // a number with no named member still parses to that raw value
                                // instead of throwing.
                                cClientEnum.ACTIVATION_MESSAGES uiActivateMessage = (cClientEnum.ACTIVATION_MESSAGES)Enum.Parse(typeof(cClientEnum.ACTIVATION_MESSAGES), ((int)keyActionTaken).ToString());
                                string MessageActivation = cGlobal.GetActivationMessage(uiActivateMessage);
                                if (showMessages)
                                    ((MainWindow)App.object_0).Dispatcher.Invoke(() => new MainWindow.gl { string_0 = MessageActivation, apa = new MainWindow.gk { window_0 = ownerWindow } }.method_0());
                                cGlobalSettings.cLogger_0.method_17(MessageActivation, true);
                            }
                            break;
                        }
                    case 0:
                        // For result 0, a key the validator accepts is stored and registration is
                        // refreshed, with an optional success message, and the method returns.
                        if (cArmadilloHelper_0.KeyValidatorMethodTrueFile(string.Empty, licenseKey, true))
                        {
                            cGlobalSettings.smethod_61("key", licenseKey,
                                Microsoft.Win32.RegistryValueKind.String);
                            cGlobalSettings.smethod_172();
                            if (App.object_0 != null)
                                ((MainWindow)App.object_0).method_108();
                            if (showMessages)
                                ((MainWindow)App.object_0).Dispatcher.Invoke(() => new MainWindow.gk { window_0 = ownerWindow }.method_3());
                            return;
                        }
                        else
                        {
                            cArmadilloHelper cArmadilloHelper1 = new cArmadilloHelper();
                            // If the helper reports expiry, the key is not stored and only a
                            // message is shown or logged. Otherwise the key is stored silently and
                            // the method returns.
                            if (cArmadilloHelper1.Expired())
                            {
                                if (showMessages)
                                    ((MainWindow)App.object_0).Dispatcher.Invoke(() => new MainWindow.gk { window_0 = ownerWindow }.method_4());
                                cGlobalSettings.cLogger_0.method_17(cResourceManager.GetString("IDS_UNREGISTERMESSAGE"), true);
                            }
                            else
                            {
                                cGlobalSettings.smethod_61("key", licenseKey,
                                    Microsoft.Win32.RegistryValueKind.String);
                                cGlobalSettings.smethod_172();
                                if (App.object_0 != null)
                                    ((MainWindow)App.object_0).method_108();
                                return;
                            }
                        }
                        // Only the expired path of result 0 reaches this break.
                        break;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ActivationProcess()", ex);
            }
        }

        #region 


        /// <summary>
        /// Opens the edition comparison page and records a tracking event for the upgrade button.
        /// </summary>
        private void txtUpdrade_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            AppFunctions.smethod_1(@"https://www.pdfeditor.example/standard-vs-pro-version/");
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.PremimumUpgradeHomeBtn.ToString(), cTrackingParameters.eProductName.DashboardWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
        }
        /// <summary>
        /// Shows the unlock-Pro window and returns true for a registered Standard subscription when
        /// smethod_46() is also true. It also returns true after an exception, so the caller treats
        /// a failure as handled; it returns false otherwise.
        /// </summary>
        public bool checkStandrardEditionNagOpening()
        {
            try
            {
                if (cGlobalSettings.cRegDetails.smethod_1() && cGlobalSettings.cRegDetails.GetSubscriptionType() == eSubscriptionType.Standard && AppFunctions.smethod_46())
                {
                    ((MainWindow)App.object_0).Show_UnlockProFeature((Window)App.object_0);
                    return true;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("checkStandrardEditionNagOpening()", ex);
                return true;
            }
            return false;
        }


        #endregion





    }


}
