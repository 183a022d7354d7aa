/*
 * Configuration items, MeterCal at 0 through GeneralConfig at 6.
 */
namespace Fentenor.Enums {
	public enum E_FalconFlowConfig {
		MeterCal = 0,
		SwathWidth,
		PIDkp,
		PIDki,
		PIDkd,
		Tolerance,
		GeneralConfig
	}
}
