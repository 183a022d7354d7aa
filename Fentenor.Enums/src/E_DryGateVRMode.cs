/*
 * Only VRProfile (0) and FDGRates (1) have Description text; the rest (2 to 7) have none.
 */
using System.ComponentModel;

namespace Fentenor.Enums {
	public enum E_DryGateVRMode {
		[Description( "Variable Rate Profile" )]
		VRProfile = 0,

		[Description( "FDG Rates" )]
		FDGRates,
		DryGateVRMode_Disabled,
		Polygon,
		TaskData,
		CTPID,
		BothProblem,
		Impact,
	}
}
