/*
 * Satellite constellations whose Description text repeats the member name; GPS through NAVIC take
 * implicit values 0 to 6.
 */
using System.ComponentModel;

namespace Fentenor.Enums {
	public enum E_Constellation {

		[Description( "GPS" )]
		GPS,

		[Description( "GLONASS" )]
		GLONASS,

		[Description( "SBAS" )]
		SBAS,

		[Description( "Galileo" )]
		Galileo,

		[Description( "BeiDou" )]
		BeiDou,

		[Description( "QZSS" )]
		QZSS,

		[Description( "NAVIC" )]
		NAVIC,

		/// <summary>
		/// All is fixed at 0x20 (32), and the undescribed members after it continue from GPSacGLO
		/// 33 to SV_Status_change_non_important 38.
		/// </summary>
		[Description( "All" )]
		All = 0x20,
		GPSacGLO,
		GPSaGlG,
		GPSaGlGS,
		GPSIaGlI,
		GPSnGlI,
		Unknown,
		SV_Status_change_non_important,
	}
}
