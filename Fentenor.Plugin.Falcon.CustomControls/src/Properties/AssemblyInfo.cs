using System.Windows;

// The default styles of CustomDialogBase, FlyoutControlBase and the keyboard (DefaultStyleKey)
// are in Themes/Generic.xaml of this assembly.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
