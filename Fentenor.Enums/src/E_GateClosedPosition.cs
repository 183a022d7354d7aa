
/*
 * Names gate closed positions. Secure and HardClosed are aliases of Latched, share value 0, and
 * use the same description key.
 */
namespace Fentenor.Enums
{
    public enum E_GateClosedPosition : int
    {
        [LocalizedDescription("Global_Text_Latched")] Latched = 0,
        [LocalizedDescription("Enum_Gate_Soft")] Soft = 1,
        /// <summary>
        /// Unknown is -1, which lies outside the 0 to 9 range of the other members.
        /// </summary>
        Unknown = -1,
        ClockWise = 2,
        Closed = 3,
        STD = 4,
        FULL_CLOSED = 5,
        CLOSED = 6,
        Low = 7,
        Open = 8,
        Plus = 9,
        [LocalizedDescription("Global_Text_Latched")] Secure = Latched,
        [LocalizedDescription("Global_Text_Latched")] HardClosed = Latched,
    }
}
