using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using AdvancedPDFEditor;
using StandIn.Documents;
using Xunit;

// Merge of other files: CombineFiles turns each Excel, PowerPoint, image and text file of the merge
// list into a PDF stream with PDFActionManager's ExcelToPdfstream, PPTToPdfstream, ImageToPdfstream and
// TextToPdfAspose, and skips a file whose stream is null. WordToPdfstream keeps its converter on MainWindow (WPF):
// it does not run under Mono.
public class ConversionTests
{
    private readonly string folder = Path.Combine(Path.GetTempPath(), "tests-convert-" + Guid.NewGuid().ToString("N"));

    public ConversionTests()
    {
        Directory.CreateDirectory(folder);
        EditorTestSetup.Ready();
    }

    private static string Text(MemoryStream pdf)
    {
        Assert.NotNull(pdf);
        return string.Join(" ", DocumentText.ReadPdfPages(pdf.ToArray()));
    }

    [Fact]
    public void Excel_and_PowerPoint_files_become_pdf_streams()
    {
        string xlsx = Path.Combine(folder, "sales.xlsx");
        DocumentText.WriteXlsx(xlsx, new[] { new[] { "Region", "Total" }, new[] { "North", "42" } });
        string pptx = Path.Combine(folder, "talk.pptx");
        DocumentText.WritePptx(pptx, new[] { "Opening slide", "Closing slide" });
        PDFActionManager manager = PDFActionManager.smethod_1();

        string sheet = Text(manager.ExcelToPdfstream(xlsx));
        string slides = Text(manager.PPTToPdfstream(pptx));

        Assert.Contains("North", sheet);
        Assert.Contains("42", sheet);
        Assert.Contains("Opening slide", slides);
        Assert.Contains("Closing slide", slides);
    }

    [Fact]
    public void Image_and_text_files_become_pdf_streams()
    {
        string png = Path.Combine(folder, "photo.png");
        using (var bitmap = new Bitmap(40, 30))
            bitmap.Save(png, ImageFormat.Png);
        string txt = Path.Combine(folder, "notes.txt");
        File.WriteAllText(txt, "Meeting notes");
        PDFActionManager manager = PDFActionManager.smethod_1();

        Assert.Single(DocumentText.ReadPdfPages(manager.ImageToPdfstream(png).ToArray()));
        Assert.Contains("Meeting notes", Text(manager.TextToPdfAspose(txt)));
    }

    [Fact]
    public void A_file_that_cannot_be_read_gives_no_stream()
    {
        string missing = Path.Combine(folder, "missing.xlsx");
        PDFActionManager manager = PDFActionManager.smethod_1();

        Assert.Null(manager.ExcelToPdfstream(missing));
        Assert.Null(manager.PPTToPdfstream(Path.Combine(folder, "missing.pptx")));
    }
}
