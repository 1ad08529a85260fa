// Stand-in for Syncfusion.Pdf.PdfDocumentInformation and Syncfusion.Pdf.Xmp (Syncfusion.Pdf.Base): the document's
// /Info entries through PDFsharp 6.2.4. XMP: setting any schema value drops the catalog's /Metadata stream on save
// (the code only blanks XMP values to strip metadata; there is no XMP writer here).
using System;
using Syncfusion.Pdf.Xmp;

namespace Syncfusion.Pdf
{
    public class PdfDocumentInformation
    {
        readonly PdfDocumentBase doc;
        XmpMetadata xmp;
        internal PdfDocumentInformation(PdfDocumentBase doc) { this.doc = doc; }

        PdfSharp.Pdf.PdfDocumentInformation Info => doc.Inner.Info;

        public string Title { get => Info.Title; set => Info.Title = value ?? ""; }
        public string Author { get => Info.Author; set => Info.Author = value ?? ""; }
        public string Subject { get => Info.Subject; set => Info.Subject = value ?? ""; }
        public string Keywords { get => Info.Keywords; set => Info.Keywords = value ?? ""; }
        public string Creator { get => Info.Creator; set => Info.Creator = value ?? ""; }
        public string Producer { get => Info.Elements.GetString("/Producer"); set => Info.Elements.SetString("/Producer", value ?? ""); }
        public DateTime ModificationDate { get => Info.ModificationDate; set => Info.ModificationDate = value; }

        public XmpMetadata XmpMetadata => xmp ?? (xmp = new XmpMetadata());

        /// <summary>Removes an entry ("Author", "Title", ...) from /Info.</summary>
        public bool Remove(string key)
        {
            string k = "/" + key.TrimStart('/');
            if (key == "ModificationDate") k = "/ModDate";
            bool had = Info.Elements.ContainsKey(k);
            Info.Elements.Remove(k);
            return had;
        }

        internal void Apply()
        {
            if (xmp != null && xmp.Touched)
                doc.Inner.Internals.Catalog.Elements.Remove("/Metadata");
        }
    }
}

namespace Syncfusion.Pdf.Xmp
{
    public class XmpMetadata
    {
        internal bool Touched => PDFSchema.Touched || BasicSchema.Touched;
        public PDFSchema PDFSchema { get; } = new PDFSchema();
        public BasicSchema BasicSchema { get; } = new BasicSchema();
    }

    public class PDFSchema
    {
        internal bool Touched;
        string producer, version, keywords;
        public string Producer { get => producer; set { producer = value; Touched = true; } }
        public string PDFVersion { get => version; set { version = value; Touched = true; } }
        public string Keywords { get => keywords; set { keywords = value; Touched = true; } }
    }

    public class BasicSchema
    {
        internal bool Touched;
        Uri baseUrl;
        string creatorTool, label;
        DateTime metadataDate;
        public Uri BaseURL { get => baseUrl; set { baseUrl = value; Touched = true; } }
        public string CreatorTool { get => creatorTool; set { creatorTool = value; Touched = true; } }
        public string Label { get => label; set { label = value; Touched = true; } }
        public DateTime MetadataDate { get => metadataDate; set { metadataDate = value; Touched = true; } }
    }
}
