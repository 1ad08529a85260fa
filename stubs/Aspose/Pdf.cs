// Stand-in for Aspose.PDF (Aspose.Pdf, .Devices, .Text, .Facades; not served), with the members the editor calls.
// Real work: Document loads, builds, encrypts and saves PDFs through PDFsharp (pages added from another document are
// imported); text of pages is read through PdfPig (StandIn.Documents). Saving to Word, Excel and PowerPoint writes
// the text of each page (one paragraph, row or slide per page) through DocumentFormat.OpenXml; HTML, EPUB, SVG and
// XPS get the text of each page as plain files (XPS pages of the PDF's page sizes). Plain stand-ins (no served
// package does these): the image devices write a white page with the page's text (the page is not rasterised); PDF/A
// conversion only marks the document as PDF/A of the chosen part and level through PDFsharp (no conformance check or
// repair); grey conversion leaves the page as it is. The licence class accepts the call and licenses nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using AsposeStandIn;
using PdfSharp.Drawing;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf.Security;
using StandIn.Documents;
using SharpDocument = PdfSharp.Pdf.PdfDocument;
using SharpPage = PdfSharp.Pdf.PdfPage;

namespace Aspose.Pdf
{
    public class License
    {
        public void SetLicense(Stream stream) { }
    }

    public enum PdfFormat { PDF_A_1A, PDF_A_1B, PDF_A_2A, PDF_A_2B, PDF_A_2U, PDF_A_3A, PDF_A_3B, PDF_A_3U }

    public enum ConvertErrorAction { Delete }

    public enum SaveFormat { Html, Epub, Xps }

    public enum CryptoAlgorithm { RC4x40 }

    /// <summary>Document permissions; callers pass only default (no permission granted).</summary>
    [Flags]
    public enum Permissions { }

    public class EpubLoadOptions { }

    public abstract class SaveOptions { }

    public class DocSaveOptions : SaveOptions
    {
        public enum DocFormat { DocX }
        public enum RecognitionMode { Textbox, Flow, EnhancedFlow, Text }

        public DocFormat Format { get; set; }
        public RecognitionMode Mode { get; set; }
        public int ImageResolutionX { get; set; }
        public int ImageResolutionY { get; set; }
        public bool ExtractOcrSublayerOnly { get; set; }
        public bool RecognizeBullets { get; set; }
    }

    public class ExcelSaveOptions : SaveOptions
    {
        public enum ExcelFormat { XLSX }

        public ExcelFormat Format { get; set; }
        public bool MinimizeTheNumberOfWorksheets { get; set; }
        public bool InsertBlankColumnAtFirst { get; set; }
    }

    public class PptxSaveOptions : SaveOptions
    {
        public bool SlidesAsImages { get; set; }
        public bool SeparateImages { get; set; }
    }

    public class EpubSaveOptions : SaveOptions
    {
        public string Title { get; set; }
    }

    public class SvgSaveOptions : SaveOptions
    {
        public bool CompressOutputToZipArchive { get; set; }
        /// <summary>When set, the pages are written as 1.svg, 2.svg, ... into a folder of the target's name.</summary>
        public bool TreatTargetFileNameAsDirectory { get; set; }
    }

    public class XpsSaveOptions : SaveOptions
    {
        public bool SaveTransparentTexts { get; set; }
    }

    public class Document : IDisposable
    {
        internal SharpDocument pdf;
        string password;
        SharpDocument importCopy;
        List<string> texts;
        PdfFormat? pdfA;

        public Document()
        {
            pdf = new SharpDocument();
            Pages = new PageCollection(this);
        }

        public Document(string filename) : this(File.ReadAllBytes(filename), null) { }

        public Document(string filename, string password) : this(File.ReadAllBytes(filename), password) { }

        public Document(Stream input) : this(ReadAll(input), null) { }

        /// <summary>Reads the text of an EPUB book and lays it out as PDF pages.</summary>
        public Document(string filename, EpubLoadOptions options) : this()
        {
            List<string> lines;
            using (var fs = File.OpenRead(filename))
                lines = PlainFormats.ReadEpub(fs);
            DocumentText.FlowText(pdf, pdf.AddPage(), lines);
            Pages.Sync();
        }

