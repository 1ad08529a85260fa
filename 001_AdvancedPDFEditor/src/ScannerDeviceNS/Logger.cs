using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MyLogger;

namespace ScannerDeviceNS
{
    public static class Logger
    {
        public static string LogPath = Path.Combine(GetUserAppDataPath(), "Logs");
        public static string FileName = null;

        public static cLogger LogFile = null;

        public static void write_log()
        {

            LogFile = new cLogger(LogPath, FileName, Assembly.GetEntryAssembly().GetName().Name);
        }

        public static string GetUserAppDataPath()
        {
            var tmpPath = System.Windows.Forms.Application.UserAppDataPath;
            tmpPath = tmpPath.Substring(0, tmpPath.LastIndexOf("\\"));

            var strDirectory = Path.Combine(tmpPath, "SPE_Helper");

            if (!Directory.Exists(strDirectory))
                Directory.CreateDirectory(strDirectory);

            return strDirectory;
        }

        public static void SetLogDefault()
        {
            SetLogScannerTxt();
        }

        public static void SetLogScannerTxt()
        {
            FileName = $"{Assembly.GetEntryAssembly().GetName().Name}-scanner.txt";
            write_log();
        }
    }
}
