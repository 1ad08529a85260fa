/*
 * Static helpers for a Windows desktop app that mixes WPF and Windows Forms. They cover network
 * checks and downloads, date, size and IP formatting, file hashing, registry and scheduled-task
 * startup entries, process launching, tag-based text formatting, and searches of visual and
 * control trees. Many methods catch failures, pass the exception to cGlobalSettings.cLogger_0, and
 * return a fallback such as an empty string, null, false, -1 or the current UTC time. Two static
 * fields hold state: int_0 holds the core count that smethod_8 fills in, and invalidDomain carries
 * DomainMapper's result back to smethod_22 within one call. The tag-formatting extensions share
 * one scheme: split the text on the tags, then alternate between plain and styled segments.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms;
using System.Windows.Media;
using System.Xml.Linq;

namespace AdvancedPDFEditor
{
    internal static class AppFunctions
    {
        /// <summary>
        /// Managed mirror of the Win32 SHELLEXECUTEINFO structure. Sequential layout keeps the
        /// field order the native call expects, and CharSet.Auto matches the import so the string
        /// fields marshal with the same character width.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct SHELLEXECUTEINFO
        {
            /// <summary>
            /// Must hold the marshalled size of this struct; smethod_30 sets it with Marshal.SizeOf
            /// before the call.
            /// </summary>
            public int cbSize;

            public uint fMask;

            public IntPtr hwnd;

            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpVerb;

            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpFile;

            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpParameters;

            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpDirectory;

            public int nShow;

            public IntPtr hInstApp;

            public IntPtr lpIDList;

            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpClass;

            public IntPtr hkeyClass;

            public uint dwHotKey;

            public IntPtr hIcon;

            public IntPtr hProcess;
        }

        /// <summary>
        /// Core count filled in by smethod_8. It stays 0 until that method runs, and each run
        /// resets it before recounting.
        /// </summary>
        public static int int_0 = 0;

        /// <summary>
        /// Set by DomainMapper when IdnMapping rejects the domain. smethod_22 clears it before its
        /// Regex.Replace and reads it right after, so it only carries the result of the current
        /// call.
        /// </summary>
        private static bool invalidDomain = false;

        /// <summary>
        /// Shell function that writes a readable size for fileSize into buffer, writing no more
        /// than bufferSize characters; smethod_24 calls it.
        /// </summary>
        [DllImport("shlwapi.dll", CharSet = CharSet.Auto)]
        public static extern long StrFormatByteSize(long fileSize, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder buffer, int bufferSize);

        /// <summary>
        /// Imported with the same CharSet as SHELLEXECUTEINFO so the struct's strings marshal
        /// consistently; it returns false when the shell rejects the request.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        private static extern bool ShellExecuteEx(ref AppFunctions.SHELLEXECUTEINFO executeInfo);

        /// <summary>
        /// Encodes text as UTF-8 into bytes and sets length to the byte count. For an empty string,
        /// length keeps its incoming value; a failure such as null text is passed to
        /// cGlobalSettings.cLogger_0.method_16.
        /// </summary>
        private static void StringToByteArray(string text, ref byte[] bytes, ref uint length)
        {
            try
            {
                bytes = Encoding.UTF8.GetBytes(text);
                if (bytes != null && bytes.Length != 0)
                {
                    length = (uint)bytes.Length;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("RCPSSExports.cs|StringToByteArrayCaseInsensitiveW()", ex, true);
            }
        }

        /// <summary>
        /// Opens url through the shell's default handler. If that throws, it retries by starting
        /// IExplore.exe with the url as argument, and the first exception is reported only when the
        /// retry also fails. A null or empty url skips the retry and reports nothing.
        /// </summary>
        public static void smethod_1(string url)
        {
            try
            {
                System.Diagnostics.Process.Start(url);
            }
            catch (Exception ex)
            {
                try
                {
                    if (!string.IsNullOrEmpty(url))
                    {
                        Process.Start("IExplore.exe", url);
                    }
                }
                catch (Exception)
                {
                    cGlobalSettings.cLogger_0.method_16("FireUrlInBrowser:: Not able to open IE also.", ex, true);
                }
            }
        }

        /// <summary>
        /// 移除XML声明
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static string smethod_2(string xml)
        {
            // Stays empty when parsing fails, including for null or empty input, so callers get an
            // empty string instead of an exception.
            string result = string.Empty;
            XDocument xDocument = null;
            try
            {
                xDocument = System.Xml.Linq.XDocument.Parse(xml);
                xDocument.Declaration = null;
                // XDocument.ToString emits indented output, so whitespace in the result can differ
                // from the input.
                result = xDocument.ToString();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("CHelper.cs|RemoveXmlDefinition()", ex, true);
            }
            finally
            {
                xDocument = null;
            }
            return result;
        }

        /// <summary>
        /// 判断当前设备是否没有系统电池
        /// True:没有电池
        /// False:有电池
        /// </summary>
        /// <returns></returns>
        public static bool smethod_3()
        {
            // Reads the power status fresh on each call; a machine with no battery reports
            // NoSystemBattery and returns true.
            return System.Windows.Forms.SystemInformation.PowerStatus.BatteryChargeStatus == System.Windows.Forms.BatteryChargeStatus.NoSystemBattery;
        }

        public static long smethod_4(string ipAddress)
        {
            double value = 0.0;
            string[] parts;
            if (!string.IsNullOrEmpty(ipAddress))
            {
                parts = ipAddress.Split(new char[]
                {
                    '.'
                });
                for (int i = parts.Length - 1; i >= 0; i--)
                {
                    // Each part is reduced modulo 256 first, so an out-of-range octet such as 300
                    // counts as 44 instead of failing.
                    value += (double)(int.Parse(parts[i]) % 256) * Math.Pow(256.0, (double)(3 - i));
                }
            }
            return (long)value;
        }

        public static string smethod_5()
        {
            string result = string.Empty;
            try
            {
                // The first interface in enumeration order whose status is Up wins. Its hardware
                // address comes back as hex digits without separators; the result is null when no
                // interface is up, and an empty string if that interface has no hardware address.
                result = (from nic in NetworkInterface.GetAllNetworkInterfaces()
                          where nic.OperationalStatus == OperationalStatus.Up
                          select nic.GetPhysicalAddress().ToString()).FirstOrDefault();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("AppFunctions:: GetMacAddress:", ex, true);
            }
            return result;
        }

        /// <summary>
        /// 下载网页
        /// </summary>
        /// <param name="url"></param>
        /// <param name="content"></param>
        /// <param name="useTls"></param>
        /// <param name="addUserAgent"></param>
        /// <returns></returns>
        public static bool smethod_6(string url, out string content, bool useTls = false, bool addUserAgent = false)
        {
            // Returns true with the whole body in content. On any failure, content becomes "0" and
            // the result is false. A null response from GetResponseNoCache also ends in the catch,
            // because asking it for its stream throws.
            content = string.Empty;
            try
            {
                // Timeout 0 leaves the request's default timeout in place.
                using (WebResponse webResponse = AppFunctions.GetResponseNoCache(new Uri(url), 0, useTls, addUserAgent))
                using (Stream responseStream = webResponse.GetResponseStream())
                using (StreamReader streamReader = new StreamReader(responseStream))
                {
                    content = streamReader.ReadToEnd();
                    return true;
                }
            }
            catch (Exception ex)
            {
                content = "0";
                cGlobalSettings.cLogger_0.method_16("AppFunctions:: DownloadWebPage()|", ex, true);
            }
            return false;
        }

        /// <summary>
        /// 获取网页响应
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="timeout"></param>
        /// <param name="useTls"></param>
        /// <param name="addUserAgent"></param>
        /// <returns></returns>
        private static WebResponse GetResponseNoCache(Uri uri, int timeout, bool useTls, bool addUserAgent = false)
        {
            // Builds an uncached request for uri and returns its response, or null on failure
            // after handing the exception to method_16. The caller owns the response and must
            // dispose it.
            WebRequest webRequest = null;
            WebResponse result = null;
            try
            {
                if (useTls)
                {
                    // ServicePointManager.SecurityProtocol is process-wide, so enabling these
                    // protocols affects every later request in the process, not only this one.
                    ServicePointManager.SecurityProtocol = (SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12);
                }

                webRequest = System.Net.WebRequest.Create(uri);
                webRequest.Proxy = System.Net.WebProxy.GetDefaultProxy();
                if (addUserAgent)
                {
                    webRequest.Headers.Add("User-Agentx", "Mozilla/5.0 (NT 10.0)");
                }
                // Only a positive value overrides the default timeout.
                if (timeout > 0)
                {
                    webRequest.Timeout = timeout;
                }
                // NoCacheNoStore sends every call to the server and keeps the response out of the
                // cache; the IsFromCache line below reports this.
                System.Net.Cache.HttpRequestCachePolicy requestCachePolicy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel.NoCacheNoStore);
                webRequest.CachePolicy = requestCachePolicy;
                result = webRequest.GetResponse();
                Console.WriteLine("IsFromCache? {0}", result.IsFromCache);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("AppFunctions:: GetResponseNoCache:", ex, true);
            }
            return result;
        }

        /// <summary>
        /// 获取CPU核心数
        /// </summary>
        public static void smethod_8()
        {
            // Sums physical cores across all processor sockets; for example, two sockets of 8
            // cores give 16. A socket whose core count can't be parsed or is 0 adds its logical
            // processor count instead.
            try
            {
                // Reset before counting so that repeated calls don't add onto the previous total.
                AppFunctions.int_0 = 0;
                foreach (ManagementBaseObject processor in new ManagementObjectSearcher("Select * from Win32_Processor").Get())
                {
                    int cores = 0;
                    // A missing NumberOfCores property makes ToString throw, which moves control
                    // to the catch and its Environment.ProcessorCount fallback.
                    if (int.TryParse(processor["NumberOfCores"].ToString(), out cores))
                    {
                        AppFunctions.int_0 += cores;
                    }

                    int logicalProcessors = 0;
                    if (cores <= 0 && int.TryParse(processor["NumberOfLogicalProcessors"].ToString(), out logicalProcessors))
                    {
                        AppFunctions.int_0 += logicalProcessors;
                    }
                }
                // A total outside 0..32767 is replaced by the logical processor count from
                // Environment.ProcessorCount.
                if (AppFunctions.int_0 < 0 || AppFunctions.int_0 > 32767)
                {
                    AppFunctions.int_0 = Environment.ProcessorCount;
                }
            }
            catch (Exception ex)
            {
                AppFunctions.int_0 = Environment.ProcessorCount;
                cGlobalSettings.cLogger_0.method_16("Select * from Win32_Processor", ex, true);
            }
        }

        public static string smethod_9(this Stopwatch stopwatch)
        {
            // Elapsed time as tab-separated day, hour, minute and second fields; for example, 1 h
            // 2 min 3.7 s gives "\tDays:0\tHours:1\tminutes:2\tseconds:3". Milliseconds are
            // dropped, not rounded.
            return string.Concat(new object[]
            {
                "\tDays:",
                stopwatch.Elapsed.Days,
                "\tHours:",
                stopwatch.Elapsed.Hours,
                "\tminutes:",
                stopwatch.Elapsed.Minutes,
                "\tseconds:",
                stopwatch.Elapsed.Seconds
            });
        }

        public static bool smethod_10(System.Windows.Forms.Control control)
        {
            // True only when the control's bounds fit entirely inside the working area of one
            // screen. A window that straddles two monitors or overlaps the taskbar returns false.
            // Left and Top are screen coordinates only for top-level forms.
            foreach (Screen screen in Screen.AllScreens)
            {
                System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(control.Left, control.Top, control.Width, control.Height);
                if (screen.WorkingArea.Contains(rectangle))
                {
                    return true;
                }
            }
            return false;
        }

        public static System.Drawing.Size smethod_11(int sourceWidth, int sourceHeight, int targetWidth, int targetHeight)
        {
            // Fits a source size inside a target box while keeping the aspect ratio, with the
            // smaller of the two scale factors winning. For 1920x1080 into 800x600, the ratios are
            // 0.4167 and 0.5556, so the result is 800x450.
            System.Drawing.Size result = new System.Drawing.Size(targetWidth, targetHeight);
            // Division of doubles by zero gives infinity instead of throwing. Only when a scaled
            // value is NaN or infinite does Convert.ToInt32 throw, and the catch then returns the
            // unscaled target size.
            try
            {
                double widthRatio = (double)targetWidth / (double)sourceWidth;
                double heightRatio = (double)targetHeight / (double)sourceHeight;
                double ratio = Math.Min(widthRatio, heightRatio);
                int height = Convert.ToInt32((double)sourceHeight * ratio);
                int width = Convert.ToInt32((double)sourceWidth * ratio);
                result = new System.Drawing.Size(width, height);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("getAspectRatioSize()", ex, true);
            }
            return result;
        }

        public static int smethod_12()
        {
            // Worker count that leaves two processors free but never drops below 2: 8 processors
            // give 6, and 3 give 2.
            return Math.Max(Environment.ProcessorCount - 2, 2);
        }

        public static string smethod_13(DateTime dateTime)
        {
            // Local short date plus long time in the current culture; ToLocalTime treats a value
            // with Unspecified kind as UTC.
            return dateTime.ToLocalTime().ToShortDateString() + " " + dateTime.ToLocalTime().ToLongTimeString();
        }

        public static string smethod_14(DateTime dateTime)
        {
            // Local date as abbreviated month name, two-digit day and four-digit year, with the
            // month name taken from the current culture.
            return dateTime.ToLocalTime().ToString("MMM dd, yyyy");
        }

        /// <summary>
        /// Uppercase hex MD5 of the file's bytes, or an empty string on any failure such as a
        /// missing or locked file or a null path. smethod_25 is the lowercase variant that returns
        /// null instead.
        /// </summary>
        public static string smethod_15(string filePath)
        {
            string result = string.Empty;
            try
            {
                using (MD5 md5 = MD5.Create())
                {
                    using (System.IO.FileStream fileStream = System.IO.File.OpenRead(filePath))
                    {
                        byte[] hash = md5.ComputeHash(fileStream);
                        result = BitConverter.ToString(hash).Replace("-", "");
                        hash = null;
                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16(string.Format("GetMD5 of {0} :- ", filePath), ex, true);
            }
            return result;
        }

        /// <summary>
        /// 获取标准时间转换为当前地区时间
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static DateTime smethod_16(string value)
        {
            // Same as smethod_18 with local conversion switched on, so an empty or unparsable
            // value yields the current local time.
            return smethod_18(value, false, true);
        }

        /// <summary>
        /// 获取标准服务器时间，转换为当前地区时间
        /// </summary>
        /// <param name="utcDateTime"></param>
        /// <returns></returns>
        public static DateTime smethod_17(DateTime utcDateTime)
        {
            // ConvertTimeFromUtc treats an Unspecified kind as UTC and throws ArgumentException
            // for a Local kind, so callers must pass UTC or unspecified values.
            DateTime result = TimeZoneInfo.ConvertTimeFromUtc(utcDateTime, TimeZoneInfo.Local);
            return result;
        }

        /// <summary>
        /// 服务器型期时间转换为当前地区日期时间
        /// </summary>
        /// <param name="value"></param>
        /// <param name="unused"></param>
        /// <param name="toLocal"></param>
        /// <returns></returns>
        public static DateTime smethod_18(string value, bool unused, bool toLocal)
        {
            // Starts as the current UTC time, which is what an empty value returns (converted to
            // local when toLocal is set).
            DateTime result = DateTime.UtcNow;
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    // A newly constructed DateTimeFormatInfo is culture-independent, so the result
                    // does not depend on regional settings; the M/d/yyyy pattern reads the month
                    // before the day.
                    DateTimeFormatInfo dateTimeFormatInfo = new DateTimeFormatInfo();
                    dateTimeFormatInfo.ShortDatePattern = "M/d/yyyy";
                    // AdjustToUniversal converts strings that carry a zone or offset to UTC.
                    // Strings without one keep their written clock time with Unspecified kind,
                    // which smethod_17 then treats as UTC.
                    if (!DateTime.TryParse(value, dateTimeFormatInfo, DateTimeStyles.AdjustToUniversal, out result))
                    {
                        if (cGlobalSettings.cLogger_0 != null)
                        {
                            cGlobalSettings.cLogger_0.method_15("unable to type cast server date value: " + value, false, true);
                        }
                        // A parse failure falls back to the current UTC time, the same as empty
                        // input.
                        result = DateTime.UtcNow;
                    }
                }
                if (toLocal)
                {
                    result = smethod_17(result);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_17("GetDateTimeInGlobalFormat::Unable to Type Cast Date : " + ex.Message + " | value | " + value, false);
            }
            return result;
        }

        public static string smethod_19(string format = "")
        {
            // Current UTC time as text, in the culture's default format unless a format string is
            // given.
            return string.IsNullOrEmpty(format) ? DateTime.UtcNow.ToString() : DateTime.UtcNow.ToString(format);
        }

        /// <summary>
        /// 角度转弧度值
        /// </summary>
        /// <param name="degrees"></param>
        /// <returns></returns>
        public static double smethod_20(double degrees)
        {
            // Degrees to radians: 180 gives pi, and 90 gives about 1.5708.
            return degrees * 3.141592653589793 / 180.0;
        }

        /// <summary>
        /// 弧度转角度值
        /// </summary>
        /// <param name="radians"></param>
        /// <returns></returns>
        public static double smethod_21(double radians)
        {
            // Radians to degrees: pi gives 180.
            return radians / 3.141592653589793 * 180.0;
        }

        /// <summary>
        /// 验证邮箱格式是否正确
        /// </summary>
        /// <param name="email"></param>
        /// <returns></returns>
        public static bool smethod_22(string email)
        {
            // Cleared first so that a failed domain check from an earlier call cannot reject this
            // address.
            AppFunctions.invalidDomain = false;
            if (string.IsNullOrEmpty(email))
            {
                return false;
            }
            try
            {
                email = Regex.Replace(email, "(@)(.+)$", new MatchEvaluator(AppFunctions.DomainMapper), RegexOptions.None);
            }
            catch
            {
                return false;
            }
            if (AppFunctions.invalidDomain)
            {
                return false;
            }
            // The local part is either a quoted string or a dot-separated run that starts and ends
            // with a letter or digit and has no doubled dots. The domain is either a bracketed
            // IPv4 literal or dot-separated labels ending in a top-level label of 2 to 24
            // characters.
            string pattern = "^(?(\")(\".+?(?<!\\\\)\"@)|(([0-9a-z]((\\.(?!\\.))|[-!#\\$%&'\\*\\+/=\\?\\^`\\{\\}\\|~\\w])*)(?<=[0-9a-z])@))(?(\\[)(\\[(\\d{1,3}\\.){3}\\d{1,3}\\])|(([0-9a-z][-\\w]*[0-9a-z]*\\.)+[a-z0-9][\\-a-z0-9]{0,22}[a-z0-9]))$";
            try
            {
                // Matching ignores case, so uppercase letters satisfy the [a-z] classes; any
                // exception from matching returns false.
                return Regex.IsMatch(email, pattern, RegexOptions.IgnoreCase);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 字节转换为KB、MB、GB
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static string smethod_23(double bytes)
        {
            // Divides by 1024 per step: values under 1024 stay in bytes, KB and MB are rounded up
            // to whole numbers, and GB gets two decimals. For example, 1,500,000 gives 1464.8 KB,
            // then 1.43 MB, shown as "2 MB"; 500 gives "500 Bytes"; 2 TB gives "2048.00 GB".
            string text = string.Empty;
            if (bytes >= 1024.0)
            {
                bytes /= 1024.0;
                if (bytes >= 1024.0)
                {
                    bytes /= 1024.0;
                    if (bytes >= 1024.0)
                    {
                        bytes /= 1024.0;
                        text = bytes.ToString("0.00") + " GB";
                    }
                    else
                    {
                        text = Math.Ceiling(bytes).ToString("0") + " MB";
                    }
                }
                else
                {
                    text = Math.Ceiling(bytes).ToString("0") + " KB";
                }
            }
            else
            {
                text = Math.Ceiling(bytes) + " Bytes";
            }
            return text;
        }

        public static string smethod_24(long size)
        {
            // The builder's capacity of 11 characters is the buffer size passed to the native
            // formatter.
            StringBuilder stringBuilder = new StringBuilder(11);
            StrFormatByteSize(size, stringBuilder, stringBuilder.Capacity);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Lowercase hex MD5 of the file, or null on any failure. The stream and the hash object
        /// are both released in finally.
        /// </summary>
        public static string smethod_25(string filePath)
        {
            HashAlgorithm hashAlgorithm = null;
            Stream stream = null;
            try
            {
                hashAlgorithm = MD5.Create();
                using (System.IO.FileStream fileStream = System.IO.File.OpenRead(filePath))
                {
                    stream = fileStream;
                    return BitConverter.ToString(hashAlgorithm.ComputeHash(stream)).Replace("-", "").ToLower();
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("calcMD5() :: file:" + filePath, ex, true);
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                }
                if (hashAlgorithm != null)
                {
                    hashAlgorithm.Clear();
                    hashAlgorithm = null;
                }
            }
            return null;
        }

        /// <summary>
        /// 判断path1是否等于pathOrFileWholePath或位于其内
        /// </summary>
        /// <param name="pathOrFileWholePath"></param>
        /// <param name="path1"></param>
        /// <returns></returns>
        public static bool smethod_26(string pathOrFileWholePath, string path1)
        {
            // Walks path1 upward one directory at a time with Path.GetDirectoryName and compares
            // each level to pathOrFileWholePath, ignoring case. The walk stops once the level is
            // shorter than the first path or no parent is left. For example, "C:\Docs" and
            // "c:/docs/a/b.pdf" match at the third level, "c:\docs".
            bool result = false;
            try
            {
                // Forward slashes become backslashes in both paths, so mixed separators compare
                // equal.
                if (pathOrFileWholePath.Contains("/"))
                {
                    pathOrFileWholePath = pathOrFileWholePath.Replace('/', '\\');
                }
                if (path1.Contains("/"))
                {
                    path1 = path1.Replace('/', '\\');
                }
                string text = path1;
                int length = pathOrFileWholePath.Length;
                while (!string.IsNullOrEmpty(text) && length <= text.Length)
                {
                    if (string.Compare(pathOrFileWholePath, text, true) == 0)
                    {
                        result = true;
                        break;
                    }
                    text = Path.GetDirectoryName(text);
                }
            }
            catch
            {
            }
            // Null arguments, or paths that GetDirectoryName rejects, throw into the empty catch
            // and return false.
            return result;
        }

        /// <summary>
        /// 获取指定盘的剩余磁盘空间
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static long smethod_27(string path)
        {
            // Returns TotalFreeSpace of the first ready drive whose name, such as "C:\", appears
            // in path, or -1 when none matches. The test is a case-sensitive substring check.
            DriveInfo[] drives = System.IO.DriveInfo.GetDrives();
            for (int i = 0; i < drives.Length; i++)
            {
                DriveInfo driveInfo = drives[i];
                if (driveInfo.IsReady && path.Contains(driveInfo.Name))
                {
                    return driveInfo.TotalFreeSpace;
                }
            }
            return -1L;
        }

        /// <summary>
        /// 在容器内，获取同类型下的控件
        /// </summary>
        /// <param name="container"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static IEnumerable<System.Windows.Forms.Control> smethod_28(System.Windows.Forms.Control container, Type type)
        {
            // The direct children of container, cast from the untyped ControlCollection.
            IEnumerable<System.Windows.Forms.Control> enumerable = from System.Windows.Forms.Control x in container.Controls
                                                select x;
            // Recursively gathers all descendants (nested results first, then the direct children)
            // and keeps only controls whose runtime type is exactly type, so subclasses are
            // excluded. The query is deferred, so the tree is walked again each time the result is
            // enumerated.
            return (from c in (from ctrl in enumerable select AppFunctions.smethod_28(ctrl, type)).SelectMany(delegate (IEnumerable<System.Windows.Forms.Control> ctrl)
            {
                return ctrl;
            }).Concat(enumerable)
                    where c.GetType() == type
                    select c);
        }

        public static DataTable smethod_29<T>(this IList<T> list)
        {
            // Builds a DataTable named after T, with one column per public instance property in
            // reflection order and one row per list item. A nullable property type becomes a
            // column of its underlying type.
            Type typeFromHandle = typeof(T);
            DataTable dataTable = new DataTable(typeFromHandle.Name);
            PropertyInfo[] properties = typeFromHandle.GetProperties(BindingFlags.Instance | BindingFlags.Public);
            PropertyInfo[] array = properties;
            for (int i = 0; i < array.Length; i++)
            {
                PropertyInfo propertyInfo = array[i];
                dataTable.Columns.Add(propertyInfo.Name, Nullable.GetUnderlyingType(propertyInfo.PropertyType) ?? propertyInfo.PropertyType);
            }
            foreach (T current in list)
            {
                object[] values = new object[properties.Length];
                for (int j = 0; j < properties.Length; j++)
                {
                    // Values are read by reflection for each item, so a getter that throws aborts
                    // the whole conversion.
                    values[j] = properties[j].GetValue(current, null);
                }
                dataTable.Rows.Add(values);
            }
            return dataTable;
        }

        public static bool smethod_30(string filePath)
        {
            // Opens the shell's Properties dialog for filePath and returns whether ShellExecuteEx
            // accepted the request.
            AppFunctions.SHELLEXECUTEINFO executeInfo = default(AppFunctions.SHELLEXECUTEINFO);
            // cbSize must equal the marshalled struct size for ShellExecuteEx to accept the
            // struct.
            executeInfo.cbSize = Marshal.SizeOf<AppFunctions.SHELLEXECUTEINFO>(executeInfo);
            executeInfo.lpVerb = "properties";
            executeInfo.lpFile = filePath;
            executeInfo.nShow = 5;
            executeInfo.fMask = 12u;
            return AppFunctions.ShellExecuteEx(ref executeInfo);
        }

        public static string smethod_31(long fileTime, string format = null)
        {
            // Formats a Windows file time as a UTC date, with 0 shown as "Not Available". Without
            // a format, the current culture's short date pattern is used and the time of day is
            // dropped.
            if (fileTime == 0L)
            {
                return "Not Available";
            }
            if (format != null)
            {
                return DateTime.FromFileTimeUtc(fileTime).ToString(format);
            }
            return DateTime.FromFileTimeUtc(fileTime).ToShortDateString().ToString(CultureInfo.CurrentCulture.DateTimeFormat);
        }

        public static string FormatDateTime(DateTime dateTime)
        {
            // DateTime.ToString with a format provider uses the general "G" pattern: the culture's
            // short date plus long time.
            return dateTime.ToString(CultureInfo.CurrentCulture.DateTimeFormat);
        }

        /// <summary>
        /// 将时间转换为Unix时间戳（秒）
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static long smethod_32(this DateTime dateTime)
        {
            // Seconds since the Unix epoch; one day after the epoch gives 86400. DateTime
            // subtraction ignores Kind, so a Local or Unspecified value is treated as if it were
            // UTC. Fractional seconds are rounded to the nearest second, with ties going to even.
            TimeSpan timeSpan = dateTime - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            long result = Convert.ToInt64(timeSpan.TotalSeconds);
            return result;
        }

        /// <summary>
        /// 将Unix时间戳（秒）转换为UTC时间
        /// </summary>
        /// <param name="seconds"></param>
        /// <returns></returns>
        public static DateTime UnixTimeToDateTime(double seconds)
        {
            // Inverse of smethod_32: 86400 gives one day after the epoch, with Kind Utc.
            DateTime result = new System.DateTime(1970, 1, 1, 0, 0, 0, 0, DateTimeKind.Utc);
            result = result.AddSeconds(seconds);
            return result;
        }

        public static int smethod_33(string fileName, string arguments, bool useShellExecute, bool createNoWindow, bool waitForExit)
        {
            // Starts fileName with arguments. When waitForExit is set, it blocks until the process
            // exits and returns its exit code; otherwise it returns 0 at once and only releases
            // the handle, leaving the process running. Start failures are not caught and reach the
            // caller.
            int result = 0;
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.FileName = fileName;
            process.StartInfo.Arguments = arguments;
            process.StartInfo.UseShellExecute = useShellExecute;
            // CreateNoWindow only takes effect when useShellExecute is false.
            process.StartInfo.CreateNoWindow = createNoWindow;
            process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            process.StartInfo.RedirectStandardOutput = false;
            process.StartInfo.ErrorDialog = false;
            process.Start();
            if (waitForExit)
            {
                process.WaitForExit();
                result = process.ExitCode;
                process.Close();
                process.Dispose();
            }
            else
            {
                process.Dispose();
            }
            return result;
        }

        public static void smethod_34(string processName)
        {
            // Kills every process with this name (given without the .exe extension). An exception
            // from Kill, such as access denied, stops the loop and reaches the caller.
            System.Diagnostics.Process[] processesByName = System.Diagnostics.Process.GetProcessesByName(processName);
            for (int i = 0; i < processesByName.Length; i++)
            {
                System.Diagnostics.Process process = processesByName[i];
                process.Kill();
            }
        }

        public static void smethod_35(this TextBlock textBlock, string text)
        {
            try
            {
                // Cleared first, so for null text the Split throws into the empty catch and the
                // block is left empty. For example, "Hello <b>World</b>!" splits into "Hello ",
                // "World", "!", which become Run, Bold, Run.
                textBlock.Inlines.Clear();
                string[] array = text.Split(new string[]
                {
                    "<Bold>",
                    "</Bold>",
                    "<b>",
                    "</b>",
                    "<bold>",
                    "</bold>",
                    "<B>",
                    "</B>"
                }, System.StringSplitOptions.RemoveEmptyEntries);
                bool flag = false;
                // Empty segments are dropped by the split, so whether the first segment is bold
                // depends only on this check. It ignores case, so "<BOLD>" and "<B>" also start in
                // bold.
                if (text.StartsWith("<Bold>", true, CultureInfo.CurrentCulture) || text.StartsWith("<b>", true, CultureInfo.CurrentCulture))
                {
                    flag = true;
                }
                string[] array2 = array;
                for (int i = 0; i < array2.Length; i++)
                {
                    string inlineString = array2[i];
                    if (!flag)
                    {
                        textBlock.Inlines.Add(new System.Windows.Documents.Run(inlineString));
                    }
                    else
                    {
                        textBlock.Inlines.Add(new System.Windows.Documents.Bold(new System.Windows.Documents.Run(inlineString)));
                    }
                    flag = !flag;
                }
            }
            catch (Exception)
            {
            }
        }

        public static void smethod_36(this System.Windows.Controls.TextBlock textBlock, string text, System.Windows.Media.Brush highlightBrush, bool underline = false, bool bold = false, double? fontSize = default(double?))
        {
            try
            {
                // Captured before anything is cleared, so a non-solid Foreground makes the cast
                // throw into the empty catch and leaves the block unchanged. Untagged segments get
                // this brush; tagged ones get highlightBrush.
                SolidColorBrush solidColorBrush = (SolidColorBrush)textBlock.Foreground;
                textBlock.Text = "";
                textBlock.Inlines.Clear();
                string[] array = text.Split(new string[]
                {
                    "<Color>",
                    "</Color>",
                    "<c>",
                    "</c>",
                    "<color>",
                    "</color>",
                    "<COLOR>",
                    "</COLOR>",
                    "<C>",
                    "</C>"
                }, System.StringSplitOptions.RemoveEmptyEntries);
                bool flag = false;
                if (text.StartsWith("<Color>", true, CultureInfo.CurrentCulture) || text.StartsWith("<c>", true, CultureInfo.CurrentCulture))
                {
                    flag = true;
                }
                string[] array2 = array;
                for (int i = 0; i < array2.Length; i++)
                {
                    string inlineString = array2[i];
                    if (flag)
                    {
                        Run run = new System.Windows.Documents.Run(inlineString);
                        run.Foreground = highlightBrush;
                        // The font size applies only when given and positive; otherwise the run
                        // inherits the block's size.
                        if (fontSize.HasValue && fontSize.GetValueOrDefault() > 0.0)
                        {
                            run.FontSize = fontSize.Value;
                        }
                        // Underlined runs also get a hand cursor, and bold wraps the run in either
                        // branch.
                        if (underline)
                        {
                            run.TextDecorations = System.Windows.TextDecorations.Underline;
                            run.Cursor = System.Windows.Input.Cursors.Hand;
                            if (bold)
                            {
                                textBlock.Inlines.Add(new System.Windows.Documents.Bold(run));
                            }
                            else
                            {
                                textBlock.Inlines.Add(run);
                            }
                        }
                        else if (bold)
                        {
                            textBlock.Inlines.Add(new System.Windows.Documents.Bold(run));
                        }
                        else
                        {
                            textBlock.Inlines.Add(run);
                        }
                    }
                    else
                    {
                        Run run2 = new System.Windows.Documents.Run(inlineString);
                        run2.Foreground = solidColorBrush;
                        textBlock.Inlines.Add(run2);
                    }
                    flag = !flag;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 给指定RichTextBox设置文字，被<Color>或<c>标签包围的文字显示为红色
        /// </summary>
        /// <param name="target"></param>
        /// <param name="text"></param>
        public static void smethod_37(this object target, string text)
        {
            // target must be a RichTextBox; any other object fails a cast, and the empty catch
            // ends the call. Segments are appended in order through smethod_38: untagged ones in
            // the box's foreground, tagged ones in opaque red.
            try
            {
                SolidColorBrush solidColorBrush = (SolidColorBrush)((System.Windows.Controls.Control)target).Foreground;
                ((System.Windows.Controls.RichTextBox)target).Document.Blocks.Clear();
                string[] array = text.Split(new string[]
                {
                    "<Color>",
                    "</Color>",
                    "<c>",
                    "</c>",
                    "<color>",
                    "</color>",
                    "<COLOR>",
                    "</COLOR>",
                    "<C>",
                    "</C>"
                }, System.StringSplitOptions.RemoveEmptyEntries);
                bool flag = false;
                if (text.StartsWith("<Color>", true, CultureInfo.CurrentCulture) || text.StartsWith("<c>", true, CultureInfo.CurrentCulture))
                {
                    flag = true;
                }
                string[] array2 = array;
                for (int i = 0; i < array2.Length; i++)
                {
                    string s = array2[i];
                    if (!flag)
                    {
                        AppFunctions.smethod_38((System.Windows.Controls.RichTextBox)target, s, solidColorBrush);
                    }
                    else
                    {
                        AppFunctions.smethod_38((System.Windows.Controls.RichTextBox)target, s, new SolidColorBrush(Color.FromArgb(255, 255, 0, 0)));
                    }
                    flag = !flag;
                }
            }
            catch (Exception)
            {
            }
        }

        public static void smethod_38(System.Windows.Controls.RichTextBox richTextBox, string text, object foreground)
        {
            // The range starts empty at the end of the document. Setting Text inserts the string
            // and the range then spans it, so ApplyPropertyValue colors only the new text and
            // leaves earlier content alone.
            TextRange textRange = new TextRange(richTextBox.Document.ContentEnd, richTextBox.Document.ContentEnd);
            textRange.Text = text;
            textRange.ApplyPropertyValue(TextElement.ForegroundProperty, foreground);
        }

        /// <summary>
        /// 重启电脑
        /// </summary>
        /// <param name="delaySeconds"></param>
        public static void smethod_39(ushort delaySeconds = 0)
        {
            // Runs "shutdown /r" through a hidden cmd, with delaySeconds as the delay. The method
            // returns once cmd starts, and the ushort type keeps the delay non-negative.
            try
            {
                System.Diagnostics.ProcessStartInfo processStartInfo = new System.Diagnostics.ProcessStartInfo();
                processStartInfo.FileName = "cmd";
                processStartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                processStartInfo.Arguments = "/C shutdown /r -t " + delaySeconds;
                System.Diagnostics.Process.Start(processStartInfo);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("RestartSystem:: ", ex, true);
            }
        }

        /// <summary>
        /// 判断指定控件（通常是窗口），是否完整出现在屏幕内
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public static bool smethod_40(this System.Windows.Forms.Control control)
        {
            // The same single-screen containment test as smethod_10, written as an extension
            // method. Any exception is handed to method_16 and reported as false.
            try
            {
                System.Windows.Forms.Screen[] allScreens = System.Windows.Forms.Screen.AllScreens;
                for (int i = 0; i < allScreens.Length; i++)
                {
                    System.Windows.Forms.Screen screen = allScreens[i];
                    System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(control.Left, control.Top, control.Width, control.Height);
                    if (screen.WorkingArea.Contains(rectangle))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("isFormFullyOnScreen:: ", ex, true);
            }
            return false;
        }

        public static bool smethod_41(this System.Windows.Media.Visual visual)
        {
            // True when visual is non-null and attached to a PresentationSource that hasn't been
            // disposed; smethod_42 performs the identical test.
            if (visual == null || System.Windows.PresentationSource.FromVisual(visual) == null || System.Windows.PresentationSource.FromVisual(visual).IsDisposed)
            {
                return false;
            }
            return true;
        }

        public static bool smethod_42(this System.Windows.Media.Visual visual)
        {
            if (visual == null || System.Windows.PresentationSource.FromVisual(visual) == null || System.Windows.PresentationSource.FromVisual(visual).IsDisposed)
            {
                return false;
            }
            return true;
        }

        public static void SetRunAtStartup(bool enable)
        {
            // Adds or removes automatic start with a "/autoscan" argument, under a name built from
            // cGlobalSettings.smethod_31(). On OS major versions below 6 this is a value in the
            // user's Run key; later versions use a schtasks logon task at the highest run level.
            // All errors are swallowed.
            try
            {
                string executablePath = System.Windows.Forms.Application.ExecutablePath;
                if (Environment.OSVersion.Version.Major < 6)
                {
                    // Opened writable because the value is set or deleted below; a missing key
                    // skips both branches without any effect.
                    RegistryKey registryKey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                    if (registryKey != null)
                    {
                        if (enable)
                        {
                            System.Console.WriteLine("\"" + executablePath + "\" /autoscan");
                            registryKey.SetValue(cGlobalSettings.smethod_31() + "_startup", "\"" + executablePath + "\" /autoscan", RegistryValueKind.String);
                            return;
                        }
                        // DeleteValue throws when the value is missing, and the empty catch
                        // absorbs that.
                        registryKey.DeleteValue(cGlobalSettings.smethod_31() + "_startup");
                        return;
                    }
                }
                else
                {
                    string arguments = string.Empty;
                    if (enable)
                    {
                        // /F overwrites an existing task of the same name, so enabling twice does
                        // not fail.
                        arguments = "/create /tn \"" + cGlobalSettings.smethod_31() + "_startup\" /tr \"'" + executablePath + "' /autoscan\" /sc onlogon /RL HIGHEST /F";
                    }
                    else
                    {
                        arguments = "/delete /tn \"" + cGlobalSettings.smethod_31() + "_startup\" /F";
                    }
                    System.Diagnostics.Process process = new System.Diagnostics.Process();
                    process.StartInfo.FileName = "schtasks.exe";
                    process.StartInfo.Arguments = arguments;
                    process.StartInfo.CreateNoWindow = true;
                    process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    // schtasks runs without being waited on, so the task may not exist yet when
                    // this method returns, and its exit code is never checked.
                    process.Start();
                }
            }
            catch (Exception)
            {
            }
        }

        public static void smethod_43(string url)
        {
            try
            {
                // Loads url in a WebBrowser that is never shown; Browser_DocumentCompleted
                // disposes it once the page finishes. The WebBrowser control needs an STA thread,
                // and the half-second sleep blocks the caller.
                System.Windows.Forms.WebBrowser webBrowser = new System.Windows.Forms.WebBrowser();
                webBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(AppFunctions.Browser_DocumentCompleted);
                webBrowser.ScriptErrorsSuppressed = true;
                webBrowser.Navigate(url);
                System.Threading.Thread.Sleep(500);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmMain:: LoadUrlForTrackingSilently: ", ex, true);
            }
        }


        /// <summary>
        /// 递归查找子节点，查询对应类型，如：Label，TextBlock
        /// </summary>
        /// <param name="parent"></param>
        /// <returns></returns>
        public static T smethod_44<T>(this System.Windows.DependencyObject parent) where T : System.Windows.DependencyObject
        {
            // Depth-first search that returns the first visual descendant of type T, testing each
            // child before descending into it. It returns null for a null parent or when nothing
            // matches.
            if (parent == null)
            {
                return default(T);
            }
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                System.Windows.DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                T t = child as T;
                if (t == null)
                {
                    t = AppFunctions.smethod_44<T>(child);
                }
                if (t != null)
                {
                    return t;
                }
            }
            return default(T);
        }

        private static void Browser_DocumentCompleted(object sender, object e)
        {
            // Disposes the WebBrowser created by smethod_43 once its page has loaded. The loosely
            // typed e parameter works because delegate parameters accept a less specific type.
            try
            {
                (sender as System.Windows.Forms.WebBrowser).Dispose();
                sender = null;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_17(string.Format("oBrowser_DocumentCompleted()|exception:{0}", ex.Message), false);
            }
        }
        public static bool smethod_46()
        {
            bool result = false;
            try
            {
                // The assignment inside the condition keeps the first URL's result, so
                // INTERNET_CHECK_URL2 is tried only when INTERNET_CHECK_URL1 fails. A missing
                // setting simply makes that attempt fail.
                if (!(result = AppFunctions.CanOpenUrl(Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["INTERNET_CHECK_URL1"]))))
                {
                    result = AppFunctions.CanOpenUrl(Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["INTERNET_CHECK_URL2"]));
                }
            }
            catch
            {
                return false;
            }
            return result;
        }

        private static bool CanOpenUrl(string url)
        {
            bool result = false;
            try
            {
                // Only opens the response stream and closes it unread. Any exception, including an
                // HTTP error status or a null url, returns false.
                using (WebClient webClient = new WebClient())
                {
                    using (Stream stream = webClient.OpenRead(url))
                    {
                        result = true;
                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        public static bool smethod_48(string taskName)
        {
            bool result;
            try
            {
                // Reports whether the startup entry taskName exists. On OS major 5 or below, it
                // needs a non-empty value in the user's Run key; otherwise, the schtasks /query
                // output must contain the name, compared in lower case. Any exception, including a
                // missing Run key, returns false.
                Version version = cGlobalSettings.smethod_21();
                if (version.Major <= 5)
                {
                    RegistryKey registryKey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run\\");
                    // GetValue returns null for a missing value, which Convert.ToString turns into
                    // an empty string, so it counts as not registered.
                    string value = Convert.ToString(registryKey.GetValue(taskName));
                    if (string.IsNullOrEmpty(value))
                    {
                        result = false;
                        return result;
                    }
                }
                else
                {
                    ProcessStartInfo processStartInfo = new ProcessStartInfo();
                    processStartInfo.FileName = "schtasks.exe";
                    processStartInfo.UseShellExecute = false;
                    processStartInfo.CreateNoWindow = true;
                    processStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    // Quotes are removed so the name stays a single quoted argument.
                    processStartInfo.Arguments = "/query /TN \"" + taskName.Replace("\"", "") + "\"";
                    processStartInfo.RedirectStandardOutput = true;
                    using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(processStartInfo))
                    {
                        using (StreamReader standardOutput = process.StandardOutput)
                        {
                            string text = standardOutput.ReadToEnd().ToLower();
                            // A missing task leaves the name absent from standard output, which
                            // gives false.
                            if (!text.Contains(taskName.ToLower()))
                            {
                                result = false;
                                return result;
                            }
                        }
                    }
                }
                result = true;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("AppFunctions:: TaskExistance: ", ex, true);
                result = false;
            }
            return result;
        }

        private static string DomainMapper(Match match)
        {
            // MatchEvaluator for smethod_22: group 1 is the @ and group 2 the domain, which
            // IdnMapping.GetAscii converts to its ASCII form. On ArgumentException, invalidDomain
            // is set and the domain is returned unchanged.
            IdnMapping idnMapping = new IdnMapping();
            string ascii = match.Groups[2].Value;
            try
            {
                ascii = idnMapping.GetAscii(ascii);
            }
            catch (ArgumentException)
            {
                AppFunctions.invalidDomain = true;
            }
            return match.Groups[1].Value + ascii;
        }

        public static T smethod_50<T>(System.Windows.DependencyObject parent, string name) where T : System.Windows.DependencyObject
        {
            // Depth-first search for a descendant of type T whose Name equals name, or the first T
            // of any name when name is null or empty. It returns null for a null parent or when
            // nothing matches.
            if (parent == null)
            {
                return default(T);
            }
            T t = default(T);
            int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < childrenCount; i++)
            {
                System.Windows.DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                T t2 = child as T;
                if (t2 == null)
                {
                    // A child that isn't T is searched further down, and the first hit ends the
                    // loop.
                    t = AppFunctions.smethod_50<T>(child, name);
                    if (t == null)
                    {
                        continue;
                    }
                    break;
                }
                else
                {
                    if (string.IsNullOrEmpty(name))
                    {
                        t = (T)((object)child);
                        break;
                    }
                    System.Windows.FrameworkElement frameworkElement = child as System.Windows.FrameworkElement;
                    if (frameworkElement != null && frameworkElement.Name == name)
                    {
                        t = (T)((object)child);
                        break;
                    }
                    // A T with a different name can still contain the wanted element, so its
                    // subtree is searched as well.
                    t = AppFunctions.smethod_50<T>(child, name);
                    if (t != null)
                    {
                        break;
                    }
                }
            }
            return t;
        }

        public static string smethod_51(string text, float charWidth, float maxWidth)
        {
            // Shortens a semicolon-separated list to fit maxWidth, estimating every character as
            // charWidth wide, and returns the text unchanged when it fits. Otherwise, items are
            // added while the width already used is below the limit, and the item where it is
            // reached gets "..." appended. For example, "alpha;beta;gamma" with 10 and 80 gives
            // used widths 0, 60 and 110, so the result is "alpha;beta;gamma...".
            float width = charWidth;
            float limit = maxWidth;
            StringBuilder stringBuilder = new StringBuilder();
            StringBuilder stringBuilder2 = new StringBuilder();
            float totalWidth = text.Length * width;
            stringBuilder.Append(text);
            if (totalWidth > limit)
            {
                stringBuilder = new StringBuilder();
                stringBuilder2 = new StringBuilder();
                string[] array = text.Split(new char[]
                {
                    ';'
                });
                for (int i = 0; i < array.Count<string>(); i++)
                {
                    // Width is measured on stringBuilder2, which holds every item seen so far,
                    // each followed by ";", not on the output.
                    float usedWidth = width * stringBuilder2.Length;
                    if (usedWidth >= limit)
                    {
                        if (width * stringBuilder.Length > 0f)
                        {
                            stringBuilder.Append(";" + array[i] + "...");
                            break;
                        }
                    }
                    else
                    {
                        stringBuilder.Append(((stringBuilder2.Length == 0) ? "" : ";") + array[i] ?? "");
                    }
                    stringBuilder2.Append(array[i] + ";");
                }
            }
            return stringBuilder.ToString();
        }

        public static long smethod_52(string ipAddress)
        {
            long result = IPAddress.NetworkToHostOrder((int)IPAddress.Parse(ipAddress).Address) & 4294967295L;
            return result;
        }

        public static string smethod_53(long ipValue)
        {
            string result = IPAddress.Parse(ipValue.ToString()).ToString();
            return result;
        }

        public static bool smethod_54(Microsoft.Win32.RegistryHive hive, string subKeyPath, string valueName)
        {
            // True when subKeyPath exists under the hive (checked first through smethod_55) and
            // holds a value named valueName. Only CurrentUser and LocalMachine are opened, so any
            // other hive returns false. The opened key is closed in finally.
            bool result = false;
            RegistryKey registryKey = null;
            try
            {
                if (AppFunctions.smethod_55(hive, subKeyPath))
                {
                    RegistryHive registryHive = hive;
                    if (registryHive == Microsoft.Win32.RegistryHive.CurrentUser)
                    {
                        registryKey = Registry.CurrentUser.OpenSubKey(subKeyPath);
                    }
                    else if (registryHive == Microsoft.Win32.RegistryHive.LocalMachine)
                    {
                        registryKey = Registry.LocalMachine.OpenSubKey(subKeyPath);
                    }
                    if (registryKey != null && registryKey.GetValue(valueName) != null)
                    {
                        result = true;
                    }
                    return result;
                }
                return result;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("isRegValueExist:: ", ex, true);
            }
            finally
            {
                if (registryKey != null)
                {
                    registryKey.Close();
                }
            }
            return result;
        }

        public static bool smethod_55(Microsoft.Win32.RegistryHive hive, string subKeyPath)
        {
            // True when subKeyPath can be opened for reading under CurrentUser or LocalMachine.
            // Other hives, missing keys and access errors all return false, and the key is closed
            // again right away.
            bool result = false;
            RegistryKey registryKey = null;
            try
            {
                RegistryHive registryHive = hive;
                if (registryHive == Microsoft.Win32.RegistryHive.CurrentUser)
                {
                    registryKey = Registry.CurrentUser.OpenSubKey(subKeyPath);
                }
                else if (registryHive == Microsoft.Win32.RegistryHive.LocalMachine)
                {
                    registryKey = Registry.LocalMachine.OpenSubKey(subKeyPath);
                }
                if (registryKey != null)
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("isRegValueExist:: ", ex, true);
            }
            finally
            {
                if (registryKey != null)
                {
                    registryKey.Close();
                }
            }
            return result;
        }
    }
}
