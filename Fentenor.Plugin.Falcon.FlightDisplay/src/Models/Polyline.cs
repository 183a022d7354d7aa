using System;
using Fentenor.Model;
using MapControl;

namespace Fentenor.Plugin.Falcon.FlightDisplay
{
    /// <summary>
    /// One line of the moving map (track, paint line, swath, polygon edge, obstacle line), drawn
    /// through its Locations (degrees). LogDataId names the log record a paint line belongs to.
    /// The view model's files name it unqualified, so it sits in the part's root namespace and
    /// comes before System.Windows.Shapes.Polyline.
    /// </summary>
    public class Polyline
    {
        public Polyline()
        {
        }

        /// <summary>
        /// A two-point line (an obstacle line segment) between two positions in radians.
        /// </summary>
        public Polyline(LocationPoint start, LocationPoint end)
        {
            Locations = new LocationCollection
            {
                new Location(TrackingData.RadianToDegree(start.Latitude), TrackingData.RadianToDegree(start.Longitude)),
                new Location(TrackingData.RadianToDegree(end.Latitude), TrackingData.RadianToDegree(end.Longitude))
            };
        }

        public LocationCollection Locations { get; set; }
        public Guid LogDataId { get; set; }
    }
}
