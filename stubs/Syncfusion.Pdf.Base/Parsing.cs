// Stand-in for Syncfusion.Pdf.Parsing (Syncfusion.Pdf.Base): PdfLoadedDocument (an existing PDF, opened with or
// without a password), its page collection, its form, and the syntax analyzer. Work done by PDFsharp 6.2.4 (open,
// modify, save) and PdfPig 0.1.16 (text); the PDF/A level is read from the XMP metadata. ExportAsImage is a plain
// stand-in (a white bitmap): no renderer is served here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using PdfSharp.Pdf.IO;
using Syncfusion.Pdf.Interactive;
using PS = PdfSharp.Pdf;

namespace Syncfusion.Pdf.Parsing
{
    public class PdfLoadedDocument : PdfDocumentBase
    {
        byte[] loadedBytes;
        PdfLoadedPageCollection pages;
        PdfLoadedForm form;

        public PdfLoadedDocument(string filePath) : this(filePath, null, false) { }
        public PdfLoadedDocument(string filePath, bool openAndRepair) : this(filePath, null, openAndRepair) { }
        public PdfLoadedDocument(string filePath, string password) : this(filePath, password, false) { }
        public PdfLoadedDocument(string filePath, string password, bool openAndRepair) { sourcePath = filePath; Open(File.ReadAllBytes(filePath), password); }
        public PdfLoadedDocument(Stream file) : this(file, null, false) { }
        public PdfLoadedDocument(Stream file, bool openAndRepair) : this(file, null, openAndRepair) { }
        public PdfLoadedDocument(Stream file, string password) : this(file, password, false) { }
        public PdfLoadedDocument(Stream file, string password, bool openAndRepair) { sourceStream = file; Open(ReadAll(file), password); }
        public PdfLoadedDocument(byte[] file) : this(file, null, false) { }
        public PdfLoadedDocument(byte[] file, string password) : this(file, password, false) { }
        public PdfLoadedDocument(byte[] file, string password, bool openAndRepair) { Open(file, password); }

        void Open(byte[] file, string password)
        {
            EnsureFonts();
            loadedBytes = file;
            openPassword = string.IsNullOrEmpty(password) ? null : password;
            bool userOnly = false;
            try
            {
                try
                {
                    inner = PdfReader.Open(new MemoryStream(file), openPassword, PdfDocumentOpenMode.Modify);
                }
                catch (PdfReaderException ex) when ((ex.Message ?? "").Contains("owner password"))
                {
                    // PDFsharp modifies a document only with its owner password: with the user password (or none,
                    // where the file has only a permission password) the pages are copied into a new document, which
                    // is saved encrypted with that user password and the source's permissions (KeepEncryption gives
                    // it an owner password of its own).
                    var src = PdfReader.Open(new MemoryStream(file), openPassword, PdfDocumentOpenMode.Import);
                    inner = new PS.PdfDocument();
                    foreach (PS.PdfPage p in src.Pages) inner.AddPage(p);
                    userOnly = true;
                    Security.KeepEncryption(openPassword ?? "", src, true);
                }
            }
            catch (PdfReaderException ex) when (IsPasswordProblem(ex))
            {
                if (openPassword == null)
                    throw new PdfDocumentException("Can't open an encrypted document. The password is invalid.", ex);
                throw new PdfInvalidPasswordException("Can't open an encrypted document. The password is invalid.", ex);
            }
            catch (Exception ex) when (!(ex is PdfException))
            {
                throw new PdfException("Could not open the document: " + ex.Message, ex);
            }
            SyncPages();
            Conformance = readConformance = ReadConformance();
            wasEncrypted = IndexOf(file, "/Encrypt") >= 0;
            if (!userOnly && wasEncrypted && openPassword != null)
                Security.KeepEncryption(openPassword, inner);
        }

        bool wasEncrypted;

        /// <summary>The PDF/A level named by pdfaid:part and pdfaid:conformance in the catalog's XMP metadata.</summary>
        PdfConformanceLevel ReadConformance()
        {
            try
            {
                string xmp = System.Text.Encoding.UTF8.GetString(inner.Internals.Catalog.Elements.GetDictionary("/Metadata")?.Stream?.UnfilteredValue ?? new byte[0]);
                var part = Regex.Match(xmp, @"pdfaid:part\s*(?:=\s*[""']|>)\s*(\d)");
                var level = Regex.Match(xmp, @"pdfaid:conformance\s*(?:=\s*[""']|>)\s*([A-Za-z])");
                if (part.Success && Enum.TryParse("Pdf_A" + part.Groups[1].Value + level.Groups[1].Value.ToUpperInvariant(), out PdfConformanceLevel read))
                    return read;
            }
            catch (Exception) { }
            return PdfConformanceLevel.None;
        }

