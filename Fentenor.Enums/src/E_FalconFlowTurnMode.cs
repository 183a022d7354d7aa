/*
 * InitialOnTurn (0) and PredictOnTurn (1) have Description text; Override through VALVE_TIMED (2
 * to 4) have none.
 */
using System.ComponentModel;
using Fentenor.Languages;

namespace Fentenor.Enums {
	public enum E_FalconFlowTurnMode {
		[Description("Return to Initial Valve During Turns (non-spray)")]
		InitialOnTurn = 0,

		[Description("Go to Predicted Valve During Turns (non-spray)")]
		PredictOnTurn,
		Override,
		VALVE_ON,
		VALVE_TIMED,
	}
}
