using System.Windows;

// The program's own controls (ImageButtonNew, the tab strip's TabItem) take their look from Themes/Generic.xaml.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
