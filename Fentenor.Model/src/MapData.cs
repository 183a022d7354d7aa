using System;
using System.Collections.Generic;

namespace Fentenor.Model
{
    /// <summary>
    /// A partner aircraft's track (read from the cloud or an XData file).
    /// </summary>
    [Serializable]
    public class ExternalAircraft
    {
        public Guid AircraftId { get; set; }
        public Guid LogDataId { get; set; }
        public string TailNumber { get; set; }
        public bool FirstDownload { get; set; }
        /// <summary>Chosen on the XData page (013) as the aircraft to show.</summary>
        public bool IsChecked { get; set; }
        public List<AircraftLocation> AircraftLocationList { get; set; } = new List<AircraftLocation>();
    }

    /// <summary>
    /// One logged position of an aircraft (radians, metres) and whether it was spraying.
    /// </summary>
    [Serializable]
    public class AircraftLocation
    {
        public int DataIndex { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double Heading { get; set; }
        public double CenterLineShift { get; set; }
        public double HalfSwathWidth { get; set; }
        public bool SprayOn { get; set; }
    }

    /// <summary>
    /// One painted (applied) point of the map: position in radians, heading and swath.
    /// </summary>
    [Serializable]
    public class PaintData
    {
        public double LatRad { get; set; }
        public double LonRad { get; set; }
        public double Heading { get; set; }
        public double CenterLineShift { get; set; }
        public double HalfSwathWidth { get; set; }
    }
}
