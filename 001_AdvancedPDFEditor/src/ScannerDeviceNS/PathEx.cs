using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace ScannerDeviceNS
{
    public static class PathEx
    {
        public static string Separator= Path.DirectorySeparatorChar.ToString(); 

        public static string AddBackslash(this string path)
        {
            // Don't add backslash if it already exists
            if (!path.EndsWith(Separator)) path += Separator;
            return path;
        }

        public static DateTime TruncateMiliseconds(
              this DateTime dateTime, TimeSpan timeSpan)
        {
            return timeSpan == TimeSpan.Zero ? dateTime : dateTime.AddTicks(-(dateTime.Ticks % TimeSpan.TicksPerSecond));
        }

        public static string RemoveLeadingBackslash(this string path)
        {
            if (path.StartsWith(Path.DirectorySeparatorChar.ToString()))
            {
                path = path.Substring(Path.DirectorySeparatorChar.ToString().Length);
            }
            return path;
        }

        public static string RemoveTrailingBackslash(this string path)
        {
            if (path.EndsWith(Path.DirectorySeparatorChar.ToString())) path = path.Remove(path.Length - 1);
            return path;
        }
        public static string RemoveBackslash(this string path)
        {
            path = path.RemoveTrailingBackslash();
            if (path.EndsWith(Path.VolumeSeparatorChar.ToString())) path = path.Remove(path.Length - 1);
            return path;
        }
        public static string GetDirectoryName(string path)
        {
            return Path.GetDirectoryName(path) ?? "";
        }

        public static string Combine(string path1, string path2)
        {
            return Path.Combine(path1.AddBackslash(), path2);
        }
        public static string CombineNoBackslash(string path1, string path2, bool keepPath2)
        {
            return keepPath2 ? Path.Combine(path1.AddBackslash(), path2) : Path.Combine(path1.AddBackslash(), path2.RemoveBackslash());
        }
        // Si la troisième option est true on utilise cette méthode sinon on utilise le PathEx.Combine standard
        public static string Combine(string path1, string path2, bool autoAdd)
        {
            if (!autoAdd)
            {
                path2 = path2.Replace(Path.VolumeSeparatorChar.ToString(), string.Empty);
                path2 = path2.RemoveLeadingSlash().RemoveLeadingBackslash();

                return Path.Combine(path1.AddBackslash(), path2);
            }
            else
                return Path.Combine(path1.AddBackslash(), path2);
        }
     
        // Permet de combiner plusieurs chemin en un seul
        public static string Combine(params object[] paths)
        {
            return Convert.ToString(paths.Aggregate((x, y) => Path.Combine(x.ToString().AddBackslash(),y.ToString())));
        }
        // Compare 2 strings de Path
        public static bool IsSame(this string path1, string path2)
        {
            return path1.AddBackslash().ToLower() == path2.AddBackslash().ToLower();
        }

        // Supprime la première partie d'une chaine de caractère
        public static string Remove(this string str, string removeBefore)
        {
            if (str.StartsWith(removeBefore))
            {
                str = str.Remove(0, removeBefore.Length);
            }
            return str;
        }

        public static string CheminAbsolu(string absolu, string relatif)
        {
            absolu = absolu.TrimEnd(new Char[] { '\\' });
            relatif = relatif.TrimStart(new Char[] { '\\' });
            return String.Format(@"{0}\{1}", absolu, relatif);
        }
    
        // Remove leading slash "/"
        // PathEx.Combine do not allow combining with leading slash
        public static string RemoveLeadingSlash(this string path)
        {
            if (path.StartsWith(Path.AltDirectorySeparatorChar.ToString()))
            {
                path = path.Substring(Path.AltDirectorySeparatorChar.ToString().Length);
            }
            return path;
        }
        public static void ForceExitLock(this ReaderWriterLockSlim locker)
        {
            if (locker != null && locker.IsWriteLockHeld == true)
                locker.ExitWriteLock();
        }
    }
}
