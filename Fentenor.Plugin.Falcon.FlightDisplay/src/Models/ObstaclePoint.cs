using System.Windows.Media;
using MapControl;

namespace Fentenor.Plugin.Falcon.FlightDisplay
{
    /// <summary>
    /// A point obstacle on the map: its height text, position and warning colour.
    /// </summary>
    public class ObstaclePoint
    {
        public string Name { get; set; }
        public Location Location { get; set; }
        public Brush FillColor { get; set; }
    }
}
