
/*
 * Names hopper and flowmeter types with implicit values, from None at 0 to IntelliFlow3_IF2_IF3 at
 * 11. Only the first four carry localized descriptions.
 */
namespace Fentenor.Enums
{
	public enum E_HopperType : int
	{
		[LocalizedDescription("Global_Text_None")]          None = 0,
		[LocalizedDescription("Enum_Hopper_FalconFlowmeter")]          FalconFlowmeter,
		[LocalizedDescription("Enum_Hopper_IF2Flowmeter")]          IF2Flowmeter,
		[LocalizedDescription("Enum_Hopper_ReabeHopperGauge")]          ReabeHopperGauge,
		HopperType1,
		HopperType2,
		NoTrainsitHopper,
		FentenorIF2Injection,
		ReabeK6,
		HopperVolumeOnly,
		Falcon_Pro_IF1_IF2,
		IntelliFlow3_IF2_IF3,
		/// <summary>
		/// FalconHopperFlowmeter aliases FalconFlowmeter and shares its value 1 and description
		/// key.
		/// </summary>
		[LocalizedDescription("Enum_Hopper_FalconFlowmeter")] FalconHopperFlowmeter = FalconFlowmeter,
	}
}
