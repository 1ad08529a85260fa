using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using AdvancedPDFEditor;
using AdvancedPDFEditor.AppClasses;
using ComDocumentAIKit;
using ComPDFKit_Conversion.Options;
using Xunit;

// OCR of a scanned page: a picture of words in a PDF. Debian's tesseract does the recognition behind the
// OCR stand-ins. Before it recognises, the program checks for its OCR helper (PDFActionManager.CheckOCRHelperFileExist:
// the TesseractBinaries and tessdata folders in its Helper folder) and downloads what is missing from ConverterHelper's
// address, built on DOWNLOAD_SERVER_URL (tests/App.config), where the download-server stand-in (stubs/DownloadServer)
// is started as the README says. The Helper folder lies in the program's data folder; as in UpdateCheckTests, the
// test gives XDG_CONFIG_HOME a backslash so that it falls inside the test's own folder.
public class OcrTests : IDisposable
{
    private readonly string folder = Path.Combine(Path.GetTempPath(), "tests-ocr-" + Guid.NewGuid().ToString("N"));
    private readonly string xdgConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
    private Process server;

    public OcrTests()
    {
        Directory.CreateDirectory(folder);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder + "/config\\appdata");
        EditorTestSetup.Ready();
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", xdgConfig);
        if (server != null && !server.HasExited)
            server.Kill();
    }

    // DownloadServer.exe <address>, from stubs/DownloadServer's build output; ready once it says what it serves.
    private void StartServer()
    {
        string dir = Path.GetDirectoryName(new Uri(typeof(OcrTests).Assembly.CodeBase).LocalPath);
        string exe = null;
        for (string d = dir; exe == null && d != null; d = Path.GetDirectoryName(d))
        {
            string built = Path.Combine(d, "stubs", "DownloadServer", "bin", "Debug", "net48", "DownloadServer.exe");
            if (File.Exists(built))
                exe = built;
        }
        Assert.NotNull(exe);
        var info = new ProcessStartInfo(exe, System.Configuration.ConfigurationManager.AppSettings["DOWNLOAD_SERVER_URL"])
        {
            UseShellExecute = false,
            RedirectStandardOutput = true
        };
        server = Process.Start(info);
        Assert.StartsWith("Serving", server.StandardOutput.ReadLine());
    }

    // A one-page PDF holding only a picture of the words, as a scanner makes it.
    private cPdfDetails Scan(string words)
    {
        string picture = Path.Combine(folder, "scan.png");
        using (var bitmap = new Bitmap(2000, 300))
        {
            bitmap.SetResolution(300, 300);
            using (Graphics g = Graphics.FromImage(bitmap))
            using (var font = new Font(FontFamily.GenericSansSerif, 24, GraphicsUnit.Point))
            {
                g.Clear(Color.White);
                g.DrawString(words, font, Brushes.Black, 60, 80);
            }
            bitmap.Save(picture, ImageFormat.Png);
        }
        string path = Path.Combine(folder, "scan.pdf");
        PdfCreate.Instance.CreatePdfFromImagesAspose(new[] { picture }).Save(path);
        return new cPdfDetails { fileName = "scan.pdf", filePath = path, folderPath = folder, password = string.Empty };
    }

    private static bool OcrHelperFound()
    {
        MethodInfo check = typeof(PDFActionManager).GetMethod("CheckOCRHelperFileExist", BindingFlags.Instance | BindingFlags.NonPublic);
        return (bool)check.Invoke(PDFActionManager.smethod_1(), new object[] { null, null });
    }

    // Tools > OCR to text (frmSingleOCR): OCROperations converts with the OCR option on, through ComPDFKit's document AI.
    [Fact]
    public void Ocr_to_text_recognises_the_words_of_a_scanned_page()
    {
        cPdfDetails pdf = Scan("Quarterly report approved");
        string output = folder, error = string.Empty;
        var options = new CPDFConvertTxtOptions { IsAllowOCR = true, OCRLanguage = COCRLanguage.English };

        Assert.True(OCROperations.Instance.PerformTextOCR(pdf, options, ref output, ref error), error);

        Assert.Contains("Quarterly report approved", File.ReadAllText(Path.Combine(folder, "scan.txt")));
    }

    // Convert to text: a page without text goes to the OCR processor, after the helper is downloaded and unpacked.
    [Fact]
    public void Converting_a_scanned_page_downloads_the_ocr_helper_and_recognises_its_words()
    {
        StartServer();
        cPdfDetails pdf = Scan("Quarterly report approved");
        string output = folder;
        Assert.False(OcrHelperFound());

        Assert.True(PdfConvert.GetInstance().PdfToText(pdf, ref output, ".txt"));

        Assert.True(OcrHelperFound());
        Assert.Contains("Quarterly report approved", File.ReadAllText(output));
    }

    // Opening a document asks PDFActionManager.IsScannedPdf whether it is a scan, to offer OCR: a page that holds a
    // picture and no text is one.
    [Fact]
    public void A_document_of_pictured_pages_without_text_is_found_scanned()
    {
        cPdfDetails pdf = Scan("Quarterly report approved");
        var doc = new Syncfusion.Pdf.Parsing.PdfLoadedDocument(pdf.filePath);
        cGlobalSettings.dictionary_0[-1] = doc;
        try
        {
            Assert.True(PDFActionManager.smethod_1().IsScannedPdf(pdf.filePath, -1));
        }
        finally
        {
            cGlobalSettings.dictionary_0.Remove(-1);
            doc.Close(true);
        }
    }

    // Before OCR downloads its helper, OCROperations asks AppFunctions.smethod_46 whether the network answers: it asks
    // app.config's INTERNET_CHECK_URL1 and INTERNET_CHECK_URL2, which point at files the download-server stand-in serves.
    [Fact]
    public void The_connection_check_before_an_ocr_download_asks_the_download_server()
    {
        StartServer();
        MethodInfo check = typeof(cGlobalSettings).Assembly.GetType("AdvancedPDFEditor.AppFunctions", true).GetMethod("smethod_46");

        Assert.True((bool)check.Invoke(null, null));

        server.Kill();
        server.WaitForExit();
        Assert.False((bool)check.Invoke(null, null));
    }
}
