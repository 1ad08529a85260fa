// Stand-in for Syncfusion.Pdf.PdfTextWebLink (Syncfusion.Pdf.Base) as the code uses it: draws its text (in the pen's colour
// when it has a pen and no brush; underlined when DrawTextMarkUp) through the given graphics (PDFsharp 6.2.4); unless
// flattened, a URI link annotation is added to the page the graphics draw on.
using System.Drawing;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Interactive;
using Syncfusion.Pdf.Parsing;

namespace Syncfusion.Pdf
{
    public class PdfTextWebLink
    {
        public string Text { get; set; }
        public string Url { get; set; }
        public PdfFont Font { get; set; }
        public PdfPen Pen { get; set; }
        public PdfBrush Brush { get; set; }
        public Color Color { get; set; } = Color.Blue;
        public RectangleF Bounds { get; set; }
        public bool DrawTextMarkUp { get; set; }
        public bool Flatten { get; set; }
        public AnnotationDataFormat DataFormat { get; set; }
        public PdfBorder Border { get; set; }
        public TextWebLinkIcon Icon { get; set; }

        public void DrawTextWebLink(PdfGraphics graphics, PointF location)
        {
            var font = Font ?? new PdfStandardFont(PdfFontFamily.Helvetica, 10);
            var brush = Brush ?? new PdfSolidBrush(Pen?.Color ?? Color);
            if (!string.IsNullOrEmpty(Text))
            {
                graphics.DrawString(Text, font, brush, location.X, location.Y);
                if (DrawTextMarkUp)
                {
                    var size = font.MeasureString(Text);
                    graphics.DrawLine(Pen ?? new PdfPen(Color), location.X, location.Y + size.Height, location.X + size.Width, location.Y + size.Height);
                }
            }
            var page = graphics.Page;
            if (!Flatten && page != null && !string.IsNullOrEmpty(Url))
            {
                var size = string.IsNullOrEmpty(Text) ? Bounds.Size : font.MeasureString(Text);
                var d = AnnotationTools.NewAnnotation(page, "/Link", new RectangleF(location, size));
                var a = new PdfSharp.Pdf.PdfDictionary(page.owner.Inner);
                a.Elements.SetName("/S", "/URI");
                a.Elements.SetString("/URI", Url);
                d.Elements["/A"] = a;
            }
        }
    }
}
