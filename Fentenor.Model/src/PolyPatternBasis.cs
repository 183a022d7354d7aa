/*
 * Describes a straight segment between two points. The constructor stores the end points and
 * computes from them a heading and a Haversine distance, both through TrackingData; Copy builds a
 * duplicate with new LocationPoint objects.
 */
using Newtonsoft.Json;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;

namespace Fentenor.Model
{
	#region PolygonPatternBasis
	public class PolyPatternBasis
	{
		public LocationPoint P1;
		public LocationPoint P2;
		/// <summary>
		/// Heading and Length are computed only in the four-argument constructor, so changing P1 or
		/// P2 later leaves them stale.
		/// </summary>
		public double Heading;
		public double Length;

		public PolyPatternBasis(double Point1_Lat, double Point1_Lon, double Point2_Lat, double Point2_Lon)
		{
			P1 = new LocationPoint(Point1_Lat, Point1_Lon);
			P2 = new LocationPoint(Point2_Lat, Point2_Lon);
			Heading = TrackingData.CalculateHeadingAngleFromPoints(P1, P2);
			Length = TrackingData.CalculateDistanceBetweenLatLonHaversine(P1, P2);
		}

		/// <summary>
		/// Leaves both points null and Heading and Length at zero; Copy uses it and fills every
		/// field itself.
		/// </summary>
		public PolyPatternBasis()
		{ }

		/// <summary>
		/// Source and both of its points must be non-null. Heading and Length are carried over as
		/// stored rather than recomputed from the copied points.
		/// </summary>
		public static PolyPatternBasis Copy(PolyPatternBasis Source)
		{
			PolyPatternBasis ppb = new PolyPatternBasis();
			ppb.Heading = Source.Heading;
			ppb.Length = Source.Length;
			ppb.P1 = new LocationPoint(Source.P1.Latitude, Source.P1.Longitude);
			ppb.P2 = new LocationPoint(Source.P2.Latitude, Source.P2.Longitude);
			return ppb;
		}
	}
	#endregion
}
