using Fentenor.Languages;

namespace Fentenor.Enums {
	/// <summary>
	/// This has been extended beyond just simple dry/liquid to provide for specific guidance options
	/// </summary>
	public enum E_FlowMode {

		[LocalizedDescription( nameof( Translations.Global_Text_None ) )]
		None = 0,

		//this is the generic gate open option ... normal gate would be Unmetered (if we ever get there), Metered, or Fluid Distribution gate
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_DryGate ) )]
		DryGate = 1,

		//settable to sprayjob ... refers to how a specific device handles the product in that there is an explicit rotor/spinner (i.e., metered means they will continue metering no matter what in the engine)
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_DryMetered ) )]
		DryMetered = 2,

		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_Liquid ) )]
		Liquid = 4,

		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_LiquidDual ) )]
		LiquidDual = 5,

		[LocalizedDescription( nameof( Translations.Enum_Flow_NotSetup ) )]
		NotSetup = 6,

		/// <summary>
		/// This member's key is the literal "Fire Gate" rather than a nameof of a translation
		/// entry.
		/// </summary>
		[LocalizedDescription( "Fire Gate" )]
		Fire = 7
	}
}
