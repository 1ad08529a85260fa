// Stand-in for Aspose.HTML (Aspose.Html, .Converters, .Saving; not served), with the members the editor calls.
// HTML to PDF: the page's text (scripts and styles dropped, tags removed, block ends as line breaks) is written as a
// plain PDF through PDFsharp; layout, styles and pictures are not rendered. EPUB to PDF: the text of the book's
// documents in reading order, the same way. The licence class accepts the call and licenses nothing.
using System.IO;
using AsposeStandIn;
using StandIn.Documents;

namespace Aspose.Html
{
    public class License
    {
        public void SetLicense(Stream stream) { }
    }

    public class HTMLDocument : System.IDisposable
    {
        internal readonly string path;
        public HTMLDocument(string address) { path = address; }
        public void Dispose() { }
    }
}

namespace Aspose.Html.Saving
{
    public class PdfSaveOptions { }
}

namespace Aspose.Html.Converters
{
    public static class Converter
    {
        public static void ConvertHTML(HTMLDocument document, Saving.PdfSaveOptions options, string outputPath)
        {
            DocumentText.WritePdf(outputPath, DocumentText.HtmlToLines(File.ReadAllText(document.path)));
        }

        public static void ConvertEPUB(Stream source, Saving.PdfSaveOptions options, string outputPath)
        {
            DocumentText.WritePdf(outputPath, PlainFormats.ReadEpub(source));
        }
    }
}
