// Stand-in for Syncfusion.OCRProcessor (not served; no OCR engine is served here): a plain stand-in. PerformOCR
// recognises nothing: it leaves the document as it was and returns an empty string. Settings are kept, not used.
using System;
using System.Drawing;
using Syncfusion.Pdf.Parsing;

namespace Syncfusion.OCRProcessor
{
    public enum TesseractVersion
    {
        Version4_0
    }

    public class OCRSettings
    {
        public string Language { get; set; }
        public TesseractVersion TesseractVersion { get; set; }
        public bool EnableNativeCall { get; set; }
    }

    public class OCRProcessor : IDisposable
    {
        public OCRProcessor(string tesseractBinariesPath) { }

        public OCRSettings Settings { get; } = new OCRSettings();

        /// <summary>No OCR here: the document is left as it was.</summary>
        public string PerformOCR(PdfLoadedDocument document, string tessdataPath, bool flag)
        {
            return string.Empty;
        }

        /// <summary>No OCR here: no text is recognised.</summary>
        public string PerformOCR(Bitmap image, string tessdataPath)
        {
            return string.Empty;
        }

        public void Dispose() { }
    }
}
