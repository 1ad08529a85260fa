// Stand-in for Syncfusion.Pdf.Interactive annotations and bookmarks (Syncfusion.Pdf.Base). Annotations are read,
// removed and added as PDF dictionaries of the page's /Annots (PDFsharp 6.2.4 low-level objects); a watermark
// annotation gets its appearance from the recorded drawing, written through a PDFsharp XForm. The kinds the viewer
// stand-in adds (text markup, ink, note, stamp, free text, shapes) are written with their PDF entries (colour,
// opacity, border width, points, author, name, date) and no appearance stream: PDF readers draw them from those
// entries. Flattening draws an annotation's normal appearance into the page content and removes the annotation.
// Bookmarks are PDFsharp outlines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using PdfSharp.Drawing;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Parsing;
using PS = PdfSharp.Pdf;

namespace Syncfusion.Pdf.Interactive
{
    public class PdfAnnotation
    {
        internal PS.PdfDictionary dict;
        internal PdfPageBase page;
        internal RectangleF bounds;
        string author, subject, text, name;

        public PdfAnnotation() { }
        public PdfAnnotation(RectangleF bounds) { this.bounds = bounds; }

        string Get(string key, string local) => dict != null ? dict.Elements.GetString(key) : local;
        void Set(string key, string value, ref string local) { local = value; dict?.Elements.SetString(key, value ?? ""); }

        public string Author { get => Get("/T", author); set => Set("/T", value, ref author); }
        public string Subject { get => Get("/Subj", subject); set => Set("/Subj", value, ref subject); }
        public string Text { get => Get("/Contents", text); set => Set("/Contents", value, ref text); }
        public string Name { get => Get("/NM", name); set => Set("/NM", value, ref name); }

        public DateTime ModifiedDate
        {
            get
            {
                string s = dict?.Elements.GetString("/M");
                if (string.IsNullOrEmpty(s)) return DateTime.MinValue;
                s = s.StartsWith("D:") ? s.Substring(2) : s;
                return DateTime.TryParseExact(s.Length >= 14 ? s.Substring(0, 14) : s, "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? d : DateTime.MinValue;
            }
        }

        /// <summary>Top-left based, in points (as the page's graphics).</summary>
        public RectangleF Bounds
        {
            get
            {
                if (dict == null || page == null) return bounds;
                var r = dict.Elements.GetRectangle("/Rect");
                float h = page.Size.Height;
                return new RectangleF((float)r.X1, h - (float)r.Y2, (float)r.Width, (float)r.Height);
            }
            set
            {
                bounds = value;
                if (dict != null && page != null) dict.Elements["/Rect"] = AnnotationTools.PdfRect(page, value);
            }
        }


        bool flatten;
        /// <summary>For an annotation of a page, draws its appearance into the page and removes it.</summary>
        public bool Flatten
        {
            get => flatten;
            set
            {
                flatten = value;
                if (value && dict != null && page != null) AnnotationTools.FlattenOne(page, dict);
            }
        }

        public PdfPageBase Page => page;

        /// <summary>Stroke, markup or icon colour (/C); read back from a page's annotation.</summary>
        public PdfColor Color { get => dict != null ? AnnotationTools.ReadColor(dict, "/C") : color; set => color = value; }
        PdfColor color;
        /// <summary>Interior colour of shapes and line ends (/IC).</summary>
        public PdfColor InnerColor { get; set; }
        /// <summary>0 (clear) to 1 (opaque).</summary>
        public float Opacity { get; set; } = 1f;
        public PdfBorder Border { get; set; }

        // The PDF subtype a new annotation of this kind is written with (null: not written), and its own entries.
        internal virtual string Subtype => null;
        internal virtual void WriteEntries(PS.PdfDictionary d) { }

        /// <summary>Writes the entries every kind shares into the new annotation's dictionary.</summary>
        internal void WriteCommon(PS.PdfDictionary d)
        {
            dict = d;
            Name = name ?? Guid.NewGuid().ToString();
            if (author != null) Author = author;
            if (subject != null) Subject = subject;
            if (text != null) Text = text;
            d.Elements.SetString("/M", "D:" + DateTime.Now.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture));
            if (!color.IsEmpty && color.A > 0) d.Elements["/C"] = AnnotationTools.Rgb(color);
            if (!InnerColor.IsEmpty && InnerColor.A > 0) d.Elements["/IC"] = AnnotationTools.Rgb(InnerColor);
            if (Opacity < 1f) d.Elements.SetReal("/CA", Math.Max(0f, Opacity));
            if (Border != null)
            {
                var bs = new PS.PdfDictionary();
                bs.Elements.SetReal("/W", Border.Width);
                d.Elements["/BS"] = bs;
            }
        }

