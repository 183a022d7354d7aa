
namespace Fentenor.Enums
{
    public enum E_GateClosedPosition : int
    {
        [LocalizedDescription("Global_Text_Latched")] Latched = 0,
        [LocalizedDescription("Enum_Gate_Soft")] Soft = 1,
        /// <summary>
        /// Unknown is -1, outside the valid range of 0 and 1, and has no description to show.
        /// </summary>
        Unknown = -1,
    }
}
