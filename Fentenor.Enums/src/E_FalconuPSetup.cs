/*
 * Setup sections numbered from 1, so 0 names no member; each carries a translation key except
 * FalconFlowControl, which uses a fixed English Description.
 */
using Fentenor.Languages;

namespace Fentenor.Enums {
	public enum E_FalconuPSetup {
		[LocalizedDescription( nameof( Translations.Enum_FalconuP_SerialSetup ) )]
		SerialSetup = 1,

		[LocalizedDescription( nameof( Translations.Enum_FalconuP_ExtCANSetup ) )]
		ExtCANSetup,

		[LocalizedDescription( nameof( Translations.Enum_FalconuP_ButtonConfig ) )]
		ButtonConfiguration,

		[LocalizedDescription( nameof( Translations.Enum_FalconuP_MonitorHealthSetup ) )]
		MonitorHealthSetup,

		[LocalizedDescription( nameof( Translations.Enum_FalconuP_ButtonAction ) )]
		ButtonAction,

		/// <summary>
		/// TempSensorInterval's key is Enum_FalconuP_TempSensors, not a key built from its own
		/// name.
		/// </summary>
		[LocalizedDescription( nameof( Translations.Enum_FalconuP_TempSensors ) )]
		TempSensorInterval,

		[LocalizedDescription( nameof( Translations.Enum_FalconuP_EncoderSensitivity ) )]
		EncoderSensitivity,

		[LocalizedDescription( nameof( Translations.Enum_FalconuP_StatusLEDs ) )]
		StatusLEDs,

		/// <summary>
		/// COMM3HopperInput is pinned to 10, leaving 9 without a member, and FalconFlowControl then
		/// follows as 11.
		/// </summary>
		[LocalizedDescription( nameof( Translations.Enum_FalconuP_COMM3HopperInput ) )]
		COMM3HopperInput = 10,

		[System.ComponentModel.Description("Falcon Flow Control")]
		FalconFlowControl
	}
}
