// Stand-in for ComPDFKit's document and content-editing model (ComPDFKit.PDFDocument, ComPDFKit.PDFPage,
// ComPDFKit.PDFPage.Edit), which is not served. The document is held and changed for real with PDFsharp: it is
// opened from a file, text and image blocks added by the content editor are drawn onto its pages, an added text
// block's attributes can be changed (PDFEditEvent.UpdatePDFEditByEventArgs redraws it), edits can be undone and
// redone, and the result is saved. Content already on the pages is not editable here (the stand-in neither parses
// nor re-flows page content): an edit that does not belong to an added block changes nothing. Edited tells the viewer
// (CPDFViewer) that the document changed.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ComPDFKit.PDFPage;
using ComPDFKit.PDFPage.Edit;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Pdf.IO;
using StandIn.Documents;

namespace ComPDFKit.PDFDocument
{
    public class CPDFDocument
    {
        internal class Block
        {
            public int Id, Page;
            public double X, Y, Width, Height;
            public string Text;
            public byte[] Image;
            public string FontName = "Arial";
            public double FontSize = 14;
            public bool Bold, Italic;
            public byte A = 255, R, G, B;
            public TextAlignType Align = TextAlignType.Left;
            public Block Copy() => (Block)MemberwiseClone();
        }

        byte[] original, current;
        List<Block> blocks = new List<Block>();
        readonly Stack<List<Block>> undo = new Stack<List<Block>>(), redo = new Stack<List<Block>>();
        int nextId;

        CPDFDocument() { }

        /// <summary>Opens a PDF file (PDFsharp); throws if it is no PDF or the password is wrong.</summary>
        public static CPDFDocument Open(string path, string password = null)
        {
            var doc = new CPDFDocument { FilePath = path, Password = password, original = File.ReadAllBytes(path) };
            doc.Compose();
            return doc;
        }

        public string FilePath { get; private set; }
        public string Password { get; private set; }
        public int PageCount { get; private set; }
        internal readonly List<XSize> PageSizes = new List<XSize>();
        internal event System.EventHandler Edited;
        public bool CanUndo => undo.Count > 0;
        public bool CanRedo => redo.Count > 0;

        /// <summary>Adds a text block on a page (0-based; x, y, width, height in points from the top left) and returns its edit event.</summary>
        public PDFEditEvent AddText(int pageIndex, double x, double y, double width, double height, string text)
        {
            var b = new Block { Id = ++nextId, Page = pageIndex, X = x, Y = y, Width = width, Height = height, Text = text ?? "" };
            Change(list => list.Add(b));
            return new PDFEditEvent(this, b);
        }

        /// <summary>Adds an image file as a block on a page (0-based; points from the top left).</summary>
        public void AddImage(int pageIndex, double x, double y, double width, double height, string imagePath)
        {
            var b = new Block { Id = ++nextId, Page = pageIndex, X = x, Y = y, Width = width, Height = height, Image = File.ReadAllBytes(imagePath) };
            Change(list => list.Add(b));
        }

        public bool Undo()
        {
            if (undo.Count == 0) return false;
            redo.Push(blocks);
            blocks = undo.Pop();
            Compose();
            Edited?.Invoke(this, System.EventArgs.Empty);
            return true;
        }

        public bool Redo()
        {
            if (redo.Count == 0) return false;
            undo.Push(blocks);
            blocks = redo.Pop();
            Compose();
            Edited?.Invoke(this, System.EventArgs.Empty);
            return true;
        }

        /// <summary>The edit event of the added text block at a point of a page (points from the top left), or null.</summary>
        internal PDFEditEvent TextAt(int pageIndex, double x, double y)
        {
            var b = blocks.LastOrDefault(k => k.Page == pageIndex && k.Image == null && x >= k.X && x <= k.X + k.Width && y >= k.Y && y <= k.Y + k.Height);
            return b == null ? null : new PDFEditEvent(this, b);
        }

        internal string TextOf(int id) => blocks.FirstOrDefault(x => x.Id == id)?.Text;

        /// <summary>Typing into an added text block: its text is replaced (one undo step stays the block's adding).</summary>
        internal void Retext(int id, string text)
        {
            int i = blocks.FindIndex(x => x.Id == id);
            if (i < 0) return;
            var c = blocks[i].Copy();
            c.Text = text ?? "";
            blocks[i] = c;
            Compose();
            Edited?.Invoke(this, System.EventArgs.Empty);
        }

        /// <summary>Writes the document with its edits to path.</summary>
        public bool Save(string path)
        {
            File.WriteAllBytes(path, current);
            return true;
        }

        public void Close()
        {
            original = current = null;
            blocks.Clear(); undo.Clear(); redo.Clear();
        }

