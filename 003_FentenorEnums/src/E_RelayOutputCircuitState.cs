namespace Fentenor.Enums
{
	/// <summary>
	/// Unknown is -1, so a default-initialised value reads as CircuitOpen, not Unknown.
	/// </summary>
	public enum E_RelayOutputCircuitState
	{

		[LocalizedDescription("Enum_Circuit_CircuitOpen")]
		CircuitOpen = 0,

		[LocalizedDescription("Enum_Circuit_CircuitClosed")]
		CircuitClosed,
		
		[LocalizedDescription("Global_Text_Unknown")]
		Unknown = -1
	}
}
