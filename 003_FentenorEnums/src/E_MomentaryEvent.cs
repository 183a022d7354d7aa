using Fentenor.Languages;
using System.ComponentModel;

namespace Fentenor.Enums
{
    /// <summary>
    /// None is -1, so the default value zero means Increment and not None, and an unset field acts
    /// as Increment.
    /// </summary>
    public enum E_MomentaryEvent
    {
        [LocalizedDescription("Global_Text_None")]
        None = -1,
        [LocalizedDescription("Global_Text_Increment")]
        Increment = 0,
        [LocalizedDescription("Global_Text_Decrement")]
        Decrement = 1,
        [LocalizedDescription("Global_Text_Mark")]
        Mark = 2,
        [LocalizedDescription("Enum_Event_ZoomIn")]
        ZoomIn = 3,
        [LocalizedDescription("Enum_Event_ZoomOut")]
        ZoomOut = 4,
        [LocalizedDescription("Enum_Event_LightbarAllRaise")]
        LightbarAllDimUp = 5,
        [LocalizedDescription("Enum_Event_LightbarAllLower")]
        LightbarAllDimDown = 6,
        [LocalizedDescription("Enum_Event_DisplayRaise")]
        DisplayDimUp = 7,
        [LocalizedDescription("Enum_Event_DisplayLower")]
        DisplayDimDown = 8,
        [LocalizedDescription("Enum_Event_DisplayLightbarRaise")]
        AllDimUp = 9,
        [LocalizedDescription("Enum_Event_DisplayLightbarLower")]
        AllDimDown = 10,
        [LocalizedDescription("Enum_Event_LiquidTargetRateUp")]
        LiquidTargetRateUp = 11,
        [LocalizedDescription("Enum_Event_LiquidTargetRateDown")]
        LiquidTargetRateDown = 12,
        [LocalizedDescription("Enum_Event_SwathWidthUp")]
        SwathWidthUp = 13,
        [LocalizedDescription("Enum_Event_SwathWidthDown")]
        SwathWidthDown = 14,
        [LocalizedDescription("Enum_Event_DryGateOpeningUp")]
        DryGateOpeningUp = 15,
        [LocalizedDescription("Enum_Event_DryGateOpeningDown")]
        DryGateOpeningDown = 16,
        [LocalizedDescription("Enum_Encoder_OpenMenu")]
        OpenMenu = 17,
        [LocalizedDescription("Enum_Event_ElecGateTrimUp")]
        TLEGTrimUp = 18,
        [LocalizedDescription("Enum_Event_ElecGateTrimDown")]
        TLEGTrimDown = 19,
        [LocalizedDescription("Enum_Event_ElecGateArm")]
        TLEGArm = 20,
        [LocalizedDescription("Enum_Event_ElecGateTrigger")]
        TLEGTrigger = 21,
        [LocalizedDescription("Enum_Event_ElecGateSecurity")]
        TLEGSecurity = 22,
        [LocalizedDescription("Enum_Event_ElecGateManualDump")]
        TLEGManualCleanout = 23,
        /// <summary>
        /// These four entries use plain Description, so their labels stay in English on translated
        /// screens.
        /// </summary>
        [Description("Load Count Increment")]
        IncrementLoadCount = 24,
        [Description("Load Count Decrement")]
        DecrementLoadCount = 25,
        [Description("Falcon Liquid Trim Up")]
        FalconFlowTrimUp = 26,
        [Description("Falcon Liquid Trim Down")]
        FalconFlowTrimDown = 27,
        /// <summary>
        /// Simulator events start at 1000 to keep them apart from the flight events, so new regular
        /// events can keep using 28 and up without a clash.
        /// </summary>
        [LocalizedDescription("Enum_Event_SimSpeedUp")]
        SimSpeedUp = 1000,
        [LocalizedDescription("Enum_Event_SimSpeedDown")]
        SimSpeedDown = 1001,
        [LocalizedDescription("Enum_Event_SimTurnLeft")]
        SimLeft = 1002,
        [LocalizedDescription("Enum_Event_SimTurnRight")]
        SimRight = 1003,
        [LocalizedDescription("Enum_Event_SimElevationUp")]
        SimElevationUp = 1004,
        [LocalizedDescription("Enum_Event_SimElevationDown")]
        SimElevationDown = 1005,
    }
}
