// Stand-in for Syncfusion.DocToPDFConverter (not served): ConvertToPDF writes the Word document's paragraphs as a
// plain text PDF through StandIn.Documents (PDFsharp), then hands the pages to the PDF object-model stand-in
// (Syncfusion.Pdf.PdfDocument). Layout is one text flow: no styles, tables or images. Settings are kept, not used.
using System;
using System.IO;
using Syncfusion.DocIO.DLS;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Parsing;
using StandIn.Documents;

namespace Syncfusion.DocToPDFConverter
{
    public class DocToPDFConverterSettings
    {
        public bool EnableFastRendering { get; set; }
        public bool OptimizeIdenticalImages { get; set; }
    }

    public class DocToPDFConverter : IDisposable
    {
        public DocToPDFConverterSettings Settings { get; } = new DocToPDFConverterSettings();

        public PdfDocument ConvertToPDF(WordDocument document)
        {
            string temp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
            try
            {
                DocumentText.WritePdf(temp, document.Paragraphs);
                var loaded = new PdfLoadedDocument(new MemoryStream(File.ReadAllBytes(temp)));
                var pdf = new PdfDocument();
                pdf.ImportPageRange(loaded, 0, loaded.Pages.Count - 1);
                return pdf;
            }
            finally
            {
                File.Delete(temp);
            }
        }

        public void Dispose() { }
    }
}

namespace Syncfusion.DocIORenderer
{
    /// <summary>Empty: the editor names this namespace only in using directives.</summary>
    public static class NamespaceHolder { }
}
