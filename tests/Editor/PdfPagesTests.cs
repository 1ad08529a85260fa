using System;
using System.Collections.Generic;
using System.IO;
using AdvancedPDFEditor;
using AdvancedPDFEditor.AppClasses;
using PdfSharp.Pdf.IO;
using StandIn.Documents;
using Xunit;

// Merge: PDFActionManager.ImportPagesFromPDF is what CombineFiles runs for each PDF in the merge list
// (all pages, a list of pages, or a range); its stream is then appended page by page. CombineFiles itself reads the
// list from MainWindow, which is WPF, so it does not run under Mono.
public class PdfPagesTests
{
    private readonly string folder = Path.Combine(Path.GetTempPath(), "tests-pages-" + Guid.NewGuid().ToString("N"));

    public PdfPagesTests()
    {
        Directory.CreateDirectory(folder);
        EditorTestSetup.Ready();
    }

    private string ThreePages()
    {
        string path = Path.Combine(folder, "three.pdf");
        DocumentText.WritePdf(path, new[] { "Page one", "\f", "Page two", "\f", "Page three" });
        return path;
    }

    private static List<string> Pages(MemoryStream pdf)
    {
        Assert.NotNull(pdf);
        return DocumentText.ReadPdfPages(pdf.ToArray());
    }

    [Fact]
    public void Pages_are_imported_all_by_list_and_by_range()
    {
        var details = new cPdfDetails { filePath = ThreePages(), fileName = "three.pdf" };
        PDFActionManager manager = PDFActionManager.smethod_1();

        Assert.Equal(new[] { "Page one", "Page two", "Page three" }, Pages(manager.ImportPagesFromPDF(details, "-1", "-1")));
        Assert.Equal(new[] { "Page one", "Page three" }, Pages(manager.ImportPagesFromPDF(details, "1,3", "")));
        Assert.Equal(new[] { "Page two", "Page three" }, Pages(manager.ImportPagesFromPDF(details, "2", "3")));
    }

    [Fact]
    public void A_protected_pdf_is_imported_only_with_its_password()
    {
        string path = ThreePages();
        using (var doc = PdfReader.Open(path, PdfDocumentOpenMode.Modify))
        {
            doc.SecuritySettings.UserPassword = "user1";
            doc.SecuritySettings.OwnerPassword = "owner1";
            doc.Save(path);
        }
        var details = new cPdfDetails { filePath = path, fileName = "three.pdf", IsProtected = true, password = "user1" };
        PDFActionManager manager = PDFActionManager.smethod_1();

        Assert.Equal(3, Pages(manager.ImportPagesFromPDF(details, "-1", "-1")).Count);

        details.password = "wrong";
        Assert.Null(manager.ImportPagesFromPDF(details, "-1", "-1"));
        details.IsProtected = false;
        Assert.Null(manager.ImportPagesFromPDF(details, "-1", "-1"));
    }
}
