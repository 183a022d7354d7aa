/*
 * Explicit codes 0 through 6, then DataForLightbar jumps to 22.
 */
namespace Fentenor.Enums {
	public enum E_DataFromFalcon {
		TargetApplicationRateLiquidPrimary = 0,
		TargetApplicationRateLiquidDual = 1,
		TargetDryGateOpening = 2,
		XTrackOffset = 3,
		AOIOffset = 4,
		GeneralStatus = 5,
		TargetDryGate = 6,
		DataForLightbar = 22
	}
}
