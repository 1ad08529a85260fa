/*
 * Prepares and drives a separate notifier program. It writes campaign, registration and system
 * values to notifier.ini and to stored settings, and creates or removes the notifier's scheduled
 * tasks, either through the Task Scheduler library or by relaunching the current executable with
 * elevation. On app events it stores an event code and then runs either the trigger task or the
 * main task with schtasks.exe, depending on the stored setup type. Task names are built once from
 * cGlobalSettings.smethod_40 and shared by the existing-task check and both trigger paths. A
 * BaseUID registry value can be claimed or released only when it is empty or already holds that
 * same name.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Text;

using AdvancedPDFEditor;
using Microsoft.Win32.TaskScheduler;
using System.Management;
using System.Linq;
using Microsoft.Win32;
using System.Reflection;



namespace AppNotifier
{
    public static class Notifier
    {
        #region Public Members

        #region enum
        /// <summary>
        /// Event codes passed to TriggerNotifier; each nonzero member is a distinct power of two.
        /// The trigger methods store the code plus one, so OnAppClose (8) is stored as 9 and
        /// WhenEverYouCanStart (0) as 1.
        /// </summary>
        public enum EventSource
        {
            WhenEverYouCanStart = 0,
            Restart = 1,
            Daily = 2,
            Weekly = 4,
            OnAppClose = 8,
            AfterScanCompleted = 16,
            AfterEveryScanCompleted = 32,
            AfterInstall = 64,
            AppCrashEventTrigger = 128,
            AfterUpdate = 256,
            OnAppExit = 512,
            NewDeiveConnected = 1024

        }

        /// <summary>
        /// Selects which task TriggerNotifierNow runs; GetSetupType maps a stored 0 to Scheduler
        /// and 1 to Timer.
        /// </summary>
        public enum eSetupType
        {
            Scheduler,
            Timer
        }

        #endregion

        #region Variables
        /// <summary>
        /// Read by GetActualData: when true, strings go through DecodeData; when false they are
        /// returned unchanged.
        /// </summary>
        public static bool IsDataEncoded = false;
        public static bool IsNotifierEnabled = true;
        /// <summary>
        /// Section name under which CreateIni writes every key.
        /// </summary>
        public static string IniSection = "notifierStrings";
        public static string NotifierName = "Notifier";
        public static string NotifierExeName = "SPENotifier.exe";
        /// <summary>
        /// These names are computed once, when the class is first used, from what
        /// cGlobalSettings.smethod_40 returns at that moment, followed by "Notifier" and an
        /// optional suffix.
        /// </summary>
        public static string TaskName = string.Format("{0}{1}", cGlobalSettings.smethod_40(), NotifierName);
        public static string TaskNameStartup = string.Format("{0}{1}{2}", cGlobalSettings.smethod_40(), NotifierName, "_startup");
        public static string TaskNameTrigger = string.Format("{0}{1}{2}",  cGlobalSettings.smethod_40(), NotifierName, "_trigger");
        /// <summary>
        /// Format for the install and registration dates in the ini: day, month and four-digit year
        /// run together, then a space and 24-hour time with seconds.
        /// </summary>
        public static string DateFormat = "ddMMyyyy HH:mm:ss";
        #endregion

        #region Methods
        //Notifier Ini
        public static void CreateIni()
        {
            // Rebuilds notifier.ini. System info is saved first, any old file is deleted, and the
            // folder is created if needed. Every collected value is then written.
            try
            {
                string iniPath = Path.Combine(AdvancedPDFEditor.cGlobalSettings.smethod_35(), "notifier.ini");

                SaveSystemInfo();

                // A failed delete is ignored, so the values below are then written into the
                // existing file's section.
                if (File.Exists(iniPath))
                {
                    try
                    {
                        File.Delete(iniPath);
                    }
                    catch (Exception) { }
                }

                if (!Directory.Exists(Path.GetDirectoryName(iniPath)))
                    Directory.CreateDirectory(Path.GetDirectoryName(iniPath));

                cIniFile iniFile = new cIniFile(iniPath);

                // Every key added below is distinct, so no Add call throws for a duplicate key.
                var dctParams = new Dictionary<string, string>();

                dctParams.Add("utm_source", AdvancedPDFEditor.cGlobal.UTM_SOURCE);
                dctParams.Add("utm_medium", AdvancedPDFEditor.cGlobal.UTM_MEDIUM);
                dctParams.Add("utm_campaign", AdvancedPDFEditor.cGlobal.UTM_CAMPAIGN);
                dctParams.Add("affiliateid", AdvancedPDFEditor.cGlobal.AFFILIATE_ID);
                dctParams.Add("x-at", AdvancedPDFEditor.cGlobal.X_AT);
                dctParams.Add("isreg", AdvancedPDFEditor.clsUrls.IsReg() ? "1" : "0");
                dctParams.Add("isexpired", AdvancedPDFEditor.cGlobalSettings.cRegDetails.smethod_5() ? "1" : "0");
                dctParams.Add("utm_term", "");
                dctParams.Add("utm_updt", AdvancedPDFEditor.cGlobal.UTM_UPDT);
                dctParams.Add("utm_updatedate", AdvancedPDFEditor.cGlobal.UTM_UPDATE_DATE);
                dctParams.Add("utm_days", AdvancedPDFEditor.cGlobal.utm_days);
                dctParams.Add("utm_nagdays", AdvancedPDFEditor.cGlobal.utmnag_days);          

                // lang_code is added only when smethod_3 returns an object; otherwise the ini has
                // no LANG_CODE key.
                if (AdvancedPDFEditor.cGlobalSettings.smethod_3() != null)
                    dctParams.Add("lang_code", AdvancedPDFEditor.cGlobalSettings.smethod_3().method_0());

                // A null hardware hash is written as an empty string.
                dctParams.Add("macid", AdvancedPDFEditor.HardwareHash.GetUserHardwareHash() ?? "");
                dctParams.Add("tid", AdvancedPDFEditor.cGlobal.TrackingId);
                dctParams.Add("ec", "spewinapp");
                dctParams.Add("productid", cGlobalSettings.smethod_75().ToString());
                dctParams.Add("productname", AdvancedPDFEditor.cGlobalSettings.smethod_40());
                dctParams.Add("finalparams", AdvancedPDFEditor.clsUrls.AppendGC_All("&", false));
                dctParams.Add("regpathwithouthive", AdvancedPDFEditor.cGlobalSettings.smethod_55());
                dctParams.Add("reghive", Registry.CurrentUser.ToString());
                dctParams.Add("firstinstalldate", AdvancedPDFEditor.cGlobal.FirstInstallDate.ToString(DateFormat));
                dctParams.Add("registerdate", AdvancedPDFEditor.cGlobal.REGISTER_DATE.ToString(DateFormat));
                dctParams.Add("ntrialdaysremains", "" + cGlobalSettings.GetNtdr());

                // Keys are upper-cased on write, so "utm_source" is stored as UTM_SOURCE in the
                // notifierStrings section.
                foreach (var item in dctParams)
                    iniFile.Write(IniSection, item.Key.ToUpper(), item.Value);
            }
            catch (Exception ex)
            {
                // Any failure while collecting or writing values is logged and the method returns
                // normally; keys already written stay in the file.
                AdvancedPDFEditor.cGlobalSettings.cLogger_0.method_16("CreateIni:: ", ex, true);
            }
        }
        /// <summary>
        /// Fills the system info cache if it is empty, then writes each field through smethod_61
        /// with its value kind. CreateIni calls this first.
        /// </summary>
        public static void SaveSystemInfo()
        {
            // The collected system info is cached in cGlobalSettings, so GetSystemInfo runs only
            // when nothing is cached yet.
            if (AdvancedPDFEditor.cGlobalSettings.cSystemInfoObjects_0 == null)
                AdvancedPDFEditor.cGlobalSettings.cSystemInfoObjects_0 = AdvancedPDFEditor.cSystemInfo.GetSystemInfo();
            AdvancedPDFEditor.cGlobalSettings.smethod_61("OSFriendlyName", AdvancedPDFEditor.cGlobalSettings.cSystemInfoObjects_0.Caption, Microsoft.Win32.RegistryValueKind.String);
            AdvancedPDFEditor.cGlobalSettings.smethod_61("RAM", AdvancedPDFEditor.cGlobalSettings.cSystemInfoObjects_0.RAM, Microsoft.Win32.RegistryValueKind.String);
            AdvancedPDFEditor.cGlobalSettings.smethod_61("ProcessorName", AdvancedPDFEditor.cGlobalSettings.cSystemInfoObjects_0.ProcessorName, Microsoft.Win32.RegistryValueKind.String);
            AdvancedPDFEditor.cGlobalSettings.smethod_61("Model", AdvancedPDFEditor.cGlobalSettings.cSystemInfoObjects_0.Model, Microsoft.Win32.RegistryValueKind.String);
            // Manufacturer is stored as the integer of ManufacturerType (DWord), while
            // ManufacturerName keeps the text.
            AdvancedPDFEditor.cGlobalSettings.smethod_61("Manufacturer", (int)AdvancedPDFEditor.cGlobalSettings.cSystemInfoObjects_0.ManufacturerType, Microsoft.Win32.RegistryValueKind.DWord);
            AdvancedPDFEditor.cGlobalSettings.smethod_61("ManufacturerName", AdvancedPDFEditor.cGlobalSettings.cSystemInfoObjects_0.Manufacturer, Microsoft.Win32.RegistryValueKind.String);
            // The last boot time is written twice: as readable text, and under pcrt as its tick
            // count with String kind.
            AdvancedPDFEditor.cGlobalSettings.smethod_61("pcrts", AdvancedPDFEditor.cGlobalSettings.cSystemInfoObjects_0.LastBootTime.ToString("dd-MM-yyyy HH:mm:ss"), Microsoft.Win32.RegistryValueKind.String);
            AdvancedPDFEditor.cGlobalSettings.smethod_61("pcrt", AdvancedPDFEditor.cGlobalSettings.cSystemInfoObjects_0.LastBootTime.Ticks, Microsoft.Win32.RegistryValueKind.String);
        }
        /// <summary>
        /// Runs the helper and, only when that returns true, updates BaseUID. It returns
        /// RunHelperApp's result. helperRan tells whether a helper process was actually launched.
        /// Exceptions are logged and give false.
        /// </summary>
        public static bool UpdateOtherProductNotificationSettings(bool enable, out bool helperRan)
        {
            bool result = false;
            helperRan = false;
            try
            {
                // Assignment inside the condition: result takes RunHelperApp's value, and
                // CheckBaseUID runs only when it is true; CheckBaseUID's own result is not used.
                if (result = RunHelperApp(enable, out helperRan))
                    CheckBaseUID(enable);
            }
            catch (Exception ex)
            {
                AdvancedPDFEditor.cGlobalSettings.cLogger_0.method_16("UpdateOtherProductNotificationSettings:: ", ex, true);
            }
            return result;
        }
        public static bool RunHelperApp(bool enable, out bool helperRan)
        {
            helperRan = false;
            // These three names equal TaskNameStartup, TaskNameTrigger and TaskName, rebuilt
            // inline. When smethod_48 returns enable for all three, nothing is launched, true is
            // returned and helperRan stays false.
            if (AdvancedPDFEditor.AppFunctions.smethod_48(AdvancedPDFEditor.cGlobalSettings.smethod_40() + NotifierName + "_startup") == enable
                && AdvancedPDFEditor.AppFunctions.smethod_48(AdvancedPDFEditor.cGlobalSettings.smethod_40() + NotifierName + "_trigger") == enable
                && AdvancedPDFEditor.AppFunctions.smethod_48(AdvancedPDFEditor.cGlobalSettings.smethod_40() + NotifierName) == enable) return true;

            bool started = false;
            try
            {
                string appPath = Path.Combine(Application.StartupPath, NotifierExeName);
                Process pro = new Process();
                // Relaunches the current executable, not the notifier exe. appPath only travels in
                // the /exepath argument, followed by /createNotifier or /deleteNotifier according
                // to enable.
                pro.StartInfo.FileName = Process.GetCurrentProcess().MainModule.FileName;
                pro.StartInfo.Arguments = "/exepath\"" + appPath + "\" " + (!enable ? "/deleteNotifier" : "/createNotifier");
                pro.StartInfo.CreateNoWindow = true;
                // On OS major version 6 or later (Vista onward), the "runas" verb requests
                // elevation.
                if (Environment.OSVersion.Version.Major >= 6)
                    pro.StartInfo.Verb = "runas";
                pro.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                pro.Start();
                // Blocks until the helper exits, and its exit code is not checked, so true only
                // means the process started and ended. If Start throws, for example when elevation
                // is declined, the error is logged and false is returned.
                pro.WaitForExit();
                pro.Dispose();
                started = true;
                helperRan = true;

            }
            catch (Exception ex)
            {
                AdvancedPDFEditor.cGlobalSettings.cLogger_0.method_16("RunHelperApp:: ", ex, true);
            }
            return started;
        }
        /// <summary>
        /// Claims or releases BaseUID under HKCU\Software\&lt;smethod_39&gt;\Notifier. It acts only
        /// when the value is empty or equals smethod_40 (case-insensitive), so a value holding
        /// another name is left untouched. Returns true only when the value is written.
        /// </summary>
        public static bool CheckBaseUID(bool enable)
        {
            bool updated = false;
            RegistryKey registryKey = null;
            try
            {
                string baseUid = "";
                // Opened writable because the disable branch deletes through this key; a missing
                // key leaves baseUid empty.
                registryKey = Registry.CurrentUser.OpenSubKey(@"Software\" + cGlobalSettings.smethod_39() + @"\" + Notifier.NotifierName + "", true);
                if (registryKey != null)
                    baseUid = GetRegValue<string>(registryKey, "BaseUID");

                if (string.IsNullOrEmpty(baseUid) || (string.Compare(baseUid, AdvancedPDFEditor.cGlobalSettings.smethod_40(), true) == 0))
                {
                    if (enable)
                    {
                        // SetRegistryValue creates the key when it is missing, so enabling works
                        // even when the open above returned null.
                        SetRegistryValue(Registry.CurrentUser, @"Software\" + cGlobalSettings.smethod_39() + @"\" + Notifier.NotifierName, "BaseUID", cGlobalSettings.smethod_40());
                        using (var baseKey = Registry.CurrentUser.OpenSubKey(@"Software\" + cGlobalSettings.smethod_39() + @"\" + Notifier.NotifierName))
                            baseUid = GetRegValue<string>(baseKey, "BaseUID");
                        updated = true;
                    }
                    else
                    {
                        // A missing key leaves baseUid empty, so DeleteValue is reached only with
                        // an opened key.
                        if (!string.IsNullOrEmpty(baseUid))
                            registryKey.DeleteValue("BaseUID");
                    }
                }
            }
            catch (Exception ex)
            {
                AdvancedPDFEditor.cGlobalSettings.cLogger_0.method_16("CheckBaseUID:: ", ex, true);
            }
            finally
            {
                // Closed in finally, so the handle is released on both branches and after errors.
                if (registryKey != null)
                    registryKey.Close();
            }
            return updated;
        }
        /// <summary>
        /// Opens the subkey read-write, creating it when absent, and writes the value with String
        /// kind whatever its runtime type, so an int 5 is stored as the text "5". Errors are
        /// logged, not thrown.
        /// </summary>
        public static void SetRegistryValue(RegistryKey rootKey, string subKeyPath, string valueName, object value)
        {
            RegistryKey registryKey = null;
            try
            {
                registryKey = rootKey.OpenSubKey(subKeyPath, RegistryKeyPermissionCheck.ReadWriteSubTree);
                if (registryKey == null)
                    registryKey = rootKey.CreateSubKey(subKeyPath, RegistryKeyPermissionCheck.ReadWriteSubTree);

                registryKey.SetValue(valueName, value, RegistryValueKind.String);
            }
            catch (Exception ex)
            {
                AdvancedPDFEditor.cGlobalSettings.cLogger_0.method_16("SetRegistryValue:: ", ex, true);
            }
            finally
            {
                if (registryKey != null)
                    registryKey.Close();
            }
        }
        /// <summary>
        /// Reads a value with default(T) as the fallback, for example null for string or 0 for int.
        /// </summary>
        public static T GetRegValue<T>(this RegistryKey registryKey, string valueName)
        {
            return registryKey.GetRegValue<T>(valueName, default(T));
        }
        /// <summary>
        /// Conversion order: a missing value gives defaultValue, and a value already of type T is
        /// cast. For a string T, any value becomes its ToString text. Otherwise a public static
        /// T.TryParse(string, out T) is looked up by reflection. For example, a DWord 7 read as
        /// string gives "7", and a REG_SZ "42" read as int goes through int.TryParse and gives 42.
        /// Types without such a TryParse return defaultValue.
        /// </summary>
        public static T GetRegValue<T>(this RegistryKey registryKey, string valueName, T defaultValue)
        {
            object value = registryKey.GetValue(valueName, defaultValue);
            if (value == null)
                return defaultValue;
            else if (value is T)
                return (T)value;
            else if (typeof(T) == typeof(string))
            {
                value = value.ToString();
                return (T)value;
            }
            else
            {
                Type[] paramTypes = new Type[] { typeof(string), typeof(T).MakeByRefType() };
                var method = typeof(T).GetMethod("TryParse", paramTypes);
                if (method == null)
                    return defaultValue;
                else
                {
                    // parameters[1] is the out argument; after Invoke it holds whatever TryParse
                    // wrote there, and that is returned.
                    object[] parameters = new object[] { value.ToString(), defaultValue };
                    method.Invoke(value, parameters);
                    return (T)parameters[1];
                }
            }
        }
        /// <summary>
        /// Returns decoded text only when IsDataEncoded is true; if decoding throws, the input is
        /// returned unchanged.
        /// </summary>
        public static string GetActualData(string data)
        {
            try
            {
                if (Notifier.IsDataEncoded)
                    return DecodeData(data);
                else
                    return data;
            }
            catch (Exception ex)
            {
                AdvancedPDFEditor.cGlobalSettings.cLogger_0.method_16("getActualData:: ", ex, true);
            }
            return data;
        }
        /// <summary>
        /// Base64-decodes the input, flips every bit of each byte with ~ (0x9E becomes 0x61), then
        /// reads the bytes as UTF-8. Invalid Base64 gives an empty string instead of an exception.
        /// </summary>
        public static string DecodeData(string data)
        {
            List<byte> bytes = null;
            try
            {
                bytes = new List<byte>();
                foreach (var item in Convert.FromBase64String(data))
                    bytes.Add((byte)(~item));
                return Encoding.UTF8.GetString(bytes.ToArray());
            }
            catch (Exception) { }
            finally
            {
                if (bytes != null)
                    bytes.Clear();
                bytes = null;
            }

            return "";
        }

        /// <summary>
        /// Cache for ShowPricePlans; null means the stored setting has not been read yet.
        /// </summary>
        private static bool? showPricePlans = null;

        public static bool ShowPricePlans
        {
            get
            {
                // The first read loads bShowPricePlans via smethod_63 with default 0. Any positive
                // number counts as true, so 0 or a missing value gives false. Later reads use the
                // cache.
                if (showPricePlans == null) { showPricePlans = (Convert.ToInt32(cGlobalSettings.smethod_63("bShowPricePlans", 0)) > 0); }
                if (showPricePlans == null || showPricePlans == false) return false;

                return true;
            }
            set
            {
                // Stores 1 or 0 as a DWord and refreshes the cache, so later reads do not fetch it
                // again.
                cGlobalSettings.smethod_61("bShowPricePlans", value ? 1 : 0, RegistryValueKind.DWord);
                showPricePlans = value;
            }
        }
        #region Trigger
        /// <summary>
        /// Returns at once; a new thread waits 10 seconds and then calls TriggerNotifierNow. The
        /// thread is not marked background, so it can keep the process alive until it finishes. A
        /// thread that fails to start is ignored.
        /// </summary>
        public static void TriggerNotifier(EventSource eventSource)
        {
            Notifier.TriggerState state = new TriggerState();
            state.eventSource = eventSource;

            try
            {
                Thread thread = new Thread(new ThreadStart(state.Run))
                {
                    Name = "Th_NotifierTrigger"
                };
                thread.Start();
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Dispatches on GetSetupType: Scheduler runs the trigger task and Timer runs the main
        /// task. Any other stored number matches neither branch, and nothing happens. The setting
        /// is read again for the second comparison.
        /// </summary>
        public static void TriggerNotifierNow(EventSource eventSource)
        {
            try
            {
                if (GetSetupType() == eSetupType.Scheduler)
                {
                    cGlobalSettings.cLogger_0.method_15(@"Notifier:: eSetupType.Scheduler", false, true);
                    TriggerSchedulerTask(eventSource);
                }
                else if (GetSetupType() == eSetupType.Timer)
                {
                    cGlobalSettings.cLogger_0.method_15(@"Notifier:: eSetupType.Timer", false, true);
                    TriggerTimerTask(eventSource);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("triggerNotifier:: ", ex, true);
            }
        }
        /// <summary>
        /// Timer setup: if TaskName exists, it records the event and asks schtasks.exe to run that
        /// task now, without waiting for it.
        /// </summary>
        private static void TriggerTimerTask(EventSource eventSource)
        {
            try
            {
                if (TaskExists(TaskName))
                {
                    // The event code plus one is stored before the task is started, so it is in
                    // place when the task runs; Weekly (4) is stored as 5.
                    cGlobalSettings.smethod_72("EventSource", (int)(eventSource + 1), RegistryValueKind.DWord);

                    Process pro = new Process();
                    pro.StartInfo.FileName = "schtasks.exe";
                    // Double quotes are stripped from the name because it is wrapped in quotes on
                    // the command line.
                    pro.StartInfo.Arguments = string.Format("/RUN /tn \"{0}\"", TaskName.Replace("\"", ""));
                    pro.StartInfo.CreateNoWindow = true;
                    pro.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    pro.Start();
                    pro.Dispose();
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("triggerNotifier:: ", ex, true);
            }
        }
        /// <summary>
        /// Same sequence as TriggerTimerTask but against TaskNameTrigger, with a log line per step;
        /// nothing runs when that task is not found.
        /// </summary>
        private static void TriggerSchedulerTask(EventSource eventSource)
        {
            try
            {
                cGlobalSettings.cLogger_0.method_15(@"Notifier:: Check task exist", false, true);
                cGlobalSettings.cLogger_0.method_15(@"Notifier:: TaskName_trigger==" + TaskNameTrigger, false, true);
                if (TaskExists(TaskNameTrigger))
                {
                    cGlobalSettings.cLogger_0.method_15(@"Notifier:: Task found!!", false, true);
                    cGlobalSettings.smethod_72("EventSource", (int)(eventSource + 1), RegistryValueKind.DWord);
                    cGlobalSettings.cLogger_0.method_15(@"Notifier:: Set event source in registry", false, true);

                    Process pro = new Process();
                    pro.StartInfo.FileName = "schtasks.exe";
                    pro.StartInfo.Arguments = string.Format("/RUN /tn \"{0}\"", TaskNameTrigger.Replace("\"", ""));
                    pro.StartInfo.CreateNoWindow = true;
                    pro.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    pro.Start();
                    pro.Dispose();
                    cGlobalSettings.cLogger_0.method_15(@"Notifier:: Schedular triggered!!", false, true);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("triggerNotifierNew:: ", ex, true);
            }
        }

        /// <summary>
        /// Carries the event code to the worker thread started by TriggerNotifier.
        /// </summary>
        private sealed class TriggerState
        {            
            public EventSource eventSource;
            internal void Run()
            {
                try
                {
                    // Waits 10 seconds before triggering; any error is logged together with the
                    // event name.
                    Thread.Sleep(10000);
                    AdvancedPDFEditor.cGlobalSettings.cLogger_0.method_15("Notifier event triggering...", false, true);
                    Notifier.TriggerNotifierNow(eventSource);
                    AdvancedPDFEditor.cGlobalSettings.cLogger_0.method_15("Notifier event triggered...", false, true);
                }
                catch (Exception ex)
                {
                    AdvancedPDFEditor.cGlobalSettings.cLogger_0.method_16("Th_NotifierTrigger:: While call event trigger " + eventSource.ToString(), ex, true);
                }
            }
        }
        #endregion

        /// <summary>
        /// Reads setting "nst" through smethod_73 (default 0) and casts the parsed number to
        /// eSetupType. Unparsable text leaves 0, which gives Scheduler. A number such as 3 is cast
        /// as is and matches no named member.
        /// </summary>
        public static eSetupType GetSetupType()
        {
            eSetupType setupType = eSetupType.Scheduler;
            try
            {
                int result = 0;
                Int32.TryParse(Convert.ToString(cGlobalSettings.smethod_73("nst", 0)), out result);
                setupType = (eSetupType)result;
            }
            catch (Exception ex)
            {
                AdvancedPDFEditor.cGlobalSettings.cLogger_0.method_16("", ex, true);
            }
            return setupType;
        }
        /// <summary>
        /// Checks whether a task with this name is registered. On OS major version 5 or lower, it
        /// tests for a Run-key value of that name instead. Otherwise it runs "schtasks /query /TN"
        /// and searches the lower-cased output. Any exception gives false.
        /// </summary>
        public static bool TaskExists(string taskName)
        {
            try
            {
                Version osVersion = cGlobalSettings.smethod_21();
                if (osVersion.Major <= 5)
                {
                    // Convert.ToString turns a missing (null) value into an empty string, so only
                    // a present, non-empty value counts.
                    return Convert.ToString(Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run\\").GetValue(taskName)) != string.Empty;
                }
                ProcessStartInfo startInfo = new ProcessStartInfo
                {
                    FileName = "schtasks.exe",
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    WindowStyle = ProcessWindowStyle.Hidden,
                    Arguments = "/query /TN \"" + taskName + "\"",
                    RedirectStandardOutput = true
                };
                using (Process process = Process.Start(startInfo))
                {
                    using (StreamReader standardOutput = process.StandardOutput)
                    {
                        string text = standardOutput.ReadToEnd();
                        text = text.ToLower();
                        // Only the first 40 characters of the name are searched for, so a
                        // 50-character name matches when its first 40 characters appear in the
                        // output.
                        if (taskName.Length > 40)
                            taskName = taskName.Substring(0, 40);

                        if (text.Contains(taskName.ToLower()))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                AdvancedPDFEditor.cGlobalSettings.cLogger_0.method_16("AppFunctions:: TaskExistance: ", ex, true);
            }
            return false;
        }

        /// <summary>
        /// Registers a one-time task in the root folder that runs exePath with arguments, bounded
        /// by startBoundary and endBoundary. It has no catch, so failures reach the caller.
        /// </summary>
        public static void CreateTimeTask(string taskName, string description, string exePath, string arguments, DateTime startBoundary, DateTime endBoundary, long deleteAfterTicks = 0)
        {
            using (TaskService ts = new TaskService())
            {
                TaskDefinition td = ts.NewTask();
                td.RegistrationInfo.Description = description;

                cGlobalSettings.cLogger_0.method_14("Environment.OSVersion.Version.Major:: {0}", Environment.OSVersion.Version.Major);

                // The highest run level is requested only when the OS major version is above 5.
                if (Environment.OSVersion.Version.Major > 5)
                    td.Principal.RunLevel = TaskRunLevel.Highest;

                TriggerCollection triggers = td.Triggers;
                TimeTrigger timeTrigger = new TimeTrigger();
                timeTrigger.StartBoundary = startBoundary;
                timeTrigger.EndBoundary = endBoundary;
                triggers.Add(timeTrigger);

                // With a positive deleteAfterTicks, the expired task is removed after that span
                // and a missed start runs when possible; TimeSpan.TicksPerDay gives one day. Zero
                // or a negative value leaves both settings at their defaults.
                if (deleteAfterTicks > 0)
                {
                    td.Settings.DeleteExpiredTaskAfter = TimeSpan.FromTicks(deleteAfterTicks);
                    td.Settings.StartWhenAvailable = true;
                }

                td.Actions.Add(new ExecAction(exePath, arguments));
                ts.RootFolder.RegisterTaskDefinition(taskName, td);
            }
        }

        /// <summary>
        /// Registers a task that runs at user logon after delayMinutes; errors are logged instead
        /// of thrown.
        /// </summary>
        public static void CreateTaskOnLogon(string taskName, string triggerId, string exePath, string arguments, int delayMinutes, DateTime startBoundary, DateTime endBoundary)
        {
            Task task = null;
            try
            {
                using (TaskService ts = new TaskService())
                {
                    TaskDefinition td = ts.NewTask();
                    if (Environment.OSVersion.Version.Major > 5)
                        td.Principal.RunLevel = TaskRunLevel.Highest;

                    LogonTrigger logonTrigger = new LogonTrigger();
                    // delayMinutes becomes the trigger delay; 5 gives 00:05:00.
                    logonTrigger.Delay = new TimeSpan(0, delayMinutes, 0);

                    // DateTime.MinValue and MaxValue both mean "no boundary", so neither is
                    // written to the trigger.
                    if (startBoundary != DateTime.MinValue && startBoundary != DateTime.MaxValue)
                        logonTrigger.StartBoundary = startBoundary;

                    // The trigger id is set only for a non-empty triggerId.
                    if (!string.IsNullOrEmpty(triggerId))
                        logonTrigger.Id = triggerId;

                    if (endBoundary != DateTime.MinValue && endBoundary != DateTime.MaxValue)
                        logonTrigger.EndBoundary = endBoundary;

                    td.Triggers.Add(logonTrigger);

                    if (task == null || td.Actions.Count == 0)
                        td.Actions.Add(new ExecAction(exePath, arguments));

                    ts.RootFolder.RegisterTaskDefinition(taskName, td);
                }
            }
            catch (Exception ex)
            {
                AdvancedPDFEditor.cGlobalSettings.cLogger_0.method_16("CreateTaskOnLogon:: ", ex, true);
            }
        }

        /// <summary>
        /// Deletes the named task from the root folder when it exists; a missing task or any error
        /// is silently ignored.
        /// </summary>
        public static void DeleteTask(string taskName)
        {
            try
            {
                using (TaskService ts = new TaskService())
                {
                    if (ts.GetTask(taskName) != null)
                        ts.RootFolder.DeleteTask(taskName);
                }
            }
            catch (Exception) { }
        }

        #endregion
        #endregion
    }
}
