/*
 * Holds the editor's process-wide state as public static fields and offers helpers around it. The
 * helpers manage licence details, per-user folders and files, loggers, registry-backed settings,
 * language selection, update server addresses and the currently selected document tab. Most
 * settings go through two helpers, smethod_63 to read and smethod_61 to write. Both use a per-user
 * key made by cutting the last segment off Application.UserAppDataRegistry, so values outlive
 * version changes. Startup work runs through smethod_23, which builds the loggers first because
 * nearly every catch block writes to cLogger_0, and that field stays null until smethod_28 runs.
 * None of the shared fields are locked.
 */
using AdvancedPDFEditor.AppClasses;
using AdvancedPDFEditor.Views;
using AppNotifier;
using Communication;
using ccUpdate.AppClasses;
using Microsoft.VisualBasic.Devices;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Text;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Threading;
using Syncfusion.Windows.PdfViewer;
using MyLogger;
using ScannerDeviceNS;
using Syncfusion.Licensing;
using AdvancedPDFEditor.ViewModel;
using System.Globalization;
using cSingleInstanceAppMutex;
using TelveVio;

namespace AdvancedPDFEditor
{
    public static partial class cGlobalSettings
    {

        /// <summary>
        /// Keeps the licence state in private static fields, each read and written through a getter
        /// and setter pair. smethod_172 fills it at launch from the licensing helper. DemoVersion,
        /// UpdateExpired and BuyAction combine bool_0 (the registered flag), bool_1 (the expired
        /// flag) and long_0 (the days left) into the answers other code asks for. The class is not
        /// partial, so these members are the only code that touches its private fields.
        /// </summary>
        public static class cRegDetails
        {
            /// <summary>
            /// Starts as Pro and stays so until smethod_0 stores another value.
            /// </summary>
            private static eSubscriptionType eSubscriptionType_0 = eSubscriptionType.Pro;
            /// <summary>
            /// Registered flag. smethod_172 sets it from the helper's method_0 and logs it as
            /// "Registered".
            /// </summary>
            private static bool bool_0;
            /// <summary>
            /// Days left, logged as "DaysLeft". smethod_172 fills it from KeyValidator.smethod_33
            /// when the copy is unregistered, and otherwise from the helper's method_2 narrowed to
            /// int.
            /// </summary>
            private static long long_0;
            /// <summary>
            /// Expired flag, logged as "Expired". It is read by UpdateExpired and BuyAction.
            /// </summary>
            private static bool bool_1;
            /// <summary>
            /// Counter read through GetCounter and written through smethod_7. It starts at 0.
            /// </summary>
            private static int int_0 = 0;
            /// <summary>
            /// Starts as ONLINE_ACTIVATION_NEEDED until smethod_9 replaces it.
            /// </summary>
            private static cClientEnum.ACTIVATION_STATUS activation_STATUS_0 = cClientEnum.ACTIVATION_STATUS.ONLINE_ACTIVATION_NEEDED;

            /// <summary>
            /// Licence key text, filled by smethod_172. Its log entry masks it as "****" when it is
            /// not empty.
            /// </summary>
            public static string Key { get; set; }

            public static eSubscriptionType GetSubscriptionType()
            {
                return eSubscriptionType_0;
            }

            public static void smethod_0(eSubscriptionType eSubscriptionType_1)
            {
                eSubscriptionType_0 = eSubscriptionType_1;
            }

            public static bool smethod_1()
            {
                return bool_0;
            }

            public static void smethod_2(bool bool_2)
            {
                bool_0 = bool_2;
            }

            public static long smethod_3()
            {
                return long_0;
            }

            public static void smethod_4(long long_1)
            {
                long_0 = long_1;
            }

            public static bool smethod_5()
            {
                return bool_1;
            }

            public static void smethod_6(bool bool_2)
            {
                bool_1 = bool_2;
            }

            public static int GetCounter()
            {
                return int_0;
            }

            public static void smethod_7(int int_1)
            {
                int_0 = int_1;
            }

            public static cClientEnum.ACTIVATION_STATUS smethod_8()
            {
                return activation_STATUS_0;
            }

            public static void smethod_9(cClientEnum.ACTIVATION_STATUS activation_STATUS_1)
            {
                activation_STATUS_0 = activation_STATUS_1;
            }

            // Derived from the licence state above (callers' other names point at smethod_1/5).
            private static bool bool_3;

            /// <summary>Trial (unregistered) copy.</summary>
            public static bool DemoVersion()
            {
                // Depends only on the registered flag, not on expiry. A registered but expired
                // copy therefore returns false here.
                return !smethod_1();
            }

            /// <summary>The trial or the key's days are used up.</summary>
            public static bool UpdateExpired()
            {
                // Worked cases: expired flag false with 5 days left gives false. Expired flag
                // false with 0 or negative days gives true. Expired flag true gives true whatever
                // the day count.
                return smethod_5() || smethod_3() <= 0;
            }

            /// <summary>A purchase is still needed: not registered, or the key expired.</summary>
            public static bool BuyAction()
            {
                // Unlike UpdateExpired, this ignores the day count. A registered copy with 0 days
                // left that is not flagged expired returns false here but true from UpdateExpired.
                return !smethod_1() || smethod_5();
            }

            /// <summary>Activated offline only (not yet confirmed by the activation server).</summary>
            public static bool IsActivatedEval()
            {
                return bool_3;
            }

            /// <summary>
            /// This setter is the only writer of bool_3, so IsActivatedEval stays false until it is
            /// called.
            /// </summary>
            public static void SetOfflineActivation(bool value)
            {
                bool_3 = value;
            }
        }

        /// <summary>
        /// Native GDI call that smethod_16 uses to read display metrics from a screen device
        /// context.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        /// <summary>
        /// The member values are GDI capability indexes. smethod_16 passes the raw numbers 10, 117
        /// and 90 rather than these members, so editing the enum does not change what it queries.
        /// </summary>
        public enum DeviceCap
        {
            VERTRES = 10,
            DESKTOPVERTRES = 117,

            // http://pinvoke.net/default.aspx/gdi32/GetDeviceCaps.html
            // getting the dpi
            LOGPIXELSY = 90
        }

        /// <summary>
        /// Each member has an explicit value from 1 to 11, so the numbers stay the same if members
        /// are reordered.
        /// </summary>
        public enum WinProcMessages
        {
            AppShowCMD_OpenMenuFile = 1,
            NagShowCMD_PARAMS_Settings = 2,
            NagShowCMD_PARAMS_TabRegistration = 3,
            NagShowCMD_PARAMS_TabRegistrationBuynow = 4,
            NagShowCMD_PARAMS_FireBuynow = 5,
            NagCMD_PARAMS_UpdateCheck = 6,
            actrefresh = 7,
            activate = 8,
            unregister = 9,
            licensekey = 10,
            virtualprinter = 11
        }


        public static bool bool_0;

        public static X509Certificate2 x509Certificate2_0;

        public static X509Certificate2 x509Certificate2_1;

        public static string string_0;

        public static cDigitalSign cDigitalSign_0;

        public static bool bool_1;

        public static bool bool_2;

        public static System.Drawing.RectangleF rectangleF_0;

        public static bool bool_3;

        public static string string_1;

        public static eSetupType eSetupType_0;

        public static System.Windows.Point point_0;

        public static int int_0;

        public static int int_1;

        public static bool bool_4;

        /// <summary>
        /// Folder name that smethod_26 combines with the data folder to build the absolute path in
        /// string_3.
        /// </summary>
        public static string string_2 = "Thumbnails";

        public static string string_3;

        /// <summary>
        /// Folder name that smethod_26 turns into the absolute path in string_4.
        /// </summary>
        public static string Sign = "Signatures";

        public static string string_4;



        public static string string_5;

        /// <summary>
        /// Folder name that smethod_26 turns into the absolute path in string_7.
        /// </summary>
        public static string string_6 = "Certificates";

        public static string string_7;

        public static string string_8 = "Certificates.json";

        public static int int_2;

        public static int int_3;

        public static eBatchProcess eBatchProcess_0;

        public static bool bool_5;

        public static cClientEnum.eInsertPage eInsertPage_0;

        public static cClientEnum.eInsertMode eInsertMode_0;

        public static cClientEnum.ePagesLocation ePagesLocation_0;

        public static int int_4;

        public static bool bool_6;

        public static bool bool_7;

        public static bool bool_8;

        public static bool bool_9;

        public static BitmapSource bitmapSource_0;

        public static string string_9;

        public static int int_5;

        public static System.Windows.Shapes.Path path_0;

        public static object object_0;

        public static double double_0;

        public static System.Windows.Media.Color color_0;

        public static bool bool_10;

        public static bool bool_11;

        public static cSystemInfo.cSystemInfoObjects cSystemInfoObjects_0;

        public static List<string> list_0;

        /// <summary>
        /// Rebuilt by smethod_175 with three decoded strings in the order p1, p2, p3.
        /// </summary>
        public static List<string> list_1 = new List<string>();

        public static List<int> list_2 = new List<int>();

        public static object object_1;

        public static bool bool_12;

        public static string string_10;

        public static int int_6;

        public static int int_7;

        public static FORM_RETURN_CODES form_RETURN_CODES_0;

        public static bool bool_13;

        public static clsFeatureControl clsFeatureControl_0;

        public static System.Drawing.Point point_1;

        public static bool bool_14;

        public static bool bool_15;

        public static string string_11;

        public static string string_12;

        public static string string_13;

        public static int int_8;



        public static bool bool_16;

        public static bool bool_17;


        public static bool bool_18;

        public static bool bool_19;

        public static bool bool_20;

        public static bool bool_21;

        public static bool bool_22;

        public static bool bool_23;

        public static bool bool_24;

        public static bool bool_25;

        public static bool bool_26;

        public static cAPERequestCaller cAPERequestCaller_0;
        /// <summary>
        /// Created when the type is first used, so it exists before any startup method runs.
        /// </summary>
        public static Communication.cBroadCaster cBroadCaster = new Communication.cBroadCaster();

        public static object gclass0_0;

        /// <summary>
        /// Stored as object but read back by smethod_3 through a cast to cLanguageSettings. Storing
        /// anything else through smethod_4 makes the next read throw InvalidCastException.
        /// </summary>
        private static object object_2;

        public static System.Collections.Generic.List<cLanguageSettings> list_3;

        private static int int_9;

        private static int int_10;

        private static string string_14;

        /// <summary>
        /// Same pattern as object_2, read through smethod_13 and written through smethod_14.
        /// </summary>
        private static object object_3;

        /// <summary>
        /// Shared map from an integer key to a loaded PDF document, created empty at type
        /// initialisation.
        /// </summary>
        public static Dictionary<int, Syncfusion.Pdf.Parsing.PdfLoadedDocument> dictionary_0 = new Dictionary<int, Syncfusion.Pdf.Parsing.PdfLoadedDocument>();
        public static UtilPDFEditorGlobal utilPDFEditorGlobal = new UtilPDFEditorGlobal();
        public static string[] hexColor = new string[] { "#2F2F2F" }; // text colour of side-pane entries (ucMain.method_41: bookmarks), the views' usual text colour

        // The user files and logs lie in the program's data folder (smethod_35), read when used.
        public static string string_15 => System.IO.Path.Combine(smethod_35(), "RecentFiles.xml");

        /// <summary>
        /// Like string_15, these path properties call smethod_35 on every read, so each read also
        /// recreates the data folder if it was deleted.
        /// </summary>
        public static string string_16 => System.IO.Path.Combine(smethod_35(), "RecentFolders.xml");

        public static string string_17;

        public static string string_18;

        public static string string_19;

        public static string string_20;

        public static string string_21 => System.IO.Path.Combine(smethod_35(), "PrintPreferences.xml");

        public static Dictionary<string, string> allResourceStrings = new Dictionary<string, string>();

        /// <summary>
        /// Log folder used by cLogger_0. string_26 returns the same path, so cLogger_0 and
        /// cLogger_2 write to one folder under different file names, string_23 and string_27.
        /// </summary>
        public static string string_22 => System.IO.Path.Combine(smethod_35(), "Logs");

        public static string string_23;

        public static cLogger cLogger_0;

        public static string string_24;

        public static string string_25;

        public static cLogger cLogger_1;

        public static cScanSettings cScanSettings_0 = new cScanSettings();

        public static string string_26 => string_22;

