/*
 * Reads and writes named settings through cGlobalSettings helpers, tagging each write with a
 * RegistryValueKind. Instance members go through smethod_61, smethod_63, smethod_65 and
 * smethod_66, while the static members use smethod_60 and smethod_62. SetUserName and
 * SetFreeAppTrialKey also repeat their write through smethod_69. GetSetupType and GetUserName log
 * read exceptions and return their default, and the string getters turn a null or empty value into
 * "".
 */
using System;
using Microsoft.Win32;
using System.Windows;
using System.Security;
using System.Windows.Forms;

namespace AdvancedPDFEditor
{
    public class cRegistrySettings
    {
        public void SaveSettings()
        {
            try
            {
                // The writes run in sequence, so an exception from one skips all later writes in
                // this method. The exception is logged, not rethrown.
                cGlobalSettings.smethod_61("Key", cGlobalSettings.cRegDetails.Key, RegistryValueKind.String);
                cGlobalSettings.smethod_61("Expired", Convert.ToInt32(cGlobalSettings.cRegDetails.smethod_5()), RegistryValueKind.DWord);
                // REGVER and REGVER-UNINSTALL both receive the same smethod_1 value converted to
                // int.
                cGlobalSettings.smethod_61("REGVER", Convert.ToInt32(cGlobalSettings.cRegDetails.smethod_1()), RegistryValueKind.DWord);

                cGlobalSettings.smethod_61("REGVER-UNINSTALL", Convert.ToInt32(cGlobalSettings.cRegDetails.smethod_1()), RegistryValueKind.DWord);

                // The MaxFixLimit name holds the value returned by GetCounter.
                cGlobalSettings.smethod_61("MaxFixLimit", cGlobalSettings.cRegDetails.GetCounter(), RegistryValueKind.DWord);
                // StartupPath is the folder of the running executable.
                cGlobalSettings.smethod_61("InstalledPath", System.Windows.Forms.Application.StartupPath, RegistryValueKind.String);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("SaveSettings:: exception: ", ex, true);
            }
        }

        /// <summary>
        /// The value is an int widened to long. It is 1 when the read throws, and 1 is also the
        /// default passed to smethod_66.
        /// </summary>
        public long GetSetupType()
        {
            int num = 1;
            try
            {
                num = Convert.ToInt32(cGlobalSettings.smethod_66("setup_type", 1));
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("cRegistrySettings:: GetSetupType", ex, true);
            }
            return num;
        }

        public string FirstInstallDate
        {
            get
            {
                // Convert.ToString of a null object yields "", so both the null and the empty case
                // return "".
                string text = Convert.ToString(cGlobalSettings.smethod_63("FirstInstallDate", ""));
                if (!string.IsNullOrEmpty(text))
                {
                    return text;
                }
                return "";
            }
            set
            {
                cGlobalSettings.smethod_61("FirstInstallDate", value, RegistryValueKind.String);
            }
        }

        public string RegisterDate
        {
            get
            {
                string text = Convert.ToString(cGlobalSettings.smethod_63("registerdate", ""));
                if (!string.IsNullOrEmpty(text))
                {
                    return text;
                }
                return "";
            }
            set
            {
                cGlobalSettings.smethod_61("registerdate", value, RegistryValueKind.String);
            }
        }

        public string Bdts
        {
            get
            {
                string text = Convert.ToString(cGlobalSettings.smethod_63("bdts", ""));
                if (string.IsNullOrEmpty(text))
                {
                    return "";
                }
                return text;
            }
            set
            {
                cGlobalSettings.smethod_61("bdts", value, RegistryValueKind.String);
            }
        }

        public void LoadSettings()
        {
            try
            {
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("cRegistrySettings:: LoadSettings: ", ex, true);
            }
        }

        /// <summary>
        /// Defaults to 1 when unset. Convert.ToInt32 throws if the stored value is a non-numeric
        /// string.
        /// </summary>
        public static int IsServerInformedForFreeCleaning
        {
            get
            {
                return Convert.ToInt32(cGlobalSettings.smethod_60("IsServerInformedForFreeCleaning", 1));
            }
            set
            {
                cGlobalSettings.smethod_62("IsServerInformedForFreeCleaning", value, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// Defaults to 0 when unset, and the setter stores the value as a DWord.
        /// </summary>
        public static int IsFreeCleanDone
        {
            get
            {
                return Convert.ToInt32(cGlobalSettings.smethod_60("IsFreeCleanDone", 0));
            }
            set
            {
                cGlobalSettings.smethod_62("IsFreeCleanDone", value, RegistryValueKind.DWord);
            }
        }

        public static string GetFreeAppTrialKey()
        {
            // The enum member's ToString gives the name "FreeAppTrialKey", which all three
            // trial-key methods share.
            return Convert.ToString(cGlobalSettings.smethod_60(cClientEnum.eRegistryKeys.FreeAppTrialKey.ToString(), string.Empty));
        }

        /// <summary>
        /// The same name and value go through both smethod_62 and smethod_69.
        /// </summary>
        public static void SetFreeAppTrialKey(object value)
        {
            cGlobalSettings.smethod_62(cClientEnum.eRegistryKeys.FreeAppTrialKey.ToString(), value, RegistryValueKind.String);
            cGlobalSettings.smethod_69(cClientEnum.eRegistryKeys.FreeAppTrialKey.ToString(), value, RegistryValueKind.String);
        }

        /// <summary>
        /// Performs the same lookup as GetFreeAppTrialKey and reports true only for a non-empty
        /// value.
        /// </summary>
        public static bool HasFreeAppTrialKey()
        {
            string strData = Convert.ToString(cGlobalSettings.smethod_60(cClientEnum.eRegistryKeys.FreeAppTrialKey.ToString(), string.Empty));
            if (!string.IsNullOrEmpty(strData))
            {
                return true;
            }
            return false;
        }

        public void SetUserName(string userName)
        {
            // The second write through smethod_69 mirrors the first with the same name and value.
            cGlobalSettings.smethod_61("User Name", userName, RegistryValueKind.String);
            cGlobalSettings.smethod_69("User Name", userName, RegistryValueKind.String);
        }

        public string GetUserName()
        {
            string totalDupsSpace = string.Empty;
            try
            {
                // This reads through smethod_65, a different helper from the one used by
                // SetUserName. It returns "" when the read fails.
                totalDupsSpace = Convert.ToString(cGlobalSettings.smethod_65("User Name", ""));
                return totalDupsSpace;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("cRegistrySettings::GetTotalDuplicatesSpace", ex, true);
            }
            return totalDupsSpace;
        }
    }
}
