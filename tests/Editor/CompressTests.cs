using System;
using System.IO;
using AdvancedPDFEditor;
using AdvancedPDFEditor.AppClasses;
using Microsoft.Win32;
using StandIn.Documents;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Parsing;
using Xunit;

// Batch compress: frmBatchCompress hands each file to PdfCompress.Instance.CompressPDF with the output
// folder; it writes <name>.pdf there, or, when the user keeps existing files, a new <name>_Compress... name.
// With the conformance setting on (cGlobalSettings.smethod_101, "shso") it saves with Conformance None, as Save As
// Other does when asked: a PDF/A file (its level read on load) is then written without its PDF/A identification.
public class CompressTests
{
    private readonly string folder = Path.Combine(Path.GetTempPath(), "tests-compress-" + Guid.NewGuid().ToString("N"));

    public CompressTests()
    {
        Directory.CreateDirectory(Path.Combine(folder, "out"));
        EditorTestSetup.Ready();
    }

    private cPdfDetails TwoPages()
    {
        string path = Path.Combine(folder, "report.pdf");
        DocumentText.WritePdf(path, new[] { "First page", "\f", "Second page" });
        return new cPdfDetails { filePath = path, fileName = "report.pdf" };
    }

    [Fact]
    public void The_compressed_copy_is_written_to_the_output_folder()
    {
        string output = Path.Combine(folder, "out");

        Assert.True(PdfCompress.Instance.CompressPDF(TwoPages(), false, eCompressLevel.High, ref output));

        Assert.Equal(Path.Combine(folder, "out", "report.pdf"), output);
        Assert.Equal(new[] { "First page", "Second page" }, DocumentText.ReadPdfPages(output));
    }

    [Fact]
    public void Kept_outputs_get_new_names()
    {
        cPdfDetails details = TwoPages();
        string first = Path.Combine(folder, "out");
        string second = first;

        PdfCompress.Instance.CompressPDF(details, true, eCompressLevel.Medium, ref first);
        PdfCompress.Instance.CompressPDF(details, true, eCompressLevel.Medium, ref second);

        Assert.Equal(Path.Combine(folder, "out", "report_Compress.pdf"), first);
        Assert.Equal(Path.Combine(folder, "out", "report_Compress_(1).pdf"), second);
        Assert.True(File.Exists(first));
        Assert.Equal(2, DocumentText.ReadPdfPages(second).Count);
    }

    [Fact]
    public void A_protected_pdf_is_compressed_with_its_password_and_stays_protected()
    {
        cPdfDetails details = TwoPages();
        using (var doc = PdfSharp.Pdf.IO.PdfReader.Open(details.filePath, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Modify))
        {
            doc.SecuritySettings.UserPassword = "user1";
            doc.SecuritySettings.OwnerPassword = "owner1";
            doc.Save(details.filePath);
        }
        details.IsProtected = true;
        details.password = "user1";
        string output = Path.Combine(folder, "out");

        PdfCompress.Instance.CompressPDF(details, false, eCompressLevel.Low, ref output);

        Assert.Equal(new[] { "First page", "Second page" }, DocumentText.ReadPdfPages(output, "user1"));
        Assert.ThrowsAny<Exception>(() => DocumentText.ReadPdfPages(output));

        // A wrong password writes nothing, and the batch is told so.
        details.password = "wrong";
        string again = Path.Combine(folder, "out");
        Assert.False(PdfCompress.Instance.CompressPDF(details, true, eCompressLevel.Low, ref again));
        Assert.False(File.Exists(again));
    }

    [Fact]
    public void With_the_conformance_setting_a_pdfa_file_loses_its_pdfa_identification()
    {
        string path = Path.Combine(folder, "archive.pdf");
        var pdfa = new PdfSharp.Pdf.PdfDocument();
        pdfa.AddPage();
        pdfa.SetPdfA();
        pdfa.Save(path);
        Assert.Equal(PdfConformanceLevel.Pdf_A1A, new PdfLoadedDocument(path).Conformance);
        string output = Path.Combine(folder, "out");

        cGlobalSettings.smethod_61("shso", 1, RegistryValueKind.DWord);
        try
        {
            PdfCompress.Instance.CompressPDF(new cPdfDetails { filePath = path, fileName = "archive.pdf" }, false, eCompressLevel.Low, ref output);
        }
        finally
        {
            cGlobalSettings.smethod_61("shso", 0, RegistryValueKind.DWord);
        }

        Assert.Equal(PdfConformanceLevel.None, new PdfLoadedDocument(output).Conformance);
        using (var written = PdfSharp.Pdf.IO.PdfReader.Open(output, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
            Assert.False(written.Internals.Catalog.Elements.ContainsKey("/OutputIntents"));
    }
}