        Document(byte[] data, string password)
        {
            this.password = password;
            try
            {
                pdf = PdfReader.Open(new MemoryStream(data), password, PdfDocumentOpenMode.Modify, null);
            }
            catch (PdfReaderException) when (!string.IsNullOrEmpty(password))
            {
                // PDFsharp modifies an encrypted file only with its owner password: with the user password the pages
                // are copied into a new (unencrypted) document.
                pdf = new SharpDocument();
                using (var source = PdfReader.Open(new MemoryStream(data), password, PdfDocumentOpenMode.Import, null))
                    foreach (SharpPage page in source.Pages)
                        pdf.AddPage(page);
                this.password = null;
            }
            Pages = new PageCollection(this);
        }

        static byte[] ReadAll(Stream input)
        {
            if (input.CanSeek) input.Position = 0;
            var ms = new MemoryStream();
            input.CopyTo(ms);
            return ms.ToArray();
        }

        public PageCollection Pages { get; }

        /// <summary>Draws what was added to pages' Paragraphs and not drawn yet.</summary>
        internal void Flush()
        {
            bool drawn = false;
            foreach (var page in Pages.ToList())
                drawn |= page.Draw();
            if (drawn) { Pages.Sync(); Changed(); }
        }

        internal void Changed()
        {
            texts = null;
            importCopy = null;
        }

        /// <summary>The document as a PDF file. PDFsharp saves a document once only: the saved bytes are opened again
        /// to go on with, and the pages are bound to the new copy.</summary>
        byte[] Bytes()
        {
            Flush();
            var ms = new MemoryStream();
            pdf.Save(ms, false);
            byte[] bytes = ms.ToArray();
            if (pdfA != null)
            {
                // PDFsharp marks PDF/A-1A in its (uncompressed) XMP metadata: part and level are set in place, same length.
                string name = pdfA.ToString(), file = Encoding.GetEncoding(28591).GetString(bytes);
                bytes = Encoding.GetEncoding(28591).GetBytes(file.Replace("<pdfaid:part>1<", "<pdfaid:part>" + name[6] + "<")
                    .Replace("<pdfaid:conformance>A<", "<pdfaid:conformance>" + name[7] + "<"));
            }
            pdf.Dispose();
            pdf = PdfReader.Open(new MemoryStream(bytes), password, PdfDocumentOpenMode.Modify, null);
            Pages.Rebind();
            return bytes;
        }

        /// <summary>A copy of this document open for importing its pages into another.</summary>
        internal SharpDocument ImportCopy()
        {
            return importCopy ?? (importCopy = PdfReader.Open(new MemoryStream(Bytes()), password, PdfDocumentOpenMode.Import, null));
        }

        /// <summary>Text of each page (PdfPig).</summary>
        internal List<string> PageTexts()
        {
            if (texts == null)
                texts = pdf.PageCount == 0 ? new List<string>() : DocumentText.ReadPdfPages(Bytes(), password);
            return texts;
        }

        internal SizeF PageSize(int index)
        {
            var p = pdf.Pages[index];
            return new SizeF((float)p.Width.Point, (float)p.Height.Point);
        }

        public void Save(string outputFileName) => File.WriteAllBytes(outputFileName, Bytes());

        public void Save(Stream outputStream)
        {
            byte[] bytes = Bytes();
            outputStream.Write(bytes, 0, bytes.Length);
        }

        public void Save(string outputFileName, SaveFormat format)
        {
            if (format == SaveFormat.Xps)
                Save(outputFileName, new XpsSaveOptions());
            else if (format == SaveFormat.Epub)
                PlainFormats.WriteEpub(outputFileName, null, PageTexts());
            else
                PlainFormats.WriteHtml(outputFileName, Path.GetFileNameWithoutExtension(outputFileName), PageTexts());
        }

