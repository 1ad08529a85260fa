// Stand-in for the event argument types of Syncfusion.Windows.PdfViewer (not served): the members the editor's
// handlers read. PdfDocumentView raises the page click and annotation events from the mouse (see there); text
// selection and form-field clicks are not raised (it shows no text and no fields).
using System;
using System.Drawing;

namespace Syncfusion.Windows.PdfViewer
{
    public class PageClickedEventArgs : EventArgs
    {
        public int PageIndex { get; set; }
        public System.Windows.Point Position { get; set; }
    }

    public class ZoomEventArgs : EventArgs
    {
        public int ZoomPercentage { get; set; }
    }

    public class TextSelectionCompletedEventArgs : EventArgs { }

    public class FormFieldClickedEventArgs : EventArgs { }

    public class RedactionEventArgs : EventArgs { }

    public class InkAnnotationChangedEventArgs : EventArgs
    {
        public AnnotationChangedAction Action { get; set; }
    }

    public class TextMarkupAnnotationChangedEventArgs : EventArgs
    {
        public AnnotationChangedAction Action { get; set; }
    }

    public class StickyNoteAnnotationChangedEventArgs : EventArgs
    {
        public AnnotationChangedAction Action { get; set; }
    }

    public class FreeTextAnnotationChangedEventArgs : EventArgs
    {
        public AnnotationChangedAction Action { get; set; }
    }

    public class ShapeAnnotationChangedEventArgs : EventArgs
    {
        public AnnotationChangedAction Action { get; set; }
        public string Name { get; set; }
        public RectangleF NewBounds { get; set; }
    }
}