        public static string string_27;

        public static cLogger cLogger_2;

        /// <summary>
        /// Lazy cache filled by smethod_42 on first use. After that, later changes to the data
        /// folder path are not picked up.
        /// </summary>
        public static string string_28;

        public static ulong ulong_0;


        /// <summary>
        /// Stays null until smethod_23 creates it.
        /// </summary>
        public static cFileHashAlgorithm cFileHashAlgorithm_0 = null;

        /// <summary>
        /// Folder name under the data folder, used by smethod_47.
        /// </summary>
        public static string string_29 = "Updates";

        /// <summary>
        /// Folder name combined by smethod_49. While it is null, Path.Combine throws
        /// ArgumentNullException there.
        /// </summary>
        public static string string_30;

        internal static int int_11;

        internal static int int_29;

        internal static int int_12;

        internal static int int_13;

        internal static int int_14;

        internal static int int_30;

        /// <summary>
        /// Short-lived control, created and disposed inside every smethod_48 call and null between
        /// calls.
        /// </summary>
        private static System.Windows.Forms.WebBrowser webBrowser_0;

        public static object object_4;

        public static int int_15;

        public static int int_16;

        public static cRegistrySettings cRegistrySettings_0 = new cRegistrySettings();

        public static int int_17;

        public static int int_18;

        public static int int_19;



        /// <summary>
        /// Set by smethod_22. Versions that method does not recognise leave the previous value in
        /// place.
        /// </summary>
        public static eOS eOS_0;



        /// <summary>
        /// Exact format that smethod_86 and smethod_88 require of stored timestamps, for example
        /// four-digit year, month, day, then 24-hour time.
        /// </summary>
        public static string string_31 = "yyyy-MM-dd HH:mm:ss";

        public static string string_32 = "dd/MM/yyyy";

        public static bool bool_27;

        public static string string_33 = "FirstInstallDate";

        public static string string_34;

        public static string string_35 = "LicenceStatus";

        /// <summary>
        /// Last value loaded by GetNtdr or set by smethod_115.
        /// </summary>
        private static int int_20;

        /// <summary>
        /// Refreshed from the registry on every IsFreeTrial call.
        /// </summary>
        private static bool bool_28 ;

        public static int int_21;

        /// <summary>
        /// Default that smethod_118 returns when the "aftd" value is absent.
        /// </summary>
        internal static int int_22 = 30;

        private static int int_23;

        /// <summary>
        /// Refreshed on every smethod_119 call and also set by smethod_120.
        /// </summary>
        private static long long_0;

        /// <summary>
        /// The out targets of int.TryParse in smethod_121, smethod_122 and smethod_123. A failed
        /// parse leaves them at 0.
        /// </summary>
        private static int int_24;

        private static int int_25;

        private static int trfValue;

        /// <summary>
        /// Refreshed from "oldversion" on each smethod_146 call.
        /// </summary>
        private static string string_36;

        /// <summary>
        /// Lazy cache for smethod_147. It holds "1", "0" or the raw registry text, and stays empty
        /// while both reads return nothing.
        /// </summary>
        private static string string_37;

        /// <summary>
        /// Reached only through the private accessors smethod_158 and smethod_159.
        /// </summary>
        private static int int_26;
        private static int nmfuValue;

        public static object object_5;

        public static object object_6;

        public static int int_27;

        /// <summary>
        /// Set by smethod_176 from the "aat" value, with its current value used as the fallback
        /// when the value is absent.
        /// </summary>
        public static cClientEnum.eApproachType eApproachType_0;

        /// <summary>
        /// Sets ServicePointManager options process-wide, so they apply to connections opened
        /// afterwards. Expect100Continue is turned on. The protocol setting tries the widest TLS
        /// set first and drops the newest protocol after each NotSupportedException, ending with
        /// TLS 1.0 alone.
        /// </summary>
        public static void smethod_0()
        {
            ServicePointManager.Expect100Continue = true;
            try
            {
                // TLS 1.3 is given by its value because the targeted framework lacks the named member
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12 | (SecurityProtocolType)12288;
            }
            catch (NotSupportedException)
            {
                // Reached when the runtime rejects the TLS 1.3 flag. The set is retried with TLS
                // 1.0, 1.1 and 1.2 only.
                try
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }
                catch (NotSupportedException)
                {
                    try
                    {
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11;
                    }
                    catch (NotSupportedException)
                    {
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls;
                    }
                }
            }
        }

        /// <summary>
        /// Reads "speh" through smethod_60. smethod_2 writes through smethod_61. Both resolve to
        /// the same user key, because smethod_53 and smethod_54 compute the same string, so the
        /// pair round-trips.
        /// </summary>
        public static string smethod_1()
        {
            string text = string.Empty;
            text = Convert.ToString(smethod_60("speh", string.Empty));
            return text;
        }

        public static void smethod_2(object object_7)
        {
            smethod_61("speh", object_7, RegistryValueKind.String);
        }

        public static cLanguageSettings smethod_3()
        {
            return (cLanguageSettings)object_2;
        }

        public static void smethod_4(object object_7)
        {
            object_2 = object_7;
        }

        /// <summary>
        /// Plain accessor pairs: smethod_5 and smethod_6 for int_9, smethod_7 and smethod_8 for
        /// int_10. Neither pair checks or persists the value.
        /// </summary>
        public static int smethod_5()
        {
            return int_9;
        }

        public static void smethod_6(int int_28)
        {
            int_9 = int_28;
        }

        public static int smethod_7()
        {
            return int_10;
        }

        public static void smethod_8(int int_28)
        {
            int_10 = int_28;
        }

        public static System.Collections.Generic.List<cLanguageSettings> smethod_9()
        {
            return list_3;
        }

        public static void smethod_10(System.Collections.Generic.List<cLanguageSettings> list_4)
        {
            list_3 = list_4;
        }

        public static string smethod_11()
        {
            return string_14;
        }

        public static void smethod_12(string string_38)
        {
            string_14 = string_38;
        }

        public static cLanguageSettings smethod_13()
        {
            return (cLanguageSettings)object_3;
        }

        public static void smethod_14(object object_7)
        {
            object_3 = object_7;
        }

        /// <summary>
        /// Returns the Helper folder under the data folder and creates it first if needed, so
        /// callers can write to it straight away.
        /// </summary>
        public static string smethod_15()
        {
            string text = smethod_35();
            text = System.IO.Path.Combine(text, "Helper");
            if (!System.IO.Directory.Exists(text))
            {
                System.IO.Directory.CreateDirectory(text);
            }
            return text;
        }

        /// <summary>
        /// Computes two scale factors. float_0 divides the physical vertical resolution
        /// (DESKTOPVERTRES) by the logical one (VERTRES): 1080 over 864 gives 1.25. float_1 divides
        /// the vertical DPI (LOGPIXELSY) by 96: 120 DPI gives 1.25. If anything throws, both ref
        /// arguments keep the values the caller passed in.
        /// </summary>
        public static void smethod_16(ref float float_0, ref float float_1)
        {
            try
            {
                Graphics graphics = Graphics.FromHwnd(IntPtr.Zero);
                IntPtr hdc = graphics.GetHdc();
                int deviceCaps = GetDeviceCaps(hdc, 10);
                int deviceCaps2 = GetDeviceCaps(hdc, 117);
                int deviceCaps3 = GetDeviceCaps(hdc, 90);
                // The device context is released before the Graphics object is disposed, because
                // GDI+ requires GetHdc to be paired with ReleaseHdc.
                graphics.ReleaseHdc(hdc);
                graphics.Dispose();
                float_0 = (float)deviceCaps2 / (float)deviceCaps;
                float_1 = (float)deviceCaps3 / 96f;
            }
            catch (Exception e)
            {
                // Logging here, as in the other catch blocks, needs cLogger_0 to have been created
                // by smethod_28.
                cGlobalSettings.cLogger_0.method_16("getScalingFactor", e, true);
            }
        }

        /// <summary>
        /// smethod_18 stores the flag as a DWORD. Reading it back through Convert.ToBoolean turns
        /// any non-zero number into true and an absent value into false.
        /// </summary>
        public static bool smethod_17()
        {
            return Convert.ToBoolean(smethod_63("aptpng", false));
        }

        public static void smethod_18(bool bool_29)
        {
            smethod_61("aptpng", bool_29, RegistryValueKind.DWord);
        }

        /// <summary>
        /// Counts seconds from the 1970-01-01 epoch, built with the given kind. DateTime.Subtract
        /// performs no zone conversion, so a local input gives local-clock seconds: midnight on
        /// 1970-01-02 gives 86400. Convert.ToInt32 rounds to the nearest second. A count beyond int
        /// range throws OverflowException, which is logged and gives 0.
        /// </summary>
        public static int smethod_19(System.DateTime dateTime_0, System.DateTimeKind dateTimeKind_0 = System.DateTimeKind.Local)
        {
            int result = 0;
            try
            {
                System.DateTime value = new System.DateTime(1970, 1, 1, 0, 0, 0, 0, dateTimeKind_0);
                System.TimeSpan timeSpan = dateTime_0.Subtract(value);
                result = Convert.ToInt32(timeSpan.TotalSeconds);
            }
            catch (Exception e)
            {
                cGlobalSettings.cLogger_0.method_16("GetDateTimeInGlobalFormat::Unable to Type Cast Date : ", e, true);
            }
            return result;
        }

        /// <summary>
        /// Adds the seconds to an unspecified-kind epoch. When bool_29 is true, ToLocalTime treats
        /// that result as UTC and shifts it by the local offset. For example 86400 becomes midnight
        /// of the second day UTC, shown in local time. When bool_29 is false, the unshifted
        /// unspecified value is returned.
        /// </summary>
        public static System.DateTime smethod_20(long long_1, bool bool_29 = true)
        {
            if (bool_29)
            {
                System.DateTime dateTime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
                dateTime = dateTime.AddSeconds((double)long_1);
                return dateTime.ToLocalTime();
            }
            System.DateTime result = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
            return result.AddSeconds((double)long_1);
        }

        /// <summary>
        /// Asks WMI for Win32_OperatingSystem.Version and keeps the last row returned. An exception
        /// falls back to Environment.OSVersion.Version. When the query returns no rows, the result
        /// is null.
        /// </summary>
        public static System.Version smethod_21()
        {
            System.Management.ManagementObjectSearcher managementObjectSearcher = new System.Management.ManagementObjectSearcher("SELECT Version FROM Win32_OperatingSystem");
            System.Version result = null;
            try
            {
                foreach (System.Management.ManagementBaseObject managementBaseObject in managementObjectSearcher.Get())
                {
                    result = new System.Version(managementBaseObject["Version"].ToString());
                }
            }
            catch (System.Exception)
            {
                result = System.Environment.OSVersion.Version;
            }
            return result;
        }