        /// <summary>A point given from the page's top-left corner, in PDF user space (from the bottom-left).</summary>
        internal IEnumerable<double> Pdf(PointF p) => new double[] { p.X, page.Size.Height - p.Y };
    }

    public class PdfAppearance
    {
        readonly PdfTemplate normal;
        internal PdfAppearance(SizeF size) { normal = new PdfTemplate(size); }
        public PdfTemplate Normal => normal;
    }

    /// <summary>A watermark annotation; its appearance is drawn through Appearance.Normal.Graphics.</summary>
    public class PdfWatermarkAnnotation : PdfAnnotation
    {
        public PdfWatermarkAnnotation(RectangleF rectangle) : base(rectangle) { Appearance = new PdfAppearance(rectangle.Size); }
        public PdfAppearance Appearance { get; }
        internal RectangleF InitialBounds => base.Bounds;
    }

    /// <summary>A sticky note (/Text).</summary>
    public class PdfPopupAnnotation : PdfAnnotation
    {
        public PdfPopupAnnotation(RectangleF bounds) : base(bounds) { }
        internal override string Subtype => "/Text";
        internal override void WriteEntries(PS.PdfDictionary d) { d.Elements.SetName("/Name", "/Comment"); d.Elements.SetBoolean("/Open", false); }
    }

    public class PdfRubberStampAnnotation : PdfAnnotation
    {
        public PdfRubberStampAnnotation(RectangleF bounds) : base(bounds) { }
        public PdfRubberStampAnnotationIcon Icon { get; set; }
        internal override string Subtype => "/Stamp";
        internal override void WriteEntries(PS.PdfDictionary d) => d.Elements.SetName("/Name", "/" + Icon);
    }

    /// <summary>Freehand strokes: each list holds x, y pairs from the page's top-left corner.</summary>
    public class PdfInkAnnotation : PdfAnnotation
    {
        public PdfInkAnnotation(RectangleF bounds, List<float> inkList) : base(bounds) { InkList = inkList; }
        public List<float> InkList { get; }
        internal override string Subtype => "/Ink";
        internal override void WriteEntries(PS.PdfDictionary d)
        {
            var points = new List<PointF>();
            for (int i = 0; i + 1 < InkList.Count; i += 2) points.Add(new PointF(InkList[i], InkList[i + 1]));
            var ink = new PS.PdfArray();
            ink.Elements.Add(AnnotationTools.Numbers(points.SelectMany(Pdf)));
            d.Elements["/InkList"] = ink;
        }
    }

