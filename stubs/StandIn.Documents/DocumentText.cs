// Shared by the stand-ins in stubs/: reads the text of PDF (PdfPig), docx, xlsx and pptx (DocumentFormat.OpenXml)
// files, and writes text as PDF (PDFsharp), docx or xlsx, and images as PDF pages. Conversions of the stand-ins hand
// on to these methods; layout is plain (one text flow, no styles).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Pdf;
using UglyToad.PdfPig;
using W = DocumentFormat.OpenXml.Wordprocessing;
using S = DocumentFormat.OpenXml.Spreadsheet;
using A = DocumentFormat.OpenXml.Drawing;

namespace StandIn.Documents
{
    public static class DocumentText
    {
        /// <summary>Text of each page of a PDF, in page order.</summary>
        public static List<string> ReadPdfPages(string path, string password = null)
        {
            var options = new ParsingOptions { Password = password };
            using (var doc = UglyToad.PdfPig.PdfDocument.Open(path, options))
                return doc.GetPages().Select(p => string.Join(" ", p.GetWords().Select(w => w.Text))).ToList();
        }

        /// <summary>Text of a document by its extension: paragraphs (docx), rows (xlsx), slides (pptx), lines of text or html.</summary>
        public static List<string> ReadText(string path)
        {
            string ext = Path.GetExtension(path).ToLowerInvariant();
            switch (ext)
            {
                case ".pdf":
                    return ReadPdfPages(path);
                case ".docx":
                case ".docm":
                case ".dotx":
                    using (var doc = WordprocessingDocument.Open(path, false))
                        return doc.MainDocumentPart.Document.Body.Descendants<W.Paragraph>().Select(p => p.InnerText).ToList();
                case ".xlsx":
                case ".xlsm":
                    return ReadXlsxRows(path).Select(r => string.Join("\t", r)).ToList();
                case ".pptx":
                case ".ppsx":
                    using (var doc = PresentationDocument.Open(path, false))
                    {
                        var ids = doc.PresentationPart.Presentation.SlideIdList?.Elements<DocumentFormat.OpenXml.Presentation.SlideId>() ?? Enumerable.Empty<DocumentFormat.OpenXml.Presentation.SlideId>();
                        return ids.Select(id => (SlidePart)doc.PresentationPart.GetPartById(id.RelationshipId))
                                  .Select(s => string.Join(" ", s.Slide.Descendants<A.Text>().Select(t => t.Text))).ToList();
                    }
                case ".htm":
                case ".html":
                    string html = File.ReadAllText(path);
                    html = Regex.Replace(html, "<(script|style)[^>]*>.*?</\\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
                    html = Regex.Replace(html, "<br\\s*/?>|</p>|</div>|</tr>|</h\\d>", "\n", RegexOptions.IgnoreCase);
                    html = System.Net.WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]+>", ""));
                    return html.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0).ToList();
                default:
                    return File.ReadAllLines(path).ToList();
            }
        }

        /// <summary>Cell texts of the first worksheet, row by row.</summary>
        public static List<string[]> ReadXlsxRows(string path)
        {
            var rows = new List<string[]>();
            using (var doc = SpreadsheetDocument.Open(path, false))
            {
                var wb = doc.WorkbookPart;
                var shared = wb.SharedStringTablePart?.SharedStringTable.Elements<S.SharedStringItem>().Select(i => i.InnerText).ToList() ?? new List<string>();
                foreach (var sheetPart in wb.WorksheetParts)
                    foreach (var row in sheetPart.Worksheet.Descendants<S.Row>())
                        rows.Add(row.Elements<S.Cell>().Select(c =>
                        {
                            string v = c.CellValue?.Text ?? c.InnerText;
                            if (c.DataType != null && c.DataType.Value == S.CellValues.SharedString && int.TryParse(v, out int i) && i < shared.Count)
                                return shared[i];
                            return v;
                        }).ToArray());
            }
            return rows;
        }

        /// <summary>Cell texts of each worksheet in workbook order, with the sheet's name.</summary>
        public static List<KeyValuePair<string, List<string[]>>> ReadXlsxSheets(string path)
        {
            var sheets = new List<KeyValuePair<string, List<string[]>>>();
            using (var doc = SpreadsheetDocument.Open(path, false))
            {
                var wb = doc.WorkbookPart;
                var shared = wb.SharedStringTablePart?.SharedStringTable.Elements<S.SharedStringItem>().Select(i => i.InnerText).ToList() ?? new List<string>();
                foreach (var sheet in wb.Workbook.Descendants<S.Sheet>())
                {
                    var part = (WorksheetPart)wb.GetPartById(sheet.Id);
                    var rows = part.Worksheet.Descendants<S.Row>().Select(row => row.Elements<S.Cell>().Select(c =>
                    {
                        string v = c.CellValue?.Text ?? c.InnerText;
                        if (c.DataType != null && c.DataType.Value == S.CellValues.SharedString && int.TryParse(v, out int i) && i < shared.Count)
                            return shared[i];
                        return v;
                    }).ToArray()).ToList();
                    sheets.Add(new KeyValuePair<string, List<string[]>>(sheet.Name, rows));
                }
            }
            return sheets;
        }

