// Stand-in for ComPDFKit namespaces that the editor names only in using directives (MainWindow.xaml.cs,
// PDFActionManager.SplitExtractAndComments.cs, PDFTextEditPanel.xaml.cs, UserControls/ucAction_Security.xaml.cs,
// ViewModel/ApplicationViewModel.cs): each holds one internal, empty placeholder so that the namespace exists.
namespace ComPDFKit.Annot { internal static class NamespacePlaceholder { } }
namespace ComPDFKit.Annotation { internal static class NamespacePlaceholder { } }
namespace ComPDFKit.Import { internal static class NamespacePlaceholder { } }
namespace ComPDFKit.PDFAnnotation { internal static class NamespacePlaceholder { } }
namespace ComPDFKit.PDFAnnotation.Freetext { internal static class NamespacePlaceholder { } }
namespace ComPDFKit.PDFAnnotation.Widget { internal static class NamespacePlaceholder { } }
namespace ComPDFKit.Tool.Help { internal static class NamespacePlaceholder { } }
namespace ComPDFKit.Viewer { internal static class NamespacePlaceholder { } }
namespace ComPDFKit.Viewer.Helper { internal static class NamespacePlaceholder { } }
namespace ComPDFKit.Viewer.Thumbnail { internal static class NamespacePlaceholder { } }
namespace ComPDFKit.Viewer.ViewModel { internal static class NamespacePlaceholder { } }
namespace ComPDFKitViewer { internal static class NamespacePlaceholder { } }
namespace ComPDFKitViewer.AnnotEditor { internal static class NamespacePlaceholder { } }
namespace Tweak.ComPDFKit.Converter.Word { internal static class NamespacePlaceholder { } }