    /// <summary>Free text (or a callout, with CalloutLines from the pointed spot to the box).</summary>
    public class PdfFreeTextAnnotation : PdfAnnotation
    {
        public PdfFreeTextAnnotation(RectangleF bounds) : base(bounds) { }
        public string MarkupText { get => Text; set => Text = value; }
        public PdfAnnotationIntent AnnotationIntent { get; set; }
        public PdfFont Font { get; set; }
        public PdfColor TextMarkupColor { get; set; }
        public PdfColor BorderColor { get; set; }
        public PointF[] CalloutLines { get; set; }
        internal override string Subtype => "/FreeText";
        internal override void WriteEntries(PS.PdfDictionary d)
        {
            string font = Font is PdfStandardFont sf && sf.FontFamily == PdfFontFamily.Courier ? "/Cour" : Font is PdfStandardFont tf && tf.FontFamily == PdfFontFamily.TimesRoman ? "/TiRo" : "/Helv";
            d.Elements.SetString("/DA", string.Format(CultureInfo.InvariantCulture, "{0} {1:0.##} Tf {2} rg {3} RG", font, Font?.Size ?? 12f,
                AnnotationTools.Components(TextMarkupColor), AnnotationTools.Components(BorderColor)));
            if (AnnotationIntent != PdfAnnotationIntent.None) d.Elements.SetName("/IT", "/" + AnnotationIntent);
            if (CalloutLines != null) d.Elements["/CL"] = AnnotationTools.Numbers(CalloutLines.SelectMany(Pdf));
        }
    }

    public class PdfTextMarkupAnnotation : PdfAnnotation
    {
        public PdfTextMarkupAnnotation(RectangleF bounds) : base(bounds) { }
        public PdfTextMarkupAnnotationType TextMarkupAnnotationType { get; set; }
        public PdfColor TextMarkupColor { get => Color; set => Color = value; }
        /// <summary>The marked words' boxes (from the page's top-left corner); the bounds when empty.</summary>
        public List<RectangleF> BoundsCollection { get; } = new List<RectangleF>();
        internal override string Subtype => TextMarkupAnnotationType == PdfTextMarkupAnnotationType.StrikeOut ? "/StrikeOut" : "/" + TextMarkupAnnotationType;
        internal override void WriteEntries(PS.PdfDictionary d)
        {
            var quads = (BoundsCollection.Count > 0 ? BoundsCollection : new List<RectangleF> { bounds }).SelectMany(r =>
                new[] { new PointF(r.Left, r.Top), new PointF(r.Right, r.Top), new PointF(r.Left, r.Bottom), new PointF(r.Right, r.Bottom) });
            d.Elements["/QuadPoints"] = AnnotationTools.Numbers(quads.SelectMany(Pdf));
        }
    }

    public class PdfCircleAnnotation : PdfAnnotation
    {
        public PdfCircleAnnotation(RectangleF bounds) : base(bounds) { }
        internal override string Subtype => "/Circle";
    }

    public class PdfRectangleAnnotation : PdfAnnotation
    {
        public PdfRectangleAnnotation(RectangleF bounds) : base(bounds) { }
        internal override string Subtype => "/Square";
    }

    /// <summary>A closed shape through Points (from the page's top-left corner).</summary>
    public class PdfPolygonAnnotation : PdfAnnotation
    {
        public PdfPolygonAnnotation(RectangleF bounds, PointF[] points) : base(bounds) { Points = points; }
        public PointF[] Points { get; }
        internal override string Subtype => "/Polygon";
        internal override void WriteEntries(PS.PdfDictionary d) => d.Elements["/Vertices"] = AnnotationTools.Numbers(Points.SelectMany(Pdf));
    }

    public class PdfPolyLineAnnotation : PdfPolygonAnnotation
    {
        public PdfPolyLineAnnotation(RectangleF bounds, PointF[] points) : base(bounds, points) { }
        internal override string Subtype => "/PolyLine";
    }

    /// <summary>A line from the first to the second point, with an open arrow at its end when EndArrow is set.</summary>
    public class PdfLineAnnotation : PdfPolygonAnnotation
    {
        public PdfLineAnnotation(RectangleF bounds, PointF start, PointF end) : base(bounds, new[] { start, end }) { }
        public bool EndArrow { get; set; }
        internal override string Subtype => "/Line";
        internal override void WriteEntries(PS.PdfDictionary d)
        {
            d.Elements["/L"] = AnnotationTools.Numbers(Points.SelectMany(Pdf));
            if (EndArrow)
            {
                var ends = new PS.PdfArray();
                ends.Elements.Add(new PS.PdfName("/None"));
                ends.Elements.Add(new PS.PdfName("/OpenArrow"));
                d.Elements["/LE"] = ends;
            }
        }
    }

