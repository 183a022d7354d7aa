/*
 * Selects which latitude or longitude field a coordinate dialog edits, numbered WaypointLat 0 to
 * LineObstacleLon2 9.
 */
namespace Fentenor.Enums {
	public enum E_CoordinateDialogType {
		WaypointLat,
		WaypointLon,
		NewWaypointLat,
		NewWaypointLon,
		PointObstacleLat,
		PointObstacleLon,
		LineObstacleLat1,
		LineObstacleLon1,
		LineObstacleLat2,
		LineObstacleLon2,
		/// <summary>
		/// The last four are aliases of 2 and 3, so they compare equal to NewWaypointLat or
		/// NewWaypointLon.
		/// </summary>
		MappingNewWaypointLatitude = NewWaypointLat,
		MappingNewWaypointLongitude = NewWaypointLon,
		WaypointLatitudeLongitudeMetric = NewWaypointLat,
		GeneralEditLonElseLat = NewWaypointLon,
	}
}