        public void Save(string outputFileName, SaveOptions options)
        {
            switch (options)
            {
                case DocSaveOptions _:
                    DocumentText.WriteDocx(outputFileName, PageTexts());
                    break;
                case ExcelSaveOptions _:
                    DocumentText.WriteXlsx(outputFileName, PageTexts().Select(t => new[] { t }));
                    break;
                case PptxSaveOptions _:
                    DocumentText.WritePptx(outputFileName, PageTexts());
                    break;
                case EpubSaveOptions epub:
                    PlainFormats.WriteEpub(outputFileName, epub.Title, PageTexts());
                    break;
                case SvgSaveOptions svg:
                    var pages = PageTexts();
                    string folder = svg.TreatTargetFileNameAsDirectory ? outputFileName : Path.GetDirectoryName(Path.GetFullPath(outputFileName));
                    Directory.CreateDirectory(folder);
                    for (int i = 0; i < pages.Count; i++)
                    {
                        string name = svg.TreatTargetFileNameAsDirectory ? (i + 1) + ".svg"
                            : i == 0 ? Path.GetFileName(outputFileName) : Path.GetFileNameWithoutExtension(outputFileName) + "_" + (i + 1) + ".svg";
                        PlainFormats.WriteSvg(Path.Combine(folder, name), PageSize(i), pages[i]);
                    }
                    break;
                case XpsSaveOptions _:
                    Flush();
                    DocumentText.WriteXps(outputFileName, PageTexts().Select((text, i) => ((double)PageSize(i).Width, (double)PageSize(i).Height, text)).ToList());
                    break;
                default:
                    throw new NotSupportedException("The stand-in does not save " + options?.GetType().Name);
            }
        }

        /// <summary>Marks the document as PDF/A of the given part and level through PDFsharp; nothing is checked or repaired,
        /// nothing is logged.</summary>
        public bool Convert(Stream outputLogStream, PdfFormat format, ConvertErrorAction action)
        {
            Flush();
            pdf.SetPdfA();
            pdfA = format;
            Changed();
            return true;
        }

        /// <summary>Drops the catalog's PDF/A output intents and metadata.</summary>
        public void RemovePdfaCompliance()
        {
            pdf.Internals.Catalog.Elements.Remove("/OutputIntents");
            pdf.Internals.Catalog.Elements.Remove("/Metadata");
            Changed();
        }

        public void Encrypt(string userPassword, string ownerPassword, Permissions permissions, CryptoAlgorithm cryptoAlgorithm)
        {
            var settings = pdf.SecuritySettings;
            password = string.IsNullOrEmpty(ownerPassword) ? userPassword : ownerPassword;
            settings.UserPassword = userPassword ?? "";
            settings.OwnerPassword = password;
            // No Permissions member is defined: every permission stays off.
            settings.PermitPrint = settings.PermitModifyDocument = settings.PermitExtractContent = settings.PermitAnnotations = false;
            settings.PermitFormsFill = settings.PermitAssembleDocument = settings.PermitFullQualityPrint = false;
            pdf.SecurityHandler.SetEncryption(PdfDefaultEncryption.V1); // RC4, 40-bit key
            Changed();
        }

        public void FreeMemory() { }

        public void Dispose()
        {
            pdf?.Dispose();
            importCopy?.Dispose();
        }
    }

    /// <summary>The pages of a document, numbered from 1.</summary>
    public class PageCollection
    {
        readonly Document owner;
        List<Page> pages = new List<Page>();

        internal PageCollection(Document owner)
        {
            this.owner = owner;
            Sync();
        }

        /// <summary>Matches the list to the PDFsharp pages (drawing text may have inserted pages).</summary>
        internal void Sync()
        {
            pages = owner.pdf.Pages.Cast<SharpPage>().Select(sp => pages.FirstOrDefault(p => p.sharp == sp) ?? new Page(owner, sp)).ToList();
        }

        /// <summary>Binds the pages, in order, to the PDFsharp pages of a reopened document.</summary>
        internal void Rebind()
        {
            for (int i = 0; i < pages.Count; i++)
                pages[i].sharp = owner.pdf.Pages[i];
        }

        internal List<Page> ToList() => pages.ToList();

        internal int IndexOf(Page page) => pages.IndexOf(page);

