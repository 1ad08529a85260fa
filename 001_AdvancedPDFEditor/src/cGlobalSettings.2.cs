using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

namespace AdvancedPDFEditor
{
    // The rest of cGlobalSettings: state and getters the callers use that cGlobalSettings.cs does not hold.
    public static partial class cGlobalSettings
    {
        // Registry value names.
        public static string strActivatedRegValueName = "activated";

        public static string REGISTRY_KEY_UPGRADE_BTN_CMD_LINE = "upgradebtncmdline";

        // Update check: pause between tries (ms) and number of tries.
        public static int ggPtaYfwuE = 1000;

        public static int iqmtckVuJx = 3;

        // Features the free version locks (set from TrialRestrictionFlags at start).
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

        public static int iCurrentPage;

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
            return App.glEnOxfulL.FfafIhnHwLD.MultiTabItems == null ? 0 : App.glEnOxfulL.FfafIhnHwLD.MultiTabItems.Count;
        }

        public static string GetCurrentUserName()
        {
            return System.Environment.UserName;
        }

        public static string GetTempFolderPath()
        {
            return System.IO.Path.GetTempPath();
        }
    }
}
