/*
 * Separator choices; only Equal, Colon and PercentGap carry text in Description.
 */
using System.ComponentModel;

namespace Fentenor.Enums {
	public enum E_FormattedTextSeparators {
		[Description( "= " )]
		Equal = 0,

		[Description( ": " )]
		Colon = 1,

		[Description( "%%" )]
		PercentGap = 2,
		Undefined = 3,
		SPACE = 4,
		CommasWithForcedUnits = 5,
		/// <summary>
		/// None is 6, so the default zero value is Equal, not None.
		/// </summary>
		None = 6,
		Plain = 7,
		NoSpaceBetweenValueAndUnits = 8,
		TimeSeparatorColon = 9,
		[Description( "= " )]
		SpacedEqualSign = Equal,
		space = SPACE,
		none = None
	}
}
