namespace Fentenor.Enums {
	/// <summary>
	/// ToPin is 0 and is the default.
	/// </summary>
	public enum E_FerryingType {
		ToPin = 0,
		ToHome,
		ToMark,
		ToAllPoly,
		ToSinglePoly,
		ToLatLon
	}
}
