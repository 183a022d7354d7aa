using System.ComponentModel;

namespace Fentenor.Enums {
	/// <summary>
	/// Unknown is -2 and Off is 0, so a default field reads as Off, not Unknown.
	/// </summary>
	public enum E_FalconFlowControlState {
		[Description( "Unknown" )]
		Unknown = -2,     //this will be reset to off when we know the Falcon has power

		[Description("Off")]
		Off = 0,					//Gate is off/not controlling anything (default)

		[Description("Ready")]
		Ready,                     //Falcon has power, data to control from FP, but is not actually controlling gate

		[Description("Active")]
		Active                     //Falcon has gate engaged and running
	}
}
