
/*
 * Names gate open states with implicit values 0 to 7. Only the first four members carry localized
 * descriptions.
 */
namespace Fentenor.Enums
{
    public enum E_GateOpenState : int
    {
        [LocalizedDescription("Global_Text_Latched")] Latched = 0,
        [LocalizedDescription("Global_Text_Open")] Open,
        [LocalizedDescription("Enum_Gate_Soft")] Soft,
        [LocalizedDescription("Global_Text_Closed")]
        Closed,
        Operated,
        AUTORUN,
        GateOppeningUp,
        GateClosing,
    }
}
