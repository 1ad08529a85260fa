using MyLogger;
using ScannerDeviceNS;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;

namespace AdvancedPDFEditor
{
    public class cResourceManager
    {
        /// <summary>
        /// Shared by all instances; each constructor replaces it.
        /// </summary>
        static cIniFile objIniFile = null;
        static Dictionary<string, string> dict = new Dictionary<string, string>();

        #region Constants        

        static string English_File_Name()
        {
            return PathEx.Combine(System.Windows.Forms.Application.StartupPath, "eng_sdd_en.ini");
        }

        static string File_Name(cLanguageSettings objLanguageSetting)
        {
            return PathEx.Combine(System.Windows.Forms.Application.StartupPath, objLanguageSetting.FileName);
        }

        #endregion


        public cResourceManager()
        {
            objIniFile = new cIniFile(English_File_Name());

        }
        public cResourceManager(cLanguageSettings objLanguageSetting)
        {
            objIniFile = new cIniFile(File_Name(objLanguageSetting));
        }

        public static bool Instantiate(cLanguageSettings objLanguageSetting)
        {
            try
            {
                objIniFile = new cIniFile(PathEx.Combine(System.Windows.Forms.Application.StartupPath, objLanguageSetting.FileName));

                string[] SectionsNames = objIniFile.GetSectionNames();

                //if sections names are similar then data of similar sections will be collided.
                foreach (var sectionName in SectionsNames)
                {
                    try
                    {
                        // Keys are grouped by their uppercased form and the first value wins, so
                        // entries already loaded keep their values and later repeats are ignored.
                        cGlobalSettings.allResourceStrings = cGlobalSettings.allResourceStrings
                                                        .Concat(objIniFile.ReadSection(sectionName))
                                                        .GroupBy(x => x.Key.ToUpper())
                                                        .ToDictionary(g => g.Key, g => g.First().Value);
                    }
                    catch (Exception ex)
                    { }
                }
            }
            catch (Exception ex)
            { }
            // Returns true even when the file or every section failed to load.
            return true;
        }

        //This function will list all the resources whose values are the same under different keys.
        public static void DuplicateResourceValuesFound()
        {
            StringBuilder fileContent = new StringBuilder();

            //Dictionary of same value strings.
            var valDuplicates = cGlobalSettings.allResourceStrings
                                               .ToLookup(x => x.Value, x => x.Key)
                                               .Where(x => x.Count() > 1); // This will make a dictionary of same value strings.            



            foreach (var item in valDuplicates)
            {
                // The seed is empty, so keys A and B give ", A, B".
                string rr = item.Aggregate("", (s, v) => s + ", " + v);
                string ss = "Key " + rr + "\tvalue: " + item.Key;
                fileContent.AppendLine(ss);
            }
        }

        //This function is using main dictionary object and reading value of an corresponding key.
        public static string GetString(string strKey)
        {
            // Keys are stored uppercased at load, so lookups must match that case.
            strKey = strKey.ToUpper();
            if (cGlobalSettings.allResourceStrings.ContainsKey(strKey))
            {
                string value = cGlobalSettings.allResourceStrings[strKey];
                if (value.IndexOf("IDS_DU_APP_NAME") != -1)
                    value = value.Replace("IDS_DU_APP_NAME", cGlobalSettings.smethod_40());

                if (value.IndexOf("IDS_PB_APP_NAME") != -1)
                    value = value.Replace("IDS_PB_APP_NAME", "");

                // The app name has already been inserted, so escapes inside it are decoded too.
                if (value.IndexOf("\\r\\n") != -1)
                    value = value.Replace("\\r\\n", "\r\n");

                if (value.IndexOf("\\t") != -1)
                    value = value.Replace("\\t", "\t");

                // The placeholder is left as is if its key is absent, and the inserted text gets no
                // escape or app-name processing.
                if (value.IndexOf("IDS_LIVE_INTERNATIONAL_PHONE") != -1 && cGlobalSettings.allResourceStrings.ContainsKey("IDS_LIVE_INTERNATIONAL_PHONE"))
                    value = value.Replace("IDS_LIVE_INTERNATIONAL_PHONE", cGlobalSettings.allResourceStrings["IDS_LIVE_INTERNATIONAL_PHONE"]);

                if (value.IndexOf("IDS_LIVE_PHONE") != -1 && cGlobalSettings.allResourceStrings.ContainsKey("IDS_LIVE_PHONE"))
                    value = value.Replace("IDS_LIVE_PHONE", cGlobalSettings.allResourceStrings["IDS_LIVE_PHONE"]);

                if (value.IndexOf("IDS_OS_DETECTED") != -1 && cGlobalSettings.allResourceStrings.ContainsKey("IDS_OS_DETECTED"))
                    value = value.Replace("IDS_OS_DETECTED", cGlobalSettings.allResourceStrings["IDS_OS_DETECTED"]);

                return value;
            }
            else
            {
                // A missing key yields "N/A" instead of an exception.
                return "N/A";
            }
        }

        public static void DisposeResourceManager()
        {

        }
    }
}
