// Stand-in for the viewer's printer and annotation settings (Syncfusion.PdfViewer.WPF, not served): the stand-in
// viewer prints nothing; the annotation settings of each tool are what it writes into an annotation the user adds.
using System.Windows.Media;
using Syncfusion.Pdf.Interactive;

namespace Syncfusion.Windows.PdfViewer
{
    public class PdfViewerPrinterSettings
    {
        public PdfViewerPrintOrientation PageOrientation { get; set; }
        public PdfViewerPrintSize PageSize { get; set; }
        public int Copies { get; set; } = 1;
        public bool ShowPrintStatusDialog { get; set; } = true;
        public float ScalePercentage { get; set; } = 100;
    }

    /// <summary>How one annotation tool draws: Color is the markup, line, border or icon colour.</summary>
    public class AnnotationSettings
    {
        public Color Color { get; set; } = Colors.Black;
        public Color FillColor { get; set; } = Colors.Transparent;
        public Color FontColor { get; set; } = Colors.Black;
        /// <summary>0 (clear) to 1 (opaque).</summary>
        public float Opacity { get; set; } = 1f;
        public float Thickness { get; set; } = 1f;
        public string FontFamily { get; set; } = "Helvetica";
        public float FontSize { get; set; } = 12f;
        public bool IsCallout { get; set; }
        public bool LineEndArrow { get; set; }
        public PdfRubberStampAnnotationIcon Icon { get; set; }
    }

    public class FreeTextAnnotationSettings : AnnotationSettings
    {
    }
}
