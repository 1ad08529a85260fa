// Stand-in for Syncfusion.Pdf page types (Syncfusion.Pdf.Base): PdfPageBase, PdfPage (new document), PdfLoadedPage
// (loaded document), page layers (optional content groups) and page templates. Drawing goes through PDFsharp 6.2.4,
// text and images of a page are read with PdfPig 0.1.16.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using PdfSharp.Drawing;
using PdfSharp.Pdf.IO;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Interactive;
using Syncfusion.Pdf.Parsing;
using PS = PdfSharp.Pdf;

namespace Syncfusion.Pdf
{
    public abstract class PdfPageBase
    {
        internal PdfDocumentBase owner;
        internal PS.PdfPage inner;
        PdfGraphics graphics;
        PdfPageLayerCollection layers;

        internal PdfPageBase(PdfDocumentBase owner, PS.PdfPage inner) { this.owner = owner; this.inner = inner; }

        internal int Index => owner.pageList.IndexOf(this);

        public SizeF Size
        {
            get
            {
                var box = inner.MediaBox;
                return new SizeF((float)box.Width, (float)box.Height);
            }
        }

        public PdfPageRotateAngle Rotation
        {
            get { return (PdfPageRotateAngle)((((inner.Rotate % 360) + 360) % 360) / 90); }
            set { inner.Rotate = (int)value * 90; owner.Touch(); if (owner is PdfLoadedDocument ld) ld.dirty = true; }
        }

        /// <summary>Drawing on the page: appended to its content through PDFsharp's XGraphics.</summary>
        public PdfGraphics Graphics
        {
            get
            {
                if (graphics == null || graphics.closed)
                    graphics = new PdfGraphics(this, null);
                return graphics;
            }
        }

        public PdfPageLayerCollection Layers => layers ?? (layers = new PdfPageLayerCollection(this));

        public PdfAnnotationCollection Annotations => CreateAnnotations();
        internal virtual PdfAnnotationCollection CreateAnnotations() => new PdfAnnotationCollection(this);

        public PdfTemplate CreateTemplate() => PdfTemplate.FromPage(this);

        public string ExtractText()
        {
            lock (owner)
                return UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor.ContentOrderTextExtractor.GetText(owner.OpenPig().GetPage(Index + 1));
        }

        public string ExtractText(out TextLines textLines)
        {
            textLines = new TextLines();
            lock (owner)
            {
                var pig = owner.OpenPig();
                var page = pig.GetPage(Index + 1);
                double h = page.Height;
                var lines = page.GetWords().GroupBy(w => Math.Round(w.BoundingBox.Bottom)).OrderByDescending(g => g.Key);
                var sb = new StringBuilder();
                foreach (var g in lines)
                {
                    var line = new TextLine { PageIndex = Index };
                    foreach (var w in g.OrderBy(w => w.BoundingBox.Left))
                        line.WordCollection.Add(new TextWord { Text = w.Text, Bounds = new RectangleF((float)w.BoundingBox.Left, (float)(h - w.BoundingBox.Top), (float)w.BoundingBox.Width, (float)w.BoundingBox.Height) });
                    line.Text = string.Join(" ", line.WordCollection.Select(w => w.Text));
                    textLines.Add(line);
                    sb.AppendLine(line.Text);
                }
                return sb.ToString();
            }
        }

        /// <summary>Images of the page (PdfPig), as System.Drawing images.</summary>
        public Image[] ExtractImages()
        {
            var result = new List<Image>();
            lock (owner)
            {
                var pig = owner.OpenPig();
                foreach (var img in pig.GetPage(Index + 1).GetImages())
                {
                    try
                    {
                        byte[] bytes = img.TryGetPng(out var png) ? png : img.RawBytes.ToArray();
                        result.Add(Image.FromStream(new MemoryStream(bytes)));
                    }
                    catch (Exception) { }
                }
            }
            return result.ToArray();
        }

        /// <summary>True when the page has neither text nor images.</summary>
        public bool IsBlank
        {
            get
            {
                lock (owner)
                {
                    var p = owner.OpenPig().GetPage(Index + 1);
                    return !p.GetWords().Any() && !p.GetImages().Any();
                }
            }
        }
    }

    public class PdfPage : PdfPageBase
    {
        internal PdfPageSettings settings;
        internal PdfPage(PdfDocumentBase owner, PS.PdfPage inner) : base(owner, inner) { }