    /// <summary>An annotation read from a page.</summary>
    public class PdfLoadedAnnotation : PdfAnnotation
    {
        internal PdfLoadedAnnotation() { }
    }

    public class PdfLoadedPopupAnnotation : PdfLoadedAnnotation { }
    public class PdfLoadedRubberStampAnnotation : PdfLoadedAnnotation { }
    public class PdfLoadedInkAnnotation : PdfLoadedAnnotation { }
    public class PdfLoadedCircleAnnotation : PdfLoadedAnnotation { }
    public class PdfLoadedRectangleAnnotation : PdfLoadedAnnotation { }
    public class PdfLoadedPolygonAnnotation : PdfLoadedAnnotation { }
    public class PdfLoadedPolyLineAnnotation : PdfLoadedAnnotation { }
    public class PdfLoadedLineAnnotation : PdfLoadedAnnotation { }
    public class PdfLoadedWatermarkAnnotation : PdfLoadedAnnotation { }
    public class PdfLoadedActionAnnotation : PdfLoadedAnnotation { }

    public class PdfLoadedFreeTextAnnotation : PdfLoadedAnnotation
    {
        public string MarkUpText { get => Text; set => Text = value; }
        public PdfAnnotationIntent AnnotationIntent => dict.Elements.GetName("/IT") == "/FreeTextTypeWriter" ? PdfAnnotationIntent.FreeTextTypeWriter : dict.Elements.GetName("/IT") == "/FreeTextCallout" ? PdfAnnotationIntent.FreeTextCallout : PdfAnnotationIntent.None;
    }

    public class PdfLoadedTextMarkupAnnotation : PdfLoadedAnnotation
    {
        public PdfTextMarkupAnnotationType TextMarkupAnnotationType
        {
            get
            {
                switch (dict.Elements.GetName("/Subtype"))
                {
                    case "/Underline": return PdfTextMarkupAnnotationType.Underline;
                    case "/StrikeOut": return PdfTextMarkupAnnotationType.StrikeOut;
                    case "/Squiggly": return PdfTextMarkupAnnotationType.Squiggly;
                    default: return PdfTextMarkupAnnotationType.Highlight;
                }
            }
        }
    }

    public class PdfLoadedLinkAnnotation : PdfLoadedAnnotation
    {
        public PdfDestination Destination => new PdfDestination(null);
    }

    public enum PdfAnnotationIntent { None, FreeTextCallout, FreeTextTypeWriter }
    public enum PdfTextMarkupAnnotationType { Highlight, Underline, StrikeOut, Squiggly }
    public enum PdfRubberStampAnnotationIcon { Approved, AsIs, Confidential, Departmental, Draft, Experimental, Expired, Final, ForComment, ForPublicRelease, NotApproved, NotForPublicRelease, Sold, TopSecret, Completed, Void, InformationOnly, PreliminaryResults }

    /// <summary>The annotations of a page: its /Annots array.</summary>
    public class PdfAnnotationCollection : PdfCollection
    {
        internal readonly PdfPageBase page;
        internal PdfAnnotationCollection(PdfPageBase page) { this.page = page; }

        PS.PdfArray Annots(bool create)
        {
            var a = page.inner.Elements.GetArray("/Annots");
            if (a == null && create)
            {
                a = new PS.PdfArray(page.owner.Inner);
                page.inner.Elements["/Annots"] = a;
            }
            return a;
        }

        public override int Count => Annots(false)?.Elements.Count ?? 0;

        public PdfAnnotation this[int index]
        {
            get
            {
                var d = Annots(false).Elements.GetDictionary(index);
                return AnnotationTools.Wrap(page, d);
            }
        }

