/*
 * Relay output circuit states: CircuitOpen 0, CircuitClosed 1 and Unknown -1, then three explicit
 * values 2 to 4. The remaining names are aliases.
 */
namespace Fentenor.Enums
{
	public enum E_RelayOutputCircuitState
	{

		[LocalizedDescription("Enum_Circuit_CircuitOpen")]
		CircuitOpen = 0,

		[LocalizedDescription("Enum_Circuit_CircuitClosed")]
		CircuitClosed,
		
		/// <summary>
		/// Unknown is set to -1 after the implicit CircuitClosed. SendWhileFlowing must therefore
		/// be numbered explicitly, because implicit counting after -1 would give 0 and collide with
		/// CircuitOpen.
		/// </summary>
		[LocalizedDescription("Global_Text_Unknown")]
		Unknown = -1,
		SendWhileFlowing = 2,
		TOGGLE = 3,
		NON_TOGGLE = 4,
		/// <summary>
		/// open, Deenergized and Off equal 0; closed, Energized and ActuatorForward equal 1; none
		/// and None equal -1. Names differing only in case are distinct members with the same
		/// value.
		/// </summary>
		[LocalizedDescription("Enum_Circuit_CircuitOpen")]
		open = CircuitOpen,
		[LocalizedDescription("Enum_Circuit_CircuitClosed")]
		closed = CircuitClosed,
		[LocalizedDescription("Global_Text_Unknown")]
		none = Unknown,
		[LocalizedDescription("Global_Text_Unknown")]
		None = Unknown,
		[LocalizedDescription("Enum_Circuit_CircuitClosed")]
		Energized = CircuitClosed,
		[LocalizedDescription("Enum_Circuit_CircuitOpen")]
		Deenergized = CircuitOpen,
		[LocalizedDescription("Enum_Circuit_CircuitClosed")]
		ActuatorForward = CircuitClosed,
		[LocalizedDescription("Enum_Circuit_CircuitOpen")]
		Off = CircuitOpen
	}
}
