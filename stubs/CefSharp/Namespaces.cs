// Stand-in for the CefSharp browser engine (not served). The editor only imports the namespace (`using CefSharp;` in
// MainWindow.xaml.cs) and calls nothing in it; the internal type only makes the namespace exist.
namespace CefSharp { internal static class NamespacePlaceholder { } }
