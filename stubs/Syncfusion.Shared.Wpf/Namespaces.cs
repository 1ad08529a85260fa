// Stand-in for namespaces of Syncfusion's WPF grid and input controls (SfGrid.WPF / SfInput.WPF, not served) that the
// editor names only in using directives: they hold only an empty type, so that the namespace exists.
namespace Syncfusion.UI.Xaml.Grid
{
    public static class NamespaceHolder { }
}

namespace Syncfusion.Windows.Controls.Input
{
    public static class NamespaceHolder { }
}
