/*
 * Keeps a .NET custom numeric format string in each member's Description; Decimal_N uses the group
 * separator and N fixed decimal places. Many aliases reuse those values with the same string, so
 * the format always follows the underlying number, whichever alias is named.
 */
using System.ComponentModel;

namespace Fentenor.Enums {
	public enum E_FormatSpecifiers {
		/// <summary>
		/// None has an empty pattern and value 0, so each Decimal_N sits one above its digit count:
		/// Decimal_0 is 1 and Decimal_2 is 3, and the integer value is not a decimal count.
		/// </summary>
		[Description( "" )]
		None = 0,

		[Description( "#,0" )]
		Decimal_0,

		/// <summary>
		/// For example, 12345.678 with "#,0.0" gives "12,345.7" under a culture with comma grouping
		/// and point decimals, and with "#,0" it gives "12,346".
		/// </summary>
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
		Decimal_6,
		/// <summary>
		/// f7 (8) is a member of its own with seven decimal places, not an alias.
		/// </summary>
		[Description( "#,0.0000000" )]
		f7,
		/// <summary>
		/// F0 equals Decimal_0, so its value is 1, not 0; likewise F1 is 2 and F4 is 5.
		/// </summary>
		[Description( "#,0" )]
		F0 = Decimal_0,
		[Description( "#,0" )]
		NoDecimals = Decimal_0,
		[Description( "#,0" )]
		Integer = Decimal_0,
		[Description( "#,0" )]
		INT = Decimal_0,
		[Description( "#,0" )]
		WholeNumber = Decimal_0,
		[Description( "#,0" )]
		ZeroPlaces = Decimal_0,
		[Description( "#,0" )]
		Standard0 = Decimal_0,
		[Description( "#,0" )]
		StandardZeroDigits = Decimal_0,
		[Description( "#,0" )]
		Zero = Decimal_0,
		[Description( "#,0" )]
		FS0_0 = Decimal_0,
		[Description( "#,0" )]
		E_FormatSpecifiers_Integer = Decimal_0,
		[Description( "#,0" )]
		BASESTEP = Decimal_0,
		[Description( "#,0" )]
		BASESTEP_DISP = Decimal_0,
		[Description( "#,0" )]
		Truncated = Decimal_0,
		[Description( "#,0" )]
		StandardEnglishDigits = Decimal_0,
		[Description( "#,0.0" )]
		F1 = Decimal_1,
		[Description( "#,0.0" )]
		OneDecimal = Decimal_1,
		[Description( "#,0.0" )]
		OneDecimalPlace = Decimal_1,
		[Description( "#,0.0" )]
		OneDigitAfterDecimal = Decimal_1,
		[Description( "#,0.0" )]
		One_Decimal = Decimal_1,
		[Description( "#,0.0" )]
		SingleDecimalPlace = Decimal_1,
		[Description( "#,0.0" )]
		FORMAT_SPECIFIER_1_DECIMAL = Decimal_1,
		[Description( "#,0.0" )]
		U1 = Decimal_1,
		[Description( "#,0.0" )]
		SIGNIFICANT_FIGURES_1 = Decimal_1,
		[Description( "#,0.0" )]
		AngleDegrees = Decimal_1,
		[Description( "#,0.0" )]
		eF = Decimal_1,
		[Description( "#,0.00" )]
		F2 = Decimal_2,
		[Description( "#,0.00" )]
		TwoDecimalPlaces = Decimal_2,
		[Description( "#,0.00" )]
		FORMAT_FLOAT_2 = Decimal_2,
		[Description( "#,0.00" )]
		FORMAT_SPECIFIER_2_DECIMALS = Decimal_2,
		[Description( "#,0.00" )]
		U2 = Decimal_2,
		[Description( "#,0.00" )]
		E2 = Decimal_2,
		[Description( "#,0.00" )]
		FixedPt = Decimal_2,
		[Description( "#,0.00" )]
		FourSig = Decimal_2,
		/// <summary>
		/// Percent means two decimal places; its pattern holds no percent sign.
		/// </summary>
		[Description( "#,0.00" )]
		Percent = Decimal_2,
		[Description( "#,0.00" )]
		StandardMetricDecimal = Decimal_2,
		[Description( "#,0.00" )]
		Decimal = Decimal_2,
		[Description( "#,0.000" )]
		F3 = Decimal_3,
		[Description( "#,0.000" )]
		Three = Decimal_3,
		[Description( "#,0.000" )]
		ThreeDecimalPlace = Decimal_3,
		[Description( "#,0.000" )]
		FORMAT_FLOAT_3 = Decimal_3,
		[Description( "#,0.000" )]
		Double3 = Decimal_3,
		[Description( "#,0.0000" )]
		F4 = Decimal_4,
		[Description( "#,0.0000" )]
		FourPlaces = Decimal_4,
		[Description( "#,0.0000" )]
		FORMAT_FLOAT_4 = Decimal_4,
		/// <summary>
		/// SIXDECIMAL and LatitudeLongitude map to Decimal_6 (7); Decimal_5 has no alias.
		/// </summary>
		[Description( "#,0.000000" )]
		SIXDECIMAL = Decimal_6,
		[Description( "#,0.000000" )]
		LatitudeLongitude = Decimal_6,
		/// <summary>
		/// These six aliases share None's empty pattern and value 0.
		/// </summary>
		[Description( "" )]
		Default = None,
		[Description( "" )]
		NoFormat = None,
		[Description( "" )]
		FormatUnspecified = None,
		[Description( "" )]
		Unknown = None,
		[Description( "" )]
		ValueNone = None,
		[Description( "" )]
		DoubleFormat = None,
	}
}
