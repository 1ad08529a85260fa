using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Microsoft.Win32;

namespace AdvancedPDFEditor
{
    // The user's settings object behind cGlobalSettings.cScanSettings_0: the registered UI languages,
    // the language in use, and the language code the user chose (kept in the program's registry key).
    public class cScanSettings
    {
        private const string LanguageValueName = "lang";

        private readonly List<cLanguageSettings> list_0 = new List<cLanguageSettings>();

        private cLanguageSettings cLanguageSettings_0;

        private string string_0 = string.Empty;

        // The language in use.
        public cLanguageSettings method_16()
        {
            return cLanguageSettings_0;
        }

        public void method_17(cLanguageSettings value)
        {
            cLanguageSettings_0 = value;
        }

        // The system's UI language, for when the user chose none.
        public cClientEnum.LanguageIdentifier method_18()
        {
            CultureInfo culture = CultureInfo.CurrentUICulture;
            foreach (cClientEnum.LanguageIdentifier item in Enum.GetValues(typeof(cClientEnum.LanguageIdentifier)))
            {
                DescriptionAttribute description = (DescriptionAttribute)Attribute.GetCustomAttribute(typeof(cClientEnum.LanguageIdentifier).GetField(item.ToString()), typeof(DescriptionAttribute));
                if (description != null && (string.Equals(description.Description, culture.Name, StringComparison.OrdinalIgnoreCase) || string.Equals(description.Description, culture.TwoLetterISOLanguageName, StringComparison.OrdinalIgnoreCase)))
                {
                    return item;
                }
            }
            return cClientEnum.LanguageIdentifier.Lang_English;
        }

        public List<cLanguageSettings> method_22()
        {
            return list_0;
        }

        // The language code the user chose ("" when none).
        public string method_24()
        {
            return string_0;
        }

        public void SetLanguage(string code)
        {
            string_0 = code ?? string.Empty;
        }

        // Reads the saved settings back.
        public void method_30()
        {
            string_0 = Convert.ToString(cGlobalSettings.smethod_63(LanguageValueName, string.Empty));
        }

        public void SaveSettings()
        {
            cGlobalSettings.smethod_61(LanguageValueName, string_0, RegistryValueKind.String);
        }
    }
}