        /// <summary>Adds a watermark annotation (appearance from its recorded drawing) or one of the kinds the viewer adds.</summary>
        public int Add(PdfAnnotation annotation)
        {
            if (annotation.Subtype != null)
            {
                var d = AnnotationTools.NewAnnotation(page, annotation.Subtype, annotation.bounds);
                annotation.page = page;
                annotation.WriteCommon(d);
                annotation.WriteEntries(d);
            }
            else if (annotation is PdfWatermarkAnnotation wm)
            {
                if (wm.Flatten)
                {
                    var r = wm.InitialBounds;
                    page.Graphics.DrawPdfTemplate(wm.Appearance.Normal, r.Location, r.Size);
                    return Count - 1;
                }
                page.owner.FlushGraphics();
                var d = AnnotationTools.NewAnnotation(page, "/Watermark", wm.InitialBounds);
                var ap = new PS.PdfDictionary(page.owner.Inner);
                ap.Elements["/N"] = AnnotationTools.FormFrom(page.owner.Inner, wm.Appearance.Normal).Reference;
                d.Elements["/AP"] = ap;
                wm.dict = d;
                wm.page = page;
            }
            if (page.owner is PdfLoadedDocument ld) ld.dirty = true;
            page.owner.Touch();
            return Count - 1;
        }

        public void Remove(PdfAnnotation annotation)
        {
            var a = Annots(false);
            if (a == null || annotation?.dict == null) return;
            for (int i = 0; i < a.Elements.Count; i++)
                if (ReferenceEquals(a.Elements.GetDictionary(i), annotation.dict)) { RemoveAt(i); return; }
        }

        public void RemoveAt(int index)
        {
            Annots(false)?.Elements.RemoveAt(index);
            if (page.owner is PdfLoadedDocument ld) ld.dirty = true;
            page.owner.Touch();
        }

        public void Clear()
        {
            page.inner.Elements.Remove("/Annots");
            page.owner.Touch();
        }

        /// <summary>Setting it true flattens every annotation of the page.</summary>
        public bool Flatten
        {
            get => false;
            set
            {
                if (!value) return;
                for (int i = Count - 1; i >= 0; i--)
                {
                    var d = Annots(false).Elements.GetDictionary(i);
                    if (d != null && d.Elements.GetName("/Subtype") != "/Widget" && d.Elements.GetName("/Subtype") != "/Popup")
                        AnnotationTools.FlattenOne(page, d);
                }
            }
        }

        internal override List<PdfAnnotation> Items()
        {
            var list = new List<PdfAnnotation>();
            for (int i = 0; i < Count; i++) list.Add(this[i]);
            return list;
        }
    }

    public class PdfLoadedAnnotationCollection : PdfAnnotationCollection
    {
        internal PdfLoadedAnnotationCollection(PdfPageBase page) : base(page) { }
    }

    /// <summary>Annotations collected from several places (only enumerated by the code).</summary>
    public abstract class PdfCollection : IEnumerable<PdfAnnotation>
    {
        internal abstract List<PdfAnnotation> Items();
        public virtual int Count => Items().Count;
        public IEnumerator<PdfAnnotation> GetEnumerator() => Items().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class PdfBorder
    {
        public PdfBorder() { }
        public PdfBorder(float horizontalRadius, float verticalRadius, float width) { HorizontalRadius = horizontalRadius; VerticalRadius = verticalRadius; Width = width; }
        public float HorizontalRadius { get; set; }
        public float VerticalRadius { get; set; }
        public float Width { get; set; } = 1f;
    }

    internal static class AnnotationTools
    {
        internal static PS.PdfRectangle PdfRect(PdfPageBase page, RectangleF r)
        {
            float h = page.Size.Height;
            return new PS.PdfRectangle(new XPoint(r.X, h - r.Bottom), new XPoint(r.Right, h - r.Y));
        }

        internal static PS.PdfArray Numbers(IEnumerable<double> values)
        {
            var a = new PS.PdfArray();
            foreach (double v in values) a.Elements.Add(new PS.PdfReal(Math.Round(v, 3)));
            return a;
        }

