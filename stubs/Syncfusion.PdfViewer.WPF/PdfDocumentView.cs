// Stand-in for Syncfusion.Windows.PdfViewer.PdfDocumentView (Syncfusion.PdfViewer.WPF, not served). It renders
// nothing: it is a plain WPF Control that draws a blank page frame with "page N / M". Printing sends nothing to a
// printer (no renderer here). What changes or reads the document acts on the loaded document for real through the
// PDF object-model stand-in (Syncfusion.Pdf.Base): Load, Unload, Save, LoadedDocument, page count and navigation,
// ExtractText, DeleteAnnotation, PageOrganizer (remove, reorder, rotate pages) and PageRedactor (see PageRedactor.cs).
// Annotation mode, zoom and cursor mode are kept as state. Events that come from user input on a rendered page
// (clicks, selections, drawn annotations, form fields) are declared for the editor's handlers but never raised.
// CurrentPageIndex is one-based and GoToPageAtIndex zero-based, as the editor's callers use them.
// Undo / Redo: the view keeps the document's bytes after each load and each change it makes itself (the editor
// unloads and reloads the view after its own edits), and loads an earlier or later state again. A load while the view
// still holds a document shows it again in place of its newest state: what the editor draws right after the first
// load (the trial watermark) belongs to the first state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Parsing;

namespace Syncfusion.Windows.PdfViewer
{
    public class PdfDocumentView : Control
    {
        /// <summary>The annotation modes, spelled as a member of the viewer; same values as the top-level enum.</summary>
        public static class PdfViewerAnnotationMode
        {
            public const Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode None = Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode.None;
            public const Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode Highlight = Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode.Highlight;
            public const Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode Underline = Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode.Underline;
            public const Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode Strikethrough = Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode.Strikethrough;
            public const Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode Squiggly = Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode.Squiggly;
            public const Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode Rectangle = Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode.Rectangle;
            public const Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode Circle = Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode.Circle;
            public const Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode Polygon = Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode.Polygon;
            public const Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode Polyline = Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode.Polyline;
            public const Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode Line = Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode.Line;
            public const Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode Ink = Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode.Ink;
            public const Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode InkEraser = Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode.InkEraser;
            public const Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode StickyNote = Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode.StickyNote;
            public const Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode DigitalSignature = Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode.DigitalSignature;
            public const Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode CropPages = Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode.CropPages;
        }

        PdfLoadedDocument document;
        int currentPage;
        int zoom = 100;
        readonly List<byte[]> history = new List<byte[]>();
        int historyIndex = -1;
        string password;
        bool restoring;

        public PdfDocumentView()
        {
            PageOrganizer = new PageOrganizer(this);
            PageRedactor = new PageRedactor(this);
        }

        public PdfLoadedDocument LoadedDocument
        {
            get => document;
            set { document = value; currentPage = PageCount > 0 ? 1 : 0; Refresh(); }
        }

        public int PageCount => document?.Pages.Count ?? 0;

        /// <summary>One-based number of the page shown (0 when nothing is loaded).</summary>
        public int CurrentPageIndex => currentPage;

        public Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode AnnotationMode { get; set; }
        public ZoomMode ZoomMode { get; set; }
        public PdfViewerCursorMode CursorMode { get; set; }
        public bool ShowScrollbar { get; set; } = true;
        public int ZoomPercentage => zoom;
        public int MinimumZoomPercentage { get; set; } = 10;
        public int MaximumZoomPercentage { get; set; } = 400;

        public PdfViewerPrinterSettings PrinterSettings { get; } = new PdfViewerPrinterSettings();
        public int PrintFromPage { get; set; }
        public int PrintToPage { get; set; }
        public int PrintWidth { get; set; }
        public int PrintHeight { get; set; }

        public PageOrganizer PageOrganizer { get; }
        public PageRedactor PageRedactor { get; }
        public RedactionSettings RedactionSettings { get; } = new RedactionSettings();
        public FreeTextAnnotationSettings FreeTextAnnotationSettings { get; } = new FreeTextAnnotationSettings();

        public event EventHandler DocumentLoaded;
        public event EventHandler CurrentPageChanged;
        public event EventHandler<ZoomEventArgs> ZoomChanged;
        public event EventHandler<PageClickedEventArgs> PageClicked;
        public event EventHandler<TextSelectionCompletedEventArgs> TextSelectionCompleted;
        public event EventHandler<FormFieldClickedEventArgs> FormFieldClicked;
        public event EventHandler<InkAnnotationChangedEventArgs> InkAnnotationChanged;
        public event EventHandler<TextMarkupAnnotationChangedEventArgs> TextMarkupAnnotationChanged;
        public event EventHandler<StickyNoteAnnotationChangedEventArgs> StickyNoteAnnotationChanged;
        public event EventHandler<ShapeAnnotationChangedEventArgs> ShapeAnnotationChanged;
        public event EventHandler<FreeTextAnnotationChangedEventArgs> FreeTextAnnotationChanged;

