/*
 * Dry-gate settings error codes whose Description holds an English message instead of a
 * translation key; None (0) means no error, and the others run implicitly from NoControl 1.
 */
using System.ComponentModel;

namespace Fentenor.Enums {
	public enum E_DryGateSettingsError {
		[Description( "None" )]
		None = 0,

		[Description( "No Control" )]
		NoControl,

		[Description( "No Single Profile" )]
		NoSingleProfile,

		[Description( "FDG Data does not have Constant Rate Information" )]
		BadFDGConstantRate,

		[Description( "FDG Data does not have Variable Rate Information" )]
		BadFDGVariableRate,

		[Description( "Air Repair Controller Poly Edge Timing from FDG Data Not Set.  Re-Import job to set." )]
		ARConstantRatePolyEdgeTiming,

		[Description( "Variable Rate Profile Error")]
		NoVRProfile,

		[Description("No PMap Loaded")]
		NoPMap,
		/// <summary>
		/// These four (8 to 11) carry no Description.
		/// </summary>
		ProductBaseRateTarget_NotEstimable,
		FlowType_NotSupported,
		PMAP_Combined_VR_NotGood,
		AutoRateFDG_CombinedRateProfile_NotGood,
		/// <summary>
		/// FDG_CRP_NotGood aliases BadFDGConstantRate (3) and repeats its message, so the two
		/// compare equal.
		/// </summary>
		[Description( "FDG Data does not have Constant Rate Information" )]
		FDG_CRP_NotGood = BadFDGConstantRate,
	}
}