        internal static string Components(PdfColor c) => string.Format(CultureInfo.InvariantCulture, "{0:0.###} {1:0.###} {2:0.###}", c.R / 255.0, c.G / 255.0, c.B / 255.0);

        internal static PS.PdfArray Rgb(PdfColor c) => Numbers(new[] { c.R / 255.0, c.G / 255.0, c.B / 255.0 });

        internal static PdfColor ReadColor(PS.PdfDictionary d, string key)
        {
            var a = d.Elements.GetArray(key);
            if (a == null || a.Elements.Count != 3) return new PdfColor();
            Func<int, int> c = i => (int)Math.Round(a.Elements.GetReal(i) * 255);
            return new PdfColor(Color.FromArgb(c(0), c(1), c(2)));
        }

        internal static PS.PdfDictionary NewAnnotation(PdfPageBase page, string subtype, RectangleF bounds)
        {
            var doc = page.owner.Inner;
            var d = new PS.PdfDictionary(doc);
            d.Elements.SetName("/Type", "/Annot");
            d.Elements.SetName("/Subtype", subtype);
            d.Elements["/Rect"] = PdfRect(page, bounds);
            d.Elements.SetInteger("/F", 4);
            d.Elements["/P"] = page.inner.Reference;
            doc.Internals.AddObject(d);
            var annots = page.inner.Elements.GetArray("/Annots");
            if (annots == null)
            {
                annots = new PS.PdfArray(doc);
                page.inner.Elements["/Annots"] = annots;
            }
            annots.Elements.Add(d.Reference);
            return d;
        }

        /// <summary>A form XObject holding the template's drawing (PDFsharp XForm; its PDF object is read by reflection).</summary>
        internal static PS.PdfDictionary FormFrom(PS.PdfDocument doc, PdfTemplate template)
        {
            PdfDocumentBase.EnsureFonts();
            var form = new XForm(doc, new XSize(Math.Max(1, template.Width), Math.Max(1, template.Height)));
            using (var g = XGraphics.FromForm(form))
                template.Graphics.Replay(g);
            var pdfForm = (PS.PdfDictionary)typeof(XForm).GetField("_pdfForm", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            if (pdfForm.Reference == null) doc.Internals.AddObject(pdfForm);
            return pdfForm;
        }

        internal static PdfAnnotation Wrap(PdfPageBase page, PS.PdfDictionary d)
        {
            PdfAnnotation a;
            switch (d?.Elements.GetName("/Subtype"))
            {
                case "/Popup":
                case "/Text": a = new PdfLoadedPopupAnnotation(); break;
                case "/Stamp": a = new PdfLoadedRubberStampAnnotation(); break;
                case "/Ink": a = new PdfLoadedInkAnnotation(); break;
                case "/FreeText": a = new PdfLoadedFreeTextAnnotation(); break;
                case "/Highlight":
                case "/Underline":
                case "/StrikeOut":
                case "/Squiggly": a = new PdfLoadedTextMarkupAnnotation(); break;
                case "/Circle": a = new PdfLoadedCircleAnnotation(); break;
                case "/Square": a = new PdfLoadedRectangleAnnotation(); break;
                case "/Polygon": a = new PdfLoadedPolygonAnnotation(); break;
                case "/PolyLine": a = new PdfLoadedPolyLineAnnotation(); break;
                case "/Line": a = new PdfLoadedLineAnnotation(); break;
                case "/Watermark": a = new PdfLoadedWatermarkAnnotation(); break;
                case "/Link":
                    var action = d.Elements.GetDictionary("/A");
                    a = action == null || action.Elements.GetName("/S") == "/GoTo" ? (PdfAnnotation)new PdfLoadedLinkAnnotation() : new PdfLoadedActionAnnotation();
                    break;
                default: a = new PdfLoadedAnnotation(); break;
            }
            a.dict = d;
            a.page = page;
            return a;
        }

        /// <summary>Draws the annotation's normal appearance into the page content, then removes the annotation.</summary>
        internal static void FlattenOne(PdfPageBase page, PS.PdfDictionary d)
        {
            page.owner.FlushGraphics();
            var ap = d.Elements.GetDictionary("/AP");
            var n = ap?.Elements.GetDictionary("/N");
            if (n != null && n.Elements.GetName("/Subtype") == "/Form" && n.Reference != null)
            {
                var res = page.inner.Resources;
                var xobjects = res.Elements.GetDictionary("/XObject");
                if (xobjects == null)
                {
                    xobjects = new PS.PdfDictionary(page.owner.Inner);
                    res.Elements["/XObject"] = xobjects;
                }
                int k = 1;
                while (xobjects.Elements.ContainsKey("/Fl" + k)) k++;
                xobjects.Elements["/Fl" + k] = n.Reference;
                var rect = d.Elements.GetRectangle("/Rect");
                var bbox = n.Elements.GetRectangle("/BBox");
                double sx = bbox.Width > 0 ? rect.Width / bbox.Width : 1, sy = bbox.Height > 0 ? rect.Height / bbox.Height : 1;
                string cm = string.Format(CultureInfo.InvariantCulture, "q {0:0.####} 0 0 {1:0.####} {2:0.####} {3:0.####} cm /Fl{4} Do Q\n", sx, sy, rect.X1 - bbox.X1 * sx, rect.Y1 - bbox.Y1 * sy, k);
                page.inner.Contents.AppendContent().CreateStream(Encoding.ASCII.GetBytes(cm));
            }
            var annots = page.inner.Elements.GetArray("/Annots");
            if (annots != null)
                for (int i = 0; i < annots.Elements.Count; i++)
                    if (ReferenceEquals(annots.Elements.GetDictionary(i), d)) { annots.Elements.RemoveAt(i); break; }
            if (page.owner is PdfLoadedDocument ld) ld.dirty = true;
            page.owner.Touch();
        }
    }

