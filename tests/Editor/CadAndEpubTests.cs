using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using AdvancedPDFEditor;
using AdvancedPDFEditor.AppClasses;
using StandIn.Documents;
using Xunit;

// PDF to CAD (ribbon Convert > CAD, ucMain.method_43) and to EPUB (also batch convert, from the home screen) through
// PdfConvert, with the cPdfDetails the callers build: the output is <folder>/<name><ext>, given back by reference.
public class CadAndEpubTests
{
    private readonly string folder = Path.Combine(Path.GetTempPath(), "tests-cad-epub-" + Guid.NewGuid().ToString("N"));

    public CadAndEpubTests()
    {
        Directory.CreateDirectory(folder);
        EditorTestSetup.Ready();
    }

    private cPdfDetails FivePages()
    {
        string path = Path.Combine(folder, "plan.pdf");
        DocumentText.WritePdf(path, Enumerable.Range(1, 5).SelectMany(i => new[] { "Floor " + i, "\f" }).ToArray());
        return new cPdfDetails { fileName = Path.GetFileName(path), filePath = path, folderPath = folder, password = string.Empty };
    }

    [Fact]
    public void To_cad_writes_a_dxf_at_the_chosen_place()
    {
        cPdfDetails pdf = FivePages();
        string output = pdf.folderPath;

        Assert.True(PdfConvert.GetInstance().PdfToCADAspose(pdf, ref output, ".dxf"));

        Assert.Equal(Path.Combine(folder, "plan.dxf"), output);
        string dxf = File.ReadAllText(output);
        Assert.StartsWith("0\r\nSECTION", dxf);
        Assert.Contains("ENTITIES\r\n0\r\nLINE", dxf);
        Assert.EndsWith("EOF\r\n", dxf);
    }

    [Fact]
    public void To_epub_with_no_document_open_takes_the_files_own_name()
    {
        // Started from the home screen: no tab is open.
        cPdfDetails pdf = FivePages();
        string output = pdf.folderPath;

        Assert.True(PdfConvert.GetInstance().PdfToEPUBAspose(pdf, ref output, ".epub", Aspose.Pdf.SaveFormat.Epub));

        Assert.Equal(Path.Combine(folder, "plan.epub"), output);
        using (var zip = new ZipArchive(File.OpenRead(output)))
        using (var reader = new StreamReader(zip.GetEntry("content.opf").Open()))
            Assert.Contains("<dc:title>plan</dc:title>", reader.ReadToEnd());
    }
}
