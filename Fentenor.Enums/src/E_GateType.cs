
/*
 * Lists gate types with explicit values 0 to 31, in order and without gaps. Only the first five
 * members, Normal and the FiveInch alias carry localized descriptions.
 */
namespace Fentenor.Enums
{
    public enum E_GateType : int
    {
        [LocalizedDescription("Enum_Gate_Transland5")] Gate_5 = 0,
        [LocalizedDescription("Enum_Gate_Transland75")] Gate_7_5 = 1,
        [LocalizedDescription("Enum_Gate_Transland10")] Gate_10 = 2,
        [LocalizedDescription("Enum_Gate_AirRepair5")] Gate_AirRepair_5 = 3,
        [LocalizedDescription("Enum_Gate_AirRepair75")] Gate_AirRepair_7_5 = 4,
        BottomOpenNAIT_V2_00 = 5,
        ServoMotor1 = 6,
        Hall = 7,
        GateTypeAccuflow = 8,
        GateTypeEclipse = 9,
        GateTypeOther = 10,
        GEH_Growden_Stand_Alone = 11,
        SC150_InCab = 12,
        TL_3_5_DL_5_5 = 13,
        IC_4_EVO = 14,
        TL_5_DL_5 = 15,
        TL_7_5 = 16,
        NONE = 17,
        Fixed = 18,
        Single = 19,
        Dual = 20,
        Left = 21,
        Right = 22,
        /// <summary>
        /// Normal, at 23, uses the Enum_Gate_Normal key, the same key as
        /// E_GateReverseEncoder.Normal.
        /// </summary>
        [LocalizedDescription("Enum_Gate_Normal")]
        Normal = 23,
        FBK240 = 24,
        D2212Plus = 25,
        Cirrus = 26,
        FentenorFlatGate = 27,
        JacobsenUSA = 28,
        ThirtySeconds = 29,
        Butterfly = 30,
        Cone = 31,
        /// <summary>
        /// FiveInch is an alias equal to Gate_5 (0) with the same description key. Converting 0 to
        /// a name may therefore yield either member, and a switch cannot list both.
        /// </summary>
        [LocalizedDescription("Enum_Gate_Transland5")] FiveInch = Gate_5,
    }
}
