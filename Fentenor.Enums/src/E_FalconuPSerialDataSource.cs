/*
 * Serial data sources, implicitly numbered from AgLaser 0 to NMEA 6.
 */
namespace Fentenor.Enums {
	public enum E_FalconuPSerialDataSource {
		AgLaser = 0,

		AIMMS2030,

		LegacyIntelliFlow,

		Meterate,

		Micronair,

		TranslandFireII,

		NMEA
	}
}
