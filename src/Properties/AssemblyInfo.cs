using System.Windows;

// Control styles (Themes/Generic.xaml) are in this assembly; there are no theme-specific dictionaries.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