        /// <summary>
        /// Maps the version to eOS. 5.1 gives XP, 5.2 XP64, 6.0 Vista, 6.1 Win7, 6.2 Win8, 6.3
        /// Win8_1, and 10 gives Win10 or Win11. Any other major or minor leaves eOS_0 unchanged. A
        /// null version from smethod_21 throws NullReferenceException, which is caught and logged.
        /// </summary>
        public static void smethod_22()
        {
            try
            {
                System.Version version = cGlobalSettings.smethod_21();
                int major = version.Major;
                if (major != 5)
                {
                    if (major == 6)
                    {
                        int minor = version.Minor;
                        int num = minor;
                        if (num != 0)
                        {
                            if (num == 1)
                            {
                                cGlobalSettings.eOS_0 = eOS.Win7;
                            }
                            else if (num == 2)
                            {
                                cGlobalSettings.eOS_0 = eOS.Win8;
                            }
                            else if (num == 3)
                            {
                                cGlobalSettings.eOS_0 = eOS.Win8_1;
                            }
                        }
                        else
                        {
                            cGlobalSettings.eOS_0 = eOS.Vista;
                        }
                    }
                    else if (major == 10)
                    {
                        // Windows 11 still reports major version 10, so the two are told apart by
                        // whether the text from OSInfo.smethod_6 contains "windows 11" in any
                        // case.
                        if (OSInfo.smethod_6().ToLower().Contains("windows 11"))
                        {
                            cGlobalSettings.eOS_0 = eOS.Win11;
                        }
                        else
                        {
                            cGlobalSettings.eOS_0 = eOS.Win10;
                        }
                    }
                }
                else
                {
                    int minor = version.Minor;
                    int num = minor;
                    if (num != 1)
                    {
                        if (num == 2)
                        {
                            cGlobalSettings.eOS_0 = eOS.XP64;
                        }
                    }
                    else
                    {
                        cGlobalSettings.eOS_0 = eOS.XP;
                    }
                }
            }
            catch (System.Exception e)
            {
                cGlobalSettings.cLogger_0.method_16("GetOS ::", e, true);
            }
        }
        /// <summary>
        /// On Windows 10 only, and not on 11, adds a per-user compatibility entry that runs the
        /// executable in DPI-unaware mode, so Windows bitmap-scales its windows. Windows reads the
        /// Layers entries when a process starts, so this takes effect from the next launch.
        /// </summary>
        public static void CreateDPIScalingKeyWin10()
        {
            smethod_22();
            if (cGlobalSettings.eOS_0 == eOS.Win10)
            {
                Microsoft.Win32.RegistryKey registryKey = null;
                try
                {
                    registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows NT\\CurrentVersion\\AppCompatFlags\\Layers", true);
                    if (registryKey == null)
                    {
                        registryKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Windows NT\\CurrentVersion\\AppCompatFlags\\Layers");
                    }
                    if (registryKey != null)
                    {
                        // The value name is the full executable path. If the program runs from a
                        // different location, this entry no longer applies to it.
                        registryKey.SetValue(System.Windows.Forms.Application.ExecutablePath, "~ DPIUNAWARE", Microsoft.Win32.RegistryValueKind.String);
                    }
                }
                catch (System.Exception e)
                {
                    cGlobalSettings.cLogger_0.method_16("CreateDPIScalingKeyWin10", e, true);
                }
                finally
                {
                    if (registryKey != null)
                    {
                        registryKey.Close();
                    }
                    registryKey = null;
                }
            }
        }
        /// <summary>
        /// Startup order: loggers first, because later steps log on failure; then the hash helper;
        /// the thumbnail, signature and certificate folders; the recent-files file; the
        /// user-settings step; decoding of p1 to p3 into list_1; and finally feature control.
        /// </summary>
        public static void smethod_23()
        {
            cGlobalSettings.smethod_27();
            cGlobalSettings.cFileHashAlgorithm_0 = new cFileHashAlgorithm();
            cGlobalSettings.smethod_26();
            cGlobalSettings.smethod_25();
            cGlobalSettings.smethod_24();
            cGlobalSettings.smethod_175();
            cGlobalSettings.clsFeatureControl_0 = clsFeatureControl.smethod_0();
        }

        private static void smethod_24()
        {
            try
            {
            }
            catch (System.Exception e)
            {
                cGlobalSettings.cLogger_0.method_16("cGlobalSettings:: LoadUserSettings: ", e, true);
            }
        }

        /// <summary>
        /// Creates RecentFiles.xml as a zero-byte file when absent. It stays empty, not an XML
        /// document, until something writes to it.
        /// </summary>
        public static void smethod_25()
        {
            if (!System.IO.File.Exists(cGlobalSettings.string_15))
            {
                FileStream fileStream = System.IO.File.Create(cGlobalSettings.string_15);
                fileStream.Close();
            }
        }

        /// <summary>
        /// Builds the absolute thumbnail, signature and certificate folder paths into string_3,
        /// string_4 and string_7 and creates the folders. Those fields stay null until this runs.
        /// </summary>
        public static void smethod_26()
        {
            cGlobalSettings.string_3 = PathEx.Combine(cGlobalSettings.smethod_35(), cGlobalSettings.string_2);
            if (!System.IO.Directory.Exists(cGlobalSettings.string_3))
            {
                System.IO.Directory.CreateDirectory(cGlobalSettings.string_3);
            }
            cGlobalSettings.string_4 = PathEx.Combine(cGlobalSettings.smethod_35(), cGlobalSettings.Sign);
            if (!System.IO.Directory.Exists(cGlobalSettings.string_4))
            {
                System.IO.Directory.CreateDirectory(cGlobalSettings.string_4);
            }
            cGlobalSettings.string_7 = PathEx.Combine(cGlobalSettings.smethod_35(), cGlobalSettings.string_6);
            if (!System.IO.Directory.Exists(cGlobalSettings.string_7))
            {
                System.IO.Directory.CreateDirectory(cGlobalSettings.string_7);
            }
        }

        /// <summary>
        /// Derives the log file names from the entry assembly name: an assembly named Foo gives
        /// "Foo.txt" and "Foo_1.txt". It then creates cLogger_0 and cLogger_2, which both write to
        /// the Logs folder.
        /// </summary>
        public static void smethod_27()
        {
            cGlobalSettings.string_23 = string.Format("{0}.txt", System.Reflection.Assembly.GetEntryAssembly().GetName().Name);
            cGlobalSettings.string_27 = string.Format("{0}_1.txt", System.Reflection.Assembly.GetEntryAssembly().GetName().Name);
            cGlobalSettings.smethod_28();
            cGlobalSettings.smethod_30();
        }

        public static void smethod_28()
        {
            cGlobalSettings.cLogger_0 = new cLogger(cGlobalSettings.string_22, cGlobalSettings.string_23, System.Reflection.Assembly.GetEntryAssembly().GetName().Name);
        }

        /// <summary>
        /// Builds cLogger_1 from string_24 and string_25. smethod_23 does not call this, so
        /// cLogger_1 stays null unless code calls it.
        /// </summary>
        public static void smethod_29()
        {
            cGlobalSettings.cLogger_1 = new cLogger(cGlobalSettings.string_24, cGlobalSettings.string_25, System.Reflection.Assembly.GetEntryAssembly().GetName().Name);
        }

        public static void smethod_30()
        {
            cGlobalSettings.cLogger_2 = new cLogger(cGlobalSettings.string_26, cGlobalSettings.string_27, System.Reflection.Assembly.GetEntryAssembly().GetName().Name);
        }
        
        public static string smethod_31()
        {
            return AdvancedPDFEditor.cResourceManager.GetString("IDS_DU_APP_NAME");
        }
        
        /// <summary>
        /// Reads the product name from the entry assembly's attribute. If the attribute is missing,
        /// the cast yields null and reading Product throws NullReferenceException. smethod_33 reads
        /// the company name the same way.
        /// </summary>
        public static string smethod_32()
        {
            return ((System.Reflection.AssemblyProductAttribute)Attribute.GetCustomAttribute(System.Reflection.Assembly.GetEntryAssembly(), typeof(System.Reflection.AssemblyProductAttribute), false)).Product;
        }
        
        public static string smethod_33()
        {
            return ((System.Reflection.AssemblyCompanyAttribute)Attribute.GetCustomAttribute(System.Reflection.Assembly.GetEntryAssembly(), typeof(System.Reflection.AssemblyCompanyAttribute), false)).Company;
        }
        
        /// <summary>
        /// smethod_34, smethod_35 and smethod_52 are identical. UserAppDataPath ends in a version
        /// segment, and cutting at the last backslash turns a path ending in a company, product and
        /// version into one ending in company and product, so data is shared across versions. The
        /// folder is created when missing.
        /// </summary>
        public static string smethod_34()
        {
            string text = System.Windows.Forms.Application.UserAppDataPath;
            text = text.Substring(0, text.LastIndexOf("\\"));
            if (!System.IO.Directory.Exists(text))
            {
                System.IO.Directory.CreateDirectory(text);
            }
            return text;
        }
        
        public static string smethod_35()
        {
            string text = System.Windows.Forms.Application.UserAppDataPath;
            text = text.Substring(0, text.LastIndexOf("\\"));
            if (!System.IO.Directory.Exists(text))
            {
                System.IO.Directory.CreateDirectory(text);
            }
            return text;
        }
        
