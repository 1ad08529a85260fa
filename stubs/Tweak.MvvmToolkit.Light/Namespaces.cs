// Stand-in for namespaces of the maker's own MVVM toolkit that the editor only imports and never calls
// (ViewModel/RegistrationViewModel.cs: Tweak.MvvmToolkit.Converters, .Light.Helpers, .Light.Messaging). The internal
// types only make the namespaces exist.
namespace Tweak.MvvmToolkit.Converters { internal static class NamespacePlaceholder { } }
namespace Tweak.MvvmToolkit.Light.Helpers { internal static class NamespacePlaceholder { } }
namespace Tweak.MvvmToolkit.Light.Messaging { internal static class NamespacePlaceholder { } }
