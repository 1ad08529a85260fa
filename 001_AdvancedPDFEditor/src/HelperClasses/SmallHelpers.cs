using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Media.Imaging;

namespace AdvancedPDFEditor
{
    // Small helpers the program's code calls by these names.
    public static class Utility
    {
        public static bool Is64BitOperatingSystem()
        {
            return Environment.Is64BitOperatingSystem;
        }

        // Page range preset in the page-range windows' range box (frmCustomPageRangeSettings.method_3): none is kept,
        // so the box starts empty for the user's range.
        public static string smethod_22()
        {
            return string.Empty;
        }
    }

    public static class ImagingEx
    {
        public static BitmapSource smethod_0(Bitmap bitmap)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                bitmap.Save(memoryStream, ImageFormat.Png);
                memoryStream.Position = 0;
                BitmapImage bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapImage.StreamSource = memoryStream;
                bitmapImage.EndInit();
                bitmapImage.Freeze();
                return bitmapImage;
            }
        }
    }

    public static class NativeMethods
    {
        [DllImport("user32.dll")]
        public static extern IntPtr MonitorFromWindow(IntPtr hwnd, uint dwFlags);
    }

    public static class OSInfo
    {
        // The operating system's name, e.g. "Microsoft Windows 11 Pro".
        public static string smethod_6()
        {
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT Caption FROM Win32_OperatingSystem"))
                {
                    foreach (ManagementBaseObject item in searcher.Get())
                    {
                        return Convert.ToString(item["Caption"]);
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("OSInfo::smethod_6", ex, true);
            }
            return Environment.OSVersion.VersionString;
        }
    }

    public static class Validation
    {
        // A page range "start-end".
        public static bool SPPatternCheck(string text)
        {
            return Regex.IsMatch(text, @"^\d+\s*-\s*\d+$");
        }
    }

    // Built-in default cGlobal.DEFAULT_LIP falls back to when nothing is configured.
    public static class Global
    {
        public static string string_0 = string.Empty;
    }

    public static class EnumUtils
    {
        public static T GetEnumValue<T>(string value) where T : struct
        {
            T result;
            return Enum.TryParse<T>(value, true, out result) ? result : default(T);
        }
    }
}