        /// <summary>
        /// Copies the source into a new bitmap and clones the requested rectangle out of that copy.
        /// The using block disposes the copy, not the returned crop. A rectangle outside the image
        /// bounds makes Bitmap.Clone throw.
        /// </summary>
        public static System.Drawing.Image smethod_36(System.Drawing.Image image_0, System.Drawing.Rectangle rectangle_0)
        {
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(image_0))
            {
                return bitmap.Clone(rectangle_0, bitmap.PixelFormat);
            }
        }

        /// <summary>
        /// Registers the supported languages. Each flag is a 14 by 11 cut from the flag strip at x
        /// equal to 14 times its slot, and the last argument is that offset negated. Danish sits at
        /// x 28 with offset -28, and Russian at x 196 with -196. The file name passed, for example
        /// "french_ape_fr.ini", is what smethod_38 looks for beside the executable.
        /// </summary>
        public static void smethod_37()
        {
            System.Drawing.Image flagsStrip = AdvancedPDFEditor.Properties.Resources.flags_strip;
            cGlobalSettings.cScanSettings_0.method_22().Add(new cLanguageSettings("en", "English", "eng_ape_en.ini", "english", "Arial", 12, cClientEnum.LanguageIdentifier.Lang_English, cGlobalSettings.smethod_36(flagsStrip, new System.Drawing.Rectangle(0, 0, 14, 11)), "English.Png", 0));
            cGlobalSettings.cScanSettings_0.method_22().Add(new cLanguageSettings("da", "Danske (Danish)", "danish_ape_da.ini", "danish", "Arial", 11, cClientEnum.LanguageIdentifier.Lang_Danish, cGlobalSettings.smethod_36(flagsStrip, new System.Drawing.Rectangle(28, 0, 14, 11)), "danish_flag.bmp", -28));
            cGlobalSettings.cScanSettings_0.method_22().Add(new cLanguageSettings("nl", "Nederlands (Dutch)", "dutch_ape_nl.ini", "dutch", "Arial", 11, cClientEnum.LanguageIdentifier.Lang_Dutch__Standard_, cGlobalSettings.smethod_36(flagsStrip, new System.Drawing.Rectangle(42, 0, 14, 11)), "dutch_flag.bmp", -42));
            cGlobalSettings.cScanSettings_0.method_22().Add(new cLanguageSettings("fr", "Français (French)", "french_ape_fr.ini", "french", "Arial", 10, cClientEnum.LanguageIdentifier.Lang_French__Standard_, cGlobalSettings.smethod_36(flagsStrip, new System.Drawing.Rectangle(56, 0, 14, 11)), "french_flag.bmp", -56));
            cGlobalSettings.cScanSettings_0.method_22().Add(new cLanguageSettings("de", "Deutsch (German)", "german_ape_de.ini", "german", "Arial", 10, cClientEnum.LanguageIdentifier.Lang_German__Standard_, cGlobalSettings.smethod_36(flagsStrip, new System.Drawing.Rectangle(70, 0, 14, 11)), "german_flag.bmp", -70));
            cGlobalSettings.cScanSettings_0.method_22().Add(new cLanguageSettings("it", "Italiano (Italian)", "italian_ape_it.ini", "italian", "Arial", 10, cClientEnum.LanguageIdentifier.Lang_Italian__Standard_, cGlobalSettings.smethod_36(flagsStrip, new System.Drawing.Rectangle(84, 0, 14, 11)), "italian_flag.bmp", -84));
            cGlobalSettings.cScanSettings_0.method_22().Add(new cLanguageSettings("ja", "English", "japanese_ape_ja.ini", "japanese", "Arial", 12, cClientEnum.LanguageIdentifier.Lang_Japanese, cGlobalSettings.smethod_36(flagsStrip, new System.Drawing.Rectangle(98, 0, 14, 11)), "English.Png", -98));
            cGlobalSettings.cScanSettings_0.method_22().Add(new cLanguageSettings("no", "Norsk (Norwegian)", "norwegian_ape_no.ini", "norwegian", "Arial", 10, cClientEnum.LanguageIdentifier.Lang_Norwegian__Nynorsk_, cGlobalSettings.smethod_36(flagsStrip, new System.Drawing.Rectangle(112, 0, 14, 11)), "norwegian_flag.bmp", -112));
            cGlobalSettings.cScanSettings_0.method_22().Add(new cLanguageSettings("ptbr", "Português Brasileiro (Portuguese)", "portuguese_ape_PT-BR.ini", "portuguese", "Arial", 11, cClientEnum.LanguageIdentifier.Lang_Portuguese__Brazil_, cGlobalSettings.smethod_36(flagsStrip, new System.Drawing.Rectangle(126, 0, 14, 11)), "portuguese_flag.bmp", -126));
            cGlobalSettings.cScanSettings_0.method_22().Add(new cLanguageSettings("es", "Español (Spanish)", "spanish_ape_es.ini", "spanish", "Arial", 11, cClientEnum.LanguageIdentifier.Lang_Spanish__Spain_, cGlobalSettings.smethod_36(flagsStrip, new System.Drawing.Rectangle(140, 0, 14, 11)), "spanish_flag.bmp", -140));
            cGlobalSettings.cScanSettings_0.method_22().Add(new cLanguageSettings("sv", "Svenska (Swedish)", "swedish_ape_sv.ini", "swedish", "Arial", 11, cClientEnum.LanguageIdentifier.Lang_Swedish, cGlobalSettings.smethod_36(flagsStrip, new System.Drawing.Rectangle(154, 0, 14, 11)), "swedish_flag.bmp", -154));
            cGlobalSettings.cScanSettings_0.method_22().Add(new cLanguageSettings("fi", "Suomi (Finnish)", "finnish_ape_fi.ini", "finnish", "Arial", 11, cClientEnum.LanguageIdentifier.Lang_Finnish, cGlobalSettings.smethod_36(flagsStrip, new System.Drawing.Rectangle(168, 0, 14, 11)), "finnish_flag.bmp", -168));
            cGlobalSettings.cScanSettings_0.method_22().Add(new cLanguageSettings("ru", "Русский (Russian)", "russian_ape_ru.ini", "russian", "Arial", 11, cClientEnum.LanguageIdentifier.Lang_Russian, cGlobalSettings.smethod_36(flagsStrip, new System.Drawing.Rectangle(196, 0, 14, 11)), "russian_flag.bmp", -196));
            // The strip can be disposed here because smethod_36 copies it into a new bitmap for
            // each crop.
            flagsStrip.Dispose();

        }

        /// <summary>
        /// Chooses the interface language. If method_24 holds a code, the entry with that code
        /// matches in any case; otherwise the entry whose identifier equals method_18 parsed as
        /// LanguageIdentifier is chosen. When nothing matches, or the chosen file is missing from
        /// the startup folder, English is used. Example: code "FR" picks "fr", but falls back to
        /// "en" when french_ape_fr.ini is absent. The chosen entry then goes to cResourceManager.
        /// </summary>
        public static void smethod_38()
        {
            try
            {
                cGlobalSettings.smethod_37();
                cGlobalSettings.cScanSettings_0.method_30();
                if (!string.IsNullOrEmpty(cGlobalSettings.cScanSettings_0.method_24()))
                {
                    cGlobalSettings.cScanSettings_0.method_17(cGlobalSettings.cScanSettings_0.method_22().Where((cLanguageSettings x) => x.method_0().ToLower() == cGlobalSettings.cScanSettings_0.method_24().ToLower()).FirstOrDefault<cLanguageSettings>());
                }
                else
                {
                    // Enum.Parse throws when method_18 does not name a LanguageIdentifier member.
                    // The catch then logs and skips the English fallback and the resource manager
                    // setup.
                    cGlobalSettings.cScanSettings_0.method_17(cGlobalSettings.cScanSettings_0.method_22().Where((cLanguageSettings x) => x.method_11() == (cClientEnum.LanguageIdentifier)Enum.Parse(typeof(cClientEnum.LanguageIdentifier), cGlobalSettings.cScanSettings_0.method_18().ToString())).FirstOrDefault<cLanguageSettings>());
                }
                if (cGlobalSettings.cScanSettings_0.method_16() != null)
                {
                    string path = PathEx.Combine(System.Windows.Forms.Application.StartupPath, cGlobalSettings.cScanSettings_0.method_16().FileName);
                    if (!System.IO.File.Exists(path))
                    {
                        cGlobalSettings.cScanSettings_0.method_17(cGlobalSettings.cScanSettings_0.method_22().Where((cLanguageSettings x) => x.method_0().ToLower() == "en").FirstOrDefault<cLanguageSettings>());
                    }
                }
                else
                {
                    cGlobalSettings.cScanSettings_0.method_17(cGlobalSettings.cScanSettings_0.method_22().Where((cLanguageSettings x) => x.method_0().ToLower() == "en").FirstOrDefault<cLanguageSettings>());
                }
                AdvancedPDFEditor.cResourceManager.Instantiate(cGlobalSettings.cScanSettings_0.method_16());
                AdvancedPDFEditor.cResourceManager.DisposeResourceManager();
            }
            catch (System.Exception e)
            {
                cGlobalSettings.cLogger_0.method_16("GlobalSettings::LoadStringsFromINI::", e, true);
            }
        }
        
        /// <summary>
        /// Same as smethod_33 and smethod_32, but it reads the assembly containing this code rather
        /// than the entry assembly, and accepts inherited attributes. The results differ when the
        /// two assemblies differ.
        /// </summary>
        public static string smethod_39()
        {
            return ((System.Reflection.AssemblyCompanyAttribute)Attribute.GetCustomAttribute(System.Reflection.Assembly.GetExecutingAssembly(), typeof(System.Reflection.AssemblyCompanyAttribute), true)).Company;
        }
        
        public static string smethod_40()
        {
            return ((System.Reflection.AssemblyProductAttribute)Attribute.GetCustomAttribute(System.Reflection.Assembly.GetExecutingAssembly(), typeof(System.Reflection.AssemblyProductAttribute), true)).Product;
        }
        
        /// <summary>
        /// Folder under the data folder, created when missing.
        /// </summary>
        public static string smethod_41()
        {
            string text = System.IO.Path.Combine(cGlobalSettings.smethod_34(), "UtilDownload");
            if (!System.IO.Directory.Exists(text))
            {
                System.IO.Directory.CreateDirectory(text);
            }
            return text;
        }

        /// <summary>
        /// The first call caches smethod_34's path in string_28. A value assigned to string_28
        /// beforehand overrides it.
        /// </summary>
        public static string smethod_42()
        {
            if (string.IsNullOrEmpty(cGlobalSettings.string_28))
            {
                cGlobalSettings.string_28 = cGlobalSettings.smethod_34();
            }
            return cGlobalSettings.string_28;
        }
        
        /// <summary>
        /// File version text of the assembly containing this code, in four-part form.
        /// </summary>
        public static string smethod_43()
        {
            return ((System.Reflection.AssemblyFileVersionAttribute)Attribute.GetCustomAttribute(System.Reflection.Assembly.GetExecutingAssembly(), typeof(System.Reflection.AssemblyFileVersionAttribute), true)).Version;
        }
        
        /// <summary>
        /// Returns true when bool_7 or bool_8 is set, or when at least three Windows Forms forms
        /// are visible. With the main form and two visible dialogs, the count reaches 3 and the
        /// loop stops with true. WPF windows are not in Application.OpenForms, so they are not
        /// counted.
        /// </summary>
        public static bool smethod_44()
        {
            int num = 0;
            bool result = false;
            if (cGlobalSettings.bool_7 || cGlobalSettings.bool_8)
            {
                result = true;
            }
            else
            {
                foreach (Form form in System.Windows.Forms.Application.OpenForms)
                {
                    if (form.Visible)
                    {
                        num++;
                    }
                    if (num > 2)
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }
        
        /// <summary>
        /// Reads UPDATE_URL1 from the app settings and passes it through clsUrls.AppendGC_All. A
        /// missing key becomes an empty string before that call.
        /// </summary>
        public static string smethod_45()
        {
            string text = string.Empty;
            text = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["UPDATE_URL1"]);
            text = clsUrls.AppendGC_All(text, false);
            return text;
        }
        
        public static string smethod_46()
        {
            string text = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["UpdateOffer_URL"]);
            text = clsUrls.AppendGC_All(text, false);
            return text;
        }
        
        /// <summary>
        /// Updates folder under the data folder, created when missing.
        /// </summary>
        public static string smethod_47()
        {
            string text = System.IO.Path.Combine(cGlobalSettings.smethod_34(), cGlobalSettings.string_29);
            if (!System.IO.Directory.Exists(text))
            {
                System.IO.Directory.CreateDirectory(text);
            }
            return text;
        }
        
        /// <summary>
        /// Returns the major Internet Explorer version as text. It creates a WebBrowser control and
        /// splits its Version at dots, so "11.0.9600.x" gives "11". When the main window exists,
        /// the control is created on that window's dispatcher thread, since the ActiveX control
        /// needs an STA thread. Any failure returns "0", and the finally block disposes the
        /// control.
        /// </summary>
        public static string smethod_48()
        {
            string result = "0";
            try
            {
                if (App.object_0 == null)
                {
                    cGlobalSettings.webBrowser_0 = new System.Windows.Forms.WebBrowser();
                }
                else
                {
                    ((DispatcherObject)App.object_0).Dispatcher.Invoke(delegate ()
                    {
                        try
                        {
                            cGlobalSettings.webBrowser_0 = new System.Windows.Forms.WebBrowser();
                        }
                        catch (System.Exception ex)
                        {
                            cGlobalSettings.cLogger_0.method_16("cGlobalSettings:: getIEVersion - inner: ", ex, true);
                        }
                    });
                }
                // If creation failed inside the dispatcher delegate, webBrowser_0 is still null
                // here. The resulting NullReferenceException is caught and the method returns "0".
                string text = cGlobalSettings.webBrowser_0.Version.ToString();
                if (text != null)
                {
                    string[] array = text.ToString().Split(new char[]
                    {
                        '.'
                    });
                    result = array[0];
                }
            }
            catch (System.Exception e)
            {
                cGlobalSettings.cLogger_0.method_16("cGlobalSettings:: getIEVersion: ", e, true);
                return "0";
            }
            finally
            {
                if (cGlobalSettings.webBrowser_0 != null)
                {
                    cGlobalSettings.webBrowser_0.Dispose();
                }
                cGlobalSettings.webBrowser_0 = null;
            }
            return result;
        }
        
        public static string smethod_49()
        {
            string text = System.IO.Path.Combine(cGlobalSettings.smethod_34(), cGlobalSettings.string_30);
            if (!System.IO.Directory.Exists(text))
            {
                System.IO.Directory.CreateDirectory(text);
            }
            return text;
        }
        
        /// <summary>
        /// Check_All_Servers reads UPDATE_URL_COUNT and then UPDATE_URL1 through UPDATE_URL{count}.
        /// A missing count converts to 0 and gives an empty list, and a missing numbered key adds
        /// an empty string. Primary reads UPDATE_URL1, Alternate_Server_1 reads UPDATE_URL2, and
        /// any other value returns an empty list.
        /// </summary>
        public static List<string> smethod_50(cClientEnum.eCheckForUpdateType eCheckForUpdateType_0)
        {
            List<string> list = new List<string>();
            try
            {
                switch (eCheckForUpdateType_0)
                {
                    case cClientEnum.eCheckForUpdateType.Check_All_Servers:
                        {
                            int num = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["UPDATE_URL_COUNT"]);
                            for (int i = 1; i <= num; i++)
                            {
                                list.Add(Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["UPDATE_URL" + i]));
                            }
                            break;
                        }
                    case cClientEnum.eCheckForUpdateType.Check_Primary_Server:
                        list.Add(Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["UPDATE_URL" + 1]));
                        break;
                    case cClientEnum.eCheckForUpdateType.Check_Alternate_Server_1:
                        list.Add(Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["UPDATE_URL" + 2]));
                        break;
                }
            }
            catch (System.Exception e)
            {
                cGlobalSettings.cLogger_0.method_16("|GetUpdateUrlCollection()|", e, true);
            }
            return list;
        }
        
        /// <summary>
        /// Only an exact match with the first configured address returns Primary. A match with any
        /// later entry, or no match at all (index -1), returns Alternate_Server_1. Each stored
        /// address is lowercased before comparison but the argument is not, so an argument with
        /// capitals matches nothing and gets Alternate_Server_1.
        /// </summary>
        public static cClientEnum.eCheckForUpdateType smethod_51(string string_38)
        {
            cClientEnum.eCheckForUpdateType result = cClientEnum.eCheckForUpdateType.Check_Primary_Server;
            try
            {
                List<string> list = cGlobalSettings.smethod_50(cClientEnum.eCheckForUpdateType.Check_All_Servers);
                int num = list.FindIndex((string x) => x.ToLower() == string_38);
                if (num == 0)
                {
                    result = cClientEnum.eCheckForUpdateType.Check_Primary_Server;
                }
                else
                {
                    result = cClientEnum.eCheckForUpdateType.Check_Alternate_Server_1;
                }
            }
            catch (System.Exception e)
            {
                cGlobalSettings.cLogger_0.method_16("|GetUrlServerType()|", e, true);
            }
            return result;
        }
        
        public static string smethod_52()
        {
            string text = System.Windows.Forms.Application.UserAppDataPath;
            text = text.Substring(0, text.LastIndexOf("\\"));
            if (!System.IO.Directory.Exists(text))
            {
                System.IO.Directory.CreateDirectory(text);
            }
            return text;
        }
        
        /// <summary>
        /// Full registry name of the per-user key with the version segment removed. A name ending
        /// in company, product and version becomes one ending in company and product. smethod_54
        /// computes the same string.
        /// </summary>
        public static string smethod_53()
        {
            string name = System.Windows.Forms.Application.UserAppDataRegistry.Name;
            string result = name.Substring(0, name.LastIndexOf("\\"));
            return result;
        }
        
        public static string smethod_54()
        {
            string name = System.Windows.Forms.Application.UserAppDataRegistry.Name;
            string result = name.Substring(0, name.LastIndexOf("\\"));
            return result;
        }
        
        /// <summary>
        /// Like smethod_53, but also drops the hive prefix up to the first backslash. The result is
        /// a path relative to HKEY_CURRENT_USER for use with Registry.CurrentUser. smethod_56 and
        /// smethod_59 are identical.
        /// </summary>
        public static string smethod_55()
        {
            string name = System.Windows.Forms.Application.UserAppDataRegistry.Name;
            string text = name.Substring(0, name.LastIndexOf("\\"));
            text = text.Substring(text.IndexOf("\\") + 1);
            return text;
        }
        
        public static string smethod_56()
        {
            string name = System.Windows.Forms.Application.UserAppDataRegistry.Name;
            string text = name.Substring(0, name.LastIndexOf("\\"));
            text = text.Substring(text.IndexOf("\\") + 1);
            return text;
        }
        
        /// <summary>
        /// Same key name as smethod_53, except that any exception is logged and an empty string is
        /// returned.
        /// </summary>
        public static string smethod_57()
        {
            try
            {
                string name = System.Windows.Forms.Application.UserAppDataRegistry.Name;
                string result = name.Substring(0, name.LastIndexOf("\\"));
                return result;
            }
            catch (System.Exception e)
            {
                cGlobalSettings.cLogger_0.method_17(string.Format("cGlobal|VersionIndependentCommonRegKey|{0}", e.Message), false);
            }
            return string.Empty;
        }
        
        /// <summary>
        /// Version-independent name of the all-users key from CommonAppDataRegistry. Any exception
        /// is logged and gives an empty string.
        /// </summary>
        public static string smethod_58()
        {
            try
            {
                string name = System.Windows.Forms.Application.CommonAppDataRegistry.Name;
                string result = name.Substring(0, name.LastIndexOf("\\"));
                return result;
            }
            catch (System.Exception e)
            {
                cGlobalSettings.cLogger_0.method_17(string.Format("cGlobal|VersionIndependentCommonRootRegKey|{0}", e.Message), false);
            }
            return string.Empty;
        }
        
        public static string smethod_59()
        {
            string name = System.Windows.Forms.Application.UserAppDataRegistry.Name;
            string text = name.Substring(0, name.LastIndexOf("\\"));
            text = text.Substring(text.IndexOf("\\") + 1);
            return text;
        }
        /// <summary>
        /// Registry.GetValue returns null when the key itself is missing and returns the default
        /// when only the value is missing. The null-coalescing step makes both cases yield
        /// object_7.
        /// </summary>
        public static object smethod_60(string string_38, object object_7)
        {
            return Microsoft.Win32.Registry.GetValue(cGlobalSettings.smethod_54(), string_38, object_7) ?? object_7;
        }
        /// <summary>
        /// Makes sure the product key exists under HKEY_CURRENT_USER, closes the handle and then
        /// writes through the full key name. Errors are not caught here, so registry failures reach
        /// the caller.
        /// </summary>
        public static void smethod_61(string string_38, object object_7, Microsoft.Win32.RegistryValueKind registryValueKind_0)
        {
            Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(cGlobalSettings.smethod_55());
            if (registryKey == null)
            {
                registryKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(cGlobalSettings.smethod_55());
            }
            if (registryKey != null)
            {
                registryKey.Close();
            }
            Microsoft.Win32.Registry.SetValue(cGlobalSettings.smethod_53(), string_38, object_7, registryValueKind_0);
        }
        /// <summary>
        /// Same as smethod_61 but writes through smethod_54's name, which resolves to the same key.
        /// </summary>
        public static void smethod_62(string string_38, object object_7, Microsoft.Win32.RegistryValueKind registryValueKind_0)
        {
            if (Microsoft.Win32.Registry.CurrentUser.OpenSubKey(cGlobalSettings.smethod_55()) == null)
            {
                Microsoft.Win32.Registry.CurrentUser.CreateSubKey(cGlobalSettings.smethod_55());
            }
            Microsoft.Win32.Registry.SetValue(cGlobalSettings.smethod_54(), string_38, object_7, registryValueKind_0);
        }
        /// <summary>
        /// The main settings reader. It reads the per-user product key and returns object_7 when
        /// either the key or the value is missing. It has no try block, so registry exceptions
        /// reach the caller.
        /// </summary>
        public static object smethod_63(string string_38, object object_7)
        {
            return Microsoft.Win32.Registry.GetValue(cGlobalSettings.smethod_53(), string_38, object_7) ?? object_7;
        }
        /// <summary>
        /// Passes null as the default, so a missing value comes back as null. Callers that apply
        /// Convert.ToString then get an empty string.
        /// </summary>
        public static object smethod_64(string string_38)
        {
            return cGlobalSettings.smethod_63(string_38, null);
        }
        /// <summary>
        /// Same lookup as smethod_63, but an exception is logged and returns an empty string
        /// instead of the default.
        /// </summary>
        public static object smethod_65(string string_38, object object_7)
        {
            try
            {
                return Microsoft.Win32.Registry.GetValue(cGlobalSettings.smethod_53(), string_38, object_7) ?? object_7;
            }
            catch (System.Exception e)
            {
                cGlobalSettings.cLogger_0.method_17(string.Format("cGlobal|GetCommonAppDataRootRegistryValue|{0}", e.Message), false);
            }
            return string.Empty;
        }
        /// <summary>
        /// Reads through smethod_57's key name. When that name is empty, Registry.GetValue rejects
        /// it, the catch logs it and the method returns an empty string.
        /// </summary>
        public static object smethod_66(string string_38, object object_7)
        {
            try
            {
                return Microsoft.Win32.Registry.GetValue(cGlobalSettings.smethod_57(), string_38, object_7) ?? object_7;
            }
            catch (System.Exception e)
            {
                cGlobalSettings.cLogger_0.method_17(string.Format("cGlobal|GetCommonAppDataRegistryValue|{0}", e.Message), false);
            }
            return string.Empty;
        }
        public static object smethod_67(string string_38)
        {
            return cGlobalSettings.smethod_66(string_38, null);
        }
        /// <summary>
        /// Writes to the all-users key named by smethod_58. Failures are only logged, so the caller
        /// cannot tell whether the write happened.
        /// </summary>
        public static void smethod_68(string string_38, object object_7, Microsoft.Win32.RegistryValueKind registryValueKind_0)
        {
            try
            {
                Microsoft.Win32.Registry.SetValue(cGlobalSettings.smethod_58(), string_38, object_7, registryValueKind_0);
            }
            catch (System.Exception e)
            {
                cGlobalSettings.cLogger_0.method_17(string.Format("cGlobal|SetCommonAppDataRegistryValue|{0}", e.Message), false);
            }
        }
        /// <summary>
        /// Writes to the per-user key like smethod_61 but swallows exceptions after logging them.
        /// </summary>
        public static void smethod_69(string string_38, object object_7, Microsoft.Win32.RegistryValueKind registryValueKind_0)
        {
            try
            {
                Microsoft.Win32.Registry.SetValue(cGlobalSettings.smethod_53(), string_38, object_7, registryValueKind_0);
            }
            catch (System.Exception e)
            {
                cGlobalSettings.cLogger_0.method_17(string.Format("cGlobal|SetCommonAppDataRegistryValue|{0}", e.Message), false);
            }
        }
        /// <summary>
        /// Reads a value from the params subkey under HKEY_LOCAL_MACHINE\software\&lt;company&gt;,
        /// where the company name comes from smethod_39. Errors return an empty string.
        /// </summary>
        public static object smethod_70(string string_38, object object_7)
        {
            try
            {
                return Microsoft.Win32.Registry.GetValue(string.Format("hkey_local_machine\\software\\{0}\\params", cGlobalSettings.smethod_39()), string_38, object_7) ?? object_7;
            }
            catch (System.Exception e)
            {
                cGlobalSettings.cLogger_0.method_17(string.Format("cGlobal|GetCommonParamRegistryValue|{0}", e.Message), false);
            }
            return string.Empty;
        }
        /// <summary>
        /// Reads the same fixed HKEY_LOCAL_MACHINE path twice: the first read is logged and the
        /// second is returned. Errors give an empty string.
        /// </summary>
        public static object smethod_71(string string_38, object object_7)
        {
            try
            {
                object value = Microsoft.Win32.Registry.GetValue(string.Format("hkey_local_machine\\software\\drarotec\\Duplicate Files Fixer"), string_38, object_7) ?? object_7;
                cGlobalSettings.cLogger_0.method_17(string.Format("cGlobal|IsLBBuild|{0}", value), false);
                return Microsoft.Win32.Registry.GetValue(string.Format("hkey_local_machine\\software\\drarotec\\Duplicate Files Fixer"), string_38, object_7) ?? object_7;
            }
            catch (System.Exception e)
            {
                cGlobalSettings.cLogger_0.method_17(string.Format("cGlobal|GetCommonParamRegistryValue|{0}", e.Message), false);
            }
            return string.Empty;
        }
        /// <summary>
        /// Writes into a subkey named Notifier.NotifierName under the per-user product key,
        /// creating that subkey first. smethod_73 reads from the same place.
        /// </summary>
        public static void smethod_72(string string_38, object object_7, Microsoft.Win32.RegistryValueKind registryValueKind_0)
        {
            string str = string.Concat(new System.Object[]
            {
                cGlobalSettings.smethod_55(),
                "\\",
                Notifier.NotifierName
            });
            if (Microsoft.Win32.Registry.CurrentUser.OpenSubKey(str) == null)
            {
                Microsoft.Win32.Registry.CurrentUser.CreateSubKey(str);
            }
            Microsoft.Win32.Registry.SetValue(cGlobalSettings.smethod_54() + "\\" + Notifier.NotifierName, string_38, object_7, registryValueKind_0);
        }
        public static object smethod_73(string string_38, object object_7)
        {
            string str = string.Concat(new System.Object[]
            {
                cGlobalSettings.smethod_53(),
                "\\",
                Notifier.NotifierName
            });
            return Microsoft.Win32.Registry.GetValue(str, string_38, object_7) ?? object_7;
        }

        public static string smethod_74()
        {
            return System.Windows.Forms.Application.StartupPath;
        }

        /// <summary>
        /// Saves the current DontShowUI value in int_16 and then sets it to 1. A missing value is
        /// saved as 1. A non-numeric value makes Convert.ToInt32 throw before anything is written.
        /// SetWindowsErrorReportingPreviousValue writes int_16 back, so calling it before this
        /// method writes 0.
        /// </summary>
        public static void DisableWindowsErrorReporting()
        {
            try
            {
                cGlobalSettings.int_16 = Convert.ToInt32(Microsoft.Win32.Registry.GetValue("HKEY_CURRENT_USER\\Software\\Microsoft\\Windows\\Windows Error Reporting", "DontShowUI", "1") ?? "1");
                Microsoft.Win32.Registry.SetValue("HKEY_CURRENT_USER\\Software\\Microsoft\\Windows\\Windows Error Reporting", "DontShowUI", "1", Microsoft.Win32.RegistryValueKind.DWord);
            }
            catch (System.Exception e)
            {
                cGlobalSettings.cLogger_0.method_16("DisableWindowsErrorReporting", e, true);
            }
        }

        public static void SetWindowsErrorReportingPreviousValue()
        {
            try
            {
                Microsoft.Win32.Registry.SetValue("HKEY_CURRENT_USER\\Software\\Microsoft\\Windows\\Windows Error Reporting", "DontShowUI", cGlobalSettings.int_16, Microsoft.Win32.RegistryValueKind.DWord);
            }
            catch (System.Exception e)
            {
                cGlobalSettings.cLogger_0.method_16("SetWindowsErrorReportingPreviousValue", e, true);
            }
        }

        /// <summary>
        /// Fixed number returned as-is. smethod_172 passes it to KVO.ReportExpireCurrentKeyReason.
        /// </summary>
        public static int smethod_75()
        {
            return 13281;
        }

        /// <summary>
        /// Fixed folder name that smethod_174 appends to the parent of the common documents folder.
        /// </summary>
        public static string smethod_76()
        {
            return "TAPFE";
        }


        public static int smethod_77()
        {
            return 16806;
        }

        /// <summary>
        /// Fixed folder name that smethod_173 appends in the same way.
        /// </summary>
        public static string smethod_78()
        {
            return "SPEST";
        }

        /// <summary>
        /// The version from smethod_21 is discarded, and smethod_22 queries it again to set eOS_0.
        /// System information is gathered and saved only while cSystemInfoObjects_0 is null, so
        /// once per process.
        /// </summary>
        public static void smethod_79()
        {
            cGlobalSettings.smethod_21();
            cGlobalSettings.smethod_22();
            if (cGlobalSettings.cSystemInfoObjects_0 == null)
            {
                cGlobalSettings.cSystemInfoObjects_0 = cSystemInfo.GetSystemInfo();
                cSystemInfo.SaveSystemInfo();
            }
        }

        /// <summary>
        /// Builds a file path inside the folder cached by smethod_42. smethod_81 does the same for
        /// "se.xml".
        /// </summary>
        public static string smethod_80()
        {
            return PathEx.Combine(new object[]
            {
                cGlobalSettings.smethod_42(),
                "sa.xml"
            });
        }

        public static string smethod_81()
        {
            return PathEx.Combine(new object[]
            {
                cGlobalSettings.smethod_42(),
                "se.xml"
            });
        }

        /// <summary>
        /// Returns the last segment of the URI's local path, leaving out the query. A URL whose
        /// path ends in /dir/setup.exe?x=1 gives "setup.exe", and an absolute file path such as
        /// C:\a\b.txt gives "b.txt". Text that is not an absolute URI makes the Uri constructor
        /// throw UriFormatException, which is not caught.
        /// </summary>
        public static string smethod_82(string string_38)
        {
            System.Uri uri;
            if (!System.Uri.TryCreate(string_38, System.UriKind.Absolute, out uri))
            {
                uri = new System.Uri(string_38);
            }
            return System.IO.Path.GetFileName(uri.LocalPath);
        }
        /// <summary>
        /// Normalises a query string. It trims a leading '?' and trailing '&amp;', lowercases
        /// everything, splits into pairs and keeps the first value for each key, and rejoins with
        /// '&amp;'. "?B=2&amp;a=1&amp;b=3&amp;" keeps b=2 and a=1 and drops b=3. A key without '='
        /// becomes "key=". Null or empty input is returned unchanged, as is the input after any
        /// exception.
        /// </summary>
        public static string smethod_83(string string_38)
        {
            string text = string_38;
            string result = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(text))
                {
                    return string_38;
                }
                text = text.TrimStart(new char[]
                {
                    '?'
                }).TrimEnd(new char[]
                {
                    '&'
                }).ToLower();
                string[] array = text.Split(new string[]
                {
                    "&",
                    "&amp;"
                }, StringSplitOptions.RemoveEmptyEntries);
                System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
                if (array.Length > 0)
                {
                    int num = 0;
                    while (num < array.Count<string>())
                    {
                        // Only the text between the first and second '=' is kept as the value, so
                        // "a=b=c" becomes "a=b".
                        string[] array2 = array[num].Split(new char[]
                        {
                            '='
                        });
                        if (!dictionary.ContainsKey(array2[0]) && array2.Length > 0)
                        {
                            if (array2.Length == 1)
                            {
                                dictionary.Add(array2[0], "");
                            }
                            if (array2.Length >= 2)
                            {
                                dictionary.Add(array2[0], array2[1]);
                            }
                        }
                        num++;
                    }
                }
                result = string.Join("&", dictionary.Select((System.Collections.Generic.KeyValuePair<string, string> x) => x.Key + "=" + x.Value).ToArray<string>());
                return result;
            }
            catch (System.Exception e)
            {
                cGlobalSettings.cLogger_0.method_16("", e, true);
            }
            return string_38;
        }

        /// <summary>
        /// Applies the same normalisation to the query of a full URL and rebuilds it as scheme,
        /// host and path plus the cleaned query. Only the query is lowercased, and any fragment is
        /// dropped. A URL with no query is returned untouched. Text the Uri constructor rejects,
        /// such as a relative path, is returned as given.
        /// </summary>
        public static string smethod_84(string string_38)
        {
            string result;
            try
            {
                string text = string_38;
                System.Uri uri = new System.Uri(text);
                string text2 = uri.Query;
                string leftPart = uri.GetLeftPart(UriPartial.Path);
                if (!string.IsNullOrEmpty(text2))
                {
                    text2 = text2.TrimStart(new char[]
                    {
                        '?'
                    }).TrimEnd(new char[]
                    {
                        '&'
                    }).ToLower();
                    string[] array = text2.Split(new string[]
                    {
                        "&",
                        "&amp;"
                    }, StringSplitOptions.RemoveEmptyEntries);
                    System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
                    if (array.Length > 0)
                    {
                        for (int i = 0; i < array.Count<string>(); i++)
                        {
                            string[] array2 = array[i].Split(new char[]
                            {
                                '='
                            });
                            if (!dictionary.ContainsKey(array2[0]) && array2.Length > 0)
                            {
                                if (array2.Length == 1)
                                {
                                    dictionary.Add(array2[0], "");
                                }
                                if (array2.Length >= 2)
                                {
                                    dictionary.Add(array2[0], array2[1]);
                                }
                            }
                        }
                    }
                    text = ((dictionary.Count > 0) ? string.Format("{0}?{1}", leftPart, string.Join("&", dictionary.Select((System.Collections.Generic.KeyValuePair<string, string> x) => x.Key + "=" + x.Value).ToArray<string>())) : leftPart);
                }
                result = text;
            }
            catch (System.Exception)
            {
                result = string_38;
            }
            return result;
        }
        public static string smethod_85()
        {
            string text = Convert.ToString(smethod_63("bdts", ""));
            return text;
        }

        /// <summary>
        /// Parses "bdts" with string_31 in the invariant culture, stores the tick count as text
        /// under "bdt" and returns it. An empty value returns 0 and writes nothing. Text in any
        /// other format makes ParseExact throw FormatException, which is not caught here.
        /// </summary>
        public static long smethod_86()
        {
            long num = 0L;
            string text = smethod_85();
            long result;
            if (!string.IsNullOrEmpty(text))
            {
                DateTime dateTime = System.DateTime.ParseExact(text, string_31, CultureInfo.InvariantCulture);
                num = dateTime.Ticks;
                smethod_61("bdt", Convert.ToString(num), RegistryValueKind.String);
                result = num;
            }
            else
            {
                result = 0L;
            }
            return result;
        }

        public static string smethod_87()
        {
            string text = Convert.ToString(smethod_63("instdts", ""));
            return text;
        }

        /// <summary>
        /// Same conversion as smethod_86, for "instdts" into "instdt".
        /// </summary>
        public static long smethod_88()
        {
            long num = 0L;
            string text = smethod_87();
            long result;
            if (string.IsNullOrEmpty(text))
            {
                result = 0L;
            }
            else
            {
                DateTime dateTime = System.DateTime.ParseExact(text, string_31, CultureInfo.InvariantCulture);
                num = dateTime.Ticks;
                smethod_61("instdt", Convert.ToString(num), RegistryValueKind.String);
                result = num;
            }
            return result;
        }

        /// <summary>
        /// The flag getters from here on share one pattern: a DWORD read through smethod_63, where
        /// any non-zero value is true. This one defaults to 1, so it is true when absent. A stored
        /// non-numeric string makes Convert.ToInt32 throw FormatException to the caller. Each
        /// matching setter writes 1 or 0 as a DWORD.
        /// </summary>
        internal static bool smethod_89()
        {
            return Convert.ToInt32(smethod_63("speru", 1)) != 0;
        }

        internal static void smethod_90(bool bool_29)
        {
            smethod_61("speru", bool_29 ? 1 : 0, RegistryValueKind.DWord);
        }

        /// <summary>
        /// Defaults to 0, so it is false until the setter stores 1.
        /// </summary>
        internal static bool smethod_91()
        {
            int num;
            if (Convert.ToInt32(smethod_63("luas", 0)) == 0)
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            return num != 0;
        }

        internal static void smethod_92(bool bool_29)
        {
            smethod_61("luas", bool_29 ? 1 : 0, RegistryValueKind.DWord);
        }

        internal static bool smethod_93()
        {
            return Convert.ToInt32(smethod_63("toc", 0)) != 0;
        }

        internal static void smethod_94(bool bool_29)
        {
            smethod_61("toc", bool_29 ? 1 : 0, RegistryValueKind.DWord);
        }

        /// <summary>
        /// Defaults to 1, so it is true while the value is absent. smethod_97, smethod_109 and
        /// smethod_111 share this default.
        /// </summary>
        internal static bool smethod_95()
        {
            int num;
            if (Convert.ToInt32(smethod_63("prdmsg", 1)) == 0)
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            return num != 0;
        }

        internal static void smethod_96(bool bool_29)
        {
            smethod_61("prdmsg", (bool_29 ? 1 : 0), RegistryValueKind.DWord);
        }

        internal static bool smethod_97()
        {
            int num;
            if (Convert.ToInt32(smethod_63("evrp", 1)) == 0)
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            return num != 0;
        }

        internal static void smethod_98(bool bool_29)
        {
            smethod_61("evrp", (bool_29 ? 1 : 0), RegistryValueKind.DWord);
        }

        internal static bool smethod_99()
        {
            int num;
            if (Convert.ToInt32(smethod_63("shcl", 0)) == 0)
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            return num != 0;
        }

        internal static void smethod_100(bool bool_29)
        {
            smethod_61("shcl", (bool_29 ? 1 : 0), RegistryValueKind.DWord);
        }

        internal static bool smethod_101()
        {
            return Convert.ToInt32(smethod_63("shso", 0)) != 0;
        }

        internal static void smethod_102(bool bool_29)
        {
            smethod_61("shso", bool_29 ? 1 : 0, RegistryValueKind.DWord);
        }

        internal static bool smethod_103()
        {
            int num;
            if (Convert.ToInt32(smethod_63("smof", 0)) == 0)
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            return num != 0;
        }

        internal static void smethod_104(bool bool_29)
        {
            smethod_61("smof", bool_29 ? 1 : 0, RegistryValueKind.DWord);
        }

        internal static bool smethod_105()
        {
            return Convert.ToInt32(smethod_63("stfrm", 0)) != 0;
        }

        internal static void smethod_106(bool bool_29)
        {
            smethod_61("stfrm", bool_29 ? 1 : 0, RegistryValueKind.DWord);
        }

        /// <summary>
        /// True only when "shpf" is non-zero and smethod_113 is false. With both values absent,
        /// both default to 1, so the result is false. Storing 0 under "ahpf" makes it true.
        /// </summary>
        internal static bool smethod_107()
        {
            if (Convert.ToInt32(smethod_63("shpf", 1)) != 0)
            {
                return !cGlobalSettings.smethod_113();
            }
            return false;
        }

        internal static void smethod_108(bool bool_29)
        {
            smethod_61("shpf", bool_29 ? 1 : 0, RegistryValueKind.DWord);
        }

        internal static bool smethod_109()
        {
            int num;
            if (Convert.ToInt32(smethod_63("shpfn", 1)) == 0)
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            return num != 0;
        }

        internal static void smethod_110(bool bool_29)
        {
            smethod_61("shpfn", bool_29 ? 1 : 0, RegistryValueKind.DWord);
        }

        internal static bool smethod_111()
        {
            return Convert.ToInt32(smethod_63("shutp", 1)) != 0;
        }

        internal static void smethod_112(bool bool_29)
        {
            smethod_61("shutp", bool_29 ? 1 : 0, RegistryValueKind.DWord);
        }

        internal static bool smethod_113()
        {
            return Convert.ToInt32(smethod_63("ahpf", 1)) != 0;
        }

        internal static void smethod_114(bool bool_29)
        {
            smethod_61("ahpf", bool_29 ? 1 : 0, RegistryValueKind.DWord);
        }


        /// <summary>
        /// Reads "ntdr" with a null default. A missing or non-numeric value converts to 0. The
        /// result is cached in int_20.
        /// </summary>
        public static int GetNtdr()
        {
            int num = 0;
            int.TryParse(Convert.ToString(smethod_64("ntdr")), out num);
            int_20 = num;
            return int_20;
        }

        public static void smethod_115(int int_28)
        {
            int_20 = int_28;
            smethod_61("ntdr", int_28, RegistryValueKind.DWord);
        }

        /// <summary>
        /// smethod_116 stores the flag as a string, "True" or "False". Convert.ToBoolean accepts
        /// those strings and also DWORD numbers, so either storage form reads correctly.
        /// </summary>
        public static bool IsFreeTrial()
        {
            bool_28 = Convert.ToBoolean(smethod_63("FreeTrial", false));
            return bool_28;
        }

        public static void smethod_116(bool bool_29)
        {
            cGlobalSettings.smethod_61("FreeTrial", bool_29, RegistryValueKind.String);
        }

        public static bool smethod_117()
        {
            return Convert.ToInt32(cGlobalSettings.smethod_63("lip", 0)) != 0;
        }

        /// <summary>
        /// An absent "aftd" value returns int_22, which is 30. Text that does not parse makes
        /// TryParse store 0 in int_23.
        /// </summary>
        public static int smethod_118()
        {
            int.TryParse(Convert.ToString(cGlobalSettings.smethod_63("aftd", cGlobalSettings.int_22)), out int_23);
            return int_23;
        }

        /// <summary>
        /// smethod_120 stores the value as text. Convert.ToInt32 parses it back, but a number
        /// beyond int range throws OverflowException, which is not caught.
        /// </summary>
        public static long smethod_119()
        {
            cGlobalSettings.long_0 = Convert.ToInt32(cGlobalSettings.smethod_63("reg_appdays", 0));
            return cGlobalSettings.long_0;
        }

        public static void smethod_120(long long_1)
        {
            cGlobalSettings.long_0 = long_1;
            cGlobalSettings.smethod_61("reg_appdays", long_1, RegistryValueKind.String);
        }

        /// <summary>
        /// Defaults to 3 when absent and to 0 when the stored text does not parse. smethod_122 does
        /// the same for "tffc", and smethod_123 for "trf" with a default of 0.
        /// </summary>
        public static int smethod_121()
        {
            int.TryParse(Convert.ToString(cGlobalSettings.smethod_63("tfpc", 3)), out int_24);
            return int_24;
        }

        public static int smethod_122()
        {
            int.TryParse(Convert.ToString(cGlobalSettings.smethod_63("tffc", 3)), out int_25);
            return int_25;
        }

        public static int smethod_123()
        {
            int.TryParse(Convert.ToString(cGlobalSettings.smethod_63("trf", 0)), out trfValue);
            return trfValue;
        }

        /// <summary>
        /// Finds the first selected tab and casts its content to ucSingleThumbNailView, then
        /// returns that view's document viewer. It returns null when there are no tabs or none is
        /// selected. A failed cast or a null view model is logged, and the method also returns
        /// null.
        /// </summary>
        public static PdfDocumentView smethod_124()
        {
            ucSingleThumbNailView ucSingleThumbNailView = null;
            try
            {
                if (App.AppViewModel.TabsViewModel.MultiTabItems != null && App.AppViewModel.TabsViewModel.MultiTabItems.Count > 0)
                {
                    foreach (TabItemModel tabItemModel in App.AppViewModel.TabsViewModel.MultiTabItems)
                    {
                        if (tabItemModel.IsSelected)
                        {
                            ucSingleThumbNailView = (ucSingleThumbNailView)tabItemModel.TabContentControl;
                            break;
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                cGlobalSettings.cLogger_0.method_16("cGlobalsettings::pdfDocView()", e, true);
            }
            if (ucSingleThumbNailView == null)
            {
                return null;
            }
            return ucSingleThumbNailView.singleThumbDocViewer;
        }

        /// <summary>
        /// Same search as smethod_124, but it returns the selected tab model itself, or null.
        /// </summary>
        public static TabItemModel smethod_125()
        {
            TabItemModel result = null;
            try
            {
                if (App.AppViewModel.TabsViewModel.MultiTabItems != null && App.AppViewModel.TabsViewModel.MultiTabItems.Count > 0)
                {
                    foreach (TabItemModel tabItemModel in App.AppViewModel.TabsViewModel.MultiTabItems)
                    {
                        if (tabItemModel.IsSelected)
                        {
                            result = tabItemModel;
                            break;
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                cGlobalSettings.cLogger_0.method_16("cGlobalsettings::currentSelectedTab()", e, true);
            }
            return result;
        }

        /// <summary>
        /// Same search, returning the selected tab's thumbnail view without reaching into its
        /// viewer. A failed cast is logged and gives null.
        /// </summary>
        public static ucSingleThumbNailView smethod_126()
        {
            ucSingleThumbNailView result = null;
            try
            {
                if (App.AppViewModel.TabsViewModel.MultiTabItems != null && App.AppViewModel.TabsViewModel.MultiTabItems.Count > 0)
                {
                    foreach (TabItemModel tabItemModel in App.AppViewModel.TabsViewModel.MultiTabItems)
                    {
                        if (tabItemModel.IsSelected)
                        {
                            result = (ucSingleThumbNailView)tabItemModel.TabContentControl;
                            break;
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                cGlobalSettings.cLogger_0.method_16("cGlobalsettings::currentSelectedTab()", e, true);
            }
            return result;
        }

        /// <summary>
        /// Marks the selected tab as savable and enables the Save button, its enabled image, a hand
        /// cursor and the Save menu item. Nothing changes while the home button is visible.
        /// Dispatcher.Invoke runs the UI work synchronously on the main window's thread, so it is
        /// finished before this method returns, even when called from a worker thread.
        /// </summary>
        public static void smethod_127()
        {
            try
            {
                if (App.AppViewModel.TabsViewModel.MultiTabItems != null && App.AppViewModel.TabsViewModel.MultiTabItems.Count > 0)
                {
                    foreach (TabItemModel tabItemModel in App.AppViewModel.TabsViewModel.MultiTabItems)
                    {
                        if (tabItemModel.IsSelected && ((MainWindow)App.object_0).btnHome.Visibility != Visibility.Visible)
                        {
                            tabItemModel.IsSaveOptionEnabled = true;
                            ((DispatcherObject)App.object_0).Dispatcher.Invoke(delegate ()
                            {
                                try
                                {
                                    ((MainWindow)App.object_0).oHeader.btnSave.IsEnabled = true;
                                    // TryFindResource returns null when the resource is missing,
                                    // and the button's Tag then becomes null.
                                    System.Object obj = System.Windows.Application.Current.MainWindow.TryFindResource("save_enableDrawingImage");
                                    if (((MainWindow)App.object_0).oHeader.btnSave != null)
                                    {
                                        ((MainWindow)App.object_0).oHeader.btnSave.Tag = (ImageSource)obj;
                                    }
                                    ((MainWindow)App.object_0).oHeader.btnSave.Cursor = System.Windows.Input.Cursors.Hand;
                                    ((MainWindow)App.object_0).menuSave.IsEnabled = true;
                                }
                                catch (System.Exception ex)
                                {
                                    cGlobalSettings.cLogger_0.method_16("cGlobalsettings::SetAsetarikIcon_Inner", ex, true);
                                }
                            });
                            break;
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                cGlobalSettings.cLogger_0.method_16("cGlobalsettings::SetAsetarikIcon()", e, true);
            }
        }
        /// <summary>
        /// Reverses smethod_127 for the selected tab, with a disabled image and an arrow cursor.
        /// Unlike smethod_127, it acts even while the home button is visible.
        /// </summary>
        public static void smethod_128()
        {
            try
            {
                if (App.AppViewModel.TabsViewModel.MultiTabItems != null && App.AppViewModel.TabsViewModel.MultiTabItems.Count > 0)
                {
                    foreach (TabItemModel tabItemModel in App.AppViewModel.TabsViewModel.MultiTabItems)
                    {
                        if (tabItemModel.IsSelected)
                        {
                            tabItemModel.IsSaveOptionEnabled = false;
                            ((DispatcherObject)App.object_0).Dispatcher.Invoke(delegate ()
                            {
                                try
                                {
                                    ((MainWindow)App.object_0).oHeader.btnSave.IsEnabled = false;
                                    System.Object obj = System.Windows.Application.Current.MainWindow.TryFindResource("save_disableDrawingImage");
                                    if (((MainWindow)App.object_0).oHeader.btnSave != null)
                                    {
                                        ((MainWindow)App.object_0).oHeader.btnSave.Tag = (ImageSource)obj;
                                    }
                                    ((MainWindow)App.object_0).oHeader.btnSave.Cursor = System.Windows.Input.Cursors.Arrow;
                                    ((MainWindow)App.object_0).menuSave.IsEnabled = false;
                                }
                                catch (System.Exception ex)
                                {
                                    cGlobalSettings.cLogger_0.method_16("cGlobalsettings::ResetAsetarikIcon_Inner", ex, true);
                                }
                            });
                            break;
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                cGlobalSettings.cLogger_0.method_16("cGlobalsettings::ResetAsetarikIcon()", e, true);
            }
        }
        /// <summary>
        /// The string getters down to smethod_139 each return a stored text value, or an empty
        /// string when it is absent.
        /// </summary>
        public static string smethod_129()
        {
            return Convert.ToString(smethod_63("urlapd", ""));
        }

        public static string smethod_130()
        {
            return Convert.ToString(smethod_63("urlaslides", ""));
        }

        public static string smethod_131()
        {
            return Convert.ToString(smethod_63("urlawords", ""));
        }

        public static string smethod_132()
        {
            return Convert.ToString(smethod_63("urlapage", ""));
        }

        public static string smethod_133()
        {
            return Convert.ToString(smethod_63("urlahtml", ""));
        }

        public static string smethod_134()
        {
            return Convert.ToString(smethod_63("urlasvg", ""));
        }

        public static string smethod_135()
        {
            return Convert.ToString(smethod_63("urlacell", ""));
        }

        public static string smethod_136()
        {
            return Convert.ToString(smethod_63("urljw86", ""));
        }

        public static string smethod_137()
        {
            return Convert.ToString(smethod_63("urlajw64", ""));
        }

        public static string smethod_138()
        {
            return Convert.ToString(smethod_63("urltsb86", ""));
        }

        public static string smethod_139()
        {
            return Convert.ToString(smethod_63("urltsb64", ""));
        }

        /// <summary>
        /// These flag getters, through smethod_144, default to 0 and so return false until a
        /// non-zero DWORD is stored.
        /// </summary>
        public static bool smethod_140()
        {
            return Convert.ToInt32(smethod_63("basp", 0)) != 0;
        }

        public static bool smethod_141()
        {
            return Convert.ToInt32(smethod_63("brds", 0)) != 0;
        }

        public static bool smethod_142()
        {
            return Convert.ToInt32(smethod_63("brda", 0)) != 0;
        }

        public static bool smethod_143()
        {
            return Convert.ToInt32(smethod_63("bdsm", 0)) != 0;
        }

        public static bool smethod_144()
        {
            return Convert.ToInt32(smethod_63("bhdv", 0)) != 0;
        }

        /// <summary>
        /// Returns true only when the stored value is a DWORD of exactly 1. A string "1", a value
        /// of 2 or an absent value all give false, because Registry.GetValue returns DWORDs as int
        /// and strings as string.
        /// </summary>
        public static bool smethod_145()
        {
            object value = cGlobalSettings.smethod_63("auslnt", 0);
            return value is int && (int)value == 1;
        }
        public static string smethod_146()
        {
            cGlobalSettings.string_36 = Convert.ToString(cGlobalSettings.smethod_63("oldversion", String.Empty));
            return cGlobalSettings.string_36;
        }
        /// <summary>
        /// The first call reads "IsUpdateBuild" through smethod_63 and, if that is empty, through
        /// smethod_66, which swallows registry errors. Once a value is cached, the registry is not
        /// read again. Only the exact text "1" counts as true.
        /// </summary>
        public static bool smethod_147()
        {
            if(String.IsNullOrEmpty(cGlobalSettings.string_37))
            {
                cGlobalSettings.string_37 = Convert.ToString(cGlobalSettings.smethod_63("IsUpdateBuild", string.Empty));
                if(String.IsNullOrEmpty(cGlobalSettings.string_37))
                {
                    cGlobalSettings.string_37 = Convert.ToString(cGlobalSettings.smethod_66("IsUpdateBuild", string.Empty));     
                }                
            }
            return cGlobalSettings.string_37 == "1";
        }
        /// <summary>
        /// Sets the cache in memory only. Nothing is written to the registry, and smethod_147 keeps
        /// returning this value for the rest of the process.
        /// </summary>
        public static void smethod_148(bool bool_29)
        {
            cGlobalSettings.string_37 = bool_29 ? "1" : "0";
        }
        public static bool smethod_149()
        {
            return Convert.ToInt32(cGlobalSettings.smethod_63("fsap", 0)) != 0;
        }
        /// <summary>
        /// p1, p2 and p3 are stored in encoded form. smethod_175 runs each through smethod_171 into
        /// list_1. The setters store whatever object they are given as a string.
        /// </summary>
        public static string smethod_150()
        {
            return Convert.ToString(cGlobalSettings.smethod_63("p1", string.Empty));
        }
        public static void smethod_151(object object_7)
        {
            cGlobalSettings.smethod_61("p1", object_7, Microsoft.Win32.RegistryValueKind.String);
        }
        public static string smethod_152()
        {
            return Convert.ToString(cGlobalSettings.smethod_63("p2", string.Empty));
        }
        public static void smethod_153(object object_7)
        {
            cGlobalSettings.smethod_61("p2", object_7, Microsoft.Win32.RegistryValueKind.String);
        }
        public static string smethod_154()
        {
            return Convert.ToString(cGlobalSettings.smethod_63("p3", string.Empty));
        }
        public static void smethod_155(object object_7)
        {
            cGlobalSettings.smethod_61("p3", object_7, Microsoft.Win32.RegistryValueKind.String);
        }
        public static bool smethod_156()
        {
            int num;
            if (Convert.ToInt32(cGlobalSettings.smethod_63("apc", 0)) == 0)
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            return num != 0;
        }
        public static void smethod_157(bool bool_29)
        {
            cGlobalSettings.smethod_61("apc", bool_29 ? 1 : 0, RegistryValueKind.DWord);
        }
        /// <summary>
        /// smethod_158 and smethod_159 only read and write int_26. smethod_162 and smethod_163 do
        /// the same for nmfuValue. None of them touches the registry.
        /// </summary>
        private static int smethod_158()
        {
            return cGlobalSettings.int_26;
        }
        private static void smethod_159(int int_28)
        {
            cGlobalSettings.int_26 = int_28;
        }
        /// <summary>
        /// A missing or non-numeric "nmfp" gives 0. smethod_164 treats "nmfu" the same way.
        /// </summary>
        public static int smethod_160()
        {
            int num = 0;
            int.TryParse(Convert.ToString(cGlobalSettings.smethod_63("nmfp", 0)), out num);
            return num;
        }
        public static void smethod_161(int int_28)
        {
            cGlobalSettings.smethod_61("nmfp", int_28, Microsoft.Win32.RegistryValueKind.DWord);
        }
        private static int smethod_162()
        {
            return cGlobalSettings.nmfuValue;
        }
        private static void smethod_163(int int_28)
        {
            cGlobalSettings.nmfuValue = int_28;
        }
        public static int smethod_164()
        {
            int num = 0;
            int.TryParse(Convert.ToString(cGlobalSettings.smethod_63("nmfu", 0)), out num);
            return num;
        }
        public static void smethod_165(int int_28)
        {
            cGlobalSettings.smethod_61("nmfu", int_28, Microsoft.Win32.RegistryValueKind.DWord);
        }
        /// <summary>
        /// These getters read through smethod_60, which uses the same per-user key as smethod_63.
        /// "IsNLBuild", "eacc" and "bael" default to 0; "aaif" defaults to 1.
        /// </summary>
        public static bool smethod_166()
        {
            return Convert.ToInt32(cGlobalSettings.smethod_60("IsNLBuild", 0)) != 0;
        }

        public static bool smethod_167()
        {
            int num;
            if (Convert.ToInt32(cGlobalSettings.smethod_60("aaif", 1)) == 0)
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            return num != 0;
        }


        public static bool smethod_168()
        {
            return Convert.ToInt32(cGlobalSettings.smethod_60("eacc", 0)) != 0;
        }

        public static bool smethod_169()
        {
            int num;
            if (Convert.ToInt32(cGlobalSettings.smethod_60("bael", 0)) == 0)
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            return num != 0;
        }

        /// <summary>
        /// Encodes text by taking its UTF-8 bytes, inverting every bit and Base64-encoding the
        /// result. "A" is byte 0x41, which inverts to 0xBE and encodes as "vg==". The transform has
        /// no key, and smethod_171 reverses it. A null argument throws inside GetBytes, which is
        /// caught, and the method returns an empty string.
        /// </summary>
        public static string smethod_170(string string_38)
        {
            System.Collections.Generic.List<byte> list = null;
            string result;
            try
            {
                list = new System.Collections.Generic.List<byte>();
                foreach (byte b in System.Text.Encoding.UTF8.GetBytes(string_38))
                {
                    list.Add((byte)~b);
                }
                result = System.Convert.ToBase64String(list.ToArray());
            }
            catch (System.Exception)
            {
                return "";
            }
            finally
            {
                if (list != null)
                {
                    list.Clear();
                }
                list = null;
            }
            return result;
        }

        /// <summary>
        /// Reverses smethod_170: Base64-decode, invert each byte, then decode as UTF-8. "vg=="
        /// gives "A" and an empty string gives an empty string. Text that is not valid Base64
        /// throws FormatException, which is caught, and the method returns an empty string.
        /// </summary>
        public static string smethod_171(string string_38)
        {
            System.Collections.Generic.List<byte> list = null;
            string result;
            try
            {
                list = new System.Collections.Generic.List<byte>();
                foreach (byte b in System.Convert.FromBase64String(string_38))
                {
                    list.Add((byte)~b);
                }
                result = System.Text.Encoding.UTF8.GetString(list.ToArray());
            }
            catch (System.Exception)
            {
                return "";
            }
            finally
            {
                if (list != null)
                {
                    list.Clear();
                }
                list = null;
            }
            return result;
        }

        /// <summary>
        /// Loads the licence state into cRegDetails: the registered flag, the expired flag, the
        /// days left and the key. If a key is present but expired, it reports that through KVO and
        /// logs any failure without stopping. It then logs a summary with the key masked and saves
        /// a new local cRegistrySettings instance, not cRegistrySettings_0. The return value is
        /// false on every path; the results are in cRegDetails.
        /// </summary>
        public static bool smethod_172()
        {
            cRegistrySettings cRegistrySettings = new cRegistrySettings();
            bool result = false;
            try
            {
                cArmadilloHelper cArmadilloHelper = new cArmadilloHelper();
                cRegDetails.smethod_2(cArmadilloHelper.method_0());
                cRegDetails.smethod_6(cArmadilloHelper.Expired());
                // This reads the registered flag just set above, so the order of these lines
                // matters. Unregistered copies take their day count from KeyValidator.smethod_33,
                // and registered copies from the helper.
                cRegDetails.smethod_4(!cRegDetails.smethod_1() ? KeyValidator.smethod_33() : (int)cArmadilloHelper.method_2());
                cRegDetails.Key = cArmadilloHelper.method_1();
                if(!string.IsNullOrEmpty(cRegDetails.Key) && cRegDetails.smethod_5())
                {
                    try
                    {
                        string arg3 = string.Format("program:GetArmStatus");
                        KVO.ReportExpireCurrentKeyReason(cGlobalSettings.smethod_75(), arg3, KVO.ReportExpireCurrentKeyReasonType.OnLaunchHasKeyButFoundExpired);
                    }
                    catch (System.Exception e)
                    {
                        cGlobalSettings.cLogger_0.method_16("GetArmStatus:: ", e, true);
                    }
                }
                cGlobalSettings.cLogger_0.method_17(string.Format("[Registration details]\r\nKey:{0}\r\nRegistered:{1}\r\nDaysLeft:{2}\r\nInstallDays:{3}\r\nExpired:{4}", new object[]
                {
                    string.IsNullOrEmpty(cRegDetails.Key) ? string.Empty : "****",
                    cRegDetails.smethod_1(),
                    cRegDetails.smethod_3(),
                    "",
                    cRegDetails.smethod_5()

                }), false);

                cRegistrySettings.SaveSettings();
            }
            catch (System.Exception e)
            {
                cGlobalSettings.cLogger_0.method_17(string.Format("main|unable to get GetArmStatus()|error:{0}", e.Message), false);
            }
            return result;
        }

        /// <summary>
        /// Takes the parent of the common documents folder and appends smethod_78's folder name.
        /// For example, a Public\Documents folder gives Public plus that name. If the lookup
        /// throws, the base stays empty and the result is the bare folder name, a relative path.
        /// </summary>
        public static string smethod_173()
        {
            string path = "";
            try
            {
                string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
                DirectoryInfo directoryInfo = new DirectoryInfo(folderPath);
                path = directoryInfo.Parent.FullName;
            }
            catch (System.Exception e)
            {
                cGlobalSettings.cLogger_0.method_17(string.Format("main|GetStandardActivationPath()", e.Message), false);
            }
            return System.IO.Path.Combine(path, cGlobalSettings.smethod_78());
        }
        /// <summary>
        /// Same as smethod_173, but appends smethod_76's folder name.
        /// </summary>
        public static string smethod_174()
        {
            string path = "";
            try
            {
                string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
                DirectoryInfo directoryInfo = new DirectoryInfo(folderPath);
                path = directoryInfo.Parent.FullName;
            }
            catch (System.Exception e)
            {
                cGlobalSettings.cLogger_0.method_17(string.Format("main|GetProActivationPath()", e.Message), false);
            }
            return System.IO.Path.Combine(path, cGlobalSettings.smethod_76());
        }

        /// <summary>
        /// Clears list_1 and refills it with the decoded p1, p2 and p3, in that order. A missing or
        /// undecodable value becomes an empty entry, so a successful run leaves exactly three
        /// entries. An exception after Clear can leave fewer entries.
        /// </summary>
        internal static void smethod_175()
        {
            try
            {
                cGlobalSettings.list_1.Clear();
                cGlobalSettings.list_1.Add(cGlobalSettings.smethod_171(cGlobalSettings.smethod_150()));
                cGlobalSettings.list_1.Add(cGlobalSettings.smethod_171(cGlobalSettings.smethod_152()));
                cGlobalSettings.list_1.Add(cGlobalSettings.smethod_171(cGlobalSettings.smethod_154()));
            }
            catch (System.Exception e)
            {

                cGlobalSettings.cLogger_0.method_16("cGlobalSettings|BindPwd", e, true);
            }
        }
        /// <summary>
        /// Reads "aat", using the current eApproachType_0 as the fallback when the value is absent.
        /// Non-numeric text sets DoNotSave. Any integer is cast directly, so a stored 2 becomes
        /// (eApproachType)2 even if no member has that value.
        /// </summary>
        internal static void smethod_176()
        {
            int retValue;
            try
            {
                retValue = (int)cGlobalSettings.eApproachType_0;
                if (!int.TryParse(cGlobalSettings.smethod_63("aat", retValue).ToString(), out retValue))
                {
                    cGlobalSettings.eApproachType_0 = cClientEnum.eApproachType.DoNotSave;
                }
                else
                {
                    cGlobalSettings.eApproachType_0 = (cClientEnum.eApproachType)retValue;
                }
            }
            catch (System.Exception e)
            {
                cGlobalSettings.cLogger_0.method_16("SetApproachType:: ", e, true);
            }
        }
    }
}
