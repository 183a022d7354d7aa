/*
 * None (0, the default), then Menu 1 through ReloadMap 9.
 */
namespace Fentenor.Enums {
	public enum E_FlightDisplayOpenCommand {
		None = 0,
		Menu,
		Setup,
		TargetLiquidApplicationRate,
		TargetDryGateOpening,
		SwathWidth,
		PrimaryCalFactor,
		IncrementLoadCounter,
		QuickSettings,
		ReloadMap,
	}
}
