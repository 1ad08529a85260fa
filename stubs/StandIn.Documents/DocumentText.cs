// Shared by the stand-ins in stubs/: reads the text of PDF (PdfPig), docx, xlsx and pptx (DocumentFormat.OpenXml)
// and XPS (a zip of FixedPage markup: the Glyphs' UnicodeString) files, and writes text as PDF (PDFsharp), docx,
// xlsx, pptx or XPS, and images as PDF pages. Conversions of the stand-ins hand on to these methods; layout is plain
// (one text flow, no styles).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Pdf;
using UglyToad.PdfPig;
using W = DocumentFormat.OpenXml.Wordprocessing;
using S = DocumentFormat.OpenXml.Spreadsheet;
using A = DocumentFormat.OpenXml.Drawing;
using P = DocumentFormat.OpenXml.Presentation;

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

        /// <summary>Text of each page of a PDF held in memory, in page order.</summary>
        public static List<string> ReadPdfPages(byte[] data, string password = null)
        {
            var options = new ParsingOptions { Password = password };
            using (var doc = UglyToad.PdfPig.PdfDocument.Open(data, options))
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
                case ".pptm":
                case ".ppsx":
                    using (var doc = PresentationDocument.Open(path, false))
                    {
                        var ids = doc.PresentationPart.Presentation.SlideIdList?.Elements<DocumentFormat.OpenXml.Presentation.SlideId>() ?? Enumerable.Empty<DocumentFormat.OpenXml.Presentation.SlideId>();
                        return ids.Select(id => (SlidePart)doc.PresentationPart.GetPartById(id.RelationshipId))
                                  .Select(s => string.Join(" ", s.Slide.Descendants<A.Text>().Select(t => t.Text))).ToList();
                    }
                case ".htm":
                case ".html":
                    return HtmlToLines(File.ReadAllText(path));
                default:
                    return File.ReadAllLines(path).ToList();
            }
        }

        /// <summary>Text of each page of an XPS file, in page order (package, fixed document sequence, fixed documents,
        /// pages): the UnicodeString of its Glyphs elements, joined by spaces.</summary>
        public static List<string> ReadXpsPages(string path)
        {
            using (var zip = new ZipArchive(File.OpenRead(path), ZipArchiveMode.Read))
            {
                XElement Load(string part) { using (var s = zip.GetEntry(part.TrimStart('/')).Open()) return XElement.Load(s); }
                // Part names that a part's elements point to; a relative one is taken from the part's folder.
                IEnumerable<string> Targets(string part, string element, string attribute) =>
                    Load(part).DescendantsAndSelf().Where(e => e.Name.LocalName == element).Select(e => Uri.UnescapeDataString((string)e.Attribute(attribute)))
                        .Select(t => t.StartsWith("/") ? t : part.Substring(0, part.LastIndexOf('/') + 1) + t).ToList();
                string sequence = Load("_rels/.rels").Elements().Where(e => ((string)e.Attribute("Type")).EndsWith("/fixedrepresentation"))
                    .Select(e => "/" + ((string)e.Attribute("Target")).TrimStart('/')).First();
                return Targets(sequence, "DocumentReference", "Source")
                    .SelectMany(doc => Targets(doc, "PageContent", "Source"))
                    .Select(page => string.Join(" ", Load(page).Descendants().Where(e => e.Name.LocalName == "Glyphs")
                        .Select(g => (string)g.Attribute("UnicodeString") ?? "").Select(u => u.StartsWith("{}") ? u.Substring(2) : u).Where(u => u.Length > 0)))
                    .ToList();
            }
        }

        /// <summary>Writes pages (size in points, text) as an XPS package: one FixedPage each, the text wrapped in Glyphs
        /// lines of the stand-ins' font (embedded as a required resource of each page).</summary>
        public static void WriteXps(string path, IEnumerable<(double width, double height, string text)> pages)
        {
            XNamespace xps = "http://schemas.microsoft.com/xps/2005/06", rels = "http://schemas.openxmlformats.org/package/2006/relationships";
            const string font = "/Resources/Font.ttf";
            StandInFonts.Ensure();
            var measure = new XFont("Arial", 11);
            using (var zip = new ZipArchive(File.Create(path), ZipArchiveMode.Create))
            {
                void Entry(string name, XElement xml) { using (var s = zip.CreateEntry(name).Open()) xml.Save(s); }
                XElement Relationship(string type, string target) => new XElement(rels + "Relationships", new XElement(rels + "Relationship",
                    new XAttribute("Id", "R1"), new XAttribute("Type", "http://schemas.microsoft.com/xps/2005/06/" + type), new XAttribute("Target", target)));
                XNamespace types = "http://schemas.openxmlformats.org/package/2006/content-types";
                Entry("[Content_Types].xml", new XElement(types + "Types",
                    new XElement(types + "Default", new XAttribute("Extension", "rels"), new XAttribute("ContentType", "application/vnd.openxmlformats-package.relationships+xml")),
                    new XElement(types + "Default", new XAttribute("Extension", "fdseq"), new XAttribute("ContentType", "application/vnd.ms-package.xps-fixeddocumentsequence+xml")),
                    new XElement(types + "Default", new XAttribute("Extension", "fdoc"), new XAttribute("ContentType", "application/vnd.ms-package.xps-fixeddocument+xml")),
                    new XElement(types + "Default", new XAttribute("Extension", "fpage"), new XAttribute("ContentType", "application/vnd.ms-package.xps-fixedpage+xml")),
                    new XElement(types + "Default", new XAttribute("Extension", "ttf"), new XAttribute("ContentType", "application/vnd.ms-opentype"))));
                Entry("_rels/.rels", Relationship("fixedrepresentation", "/FixedDocumentSequence.fdseq"));
                Entry("FixedDocumentSequence.fdseq", new XElement(xps + "FixedDocumentSequence", new XElement(xps + "DocumentReference", new XAttribute("Source", "/Documents/1/FixedDocument.fdoc"))));
                using (var s = zip.CreateEntry(font.Substring(1)).Open())
                {
                    byte[] bytes = new StandInFonts().GetFont("DejaVuSans");
                    s.Write(bytes, 0, bytes.Length);
                }
                var doc = new XElement(xps + "FixedDocument");
                int number = 0;
                foreach (var (width, height, text) in pages)
                {
                    string name = "/Documents/1/Pages/" + ++number + ".fpage";
                    doc.Add(new XElement(xps + "PageContent", new XAttribute("Source", name)));
                    List<string> lines;
                    using (var g = XGraphics.CreateMeasureContext(new XSize(width, height), XGraphicsUnit.Point, XPageDirection.Downwards))
                        lines = Wrap(g, text ?? "", measure, width - 100).ToList();
                    // XPS units are 1/96 inch: an 11 pt font, lines 15 pt apart from 50 pt in and 60 pt down.
                    Entry(name.Substring(1), new XElement(xps + "FixedPage", new XAttribute("Width", width * 96 / 72), new XAttribute("Height", height * 96 / 72),
                        new XAttribute(XNamespace.Xml + "lang", "en-US"),
                        lines.Where(l => l.Length > 0).Select((l, i) => new XElement(xps + "Glyphs", new XAttribute("FontUri", font),
                            new XAttribute("FontRenderingEmSize", 11 * 96 / 72.0), new XAttribute("OriginX", 50 * 96 / 72.0), new XAttribute("OriginY", (60 + 15 * i) * 96 / 72.0),
                            new XAttribute("Fill", "#FF000000"), new XAttribute("UnicodeString", l.StartsWith("{") ? "{}" + l : l)))));
                    Entry("Documents/1/Pages/_rels/" + number + ".fpage.rels", Relationship("required-resource", font));
                }
                Entry("Documents/1/FixedDocument.fdoc", doc);
            }
        }

        /// <summary>True when the file is an OLE2 compound file, as Office stores a docx, xlsx or pptx encrypted with a password to open.</summary>
        public static bool IsEncryptedPackage(string path)
        {
            var head = new byte[8];
            using (var fs = File.OpenRead(path))
                return fs.Read(head, 0, 8) == 8 && BitConverter.ToUInt64(head, 0) == 0xE11AB1A1E011CFD0;
        }

        /// <summary>Text lines of an HTML (or XHTML) text: scripts and styles dropped, block ends as line breaks, tags removed.</summary>
        public static List<string> HtmlToLines(string html)
        {
            html = Regex.Replace(html, "<(script|style)[^>]*>.*?</\\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            html = Regex.Replace(html, "<br\\s*/?>|</p>|</div>|</tr>|</h\\d>", "\n", RegexOptions.IgnoreCase);
            html = System.Net.WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]+>", ""));
            return html.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0).ToList();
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
            using (var fs = File.Create(path))
                WritePdf(fs, paragraphs, fontSize);
        }

        /// <summary>Writes paragraphs as a PDF to a stream (left open), as WritePdf(path, ...).</summary>
        public static void WritePdf(Stream stream, IEnumerable<string> paragraphs, double fontSize = 11)
        {
            StandInFonts.Ensure();
            using (var doc = new PdfSharp.Pdf.PdfDocument())
            {
                FlowText(doc, doc.AddPage(), paragraphs, fontSize);
                doc.Save(stream, false);
            }
        }

        /// <summary>Draws paragraphs on a page of doc from its top margin on, inserting pages after it as the text needs
        /// (each of the same size); a "\f" paragraph starts a new page. Returns the last page written.</summary>
        public static PdfPage FlowText(PdfSharp.Pdf.PdfDocument doc, PdfPage page, IEnumerable<string> paragraphs, double fontSize = 11)
        {
            StandInFonts.Ensure();
            var font = new XFont("Arial", fontSize);
            double margin = 50, lineHeight = fontSize * 1.35;
            int index = Array.IndexOf(doc.Pages.Cast<PdfPage>().ToArray(), page);
            XGraphics g = null; double y = 0, width = 0, bottom = 0;
            void Start(PdfPage p)
            {
                g?.Dispose();
                page = p;
                g = XGraphics.FromPdfPage(page);
                y = margin; width = page.Width.Point - 2 * margin; bottom = page.Height.Point - margin;
            }
            void NewPage()
            {
                var next = doc.InsertPage(++index);
                next.Width = page.Width; next.Height = page.Height;
                Start(next);
            }
            Start(page);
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
            return page;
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

        /// <summary>Writes a .pptx with one slide per text (one text box each), on one plain master, layout and theme.</summary>
        public static void WritePptx(string path, IEnumerable<string> slides)
        {
            using (var doc = PresentationDocument.Create(path, PresentationDocumentType.Presentation))
            {
                var pres = doc.AddPresentationPart();
                var master = pres.AddNewPart<SlideMasterPart>("rId1");
                var layout = master.AddNewPart<SlideLayoutPart>("rId1");
                var theme = master.AddNewPart<ThemePart>("rId2");
                pres.AddPart(theme, "rId2");
                layout.AddPart(master, "rId1");
                P.ShapeTree Tree(params OpenXmlElement[] shapes)
                {
                    var tree = new P.ShapeTree(
                        new P.NonVisualGroupShapeProperties(new P.NonVisualDrawingProperties { Id = 1U, Name = "" },
                            new P.NonVisualGroupShapeDrawingProperties(), new P.ApplicationNonVisualDrawingProperties()),
                        new P.GroupShapeProperties(new A.TransformGroup()));
                    tree.Append(shapes);
                    return tree;
                }
                layout.SlideLayout = new P.SlideLayout(new P.CommonSlideData(Tree()), new P.ColorMapOverride(new A.MasterColorMapping()));
                master.SlideMaster = new P.SlideMaster(new P.CommonSlideData(Tree()),
                    new P.ColorMap
                    {
                        Background1 = A.ColorSchemeIndexValues.Light1, Text1 = A.ColorSchemeIndexValues.Dark1,
                        Background2 = A.ColorSchemeIndexValues.Light2, Text2 = A.ColorSchemeIndexValues.Dark2,
                        Accent1 = A.ColorSchemeIndexValues.Accent1, Accent2 = A.ColorSchemeIndexValues.Accent2,
                        Accent3 = A.ColorSchemeIndexValues.Accent3, Accent4 = A.ColorSchemeIndexValues.Accent4,
                        Accent5 = A.ColorSchemeIndexValues.Accent5, Accent6 = A.ColorSchemeIndexValues.Accent6,
                        Hyperlink = A.ColorSchemeIndexValues.Hyperlink, FollowedHyperlink = A.ColorSchemeIndexValues.FollowedHyperlink
                    },
                    new P.SlideLayoutIdList(new P.SlideLayoutId { Id = 2147483649U, RelationshipId = "rId1" }));
                A.Color2Type Rgb<T>(string hex) where T : A.Color2Type, new() { var c = new T(); c.Append(new A.RgbColorModelHex { Val = hex }); return c; }
                A.FontCollectionType Fonts<T>() where T : A.FontCollectionType, new()
                { var f = new T(); f.Append(new A.LatinFont { Typeface = "Calibri" }, new A.EastAsianFont { Typeface = "" }, new A.ComplexScriptFont { Typeface = "" }); return f; }
                OpenXmlElement Fill() => new A.SolidFill(new A.SchemeColor { Val = A.SchemeColorValues.PhColor });
                theme.Theme = new A.Theme(new A.ThemeElements(
                    new A.ColorScheme(Rgb<A.Dark1Color>("000000"), Rgb<A.Light1Color>("FFFFFF"), Rgb<A.Dark2Color>("1F497D"), Rgb<A.Light2Color>("EEECE1"),
                        Rgb<A.Accent1Color>("4F81BD"), Rgb<A.Accent2Color>("C0504D"), Rgb<A.Accent3Color>("9BBB59"), Rgb<A.Accent4Color>("8064A2"),
                        Rgb<A.Accent5Color>("4BACC6"), Rgb<A.Accent6Color>("F79646"), Rgb<A.Hyperlink>("0000FF"), Rgb<A.FollowedHyperlinkColor>("800080")) { Name = "Office" },
                    new A.FontScheme(Fonts<A.MajorFont>(), Fonts<A.MinorFont>()) { Name = "Office" },
                    new A.FormatScheme(
                        new A.FillStyleList(Fill(), Fill(), Fill()),
                        new A.LineStyleList(new A.Outline(Fill()), new A.Outline(Fill()), new A.Outline(Fill())),
                        new A.EffectStyleList(new A.EffectStyle(new A.EffectList()), new A.EffectStyle(new A.EffectList()), new A.EffectStyle(new A.EffectList())),
                        new A.BackgroundFillStyleList(Fill(), Fill(), Fill())) { Name = "Office" })) { Name = "Office" };
                var ids = new P.SlideIdList();
                uint id = 256;
                foreach (string text in slides)
                {
                    var slide = pres.AddNewPart<SlidePart>();
                    slide.AddPart(layout, "rId1");
                    var shape = new P.Shape(
                        new P.NonVisualShapeProperties(new P.NonVisualDrawingProperties { Id = 2U, Name = "Text" },
                            new P.NonVisualShapeDrawingProperties(new A.ShapeLocks { NoGrouping = true }), new P.ApplicationNonVisualDrawingProperties()),
                        new P.ShapeProperties(new A.Transform2D(new A.Offset { X = 457200L, Y = 457200L }, new A.Extents { Cx = 8229600L, Cy = 5943600L }),
                            new A.PresetGeometry(new A.AdjustValueList()) { Preset = A.ShapeTypeValues.Rectangle }),
                        new P.TextBody(new A.BodyProperties { Wrap = A.TextWrappingValues.Square }, new A.ListStyle(),
                            new A.Paragraph(new A.Run(new A.RunProperties { Language = "en-US", FontSize = 1400 }, new A.Text(text ?? "")))));
                    slide.Slide = new P.Slide(new P.CommonSlideData(Tree(shape)), new P.ColorMapOverride(new A.MasterColorMapping()));
                    ids.Append(new P.SlideId { Id = id++, RelationshipId = pres.GetIdOfPart(slide) });
                }
                pres.Presentation = new P.Presentation(
                    new P.SlideMasterIdList(new P.SlideMasterId { Id = 2147483648U, RelationshipId = "rId1" }), ids,
                    new P.SlideSize { Cx = 9144000, Cy = 6858000 }, new P.NotesSize { Cx = 6858000, Cy = 9144000 }, new P.DefaultTextStyle());
                pres.Presentation.Save();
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
