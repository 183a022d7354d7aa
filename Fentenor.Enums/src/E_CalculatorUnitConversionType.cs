/*
 * Kinds of quantity the calculator can convert, each tagged with a translation key through
 * LocalizedDescription. Values are implicit and run in declaration order from Speed = 0 up to NONE
 * = 27, so inserting a member shifts every later number.
 */
using Fentenor.Languages;

namespace Fentenor.Enums {
	public enum E_CalculatorUnitConversionType {

		[LocalizedDescription( nameof( Translations.Enum_ValueUnit_Speed ) )]
		Speed = 0,

		[LocalizedDescription( nameof( Translations.Enum_ValueUnit_Length ) )]
		Length,

		[LocalizedDescription( nameof( Translations.Enum_ValueUnit_Temperature ) )]
		Temperature,

		[LocalizedDescription( nameof( Translations.Enum_ValueUnit_LiquidFlowRate ) )]
		LiquidFlowRate,

		[LocalizedDescription( nameof( Translations.Enum_ValueUnit_LiquidAppRate ) )]
		LiquidApplicationRate,

		[LocalizedDescription( nameof( Translations.Enum_ValueUnit_DryFlowRate ) )]
		DryFlowRate,

		[LocalizedDescription( nameof( Translations.Enum_ValueUnit_DryAppRate ) )]
		DryApplicatioRate,

		[LocalizedDescription( nameof( Translations.Enum_ValueUnit_Area ) )]
		Area,

		[LocalizedDescription( nameof( Translations.Enum_ValueUnit_DryWeight ) )]
		DryWeight,

		[LocalizedDescription( nameof( Translations.Enum_ValueUnit_DryDensity ) )]
		DryDensity,

		[LocalizedDescription( nameof( Translations.Enum_ValueUnit_LiquidVolume ) )]
		LiquidVolume,

		[LocalizedDescription( nameof( Translations.Enum_ValueUnit_LiquidPressure ) )]
		LiquidPressure,

		/// <summary>
		/// Torque takes its key from Global_Text_Torque, not from the Enum_ValueUnit_ group used by
		/// its neighbours.
		/// </summary>
		[LocalizedDescription( nameof( Translations.Global_Text_Torque ) )]
		Torque,

		[LocalizedDescription( nameof( Translations.Enum_ValueUnit_BarometricPressure ) )]
		BarometricPressure,
		/// <summary>
		/// SPEED passes its key as a literal string, and nameof on Speed's key yields the same
		/// text, so both share one label while staying separate values (Speed 0, SPEED 14).
		/// </summary>
		[LocalizedDescription("Enum_ValueUnit_Speed")]
		SPEED,
		/// <summary>
		/// ACRE through NONE carry no attribute and continue implicitly from 15 to 27.
		/// </summary>
		ACRE,
		LITER,
		GALLON,
		INCHES,
		HECTARE,
		CENTIMETER,
		MILLIMETER,
		METER,
		BAR,
		PSI,
		KPA,
		OUNCE,
		NONE,
	}
}
