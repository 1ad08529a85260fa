// Stand-in for Syncfusion.Pdf (Syncfusion.Pdf.Base): PdfDocumentBase and PdfDocument (a new document), their settings,
// merging and importing of pages, enums and exceptions. The work is done by PDFsharp 6.2.4. A PDFsharp document is
// frozen once saved, so every save writes to bytes and reloads the document from them; callers keep using it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using PdfSharp.Pdf.IO;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Interactive;
using Syncfusion.Pdf.Parsing;
using Syncfusion.Pdf.Security;
using PS = PdfSharp.Pdf;

namespace Syncfusion.Pdf
{
    public abstract class PdfDocumentBase : IDisposable
    {
        internal PS.PdfDocument inner;
        internal string openPassword;
        internal readonly List<PdfPageBase> pageList = new List<PdfPageBase>();
        internal readonly List<PdfGraphics> liveGraphics = new List<PdfGraphics>();
        internal readonly List<Action> beforeSave = new List<Action>();
        PS.PdfDocument importCopy;
        PdfSecurity security;
        PdfDocumentInformation info;
        PdfFileStructure fileStructure;
        PdfBookmarkBase bookmarks;

        public PdfSecurity Security => security ?? (security = new PdfSecurity(this));
        public PdfFileStructure FileStructure => fileStructure ?? (fileStructure = new PdfFileStructure(this));
        public PdfDocumentInformation DocumentInformation => info ?? (info = new PdfDocumentInformation(this));
        public virtual PdfBookmarkBase Bookmarks => bookmarks ?? (bookmarks = new PdfBookmarkBase(this, null));
        public PdfCompressionLevel Compression { get; set; } = PdfCompressionLevel.Normal;
        public PdfConformanceLevel Conformance { get; set; }
        /// <summary>The PDF/A level the loaded file declares (PdfLoadedDocument reads it into Conformance).</summary>
        internal PdfConformanceLevel readConformance;
        public int PageCount => pageList.Count;

        internal PS.PdfDocument Inner => inner;
        internal void Touch() { importCopy = null; }

        internal static void EnsureFonts() { StandIn.Documents.StandInFonts.Ensure(); }

        internal void SyncPages()
        {
            pageList.Clear();
            foreach (PS.PdfPage p in inner.Pages)
                pageList.Add(NewPageWrapper(p));
        }

        internal abstract PdfPageBase NewPageWrapper(PS.PdfPage page);

        internal void FlushGraphics()
        {
            foreach (var g in liveGraphics.ToList())
                g.Close();
            liveGraphics.Clear();
        }

        /// <summary>Writes the document to bytes and reloads it from them (PDFsharp cannot save twice).</summary>
        internal byte[] SaveBytes()
        {
            FlushGraphics();
            foreach (var a in beforeSave.ToList())
                a();
            beforeSave.Clear();
            security?.Apply();
            fileStructure?.Apply();
            info?.Apply();
            if (Compression == PdfCompressionLevel.Best)
                inner.Options.FlateEncodeMode = PS.PdfFlateEncodeMode.BestCompression;
            inner.Options.CompressContentStreams = Compression != PdfCompressionLevel.None;
            if (Conformance != PdfConformanceLevel.None && Conformance != readConformance && !inner.IsPdfA)
            {
                try { inner.SetPdfA(); } catch (Exception) { }
            }
            else if (Conformance == PdfConformanceLevel.None && readConformance != PdfConformanceLevel.None)
            {
                // PDFsharp writes its own XMP metadata, naming PDF/A only after SetPdfA; the output intent goes here.
                inner.Internals.Catalog.Elements.Remove("/OutputIntents");
            }
            if (inner.PageCount == 0 && this is PdfDocument nd)
                nd.Pages.Add();
            BeforeWrite();
            var ms = new MemoryStream();
            inner.Save(ms, false);
            byte[] bytes = ms.ToArray();
            Reload(bytes);
            return bytes;
        }

        internal virtual void BeforeWrite() { }

        internal virtual void Reload(byte[] bytes)
        {
            string pwd = security != null ? security.ReopenPassword : openPassword;
            inner = PdfReader.Open(new MemoryStream(bytes), pwd, PdfDocumentOpenMode.Modify);
            openPassword = pwd;
            for (int i = 0; i < pageList.Count && i < inner.PageCount; i++)
                pageList[i].inner = inner.Pages[i];
            importCopy = null;
        }

        /// <summary>The document's current state, opened in PDFsharp's import mode (a source of page imports).</summary>
        internal PS.PdfDocument ImportSource()
        {
            if (importCopy == null)
                importCopy = PdfReader.Open(new MemoryStream(SaveBytes()), openPassword, PdfDocumentOpenMode.Import);
            return importCopy;
        }