        public SizeF GetClientSize()
        {
            var m = settings?.Margins ?? new PdfMargins { All = 0 };
            return new SizeF(Size.Width - m.Left - m.Right, Size.Height - m.Top - m.Bottom);
        }
    }

    public class PdfLoadedPage : PdfPageBase
    {
        internal PdfLoadedPage(PdfDocumentBase owner, PS.PdfPage inner) : base(owner, inner) { }

        public new PdfLoadedAnnotationCollection Annotations => new PdfLoadedAnnotationCollection(this);
        internal override PdfAnnotationCollection CreateAnnotations() => Annotations;

        public RectangleF CropBox
        {
            get
            {
                var box = inner.Elements.ContainsKey("/CropBox") ? inner.CropBox : inner.MediaBox;
                return new RectangleF((float)box.X1, (float)box.Y1, (float)box.Width, (float)box.Height);
            }
        }

        public RectangleF MediaBox
        {
            get
            {
                var box = inner.MediaBox;
                return new RectangleF((float)box.X1, (float)box.Y1, (float)box.Width, (float)box.Height);
            }
        }

        /// <summary>Image XObjects of the page, in resource order.</summary>
        public PdfImageInfo[] ImagesInfo
        {
            get
            {
                return ImageObjects().Select((d, i) => new PdfImageInfo { Index = i, Name = d.Key }).ToArray();
            }
        }

        internal List<KeyValuePair<string, PS.PdfDictionary>> ImageObjects()
        {
            var list = new List<KeyValuePair<string, PS.PdfDictionary>>();
            var xobjects = inner.Resources?.Elements.GetDictionary("/XObject");
            if (xobjects == null) return list;
            foreach (var key in xobjects.Elements.Keys)
            {
                var x = xobjects.Elements.GetDictionary(key);
                if (x != null && x.Elements.GetName("/Subtype") == "/Image")
                    list.Add(new KeyValuePair<string, PS.PdfDictionary>(key, x));
            }
            return list;
        }

        /// <summary>Writes the new image (as JPEG) into the page's image XObject at that index.</summary>
        public void ReplaceImage(int index, PdfImage image)
        {
            var objs = ImageObjects();
            if (index < 0 || index >= objs.Count) return;
            var x = objs[index].Value;
            using (var bmp = new Bitmap(new MemoryStream(image.Bytes)))
            {
                var ms = new MemoryStream();
                bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                foreach (var k in new[] { "/DecodeParms", "/SMask", "/Mask", "/Decode", "/Filter" })
                    x.Elements.Remove(k);
                x.Elements.SetName("/Filter", "/DCTDecode");
                x.Elements.SetInteger("/Width", bmp.Width);
                x.Elements.SetInteger("/Height", bmp.Height);
                x.Elements.SetName("/ColorSpace", "/DeviceRGB");
                x.Elements.SetInteger("/BitsPerComponent", 8);
                x.Stream.Value = ms.ToArray();
                x.Elements.SetInteger("/Length", (int)ms.Length);
            }
            if (owner is PdfLoadedDocument ld) ld.dirty = true;
            owner.Touch();
        }
    }

    public class PdfImageInfo
    {
        public int Index { get; internal set; }
        public string Name { get; internal set; }
    }

    /// <summary>A page layer: an optional content group whose drawing is marked with /OC in the page's content.</summary>
    public class PdfPageLayer
    {
        internal readonly PdfPageBase page;
        internal readonly string key;
        PdfGraphics graphics;

        internal PdfPageLayer(PdfPageBase page, string key) { this.page = page; this.key = key; }

        internal PS.PdfDictionary Group => page.inner.Resources.Elements.GetDictionary("/Properties")?.Elements.GetDictionary(key);

        public string Name
        {
            get { return Group?.Elements.GetString("/Name"); }
            set { Group?.Elements.SetString("/Name", value ?? ""); }
        }

        public PdfGraphics Graphics
        {
            get
            {
                if (graphics == null || graphics.closed)
                    graphics = new PdfGraphics(page, MarkContent);
                return graphics;
            }
        }

