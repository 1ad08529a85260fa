// Stand-in for the viewer's redaction tool (Syncfusion.PdfViewer.WPF, not served). MarkRegions keeps regions per page;
// ApplyRedaction paints them on the loaded document's pages, through the PDF object-model stand-in, in
// RedactionSettings.FillColor. Limit: this stand-in only covers the regions; the text and images under them stay in
// the page's content (no served package here removes content from a page). Regions are in points from the page's
// top-left corner; the page number is one-based, like PdfDocumentView.CurrentPageIndex that the editor passes.
using System;
using System.Collections.Generic;
using System.Drawing;
using Syncfusion.Pdf.Graphics;

namespace Syncfusion.Windows.PdfViewer
{
    public class PageRedactor
    {
        readonly PdfDocumentView view;
        readonly Dictionary<int, List<RectangleF>> marks = new Dictionary<int, List<RectangleF>>();

        internal PageRedactor(PdfDocumentView view) { this.view = view; }

        public bool EnableRedactionMode { get; set; }

        public event EventHandler<RedactionEventArgs> RedactionApplied;

        /// <summary>Marks regions of a page; with clearExisting the regions marked before (on every page) are dropped first.</summary>
        public void MarkRegions(int pageNumber, List<RectangleF> regions, bool clearExisting)
        {
            if (clearExisting) marks.Clear();
            if (!marks.TryGetValue(pageNumber, out var list))
                marks[pageNumber] = list = new List<RectangleF>();
            list.AddRange(regions);
        }

        public void ApplyRedaction()
        {
            var doc = view.LoadedDocument;
            if (doc != null)
            {
                System.Windows.Media.Color c = view.RedactionSettings.FillColor;
                var brush = new PdfSolidBrush(Color.FromArgb(c.A, c.R, c.G, c.B));
                foreach (var pair in marks)
                {
                    if (pair.Value.Count == 0 || pair.Key < 1 || pair.Key > doc.Pages.Count) continue;
                    PdfGraphics g = doc.Pages[pair.Key - 1].Graphics;
                    foreach (RectangleF r in pair.Value)
                        g.DrawRectangle(brush, r);
                }
            }
            marks.Clear();
            view.DocumentChanged();
            RedactionApplied?.Invoke(view, new RedactionEventArgs());
        }
    }

    public class RedactionSettings
    {
        public System.Windows.Media.Color FillColor { get; set; } = System.Windows.Media.Colors.Black;
    }
}
