using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using AdvancedPDFEditor;
using AdvancedPDFEditor.AppClasses;
using PdfSharp.Pdf.IO;
using StandIn.Documents;
using Xunit;

// Converting the open PDF: ucMain.method_43 builds a cPdfDetails for the open document (name, path, folder,
// password), takes the document's folder as output folder and "." + the extension's name, and hands them to
// PdfConvert: the output file is <folder>/<name><ext>, given back through the ref argument.
public class ConvertTests
{
    private readonly string folder = Path.Combine(Path.GetTempPath(), "tests-pdfconvert-" + Guid.NewGuid().ToString("N"));

    public ConvertTests()
    {
        Directory.CreateDirectory(folder);
        EditorTestSetup.Ready();
    }

    // The cPdfDetails as method_43 builds it for an open, unprotected document.
    private cPdfDetails Open(params string[] paragraphs)
    {
        string path = Path.Combine(folder, "minutes.pdf");
        DocumentText.WritePdf(path, paragraphs);
        return new cPdfDetails
        {
            fileName = Path.GetFileName(path),
            filePath = path,
            folderPath = Path.GetDirectoryName(path),
            password = string.Empty
        };
    }

    [Fact]
    public void To_word_writes_a_docx_beside_the_pdf()
    {
        cPdfDetails pdf = Open("Budget approved", "\f", "Next meeting in May");
        string output = pdf.folderPath;

        Assert.True(PdfConvert.GetInstance().PdfToWordAspose(pdf, ref output, ".docx"));

        Assert.Equal(Path.Combine(folder, "minutes.docx"), output);
        string text = string.Join(" ", DocumentText.ReadText(output));
        Assert.Contains("Budget approved", text);
        Assert.Contains("Next meeting in May", text);
    }

    [Fact]
    public void To_text_writes_a_txt_beside_the_pdf()
    {
        cPdfDetails pdf = Open("Budget approved", "\f", "Next meeting in May");
        string output = pdf.folderPath;

        Assert.True(PdfConvert.GetInstance().PdfToText(pdf, ref output, ".txt"));

        Assert.Equal(Path.Combine(folder, "minutes.txt"), output);
        string text = File.ReadAllText(output);
        Assert.Contains("Budget approved", text);
        Assert.Contains("Next meeting in May", text);
    }

    [Fact]
    public void To_excel_writes_an_xlsx_beside_the_pdf()
    {
        cPdfDetails pdf = Open("Budget approved");
        string output = pdf.folderPath;

        Assert.True(PdfConvert.GetInstance().PdfToExcelAspose(pdf, ref output, ".xlsx"));

        Assert.Equal(Path.Combine(folder, "minutes.xlsx"), output);
        Assert.Contains("Budget approved", string.Join(" ", DocumentText.ReadText(output)));
    }

    [Fact]
    public void A_trial_converts_only_the_first_pages()
    {
        int cap = cGlobalSettings.smethod_121();
        cPdfDetails pdf = Open(Enumerable.Range(1, cap + 2).SelectMany(i => new[] { "Page number " + i, "\f" }).ToArray());
        string output = pdf.folderPath;

        Assert.True(PdfConvert.GetInstance().PdfToText(pdf, ref output, ".txt"));

        string text = File.ReadAllText(output);
        Assert.Contains("Page number " + cap, text);
        Assert.DoesNotContain("Page number " + (cap + 1), text);
    }

    [Fact]
    public void A_protected_pdf_converts_with_its_password()
    {
        cPdfDetails pdf = Open("Salary review");
        using (var doc = PdfReader.Open(pdf.filePath, PdfDocumentOpenMode.Modify))
        {
            doc.SecuritySettings.UserPassword = "user1";
            doc.SecuritySettings.OwnerPassword = "owner1";
            doc.Save(pdf.filePath);
        }
        // method_43 marks an encrypted open document (the view's bool_0) and passes the password it was opened with.
        pdf.IsProtected = true;
        pdf.password = "user1";
        string word = pdf.folderPath, text = pdf.folderPath;

        Assert.True(PdfConvert.GetInstance().PdfToWordAspose(pdf, ref word, ".docx"));
        Assert.True(PdfConvert.GetInstance().PdfToText(pdf, ref text, ".txt"));

        Assert.Contains("Salary review", string.Join(" ", DocumentText.ReadText(word)));
        Assert.Contains("Salary review", File.ReadAllText(text));
    }

    [Fact]
    public void Pdfa_levels_are_counted_from_one()
    {
        cPdfDetails pdf = Open("Archive copy");
        // Batch convert passes its 0-based choice (SetPDFAConversionMode: 1A = 0, 1B = 1 ... 2U = 6) plus one.
        foreach (var (choice, part, level) in new[] { (1, "1", "B"), (6, "2", "U") })
        {
            string output = pdf.folderPath;

            Assert.True(PdfConvert.GetInstance().PdfTopdfAAspose(pdf, ref output, choice + 1));

            string file = Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(output));
            Assert.Contains("<pdfaid:part>" + part + "</pdfaid:part>", file);
            Assert.Contains("<pdfaid:conformance>" + level + "</pdfaid:conformance>", file);
            Assert.Contains("Archive copy", DocumentText.ReadPdfPages(output)[0]);
        }
    }

    [Fact]
    public void To_cad_writes_a_dxf_at_the_chosen_place()
    {
        cPdfDetails pdf = Open("Floor 1", "\f", "Floor 2");
        string output = pdf.folderPath;

        Assert.True(PdfConvert.GetInstance().PdfToCADAspose(pdf, ref output, ".dxf"));

        Assert.Equal(Path.Combine(folder, "minutes.dxf"), output);
        string dxf = File.ReadAllText(output);
        Assert.StartsWith("0\r\nSECTION", dxf);
        Assert.Contains("ENTITIES\r\n0\r\nLINE", dxf);
        Assert.EndsWith("EOF\r\n", dxf);
    }

    // Batch convert to EPUB started from the home screen: no tab is open, the title is the file's own name.
    [Fact]
    public void To_epub_with_no_document_open_takes_the_files_own_name()
    {
        cPdfDetails pdf = Open("Floor 1", "\f", "Floor 2");
        string output = pdf.folderPath;

        Assert.True(PdfConvert.GetInstance().PdfToEPUBAspose(pdf, ref output, ".epub", Aspose.Pdf.SaveFormat.Epub));

        Assert.Equal(Path.Combine(folder, "minutes.epub"), output);
        using (var zip = new ZipArchive(File.OpenRead(output)))
        using (var reader = new StreamReader(zip.GetEntry("content.opf").Open()))
            Assert.Contains("<dc:title>minutes</dc:title>", reader.ReadToEnd());
    }
}