        public int Count => pages.Count;

        public Page this[int index] => pages[index - 1];

        public Page Add()
        {
            var page = new Page(owner, owner.pdf.AddPage());
            pages.Add(page);
            owner.Changed();
            return page;
        }

        /// <summary>Adds a copy of a page of another document (or of this one) at the end.</summary>
        public Page Add(Page entity)
        {
            var source = entity.owner.ImportCopy();
            var page = new Page(owner, owner.pdf.AddPage(source.Pages[entity.owner.Pages.IndexOf(entity)]));
            pages.Add(page);
            owner.Changed();
            return page;
        }
    }

    public class PageInfo
    {
        readonly Page page;
        internal PageInfo(Page page) { this.page = page; }

        /// <summary>Turns the page so that its long side is horizontal (true) or vertical (false).</summary>
        public bool IsLandscape
        {
            get => page.sharp.Width.Point > page.sharp.Height.Point;
            set
            {
                if (value != IsLandscape)
                {
                    var w = page.sharp.Width;
                    page.sharp.Width = page.sharp.Height;
                    page.sharp.Height = w;
                }
            }
        }
    }

    public abstract class BaseParagraph { }

    public class Image : BaseParagraph
    {
        public string File { get; set; }
    }

    public class Paragraphs
    {
        internal readonly List<BaseParagraph> items = new List<BaseParagraph>();
        public void Add(BaseParagraph paragraph) => items.Add(paragraph);
    }

    public class Page
    {
        internal readonly Document owner;
        internal SharpPage sharp;
        int drawn;

        internal Page(Document owner, SharpPage sharp)
        {
            this.owner = owner;
            this.sharp = sharp;
            Paragraphs = new Paragraphs();
            PageInfo = new PageInfo(this);
        }

        public Paragraphs Paragraphs { get; }

        public PageInfo PageInfo { get; }

        /// <summary>Draws paragraphs not drawn yet: images fitted within the page's margins, texts as one flow from
        /// the top (more pages are inserted after this one as the text needs). Returns whether anything was drawn.</summary>
        internal bool Draw()
        {
            var todo = Paragraphs.items.Skip(drawn).ToList();
            drawn = Paragraphs.items.Count;
            if (todo.Count == 0) return false;
            const double margin = 36;
            foreach (var image in todo.OfType<Image>())
                using (var img = XImage.FromFile(image.File))
                using (var g = XGraphics.FromPdfPage(sharp))
                {
                    double w = sharp.Width.Point - 2 * margin, h = sharp.Height.Point - 2 * margin;
                    double scale = Math.Min(1, Math.Min(w / img.PointWidth, h / img.PointHeight));
                    g.DrawImage(img, margin, margin, img.PointWidth * scale, img.PointHeight * scale);
                }
            var lines = todo.OfType<Text.TextFragment>().SelectMany(t => (t.text ?? "").Replace("\r\n", "\n").Replace('\r', '\n').Replace("\t", "    ").Split('\n')).ToList();
            if (lines.Count > 0)
                DocumentText.FlowText(owner.pdf, sharp, lines);
            return true;
        }
    }

    /// <summary>Plain stand-in: the page is left as it is (no colour conversion).</summary>
    public class RgbToDeviceGrayConversionStrategy
    {
        public void Convert(Page page) { }
    }
}

namespace Aspose.Pdf.Text
{
    public class TextFragment : BaseParagraph
    {
        internal readonly string text;
        public TextFragment(string text) { this.text = text; }
    }

    public class TextAbsorber { }

    public class TextExtractionOptions
    {
        public enum TextFormattingMode { Pure }

        public TextExtractionOptions(TextFormattingMode formattingMode) { FormattingMode = formattingMode; }

        public TextFormattingMode FormattingMode { get; }
    }
}

namespace Aspose.Pdf.Devices
{
    public sealed class Resolution
    {
        internal readonly int value;
        public Resolution(int value) { this.value = value; }
    }

    public abstract class PageDevice
    {
        public abstract void Process(Page page, Stream output);
    }

