// The content editor's PDF tool control (ucSingleThumbNailView.pdfToolControl), own code of the program: its
// callers only create it, so it is an empty control.
using System.Windows.Controls;

namespace Compdfkit_Tools.PDFControl
{
    public class GControl2 : UserControl
    {
    }
}
