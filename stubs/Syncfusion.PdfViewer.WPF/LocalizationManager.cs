// Stand-in for Syncfusion.Windows.PdfViewer.LocalizationManager (Syncfusion.PdfViewer.WPF, not served): the editor
// calls SetResources once at start to name the assembly and namespace of its localized resources. The stand-in
// viewer shows no localized texts of its own, so it only keeps what it was given.
using System.Reflection;

namespace Syncfusion.Windows.PdfViewer
{
    public class LocalizationManager
    {
        internal static Assembly ResourceAssembly;
        internal static string ResourceNamespace;

        public static void SetResources(Assembly assembly, string nameSpace)
        {
            ResourceAssembly = assembly;
            ResourceNamespace = nameSpace;
        }
    }
}