    /// <summary>Plain stand-in: writes a white picture of the page with its text (the page is not rasterised).</summary>
    public abstract class ImageDevice : PageDevice
    {
        readonly Resolution resolution;
        readonly ImageFormat format;

        protected ImageDevice(Resolution resolution, ImageFormat format)
        {
            this.resolution = resolution;
            this.format = format;
        }

        public override void Process(Page page, Stream output)
        {
            int index = page.owner.Pages.IndexOf(page);
            using (var bmp = PlainFormats.PagePicture(new[] { page.owner.PageSize(index) }, new[] { page.owner.PageTexts()[index] }, resolution.value))
                bmp.Save(output, format);
        }
    }

    public sealed class JpegDevice : ImageDevice { public JpegDevice(Resolution resolution) : base(resolution, ImageFormat.Jpeg) { } }

    public sealed class PngDevice : ImageDevice { public PngDevice(Resolution resolution) : base(resolution, ImageFormat.Png) { } }

    public sealed class BmpDevice : ImageDevice { public BmpDevice(Resolution resolution) : base(resolution, ImageFormat.Bmp) { } }

    public sealed class GifDevice : ImageDevice { public GifDevice(Resolution resolution) : base(resolution, ImageFormat.Gif) { } }

    /// <summary>Writes the text of a page as UTF-16 (little-endian, no byte order mark).</summary>
    public sealed class TextDevice : PageDevice
    {
        public Text.TextExtractionOptions ExtractionOptions { get; set; }

        public override void Process(Page page, Stream output)
        {
            string text = page.owner.PageTexts()[page.owner.Pages.IndexOf(page)];
            byte[] bytes = Encoding.Unicode.GetBytes(text.Length == 0 ? text : text + "\r\n");
            output.Write(bytes, 0, bytes.Length);
        }
    }

    public abstract class DocumentDevice
    {
        public void Process(Document document, string outputFile) => Process(document, 1, document.Pages.Count, outputFile);

        public abstract void Process(Document document, int fromPage, int toPage, string outputFile);
    }

    public enum CompressionType { None }

    public enum ColorDepth { Default }

    public enum ShapeType { Portrait }

    public class TiffSettings
    {
        public CompressionType Compression { get; set; }
        public ColorDepth Depth { get; set; }
        public ShapeType Shape { get; set; }
        public bool SkipBlankPages { get; set; }
    }

    /// <summary>Plain stand-in: a one-frame TIFF of white pictures of the pages (one below the other) with their text.</summary>
    public sealed class TiffDevice : DocumentDevice
    {
        readonly Resolution resolution;

        public TiffDevice(Resolution resolution, TiffSettings settings)
        {
            this.resolution = resolution;
            Settings = settings;
        }

        public TiffSettings Settings { get; }

        public override void Process(Document document, int fromPage, int toPage, string outputFile)
        {
            var indexes = Enumerable.Range(fromPage - 1, toPage - fromPage + 1).ToList();
            using (var bmp = PlainFormats.PagePicture(indexes.Select(document.PageSize).ToList(), indexes.Select(i => document.PageTexts()[i]).ToList(), resolution.value))
                bmp.Save(outputFile, ImageFormat.Tiff);
        }
    }
}

namespace Aspose.Pdf.Facades
{
    /// <summary>Text and images of a PDF file, read through PdfPig.</summary>
    public class PdfExtractor
    {
        string path;
        string text;
        int images = -1;

        public void BindPdf(string inputFile) => path = inputFile;

        public void ExtractText() => text = string.Join("\r\n", DocumentText.ReadPdfPages(path));

        /// <summary>Writes the extracted text as UTF-16; nothing when the PDF has no text.</summary>
        public void GetText(Stream outputStream)
        {
            if (string.IsNullOrWhiteSpace(text)) return;
            byte[] bytes = Encoding.Unicode.GetBytes(text);
            outputStream.Write(bytes, 0, bytes.Length);
        }

        public void ExtractImage()
        {
            using (var doc = UglyToad.PdfPig.PdfDocument.Open(path))
                images = doc.GetPages().Sum(p => p.GetImages().Count());
        }

        public bool HasNextImage() => images > 0;
    }
}
