/*
 * Holds serializable guidance state toward a target polygon. It stores a display toggle, the
 * current polygon's centre and radius, guidance distance, time, bearing and relative bearing, and
 * three lists of polygon points. The class only stores values and computes nothing. Each SLDouble
 * field is created with a display label, a starting value of zero, a unit type, both limit types
 * set to None over the full double range, a step of 1.0 and the latitude/longitude format
 * specifier.
 */
using System;
using System.Collections.Generic;
using Fentenor.Enums;
using Fentenor.Units;

namespace Fentenor.Model
{
    [Serializable]
    public class Direction : BaseObjectNonActive
    {
        public bool ShowDirection = false;
        public SLDouble CurrentPolyCenterLat = new SLDouble("Desination Lat", 0, E_ValueUnitTypes.None, E_ValueLimitType.None, E_ValueLimitType.None, double.MinValue, double.MaxValue, 1.0, E_FormatSpecifiers.LatitudeLongitude);
        public SLDouble CurrentPolyCenterLon = new SLDouble("Desination Lon", 0, E_ValueUnitTypes.None, E_ValueLimitType.None, E_ValueLimitType.None, double.MinValue, double.MaxValue, 1.0, E_FormatSpecifiers.LatitudeLongitude);
        /// <summary>
        /// Radius and guidance distance use the LongDistance unit type, guidance time uses Time,
        /// and the other SLDouble fields here use None.
        /// </summary>
        public SLDouble CurrentPolyRadius = new SLDouble("Poly Radius", 0, E_ValueUnitTypes.LongDistance, E_ValueLimitType.None, E_ValueLimitType.None, double.MinValue, double.MaxValue, 1.0, E_FormatSpecifiers.LatitudeLongitude);
        public SLDouble GuidanceDistance = new SLDouble("Guidance Distance", 0, E_ValueUnitTypes.LongDistance, E_ValueLimitType.None, E_ValueLimitType.None, double.MinValue, double.MaxValue, 1.0, E_FormatSpecifiers.LatitudeLongitude);
		public SLDouble GuidanceTime = new SLDouble("Guidance Time", 0, E_ValueUnitTypes.Time, E_ValueLimitType.None, E_ValueLimitType.None, double.MinValue, double.MaxValue, 1.0, E_FormatSpecifiers.LatitudeLongitude);
		public SLDouble GuidanceBearing = new SLDouble("Guidance Bearing", 0, E_ValueUnitTypes.None, E_ValueLimitType.None, E_ValueLimitType.None, double.MinValue, double.MaxValue, 1.0, E_FormatSpecifiers.LatitudeLongitude);
		public SLDouble GuidanceRelativeBearing = new SLDouble("Guidance Relative Bearing", 0, E_ValueUnitTypes.None, E_ValueLimitType.None, E_ValueLimitType.None, double.MinValue, double.MaxValue, 1.0, E_FormatSpecifiers.LatitudeLongitude);
		/// <summary>
		/// The three point lists start empty, and nothing in this class fills them.
		/// </summary>
		public List<PolygonPoint> EnterPolyCircle = new List<PolygonPoint>();
        public List<PolygonPoint> EnterPinCircle = new List<PolygonPoint>();
        public List<PolygonPoint> ExitPinCircle = new List<PolygonPoint>();
    }
}
