// Stand-in for XAML Map Control's MapControl.TileSource (the outside library is not served here):
// the URI template of a map tile server ({z}/{x}/{y} placeholders), as 013's EnterPolyPatternViewModel
// sets it on a TileLayer.
namespace MapControl
{
    public class TileSource
    {
        public string UriFormat { get; set; }
    }
}
