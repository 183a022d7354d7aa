/*
 * Flow states with English Description text; Unknown (-2) and Off (-1) are negative, so zero
 * belongs to Entrance.
 */
using System.ComponentModel;

namespace Fentenor.Enums {
	public enum E_FalconFlowState {
        [Description( "Unknown" )]
        Unknown = -2, 

        [Description("Off")]
		Off = -1,

		/// <summary>
		/// From Entrance = 0 the values run implicitly to ValveError = 9, so a zero-initialized
		/// field reads Entrance, not Off.
		/// </summary>
		[Description("Starting State Machine")]
		Entrance = 0,

		[Description("Waiting Valve Hardware Information")]
		WaitingECU,

		[Description("Waiting Valve Software Information")]
		WaitingSW,

		[Description("Closing")]
		Closing,

		[Description("Opening")]
		Opening,

		[Description("Waiting Config")]
		WaitConfig,

		[Description("Self Test Fail")]
		SelfTestFail,

		[Description("Liquid Control")]
		Liquid,

		[Description( "Valve Test" )]
		ValveTest,

		[Description("Valve Error")]
		ValveError
	}
}