        /// <summary>Wraps the content stream that the layer's drawing appended in "/OC /key BDC ... EMC".</summary>
        void MarkContent()
        {
            var contents = page.inner.Contents;
            if (contents.Elements.Count == 0) return;
            var last = contents.Elements.GetDictionary(contents.Elements.Count - 1);
            if (last == null) return;
            string text = Encoding.GetEncoding(28591).GetString(last.Stream.UnfilteredValue);
            string prefix = "";
            if (text.StartsWith("Q")) { prefix = "Q\n"; text = text.Substring(1); }
            last.Elements.Remove("/Filter");
            last.Stream.Value = Encoding.GetEncoding(28591).GetBytes(prefix + "/OC " + key + " BDC\n" + text + "\nEMC\n");
        }
    }

    public class PdfPageLayerCollection : IEnumerable<PdfPageLayer>
    {
        readonly PdfPageBase page;
        internal PdfPageLayerCollection(PdfPageBase page) { this.page = page; }

        List<PdfPageLayer> Current()
        {
            var props = page.inner.Resources.Elements.GetDictionary("/Properties");
            var list = new List<PdfPageLayer>();
            if (props == null) return list;
            foreach (var k in props.Elements.Keys)
            {
                var d = props.Elements.GetDictionary(k);
                if (d != null && d.Elements.GetName("/Type") == "/OCG")
                    list.Add(new PdfPageLayer(page, k));
            }
            return list;
        }

        public int Count => Current().Count;
        public PdfPageLayer this[int index] => Current()[index];

        public PdfPageLayer Add(string name) => Add(name, true);

        public PdfPageLayer Add(string name, bool visible)
        {
            var doc = page.owner.Inner;
            var ocg = new PS.PdfDictionary(doc);
            ocg.Elements.SetName("/Type", "/OCG");
            ocg.Elements.SetString("/Name", name ?? "");
            doc.Internals.AddObject(ocg);
            var catalog = doc.Internals.Catalog;
            var ocprops = catalog.Elements.GetDictionary("/OCProperties");
            if (ocprops == null)
            {
                ocprops = new PS.PdfDictionary(doc);
                ocprops.Elements["/OCGs"] = new PS.PdfArray(doc);
                var d = new PS.PdfDictionary(doc);
                d.Elements["/Order"] = new PS.PdfArray(doc);
                ocprops.Elements["/D"] = d;
                catalog.Elements["/OCProperties"] = ocprops;
            }
            ocprops.Elements.GetArray("/OCGs").Elements.Add(ocg.Reference);
            ocprops.Elements.GetDictionary("/D")?.Elements.GetArray("/Order")?.Elements.Add(ocg.Reference);
            var res = page.inner.Resources;
            var props = res.Elements.GetDictionary("/Properties");
            if (props == null)
            {
                props = new PS.PdfDictionary(doc);
                res.Elements["/Properties"] = props;
            }
            int n = 1;
            while (props.Elements.ContainsKey("/OC" + n)) n++;
            string key = "/OC" + n;
            props.Elements[key] = ocg.Reference;
            if (page.owner is PdfLoadedDocument ld) ld.dirty = true;
            return new PdfPageLayer(page, key);
        }

        /// <summary>Removes the layer's marked content from the page and the layer from its resources.</summary>
        public void Remove(PdfPageLayer layer)
        {
            page.owner.FlushGraphics();
            var contents = page.inner.Contents;
            string mark = "/OC " + layer.key + " BDC";
            for (int i = contents.Elements.Count - 1; i >= 0; i--)
            {
                var c = contents.Elements.GetDictionary(i);
                if (c == null) continue;
                string text = Encoding.GetEncoding(28591).GetString(c.Stream.UnfilteredValue);
                int at = text.IndexOf(mark, StringComparison.Ordinal);
                if (at < 0) continue;
                int end = text.LastIndexOf("EMC", StringComparison.Ordinal);
                string kept = text.Substring(0, at) + (end > at ? text.Substring(end + 3) : "");
                c.Elements.Remove("/Filter");
                c.Stream.Value = Encoding.GetEncoding(28591).GetBytes(kept);
            }
            page.inner.Resources.Elements.GetDictionary("/Properties")?.Elements.Remove(layer.key);
            if (page.owner is PdfLoadedDocument ld) ld.dirty = true;
            page.owner.Touch();
        }

        public IEnumerator<PdfPageLayer> GetEnumerator() => Current().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
