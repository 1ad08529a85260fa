// Stand-in for Syncfusion.OCRProcessor (not served): the recognition is handed on to the tesseract program (Debian's
// tesseract-ocr) through StandIn.Documents.Tesseract, with the binaries folder given to the constructor and the
// tessdata folder given to PerformOCR. PerformOCR on a document recognises the pictures of each page and writes every
// word found where it stands on the page, in text rendering mode 3 (invisible): the searchable text layer that the
// document then saves. TesseractVersion and EnableNativeCall are kept, not used.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using StandIn.Documents;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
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
        readonly string binariesPath;

        public OCRProcessor(string tesseractBinariesPath) { binariesPath = tesseractBinariesPath; }

        public OCRSettings Settings { get; } = new OCRSettings();

        string Language => string.IsNullOrEmpty(Settings.Language) ? "eng" : Settings.Language;

        /// <summary>Adds the words recognised in each page's pictures to the page as invisible text; returns their text.</summary>
        public string PerformOCR(PdfLoadedDocument document, string tessdataPath, bool flag)
        {
            var pages = new List<List<OcrWord>>();
            lock (document)
            {
                var pdf = document.OpenPig();
                for (int i = 0; i < document.Pages.Count; i++)
                    pages.Add(Tesseract.Recognize(pdf.GetPage(i + 1), binariesPath, tessdataPath, Language));
            }
            for (int i = 0; i < pages.Count; i++)
            {
                if (pages[i].Count == 0)
                    continue;
                PdfPageBase page = document.Pages[i];
                var graphics = new PdfGraphics(page, () => Invisible(page));
                foreach (OcrWord word in pages[i])
                {
                    // A font as high as the word's box, then sized so that the word spans the box's width.
                    var font = new PdfStandardFont(PdfFontFamily.Helvetica, word.Bounds.Height);
                    float width = font.MeasureString(word.Text).Width;
                    if (width > 0)
                        font = new PdfStandardFont(PdfFontFamily.Helvetica, word.Bounds.Height * word.Bounds.Width / width);
                    graphics.DrawString(word.Text, font, PdfBrushes.Black, word.Bounds.X, word.Bounds.Y);
                }
            }
            return string.Join(Environment.NewLine, pages.Select(Tesseract.Text));
        }

        /// <summary>The text tesseract recognises in the image.</summary>
        public string PerformOCR(Bitmap image, string tessdataPath)
        {
            return Tesseract.Text(Tesseract.Recognize(image, binariesPath, tessdataPath, Language));
        }

        /// <summary>Text rendering mode 3 (neither filled nor stroked) for the text that the OCR drawing appended to the page.</summary>
        static void Invisible(PdfPageBase page)
        {
            var contents = page.inner.Contents;
            var last = contents.Elements.GetDictionary(contents.Elements.Count - 1);
            string text = Encoding.GetEncoding(28591).GetString(last.Stream.UnfilteredValue);
            last.Elements.Remove("/Filter");
            last.Stream.Value = Encoding.GetEncoding(28591).GetBytes(text.Replace("BT\n", "BT\n3 Tr\n"));
        }

        public void Dispose() { }
    }
}
