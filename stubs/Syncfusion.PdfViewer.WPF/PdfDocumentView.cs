// Stand-in for Syncfusion.Windows.PdfViewer.PdfDocumentView (Syncfusion.PdfViewer.WPF, not served). It renders
// nothing: it is a plain WPF Control that draws a blank page frame with "page N / M". Printing sends nothing to a
// printer (no renderer here). What changes or reads the document acts on the loaded document for real through the
// PDF object-model stand-in (Syncfusion.Pdf.Base): Load, Unload, Save, LoadedDocument, page count and navigation,
// ExtractText, DeleteAnnotation, PageOrganizer (remove, reorder, rotate pages) and PageRedactor (see PageRedactor.cs).
// Zoom and cursor mode are kept as state. A click or drag of the mouse over a page becomes what the annotation mode
// asks, written into the loaded document with the settings of that mode, and the events the editor's handlers wait
// for (see "The user's mouse and keys" below); text selection and form-field clicks are not raised (no text or
// fields are shown). CurrentPageIndex is one-based and GoToPageAtIndex zero-based, as the editor's callers use them.
// Undo / Redo: the view keeps the document's bytes after each load and each change it makes itself (the editor
// unloads and reloads the view after its own edits), and loads an earlier or later state again. A load while the view
// still holds a document shows it again in place of its newest state: what the editor draws right after the first
// load (the trial watermark) belongs to the first state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Interactive;
using Syncfusion.Pdf.Parsing;
using PointF = System.Drawing.PointF;
using RectangleF = System.Drawing.RectangleF;
using SizeF = System.Drawing.SizeF;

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
            public const Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode FreeText = Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode.FreeText;
            public const Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode Stamp = Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode.Stamp;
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
        public FreeTextAnnotationSettings FreeTextAnnotationSettings => (FreeTextAnnotationSettings)GetAnnotationSettings(PdfViewerAnnotationMode.FreeText);

        readonly Dictionary<Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode, AnnotationSettings> annotationSettings = new Dictionary<Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode, AnnotationSettings>();

        /// <summary>What the tool of that mode writes into the annotations the user adds with it.</summary>
        public AnnotationSettings GetAnnotationSettings(Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode mode)
        {
            if (!annotationSettings.TryGetValue(mode, out var settings))
                annotationSettings[mode] = settings = mode == PdfViewerAnnotationMode.FreeText ? new FreeTextAnnotationSettings() : new AnnotationSettings();
            return settings;
        }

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

        /// <summary>Loads a kept state from a stream of its own, which its Save() writes back to as for a document the
        /// editor loaded from a stream; one that does not open (a password the view was not given) leaves all as is.</summary>
        void Restore(int index)
        {
            PdfLoadedDocument state;
            var stream = new MemoryStream();
            stream.Write(history[index], 0, history[index].Length);
            try { state = new PdfLoadedDocument(stream, password); }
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

        // ---- The user's mouse and keys ----
        // The pages lie top to bottom from the current page, each at its size in points times 96/72 and the zoom, from
        // the control's top-left corner. A click (released within a few pixels of where it went down) makes its page
        // the current one, raises PageClicked with the page (zero-based) and the position on it (pixels at the zoom,
        // from the page's top-left corner), then does what the mode asks: a sticky note, a stamp or a free text at
        // that spot (a free text takes the keys typed until the next click; that tool then goes back to None), or the
        // eraser removes the ink under it. A drag marks a redaction area while the redactor's mode is on; else it
        // marks the words under it (text markup), draws ink or a shape, or reports a crop area or, on its page made the
        // current one, a signature's place (ShapeAnnotationChanged; NewBounds in pixels at 100 %). A stamp is reported as
        // a shape too. Annotations get the mode's settings, the user's name as author and a new name.
        Point? pressed;
        readonly List<Point> dragged = new List<Point>();
        string typingName;
        int typingPage;

        double Scale => zoom / 100.0 * 96 / 72;

        /// <summary>The page under a point of the control (-1: none) and the top of that page in the control.</summary>
        int PageAt(Point p, out double top)
        {
            top = 0;
            for (int i = Math.Max(0, currentPage - 1); i < PageCount; i++)
            {
                SizeF size = document.Pages[i].Size;
                if (p.Y < top + size.Height * Scale)
                    return p.X >= 0 && p.X <= size.Width * Scale && p.Y >= 0 ? i : -1;
                top += size.Height * Scale;
            }
            return -1;
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            if (document == null) return;
            Focus();
            pressed = e.GetPosition(this);
            dragged.Clear();
            dragged.Add(pressed.Value);
            CaptureMouse();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (pressed != null && e.LeftButton == MouseButtonState.Pressed) dragged.Add(e.GetPosition(this));
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (pressed == null) return;
            Point start = pressed.Value, end = e.GetPosition(this);
            pressed = null;
            ReleaseMouseCapture();
            dragged.Add(end);
            if (typingName != null) { EndTyping(); return; }
            if (document == null) return;
            int page = PageAt(start, out double top);
            if (page < 0) return;
            SizeF size = document.Pages[page].Size;
            var points = dragged.Select(q => new PointF((float)Math.Max(0, Math.Min(size.Width, q.X / Scale)), (float)Math.Max(0, Math.Min(size.Height, (q.Y - top) / Scale)))).ToList();
            if ((end - start).Length < 4) Clicked(page, points[0]);
            else Dragged(page, points);
        }

        protected override void OnTextInput(TextCompositionEventArgs e)
        {
            base.OnTextInput(e);
            PdfAnnotation typed = Typed();
            if (typed == null || string.IsNullOrEmpty(e.Text)) return;
            typed.Text = (typed.Text ?? "") + (e.Text == "\r" ? "\n" : e.Text);
            e.Handled = true;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            PdfAnnotation typed = Typed();
            if (typed == null) return;
            if (e.Key == Key.Back && !string.IsNullOrEmpty(typed.Text)) typed.Text = typed.Text.Substring(0, typed.Text.Length - 1);
            else if (e.Key == Key.Escape) EndTyping();
            e.Handled = e.Key == Key.Back || e.Key == Key.Escape;
        }

        PdfAnnotation Typed() => typingName == null || document == null || typingPage >= PageCount ? null : document.Pages[typingPage].Annotations.FirstOrDefault(a => a.Name == typingName);

        void EndTyping()
        {
            typingName = null;
            DocumentChanged();
            FreeTextAnnotationChanged?.Invoke(this, new FreeTextAnnotationChangedEventArgs { Action = AnnotationChangedAction.Deselect });
        }

        void MakeCurrent(int page)
        {
            if (page == currentPage - 1) return;
            currentPage = page + 1;
            Refresh();
            CurrentPageChanged?.Invoke(this, EventArgs.Empty);
        }

        void Clicked(int page, PointF at)
        {
            MakeCurrent(page);
            PageClicked?.Invoke(this, new PageClickedEventArgs { PageIndex = page, Position = new Point(at.X * Scale, at.Y * Scale) });
            if (document == null || page >= PageCount) return;
            AnnotationSettings settings = GetAnnotationSettings(AnnotationMode);
            switch (AnnotationMode)
            {
                case PdfViewerAnnotationMode.StickyNote:
                    Add(page, new PdfPopupAnnotation(new RectangleF(at, new SizeF(20, 20))), settings.Color, settings);
                    StickyNoteAnnotationChanged?.Invoke(this, new StickyNoteAnnotationChangedEventArgs { Action = AnnotationChangedAction.Add });
                    break;
                case PdfViewerAnnotationMode.Stamp:
                    var stamp = new PdfRubberStampAnnotation(new RectangleF(at, new SizeF(150, 50))) { Icon = settings.Icon };
                    Add(page, stamp, settings.Color, settings);
                    ShapeChanged(stamp);
                    break;
                case PdfViewerAnnotationMode.FreeText:
                    var family = settings.FontFamily == "Courier" ? PdfFontFamily.Courier : settings.FontFamily == "TimesRoman" ? PdfFontFamily.TimesRoman : PdfFontFamily.Helvetica;
                    var box = new RectangleF(at.X + (settings.IsCallout ? 30 : 0), at.Y - (settings.IsCallout ? 30 + settings.FontSize * 2 : 0), 150, settings.FontSize * 2);
                    var text = new PdfFreeTextAnnotation(box)
                    {
                        AnnotationIntent = settings.IsCallout ? PdfAnnotationIntent.FreeTextCallout : PdfAnnotationIntent.FreeTextTypeWriter,
                        Font = new PdfStandardFont(family, settings.FontSize),
                        TextMarkupColor = ToPdf(settings.FontColor),
                        BorderColor = ToPdf(settings.Color),
                        Border = new PdfBorder { Width = settings.Thickness },
                        CalloutLines = settings.IsCallout ? new[] { at, new PointF(box.Left, box.Bottom) } : null
                    };
                    Add(page, text, settings.FillColor, settings);
                    AnnotationMode = PdfViewerAnnotationMode.None;
                    typingName = text.Name;
                    typingPage = page;
                    FreeTextAnnotationChanged?.Invoke(this, new FreeTextAnnotationChangedEventArgs { Action = AnnotationChangedAction.Add });
                    break;
                case PdfViewerAnnotationMode.InkEraser:
                    var annotations = document.Pages[page].Annotations;
                    for (int i = annotations.Count - 1; i >= 0; i--)
                    {
                        if (!(annotations[i] is PdfLoadedInkAnnotation) || !annotations[i].Bounds.Contains(at)) continue;
                        annotations.RemoveAt(i);
                        DocumentChanged();
                        InkAnnotationChanged?.Invoke(this, new InkAnnotationChangedEventArgs { Action = AnnotationChangedAction.Remove });
                        break;
                    }
                    break;
            }
        }

        void Dragged(int page, List<PointF> points)
        {
            PointF a = points[0], b = points[points.Count - 1];
            var area = RectangleF.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
            if (PageRedactor.EnableRedactionMode)
            {
                PageRedactor.MarkRegions(page + 1, new List<RectangleF> { area }, false);
                return;
            }
            AnnotationSettings settings = GetAnnotationSettings(AnnotationMode);
            var border = new PdfBorder { Width = settings.Thickness };
            var around = RectangleF.FromLTRB(points.Min(p => p.X), points.Min(p => p.Y), points.Max(p => p.X), points.Max(p => p.Y));
            around.Inflate(settings.Thickness, settings.Thickness);
            switch (AnnotationMode)
            {
                case PdfViewerAnnotationMode.Highlight:
                case PdfViewerAnnotationMode.Underline:
                case PdfViewerAnnotationMode.Strikethrough:
                case PdfViewerAnnotationMode.Squiggly:
                    var markup = new PdfTextMarkupAnnotation(area)
                    {
                        TextMarkupAnnotationType = AnnotationMode == PdfViewerAnnotationMode.Highlight ? PdfTextMarkupAnnotationType.Highlight
                            : AnnotationMode == PdfViewerAnnotationMode.Underline ? PdfTextMarkupAnnotationType.Underline
                            : AnnotationMode == PdfViewerAnnotationMode.Strikethrough ? PdfTextMarkupAnnotationType.StrikeOut : PdfTextMarkupAnnotationType.Squiggly
                    };
                    document.Pages[page].ExtractText(out TextLines lines);
                    markup.BoundsCollection.AddRange(lines.SelectMany(l => l.WordCollection).Select(w => w.Bounds).Where(r => r.IntersectsWith(area)));
                    if (markup.BoundsCollection.Count > 0)
                        markup.Bounds = markup.BoundsCollection.Aggregate(RectangleF.Union);
                    Add(page, markup, settings.Color, settings);
                    TextMarkupAnnotationChanged?.Invoke(this, new TextMarkupAnnotationChangedEventArgs { Action = AnnotationChangedAction.Add });
                    break;
                case PdfViewerAnnotationMode.Ink:
                    Add(page, new PdfInkAnnotation(around, points.SelectMany(p => new[] { p.X, p.Y }).ToList()) { Border = border }, settings.Color, settings);
                    InkAnnotationChanged?.Invoke(this, new InkAnnotationChangedEventArgs { Action = AnnotationChangedAction.Add });
                    break;
                case PdfViewerAnnotationMode.Rectangle:
                case PdfViewerAnnotationMode.Circle:
                    PdfAnnotation shape = AnnotationMode == PdfViewerAnnotationMode.Rectangle ? (PdfAnnotation)new PdfRectangleAnnotation(area) : new PdfCircleAnnotation(area);
                    shape.Border = border;
                    shape.InnerColor = ToPdf(settings.FillColor);
                    Add(page, shape, settings.Color, settings);
                    ShapeChanged(shape);
                    break;
                case PdfViewerAnnotationMode.Line:
                    var line = new PdfLineAnnotation(around, a, b) { EndArrow = settings.LineEndArrow, Border = border, InnerColor = ToPdf(settings.Color) };
                    Add(page, line, settings.Color, settings);
                    ShapeChanged(line);
                    break;
                case PdfViewerAnnotationMode.Polygon:
                case PdfViewerAnnotationMode.Polyline:
                    var corners = new List<PointF> { a };
                    foreach (PointF p in points)
                        if (Math.Abs(p.X - corners[corners.Count - 1].X) + Math.Abs(p.Y - corners[corners.Count - 1].Y) >= 6) corners.Add(p);
                    PdfPolygonAnnotation poly = AnnotationMode == PdfViewerAnnotationMode.Polygon ? new PdfPolygonAnnotation(around, corners.ToArray()) : new PdfPolyLineAnnotation(around, corners.ToArray());
                    poly.Border = border;
                    if (AnnotationMode == PdfViewerAnnotationMode.Polygon) poly.InnerColor = ToPdf(settings.FillColor);
                    Add(page, poly, settings.Color, settings);
                    ShapeChanged(poly);
                    break;
                case PdfViewerAnnotationMode.DigitalSignature:
                    MakeCurrent(page);
                    goto case PdfViewerAnnotationMode.CropPages;
                case PdfViewerAnnotationMode.CropPages:
                    ShapeAnnotationChanged?.Invoke(this, new ShapeAnnotationChangedEventArgs { Action = AnnotationChangedAction.Add, Name = Guid.NewGuid().ToString(), NewBounds = Pixels(area) });
                    break;
            }
        }

        void Add(int page, PdfAnnotation annotation, Color color, AnnotationSettings settings)
        {
            annotation.Author = Environment.UserName;
            annotation.Subject = AnnotationMode.ToString();
            annotation.Color = ToPdf(color);
            annotation.Opacity = settings.Opacity;
            document.Pages[page].Annotations.Add(annotation);
            DocumentChanged();
        }

        void ShapeChanged(PdfAnnotation shape) =>
            ShapeAnnotationChanged?.Invoke(this, new ShapeAnnotationChangedEventArgs { Action = AnnotationChangedAction.Add, Name = shape.Name, NewBounds = Pixels(shape.Bounds) });

        static RectangleF Pixels(RectangleF points) => new RectangleF(points.X * 96 / 72, points.Y * 96 / 72, points.Width * 96 / 72, points.Height * 96 / 72);

        static PdfColor ToPdf(Color c) => new PdfColor(System.Drawing.Color.FromArgb(c.A, c.R, c.G, c.B));

        void Refresh()
        {
            if (Dispatcher.CheckAccess()) InvalidateVisual();
            else Dispatcher.BeginInvoke(new Action(InvalidateVisual));
        }

        /// <summary>Blank page frames where the pages lie (see PageAt), each with its number.</summary>
        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            dc.DrawRectangle(Brushes.LightGray, null, new Rect(0, 0, ActualWidth, ActualHeight));
            double top = 0;
            for (int i = Math.Max(0, currentPage - 1); i < PageCount && top < ActualHeight; i++)
            {
                SizeF size = document.Pages[i].Size;
                dc.DrawRectangle(Brushes.White, new Pen(Brushes.Gray, 1), new Rect(0, top, size.Width * Scale, size.Height * Scale));
                var text = new FormattedText("page " + (i + 1) + " / " + PageCount, CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                    new Typeface("Segoe UI"), 12, Brushes.Gray, 1.0);
                dc.DrawText(text, new Point(10, top + 10));
                top += size.Height * Scale;
            }
        }
    }
}