    // ---- bookmarks (PDFsharp outlines) ----

    public class PdfBookmarkBase : IEnumerable<PdfBookmark>
    {
        internal readonly PdfDocumentBase doc;
        internal readonly PS.PdfOutline outline;

        internal PdfBookmarkBase(PdfDocumentBase doc, PS.PdfOutline outline) { this.doc = doc; this.outline = outline; }

        PS.PdfOutlineCollection Items => outline == null ? doc.Inner.Outlines : outline.Outlines;

        public int Count => Items.Count;
        public PdfBookmark this[int index] => new PdfBookmark(doc, Items[index]);

        public PdfBookmark Add(string title)
        {
            var o = new PS.PdfOutline { Title = title ?? "" };
            if (doc.Inner.PageCount > 0) o.DestinationPage = doc.Inner.Pages[0];
            Items.Add(o);
            doc.Touch();
            if (doc is PdfLoadedDocument ld) ld.dirty = true;
            return new PdfBookmark(doc, o);
        }

        public void Remove(PdfBookmark bookmark)
        {
            var o = Items.FirstOrDefault(x => ReferenceEquals(x, bookmark?.outline));
            if (o != null) Items.Remove(o);
            if (doc is PdfLoadedDocument ld) ld.dirty = true;
        }

        /// <summary>Removes the first bookmark of that title, at any depth below this one.</summary>
        public void Remove(string title)
        {
            var o = Items.FirstOrDefault(x => x.Title == title);
            if (o != null) Items.Remove(o);
            else
                foreach (PdfBookmark child in this)
                    if (child.Find(title)) { child.Remove(title); break; }
            if (doc is PdfLoadedDocument ld) ld.dirty = true;
        }

        bool Find(string title) => Items.Any(x => x.Title == title) || this.Any(child => child.Find(title));

        public void RemoveAt(int index) { Items.RemoveAt(index); if (doc is PdfLoadedDocument ld) ld.dirty = true; }

        public void Clear() { Items.Clear(); if (doc is PdfLoadedDocument ld) ld.dirty = true; }

        public bool Contains(PdfBookmark bookmark) => Items.Any(x => ReferenceEquals(x, bookmark?.outline));

