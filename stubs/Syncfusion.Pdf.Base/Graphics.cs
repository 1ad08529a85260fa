// Stand-in for Syncfusion.Pdf.Graphics (Syncfusion.Pdf.Base): PdfGraphics, fonts, brushes, pens, images, templates,
// tiling brush, string format and unit converter. Drawing goes to PDFsharp 6.2.4's XGraphics. A page's graphics draw
// straight into the page; the graphics of a template, a tiling brush or an annotation appearance record their drawing
// and replay it where they are placed (the tiling brush is emulated by drawing its cell in a loop).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Pdf.IO;
using PS = PdfSharp.Pdf;

namespace Syncfusion.Pdf.Graphics
{
    public class PdfGraphics
    {
        readonly PdfPageBase page;
        readonly Action onClose;
        XGraphics live;
        internal bool closed;
        internal readonly List<Action<XGraphics>> ops = new List<Action<XGraphics>>();
        readonly Stack<XGraphicsState> states = new Stack<XGraphicsState>();
        readonly Stack<float> alphas = new Stack<float>();
        float alpha = 1f;
        readonly SizeF size;
        readonly PdfMargins margins;

        /// <summary>Graphics drawing into a page.</summary>
        internal PdfGraphics(PdfPageBase page, Action onClose)
        {
            this.page = page;
            this.onClose = onClose;
            size = page.Size;
            if (page is PdfPage np && np.settings != null && onClose == null)
            {
                margins = np.settings.Margins;
                size = np.GetClientSize();
            }
        }

        /// <summary>Graphics recording its drawing (templates, brushes, appearances).</summary>
        internal PdfGraphics(SizeF size) { this.size = size; }

        public SizeF ClientSize => size;
        internal PdfPageBase Page => page;

        void Do(Action<XGraphics> op)
        {
            if (page == null) { ops.Add(op); return; }
            if (live == null)
            {
                PdfDocumentBase.EnsureFonts();
                foreach (var other in page.owner.liveGraphics.Where(g => g.page == page).ToList())
                {
                    other.Close();
                    page.owner.liveGraphics.Remove(other);
                }
                live = XGraphics.FromPdfPage(page.inner, XGraphicsPdfPageOptions.Append);
                if (margins != null && (margins.Left != 0 || margins.Top != 0))
                    live.TranslateTransform(margins.Left, margins.Top);
                page.owner.liveGraphics.Add(this);
                page.owner.Touch();
                if (page.owner is Parsing.PdfLoadedDocument ld) ld.dirty = true;
            }
            op(live);
        }

        internal void Replay(XGraphics g)
        {
            states.Clear();
            foreach (var op in ops) op(g);
        }

        internal void Close()
        {
            if (live == null) return;
            live.Dispose();
            live = null;
            closed = true;
            states.Clear();
            onClose?.Invoke();
        }

        public void Save()
        {
            alphas.Push(alpha);
            Do(g => states.Push(g.Save()));
        }

        public void Restore()
        {
            if (alphas.Count > 0) alpha = alphas.Pop();
            Do(g => { if (states.Count > 0) g.Restore(states.Pop()); });
        }

        public void TranslateTransform(float offsetX, float offsetY) => Do(g => g.TranslateTransform(offsetX, offsetY));
        public void RotateTransform(float angle) => Do(g => g.RotateTransform(angle));

        /// <summary>Applied to the colours of what is drawn afterwards (PDFsharp writes them with an alpha).</summary>
        public void SetTransparency(float value) { alpha = Math.Max(0f, Math.Min(1f, value)); }

        public void DrawString(string s, PdfFont font, PdfBrush brush, float x, float y) => DrawString(s, font, null, brush, x, y, null);
        public void DrawString(string s, PdfFont font, PdfBrush brush, PointF point) => DrawString(s, font, null, brush, point.X, point.Y, null);

        public void DrawString(string s, PdfFont font, PdfPen pen, PdfBrush brush, float x, float y, PdfStringFormat format)
        {
            var b = (brush ?? PdfBrushes.Black).ToXBrush(alpha);
            var xf = font.XFont;
            Do(g => g.DrawString(s ?? "", xf, b, x, y, XStringFormats.TopLeft));
        }

        public void DrawString(string s, PdfFont font, PdfBrush brush, RectangleF layoutRectangle) => DrawString(s, font, null, brush, layoutRectangle, null);

