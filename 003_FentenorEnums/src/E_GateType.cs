
namespace Fentenor.Enums
{
    public enum E_GateType : int
    {
        /// <summary>
        /// Numbered 0-4 explicitly; the AirRepair entries sit after the three standard gate sizes.
        /// </summary>
        [LocalizedDescription("Enum_Gate_Transland5")] Gate_5 = 0,
        [LocalizedDescription("Enum_Gate_Transland75")] Gate_7_5 = 1,
        [LocalizedDescription("Enum_Gate_Transland10")] Gate_10 = 2,
        [LocalizedDescription("Enum_Gate_AirRepair5")] Gate_AirRepair_5 = 3,
        [LocalizedDescription("Enum_Gate_AirRepair75")] Gate_AirRepair_7_5 = 4,
    }
}
