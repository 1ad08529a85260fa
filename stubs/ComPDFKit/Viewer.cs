// Stand-in for ComPDFKit's PDF viewer control (ComPDFKitViewer.PdfViewer.CPDFViewer), which is not served: a plain
// WPF control that renders no pages (it shows one line saying so). What it opens and changes is its CPDFDocument,
// which acts on the PDF for real (PDFsharp); zoom and current page are kept as values. The pages lie top to bottom
// from the current one, each at its size in points times 96/72 and the zoom. A click in content editing does what the
// edit-create type asks: EditText adds a text block there (or picks the added block clicked), EditImage asks for an
// image file and adds it there, NONE picks the added text block clicked; keys typed then go into the picked block.
// PDFEditSelected hands on a picked block's attributes, PDFEdited tells of every change of the document.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ComPDFKit.PDFDocument;
using ComPDFKit.PDFPage;
using ComPDFKit.PDFPage.Edit;

namespace ComPDFKitViewer.PdfViewer
{
    public class CPDFViewer : ContentControl
    {
        PDFEditEvent picked;

        public CPDFViewer()
        {
            Content = new Border { Background = System.Windows.Media.Brushes.White, Child = new TextBlock { Text = "PDF viewer stand-in: pages are not rendered." } };
            HorizontalContentAlignment = HorizontalAlignment.Stretch;
            VerticalContentAlignment = VerticalAlignment.Stretch;
            Focusable = true;
        }

        public CPDFDocument Document { get; private set; }
        public double ZoomFactor { get; private set; } = 1;
        public int CurrentIndex { get; private set; }
        public CPDFEditType EditCreateType { get; private set; }

        public event EventHandler<PDFEditEvent> PDFEditSelected;
        public event EventHandler PDFEdited;

        /// <summary>Shows a document (null: none).</summary>
        public void InitDocument(CPDFDocument document)
        {
            if (Document != null) Document.Edited -= DocumentEdited;
            Document = document;
            if (document != null) document.Edited += DocumentEdited;
            CurrentIndex = 0;
            picked = null;
        }

        void DocumentEdited(object sender, EventArgs e) => PDFEdited?.Invoke(this, EventArgs.Empty);

        /// <summary>1 is 100 %.</summary>
        public void Zoom(double factor) => ZoomFactor = factor;

        /// <summary>What a click on a page adds in content editing: nothing (NONE), text or an image.</summary>
        public void SetPDFEditCreateType(CPDFEditType type) => EditCreateType = type;

        /// <summary>0-based; ignored outside the document.</summary>
        public void GoToPage(int index)
        {
            if (Document != null && index >= 0 && index < Document.PageCount) CurrentIndex = index;
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (Document == null) return;
            Focus();
            Point at = e.GetPosition(this);
            double scale = ZoomFactor * 96 / 72, top = 0;
            for (int page = CurrentIndex; page < Document.PageSizes.Count; top += Document.PageSizes[page++].Height * scale)
            {
                if (at.Y >= top + Document.PageSizes[page].Height * scale) continue;
                if (at.X > Document.PageSizes[page].Width * scale) return;
                double x = at.X / scale, y = (at.Y - top) / scale;
                picked = Document.TextAt(page, x, y);
                if (picked == null && EditCreateType == CPDFEditType.EditText)
                    picked = Document.AddText(page, x, y, 200, 30, "");
                else if (picked == null && EditCreateType == CPDFEditType.EditImage)
                {
                    var dialog = new Microsoft.Win32.OpenFileDialog { Filter = "Image Files|*.jpg;*.jpeg;*.png;*.gif;*.tiff;*.bmp" };
                    if (dialog.ShowDialog() != true) return;
                    using (var image = System.Drawing.Image.FromFile(dialog.FileName))
                    {
                        double width = Math.Min(image.Width * 72.0 / image.HorizontalResolution, Document.PageSizes[page].Width - x);
                        Document.AddImage(page, x, y, width, width * image.Height / image.Width, dialog.FileName);
                    }
                }
                if (picked != null) PDFEditSelected?.Invoke(this, picked);
                return;
            }
        }

        protected override void OnTextInput(TextCompositionEventArgs e)
        {
            base.OnTextInput(e);
            if (picked == null || Document == null || string.IsNullOrEmpty(e.Text)) return;
            Document.Retext(picked.blockId, Document.TextOf(picked.blockId) + (e.Text == "\r" ? "\n" : e.Text));
            e.Handled = true;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            string text = picked == null || Document == null ? null : Document.TextOf(picked.blockId);
            if (e.Key != Key.Back || string.IsNullOrEmpty(text)) return;
            Document.Retext(picked.blockId, text.Substring(0, text.Length - 1));
            e.Handled = true;
        }
    }
}
