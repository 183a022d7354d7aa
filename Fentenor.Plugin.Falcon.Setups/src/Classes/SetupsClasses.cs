using Fentenor.Model;
using MapControl;

namespace Fentenor.Plugin.Falcon.Setups.Classes
{
    /// <summary>
    /// A named pin on the polygon-pattern map (EnterPolyPatternViewModel's Arrowpins, Pushpins and
    /// PushpinsPoly). PathData is the marker's outline (path markup); BorderWidth its width.
    /// </summary>
    public class MapDataPoint
    {
        public string Name { get; set; }
        public Location Location { get; set; }
        public string PathData { get; set; }
        public double BorderWidth { get; set; }
        public double RotationAngle { get; set; }
    }

    /// <summary>
    /// A named line on the polygon-pattern map (polygon outlines, swath lines, the basis edge).
    /// </summary>
    public class MapDataPolyline
    {
        public string Name { get; set; }
        public LocationCollection Locations { get; set; }

        public MapDataPolyline()
        {
        }

        /// <summary>
        /// The line from P1 to P2. The points are in radians (as PolyPatternBasis keeps them: its
        /// heading and length are computed from them with Sin/Cos); the map takes degrees.
        /// </summary>
        public MapDataPolyline(LocationPoint P1, LocationPoint P2)
        {
            Locations = new LocationCollection()
            {
                new Location(TrackingData.RadianToDegree(P1.Latitude), TrackingData.RadianToDegree(P1.Longitude)),
                new Location(TrackingData.RadianToDegree(P2.Latitude), TrackingData.RadianToDegree(P2.Longitude))
            };
        }
    }

    /// <summary>
    /// Element type of the command lists of the COM-port and baud-rate menus (FalconDeviceAdvanced,
    /// Lightbar). Nothing fills or reads those lists, so the type has no members.
    /// </summary>
    public class MenuItemCommand
    {
    }

    /// <summary>
    /// Steps of the IMU orientation wizard (MappingGPSSetupViewModel._wizardState; -1 = not running).
    /// Step 1 asks which way the main connectors face; each answer leads to one of the six step-2 states.
    /// </summary>
    public enum IMUOrientationWizard
    {
        StateTabFacingUp = 0,
        StateAntennaConnectorsEastNormal = 1,
        StateAntennaConnectorsSouthNormal = 2,
        StateAntennaConnectorsWestNormal = 3,
        StateAntennaConnectorsNorthNormal = 4,
        StateAntennaConnectorsUpNormal = 5,
        StateAntennaConnectorsDownNormal = 6
    }
}
