/*
 * Ferrying targets, implicitly numbered from ToPin 0 to ToField 20.
 */
namespace Fentenor.Enums {
	public enum E_FerryingType {
		ToPin = 0,
		ToHome,
		ToMark,
		ToAllPoly,
		ToSinglePoly,
		ToLatLon,
		ClosestSwathLineNumber,
		DirectToSwathLineNumber,
		Disabled,
		End_To_End,
		FTToEndOfLastSwath,
		FieldPoint,
		FromField,
		NFZ,
		PinFuturePoint,
		PointA,
		PointB,
		PolyBorderA,
		PolyBorderB,
		Return,
		ToField,
		/// <summary>
		/// B2B aliases ToMark (2), Waypoint and GoTo alias ToPin (0), and RTB aliases ToHome (1).
		/// </summary>
		B2B = ToMark,
		Waypoint = ToPin,
		GoTo = ToPin,
		RTB = ToHome,
	}
}
