using System.ComponentModel;

namespace Fentenor.Enums {
	public enum E_FormattedTextSeparators {
		[Description( "= " )]
		Equal = 0,

		[Description( ": " )]
		Colon = 1,

		/// <summary>
		/// The description holds two percent signs.
		/// </summary>
		[Description( "%%" )]
		PercentGap = 2
	}
}