        UglyToad.PdfPig.PdfDocument pig;
        byte[] pigBytes;

        /// <summary>The document's current state read by PdfPig (kept while the bytes do not change).</summary>
        internal UglyToad.PdfPig.PdfDocument OpenPig()
        {
            byte[] bytes = CurrentBytes();
            if (pig != null && ReferenceEquals(bytes, pigBytes)) return pig;
            pig?.Dispose();
            var options = new UglyToad.PdfPig.ParsingOptions { Password = openPassword ?? "" };
            pig = UglyToad.PdfPig.PdfDocument.Open(bytes, options);
            pigBytes = bytes;
            return pig;
        }

        internal virtual byte[] CurrentBytes() => SaveBytes();

        public void Save(Stream stream)
        {
            byte[] b = SaveBytes();
            stream.Write(b, 0, b.Length);
            stream.Flush();
        }

        public void Save(string fileName) => File.WriteAllBytes(fileName, SaveBytes());

        public void Close() => Close(false);
        public virtual void Close(bool completely)
        {
            FlushGraphics();
            pig?.Dispose();
            pig = null;
        }
        public void Dispose() => Close(true);

        internal void AddPageWrapper(int index, PdfPageBase page)
        {
            if (index >= pageList.Count) pageList.Add(page); else pageList.Insert(index, page);
            Touch();
        }

        internal PdfPageBase ImportPageAt(PdfLoadedDocument source, int srcIndex, int destIndex)
        {
            var src = source.ImportSource();
            var imported = destIndex >= inner.PageCount ? inner.AddPage(src.Pages[srcIndex]) : inner.InsertPage(destIndex, src.Pages[srcIndex]);
            var w = NewPageWrapper(imported);
            AddPageWrapper(Math.Min(destIndex, pageList.Count), w);
            return w;
        }

        public PdfPageBase ImportPage(PdfLoadedDocument ldDoc, int pageIndex) => ImportPageAt(ldDoc, pageIndex, pageList.Count);

        public PdfPageBase ImportPage(PdfLoadedDocument ldDoc, PdfPageBase page) => ImportPage(ldDoc, ldDoc.Pages.IndexOf(page));

        public PdfPageBase ImportPageRange(PdfLoadedDocument ldDoc, int startIndex, int endIndex) => ImportPageRange(ldDoc, startIndex, endIndex, true);

        public PdfPageBase ImportPageRange(PdfLoadedDocument ldDoc, int startIndex, int endIndex, bool importBookmarks)
        {
            PdfPageBase last = null;
            for (int i = Math.Max(0, startIndex); i <= endIndex && i < ldDoc.Pages.Count; i++)
                last = ImportPage(ldDoc, i);
            return last;
        }

        /// <summary>Appends every page of each source document to dest.</summary>
        public static PdfDocumentBase Merge(PdfDocumentBase dest, PdfMergeOptions options, params object[] sourceDocuments)
        {
            foreach (var s in sourceDocuments ?? new object[0])
            {
                PdfLoadedDocument ld = s as PdfLoadedDocument;
                if (s is string path) ld = new PdfLoadedDocument(path);
                else if (s is Stream st) ld = new PdfLoadedDocument(st);
                if (ld != null) dest.ImportPageRange(ld, 0, ld.Pages.Count - 1);
            }
            return dest;
        }
    }

    /// <summary>A new, empty document.</summary>
    public class PdfDocument : PdfDocumentBase
    {
        public static bool EnableThreadSafe { get; set; }
        public PdfPageSettings PageSettings { get; set; } = new PdfPageSettings();
        public PdfDocumentPageCollection Pages { get; }
        public PdfSectionCollection Sections { get; }

        public PdfDocument()
        {
            EnsureFonts();
            inner = new PS.PdfDocument();
            Pages = new PdfDocumentPageCollection(this);
            Sections = new PdfSectionCollection(this);
        }

        internal override PdfPageBase NewPageWrapper(PS.PdfPage page) => new PdfPage(this, page);

        internal PdfPage AddPage(PdfPageSettings settings)
        {
            var p = inner.AddPage();
            SizeF size = settings.Size;
            if (settings.Orientation == PdfPageOrientation.Landscape && size.Height > size.Width)
                size = new SizeF(size.Height, size.Width);
            p.MediaBox = new PS.PdfRectangle(new PdfSharp.Drawing.XRect(0, 0, size.Width, size.Height));
            if (settings.Rotate != PdfPageRotateAngle.RotateAngle0)
                p.Rotate = (int)settings.Rotate * 90;
            var w = new PdfPage(this, p) { settings = settings };
            AddPageWrapper(pageList.Count, w);
            return w;
        }
    }

