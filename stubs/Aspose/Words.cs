// Stand-in for Aspose.Words (Aspose.Words, .Loading, .Lists; not served), with the members the editor calls.
// A Document holds the text of a file as paragraphs: a PDF's pages are read through PdfPig (one paragraph per page,
// pages apart), .docx/.docm/.dotx through DocumentFormat.OpenXml, .txt and .html as text lines; binary Word (.doc),
// RTF and ODT are not read (the constructor throws). Save writes that text as PDF (PDFsharp), .docx or .xlsx (OpenXml),
// HTML or plain text, by the format or the file's extension. The licence class accepts the call and licenses nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AsposeStandIn;
using StandIn.Documents;

namespace Aspose.Words
{
    public class License
    {
        public void SetLicense(Stream stream) { }
    }

    public enum SaveFormat { Docx, Xlsx }

    public class Document : IDisposable
    {
        // Pages of paragraphs; a file that is not a PDF is one page.
        readonly List<List<string>> pages = new List<List<string>>();

        public Document() { }

        public Document(string fileName) : this(fileName, null) { }

        public Document(string fileName, Loading.PdfLoadOptions loadOptions)
        {
            string ext = Path.GetExtension(fileName).ToLowerInvariant();
            if (ext == ".pdf")
                AddPdfPages(DocumentText.ReadPdfPages(fileName, loadOptions?.Password));
            else if (ext == ".docx" || ext == ".docm" || ext == ".dotx" || ext == ".txt" || ext == ".htm" || ext == ".html")
                pages.Add(DocumentText.ReadText(fileName));
            else
                throw new NotSupportedException("The Aspose.Words stand-in does not read " + ext + " files.");
        }

        /// <summary>A PDF held in a stream.</summary>
        public Document(Stream stream)
        {
            if (stream.CanSeek) stream.Position = 0;
            var ms = new MemoryStream();
            stream.CopyTo(ms);
            AddPdfPages(DocumentText.ReadPdfPages(ms.ToArray()));
        }

        void AddPdfPages(IEnumerable<string> texts)
        {
            foreach (string text in texts)
                pages.Add(new List<string> { text });
        }

        public int PageCount => pages.Count;

        /// <summary>A new document of count pages from index (0-based) on.</summary>
        public Document ExtractPages(int index, int count)
        {
            var doc = new Document();
            doc.pages.AddRange(pages.Skip(index).Take(count));
            return doc;
        }

        IEnumerable<string> Paragraphs(bool pageBreaks)
        {
            for (int i = 0; i < pages.Count; i++)
            {
                if (pageBreaks && i > 0) yield return "\f";
                foreach (string p in pages[i]) yield return p;
            }
        }

        public void Save(string fileName)
        {
            switch (Path.GetExtension(fileName).ToLowerInvariant())
            {
                case ".docx": Save(fileName, SaveFormat.Docx); break;
                case ".xlsx": Save(fileName, SaveFormat.Xlsx); break;
                case ".txt": File.WriteAllLines(fileName, Paragraphs(false)); break;
                case ".htm":
                case ".html": PlainFormats.WriteHtml(fileName, Path.GetFileNameWithoutExtension(fileName), pages.Select(p => string.Join("\n", p)).ToList()); break;
                default: DocumentText.WritePdf(fileName, Paragraphs(true)); break;
            }
        }

        public void Save(string fileName, SaveFormat saveFormat)
        {
            if (saveFormat == SaveFormat.Docx)
                DocumentText.WriteDocx(fileName, Paragraphs(false));
            else
                DocumentText.WriteXlsx(fileName, Paragraphs(false).Select(p => new[] { p }));
        }

        public void Dispose() { }
    }
}

namespace Aspose.Words.Loading
{
    public class PdfLoadOptions
    {
        public string Password { get; set; }
    }
}

namespace Aspose.Words.Lists
{
    /// <summary>Named by a using line only.</summary>
    internal static class ListsNamespace { }
}