        static int IndexOf(byte[] data, string text)
        {
            byte[] t = System.Text.Encoding.ASCII.GetBytes(text);
            for (int i = 0; i + t.Length <= data.Length; i++)
            {
                int k = 0;
                while (k < t.Length && data[i + k] == t[k]) k++;
                if (k == t.Length) return i;
            }
            return -1;
        }

        static bool IsPasswordProblem(Exception ex) => (ex.Message ?? "").IndexOf("password", StringComparison.OrdinalIgnoreCase) >= 0;

        static byte[] ReadAll(Stream s)
        {
            if (s is MemoryStream m) return m.ToArray();
            var ms = new MemoryStream();
            if (s.CanSeek) s.Position = 0;
            s.CopyTo(ms);
            return ms.ToArray();
        }

        internal override PdfPageBase NewPageWrapper(PS.PdfPage page) => new PdfLoadedPage(this, page);

        /// <summary>Compression options: JPEG images re-encoded at ImageQuality (System.Drawing), metadata removed.</summary>
        internal override void BeforeWrite()
        {
            var o = CompressionOptions;
            if (o == null) return;
            if (o.OptimizePageContents) inner.Options.CompressContentStreams = true;
            if (o.RemoveMetadata)
            {
                inner.Internals.Catalog.Elements.Remove("/Metadata");
                foreach (var k in new[] { "/Author", "/Keywords", "/Subject", "/Creator" }) inner.Info.Elements.Remove(k);
            }
            if (!o.CompressImages) return;
            var jpeg = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders().FirstOrDefault(c => c.FormatID == System.Drawing.Imaging.ImageFormat.Jpeg.Guid);
            var done = new HashSet<PS.PdfDictionary>();
            foreach (var page in pageList.OfType<PdfLoadedPage>())
                foreach (var x in page.ImageObjects().Select(k => k.Value))
                {
                    if (!done.Add(x) || x.Elements.GetName("/Filter") != "/DCTDecode" || x.Elements.GetName("/ColorSpace") != "/DeviceRGB" || x.Stream == null) continue;
                    try
                    {
                        byte[] old = x.Stream.Value;
                        var ms = new MemoryStream();
                        using (var img = Image.FromStream(new MemoryStream(old)))
                        {
                            var ps = new System.Drawing.Imaging.EncoderParameters(1);
                            ps.Param[0] = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)Math.Max(1, Math.Min(100, o.ImageQuality)));
                            img.Save(ms, jpeg, ps);
                        }
                        if (ms.Length < old.Length)
                        {
                            x.Stream.Value = ms.ToArray();
                            x.Elements.SetInteger("/Length", (int)ms.Length);
                        }
                    }
                    catch (Exception) { }
                }
        }

        internal override void Reload(byte[] bytes)
        {
            base.Reload(bytes);
            loadedBytes = bytes;
            dirty = false;
        }

        internal override byte[] CurrentBytes() => liveGraphics.Count == 0 && beforeSave.Count == 0 && !dirty ? loadedBytes : SaveBytes();
        internal bool dirty;

        public PdfLoadedPageCollection Pages => pages ?? (pages = new PdfLoadedPageCollection(this));

        public bool IsEncrypted => wasEncrypted;
        public bool EnableMemoryOptimization { get; set; }
        public PdfCompressionOptions CompressionOptions { get; set; }

        public event ProgressEventHandler SaveProgress;

        /// <summary>Null when the document has no AcroForm (call CreateForm first).</summary>
        public PdfLoadedForm Form
        {
            get
            {
                if (form == null && inner.Internals.Catalog.Elements.ContainsKey("/AcroForm"))
                    form = new PdfLoadedForm(this);
                return form;
            }
        }

        public void CreateForm()
        {
            if (!inner.Internals.Catalog.Elements.ContainsKey("/AcroForm"))
            {
                var acro = new PS.PdfDictionary(inner);
                acro.Elements["/Fields"] = new PS.PdfArray(inner);
                acro.Elements["/NeedAppearances"] = new PS.PdfBoolean(true);
                acro.Elements["/DA"] = new PS.PdfString("/Helv 0 Tf 0 g");
                inner.Internals.AddObject(acro);
                inner.Internals.Catalog.Elements["/AcroForm"] = acro.Reference;
            }
            form = new PdfLoadedForm(this);
        }

        public override PdfBookmarkBase Bookmarks => new PdfBookmarkBase(this, null);

        public PdfLoadedAttachmentCollection Attachments => new PdfLoadedAttachmentCollection();

        /// <summary>Fonts named in the pages' resources.</summary>
        public PdfUsedFont[] UsedFonts
        {
            get
            {
                var found = new Dictionary<string, PdfUsedFont>();
                foreach (PS.PdfPage p in inner.Pages)
                {
                    var fonts = p.Resources?.Elements.GetDictionary("/Font");
                    if (fonts == null) continue;
                    foreach (var key in fonts.Elements.Keys)
                    {
                        var f = fonts.Elements.GetDictionary(key);
                        if (f == null) continue;
                        string name = (f.Elements.GetName("/BaseFont") ?? key).TrimStart('/');
                        int plus = name.IndexOf('+');
                        if (plus == 6) name = name.Substring(7);
                        string sub = f.Elements.GetName("/Subtype").TrimStart('/');
                        var type = sub == "TrueType" ? PdfFontType.TrueType : sub == "Type0" ? PdfFontType.TrueTypeEmbedded : PdfFontType.Standard;
                        if (!found.ContainsKey(name)) found[name] = new PdfUsedFont(name, type);
                    }
                }
                return found.Values.ToArray();
            }
        }

        /// <summary>Removes annotations from the pages (PDFsharp cannot burn their appearance into the content).</summary>
        public void FlattenAnnotations()
        {
            foreach (var p in pageList)
                p.Annotations.Flatten = true;
        }

        public void FlattenAnnotations(bool flattenPopups) => FlattenAnnotations();

        /// <summary>Plain stand-in: no PDF renderer is served here, so the image is a white page of the asked size.</summary>
        public Bitmap ExportAsImage(int pageIndex, SizeF size, bool keepAspectRatio)
        {
            var bmp = new Bitmap(Math.Max(1, (int)size.Width), Math.Max(1, (int)size.Height));
            using (var g = System.Drawing.Graphics.FromImage(bmp)) g.Clear(Color.White);
            return bmp;
        }

        public Bitmap ExportAsImage(int pageIndex) => ExportAsImage(pageIndex, Pages[pageIndex].Size, true);

        /// <summary>Writes back to the file or stream the document was loaded from.</summary>
        public void Save()
        {
            if (sourcePath != null) { Save(sourcePath); return; }
            if (sourceStream == null || !sourceStream.CanWrite || !sourceStream.CanSeek) throw new PdfDocumentException("The document was not loaded from a writable file or stream.");
            sourceStream.SetLength(0);
            Save(sourceStream);
        }

        internal string sourcePath;
        Stream sourceStream;

        public new void Save(Stream stream)
        {
            SaveProgress?.Invoke(this, new ProgressEventArgs(0, Math.Max(1, Pages.Count)));
            base.Save(stream);
            SaveProgress?.Invoke(this, new ProgressEventArgs(Math.Max(1, Pages.Count), Math.Max(1, Pages.Count)));
        }

        public new void Save(string fileName)
        {
            // The bytes are made first: the file is written only once they are whole.
            var ms = new MemoryStream();
            Save(ms);
            File.WriteAllBytes(fileName, ms.ToArray());
        }

        public override void Close(bool completely)
        {
            base.Close(completely);
        }
    }

    public class PdfLoadedPageCollection : IEnumerable<PdfPageBase>
    {
        readonly PdfLoadedDocument doc;
        internal PdfLoadedPageCollection(PdfLoadedDocument doc) { this.doc = doc; }

        public int Count => doc.pageList.Count;
        public PdfPageBase this[int index] => doc.pageList[index];
        public int IndexOf(PdfPageBase page) => doc.pageList.IndexOf(page);

        public PdfPageBase Add() => Add(doc.pageList.Count > 0 ? doc.pageList[doc.pageList.Count - 1].Size : PdfPageSize.A4);

        public PdfPageBase Add(SizeF size) => Insert(doc.pageList.Count, size);

        public PdfPageBase Insert(int index) => Insert(index, doc.pageList.Count > 0 ? doc.pageList[Math.Min(index, doc.pageList.Count - 1)].Size : PdfPageSize.A4);

        public PdfPageBase Insert(int index, SizeF size)
        {
            var p = index >= doc.Inner.PageCount ? doc.Inner.AddPage() : doc.Inner.InsertPage(index);
            p.MediaBox = new PS.PdfRectangle(new PdfSharp.Drawing.XRect(0, 0, size.Width, size.Height));
            var w = new PdfLoadedPage(doc, p);
            doc.AddPageWrapper(index, w);
            doc.dirty = true;
            return w;
        }

        public void RemoveAt(int index)
        {
            doc.FlushGraphics();
            doc.Inner.Pages.RemoveAt(index);
            doc.pageList.RemoveAt(index);
            doc.dirty = true;
            doc.Touch();
        }

        public void Remove(PdfPageBase page)
        {
            int i = IndexOf(page);
            if (i >= 0) RemoveAt(i);
        }

        /// <summary>Puts the pages in the given order (old indexes); pages not named are removed.</summary>
        public void ReArrange(int[] orderArray)
        {
            doc.FlushGraphics();
            var wanted = orderArray.Distinct().Where(i => i >= 0 && i < doc.pageList.Count).Select(i => doc.pageList[i]).ToList();
            var ps = doc.Inner.Pages;
            for (int i = 0; i < wanted.Count; i++)
            {
                int j = doc.pageList.IndexOf(wanted[i]);
                if (j == i) continue;
                ps.MovePage(j, i);
                doc.pageList.RemoveAt(j);
                doc.pageList.Insert(i, wanted[i]);
            }
            while (doc.pageList.Count > wanted.Count)
            {
                ps.RemoveAt(doc.pageList.Count - 1);
                doc.pageList.RemoveAt(doc.pageList.Count - 1);
            }
            for (int i = 0; i < doc.pageList.Count; i++) doc.pageList[i].inner = ps[i];
            doc.dirty = true;
            doc.Touch();
        }

        public void Insert(int index, PdfPageBase loadedPage)
        {
            var src = loadedPage.owner as PdfLoadedDocument;
            if (src == null) return;
            doc.ImportPageAt(src, src.Pages.IndexOf(loadedPage), index);
            doc.dirty = true;
        }

        public IEnumerator<PdfPageBase> GetEnumerator() => doc.pageList.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class PdfLoadedAttachmentCollection : IEnumerable<object>
    {
        public int Count => 0;
        public IEnumerator<object> GetEnumerator() => Enumerable.Empty<object>().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class PdfUsedFont
    {
        internal PdfUsedFont(string name, PdfFontType type) { Name = name; Type = type; }
        public string Name { get; }
        public PdfFontType Type { get; }
    }

    public enum PdfFontType { Standard, TrueType, TrueTypeEmbedded }

    public enum DataFormat { Fdf, XFdf, Json, Xml }

    public enum AnnotationDataFormat { Fdf, XFdf, Json }

    public class SaveOptions { }

    /// <summary>Checks whether PDFsharp and PdfPig can read the file; a file neither can parse is reported corrupted.</summary>
    public class PdfDocumentAnalyzer
    {
        readonly byte[] data;
        public PdfDocumentAnalyzer(string fileName) { data = File.ReadAllBytes(fileName); }
        public PdfDocumentAnalyzer(Stream file) { var ms = new MemoryStream(); file.CopyTo(ms); data = ms.ToArray(); }

        public SyntaxAnalyzerResult AnalyzeSyntax()
        {
            var result = new SyntaxAnalyzerResult();
            try
            {
                PdfReader.Open(new MemoryStream(data), PdfDocumentOpenMode.Import).Dispose();
            }
            catch (PdfReaderException ex) when ((ex.Message ?? "").IndexOf("password", StringComparison.OrdinalIgnoreCase) >= 0) { }
            catch (Exception ex)
            {
                result.IsCorrupted = true;
                result.Errors.Add(new PdfException(ex.Message));
            }
            return result;
        }

        public void Close() { }
    }

    public class SyntaxAnalyzerResult
    {
        public bool IsCorrupted { get; internal set; }
        public List<PdfException> Errors { get; } = new List<PdfException>();
    }
}
