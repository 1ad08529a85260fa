// Stand-in for the enums of Syncfusion.Windows.PdfViewer (Syncfusion.PdfViewer.WPF, not served): the values the
// editor names, and the free-text and stamp tools that its PDFActionManager sets. PdfViewerAnnotationMode is the top-level enum; PdfDocumentView.PdfViewerAnnotationMode (nested,
// in PdfDocumentView.cs) repeats its values as constants of this same type, so both spellings assign and compare.
namespace Syncfusion.Windows.PdfViewer
{
    public enum PdfViewerAnnotationMode
    {
        None,
        Highlight,
        Underline,
        Strikethrough,
        Squiggly,
        Rectangle,
        Circle,
        Polygon,
        Polyline,
        Line,
        Ink,
        InkEraser,
        StickyNote,
        DigitalSignature,
        CropPages,
        FreeText,
        Stamp
    }

    public enum ZoomMode { Default, FitPage, FitWidth }

    public enum PdfViewerCursorMode { SelectTool, HandTool }

    public enum PdfViewerPrintOrientation { Auto, Portrait, Landscape }

    public enum PdfViewerPrintSize { ActualSize, Fit, CustomScale }

    public enum AnnotationChangedAction { Add, Remove, Select, Deselect }
}
