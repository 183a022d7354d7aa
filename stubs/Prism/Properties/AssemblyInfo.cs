// Stand-in for Prism 6 (not served here): the XAML namespace of Prism, so that a window's XAML
// can name the attached RegionManager.RegionName.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://prismlibrary.com/", "Prism.Regions")]
[assembly: XmlnsPrefix("http://prismlibrary.com/", "prism")]