        public void DrawString(string s, PdfFont font, PdfPen pen, PdfBrush brush, RectangleF rect, PdfStringFormat format)
        {
            var b = (brush ?? PdfBrushes.Black).ToXBrush(alpha);
            var xf = font.XFont;
            var r = new XRect(rect.X, rect.Y, rect.Width <= 0 ? 10000 : rect.Width, rect.Height <= 0 ? 10000 : rect.Height);
            Do(g =>
            {
                double top = r.Y;
                if (format != null && format.LineAlignment != PdfVerticalAlignment.Top && rect.Height > 0)
                {
                    double textH = g.MeasureString(s ?? "", xf).Height;
                    top = format.LineAlignment == PdfVerticalAlignment.Middle ? r.Y + (r.Height - textH) / 2 : r.Bottom - textH;
                }
                var tf = new XTextFormatter(g);
                if (format != null)
                    tf.Alignment = format.Alignment == PdfTextAlignment.Center ? XParagraphAlignment.Center : format.Alignment == PdfTextAlignment.Right ? XParagraphAlignment.Right : XParagraphAlignment.Left;
                tf.DrawString(s ?? "", xf, b, new XRect(r.X, top, r.Width, r.Height), XStringFormats.TopLeft);
            });
        }

        public void DrawRectangle(PdfBrush brush, RectangleF rect) => DrawRectangle(null, brush, rect.X, rect.Y, rect.Width, rect.Height);
        public void DrawRectangle(PdfPen pen, PdfBrush brush, RectangleF rect) => DrawRectangle(pen, brush, rect.X, rect.Y, rect.Width, rect.Height);
        public void DrawRectangle(PdfBrush brush, float x, float y, float width, float height) => DrawRectangle(null, brush, x, y, width, height);

        public void DrawRectangle(PdfPen pen, PdfBrush brush, float x, float y, float width, float height)
        {
            if (brush is PdfTilingBrush tiling)
            {
                var cell = tiling.Size;
                Do(g =>
                {
                    var outer = g.Save();
                    g.IntersectClip(new XRect(x, y, width, height));
                    for (float ty = y; ty < y + height; ty += Math.Max(1, cell.Height))
                        for (float tx = x; tx < x + width; tx += Math.Max(1, cell.Width))
                        {
                            var st = g.Save();
                            g.TranslateTransform(tx, ty);
                            tiling.Graphics.Replay(g);
                            g.Restore(st);
                        }
                    g.Restore(outer);
                });
                brush = null;
                if (pen == null) return;
            }
            var xp = pen?.ToXPen(alpha);
            var xb = brush?.ToXBrush(alpha);
            Do(g =>
            {
                if (xp != null && xb != null) g.DrawRectangle(xp, xb, x, y, width, height);
                else if (xb != null) g.DrawRectangle(xb, x, y, width, height);
                else if (xp != null) g.DrawRectangle(xp, x, y, width, height);
            });
        }

        public void DrawLine(PdfPen pen, float x1, float y1, float x2, float y2)
        {
            var xp = pen.ToXPen(alpha);
            Do(g => g.DrawLine(xp, x1, y1, x2, y2));
        }

        public void DrawImage(PdfImage image, PointF point) => DrawImage(image, point.X, point.Y, image.Width * 0.75f, image.Height * 0.75f);
        public void DrawImage(PdfImage image, float x, float y) => DrawImage(image, x, y, image.Width * 0.75f, image.Height * 0.75f);
        public void DrawImage(PdfImage image, PointF point, SizeF size) => DrawImage(image, point.X, point.Y, size.Width, size.Height);
        public void DrawImage(PdfImage image, RectangleF rect) => DrawImage(image, rect.X, rect.Y, rect.Width, rect.Height);

        public void DrawImage(PdfImage image, float x, float y, float width, float height)
        {
            byte[] bytes = alpha < 1f ? image.WithAlpha(alpha) : image.Bytes;
            Do(g =>
            {
                using (var xi = XImage.FromStream(new MemoryStream(bytes)))
                    g.DrawImage(xi, x, y, width, height);
            });
        }

        public void DrawPdfTemplate(PdfTemplate template, PointF location) => DrawPdfTemplate(template, location, template.Size);

        public void DrawPdfTemplate(PdfTemplate template, PointF location, SizeF size)
        {
            Do(g =>
            {
                var st = g.Save();
                g.TranslateTransform(location.X, location.Y);
                if (template.Width > 0 && template.Height > 0)
                    g.ScaleTransform(size.Width / template.Width, size.Height / template.Height);
                template.Graphics.Replay(g);
                g.Restore(st);
            });
        }
    }

    public enum PdfGraphicsUnit { Centimeter, Pica, Pixel, Point, Inch, Document, Millimeter }

    /// <summary>Plain unit arithmetic (96 pixels per inch, 72 points per inch).</summary>
    public class PdfUnitConvertor
    {
        readonly float dpi;
        public PdfUnitConvertor() : this(96f) { }
        public PdfUnitConvertor(float dpi) { this.dpi = dpi; }

