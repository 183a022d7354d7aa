/*
 * Encoder actions; the twelve after None carry translation keys, IncrementLoadCount a fixed
 * English Description, and everything from UpDown on has no attribute.
 */
using Fentenor.Languages;

namespace Fentenor.Enums {
	public enum E_EncoderEvent {

		/// <summary>
		/// None is -1 so that LightbarTextDimming takes 0; a zero-initialized field or
		/// default(E_EncoderEvent) therefore means LightbarTextDimming, not None.
		/// </summary>
		[LocalizedDescription( nameof( Translations.Global_Text_None ) )]
		None = -1,

		[LocalizedDescription( nameof( Translations.Enum_Encoder_LightbarTextDim ) )]
		LightbarTextDimming,

		[LocalizedDescription( nameof( Translations.Enum_Encoder_LightbarGuideDim ) )]
		LightbarColorLEDDimming,

		[LocalizedDescription( nameof( Translations.Enum_Encoder_LightbarAllDim ) )]
		LightbarAllDimming,

		[LocalizedDescription( nameof( Translations.Enum_Encoder_DisplayDimming ) )]
		DisplayDimming,

		[LocalizedDescription( nameof( Translations.Enum_Encoder_DispLightDim ) )]
		DisplayAndLightbarDimming,

		[LocalizedDescription( nameof( Translations.Enum_Encoder_ZoomLevel ) )]
		ZoomLevel,

		[LocalizedDescription( nameof( Translations.Enum_Encoder_ApplicationRate ) )]
		ApplicationRate,

		/// <summary>
		///  button only
		/// </summary>
		[LocalizedDescription( nameof( Translations.Enum_Encoder_OpenMenu ) )]
		OpenMenu,

		/// <summary>
		///   button only
		/// </summary>
		[LocalizedDescription( nameof( Translations.Enum_Encoder_OpenSetup ) )]
		OpenSetup,

		/// <summary>
		/// RecenterMap's key is Enum_Encoder_CenterMap, and SwathWidth and
		/// PrimaryFlowmeterCalFactor below take theirs from the Enum_Info_ group.
		/// </summary>
		[LocalizedDescription( nameof( Translations.Enum_Encoder_CenterMap ) )]
		RecenterMap,

		/// <summary>
		///   button only
		/// </summary>
		[LocalizedDescription( nameof( Translations.Enum_Info_SwathWidth ) )]
		SwathWidth,

		/// <summary>
		///  button only
		/// </summary>
		[LocalizedDescription( nameof( Translations.Enum_Info_FlowmeterCalFactor ) )]
		PrimaryFlowmeterCalFactor,

		/// <summary>
		///  This option will be limited to the "Main" Mode/Screen
		/// </summary>
		[System.ComponentModel.Description( "Increment Load Count" )]
		IncrementLoadCount,
		/// <summary>
		/// Implicit numbering continues: IncrementLoadCount is 12, UpDown 13, Back 17 and
		/// VolumeFourSelect 45.
		/// </summary>
		UpDown,
		LeftRight,
		PressHoldRelease,
		Enter,
		Back,
		ChangedCC_PressureReg,
		ButtonChangedCC_PressureReg,
		ChangedCC_FlightLineCounter,
		/// <summary>
		/// Decrement and increment pairs sit side by side (21 and 22, 23 and 24, 25 and 26), so
		/// each increment is its decrement plus one.
		/// </summary>
		DecrementValue,
		IncrementValue,
		DecrementValueFast,
		IncrementValueFast,
		DecrementValueDefault,
		IncrementValueDefault,
		LeftMargin,
		RightMargin,
		TopMargin,
		BottomMargin,
		NextHelpPage,
		PreviousHelpPage,
		SpeedController,
		/// <summary>
		/// Tank selects are 34 to 37, volume controllers 38 to 41 and volume selects 42 to 45.
		/// </summary>
		TankOneSelect,
		TankTwoSelect,
		TankThreeSelect,
		TankFourSelect,
		VolumeOneController,
		VolumeTwoController,
		VolumeThreeController,
		VolumeFourController,
		VolumeOneSelect,
		VolumeTwoSelect,
		VolumeThreeSelect,
		VolumeFourSelect,
	}
}
