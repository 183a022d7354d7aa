
/*
 * Lists maximum gate levels with localized descriptions, valued 0 through 3 in declaration order.
 */
namespace Fentenor.Enums
{
    public enum E_GateMaxLevel : int
    {
        [LocalizedDescription("Enum_Gate_5inch")] Gate_5 = 0,
        [LocalizedDescription("Enum_Gate_75inch")] Gate_7_5,
        [LocalizedDescription("Enum_Gate_10inch")] Gate_10,
        [LocalizedDescription("Enum_Gate_AirRepair75inch")] Gate_AirRepair_7_5,
    }
}
