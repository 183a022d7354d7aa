using System.ComponentModel;
using Fentenor.Languages;

namespace Fentenor.Enums
{
    /// <summary>
    /// For the track GPS tracking UI ... when GPS SV's will be displayed
    /// </summary>
    public enum E_TrackSVCondition
    {
        /// <summary>
        /// unknown
        /// </summary>
        [DescriptionAttribute("Unknown")]
        Unknown = 0, 
        ///<summary>
        /// never display our GPS SV's
        /// </summary>
        [DescriptionAttribute("Disabled")]
        Never,
        /// <summary>
        /// we always have a quality GPS solution (Good Health)
        /// </summary>
        [DescriptionAttribute("Good Health")]
        GoodHealth,
        /// <summary>
        /// well...any health indeed
        /// </summary>
        [DescriptionAttribute("Any Health")]
        AnyHealth,
        /// <summary>
        /// always display GPS SV's
        /// </summary>
        [DescriptionAttribute("Always")]
        Always, 
        Noone,
        AtLeastOne,
        Manual,
        TRACK_MINIMUM,
        TRACK_NOMINAL,
        TRACK_MAXIMUM,
        UNDEFINED,
        NS,
        Acquired,
        Tracked,
        NotTracked,
        [DescriptionAttribute("Disabled")]
        Disabled = Never,
        [DescriptionAttribute("Any Health")]
        UseAnyHealth = AnyHealth,
        [DescriptionAttribute("Any Health")]
        AnyHealthMask = AnyHealth,
        [DescriptionAttribute("Always")]
        AlwaysMask = Always,
        [DescriptionAttribute("Good Health")]
        Good_health = GoodHealth,
        [DescriptionAttribute("Any Health")]
        Any_health = AnyHealth,
        [DescriptionAttribute("Good Health")]
        NAVIC_GoodHealth = GoodHealth,
        [DescriptionAttribute("Any Health")]
        NAVIC_AnyHealth = AnyHealth,
        [DescriptionAttribute("Disabled")]
        NAVIC_DISABLED = Never,
        [DescriptionAttribute("Always")]
        NAVIC_ALWAYS = Always,
        [DescriptionAttribute("Disabled")]
        NEVER = Never,
        [DescriptionAttribute("Unknown")]
        NotReported = Unknown,
    }

    /// <summary>
    /// Unknown is last by position, so a new source added before it changes its value.
    /// </summary>
    public enum E_TrackingDataSource
    {
        // real GPS
        [LocalizedDescription(StringID.Enum_Tracking_DirectGPSInput)]
        GPS_Only = 0,
        // real GPS + real IMU
        [LocalizedDescription(StringID.Enum_Tracking_DirectGPSIMUInput)]
        GPS_IMU,
        // PC based simulator part of pilot program (navtest.cpp), may have a interface for small depositon calib result
        [LocalizedDescription(StringID.Enum_Tracking_InternalSimulator)]
        InternalSimulator,
        // PC based flightlog/guidelog reply (flyback.cpp), can be part of pilot (navworks/winroute) or a stand alone tool (Logreplay)
        [LocalizedDescription(StringID.Enum_Tracking_LogReplay)]
        InternalLogReplay,
        // mount post timing, generalized NMEA RMC (\win32\sm_rmc.cpp)
        [DescriptionAttribute("External NMEA RMC")]
        NMEA_RMC,
        // connect fentenor NAV spreader CAN with external GPS, IMU (Win32\sm_CAN.cpp)
        [DescriptionAttribute("External CAN")]
        ExternalCAN,
        // unknown
        [LocalizedDescription(StringID.Global_Text_Unknown)]
        Unknown,
        AIMMS_CenterPivot_Source,
        AIMMS_IRS1_Source,
        GIU_Standard1_Source,
        GIU_TLug1_Source,
        Lightbar_1_Source,
        Lightbar_2_Source,
        FalconuPSerial_Source,
        ExtrapolatedDataOnly,
        InternalGPS,
        [LocalizedDescription(StringID.Enum_Tracking_DirectGPSInput)]
        GPS = GPS_Only,
        [LocalizedDescription(StringID.Enum_Tracking_DirectGPSIMUInput)]
        GPSIMU = GPS_IMU,
    }

    /// <summary>
    /// This list has no Unknown member, and its first four members share values with
    /// E_TrackingDataSource, but from ExternalCAN on the two lists differ.
    /// </summary>
    public enum E_TrackingInputSelection
    {
        [LocalizedDescription(StringID.Enum_Tracking_GPSInput)]
        GPS = 0,
        [LocalizedDescription(StringID.Enum_Tracking_InternalSimulator)]
        Simulator,
        [LocalizedDescription(StringID.Enum_Tracking_LogReplay)]
        LogReplay,
        /// <summary>
        /// NMEA_RMC is 3 here and 4 in E_TrackingDataSource, so casting between the two lists by
        /// value maps to different members.
        /// </summary>
        [DescriptionAttribute("External NMEA RMC")]
        NMEA_RMC,
        [DescriptionAttribute("External CAN Replay")]
        ExternalCAN,
        ExternalGPS,
        GIU,
        GIUJupiter,
        AUTO,
        RADAR,
        FENTENOR_AIRBORNE,
        NONE,
        SimulationTimer,
        GPSSimulationFile,
        GPS2,
        AOA,
        Other,
        SimulatorRampUp,
        [LocalizedDescription(StringID.Enum_Tracking_InternalSimulator)]
        SIMULATOR = Simulator,
        [LocalizedDescription(StringID.Enum_Tracking_GPSInput)]
        Internal = GPS,
    }
}