    public class PdfDocumentPageCollection : IEnumerable<PdfPage>
    {
        readonly PdfDocument doc;
        internal PdfDocumentPageCollection(PdfDocument doc) { this.doc = doc; }
        public int Count => doc.pageList.Count;
        public PdfPage this[int index] => (PdfPage)doc.pageList[index];
        /// <summary>A page with the settings of the last section added, or the document's.</summary>
        public PdfPage Add() => doc.AddPage((doc.Sections.Count > 0 ? doc.Sections[doc.Sections.Count - 1].PageSettings : doc.PageSettings).Clone());
        public IEnumerator<PdfPage> GetEnumerator() => doc.pageList.Cast<PdfPage>().ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class PdfSection
    {
        internal PdfSection(PdfDocument doc) { PageSettings = doc.PageSettings.Clone(); }
        public PdfPageSettings PageSettings { get; set; }
    }

    public class PdfSectionCollection : IEnumerable<PdfSection>
    {
        readonly PdfDocument doc;
        readonly List<PdfSection> list = new List<PdfSection>();
        internal PdfSectionCollection(PdfDocument doc) { this.doc = doc; }
        public PdfSection Add()
        {
            var s = new PdfSection(doc);
            list.Add(s);
            return s;
        }
        public int Count => list.Count;
        public PdfSection this[int i] => list[i];
        public IEnumerator<PdfSection> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class PdfPageSettings
    {
        public SizeF Size { get; set; } = PdfPageSize.A4;
        public PdfMargins Margins { get; set; } = new PdfMargins();
        public PdfPageOrientation Orientation { get; set; }
        public PdfPageRotateAngle Rotate { get; set; }
        internal PdfPageSettings Clone() => new PdfPageSettings { Size = Size, Margins = new PdfMargins { Left = Margins.Left, Top = Margins.Top, Right = Margins.Right, Bottom = Margins.Bottom }, Orientation = Orientation, Rotate = Rotate };
    }

    public class PdfMargins
    {
        public float Left { get; set; } = 40;
        public float Top { get; set; } = 40;
        public float Right { get; set; } = 40;
        public float Bottom { get; set; } = 40;
        public float All { set { Left = Top = Right = Bottom = value; } }
    }

    public class PdfFileStructure
    {
        readonly PdfDocumentBase doc;
        PdfVersion? version;
        internal PdfFileStructure(PdfDocumentBase doc) { this.doc = doc; }
        public bool IncrementalUpdate { get; set; }

        public PdfVersion Version
        {
            get
            {
                if (version.HasValue) return version.Value;
                int v = doc.Inner.Version;
                switch (v)
                {
                    case 10: return PdfVersion.Version1_0;
                    case 11: return PdfVersion.Version1_1;
                    case 12: return PdfVersion.Version1_2;
                    case 13: return PdfVersion.Version1_3;
                    case 14: return PdfVersion.Version1_4;
                    case 15: return PdfVersion.Version1_5;
                    case 16: return PdfVersion.Version1_6;
                    case 20: return PdfVersion.Version2_0;
                    default: return PdfVersion.Version1_7;
                }
            }
            set { version = value; }
        }

        internal void Apply()
        {
            if (!version.HasValue) return;
            int[] numbers = { 10, 11, 12, 13, 14, 15, 16, 17, 20 };
            int v = numbers[(int)version.Value];
            doc.Inner.Version = v;
        }
    }

    public class PdfMergeOptions
    {
        /// <summary>No effect here: PDFsharp shares resources of imported pages by itself.</summary>
        public bool OptimizeResources { get; set; }
    }

    public class PdfCompressionOptions
    {
        public int ImageQuality { get; set; } = 100;
        public bool CompressImages { get; set; }
        public bool RemoveMetadata { get; set; }
        public bool OptimizePageContents { get; set; }
    }

    public class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs(int current, int total) { Current = current; Total = total; }
        public int Current { get; }
        public int Total { get; }
        public float Progress => Total == 0 ? 1f : (float)Current / Total;
    }

    public delegate void ProgressEventHandler(object sender, ProgressEventArgs arguments);

    public class PdfException : Exception
    {
        public PdfException(string message) : base(message) { }
        public PdfException(string message, Exception inner) : base(message, inner) { }
    }

    public class PdfDocumentException : PdfException
    {
        public PdfDocumentException(string message) : base(message) { }
        public PdfDocumentException(string message, Exception inner) : base(message, inner) { }
    }

    public class PdfInvalidPasswordException : PdfException
    {
        public PdfInvalidPasswordException(string message, Exception inner) : base(message, inner) { }
    }

