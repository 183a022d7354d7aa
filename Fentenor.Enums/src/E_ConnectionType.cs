/*
 * Kinds of data link, implicitly numbered 0 to 3.
 */
namespace Fentenor.Enums {
	public enum E_ConnectionType {
		AdsbInputData = 0,
		GPSInputData,
		Internet,
		FentenorCloudApi
	}
}
