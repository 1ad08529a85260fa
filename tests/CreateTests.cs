using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using AdvancedPDFEditor.AppClasses;
using StandIn.Documents;
using Xunit;

// Create PDF from Word, Excel, PowerPoint, images, EPUB, SVG and CAD (ucMain's create-from entries, batch create,
// OCR's Word-to-PDF step): PdfCreate's conversions on files the test writes. For EPUB, SVG and CAD this is what
// ucMain.CreateFromFiles runs before it opens the new PDF in a tab (WPF); text and HTML begin with App.object_0.ShowWindow()
// (MainWindow, WPF) and do not run under Mono.
public class CreateTests
{
    public CreateTests()
    {
        EditorTestSetup.Ready();
    }

    private static string NewFolder()
    {
        string dir = Path.Combine(Path.GetTempPath(), "CreateTests_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    [Fact]
    public void WordToPdfHoldsTheParagraphs()
    {
        string dir = NewFolder();
        string docx = Path.Combine(dir, "letter.docx"), pdf = Path.Combine(dir, "letter.pdf");
        DocumentText.WriteDocx(docx, new[] { "Dear customer", "Your order has shipped" });

        Assert.True(PdfCreate.Instance.AsposeWordToPdfConvert(docx, pdf));

        string text = string.Join(" ", DocumentText.ReadPdfPages(pdf));
        Assert.Contains("Dear customer", text);
        Assert.Contains("Your order has shipped", text);
    }

    [Fact]
    public void ExcelToPdfHoldsTheCells()
    {
        string dir = NewFolder();
        string xlsx = Path.Combine(dir, "prices.xlsx"), pdf = Path.Combine(dir, "prices.pdf");
        DocumentText.WriteXlsx(xlsx, new[] { new[] { "Item", "Price" }, new[] { "Apples", "42" } });

        Assert.True(PdfCreate.Instance.AsposeExcelToPdfConvert(xlsx, pdf));

        string text = string.Join(" ", DocumentText.ReadPdfPages(pdf));
        Assert.Contains("Apples", text);
        Assert.Contains("42", text);
    }

    [Fact]
    public void PowerPointToPdfGivesOnePagePerSlide()
    {
        string dir = NewFolder();
        string pptx = Path.Combine(dir, "talk.pptx"), pdf = Path.Combine(dir, "talk.pdf");
        DocumentText.WritePptx(pptx, new[] { "Opening slide", "Closing slide" });

        Assert.True(PdfCreate.Instance.AsposePptToPdfConvert(pptx, pdf));

        var pages = DocumentText.ReadPdfPages(pdf);
        Assert.Equal(2, pages.Count);
        Assert.Contains("Opening slide", pages[0]);
        Assert.Contains("Closing slide", pages[1]);
    }

    [Fact]
    public void ImagesToPdfGivesOneImagePerPage()
    {
        string dir = NewFolder();
        string wide = Path.Combine(dir, "wide.png"), tall = Path.Combine(dir, "tall.png"), pdf = Path.Combine(dir, "images.pdf");
        foreach (var (file, width, height) in new[] { (wide, 300, 200), (tall, 200, 300) })
            using (var bitmap = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    g.Clear(Color.SteelBlue);
                bitmap.Save(file, ImageFormat.Png);
            }

        var document = PdfCreate.Instance.CreatePdfFromImagesAspose(new[] { wide, tall });
        Assert.NotNull(document);
        document.Save(pdf);

        using (var read = UglyToad.PdfPig.PdfDocument.Open(pdf))
        {
            Assert.Equal(2, read.NumberOfPages);
            Assert.All(read.GetPages(), page => Assert.Single(page.GetImages()));
        }
    }

    [Fact]
    public void Epub_becomes_a_pdf_of_its_chapters()
    {
        string dir = NewFolder();
        string epub = Path.Combine(dir, "book.epub"), pdf = Path.Combine(dir, "book.pdf");
        using (ZipArchive zip = new ZipArchive(File.Create(epub), ZipArchiveMode.Create))
        {
            void Entry(string name, string text) { using (var w = new StreamWriter(zip.CreateEntry(name).Open())) w.Write(text); }
            Entry("META-INF/container.xml", "<container><rootfiles><rootfile full-path=\"OEBPS/content.opf\"/></rootfiles></container>");
            Entry("OEBPS/content.opf", "<package><manifest><item id=\"c1\" href=\"one.xhtml\"/></manifest><spine><itemref idref=\"c1\"/></spine></package>");
            Entry("OEBPS/one.xhtml", "<html><body><p>Chapter one begins</p></body></html>");
        }

        Assert.True(PdfCreate.Instance.AsposeEpubToPdfConvert(epub, pdf));

        Assert.Contains("Chapter one begins", string.Join(" ", DocumentText.ReadPdfPages(pdf)));
    }

    [Fact]
    public void Svg_files_become_one_page_each()
    {
        string dir = NewFolder();
        string first = Path.Combine(dir, "a.svg"), second = Path.Combine(dir, "b.svg"), pdf = Path.Combine(dir, "drawings.pdf");
        File.WriteAllText(first, "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"400\" height=\"300\"><text x=\"10\" y=\"20\">Floor plan</text></svg>");
        File.WriteAllText(second, "<svg xmlns=\"http://www.w3.org/2000/svg\"><text x=\"10\" y=\"20\">Site map</text></svg>");

        Assert.True(PdfCreate.Instance.AsposeSvgToPdfConvert(new[] { first, second }, pdf));

        var pages = DocumentText.ReadPdfPages(pdf);
        Assert.Equal(2, pages.Count);
        Assert.Contains("Floor plan", pages[0]);
        Assert.Contains("Site map", pages[1]);
    }

    [Fact]
    public void Cad_drawing_becomes_a_pdf_with_its_text_and_a_missing_one_fails()
    {
        string dir = NewFolder();
        string dxf = Path.Combine(dir, "part.dxf"), pdf = Path.Combine(dir, "part.pdf");
        File.WriteAllText(dxf, "0\nSECTION\n2\nENTITIES\n0\nTEXT\n1\nBracket A7\n0\nENDSEC\n0\nEOF\n");

        Assert.True(PdfCreate.Instance.AsposeCadToPdfConvert(dxf, pdf));
        Assert.Contains("Bracket A7", string.Join(" ", DocumentText.ReadPdfPages(pdf)));
        Assert.False(PdfCreate.Instance.AsposeCadToPdfConvert(Path.Combine(dir, "missing.dxf"), Path.Combine(dir, "missing.pdf")));
    }
}
