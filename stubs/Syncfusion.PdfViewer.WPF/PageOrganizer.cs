// Stand-in for the viewer's page organiser (Syncfusion.PdfViewer.WPF, not served): removes, reorders and rotates
// pages of the loaded document for real, through the PDF object-model stand-in. Page indexes are zero-based, as the
// editor's thumbnails (cPDFLoadDoc.Id) give them.
using System.Linq;
using Syncfusion.Pdf;

namespace Syncfusion.Windows.PdfViewer
{
    public class PageOrganizer
    {
        readonly PdfDocumentView view;

        internal PageOrganizer(PdfDocumentView view) { this.view = view; }

        public void RemovePages(int[] pageIndexes)
        {
            var pages = view.LoadedDocument.Pages;
            foreach (int i in pageIndexes.Distinct().OrderByDescending(i => i))
                pages.RemoveAt(i);
            view.DocumentChanged();
        }

        /// <summary>orderArray[k] is the old index of the page that becomes page k.</summary>
        public void ReArrange(int[] orderArray)
        {
            view.LoadedDocument.Pages.ReArrange(orderArray);
            view.DocumentChanged();
        }

        public void RotateClockWise(int[] pageIndexes)
        {
            foreach (int i in pageIndexes)
            {
                PdfPageBase page = view.LoadedDocument.Pages[i];
                switch (page.Rotation)
                {
                    case PdfPageRotateAngle.RotateAngle0: page.Rotation = PdfPageRotateAngle.RotateAngle90; break;
                    case PdfPageRotateAngle.RotateAngle90: page.Rotation = PdfPageRotateAngle.RotateAngle180; break;
                    case PdfPageRotateAngle.RotateAngle180: page.Rotation = PdfPageRotateAngle.RotateAngle270; break;
                    default: page.Rotation = PdfPageRotateAngle.RotateAngle0; break;
                }
            }
            view.DocumentChanged();
        }
    }
}
