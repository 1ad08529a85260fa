/*
 * Turns command-line switches into Windows scheduled-task and Run-registry changes. The
 * constructor scans the arguments and builds schtasks.exe command lines for each switch found, and
 * CreateTask runs them through a hidden cmd.exe; on systems whose major version is below 6 it
 * edits the current user's Run key instead. The static fields carry the executable path and the
 * create/delete flags from the constructor into CreateTask, so they must be set before each call.
 * Virtual-printer switches go to CreateVirtualPrinterTask, which edits the machine-wide Run key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;
using System.Diagnostics;

namespace AdvancedPDFEditor.Helper
{
    public class cTasksHelper
    {
        #region Constructor

        /// <summary>
        /// Each switch is tested on its own, so one argument array can trigger several actions.
        /// They run in the fixed order below, and /exepath comes first so that ExePath is filled in
        /// before any create command embeds it. Matching ignores case, and every switch except
        /// /exepath must equal an argument exactly.
        /// </summary>
        public cTasksHelper(string[] args)
        {
            try
            {
                string validArgsString = "";
                string _mode = "";
                args.All(x =>
                {
                    validArgsString += x.ToString();
                    return true;
                });

                if (args == null)
                    return;

                List<string> param = args.ToList();

                string _exePath = string.Empty;
                // /exepath is matched by prefix, so the path sits in the same argument. For
                // example, /exepath "C:\App\editor.exe" becomes C:\App\editor.exe once the switch
                // text and quotes are removed and the result is trimmed. Without the switch,
                // ExePath keeps its earlier static value.
                int index = param.FindIndex(x => x.ToLower().StartsWith("/exepath"));
                if(index > -1)
                {
                    _exePath = param[index];
                    _exePath = _exePath.Replace("/exepath", "").Replace("\"", "").Trim();
                    ExePath = _exePath;
                    Console.WriteLine(ExePath);
                }


                index = -1;
                index = param.FindIndex(x => x.ToLower() == "/createstartup");
                if (index > -1)
                {
                    blnCreateTask = true;
                    // The path is wrapped in single quotes inside the double-quoted /tr value so
                    // that a path with spaces stays one command for schtasks. It is followed by
                    // the /startup argument that the task passes back to the program.
                    _mode = "/C schtasks.exe /create /tn \"Drarotec PDF Editor_startup\" /tr \"'" + ExePath + "' /startup\" /sc onlogon /RL LIMITED /F";
                    Console.WriteLine(_mode);
                    // If the major version is below 6, this string is not used, and CreateTask
                    // writes the startup Run value because blnCreateTask is now set.
                    CreateTask(_mode);
                }

                index = -1;
                index = param.FindIndex(x => x.ToLower()=="/deletestartup");
                if (index > -1)
                {
                    blnDeleteTask = true;
                    _mode = "/C schtasks.exe /delete /tn \"Drarotec PDF Editor_startup\" /F";
                    Console.WriteLine(_mode);
                    CreateTask(_mode);
                }

                #region
                index = -1;
                index = param.FindIndex(x => x.ToLower() == "/createnotifier");
                if (index > -1)
                {
                    blnCreateTask = true;

                    // The /ST time is one hour before the current hour, with the current minute.
                    // At 14:37 it is 13:37, and at 00:20 AddHours(-1) yields 23, giving 23:20.
                    _mode = "/C schtasks.exe /create /tn \"" + _TaskName + "\" /tr \"'" + ExePath + "' /neweventtrigger\" /sc once /ST " + string.Format("{0}:{1}", DateTime.Now.AddHours(-1).ToString("HH"), DateTime.Now.ToString("mm")) + " /RL HIGHEST /F";
                    Console.WriteLine(_mode);
                    CreateTask(_mode);

                    _mode = "/C schtasks.exe /create /tn \"" + _TaskNameStartup + "\" /tr \"'" + ExePath + "' /startup\" /sc  onlogon /RL HIGHEST /F";
                    Console.WriteLine(_mode);
                    CreateTask(_mode);

                    _mode = "/C schtasks.exe /create /tn \"" + _TaskNameTrigger + "\" /tr \"'" + ExePath + "' /startup /neweventtrigger\" /sc once /ST " + string.Format("{0}:{1}", DateTime.Now.AddHours(-1).ToString("HH"), DateTime.Now.ToString("mm")) + " /RL HIGHEST /F";
                    Console.WriteLine(_mode);
                    CreateTask(_mode);
                }

                index = -1;
                index = param.FindIndex(x => x.ToLower() == "/deletenotifier");
                if (index > -1)
                {
                    blnDeleteTask = true;
                    // Removes the same three task names that /createnotifier creates.
                    _mode = "/C schtasks.exe /delete /tn \"" + _TaskName + "\" /F";
                    Console.WriteLine(_mode);
                    CreateTask(_mode);

                    _mode = "/C schtasks.exe /delete /tn \"" + _TaskNameStartup + "\" /F";
                    Console.WriteLine(_mode);
                    CreateTask(_mode);

                    _mode = "/C schtasks.exe /delete /tn \"" + _TaskNameTrigger + "\" /F";
                    Console.WriteLine(_mode);
                    CreateTask(_mode);
                }
                #endregion

                #region
                index = -1;
                index = param.FindIndex(x => x.ToLower() == "/createautoupdate");
                if (index > -1)
                {
                    blnCreateTask = true;
                    // Builds a weekly task that runs every Wednesday and starts the program with
                    // /updatecheck, the value of _TaskAutoUpdate.
                    _mode = "/C schtasks.exe /create /tn \"" + _TaskNameAutoUpdate+ "\" /tr \"'" + ExePath + "' /" + _TaskAutoUpdate+ "\" /sc weekly /mo 1 /d WED /RL HIGHEST /F";
                    Console.WriteLine(_mode);
                    CreateTask(_mode);
                }

                index = -1;
                index = param.FindIndex(x => x.ToLower() == "/deleteautoupdate");
                if (index > -1)
                {
                    blnDeleteTask = true;
                    _mode = "/C schtasks.exe /delete /tn \"" + _TaskNameAutoUpdate+ "\" /F";
                    Console.WriteLine(_mode);
                    CreateTask(_mode);
                }
                #endregion

                #region
                index = -1;
                index = param.FindIndex(x => x.ToLower() == "/createvirtualprinter");
                if (index > -1)
                {
                    blnCreateTask = true;
                    // Goes straight to the registry instead of through schtasks.exe.
                    CreateVirtualPrinterTask(blnCreateTask);
                }

                index = -1;
                index = param.FindIndex(x => x.ToLower() == "/deletevirtualprinter");
                if (index > -1)
                {
                    blnDeleteTask = true;
                    CreateVirtualPrinterTask(false);
                }
                #endregion
            }
            catch (Exception ex)
            {
                // An exception stops the remaining switches and is passed to
                // cGlobalSettings.cLogger_0.method_16.
                cGlobalSettings.cLogger_0.method_16("cTasksHelper:: ", ex);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// On the registry path, the action comes from the static blnCreateTask and blnDeleteTask
        /// flags, not from _mode. Create wins when both flags are set, and nothing happens when
        /// neither is. On the schtasks path, cmd.exe is started without waiting, so a failing
        /// schtasks command is never seen here.
        /// </summary>
        public static void CreateTask(string _mode, bool blnCheckStartup = false)
        {
            try
            {
                if (Environment.OSVersion.Version.Major < 6)
                {
                    using (RegistryKey run = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true))
                    if (run != null)
                    {

                        if (!blnCreateTask)
                        {
                            // This DeleteValue overload throws when the value is missing; the
                            // catch below only prints the message.
                            if (blnDeleteTask)
                                run.DeleteValue("Drarotec PDF Editor_startup");
                        }
                        else
                        {
                            Console.WriteLine("\"" + ExePath + "\" /startup");
                            run.SetValue("Drarotec PDF Editor_startup", "\"" + ExePath + "\" /startup", RegistryValueKind.String);
                        }
                    }
                }
                else
                {
                    // Because _mode begins with /C, cmd.exe runs the one command and then exits.
                    Process cmd = new Process();
                    cmd.StartInfo.FileName = "cmd.exe";
                    cmd.StartInfo.Arguments = _mode;
                    cmd.StartInfo.CreateNoWindow = true;
                    cmd.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    cmd.Start();
                }
            }
            catch (Exception oE)
            {
                Console.WriteLine(oE.Message);
            }
        }

        /// <summary>
        /// Needs write access to HKEY_LOCAL_MACHINE, and a denied open is logged by the catch
        /// block. If the Run key opens as null, neither the registry nor cGlobalSettings.smethod_98
        /// is touched.
        /// </summary>
        public static void CreateVirtualPrinterTask(bool blnCreateTask)
        {
            try
            {
                using (RegistryKey run = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true))
                if (run != null)
                {
                    if (!blnCreateTask)
                    {
                        // Passing false makes a missing value a no-op instead of an exception.
                        run.DeleteValue("PrintDisp", false);
                        cGlobalSettings.smethod_98(false);
                    }
                    else
                    {
                        run.SetValue("PrintDisp", "C:\\Windows\\system32\\PrintDisp.exe");
                        cGlobalSettings.smethod_98(true);
                    }

                    return;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("cTasksHelper:: ", ex);
            }
        }
		
		#endregion

        /// <summary>
        /// These are static, so the path and both flags outlive one constructor call; a flag once
        /// set stays set for later instances in the same process.
        /// </summary>
        static string ExePath = "";
        static bool blnDeleteTask = false;
        static bool blnCreateTask = false;
        

        /// <summary>
        /// Names are built once, on first use of the class, from cGlobalSettings.smethod_40. The
        /// create and delete branches share these fields, so the names they use always match.
        /// </summary>
        static string _TaskName = string.Format("{0}{1}", cGlobalSettings.smethod_40(), "Notifier");
        static string _TaskNameStartup = string.Format("{0}{1}_startup", cGlobalSettings.smethod_40(), "Notifier");
        static string _TaskNameTrigger = string.Format("{0}{1}_trigger", cGlobalSettings.smethod_40(), "Notifier");
        public static string _TaskNameAutoUpdate = string.Format("{0}_{1}",cGlobalSettings.smethod_40(), "updates");
        static string _TaskAutoUpdate = "updatecheck";
    }
}
