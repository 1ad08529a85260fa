using System.IO;

namespace AdvancedPDFEditor
{
    // Small system helpers: a value from an INI file, free disk space, terminal-server session.
    public static class cWin32APIs
    {
        public static string IniReadValue(string Section, string Key, string path)
        {
            return new cIniFile(path).IniReadValue(Section, Key);
        }

        // True when the drive has at least minimumMB megabytes free.
        public static bool HasMinimumFreeSpace(string driveRoot, long minimumMB)
        {
            DriveInfo driveInfo = new DriveInfo(driveRoot);
            return driveInfo.AvailableFreeSpace >= minimumMB * 1024L * 1024L;
        }

        public static bool IsRunninginterminalServer()
        {
            return System.Windows.Forms.SystemInformation.TerminalServerSession;
        }
    }
}
