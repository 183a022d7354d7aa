/*
 * Degrees 0 and Percent 1 carry Description text; HALF_DEGREES 2 and FULL_DEGREES 3 do not.
 */
using System.ComponentModel;

namespace Fentenor.Enums {
	public enum E_FalconFlowValveDegrees {
		[Description("Show Encoder in Degrees")]
		Degrees = 0,
		[Description("Show Encoder in Percent")]
        Percent,
        HALF_DEGREES,
        FULL_DEGREES,
	}
}
