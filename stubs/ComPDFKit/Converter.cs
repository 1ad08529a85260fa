// Stand-in for ComPDFKit's converters (ComPDFKit_Conversion.Converter), which are not served. A converter reads
// the text of the PDF's pages (StandIn.Documents.DocumentText.ReadPdfPages, PdfPig) and writes it in the target
// format: Word and Excel through StandIn.Documents (OpenXml), PowerPoint through StandIn.Documents.WritePptx, text,
// RTF and HTML as plain files, images as one picture per page showing that page's text (System.Drawing). Layout,
// tables, fonts and the source's pictures are not carried over. With IsAllowOCR, a page without text goes to the
// OCR stand-in (ComDocumentAIKit), which hands its pictures on to tesseract. The output is "<source name>.<ext>" in
// the output folder (images: a folder "<source name>" holding "<source name>_<page>.jpg|png").
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using ComDocumentAIKit;
using ComPDFKit_Conversion.Options;
using StandIn.Documents;

namespace ComPDFKit_Conversion.Converter
{
    /// <summary>Reports the number of pages finished so far (1, 2, ...), as frmSingleOCR.GetProgress reads it.</summary>
    public delegate void OnProgress(int pagesDone);

    public enum ConvertError
    {
        ERR_SUCCESS, ERR_UnKnown, ERR_FILE_NOT_FOUND, ERR_NOT_PDF_FILE, ERR_PASSWORD, ERR_SECURITY_SCHEME_NOT_SUPPORT,
        ERR_PAGE_NOT_FOUND, ERR_PRIVILEGE, ERR_MEM, ERR_UnKnownPdf, ERR_IN_PROCESSING, ERR_BE_BREAK
    }

    public abstract class CPDFConverter
    {
        volatile bool cancelled;

        readonly string FilePath, Password;

        protected CPDFConverter(string filePath, string password = null)
        {
            FilePath = filePath;
            Password = password;
        }

        /// <summary>Stops a running Convert before its next page; that call then returns ERR_BE_BREAK.</summary>
        public void Cancel() => cancelled = true;

        /// <summary>Converts the pages in pageArray (1-based; null: all) into outputFolder; outputPath gets the written path.</summary>
        public ConvertError Convert(string outputFolder, ref string outputPath, CPDFConvertOptions options, int[] pageArray = null, OnProgress onProgress = null)
        {
            cancelled = false;
            if (!File.Exists(FilePath)) return ConvertError.ERR_FILE_NOT_FOUND;
            List<string> all;
            try { all = DocumentText.ReadPdfPages(FilePath, Password); }
            catch (Exception e) when (e.GetType().Name.Contains("Encrypted") || e.Message.IndexOf("password", StringComparison.OrdinalIgnoreCase) >= 0)
            { return ConvertError.ERR_PASSWORD; }
            catch (Exception) { return ConvertError.ERR_NOT_PDF_FILE; }

            int[] numbers = pageArray ?? Enumerable.Range(1, all.Count).ToArray();
            var pages = new List<string>();
            for (int i = 0; i < numbers.Length; i++)
            {
                if (cancelled) return ConvertError.ERR_BE_BREAK;
                int n = numbers[i];
                if (n < 1 || n > all.Count) return ConvertError.ERR_PAGE_NOT_FOUND;
                string text = all[n - 1];
                if (options != null && options.IsAllowOCR && string.IsNullOrWhiteSpace(text))
                    text = ComDocumentAIOCR.Recognize(FilePath, Password, n, options.OCRLanguage);
                pages.Add(text);
                onProgress?.Invoke(i + 1);
            }

            string name = Path.GetFileNameWithoutExtension(FilePath);
            string target = Path.Combine(outputFolder, name + Extension);
            try
            {
                Directory.CreateDirectory(outputFolder);
                Write(target, name, pages, numbers, options);
            }
            catch (Exception) { return ConvertError.ERR_UnKnown; }
            outputPath = target;
            return ConvertError.ERR_SUCCESS;
        }

        protected abstract string Extension { get; }
        protected abstract void Write(string target, string name, List<string> pages, int[] pageNumbers, CPDFConvertOptions options);
    }

    public class CPDFConverterWord : CPDFConverter
    {
        public CPDFConverterWord(string filePath, string password = null) : base(filePath, password) { }
        protected override string Extension => ".docx";
        protected override void Write(string target, string name, List<string> pages, int[] pageNumbers, CPDFConvertOptions options)
            => DocumentText.WriteDocx(target, pages);
    }