        public void Load(PdfLoadedDocument loadedDocument)
        {
            bool again = document != null;
            document = loadedDocument;
            currentPage = PageCount > 0 ? 1 : 0;
            Refresh();
            Record(again);
            DocumentLoaded?.Invoke(this, EventArgs.Empty);
            CurrentPageChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Load(Stream stream) => Load(stream, null);

        public void Load(Stream stream, string password)
        {
            if (stream.CanSeek) stream.Position = 0;
            this.password = password;
            Load(string.IsNullOrEmpty(password) ? new PdfLoadedDocument(stream) : new PdfLoadedDocument(stream, password));
        }

        public void Load(string filePath) => Load(new PdfLoadedDocument(filePath));

        /// <summary>Lets go of the document; with true it is also closed.</summary>
        public void Unload(bool closeDocument)
        {
            if (closeDocument) document?.Close(true);
            document = null;
            currentPage = 0;
            Refresh();
        }

        public void Unload() => Unload(false);

        public void Save(string filePath) => document.Save(filePath);

        /// <summary>Text of a page (zero-based), with its lines and words, read from the loaded document.</summary>
        public string ExtractText(int pageIndex, out TextLines textLines) => document.Pages[pageIndex].ExtractText(out textLines);

        public void GoToPageAtIndex(int pageIndex)
        {
            if (PageCount == 0) return;
            int page = Math.Max(1, Math.Min(PageCount, pageIndex + 1));
            if (page == currentPage) return;
            currentPage = page;
            Refresh();
            CurrentPageChanged?.Invoke(this, EventArgs.Empty);
        }

        public void GoToNextPage() => GoToPageAtIndex(currentPage);

        public void GoToPreviousPage() => GoToPageAtIndex(currentPage - 2);

        public void ZoomTo(int percentage)
        {
            zoom = Math.Max(MinimumZoomPercentage, Math.Min(MaximumZoomPercentage, percentage));
            Refresh();
            ZoomChanged?.Invoke(this, new ZoomEventArgs { ZoomPercentage = zoom });
        }

        /// <summary>No renderer here: nothing is sent to the printer.</summary>
        public void Print(string printerName, System.Drawing.Printing.PageSettings pageSettings) { }

        /// <summary>Removes the annotations of that name from every page of the loaded document.</summary>
        public void DeleteAnnotation(string name)
        {
            if (document == null) return;
            foreach (PdfPageBase page in document.Pages)
            {
                if (!(page is PdfLoadedPage loadedPage)) continue;
                var annotations = loadedPage.Annotations;
                for (int i = annotations.Count - 1; i >= 0; i--)
                    if (annotations[i].Name == name)
                        annotations.RemoveAt(i);
            }
            Record();
        }

        /// <summary>No rendered page to select on: does nothing.</summary>
        public void SelectAnnotation(string name, bool select) { }

        /// <summary>After the document changed under the view: keeps the current page in range and redraws.</summary>
        internal void DocumentChanged()
        {
            currentPage = PageCount == 0 ? 0 : Math.Max(1, Math.Min(PageCount, currentPage));
            Refresh();
            Record();
        }

        public bool CanUndo => historyIndex > 0;
        public bool CanRedo => historyIndex >= 0 && historyIndex < history.Count - 1;

        /// <summary>Loads the state before the last load or change (the redo states stay until the next change).</summary>
        public void Undo() { if (CanUndo) Restore(historyIndex - 1); }

        public void Redo() { if (CanRedo) Restore(historyIndex + 1); }

        /// <summary>Loads a kept state; one that does not open (a password the view was not given) leaves all as is.</summary>
        void Restore(int index)
        {
            PdfLoadedDocument state;
            try { state = new PdfLoadedDocument(history[index], password); }
            catch (Exception) { return; }
            historyIndex = index;
            restoring = true;
            try { Load(state); }
            finally { restoring = false; }
        }

        /// <summary>Keeps the document's current bytes as the newest state (with replace, in place of the state shown);
        /// later (undone) states are dropped.</summary>
        void Record(bool replace = false)
        {
            if (restoring || document == null) return;
            var ms = new MemoryStream();
            try { document.Save(ms); } catch (Exception) { return; }
            if (replace && historyIndex >= 0) historyIndex--;
            history.RemoveRange(historyIndex + 1, history.Count - historyIndex - 1);
            history.Add(ms.ToArray());
            historyIndex = history.Count - 1;
        }

        void Refresh()
        {
            if (Dispatcher.CheckAccess()) InvalidateVisual();
            else Dispatcher.BeginInvoke(new Action(InvalidateVisual));
        }

        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            dc.DrawRectangle(Brushes.LightGray, null, new Rect(0, 0, ActualWidth, ActualHeight));
            if (PageCount == 0) return;
            double w = Math.Max(0, ActualWidth - 40), h = Math.Max(0, ActualHeight - 40);
            dc.DrawRectangle(Brushes.White, new Pen(Brushes.Gray, 1), new Rect(20, 20, w, h));
            var text = new FormattedText("page " + currentPage + " / " + PageCount, CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                new Typeface("Segoe UI"), 12, Brushes.Gray, 1.0);
            dc.DrawText(text, new Point(30, 30));
        }
    }
}
