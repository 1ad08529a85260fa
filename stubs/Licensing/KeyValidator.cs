// Stand-in for the licensing library's key store and validator (KeyValidator). No key is ever
// valid and none is stored or made; the only state it keeps is the trial's first-use date, from
// which it counts the trial days left. Only the members the editor calls.
using System;
using System.IO;

namespace AdvancedPDFEditor
{
    public static class KeyValidator
    {
        /// <summary>The stand-in's trial period in days.</summary>
        private const int TrialDays = 30;

        private static string FirstUseFile()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "KeyValidator", "firstuse.txt");
        }

        /// <summary>The stored licence key: none.</summary>
        public static string smethod_18()
        {
            return string.Empty;
        }

        /// <summary>Days left on the stored key: no key, no days.</summary>
        public static int smethod_32()
        {
            return 0;
        }

        /// <summary>Trial days left, counted from the first use (recorded on the first call); never more than the trial's length.</summary>
        public static int smethod_33()
        {
            DateTime firstUse = DateTime.UtcNow;
            try
            {
                string file = FirstUseFile();
                if (File.Exists(file) && long.TryParse(File.ReadAllText(file).Trim(), out long ticks))
                    firstUse = new DateTime(ticks, DateTimeKind.Utc);
                else
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                    File.WriteAllText(file, firstUse.Ticks.ToString());
                }
            }
            catch (Exception)
            {
            }
            return Math.Min(TrialDays, Math.Max(0, TrialDays - (int)(DateTime.UtcNow - firstUse).TotalDays));
        }

        /// <summary>Days the key has been installed: no valid key, 0.</summary>
        public static int smethod_37(string key)
        {
            return 0;
        }

        /// <summary>Key validation: no key is valid.</summary>
        public static int smethod_38(string key)
        {
            return 0;
        }

        /// <summary>Expires the stored key: there is none.</summary>
        public static void smethod_30(bool notify)
        {
        }

        /// <summary>Clears the key store after expiry: it is empty.</summary>
        public static void wOomdQoAH()
        {
        }

        /// <summary>Deletes the e-mail data a free-key request received: none is kept.</summary>
        public static void DeleteEmailDataReceivedFromCloud()
        {
        }
    }
}
