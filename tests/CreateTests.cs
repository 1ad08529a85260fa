using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using AdvancedPDFEditor.AppClasses;
using StandIn.Documents;
using Xunit;

// Create PDF from Word, Excel, PowerPoint and images (ucMain's create-from entries, batch create, OCR's
// Word-to-PDF step): PdfCreate's conversions on files the test writes.
public class CreateTests
{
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
}
