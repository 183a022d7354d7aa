/*
 * Boom valve relay circuit settings numbered 0 to 7, with translation keys on the first three
 * only.
 */
using Fentenor.Languages;

namespace Fentenor.Enums {
	public enum E_FalconBoomValveCircuitSetting {
		[LocalizedDescription(nameof(Translations.Enum_Circuit_OpenToCloseValve))]
		OpenRelayCircuitToCloseValve,
		[LocalizedDescription(nameof(Translations.Enum_Circuit_CloseToCloseValve))]
		CloseRelayCircuitToCloseValve,
		[LocalizedDescription(nameof(Translations.Enum_Circuit_FalconNoValveControl))]
		NoFalconValveControl,
		/// <summary>
		/// These five (3 to 7) have no description attribute.
		/// </summary>
		TwoSolenoids,
		AllBoomsMustBeConnected,
		INVERTED_OFF,
		STANDARD_ON,
		INVERTED_PWM,
		/// <summary>
		/// The lower-case and ValveXToCutsOff aliases reuse 0, 1 or 2 with matching keys: none = 2,
		/// open = 0, close = 1, ValveClosedToCutsOff = 1, ValveOpenToCutsOff = 0.
		/// </summary>
		[LocalizedDescription(nameof(Translations.Enum_Circuit_FalconNoValveControl))]
		none = NoFalconValveControl,
		[LocalizedDescription(nameof(Translations.Enum_Circuit_OpenToCloseValve))]
		open = OpenRelayCircuitToCloseValve,
		[LocalizedDescription(nameof(Translations.Enum_Circuit_CloseToCloseValve))]
		close = CloseRelayCircuitToCloseValve,
		[LocalizedDescription(nameof(Translations.Enum_Circuit_CloseToCloseValve))]
		ValveClosedToCutsOff = CloseRelayCircuitToCloseValve,
		[LocalizedDescription(nameof(Translations.Enum_Circuit_OpenToCloseValve))]
		ValveOpenToCutsOff = OpenRelayCircuitToCloseValve,
	}
}
