/*
 * Keeps conversion settings in static fields behind Get/Set method pairs, so every caller in the
 * process shares one copy. Values last until a setter changes them or the process ends, and there
 * is no locking around reads and writes. The recognition mode is Aspose's
 * DocSaveOptions.RecognitionMode.
 */
using Aspose.Pdf;

namespace AdvancedPDFEditor.AppClasses
{
    public static class cPdfConvertSettings
    {
        /// <summary>
        /// Until a setter runs, the two numbers read 0, the four flags read false, and
        /// recognitionMode holds the enum member whose value is zero.
        /// </summary>
        private static int numberSetting1;
        private static int numberSetting2;
        private static bool flag1;
        private static bool flag2;
        private static bool flag3;
        private static bool flag4;
        private static DocSaveOptions.RecognitionMode recognitionMode;

        // Batch create: drop blank pages from the result.
        public static bool removeBlankPage;

        /// <summary>
        /// Each pair reads or writes one field without validation. For example,
        /// SetNumberSetting1(-5) followed by GetNumberSetting1() returns -5.
        /// </summary>
        public static int GetNumberSetting1()
        {
            return cPdfConvertSettings.numberSetting1;
        }

        public static void SetNumberSetting1(int value)
        {
            cPdfConvertSettings.numberSetting1 = value;
        }

        public static int GetNumberSetting2()
        {
            return cPdfConvertSettings.numberSetting2;
        }

        public static void SetNumberSetting2(int value)
        {
            cPdfConvertSettings.numberSetting2 = value;
        }

        public static bool GetFlag1()
        {
            return cPdfConvertSettings.flag1;
        }

        public static void SetFlag1(bool value)
        {
            cPdfConvertSettings.flag1 = value;
        }

        public static bool GetFlag2()
        {
            return cPdfConvertSettings.flag2;
        }

        public static void SetFlag2(bool value)
        {
            cPdfConvertSettings.flag2 = value;
        }

        public static bool GetFlag3()
        {
            return cPdfConvertSettings.flag3;
        }

        public static void SetFlag3(bool value)
        {
            cPdfConvertSettings.flag3 = value;
        }

        public static bool GetFlag4()
        {
            return cPdfConvertSettings.flag4;
        }

        public static void SetFlag4(bool value)
        {
            cPdfConvertSettings.flag4 = value;
        }

        public static DocSaveOptions.RecognitionMode GetRecognitionMode()
        {
            return cPdfConvertSettings.recognitionMode;
        }

        public static void SetRecognitionMode(DocSaveOptions.RecognitionMode value)
        {
            cPdfConvertSettings.recognitionMode = value;
        }
    }
}
