/*
 * Numbers the momentary events. None is -1, events 0 to 27 are contiguous, and explicit values
 * from 1000 to 1070 begin with the simulator controls. Most low members carry LocalizedDescription
 * keys, while 24 to 27 carry plain System.ComponentModel Description text, so the file imports
 * both namespaces. Members from LeftButton onward carry no description attribute at all.
 */
using Fentenor.Languages;
using System.ComponentModel;

namespace Fentenor.Enums
{
    public enum E_MomentaryEvent
    {
        /// <summary>
        /// None is -1, so the zero default of this type is Increment, not None, and an unset value
        /// has to be assigned None explicitly.
        /// </summary>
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
        /// <summary>
        /// The Lightbar pair (5, 6) and the Display pair (7, 8) each have their own keys, while
        /// AllDimUp and AllDimDown (9, 10) take the DisplayLightbar keys.
        /// </summary>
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
        /// <summary>
        /// OpenMenu takes its key from the Encoder group, not from the Event group its neighbours
        /// use.
        /// </summary>
        [LocalizedDescription("Enum_Encoder_OpenMenu")]
        OpenMenu = 17,
        /// <summary>
        /// The TLEG members, 18 to 23, map to ElecGate description keys, so the member names and
        /// key names differ here.
        /// </summary>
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
        /// Members 24 to 27 hold fixed English text in a Description attribute instead of a
        /// LocalizedDescription key.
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
        /// The simulator block starts at 1000 and leaves 28 to 999 without members; each later
        /// member is numbered explicitly, one above the one before it.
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
        /// <summary>
        /// No member from here to 1070 carries a description attribute.
        /// </summary>
        LeftButton = 1006,
        RightButton = 1007,
        Disable = 1008,
        /// <summary>
        /// There is no MomButton3, so MomButton2 is 1010 and MomButton4 follows at 1011.
        /// </summary>
        MomButton1 = 1009,
        MomButton2 = 1010,
        MomButton4 = 1011,
        MomButton5 = 1012,
        MomButton6 = 1013,
        MomButton7 = 1014,
        AB_Group_Select = 1015,
        AB_Master_Auto_Manual = 1016,
        AB_Turn_Compensation_Off = 1017,
        AB_Turn_Compensation_On = 1018,
        AutoDropSize_Decrement = 1019,
        AutoDropSize_Increment = 1020,
        Boom_Height = 1021,
        CAB_FAN_High_Speed = 1022,
        CAB_FAN_Low_Speed = 1023,
        Centerline = 1024,
        Click_Left_Engage = 1025,
        GoogleMap_SelectedVehicleCenter = 1026,
        GoogleMap_SendGpsToBlackFalcon = 1027,
        INT_SCREEN_ResetScreensKey = 1028,
        INT_SCREEN_TogglePageOne = 1029,
        INT_SCREEN_TogglePageThree = 1030,
        INT_SCREEN_TogglePageTwo = 1031,
        LEFT_JOY = 1032,
        Left_Side_Nudge = 1033,
        NOZZLE_AvailableNozzleDecrement = 1034,
        NOZZLE_AvailableNozzleIncrement = 1035,
        NOZZLE_SelectedNozzleDecrement = 1036,
        NOZZLE_SelectedNozzleIncrement = 1037,
        NOZZLE_TurnOffCompensation = 1038,
        RIGHT_JOY = 1039,
        Right_Side_Nudge = 1040,
        Select_Next_Group = 1041,
        /// <summary>
        /// The PRESET_Key members count down, with key 5 at 1042 and key 0 at 1047, so the value
        /// does not rise with the key digit.
        /// </summary>
        PRESET_Key_5 = 1042,
        PRESET_Key_4 = 1043,
        PRESET_Key_2 = 1044,
        PRESET_Key_3 = 1045,
        PRESET_Key_1 = 1046,
        PRESET_Key_0 = 1047,
        RecordMode = 1048,
        ToggleFlight = 1049,
        ToggleIsolation = 1050,
        Disengage = 1051,
        Engage = 1052,
        ProductOff = 1053,
        ProductOn = 1054,
        ProductReduce = 1055,
        ProductIncrease = 1056,
        IncrementValue = 1057,
        DecrementValue = 1058,
        IncrementValueFast = 1059,
        DecrementValueFast = 1060,
        IncrementValueDefault = 1061,
        DecrementValueDefault = 1062,
        NextHelpPage = 1063,
        PreviousHelpPage = 1064,
        ResetOdometer = 1065,
        /// <summary>
        /// NoAction (1066) is a separate value from None (-1), so the two never compare equal.
        /// </summary>
        NoAction = 1066,
        Sim_SpeedIncrease = 1067,
        Sim_SpeedIncreaseFast = 1068,
        Sim_SpeedDecrease = 1069,
        Sim_SpeedDecreaseFast = 1070,
        /// <summary>
        /// NONE is an alias of None with the same value (-1) and the same description key, so
        /// Enum.GetName on -1 may return either name.
        /// </summary>
        [LocalizedDescription("Global_Text_None")]
        NONE = None,
    }
}
