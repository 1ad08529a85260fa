// Shared by the OCR stand-ins (Syncfusion.OCRProcessor, ComPDFKit's document AI): hands a picture on to the
// tesseract program (Debian's tesseract-ocr) and reads back the words it found and where, from its TSV output.
// The program is tesseract.exe or tesseract in the binaries folder given, else the one on the PATH; the language
// data is the given tessdata folder's where it holds the language, else tesseract's own.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;

namespace StandIn.Documents
{
    /// <summary>A recognised word: its text, the line it stands in, and its box.</summary>
    public class OcrWord
    {
        public string Text;
        public string Line;
        public RectangleF Bounds;
    }

    public static class Tesseract
    {
        /// <summary>The words tesseract finds in the image, in reading order; boxes in the image's pixels.</summary>
        public static List<OcrWord> Recognize(Bitmap image, string binariesFolder, string tessdataFolder, string language)
        {
            string exe = new[] { "tesseract.exe", "tesseract" }.Select(n => Path.Combine(binariesFolder ?? "", n)).FirstOrDefault(File.Exists) ?? "tesseract";
            string input = Path.Combine(Path.GetTempPath(), "ocr-" + Guid.NewGuid().ToString("N") + ".png");
            image.Save(input, ImageFormat.Png);
            try
            {
                string args = "\"" + input + "\" stdout -l " + language;
                if (!string.IsNullOrEmpty(tessdataFolder) && File.Exists(Path.Combine(tessdataFolder, language + ".traineddata")))
                    args += " --tessdata-dir \"" + tessdataFolder + "\"";
                var info = new ProcessStartInfo(exe, args + " tsv")
                {
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    StandardOutputEncoding = Encoding.UTF8
                };
                using (Process proc = Process.Start(info))
                {
                    var err = proc.StandardError.ReadToEndAsync();
                    string tsv = proc.StandardOutput.ReadToEnd();
                    proc.WaitForExit();
                    if (proc.ExitCode != 0)
                        throw new InvalidOperationException("tesseract: " + err.Result);
                    var words = new List<OcrWord>();
                    foreach (string row in tsv.Split('\n'))
                    {
                        // level, page, block, paragraph, line, word, left, top, width, height, confidence, text
                        string[] c = row.TrimEnd('\r').Split('\t');
                        if (c.Length < 12 || c[0] != "5" || string.IsNullOrWhiteSpace(c[11]))
                            continue;
                        words.Add(new OcrWord
                        {
                            Text = c[11],
                            Line = c[2] + "." + c[3] + "." + c[4],
                            Bounds = new RectangleF(int.Parse(c[6]), int.Parse(c[7]), int.Parse(c[8]), int.Parse(c[9]))
                        });
                    }
                    return words;
                }
            }
            finally
            {
                File.Delete(input);
            }
        }

        /// <summary>The words in the pictures of a PDF page; boxes in points from the page's top left corner.</summary>
        public static List<OcrWord> Recognize(UglyToad.PdfPig.Content.Page page, string binariesFolder, string tessdataFolder, string language)
        {
            var result = new List<OcrWord>();
            foreach (var picture in page.GetImages())
            {
                Bitmap bitmap;
                try { bitmap = new Bitmap(new MemoryStream(picture.TryGetPng(out var png) ? png : picture.RawBytes.ToArray())); }
                catch (Exception) { continue; }
                using (bitmap)
                {
                    var box = picture.Bounds;
                    float sx = (float)box.Width / bitmap.Width, sy = (float)box.Height / bitmap.Height;
                    foreach (OcrWord word in Recognize(bitmap, binariesFolder, tessdataFolder, language))
                    {
                        var b = word.Bounds;
                        word.Bounds = new RectangleF((float)box.Left + b.X * sx, (float)(page.Height - box.Top) + b.Y * sy, b.Width * sx, b.Height * sy);
                        result.Add(word);
                    }
                }
            }
            return result;
        }

        /// <summary>The words as text: the words of a line joined by spaces, one line a line.</summary>
        public static string Text(IEnumerable<OcrWord> words)
        {
            var sb = new StringBuilder();
            string line = null;
            foreach (OcrWord word in words)
            {
                if (line != null)
                    sb.Append(word.Line == line ? " " : Environment.NewLine);
                sb.Append(word.Text);
                line = word.Line;
            }
            return sb.ToString();
        }
    }
}
