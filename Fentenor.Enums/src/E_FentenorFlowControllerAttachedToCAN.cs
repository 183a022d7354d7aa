/*
 * Lists the flow controller types that can be reported as attached on the CAN bus. None is 0, and
 * IF2, IF3 and IF3Dual are implicitly numbered 1 to 3. Of the distinct values, only those four
 * carry a LocalizedDescription key. The trailing members are aliases of earlier values.
 */
namespace Fentenor.Enums
{
    public enum E_FentenorFlowControllerAttachedToCAN
    {
        [LocalizedDescription("Global_Text_None")]
        None = 0,

        [LocalizedDescription("Global_Text_IntelliFlow2")]
        IF2,

        [LocalizedDescription("Global_Text_IntelliFlow3")]
        IF3,

        [LocalizedDescription("Global_Text_IntelliFlow3Dual")]
        IF3Dual,
        /// <summary>
        /// Unknown follows IF3Dual, so it takes 4, and each later member counts up by one: CANIF_2G
        /// is 5 and UniversalPressurized is 18. None of these carry a description attribute, and
        /// inserting a member here shifts every value after it.
        /// </summary>
        Unknown,
        CANIF_2G,
        CAN_IntelliFlowDryGate,
        CaptureBasic,
        CaptureV201orUp,
        IF2Flowmeter,
        IF3Dry,
        IFA4,
        IFV4_2,
        INTELLI_FLOW_ONE,
        IntelliFlowDryOnly,
        LegacyFentenorFlowController2,
        RDFlow2,
        UniversalPeristalticP,
        UniversalPressurized,
        /// <summary>
        /// From here every name is an alias: NoIntelliFlow shares 0 with None and the rest share 2
        /// with IF3. Converting 2 back to a name may therefore give any of them, and a switch
        /// cannot list two of these names as separate cases.
        /// </summary>
        [LocalizedDescription("Global_Text_None")]
        NoIntelliFlow = None,
        [LocalizedDescription("Global_Text_IntelliFlow3")]
        CAN_IntelliFlow = IF3,
        [LocalizedDescription("Global_Text_IntelliFlow3")]
        IF_IC = IF3,
        [LocalizedDescription("Global_Text_IntelliFlow3")]
        IF_FC = IF3,
        [LocalizedDescription("Global_Text_IntelliFlow3")]
        CANIF3Hopper = IF3,
        [LocalizedDescription("Global_Text_IntelliFlow3")]
        CANIF3Boom = IF3,
        [LocalizedDescription("Global_Text_IntelliFlow3")]
        LiquidOnly = IF3,
        [LocalizedDescription("Global_Text_IntelliFlow3")]
        RDFlow3 = IF3,
    }
}