        // Called by PDFEditEvent.UpdatePDFEditByEventArgs with the event's text attributes.
        internal void Restyle(int id, string fontName, double fontSize, bool bold, bool italic, byte a, byte r, byte g, byte b, TextAlignType align)
        {
            if (!blocks.Any(x => x.Id == id)) return;
            Change(list =>
            {
                int i = list.FindIndex(x => x.Id == id);
                var c = list[i].Copy();
                c.FontName = string.IsNullOrEmpty(fontName) ? c.FontName : fontName;
                c.FontSize = fontSize > 0 ? fontSize : c.FontSize;
                c.Bold = bold; c.Italic = italic; c.A = a; c.R = r; c.G = g; c.B = b; c.Align = align;
                list[i] = c;
            });
        }

        void Change(System.Action<List<Block>> edit)
        {
            undo.Push(blocks);
            redo.Clear();
            blocks = new List<Block>(blocks);
            edit(blocks);
            Compose();
            Edited?.Invoke(this, System.EventArgs.Empty);
        }

        // The opened file with every block drawn on top of its page.
        void Compose()
        {
            StandInFonts.Ensure();
            using (var input = new MemoryStream(original))
            using (var doc = Password == null ? PdfReader.Open(input, PdfDocumentOpenMode.Modify) : PdfReader.Open(input, Password, PdfDocumentOpenMode.Modify))
            {
                PageCount = doc.PageCount;
                PageSizes.Clear();
                foreach (PdfSharp.Pdf.PdfPage p in doc.Pages) PageSizes.Add(new XSize(p.Width.Point, p.Height.Point));
                foreach (var b in blocks.Where(x => x.Page >= 0 && x.Page < doc.PageCount))
                    using (var g = XGraphics.FromPdfPage(doc.Pages[b.Page], XGraphicsPdfPageOptions.Append))
                    {
                        var rect = new XRect(b.X, b.Y, b.Width, b.Height);
                        if (b.Image != null)
                        {
                            using (var img = XImage.FromStream(new MemoryStream(b.Image)))
                                g.DrawImage(img, rect);
                            continue;
                        }
                        var style = b.Bold && b.Italic ? XFontStyleEx.BoldItalic : b.Bold ? XFontStyleEx.Bold : b.Italic ? XFontStyleEx.Italic : XFontStyleEx.Regular;
                        var tf = new XTextFormatter(g)
                        {
                            Alignment = b.Align == TextAlignType.Center ? XParagraphAlignment.Center
                                : b.Align == TextAlignType.Right ? XParagraphAlignment.Right
                                : b.Align == TextAlignType.Justify ? XParagraphAlignment.Justify : XParagraphAlignment.Left
                        };
                        tf.DrawString(b.Text, new XFont(b.FontName, b.FontSize, style), new XSolidBrush(XColor.FromArgb(b.A, b.R, b.G, b.B)), rect, XStringFormats.TopLeft);
                    }
                using (var output = new MemoryStream())
                {
                    doc.Save(output, false);
                    current = output.ToArray();
                }
            }
        }
    }
}

namespace ComPDFKit.PDFPage
{
    public enum CPDFEditType { NONE, EditText, EditImage }
}

namespace ComPDFKit.PDFPage.Edit
{
    using ComPDFKit.PDFDocument;

    public enum TextAlignType { Left, Center, Right, Justify }

    /// <summary>The attributes of an added text block; UpdatePDFEditByEventArgs applies changed values to the document.</summary>
    public class PDFEditEvent
    {
        static List<string> fontNames;
        readonly CPDFDocument document;
        internal readonly int blockId;

        internal PDFEditEvent(CPDFDocument document, CPDFDocument.Block block)
        {
            this.document = document;
            blockId = block.Id;
            FontName = block.FontName;
            FontSize = block.FontSize;
            FontColor = System.Windows.Media.Color.FromArgb(255, block.R, block.G, block.B);
            Transparency = block.A;
            TextAlign = block.Align;
        }

        public CPDFEditType EditType { get; set; } = CPDFEditType.EditText;
        public TextAlignType TextAlign { get; set; }
        public string FontName { get; set; }
        public double FontSize { get; set; }
        public bool IsBold { get; set; }
        public bool IsItalic { get; set; }
        public System.Windows.Media.Color FontColor { get; set; }
        /// <summary>0 (clear) to 255 (opaque).</summary>
        public int Transparency { get; set; }

        /// <summary>Names of the fonts installed on the system.</summary>
        public List<string> SystemFontNameList =>
            fontNames ?? (fontNames = new System.Drawing.Text.InstalledFontCollection().Families.Select(f => f.Name).ToList());

        public void UpdatePDFEditByEventArgs()
        {
            byte a = (byte)System.Math.Max(0, System.Math.Min(255, Transparency));
            document.Restyle(blockId, FontName, FontSize, IsBold, IsItalic, a, FontColor.R, FontColor.G, FontColor.B, TextAlign);
        }
    }
}
