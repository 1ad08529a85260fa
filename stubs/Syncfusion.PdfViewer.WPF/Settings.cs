// Stand-in for the viewer's printer and free-text settings (Syncfusion.PdfViewer.WPF, not served): values are kept;
// the stand-in viewer prints nothing and draws no free text.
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

    public class FreeTextAnnotationSettings
    {
        public float FontSize { get; set; }
    }
}
