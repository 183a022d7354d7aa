/*
 * Flow modes with explicit numbers, so reordering members keeps every value: the labelled set is
 * None 0, DryGate 1, DryMetered 2, Liquid 4, LiquidDual 5, NotSetup 6 and Fire 7, and undescribed
 * members take scattered values from Boundary 9 to eLiquidByRPM 52. Every remaining member aliases
 * None, DryGate, DryMetered, Liquid, LiquidDual or Fire and repeats that member's label key.
 */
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

		/// <summary>
		/// No member takes 3; Liquid starts at 4.
		/// </summary>
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_Liquid ) )]
		Liquid = 4,

		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_LiquidDual ) )]
		LiquidDual = 5,

		[LocalizedDescription( nameof( Translations.Enum_Flow_NotSetup ) )]
		NotSetup = 6,

		/// <summary>
		/// Fire passes "Fire Gate" to LocalizedDescription as a literal instead of a nameof key,
		/// and each Fire alias repeats that literal; Fire is 7 here but 13 in E_FlightMode.
		/// </summary>
		[LocalizedDescription( "Fire Gate" )]
		Fire = 7,
		Boundary = 9,
		ByWeight = 10,
		Continuing = 11,
		ISO = 22,
		Map = 33,
		/// <summary>
		/// MeteredGate 37 and MeteredLiquid 38 are values of their own, unlike Metered (2) and
		/// LIQUID_METERED (4), which are aliases.
		/// </summary>
		MeteredGate = 37,
		MeteredLiquid = 38,
		NURSE = 39,
		Swath = 45,
		TLOpenClose = 46,
		UnMetered = 47,
		eLiquidByRPM = 52,
		/// <summary>
		/// From here every member aliases an earlier one: 16 names equal DryGate (1), 4 equal
		/// DryMetered (2), 17 equal Liquid (4), 3 equal LiquidDual (5), 5 equal Fire (7) and 2
		/// equal None (0), so comparisons and switch cases see only those six numbers.
		/// </summary>
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_DryGate ) )]
		DRYGATE = DryGate,
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_DryGate ) )]
		DRY_GATE = DryGate,
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_DryGate ) )]
		Dry_Gate = DryGate,
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_DryGate ) )]
		eDryGate = DryGate,
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_DryGate ) )]
		FC_DRY_GATE = DryGate,
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_DryMetered ) )]
		FC_DRY_METERED = DryMetered,
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_DryMetered ) )]
		eDryMeterate = DryMetered,
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_Liquid ) )]
		LIQUID = Liquid,
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_Liquid ) )]
		FC_LIQUID = Liquid,
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_Liquid ) )]
		eLiquid = Liquid,
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_Liquid ) )]
		LiquidControl = Liquid,
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_LiquidDual ) )]
		FC_LIQUID_DUAL = LiquidDual,
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_LiquidDual ) )]
		DualLiquid = LiquidDual,
		[LocalizedDescription( "Fire Gate" )]
		FC_FIRE = Fire,
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_DryGate ) )]
		Dry = DryGate,
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_DryGate ) )]
		Gate = DryGate,
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_DryGate ) )]
		DryTargetedLH = DryGate,
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_DryGate ) )]
		VolumeDry = DryGate,
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_DryGate ) )]
		GateControl = DryGate,
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_DryMetered ) )]
		Metered = DryMetered,
		/// <summary>
		/// Boom is Liquid (4) here, while E_DispersalType.Boom is 0; the two share only a name.
		/// </summary>
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_Liquid ) )]
		Boom = Liquid,
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_Liquid ) )]
		VolumeLiquid = Liquid,
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_Liquid ) )]
		Liquid_Pressure = Liquid,
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_LiquidDual ) )]
		Liquid_Rate = LiquidDual,
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_DryGate ) )]
		DryControl = DryGate,
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_Liquid ) )]
		LiquidFlow = Liquid,
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_Liquid ) )]
		LiquidMinControl = Liquid,
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_Liquid ) )]
		LiquidRateReduction = Liquid,
		/// <summary>
		/// Liquid_Off and Liquid_On are both 4, so nothing can tell them apart from each other or
		/// from Liquid.
		/// </summary>
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_Liquid ) )]
		Liquid_Off = Liquid,
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_Liquid ) )]
		Liquid_On = Liquid,
		/// <summary>
		/// IntelliFlow here is Liquid (4); in E_FlowController IntelliFlow is 31.
		/// </summary>
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_Liquid ) )]
		IntelliFlow = Liquid,
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_Liquid ) )]
		DualWheel = Liquid,
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_Liquid ) )]
		LiquidOnly = Liquid,
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_Liquid ) )]
		LIQUID_METERED = Liquid,
		/// <summary>
		/// Speed aliases Liquid as well.
		/// </summary>
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_Liquid ) )]
		Speed = Liquid,
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_DryGate ) )]
		DryVariable = DryGate,
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_DryGate ) )]
		DryRateReduction = DryGate,
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_DryGate ) )]
		DryOnly = DryGate,
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_DryGate ) )]
		QuickChart = DryGate,
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_DryGate ) )]
		Mass = DryGate,
		[LocalizedDescription( nameof( Translations.FlightDisplay_Text_DryMetered ) )]
		PrimaryFlowRateSelect = DryMetered,
		[LocalizedDescription( "Fire Gate" )]
		MeteredFire = Fire,
		[LocalizedDescription( "Fire Gate" )]
		Radial = Fire,
		[LocalizedDescription( "Fire Gate" )]
		FIRE_ACTIVATION = Fire,
		[LocalizedDescription( "Fire Gate" )]
		eFIRECASTER = Fire,
		/// <summary>
		/// Unknown and NoApplyData equal None, so a zero-initialized field reads as all three.
		/// </summary>
		[LocalizedDescription( nameof( Translations.Global_Text_None ) )]
		Unknown = None,
		[LocalizedDescription( nameof( Translations.Global_Text_None ) )]
		NoApplyData = None,
	}
}
