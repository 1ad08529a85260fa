using System.Drawing;

namespace AdvancedPDFEditor
{
    // One UI language that cGlobalSettings registers: its code, name, INI file of texts, font, flag.
    public class cLanguageSettings
    {
        private string string_0;

        private cClientEnum.LanguageIdentifier languageIdentifier_0;

        public string Name { get; private set; }

        public string FileName { get; private set; }

        public string FolderName { get; private set; }

        public string FontName { get; private set; }

        public float FontSize { get; private set; }

        public Image Flag { get; private set; }

        public string FlagFileName { get; private set; }

        public int FlagOffset { get; private set; }

        public cLanguageSettings(string code, string name, string fileName, string folderName, string fontName, float fontSize, cClientEnum.LanguageIdentifier languageIdentifier, Image flag, string flagFileName, int flagOffset)
        {
            string_0 = code;
            Name = name;
            FileName = fileName;
            FolderName = folderName;
            FontName = fontName;
            FontSize = fontSize;
            languageIdentifier_0 = languageIdentifier;
            Flag = flag;
            FlagFileName = flagFileName;
            FlagOffset = flagOffset;
        }

        // The language code ("en", "de", "ptbr" ...).
        public string method_0()
        {
            return string_0;
        }

        public cClientEnum.LanguageIdentifier method_11()
        {
            return languageIdentifier_0;
        }
    }
}
