// Stand-in for Syncfusion.XPS (not served): Convert reads the text of each page of the XPS file (StandIn.Documents)
// and writes it as a plain text PDF, one page per XPS page, handed to the PDF object-model stand-in
// (Syncfusion.Pdf.PdfDocument). Layout, fonts and drawings of the pages are not rendered.
using System.IO;
using System.Linq;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Parsing;
using StandIn.Documents;

namespace Syncfusion.XPS
{
    public class XPSToPdfConverter
    {
        public PdfDocument Convert(string path)
        {
            var written = new MemoryStream();
            DocumentText.WritePdf(written, DocumentText.ReadXpsPages(path).SelectMany((text, i) => i == 0 ? new[] { text } : new[] { "\f", text }));
            var loaded = new PdfLoadedDocument(written);
            var pdf = new PdfDocument();
            pdf.ImportPageRange(loaded, 0, loaded.Pages.Count - 1);
            return pdf;
        }
    }
}
