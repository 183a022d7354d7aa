using Fentenor.Languages;

namespace Fentenor.Enums {
	/// <summary>
	/// OpenRelayCircuitToCloseValve is 0 and is the default.
	/// </summary>
	public enum E_FalconBoomValveCircuitSetting {
		[LocalizedDescription(nameof(Translations.Enum_Circuit_OpenToCloseValve))]
		OpenRelayCircuitToCloseValve,
		[LocalizedDescription(nameof(Translations.Enum_Circuit_CloseToCloseValve))]
		CloseRelayCircuitToCloseValve,
		[LocalizedDescription(nameof(Translations.Enum_Circuit_FalconNoValveControl))]
		NoFalconValveControl
	}
}
