using System.ComponentModel;

namespace Fentenor.Enums {
	/// <summary>
	/// Each description is a .NET custom number format: "#,0.00" turns 1234.5 into "1,234.50". None
	/// has an empty format.
	/// </summary>
	public enum E_FormatSpecifiers {
		[Description( "" )]
		None = 0,

		[Description( "#,0" )]
		Decimal_0,

		[Description( "#,0.0" )]
		Decimal_1,

		[Description( "#,0.00" )]
		Decimal_2,

		[Description( "#,0.000" )]
		Decimal_3,

		[Description( "#,0.0000" )]
		Decimal_4,

		[Description( "#,0.00000" )]
		Decimal_5,

		[Description( "#,0.000000" )]
		Decimal_6
	}
}
