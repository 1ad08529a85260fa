// Stand-in for the WIA COM interop namespace (Interop.WIA, not served). The editor only imports it
// (`using WIA;` in Views/Scanner/FrmGetImagesfromScanner.xaml.cs) and calls nothing in it; this internal type only makes
// the namespace exist.
namespace WIA
{
    internal static class NamespacePlaceholder { }
}
