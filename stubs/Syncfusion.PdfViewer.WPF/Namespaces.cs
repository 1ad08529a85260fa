// Stand-in for Syncfusion.PdfViewer.Base and Syncfusion.PdfViewer.Windows (not served): the editor names them only
// in using directives, so they hold only an empty type. The xmlns URI the editor's XAML uses for the viewer is
// declared here too.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.Windows.PdfViewer")]

namespace Syncfusion.PdfViewer.Base
{
    public static class NamespaceHolder { }
}

namespace Syncfusion.PdfViewer.Windows
{
    public static class NamespaceHolder { }
}
