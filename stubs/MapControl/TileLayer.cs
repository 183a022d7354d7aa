// Stand-in for XAML Map Control's MapControl.TileLayer (the outside library is not served here):
// the background map layer that 013's EnterPolyPatternViewModel builds; a WPF Panel (so it has
// Opacity) that carries its TileSource.
using System.Windows;
using System.Windows.Controls;

namespace MapControl
{
    public class TileLayer : Panel
    {
        public static readonly DependencyProperty TileSourceProperty = DependencyProperty.Register(
            nameof(TileSource), typeof(TileSource), typeof(TileLayer), new PropertyMetadata(null));

        public TileSource TileSource
        {
            get { return (TileSource)GetValue(TileSourceProperty); }
            set { SetValue(TileSourceProperty, value); }
        }
    }
}
