// Stand-in for Aspose.Slides (Aspose.Slides, .Export, .Charts; not served): the licence call accepts and licenses
// nothing; Presentation opens a presentation file and fails only where the file is missing or is not an Open XML
// package (an encrypted or password-protected presentation is stored as an OLE2 compound file). Save as PDF writes
// the text of each slide on a page of its own (slide texts read through DocumentFormat.OpenXml, PDF written through
// PDFsharp); the PdfOptions values do not change the output.
using System;
using System.IO;
using System.Linq;
using StandIn.Documents;

namespace Aspose.Slides
{
    public class License
    {
        public void SetLicense(Stream stream) { }
    }

    public class Presentation : IDisposable
    {
        readonly string path;

        public Presentation(string path)
        {
            using (var fs = File.OpenRead(path))
            {
                var head = new byte[4];
                if (fs.Read(head, 0, 4) < 4 || head[0] != 0x50 || head[1] != 0x4B)
                    throw new InvalidDataException("The presentation is encrypted or not a presentation file.");
            }
            this.path = path;
        }

        /// <summary>Slide texts, one page per slide, separated by page breaks.</summary>
        System.Collections.Generic.IEnumerable<string> Pages()
        {
            string ext = Path.GetExtension(path).ToLowerInvariant();
            if (ext != ".pptx" && ext != ".pptm" && ext != ".ppsx")
                throw new NotSupportedException("The Aspose.Slides stand-in reads .pptx, .pptm and .ppsx files only.");
            return DocumentText.ReadText(path).SelectMany((s, i) => i == 0 ? new[] { s } : new[] { "\f", s });
        }

        public void Save(string fname, Export.SaveFormat format, Export.PdfOptions options)
        {
            DocumentText.WritePdf(fname, Pages());
        }

        public void Save(Stream stream, Export.SaveFormat format, Export.PdfOptions options)
        {
            DocumentText.WritePdf(stream, Pages());
        }

        public void Dispose() { }
    }
}

namespace Aspose.Slides.Export
{
    public enum SaveFormat { Pdf }

    public enum PdfTextCompression { Flate }

    public enum PdfCompliance { Pdf15 }

    public class PdfOptions
    {
        public byte JpegQuality { get; set; }
        public bool SaveMetafilesAsPng { get; set; }
        public PdfTextCompression TextCompression { get; set; }
        public PdfCompliance Compliance { get; set; }
    }
}

namespace Aspose.Slides.Charts
{
    /// <summary>Named by a using line only.</summary>
    internal static class ChartsNamespace { }
}
