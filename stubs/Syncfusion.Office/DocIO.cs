// Stand-in for Syncfusion.DocIO / Syncfusion.DocIO.DLS (not served): WordDocument(string) reads the paragraphs of a
// Word file through StandIn.Documents (DocumentFormat.OpenXml). Only Open XML documents (.docx, .docm, .dotx) and
// plain text or HTML are read; other formats (.doc, .rtf, ...) have no served reader here and throw NotSupportedException.
using System;
using System.Collections.Generic;
using System.IO;
using StandIn.Documents;

namespace Syncfusion.DocIO
{
    /// <summary>Empty: the editor names this namespace only in using directives.</summary>
    public static class NamespaceHolder { }
}

namespace Syncfusion.DocIO.DLS
{
    public class WordDocument
    {
        static readonly string[] Readable = { ".docx", ".docm", ".dotx", ".txt", ".htm", ".html" };

        internal List<string> Paragraphs { get; private set; }

        public WordDocument(string path)
        {
            if (!File.Exists(path))
                throw new FileNotFoundException("Word document not found.", path);
            if (Array.IndexOf(Readable, Path.GetExtension(path).ToLowerInvariant()) < 0)
                throw new NotSupportedException("The Word stand-in reads only Open XML (.docx), text and HTML files: " + path);
            Paragraphs = DocumentText.ReadText(path);
        }

        public void Close()
        {
            Paragraphs = null;
        }
    }
}
