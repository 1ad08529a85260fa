using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using AdvancedPDFEditor;
using AdvancedPDFEditor.AppClasses;
using StandIn.Documents;
using Xunit;

// XPS both ways: PDF to XPS is the Convert tab's XPS entry (ucMain.method_43 hands the open document to
// PdfConvert.PdfToOtherAspose), XPS to PDF is the create entry (ucMain.btnXpsToPdf_Click and batch create run
// PdfCreate's XpsToPdf converter, then save the document).
public class XpsTests
{
    private readonly string folder = Path.Combine(Path.GetTempPath(), "tests-xps-" + Guid.NewGuid().ToString("N"));

    public XpsTests()
    {
        Directory.CreateDirectory(folder);
        EditorTestSetup.Ready();
    }

    [Fact]
    public void Pdf_to_xps_writes_the_text_of_each_page()
    {
        string path = Path.Combine(folder, "minutes.pdf");
        DocumentText.WritePdf(path, new[] { "Budget approved", "\f", "Next meeting in May" });
        var pdf = new cPdfDetails { fileName = "minutes.pdf", filePath = path, folderPath = folder, password = string.Empty };
        string output = folder;

        Assert.True(PdfConvert.GetInstance().PdfToOtherAspose(pdf, ref output, ".xps", Aspose.Pdf.SaveFormat.Xps));

        Assert.Equal(Path.Combine(folder, "minutes.xps"), output);
        Assert.Equal(new[] { "Budget approved", "Next meeting in May" }, DocumentText.ReadXpsPages(output));
    }

    [Fact]
    public void Xps_to_pdf_keeps_the_pages_in_document_order()
    {
        // A package as XPS writers make it: relative part names, page parts stored out of order, glyphs in a canvas.
        string xps = Path.Combine(folder, "report.xps"), pdf = Path.Combine(folder, "report.pdf");
        string[] pages = { "{}{Draft} First page", "Second page" };
        using (var zip = new ZipArchive(File.Create(xps), ZipArchiveMode.Create))
        {
            void Part(string name, string xml) { using (var w = new StreamWriter(zip.CreateEntry(name).Open())) w.Write(xml); }
            const string ns = " xmlns=\"http://schemas.microsoft.com/xps/2005/06\"";
            Part("_rels/.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"R1\" "
                + "Type=\"http://schemas.microsoft.com/xps/2005/06/fixedrepresentation\" Target=\"Seq.fdseq\"/></Relationships>");
            Part("Seq.fdseq", "<FixedDocumentSequence" + ns + "><DocumentReference Source=\"Documents/1/Doc.fdoc\"/></FixedDocumentSequence>");
            Part("Documents/1/Doc.fdoc", "<FixedDocument" + ns + "><PageContent Source=\"Pages/1.fpage\"/><PageContent Source=\"Pages/2.fpage\"/></FixedDocument>");
            for (int i = pages.Length; i >= 1; i--)
                Part("Documents/1/Pages/" + i + ".fpage", "<FixedPage" + ns + " Width=\"816\" Height=\"1056\"><Canvas><Glyphs FontUri=\"/Font.ttf\" "
                    + "FontRenderingEmSize=\"16\" OriginX=\"96\" OriginY=\"96\" UnicodeString=\"" + pages[i - 1] + "\"/></Canvas></FixedPage>");
        }

        var document = PdfCreate.Instance.XpsToPdf(xps);
        Assert.NotNull(document);
        document.Save(pdf);

        Assert.Equal(new[] { "{Draft} First page", "Second page" }, DocumentText.ReadPdfPages(pdf));
    }
}