        /// <summary>Writes paragraphs as a PDF (A4, one flow, new pages as needed). A null page break is a "\f" paragraph.</summary>
        public static void WritePdf(string path, IEnumerable<string> paragraphs, double fontSize = 11)
        {
            StandInFonts.Ensure();
            using (var doc = new PdfSharp.Pdf.PdfDocument())
            {
                var font = new XFont("Arial", fontSize);
                double margin = 50, lineHeight = fontSize * 1.35;
                PdfPage page = null; XGraphics g = null; double y = 0, width = 0, bottom = 0;
                void NewPage()
                {
                    g?.Dispose();
                    page = doc.AddPage();
                    g = XGraphics.FromPdfPage(page);
                    y = margin; width = page.Width.Point - 2 * margin; bottom = page.Height.Point - margin;
                }
                NewPage();
                foreach (string para in paragraphs)
                {
                    if (para == "\f") { NewPage(); continue; }
                    foreach (string line in Wrap(g, para ?? "", font, width))
                    {
                        if (y + lineHeight > bottom) NewPage();
                        g.DrawString(line, font, XBrushes.Black, new XRect(margin, y, width, lineHeight), XStringFormats.TopLeft);
                        y += lineHeight;
                    }
                }
                g.Dispose();
                doc.Save(path);
            }
        }

        static IEnumerable<string> Wrap(XGraphics g, string text, XFont font, double width)
        {
            if (text.Length == 0) { yield return ""; yield break; }
            string line = "";
            foreach (string word in text.Split(' '))
            {
                string next = line.Length == 0 ? word : line + " " + word;
                if (line.Length > 0 && g.MeasureString(next, font).Width > width) { yield return line; line = word; }
                else line = next;
            }
            yield return line;
        }

        /// <summary>Writes each image file as one PDF page of the image's size.</summary>
        public static void WriteImagesPdf(string path, IEnumerable<string> imagePaths)
        {
            using (var doc = new PdfSharp.Pdf.PdfDocument())
            {
                foreach (string img in imagePaths)
                    using (var image = XImage.FromFile(img))
                    {
                        var page = doc.AddPage();
                        page.Width = XUnit.FromPoint(image.PointWidth);
                        page.Height = XUnit.FromPoint(image.PointHeight);
                        using (var g = XGraphics.FromPdfPage(page))
                            g.DrawImage(image, 0, 0, image.PointWidth, image.PointHeight);
                    }
                doc.Save(path);
            }
        }

        /// <summary>Adds an image (stream) as one page of the given size in points to the PDF at path; creates the file if absent.</summary>
        public static void AppendImagePage(string path, Stream image, double widthPt, double heightPt)
        {
            using (var doc = File.Exists(path)
                       ? PdfSharp.Pdf.IO.PdfReader.Open(path, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Modify)
                       : new PdfSharp.Pdf.PdfDocument())
            using (var img = XImage.FromStream(image))
            {
                var page = doc.AddPage();
                page.Width = XUnit.FromPoint(widthPt);
                page.Height = XUnit.FromPoint(heightPt);
                using (var g = XGraphics.FromPdfPage(page))
                    g.DrawImage(img, 0, 0, widthPt, heightPt);
                doc.Save(path);
            }
        }

        /// <summary>Writes paragraphs as a .docx.</summary>
        public static void WriteDocx(string path, IEnumerable<string> paragraphs)
        {
            using (var doc = WordprocessingDocument.Create(path, WordprocessingDocumentType.Document))
            {
                var main = doc.AddMainDocumentPart();
                main.Document = new W.Document(new W.Body(paragraphs.Select(p => new W.Paragraph(new W.Run(new W.Text(p ?? "") { Space = SpaceProcessingModeValues.Preserve })))));
                main.Document.Save();
            }
        }

        /// <summary>Writes rows of cell texts as a one-sheet .xlsx (inline strings).</summary>
        public static void WriteXlsx(string path, IEnumerable<IEnumerable<string>> rows, string sheetName = "Sheet1")
        {
            using (var doc = SpreadsheetDocument.Create(path, SpreadsheetDocumentType.Workbook))
            {
                var wb = doc.AddWorkbookPart();
                wb.Workbook = new S.Workbook();
                var ws = wb.AddNewPart<WorksheetPart>();
                var data = new S.SheetData();
                uint r = 1;
                foreach (var row in rows)
                {
                    var xr = new S.Row { RowIndex = r++ };
                    foreach (string cell in row)
                        xr.Append(new S.Cell { DataType = S.CellValues.InlineString, InlineString = new S.InlineString(new S.Text(cell ?? "")) });
                    data.Append(xr);
                }
                ws.Worksheet = new S.Worksheet(data);
                wb.Workbook.AppendChild(new S.Sheets(new S.Sheet { Id = wb.GetIdOfPart(ws), SheetId = 1, Name = sheetName }));
                wb.Workbook.Save();
            }
        }
    }
}
