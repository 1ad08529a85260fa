using System;
using System.IO;
using System.IO.Compression;
using AdvancedPDFEditor.AppClasses;
using StandIn.Documents;
using Xunit;

// Create PDF from EPUB, SVG and CAD (ucMain.9's EpubToPdf, SvgToPdf, CadToPdf): the conversion each runs before it
// opens the new PDF in a tab (the opening and the tab are WPF). Text and HTML begin with App.object_0.ShowWindow()
// (MainWindow, WPF): they do not run under Mono.
public class CreateFromFileTests
{
    private readonly string folder = Path.Combine(Path.GetTempPath(), "tests-createfrom-" + Guid.NewGuid().ToString("N"));

    public CreateFromFileTests()
    {
        Directory.CreateDirectory(folder);
        EditorTestSetup.Ready();
    }

    [Fact]
    public void Epub_becomes_a_pdf_of_its_chapters()
    {
        string epub = Path.Combine(folder, "book.epub"), pdf = Path.Combine(folder, "book.pdf");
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
        string first = Path.Combine(folder, "a.svg"), second = Path.Combine(folder, "b.svg"), pdf = Path.Combine(folder, "drawings.pdf");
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
        string dxf = Path.Combine(folder, "part.dxf"), pdf = Path.Combine(folder, "part.pdf");
        File.WriteAllText(dxf, "0\nSECTION\n2\nENTITIES\n0\nTEXT\n1\nBracket A7\n0\nENDSEC\n0\nEOF\n");

        Assert.True(PdfCreate.Instance.AsposeCadToPdfConvert(dxf, pdf));
        Assert.Contains("Bracket A7", string.Join(" ", DocumentText.ReadPdfPages(pdf)));
        Assert.False(PdfCreate.Instance.AsposeCadToPdfConvert(Path.Combine(folder, "missing.dxf"), Path.Combine(folder, "missing.pdf")));
    }
}
