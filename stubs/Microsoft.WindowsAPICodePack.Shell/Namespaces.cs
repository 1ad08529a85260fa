// Stand-in for namespaces of the Windows API Code Pack (not served) that the editor only imports and never calls
// (Microsoft.WindowsAPICodePack.Shell, .Shell.PropertySystem). The internal types only make the namespaces exist.
namespace Microsoft.WindowsAPICodePack.Shell { internal static class NamespacePlaceholder { } }
namespace Microsoft.WindowsAPICodePack.Shell.PropertySystem { internal static class NamespacePlaceholder { } }
