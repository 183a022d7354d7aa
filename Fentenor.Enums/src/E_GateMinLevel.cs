
/*
 * Uses the same member names and values 0 to 3 as E_GateMaxLevel, but the first three members have
 * different description keys.
 */
namespace Fentenor.Enums
{
    public enum E_GateMinLevel
    {
        [LocalizedDescription("Enum_Gate_Transland5")] Gate_5 = 0,
        [LocalizedDescription("Enum_Gate_Transland75")] Gate_7_5,
        [LocalizedDescription("Enum_Gate_Trans10inch")] Gate_10,
        [LocalizedDescription("Enum_Gate_AirRepair75inch")] Gate_AirRepair_7_5,
    }
}
