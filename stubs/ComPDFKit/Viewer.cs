// Stand-in for ComPDFKit's PDF viewer control (ComPDFKitViewer.PdfViewer.CPDFViewer), which is not served: a plain
// WPF control that renders no pages (it shows one line saying so). What it opens and changes is its CPDFDocument,
// which acts on the PDF for real (PDFsharp); zoom, current page and the edit-create mode are only kept as values.
using ComPDFKit.PDFDocument;
using ComPDFKit.PDFPage;
using System.Windows.Controls;

namespace ComPDFKitViewer.PdfViewer
{
    public class CPDFViewer : ContentControl
    {
        public CPDFViewer()
        {
            Content = "PDF viewer stand-in: pages are not rendered.";
        }

        public CPDFDocument Document { get; private set; }
        public double ZoomFactor { get; private set; } = 1;
        public int CurrentIndex { get; private set; }
        public CPDFEditType EditCreateType { get; private set; }

        /// <summary>Shows a document (null: none).</summary>
        public void InitDocument(CPDFDocument document)
        {
            Document = document;
            CurrentIndex = 0;
        }

        /// <summary>1 is 100 %.</summary>
        public void Zoom(double factor) => ZoomFactor = factor;

        /// <summary>What a click on a page adds in content editing: nothing (NONE), text or an image.</summary>
        public void SetPDFEditCreateType(CPDFEditType type) => EditCreateType = type;

        /// <summary>0-based; ignored outside the document.</summary>
        public void GoToPage(int index)
        {
            if (Document != null && index >= 0 && index < Document.PageCount) CurrentIndex = index;
        }
    }
}
