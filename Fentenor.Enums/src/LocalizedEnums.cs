using System;
using System.Linq;
using System.ComponentModel;
using Fentenor.Languages;

namespace Fentenor.Enums
{
    /// <summary>
    /// Custom Description Attribute that supports translation enhancement
    /// </summary>
    public class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        /// <summary>
        /// This holds the resource key, and not the translated text, so each read of Description
        /// can resolve it against the current language.
        /// </summary>
        private string _resourceKey;

        public LocalizedDescriptionAttribute(string resourceKey)
        {
            _resourceKey = resourceKey;
        }
        /// <summary>
        /// This is evaluated on every read rather than cached, so the text follows a change of
        /// language at run time.
        /// </summary>
        public override string Description
        {
            get
            {
                // If there is no translation for the key, the raw key itself is shown, so a
                // missing resource appears as text like "Enum_Gear_2to1GearRatio" rather than as
                // an empty label.
                return TranslationSource.Instance[_resourceKey] ?? _resourceKey;
            }
        }

    }

    /// <summary>
    /// Gear Ratio Options
    /// </summary>
    public enum E_7_5_GateGearRatio
    {
        /// <summary>
        /// Set explicitly to -1 so that Ratio_2_to_1 can be 0 and Ratio_1_5_to_1 can follow as 1.
        /// </summary>
        [LocalizedDescription("Enum_State_NotSet")] none = -1, // NOT_SET_VALUE
        [LocalizedDescription("Enum_Gear_2to1GearRatio")] Ratio_2_to_1 = 0, // RATIO2to1
        [LocalizedDescription("Enum_Gear_1_5to1GearRatio")] Ratio_1_5_to_1, // RATIO15to1
        STD,
        REV,
        [LocalizedDescription("Enum_State_NotSet")]
        Unknown = none,
    }

    /// <summary>
    /// One of the enumerations for bus control configuration
    /// </summary>
    public enum E_ADPOrientation
    {
        /// <summary>
        /// This uses the plain DescriptionAttribute, so these labels are never translated.
        /// </summary>
        [Description("None")]
        None = 0,
        [Description("Normal (Vertical)")]
        Vertical,
        [Description("Port Side")]
        Port,
        [Description("Starboard Side")]
        Starboard,
        HORIZONTAL,
    };
    /// <summary>
    /// ADS-B values from latest 2120-791, Table 3-18
    /// </summary>
    public enum E_ADSBAirborneGround
    {
        [LocalizedDescription("Enum_ADSB_OnGround")] Ground = 0,
        [LocalizedDescription("Enum_ADSB_Airborne")] Airborne
    }

    /// <summary>
    /// ADS-B values from latest 2120-791 Table 3-21
    /// </summary>
    public enum E_ADSBEmergencyPriorityCode
    {
        [LocalizedDescription("Enum_ADSB_NoEmergency")]
        NoEmergency = 0,
        [LocalizedDescription("Enum_ADSB_GeneralEmergency")]
        GeneralEmergency = 1,
        [LocalizedDescription("Enum_ADSB_MedicalEmergency")]
        MedicalEmergency = 2,
        [LocalizedDescription("Enum_ADSB_MinimumFuel")]
        MinimumFuel = 3,
        [LocalizedDescription("Enum_ADSB_NoCommunication")]
        NoCommunication = 4,
        [LocalizedDescription("Enum_ADSB_UnlawfulInterference")]
        UnlawfulInterference = 5,
        [LocalizedDescription("Enum_ADSB_DownedAircraft")]
        DownedAircraft = 6,
        [LocalizedDescription("Enum_ADSB_Reserved")]
        Reserved = 7
    }

    /// <summary>
    /// ADS-B values from latest 2120-200 Ext Msg API, Table 3-43
    /// </summary>
    public enum E_ADSBEmitterCategory
    {
        /// <summary>
        /// The numbers are explicit because the values have gaps. 8 is listed last as Unassigned,
        /// and 13 and 16 have no member at all. A cast from a raw number that has no member gives
        /// an enum value with no description.
        /// </summary>
        [LocalizedDescription("Enum_ADSB_NoAircraftTypeInfo")]
        NoInfo = 0,
        [LocalizedDescription("Enum_ADSB_LightAircraft")]
        Light = 1,
        [LocalizedDescription("Enum_ADSB_SmallAircraft")]
        Small = 2,
        [LocalizedDescription("Enum_ADSB_LargeAircraft")]
        Large = 3,
        [LocalizedDescription("Enum_ADSB_HighVortexLargeAircraft")]
        HighVortexLarge = 4,
        [LocalizedDescription("Enum_ADSB_HeavyAircraft")]
        Heavy = 5,
        [LocalizedDescription("Enum_ADSB_HighlyManeuverableAircraft")]
        HighlyManeuverable = 6,
        [LocalizedDescription("Enum_ADSB_Rotorcraft")]
        Rotorcraft = 7,
        [LocalizedDescription("Enum_ADSB_GliderSailplane")]
        Glider = 9,
        [LocalizedDescription("Enum_ADSB_LighterThanAir")]
        LighterThanAir = 10,
        [LocalizedDescription("Enum_ADSB_ParachutistSkydiver")]
        Parachutist = 11,
        [LocalizedDescription("Enum_ADSB_UltraLightHangGliderParaglider")]
        UltraLight = 12,
        [LocalizedDescription("Enum_ADSB_UAV")]
        UAV = 14,
        [LocalizedDescription("Enum_ADSB_SpaceTransatmosphericVehicle")]
        Space = 15,
        [LocalizedDescription("Enum_ADSB_SurfaceEmergencyVehicle")]
        SurfaceEmergency = 17,
        [LocalizedDescription("Enum_ADSB_SurfaceServiceVehicle")]
        SurfaceService = 18,
        [LocalizedDescription("Enum_ADSB_PointObstacle")]
        Point = 19,
        [LocalizedDescription("Enum_ADSB_ClusterObstacle")]
        Cluster = 20,
        [LocalizedDescription("Enum_ADSB_LineObstacle")]
        Line = 21,
        /// <summary>
        /// Declared out of numeric order, but it keeps its explicit value of 8. The declaration
        /// order does not affect the numbers.
        /// </summary>
        [LocalizedDescription("Enum_ADSB_Unassigned")]
        Unassigned = 8,
        [LocalizedDescription("Enum_ADSB_Reserved")]
        Reserved = 22
    }

    /// <summary>
    /// adsb values from latest 2120-791 Table 3-20
    /// </summary>
    public enum E_ADSBReportUpdated
    {
        [LocalizedDescription("Enum_ADSB_ReportIsUpdated")]
        Updated = 0,
        [LocalizedDescription("Enum_ADSB_ReportIsExtrapolated")]
        Extrapolated = 1,
    }

    /// <summary>
    /// ADS-B values from latest 2120-791 Table 3-19
    /// </summary>
    public enum E_ADSBTrackValidity
    {
        [LocalizedDescription("Enum_State_NotValid")]
        NotValid = 0,
        [LocalizedDescription("Enum_ADSB_TrueTrackAngle")]
        TrueTrackAngle,
        [LocalizedDescription("Enum_ADSB_HeadingMagnetic")]
        MagneticHeading,
        [LocalizedDescription("Enum_ADSB_HeadingTrue")]
        TrueHeading,
    }

    /// <summary>
    /// ADSB values from latest 2120-791, Table 3-23
    /// </summary>
    public enum E_ADSBVerticalSpeedState
    {
        [LocalizedDescription("Enum_State_NotValid")]
        NotValid = 0,
        [LocalizedDescription("Enum_State_Valid")]
        Valid,
        [LocalizedDescription("Enum_ADSB_AscendingFasterThan32576")]
        Above32576FPSAscend,
        [LocalizedDescription("Enum_ADSB_DescendingFasterThan32576")]
        Above32576FPSDescend,
        [LocalizedDescription("Enum_ADSB_InvalidNumber")]
        Error
    }

    /// <summary>
    /// ADS-B values from latest 2120-791 Table 3-25
    /// </summary>
    public enum E_ADSB_NACp
    {
        /// <summary>
        /// The members after Unknown number themselves from 1 upward in declaration order, so
        /// inserting or reordering a member shifts every value after it.
        /// </summary>
        [LocalizedDescription("Global_Text_Unknown")]
        Unknown = 0,
        [LocalizedDescription("Enum_ADSB_LessThan10NMDegraded")]
        LT10,
        [LocalizedDescription("Enum_ADSB_LessThan4NMDegraded")]
        LT4,
        [LocalizedDescription("Enum_ADSB_LessThan2NMDegraded")]
        LT2,
        [LocalizedDescription("Enum_ADSB_LessThan1NMDegraded")]
        LT1,
        [LocalizedDescription("Enum_ADSB_LessThan05NM")]
        LTp5,
        [LocalizedDescription("Enum_ADSB_LessThan03NM")]
        LTp3,
        /// <summary>
        /// The names LTp05 and LTp1 appear in the opposite order from the descriptions they carry
        /// ("0.1" and "0.05"). The numeric value comes from the position in this list, not from the
        /// name.
        /// </summary>
        [LocalizedDescription("Enum_ADSB_LessThan01NM")]
        LTp05,
        [LocalizedDescription("Enum_ADSB_LessThan005NM")]
        LTp1,
        [LocalizedDescription("Enum_ADSB_LessThan45m")]
        LT45m,
        [LocalizedDescription("Enum_ADSB_LessThan15m")]
        LT15m,
        [LocalizedDescription("Enum_ADSB_LessThan4m")]
        LT4m,
        [LocalizedDescription("Enum_State_Unused")]
        Unused
    }

    /// <summary>
    /// ADS-B values from latest 2120-791 Table 3-26
    /// </summary>
    public enum E_ADSB_NIC
    {
        /// <summary>
        /// As with E_ADSB_NACp, the values are implicit and depend on position, counting Unknown as
        /// 0.
        /// </summary>
        [LocalizedDescription("Global_Text_Unknown")]
        Unknown = 0,
        [LocalizedDescription("Enum_ADSB_LessThan20NMDegraded")]
        LT20,
        [LocalizedDescription("Enum_ADSB_LessThan8NMDegraded")]
        LT8,
        [LocalizedDescription("Enum_ADSB_LessThan4NMDegraded")]
        LT4,
        [LocalizedDescription("Enum_ADSB_LessThan2NMDegraded")]
        LT2,
        [LocalizedDescription("Enum_ADSB_LessThan1NM")]
        LT1,
        [LocalizedDescription("Enum_ADSB_LessThan06NM")]
        LTp6,
        [LocalizedDescription("Enum_ADSB_LessThan02NM")]
        LTp2,
        [LocalizedDescription("Enum_ADSB_LessThan01NM")]
        LTp1,
        [LocalizedDescription("Enum_ADSB_LessThan112m")]
        LT112m,
        [LocalizedDescription("Enum_ADSB_LessThan37m")]
        LT37m,
        [LocalizedDescription("Enum_ADSB_LessThan11m")]
        LT11m,
        [LocalizedDescription("Enum_State_Unused")]
        Unused,
    }

    /// <summary>
    /// This is for controlling the job capture state
    /// </summary>
    public enum E_AIMMSLoggingForCaptureState
    {
        /// <summary>
        /// Capture moves in this declared order from leg 1 through leg 2 to Complete. The values
        /// are implicit, so adding a member shifts the ones after it.
        /// </summary>
        WaitingToStartLeg1 = 0,
        LoggingLeg1,
        WaitingToStartLeg2,
        LoggingLeg2,
        Complete,
        Idle,
        Analysis,
        Leg2,
        Started,
        Capturing = WaitingToStartLeg1,
        Starting = WaitingToStartLeg1,
    }

    /// <summary>
    /// Enumeration of possible AIMMS types.
    /// </summary>
    public enum E_AIMMSType
    {
        [LocalizedDescription("Enum_AIMMS_IntegratedAIMMS")]
        FentenorAIMMS = 0,

        [LocalizedDescription("Enum_AIMMS_AIMMS2030")]
        AIMMS2030 = 1,
        AIMMS_20_ACTIVE = 2,
        AIMMS_20_PASSIVE = 3,
        Aimms_2014_9002 = 4,
        e_AIMMSType_V2 = 5,
    }

    /// <summary>
    /// Enumeration for the types of users we can have, must be lower to higher numbers (1 is higher permissions than 5)
    /// </summary>
    public enum E_AccountType : int
    {
        /// <summary>
        /// Lower numbers mean more permission. Keep that ordering when adding a role, because
        /// comparisons by number depend on it. Note that Vendor (4) and FentenorUser (3) sit below
        /// CompanyUser in this scale.
        /// </summary>
        [LocalizedDescription("Enum_Account_FentenorAdmin")]
        FentenorAdmin = 0,
        [LocalizedDescription("Enum_Account_CompanyAdmin")]
        CompanyAdmin = 1,

        /// <summary>
        /// NOTE: Vendor Admins are represented by an E_AccountType.CompanyUser
        /// where the E_AccountType.CompanyUser flag, E_AccountFlag.ACCESS_VENDOR, goes with E_AccountType.CompanyAdmin
        /// </summary>
        [LocalizedDescription("Enum_Account_User")]
        CompanyUser = 2,

        [LocalizedDescription("Enum_Account_FentenorUser")]
        FentenorUser = 3,

        [LocalizedDescription("Enum_Account_Vendor")]
        Vendor = 4,
    }

    /// <summary>
    /// Generic active enumerations
    /// </summary>
    public enum E_ActiveState
    {
        [LocalizedDescription("Enum_State_Active")]
        Active = 0,
        [LocalizedDescription("Enum_State_Inactive")]
        Inactive,
        [LocalizedDescription("Enum_State_PendingActivation")]
        PendingActivation,
        /// <summary>
        /// Uses a hotkey resource key, not a state key, so its label comes from a different group
        /// of resources.
        /// </summary>
        [LocalizedDescription("Enum_Hotkey_CompleteJob")]
        CompleteJob,
        [LocalizedDescription("Enum_State_AllowCloudWrite")]
        AllowCloudOverwrite,
        Deleted,
        None,
        Paused,
        Ready,
        Serviceable,
        [LocalizedDescription("Enum_State_Active")]
        A = Active,
        [LocalizedDescription("Enum_State_Inactive")]
        InActive = Inactive,
        [LocalizedDescription("Enum_Hotkey_CompleteJob")]
        Completed = CompleteJob,
        Selected = 10,
    };

    /// <summary>
    /// Enumeration for in air / on ground state.
    /// </summary>
    public enum E_AliveState
    {
        /// <summary>
        /// These values carry no description attribute, so any display will use the raw member
        /// name.
        /// </summary>
        Dead = 0,
        Alive,
        Simulated,
        RevivedPreviouslyWasAlive,
    }

    /// <summary>
    /// Antenna orientation for a device such as ground speed, rtk base antenna, or rtk rover antenna
    /// </summary>
    public enum E_AntennaOrientation
    {
        [Description("None")]
        None = 0,
        [Description("Fore/Aft")]
        ForeAft,
        [Description("Lateral")]
        Lateral
    }

    /// <summary>
    /// The types of applications that we support in the open files
    /// </summary>
    public enum E_AppType
    {
        Falcon = 0,
        AuthorizeUnit,
        LinkUnit
    }

    /// <summary>
    /// Types of cloud records that we can request
    /// NOTE: NEVER change the order because it has effects on the cloud server!!!
    /// </summary>
    public enum E_ApplicationDataProfileType
    {
        /// <summary>
        /// The values are shared with the cloud server. Value 4 has no member, and PolygonList is
        /// pinned to 5 so that the members after it keep their numbers.
        /// </summary>
        BasePMHData = 0,
        CautionList,
        Completion,
        InstructionList,
        PolygonList = 5,
        PrescriptionList,
        Product,

        //-------- NOTE all the following are just application level enums for offsetting, trimming, and automaps
        //           Do NOT allow any of them to go to/from the cloud
        ImportSwathing = 8,
        ImportActivePolys = 9,
        APPLICATION_DATA_PATTERNS,
        ApplicationDataList,
        KeepOutList,
        TmpSwathingList,
    }


    /// <summary>
    /// Various steps to the application import offsetting process in ZoneData.  By declaring a 
    /// proper member property here and adding a [REF] tag in the comments below, this 
    /// enumarated type/property will be mirrored inside the View_AircraftViewModel automatically.
    /// </summary>
    public enum E_ApplicationOffsetImportState
    {
        /// <summary>
        /// Per the summary above, these values are mirrored into View_AircraftViewModel, so
        /// renaming a member affects that mirror.
        /// </summary>
        ImportStart = 0,
        UserSaysReplace,
        UserSaysReplaceAll,
        UserSaysSkip,
        UserSaysSkipAll,
        DuplicateCancelImport,
    };

    /// <summary>
    /// Corresponds to the setting being made by the user.
    /// </summary>
    public enum E_ApplicationOffsetType
    {
        /// <summary>
        /// Because None is -1, LookupTable must be fixed at 0 so that AgDisp continues at 1.
        /// </summary>
        [LocalizedDescription("Global_Text_None")]
        None = -1, // Explicitly labeled as -1 because this is uniquely out of the natural order

        [LocalizedDescription("Enum_Offset_LookupTable")]
        LookupTable = 0,

        [LocalizedDescription("Enum_Offset_AgDisp")]
        AgDisp,
        WAYPOINT_OFFSET,
        BOOM_BIAS_OFFSET,
    };

    /// <summary>
    /// relay output circuit setting for flow on and flow off
    /// </summary>
    public enum E_AutoDispersalFlowingRelayOutputCircuitSetting
    {
        [LocalizedDescription("Output_Text_RelayFlowClose")]
        CloseRelayCircuitToFlow = 0,

        [LocalizedDescription("Output_Text_RelayFlowOpen")]
        OpenRelayCircuitToFlow
    };

    /// <summary>
    /// Possible inital options for auto dispersal pumps
    /// </summary>
    public enum E_AutoDispersalInitialOption
    {
        [LocalizedDescription("Enum_AD_StartUnlocked")]
        StartUnlocked = 0,
        [LocalizedDescription("Enum_AD_StartLocked")]
        StartLocked,
        Powered,
        NonPowered,
        UseMinimumRate,
    };

    /// <summary>
    /// On screen buttons for auto dispersal
    /// </summary>
    public enum E_AutoDispersalState
    {
        [LocalizedDescription("Global_Text_Off")]
        Off = 0,
        [LocalizedDescription("Enum_ADState_AutoEngaged")]
        AutoEngaged,
        [LocalizedDescription("Enum_ADState_TestEngaged")]
        TestEngaged,
    }

    /// <summary>
    /// The possible auto flight pilot modes
    /// </summary>
    public enum E_AutoFlightMode
    {
        /// <summary>
        /// These members have implicit values in declaration order. Each Early state is listed
        /// before its main state, except for ToPin and AtPin, whose Early forms come after them.
        /// </summary>
        GoHome = 0,
        EarlyLanding,
        Landing,
        EarlyGround,
        Ground,
        EarlyTakeoff,
        Takeoff,
        EarlyToPoly,
        ToPoly,
        EarlyApplication,
        Application,
        ToPin,
        EarlyToPin,
        AtPin,
        EarlyAtPin,
    }

    /// <summary>
    /// Swath angle choices for patterns which allow back-to-back runs
    /// </summary>
    public enum E_BackToBackMultiRotation
    {
        [LocalizedDescription("Enum_Pattern_Half")]
        Half = 0,
        [LocalizedDescription("Enum_Pattern_Full")]
        Full,
        Single,
        Accurate,
        Cross,
        Vertical,
        Horizontal,
        NON_DIRECTIONAL,
        RIGHT_ONLY,
        Precision,
        Performance,
    };

    /// <summary>
    /// Background map type to display
    /// </summary>
    public enum E_BackgroundMap
    {
        [LocalizedDescription("Global_Text_None")]
        None = 0,
        [LocalizedDescription("Enum_Screen_StreetMap")]
        StreetMap,
        [LocalizedDescription("Enum_Screen_Satellite")]
        Satellite,
        [LocalizedDescription("Enum_Screen_DownloadData")]
        DownloadData,
        Flightline,
        FlightAndField,
        [LocalizedDescription("Enum_PinType_Field")]
        Field,
        GoogleStandard,
        Hybrid,
    }

    /// <summary>
    /// OK/Cancel dialogs that the FSC monitors for USB click wheel responses
    /// </summary>
    public enum E_BigButtonDialogtype
    {
        ElectricGateCleanout = 0,
        HopperLoadDry,
        HopperLoadDryMetered,
        HopperLoadLiquid,
        LiquidLoadCounter,
        DryGateLoadCounter,
        DryMeteredLoadCounter,
        FireLoadCounter,
        ReuseSwathingMultiplePatterns,
        ReuseSwathingOnePattern,
        NewRetainTrimQuery,
        NewPatternForFlex,
        LoadClearAcceptCancelLiquid,
        LoadClearAcceptCancelFire,
        LoadClearAcceptCancelDryGate,
        LoadClearAcceptCancelDryMetered,
        NewJobCopyEditPattern,
        NewPatternSelect,
        ALFlowMangagementCalibrationLiquid,
        ClearTrim,
        Boom,
        Dry,
        Metered,
        CHM_Liquid,
        CHM_Dry,
        CHM_Metered,
    }

    /// <summary>
    /// Blink pattern of the lightbar
    /// </summary>
    public enum E_BlinkPattern
    {
        [LocalizedDescription("Enum_Lightbar_NoBlinking")]
        None = 0,
        [LocalizedDescription("Enum_Lightbar_BlinkRGBLEDsOnly")]
        RGB,
        [LocalizedDescription("Enum_Lightbar_BlinkMatrixTextOnly")]
        Matrix,
        [LocalizedDescription("Enum_Lightbar_BlinkAll")]
        All,
        [LocalizedDescription("Enum_Lightbar_Solid")]
        SOLID,
        SINGLE_BLINK,
        DOUBLE_BLINK,
        Medium,
        Sequential,
        Zoop,
        WhoopMa,
        WhooHaa,
    }

    /// <summary>
    /// Boom control methods
    /// -----
    /// Order dependency: ModeListSelector.Init
    /// </summary>
    public enum E_BoomControl
    {
        /// <summary>
        /// The summary says ModeListSelector.Init depends on this order. Reordering the members
        /// changes both their values and the positions in that list.
        /// </summary>
        [LocalizedDescription("Global_Text_None")]
        None = 0,
        [LocalizedDescription("Dialog_Title_BoomValves")]
        BoomValves,
        [LocalizedDescription("Global_Text_Capstan")]
        Capstan,
        [LocalizedDescription("Global_Text_Micronair")]
        Micronair,
        Manual,
        PercentValue,
        BinaryValve,
        CutOffOnly,
        NONE_PROPORTIONAL,
        AIMMS_LC,
        DYNAMIC,
        MSDSWITCH,
        OPT_ATOMIZER,
        Swathall,
        [LocalizedDescription("Global_Text_Micronair")]
        eBC_MicronAir = Micronair,
    };

    /// <summary>
    /// How opening or closing the boom valves affects the feedback inputs.
    /// </summary>
    public enum E_BoomFeedbackFlowingCondition
    {
        [LocalizedDescription("Enum_Boom_HighIsNoFlow")]
        HighFeedbackInputMeansNoFlow = 0,
        [LocalizedDescription("Enum_Boom_LowIsNoFlow")]
        LowFeedbackInputMeansNoFlow,
        [LocalizedDescription("Enum_Boom_NoFeedback")]
        NoFeedbackForFlow,
        ByBoom,
        [LocalizedDescription("Enum_Boom_LowIsNoFlow")]
        Closed = LowFeedbackInputMeansNoFlow,
        [LocalizedDescription("Enum_Boom_HighIsNoFlow")]
        Open = HighFeedbackInputMeansNoFlow,
        [LocalizedDescription("Enum_Boom_NoFeedback")]
        Invalid = NoFeedbackForFlow,
    }

    /// <summary>
    /// Values are pinned so that Active is 1 and NotActive is 0, whatever the declaration order.
    /// </summary>
    public enum E_BoomLogActiveBoomSection
    {
        Active = 1,
        NotActive = 0,
        Inactive = NotActive,
    }

    /// <summary>
    /// Logged to indicate why a boom state changed.  Manual indicates the user tapped a boom button/soft key and the change was allowed.
    /// Assumed means the boom state was not set (reset or not used at all in the job) and we logged the assumed value.
    /// Rejected means the state was being changed but not allowed to stay (manipulated result).
    /// </summary>
    public enum E_BoomLogState
    {
        /// <summary>
        /// Unknown is pinned to -1, so Automatic gets 1 from its position after Manual.
        /// </summary>
        Manual = 0,  // state initiated by the pilot
        Automatic,   // state automatically changed by ag application because it crossed the boom edge
        Unknown = -1, // no idea what state the valves are actually in
    }

    /// <summary>
    /// Flowing is 1 and NoFlow is 0. This is the reverse of E_BoomValveState, where Flow is 0.
    /// </summary>
    public enum E_BoomLogValveState
    {
        Flowing = 1,
        NoFlow = 0,
        Open = Flowing,
        Closed = NoFlow,
    }

    /// <summary>
    /// What position the relay is stabilized at for automatic boom valves.  This is used to describe the type of hardware that creates automatic boom like behavior.
    /// This enum is 0-based so it can be converted into a bool value.
    /// </summary>
    public enum E_BoomNormalRelayPosition
    {
        /// <summary>
        /// NormalOpen is 0 (false) and NormalClosed is 1 (true) when the value is converted to a
        /// bool. Adding a third member would break that conversion.
        /// </summary>
        [LocalizedDescription("Enum_Boom_AutoNormalOpen")]
        NormalOpen = 0,
        [LocalizedDescription("Enum_Boom_AutoNormalClosed")]
        NormalClosed,
    }

    /// <summary>
    /// Based on which control switch input is being ignored, notify the user when the boom appears to be stuck open or closed.
    /// </summary>
    public enum E_BoomResponseWarning
    {
        /// <summary>
        /// This is the first member with no explicit value, so it is 0. The other members follow in
        /// this order, and each warning's value depends on its position.
        /// </summary>
        [LocalizedDescription("Global_Text_None")]
        None,
        [LocalizedDescription("Enum_Warning_FalconCloseButToldOpen")]
        FalconCloseBoomNoResponse,
        [LocalizedDescription("Enum_Warning_InputCloseButToldOpen")]
        PilotInputCloseBoomNoResponse,
        [LocalizedDescription("Enum_Warning_FalconInputCloseButToldOpen")]
        FalconAndPilotInputCloseBoomNoResponse,
        [LocalizedDescription("Enum_Warning_FalconOpenButToldClose")]
        FalconUncommandedNoFlow,
        [LocalizedDescription("Enum_Warning_InputOpenButToldClose")]
        PilotInputUncommandedNoFlow,
        [LocalizedDescription("Enum_Warning_FalconInputOpenButToldClose")]
        FalconAndPilotInputUncommandedNoFlow,
        [LocalizedDescription("Enum_Warning_NoBoomControl")]
        NoLegitimateControl,
        [LocalizedDescription("Enum_Warning_FalconNotReportInputState")]
        PilotInputNotYetSet,
        OnCorrect,
        OffCorrect,
        OffUnexpectedLockBoom,
        CowboyValveControlMethod,
        ExpectedToCutOff,
        CheckInjector,
        CheckPilotValveControl,
    }

    /// <summary>
    /// Enumerations of boom valve counts
    /// </summary>
    public enum E_BoomValveCount
    {
        /// <summary>
        /// Starts at 1, so the numeric value equals the number of valves, and the value 0 is not a
        /// member.
        /// </summary>
        [Description("1")]
        Valves_1 = 1,
        [Description("2")]
        Valves_2,
        [Description("3")]
        Valves_3,
        [Description("4")]
        Valves_4
    }

    /// <summary>
    /// Configured relationship between relay outputs and boom state.  This enum is 0-based so it can be converted into a bool value.
    /// </summary>
    public enum E_BoomValveCutsOff
    {
        /// <summary>
        /// Leftward is 0 (false) and Rightward is 1 (true) when the value is converted to a bool.
        /// </summary>
        [LocalizedDescription("Enum_Boom_ValveCutsOffLeftward")]
        Leftward = 0,
        [LocalizedDescription("Enum_Boom_ValveCutsOffRightward")]
        Rightward,
        INLINE,
        [LocalizedDescription("Enum_Boom_ValveCutsOffLeftward")]
        Left = Leftward,
        [LocalizedDescription("Enum_Boom_ValveCutsOffRightward")]
        Right = Rightward,
    }

    /// <summary>
    /// To better align with the spec for TTC instead of FlowState
    /// </summary>
    public enum E_BoomValveState
    {
        /// <summary>
        /// Flow is 0 here, which is the opposite of E_BoomLogValveState.Flowing = 1. Convert
        /// explicitly between the two rather than casting one to the other.
        /// </summary>
        [LocalizedDescription("FlowControl_Text_Flowing")]
        Flow = 0,
        [LocalizedDescription("FlowControl_Text_NoFlow")]
        NoFlow,
        [LocalizedDescription("FlowControl_Text_Flowing")]
        Open = Flow,
        [LocalizedDescription("FlowControl_Text_NoFlow")]
        Closed = NoFlow,
        [LocalizedDescription("FlowControl_Text_Flowing")]
        ON = Flow,
        [LocalizedDescription("FlowControl_Text_NoFlow")]
        OFF = NoFlow,
    }

    /// <summary>
    /// Appearance modes for the FSC (buttons and font colors).
    /// </summary>
    public enum E_BrightnessMode
    {
        [LocalizedDescription("Global_Text_Day")]
        Day = 0,

        [LocalizedDescription("Global_Text_Night")]
        Night,
        [LocalizedDescription("Enum_Screen_Auto")]
        AUTO,
        MANUAL,
        Flying,
    }
}