        float PerInch(PdfGraphicsUnit unit)
        {
            switch (unit)
            {
                case PdfGraphicsUnit.Centimeter: return 2.54f;
                case PdfGraphicsUnit.Millimeter: return 25.4f;
                case PdfGraphicsUnit.Inch: return 1f;
                case PdfGraphicsUnit.Pica: return 6f;
                case PdfGraphicsUnit.Document: return 300f;
                case PdfGraphicsUnit.Pixel: return dpi;
                default: return 72f;
            }
        }

        public float ConvertFromPixels(float value, PdfGraphicsUnit to) => value / dpi * PerInch(to);
        public PointF ConvertFromPixels(PointF p, PdfGraphicsUnit to) => new PointF(ConvertFromPixels(p.X, to), ConvertFromPixels(p.Y, to));
        public SizeF ConvertFromPixels(SizeF s, PdfGraphicsUnit to) => new SizeF(ConvertFromPixels(s.Width, to), ConvertFromPixels(s.Height, to));
        public RectangleF ConvertFromPixels(RectangleF r, PdfGraphicsUnit to) => new RectangleF(ConvertFromPixels(r.Location, to), ConvertFromPixels(r.Size, to));
    }

    public struct PdfColor
    {
        readonly bool set;
        public PdfColor(Color color) { A = color.A; R = color.R; G = color.G; B = color.B; set = true; }
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }
        public bool IsEmpty => !set;
        public static implicit operator PdfColor(Color color) => new PdfColor(color);
        internal XColor ToX(float alpha) => XColor.FromArgb((int)(A * alpha), R, G, B);
    }

    public abstract class PdfBrush
    {
        internal abstract XBrush ToXBrush(float alpha);
    }

    public class PdfSolidBrush : PdfBrush
    {
        public PdfSolidBrush(PdfColor color) { Color = color; }
        public PdfSolidBrush(Color color) { Color = color; }
        public PdfColor Color { get; set; }
        internal override XBrush ToXBrush(float alpha) => new XSolidBrush(Color.ToX(alpha));
    }

    public static class PdfBrushes
    {
        public static PdfBrush Black => new PdfSolidBrush(Color.Black);
        public static PdfBrush White => new PdfSolidBrush(Color.White);
        public static PdfBrush Gray => new PdfSolidBrush(Color.Gray);
    }

    /// <summary>A cell drawn once and repeated over the filled area (a loop, PDFsharp has no pattern brush).</summary>
    public class PdfTilingBrush : PdfBrush
    {
        public PdfTilingBrush(RectangleF rectangle) { Size = rectangle.Size; Graphics = new PdfGraphics(Size); }
        public PdfTilingBrush(Rectangle rectangle) : this((RectangleF)rectangle) { }
        public PdfGraphics Graphics { get; }
        public SizeF Size { get; }
        internal override XBrush ToXBrush(float alpha) => new XSolidBrush(XColors.Transparent);
    }

    public class PdfPen
    {
        public PdfPen(Color color) { Color = color; }
        public PdfColor Color { get; set; }
        public float Width { get; set; } = 1f;
        internal XPen ToXPen(float alpha) => new XPen(Color.ToX(alpha), Width);
    }

    public static class PdfPens
    {
        public static PdfPen Black => new PdfPen(Color.Black);
        public static PdfPen White => new PdfPen(Color.White);
    }

    public enum PdfFontFamily { Helvetica, Courier, TimesRoman, Symbol, ZapfDingbats }

    [Flags]
    public enum PdfFontStyle { Regular = 0, Bold = 1, Italic = 2, Underline = 4, Strikeout = 8 }

    /// <summary>A font: PDFsharp's XFont over the stand-ins' font resolver (DejaVu on Linux).</summary>
    public abstract class PdfFont
    {
        XFont xfont;
        internal PdfFont(string family, float size, PdfFontStyle style) { Family = family; Size = size; Style = style; }

        internal string Family { get; }
        public float Size { get; }
        public PdfFontStyle Style { get; }
        public bool Bold => (Style & PdfFontStyle.Bold) != 0;
        public bool Italic => (Style & PdfFontStyle.Italic) != 0;

        internal XFont XFont
        {
            get
            {
                if (xfont == null)
                {
                    PdfDocumentBase.EnsureFonts();
                    var st = (Bold ? XFontStyleEx.Bold : 0) | (Italic ? XFontStyleEx.Italic : 0);
                    xfont = new XFont(Family, Size <= 0 ? 1 : Size, st);
                }
                return xfont;
            }
        }

        public SizeF MeasureString(string text)
        {
            var g = XGraphics.CreateMeasureContext(new XSize(10000, 10000), XGraphicsUnit.Point, XPageDirection.Downwards, null);
            var s = g.MeasureString(text ?? "", XFont);
            return new SizeF((float)s.Width, (float)s.Height);
        }

    }

    public class PdfStandardFont : PdfFont
    {
        public PdfStandardFont(PdfFontFamily fontFamily, float size) : this(fontFamily, size, PdfFontStyle.Regular) { }
        public PdfStandardFont(PdfFontFamily fontFamily, float size, PdfFontStyle style) : base(fontFamily == PdfFontFamily.TimesRoman ? "Times New Roman" : fontFamily == PdfFontFamily.Courier ? "Courier New" : "Arial", size, style) { FontFamily = fontFamily; }
        public PdfFontFamily FontFamily { get; }
    }

    public class PdfTrueTypeFont : PdfFont
    {
        public PdfTrueTypeFont(Font font) : this(font, font.SizeInPoints) { }
        public PdfTrueTypeFont(Font font, float size) : this(font, font.Style, size, false, true) { }
        public PdfTrueTypeFont(Font font, FontStyle style, float size, bool unicode, bool embed)
            : base(font.Name, size, ((style & FontStyle.Bold) != 0 ? PdfFontStyle.Bold : 0) | ((style & FontStyle.Italic) != 0 ? PdfFontStyle.Italic : 0)) { }
    }

    public enum PdfTextAlignment { Left, Center, Right, Justify }
    public enum PdfVerticalAlignment { Top, Middle, Bottom }

    public class PdfStringFormat
    {
        public PdfStringFormat() { }
        public PdfTextAlignment Alignment { get; set; }
        public PdfVerticalAlignment LineAlignment { get; set; }
        public float LineSpacing { get; set; }
    }

    /// <summary>An image kept as PNG or JPEG bytes; sizes in pixels.</summary>
    public abstract class PdfImage
    {
        internal byte[] Bytes;
        public int Width { get; protected set; }
        public int Height { get; protected set; }
        public float HorizontalResolution { get; protected set; } = 96;
        public float VerticalResolution { get; protected set; } = 96;
        public SizeF PhysicalDimension => new SizeF(Width * 72f / HorizontalResolution, Height * 72f / VerticalResolution);

        internal void Load(Image img)
        {
            Width = img.Width;
            Height = img.Height;
            if (img.HorizontalResolution > 0) HorizontalResolution = img.HorizontalResolution;
            if (img.VerticalResolution > 0) VerticalResolution = img.VerticalResolution;
            var ms = new MemoryStream();
            bool jpeg = img.RawFormat.Guid == ImageFormat.Jpeg.Guid;
            img.Save(ms, jpeg ? ImageFormat.Jpeg : ImageFormat.Png);
            Bytes = ms.ToArray();
        }

        /// <summary>The image as a PNG whose pixels carry the given opacity.</summary>
        internal byte[] WithAlpha(float alpha)
        {
            using (var src = Image.FromStream(new MemoryStream(Bytes)))
            using (var bmp = new Bitmap(src.Width, src.Height, PixelFormat.Format32bppArgb))
            {
                using (var g = System.Drawing.Graphics.FromImage(bmp))
                {
                    var cm = new ColorMatrix { Matrix33 = alpha };
                    var ia = new ImageAttributes();
                    ia.SetColorMatrix(cm);
                    g.DrawImage(src, new Rectangle(0, 0, src.Width, src.Height), 0, 0, src.Width, src.Height, GraphicsUnit.Pixel, ia);
                }
                var ms = new MemoryStream();
                bmp.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        public static PdfImage FromFile(string path) => new PdfBitmap(path);
        public static PdfImage FromImage(Image image) => new PdfBitmap(image);
    }

    public class PdfBitmap : PdfImage
    {
        public PdfBitmap(string path) { using (var img = Image.FromStream(new MemoryStream(File.ReadAllBytes(path)))) Load(img); }
        public PdfBitmap(Stream stream) { if (stream.CanSeek) stream.Position = 0; using (var img = Image.FromStream(stream)) Load(img); }
        public PdfBitmap(Image image) { Load(image); }
    }

    /// <summary>A reusable drawing: recorded drawing of its own, or one page of a document (XPdfForm).</summary>
    public class PdfTemplate
    {
        public PdfTemplate(SizeF size) { Size = size; Graphics = new PdfGraphics(size); }

        public PdfGraphics Graphics { get; }
        public SizeF Size { get; }
        public float Width => Size.Width;
        public float Height => Size.Height;

        /// <summary>The page's current content, copied to a one-page document and drawn as an XPdfForm.</summary>
        internal static PdfTemplate FromPage(PdfPageBase page)
        {
            var src = page.owner.ImportSource();
            var one = new PS.PdfDocument();
            one.AddPage(src.Pages[page.Index]);
            var ms = new MemoryStream();
            one.Save(ms, false);
            byte[] bytes = ms.ToArray();
            var t = new PdfTemplate(page.Size);
            t.Graphics.ops.Add(g =>
            {
                using (var form = XPdfForm.FromStream(new MemoryStream(bytes)))
                    g.DrawImage(form, 0, 0, t.Width, t.Height);
            });
            return t;
        }
    }
}
