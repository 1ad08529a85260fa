using System.Collections.Generic;
using System.Drawing;

namespace AdvancedPDFEditor.AppClasses
{
    /// <summary>
    /// A result of search and redact (ucMain.btnSrch_Click, PDFActionManager.method_22/23): the first
    /// item stands for the searched text and holds one child per match, with its page and area.
    /// </summary>
    public class SearchRedact
    {
        public string Text { get; set; }

        public int PageIndex { get; set; }

        public RectangleF Bounds { get; set; }

        public bool IsChecked { get; set; } = true;

        public List<SearchRedact> Children { get; set; } = new List<SearchRedact>();
    }
}
