
namespace Fentenor.Enums
{
	/// <summary>
	/// None is 0, so a default value means no hopper device.
	/// </summary>
	public enum E_HopperType : int
	{
		[LocalizedDescription("Global_Text_None")]          None = 0,
		[LocalizedDescription("Enum_Hopper_FalconFlowmeter")]          FalconFlowmeter,
		[LocalizedDescription("Enum_Hopper_IF2Flowmeter")]          IF2Flowmeter,
		[LocalizedDescription("Enum_Hopper_ReabeHopperGauge")]          ReabeHopperGauge,
	}
}
