/*
 * Flight modes with explicit values throughout, so every number is fixed whatever the declaration
 * order. The first group, None 0 to Fire 13, carries translation keys or Description text; the run
 * from Advised 14 to eFullTest 71 has no attribute except NotSet, and three trailing aliases reuse
 * None and DryGate.
 */
using Fentenor.Languages;
using System.ComponentModel;

namespace Fentenor.Enums {
	/// <summary>
	///   this has not impact on what control we have -- only makes sense when we are within spray job area.  if we are outside spray job area, the options below do not apply anywhere
	/// </summary>
	public enum E_FlightMode {

		[LocalizedDescription( nameof( Translations.Global_Text_None ) )]
		None = 0,

		/// <summary>
		/// DryGate 1, DryMetered 2, Liquid 4 and LiquidDual 5 have the same numbers in E_FlowMode,
		/// so an integer cast between the two keeps them; Fire does not (13 here, 7 there).
		/// </summary>
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_DryGate ) )]
		DryGate = 1,

		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_DryMetered ) )]
		DryMetered = 2,

		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_Liquid ) )]
		Liquid = 4,

		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_LiquidDual ) )]
		LiquidDual = 5,

		/// <summary>
		/// DryElectricGate is valued 11 although declared before 6, so Enum.GetValues lists it
		/// after Ferrying (8), not after LiquidDual; no member takes 3, 9, 10 or 24.
		/// </summary>
		[LocalizedDescription( nameof( Translations.Global_Text_DryElectricGate ) )]
		DryElectricGate = 11,

		[Description( "Go to Polygon--DO NOT USE" )]
		GoToPoly_Obsolete = 6,

		[Description( "Go to Waypoint--DO NOT USE" )]
		GoToPin_Obsolete = 7,

		[LocalizedDescription( nameof( Translations.Enum_FlightMode_Ferrying ) )]
		Ferrying = 8, //defines a state of outside polygon area

		[LocalizedDescription( nameof( Translations.Global_Text_Automatic ) )]
		Automatic = 12,

		[Description("Fire Gate")]
		Fire = 13,
		Advised = 14,
		All = 15,
		Application = 16,
		Background = 17,
		Boundary = 18,
		CfcTabs = 19,
		CfcTabsMulti = 20,
		CfcWindow = 21,
		Default = 22,
		Disabled = 23,
		FLIGHT_MODE_13_DOT_WW = 25,
		FLIGHT_MODE_1_DOT_SPRAY = 26,
		FLIGHT_MODE_2_DOT_MAP = 27,
		FLIGHT_MODE_4_DOT_PAUSE = 28,
		FLIGHT_MODE_5_DOT_GO = 29,
		FLIGHT_MODE_8_DOT_GS = 30,
		FLIGHT_VIEWING = 31,
		FMDemo = 32,
		FMFerryToLastSwath = 33,
		FMFlying = 34,
		FMIdle = 35,
		FMLastLine = 36,
		FMLastLinePrevious = 37,
		FMReturnToStart = 38,
		FalconMarker = 39,
		Ferry_Setup = 40,
		FlightPlan = 41,
		Guidance = 42,
		Helicopter = 43,
		HomeLand = 44,
		LineAB = 45,
		LineCancel = 46,
		LineZZ = 47,
		Loading = 48,
		Manual = 49,
		Mapping = 50,
		Mixed = 51,
		NA = 52,
		NoAplyData = 53,
		Normal = 54,
		/// <summary>
		/// NotSet passes its key as the literal "Enum_State_NotSet", the same text nameof would
		/// give.
		/// </summary>
		[LocalizedDescription("Enum_State_NotSet")]
		NotSet = 55,
		NotWorking = 56,
		READY = 57,
		Resume = 58,
		Returning = 59,
		Setup = 60,
		Spiral = 61,
		Spray = 62,
		SpreadFlight = 63,
		SwathMark = 64,
		SwathMarkSelectable = 65,
		SwathMarkSelectableManual = 66,
		SwathPattern = 67,
		SwathSingeGlider = 68,
		Undefined = 69,
		Unknown = 70,
		eFullTest = 71,
		[LocalizedDescription( nameof( Translations.Global_Text_None ) )]
		NONE = None,
		[LocalizedDescription( nameof( Translations.Global_Text_None ) )]
		FMNone = None,
		/// <summary>
		/// DryVariable aliases DryGate (1), while NONE and FMNone above equal None (0).
		/// </summary>
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_DryGate ) )]
		DryVariable = DryGate,
	}
}