        public IEnumerator<PdfBookmark> GetEnumerator() => Items.ToList().Select(o => new PdfBookmark(doc, o)).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class PdfBookmark : PdfBookmarkBase
    {
        internal PdfBookmark(PdfDocumentBase doc, PS.PdfOutline outline) : base(doc, outline) { }

        public string Title { get => outline.Title; set => outline.Title = value ?? ""; }

        public PdfDestination Destination
        {
            get
            {
                var p = outline.DestinationPage;
                if (p == null) return null;
                // The page's place in the document the outline was read from: a save reads the document anew
                // (Reload), and a bookmark held from before it keeps its page.
                int i = 0;
                foreach (PS.PdfPage q in (p.Owner ?? doc.Inner).Pages) { if (ReferenceEquals(q, p)) break; i++; }
                if (i >= doc.pageList.Count) return null;
                return new PdfDestination(doc.pageList[i]);
            }
            set
            {
                if (value?.Page != null) outline.DestinationPage = value.Page.inner;
                if (doc is PdfLoadedDocument ld) ld.dirty = true;
            }
        }

        PdfNamedDestination named;

        /// <summary>For a read bookmark whose /Dest is a name: that name and the page it names (/Dests or /Names /Dests).</summary>
        public PdfNamedDestination NamedDestination
        {
            get
            {
                if (named != null) return named;
                var dest = outline.Elements["/Dest"];
                if (dest is PdfSharp.Pdf.Advanced.PdfReference r) dest = r.Value;
                string name = (dest as PS.PdfString)?.Value ?? (dest as PS.PdfName)?.Value.TrimStart('/');
                if (name == null) return null;
                var target = FindNamed(name);
                var pageRef = (target as PS.PdfArray)?.Elements.GetReference(0) ?? (target as PS.PdfDictionary)?.Elements.GetArray("/D")?.Elements.GetReference(0);
                var page = doc.pageList.FirstOrDefault(p => ReferenceEquals(p.inner.Reference, pageRef));
                return page == null ? null : new PdfNamedDestination(name) { Destination = new PdfDestination(page) };
            }
            set { named = value; }
        }

        PS.PdfItem FindNamed(string name)
        {
            var catalog = doc.Inner.Internals.Catalog;
            var old = catalog.Elements.GetDictionary("/Dests");
            if (old != null && old.Elements.ContainsKey("/" + name)) return Resolve(old.Elements["/" + name]);
            return SearchTree(catalog.Elements.GetDictionary("/Names")?.Elements.GetDictionary("/Dests"), name, 0);
        }

        static PS.PdfItem Resolve(PS.PdfItem item) => item is PdfSharp.Pdf.Advanced.PdfReference r ? r.Value : item;

        static PS.PdfItem SearchTree(PS.PdfDictionary node, string name, int depth)
        {
            if (node == null || depth > 32) return null;
            var names = node.Elements.GetArray("/Names");
            if (names != null)
                for (int i = 0; i + 1 < names.Elements.Count; i += 2)
                    if ((Resolve(names.Elements[i]) as PS.PdfString)?.Value == name) return Resolve(names.Elements[i + 1]);
            var kids = node.Elements.GetArray("/Kids");
            if (kids != null)
                for (int i = 0; i < kids.Elements.Count; i++)
                {
                    var found = SearchTree(kids.Elements.GetDictionary(i), name, depth + 1);
                    if (found != null) return found;
                }
            return null;
        }
    }

    public class PdfNamedDestination
    {
        public PdfNamedDestination(string title) { Title = title; }
        public string Title { get; set; }
        public PdfDestination Destination { get; set; }
    }

    public class PdfDestination
    {
        public PdfDestination(PdfPageBase page) { Page = page; }
        public PdfPageBase Page { get; set; }
        public int PageIndex => Page == null ? -1 : Page.Index;
        public PdfAnnotation DestinationAnnotation { get; set; }
    }
}
