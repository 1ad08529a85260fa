using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using TelveVio;

namespace AdvancedPDFEditor
{
    // The rest of cGlobalSettings: state and getters the callers use that cGlobalSettings.cs does not hold.
    public static partial class cGlobalSettings
    {
        // Registry value names.
        public static string strActivatedRegValueName = "activated";

        public static string REGISTRY_KEY_UPGRADE_BTN_CMD_LINE = "upgradebtncmdline";

        // Update check: pause between tries (ms) and number of tries.
        public static int UpdateRetryDelay = 1000;

        public static int UpdateRetryCount = 3;

        // Features the free version locks: MainWindow.GetFreeRestrictFeature sets them from the "trf" setting
        // (TrialRestrictionFlags) each time Check_KeyStatus reads the licence state, first when the window has loaded.
        public static bool bEditContentDisable;

        public static bool bOCRDisable;

        public static bool bBatchConvertDisable;

        public static bool bBatchCreateDisable;

        public static bool bBatchProtectDisable;

        public static bool bBatchUnprotectDisable;

        public static bool bBatchCompressDisable;

        public static bool bBatchWatermarkDisable;

        public static bool bAdvancedSecurityDisable;

        public static bool bCompareDisable;

        public static bool bScannerDisable;

        // Pages chosen in the page dialogs.
        public static List<int> lstDeletedPageNumber = new List<int>();

        public static List<int> SelectedPages = new List<int>();

        public static List<int> FooterRanges = new List<int>();

        public static List<int> currentPagesInsterted = new List<int>();

        public static int MovePageNumber;

        public static List<string> InstanceParams = new List<string>();

        internal static ControlMethods.cActionPages ActionPages;

        public static eSourceType workingPDFSource;

        public static eProtectionType eProtectionType;

        public static cClientEnum.eMessageControl ShowMessageOnce;

        public static bool blnRepair;

        public static bool isAnyToolActive;

        public static bool Encrypted_OriginalFile;

        public static bool bCancelExtractImage;

        public static bool IsEditSelected;

        public static bool IsBatchConvert;

        public static bool blnIsFormsFound;

        public static bool bOCRPerformed;

        public static bool bIsRemoveNagAd;

        public static bool bIsCropPending;

        public static bool bHandCursor;

        public static bool IsCertificateSelected;

        public static bool IsMouseCaptureOn;

        public static bool isSwitch;

        public static bool isRestarted;

        public static string SelectedCertificateName;

        public static X509Certificate2 SelectedCertificate;

        // Licence and trial state, computed from cRegDetails (filled from cArmadilloHelper by smethod_172).
        public static bool IsAppInTrialMode()
        {
            return !cRegDetails.smethod_1();
        }

        public static bool IsTrailDaysRemain()
        {
            return GetNtdr() > 0;
        }

        public static bool IsPremiumNotPurchased
        {
            get { return !(cRegDetails.smethod_1() && cRegDetails.GetSubscriptionType() == eSubscriptionType.Pro); }
        }

        public static bool ISStandardExe()
        {
            return cRegDetails.GetSubscriptionType() == eSubscriptionType.Standard;
        }

        public static bool Upgardable()
        {
            return cRegDetails.smethod_1() && cRegDetails.GetSubscriptionType() == eSubscriptionType.Standard;
        }

        // Files handled under the free version's limit, kept with the other user settings.
        public static int FileLimitCountUsed
        {
            get { return smethod_164(); }
            set { smethod_165(value); }
        }

        public static bool IsLaunchedFromEasyPDF;

        // Number of documents open in tabs.
        public static int GetMainFileCount()
        {
            return App.AppViewModel.TabsViewModel.MultiTabItems == null ? 0 : App.AppViewModel.TabsViewModel.MultiTabItems.Count;
        }

        public static string GetCurrentUserName()
        {
            return System.Environment.UserName;
        }

        public static string GetTempFolderPath()
        {
            return System.IO.Path.GetTempPath();
        }

        // Wait cursor until the dispatcher is idle again (the caller's work on the UI thread is done).
        public static void SetWaitCursor()
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new System.Action(() => System.Windows.Input.Mouse.OverrideCursor = null), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
        }

        // Private-work setting (shows the conformance option in the general settings), a user setting like the others.
        public static bool IsPrivateWork()
        {
            return System.Convert.ToInt32(smethod_63("IsPrivateWork", 0)) != 0;
        }

        // Closing the main window keeps the program running in the tray unless the user chose "Exit on close" (toc, smethod_93).
        public static bool IsUserSettingsInProgress()
        {
            return !smethod_93();
        }

        // Start-up (MainWindow.Dialogs): opens the "activate with key" window when set. Nothing in the tree sets it; kept
        // with the user settings like the others (0 = no).
        public static bool UnableToLoadPDFfromChrome()
        {
            return System.Convert.ToInt32(smethod_63("UnableToLoadPDFfromChrome", 0)) != 0;
        }

        // Offline (MSI) build: File > Save as other is shown only there. Kept with the user settings; this build is one (1).
        public static bool IsOfflineMSIB()
        {
            return System.Convert.ToInt32(smethod_63("IsOfflineMSIB", 1)) != 0;
        }

        // Header undo/redo buttons after an edit: in content-edit mode (comViewer) the editor's own undo stack decides;
        // in the viewer, undo is offered once the tab has changes and redo stays as it is.
        public static void RefreshUndoRedoState()
        {
            AdvancedPDFEditor.Views.ucSingleThumbNailView view = smethod_126();
            ViewModel.TabItemModel tab = smethod_125();
            if (view == null || tab == null)
                return;
            ((MainWindow)App.object_0).Dispatcher.Invoke(delegate ()
            {
                if (view.comViewer.Visibility != System.Windows.Visibility.Collapsed && view.comViewer.Document != null)
                {
                    ((MainWindow)App.object_0).oHeader.btnUndo.IsEnabled = view.comViewer.Document.CanUndo;
                    ((MainWindow)App.object_0).oHeader.btnRedo.IsEnabled = view.comViewer.Document.CanRedo;
                }
                else
                    ((MainWindow)App.object_0).oHeader.btnUndo.IsEnabled = tab.IsSaveOptionEnabled;
            });
        }

        // One print at a time (PrintCommand): true when the calling print thread takes the named print mutex; it holds it
        // until the thread ends (an abandoned mutex is free again for the next print).
        private static System.Threading.Mutex mutex_print;

        public static bool MutexCreationMethod()
        {
            if (mutex_print == null)
                mutex_print = new System.Threading.Mutex(false, "AdvancedPDFEditor.Print");
            try
            {
                return mutex_print.WaitOne(0);
            }
            catch (System.Threading.AbandonedMutexException)
            {
                return true;
            }
        }

        // After "Revert to saved" reloaded the tab from its file: the tab has no unsaved changes any more; say so.
        public static void ShowReloadMessage()
        {
            smethod_128();
            ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_REVERTTOSAVE"), (System.Windows.Window)App.object_0, false);
        }
    }
}