    public enum PdfConformanceLevel { None, Pdf_A1B, Pdf_A2B, Pdf_A3B, Pdf_A1A, Pdf_A2A, Pdf_A2U, Pdf_A3A, Pdf_A3U, Pdf_A4, Pdf_A4E, Pdf_A4F, Pdf_X1A2001 }

    public enum PdfVersion { Version1_0, Version1_1, Version1_2, Version1_3, Version1_4, Version1_5, Version1_6, Version1_7, Version2_0 }

    public enum PdfPageRotateAngle { RotateAngle0 = 0, RotateAngle90 = 1, RotateAngle180 = 2, RotateAngle270 = 3 }

    public enum PdfCompressionLevel { None = 0, BestSpeed = 1, BelowNormal = 3, Normal = 5, AboveNormal = 7, Best = 9 }

    public enum PdfNumberStyle { None, Numeric, LowerLatin, LowerRoman, UpperLatin, UpperRoman }

    public enum PdfPageOrientation { Portrait, Landscape }

    public static class PdfPageSize
    {
        public static readonly SizeF Letter = new SizeF(612, 792);
        public static readonly SizeF Note = new SizeF(540, 720);
        public static readonly SizeF Legal = new SizeF(612, 1008);
        public static readonly SizeF A0 = new SizeF(2380, 3368);
        public static readonly SizeF A1 = new SizeF(1684, 2380);
        public static readonly SizeF A2 = new SizeF(1190, 1684);
        public static readonly SizeF A3 = new SizeF(842, 1190);
        public static readonly SizeF A4 = new SizeF(595, 842);
        public static readonly SizeF A5 = new SizeF(421, 595);
        public static readonly SizeF B0 = new SizeF(2836, 4008);
        public static readonly SizeF B1 = new SizeF(2004, 2836);
        public static readonly SizeF B2 = new SizeF(1418, 2004);
        public static readonly SizeF B3 = new SizeF(1002, 1418);
        public static readonly SizeF B4 = new SizeF(709, 1002);
        public static readonly SizeF HalfLetter = new SizeF(396, 612);
        public static readonly SizeF Letter11x17 = new SizeF(792, 1224);
        public static readonly SizeF Ledger = new SizeF(1224, 792);
        public static readonly SizeF Flsa = new SizeF(612, 936);
    }

    /// <summary>Lays out each page of a document as half of a two-up booklet sheet (PDFsharp XPdfForm).</summary>
    public static class PdfBookletCreator
    {
        public static PdfDocument CreateBooklet(PdfLoadedDocument loadedDocument, SizeF pageSize, bool twoSide)
        {
            var result = new PdfDocument();
            result.PageSettings.Size = pageSize;
            result.PageSettings.Margins.All = 0;
            int n = loadedDocument.Pages.Count;
            int sheets = (n + 3) / 4 * 4;
            var order = new List<int>();
            for (int i = 0; i < sheets / 2; i += 2)
            {
                order.Add(sheets - 1 - i); order.Add(i);
                order.Add(i + 1); order.Add(sheets - 2 - i);
            }
            for (int k = 0; k < order.Count; k += 2)
            {
                var page = result.Pages.Add();
                var g = page.Graphics;
                for (int half = 0; half < 2; half++)
                {
                    int idx = order[k + half];
                    if (idx >= n) continue;
                    var t = loadedDocument.Pages[idx].CreateTemplate();
                    float w = pageSize.Width / 2, h = pageSize.Height;
                    float scale = Math.Min(w / t.Width, h / t.Height);
                    g.DrawPdfTemplate(t, new PointF(half * w + (w - t.Width * scale) / 2, (h - t.Height * scale) / 2), new SizeF(t.Width * scale, t.Height * scale));
                }
            }
            return result;
        }
    }

    /// <summary>Lines of text found on a page (filled by the viewer's ExtractText).</summary>
    public class TextLines : IEnumerable<TextLine>
    {
        internal readonly List<TextLine> list = new List<TextLine>();
        public int Count => list.Count;
        public TextLine this[int index] => list[index];
        public void Add(TextLine line) => list.Add(line);
        public IEnumerator<TextLine> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class TextLine
    {
        public string Text { get; set; } = "";
        public RectangleF Bounds { get; set; }
        public int PageIndex { get; set; }
        public List<TextWord> WordCollection { get; } = new List<TextWord>();
    }

    public class TextWord
    {
        public string Text { get; set; } = "";
        public RectangleF Bounds { get; set; }
    }

    public enum TextWebLinkIcon { None, Link, Graph, Comment, Help, Note, Paragraph, NewParagraph, Key, Insert }
}

namespace Syncfusion.Pdf.Exporting
{
    internal class ExportingNamespace { }
}

namespace Syncfusion.PdfCompression
{
    internal class CompressionNamespace { }
}
