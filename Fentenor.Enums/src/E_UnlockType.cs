using System.ComponentModel;
using Fentenor.Languages;

namespace Fentenor.Enums
{
    /// <summary>
    /// Unlocks that may be requested from the dealer, this is a populus of most types
    /// </summary>
    /// <remarks>
    /// When adding a new item to this common enumeration, you need to check and
    /// add a matching item to the ApplicationConstants SettingsFieldIDs dynamic.
    /// These will need to be expanded in matched cases between the Pilot and Shim.
    /// </remarks>
    public enum E_UnlockType
    {
        /// <summary>
        /// Numbering starts at 1, so 0 matches no unlock and a default-initialised field names
        /// none.
        /// </summary>
        [LocalizedDescription(StringID.Enum_Unlock_FentenorCloud)]
        Cloud = 1,
        [LocalizedDescription(StringID.Enum_Unlock_AgDisplay)]
        AgDispModel,
        [LocalizedDescription(StringID.Global_Text_AgLaser)]
        AgLaser,
        [LocalizedDescription(StringID.Global_Text_AIMMS)]
        AIMMS2030,
        [LocalizedDescription(StringID.Global_Text_AutoDispersal)]
        AutoDispersal,
        [LocalizedDescription(StringID.Enum_Unlock_OfflineBackMap)]
        BackgroundMap,
        [LocalizedDescription(StringID.Global_Text_DAAM)]
        DAAM,
        [LocalizedDescription(StringID.Enum_Unlock_LegacyHQ)]
        LegacyHQ,
        [LocalizedDescription(StringID.Enum_Unlock_MicroRPMLogger)]
        MicroRPMLogger,

        /// <summary>
        /// Values are positional from Cloud = 1, so inserting a member mid-list renumbers every
        /// later unlock and breaks the matched setting IDs the remarks require.
        /// </summary>
        [LocalizedDescription(StringID.Enum_Unlock_PrescriptionMap)]
        PMap,      //Prescription map
        [LocalizedDescription(StringID.Enum_Flow_TranslandMeterate)]
        TLMeterateController,
        [LocalizedDescription(StringID.Enum_Unlock_VRFDGController)]
        VRFDGController,
        [LocalizedDescription(StringID.Enum_Flow_IntelliFlowDry)]
        IntelliFlowDry,
        /// <summary>
        /// Only the member name changed here; its value stays in place.
        /// </summary>
        [LocalizedDescription(StringID.Enum_Flow_IntelliFlowDual)] // Used to be Dual_Fire_Cab
        IntelliFlowDualControl,
        [LocalizedDescription(StringID.Enum_Flow_IntelliFlowLiquid)]
        IntelliFlowLiquid,
        [LocalizedDescription(StringID.Global_Text_Falcon)]
        Falcon,
        [LocalizedDescription(StringID.Global_Text_FalconPro)]
        FalconPro,
        [LocalizedDescription(StringID.Global_Text_CapstanFlowController)]
        Capstan,
        [LocalizedDescription(StringID.Global_Text_ReabeGateController)]
        ReabeGateController,
        [LocalizedDescription(StringID.Global_Text_DynaNavController)]
        DynanavController,
        [LocalizedDescription(StringID.Global_Text_AirRepairGate)]
        AirRepairGate,
        [LocalizedDescription(StringID.Global_Text_FentenorAIMMS)]
        FentenorAIMMS,
        [LocalizedDescription(StringID.Global_Text_PartialBoom)]
        PartialBoom,
        /// <summary>
        /// CLLD is the only entry with a fixed English description, not a localized one.
        /// </summary>
        [DescriptionAttribute("Canadian Legal Land Description")]
        CLLD,

        NoFalconPro,
    }
}
