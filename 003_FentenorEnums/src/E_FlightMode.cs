using Fentenor.Languages;
using System.ComponentModel;

namespace Fentenor.Enums {
	/// <summary>
	///   this has not impact on what control we have -- only makes sense when we are within spray job area.  if we are outside spray job area, the options below do not apply anywhere
	/// </summary>
	public enum E_FlightMode {

		[LocalizedDescription( nameof( Translations.Global_Text_None ) )]
		None = 0,

		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_DryGate ) )]
		DryGate = 1,

		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_DryMetered ) )]
		DryMetered = 2,

		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_Liquid ) )]
		Liquid = 4,

		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_LiquidDual ) )]
		LiquidDual = 5,

		[LocalizedDescription( nameof( Translations.Global_Text_DryElectricGate ) )]
		DryElectricGate = 11,

		/// <summary>
		/// These two obsolete members keep their numbers 6 and 7 and show fixed English text.
		/// </summary>
		[Description( "Go to Polygon--DO NOT USE" )]
		GoToPoly_Obsolete = 6,

		[Description( "Go to Waypoint--DO NOT USE" )]
		GoToPin_Obsolete = 7,

		[LocalizedDescription( nameof( Translations.Enum_FlightMode_Ferrying ) )]
		Ferrying = 8, //defines a state of outside polygon area

		[LocalizedDescription( nameof( Translations.Global_Text_Automatic ) )]
		Automatic = 12,

		[Description("Fire Gate")]
		Fire = 13
	}
}