    public class CPDFConverterExcel : CPDFConverter
    {
        public CPDFConverterExcel(string filePath, string password = null) : base(filePath, password) { }
        protected override string Extension => ".xlsx";
        // One row per page holding its text; the stand-in finds no tables, so every worksheet option gives one sheet.
        protected override void Write(string target, string name, List<string> pages, int[] pageNumbers, CPDFConvertOptions options)
            => DocumentText.WriteXlsx(target, pages.Select(p => new[] { p }));
    }

    public class CPDFConverterPPT : CPDFConverter
    {
        public CPDFConverterPPT(string filePath, string password = null) : base(filePath, password) { }
        protected override string Extension => ".pptx";
        protected override void Write(string target, string name, List<string> pages, int[] pageNumbers, CPDFConvertOptions options)
            => DocumentText.WritePptx(target, pages);
    }

    public class CPDFConverterTxt : CPDFConverter
    {
        public CPDFConverterTxt(string filePath, string password = null) : base(filePath, password) { }
        protected override string Extension => ".txt";
        protected override void Write(string target, string name, List<string> pages, int[] pageNumbers, CPDFConvertOptions options)
            => File.WriteAllLines(target, pages, Encoding.UTF8);
    }

    public class CPDFConverterRTF : CPDFConverter
    {
        public CPDFConverterRTF(string filePath, string password = null) : base(filePath, password) { }
        protected override string Extension => ".rtf";
        protected override void Write(string target, string name, List<string> pages, int[] pageNumbers, CPDFConvertOptions options)
        {
            var sb = new StringBuilder("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0 Arial;}}\\f0\\fs22\n");
            for (int i = 0; i < pages.Count; i++)
            {
                if (i > 0) sb.Append("\\page\n");
                foreach (char c in pages[i])
                {
                    if (c == '\\' || c == '{' || c == '}') sb.Append('\\').Append(c);
                    else if (c > 127) sb.Append("\\u").Append((int)(short)c).Append('?');
                    else sb.Append(c);
                }
                sb.Append("\\par\n");
            }
            sb.Append('}');
            File.WriteAllText(target, sb.ToString(), Encoding.ASCII);
        }
    }

    public class CPDFConverterHTML : CPDFConverter
    {
        public CPDFConverterHTML(string filePath, string password = null) : base(filePath, password) { }
        protected override string Extension => ".html";
        protected override void Write(string target, string name, List<string> pages, int[] pageNumbers, CPDFConvertOptions options)
        {
            var sb = new StringBuilder("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>")
                .Append(WebUtility.HtmlEncode(name)).Append("</title></head><body>\n");
            for (int i = 0; i < pages.Count; i++)
                sb.Append("<div class=\"page\" id=\"page").Append(pageNumbers[i]).Append("\"><p>")
                  .Append(WebUtility.HtmlEncode(pages[i])).Append("</p></div>\n");
            sb.Append("</body></html>\n");
            File.WriteAllText(target, sb.ToString(), Encoding.UTF8);
        }
    }

    public class CPDFConverterImg : CPDFConverter
    {
        public CPDFConverterImg(string filePath, string password = null) : base(filePath, password) { }
        protected override string Extension => "";
        // An A4 picture per page at the asked dpi, showing the page's text (the stand-in has no PDF renderer).
        protected override void Write(string target, string name, List<string> pages, int[] pageNumbers, CPDFConvertOptions options)
        {
            var img = options as CPDFConvertImgOptions ?? new CPDFConvertImgOptions();
            bool png = img.ImageType == ImgType.ImageTypePng;
            float dpi = img.ImageDpi == 0 ? 200 : img.ImageDpi;
            Directory.CreateDirectory(target);
            for (int i = 0; i < pages.Count; i++)
                using (var bmp = new Bitmap((int)(8.27 * dpi), (int)(11.69 * dpi)))
                {
                    bmp.SetResolution(dpi, dpi);
                    using (var g = Graphics.FromImage(bmp))
                    using (var font = new Font(FontFamily.GenericSansSerif, 11, GraphicsUnit.Point))
                    {
                        g.Clear(Color.White);
                        float margin = dpi * 0.7f;
                        g.DrawString(pages[i], font, Brushes.Black, new RectangleF(margin, margin, bmp.Width - 2 * margin, bmp.Height - 2 * margin));
                    }
                    bmp.Save(Path.Combine(target, name + "_" + pageNumbers[i] + (png ? ".png" : ".jpg")), png ? ImageFormat.Png : ImageFormat.Jpeg);
                }
        }
    }
}
