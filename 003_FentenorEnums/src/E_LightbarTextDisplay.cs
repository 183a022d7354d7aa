using System.ComponentModel;

namespace Fentenor.Enums
{
    /// <summary>
    /// The values are fixed, not sequential, and not listed in order. Any value must stay unique,
    /// and no listed value may be renumbered.
    /// </summary>
    public enum E_LightbarTextDisplay : int
    {
        [LocalizedDescription("Enum_Info_AppRateLiquidPrimary")]  ApplicationRateLiquidPrimary = 0,
        /// <summary>
        /// Members with a fixed Description and "DO NOT SHOW" or "DO NOT DISPLAY" in their text are
        /// not translated. That text marks them as internal.
        /// </summary>
        [Description("DO NOT SHOW Application Rate Liquid Legacy IF")]  ApplicationRateLegacyIF = 69,
        [LocalizedDescription("Enum_Info_TargetAppRateLiquidPrimary")]  ApplicationRateTargetLiquidPrimary = 3,
        [LocalizedDescription("Enum_Info_TargetAppRateDry")]  ApplicationRateTargetDryGate = 5,
        [LocalizedDescription("Enum_Info_DryMeteredTargetTachRPM")]  ApplicationMeteredTargetTachRPM = 63,
        [LocalizedDescription("Enum_Info_DryMeteredTargetRotorRPM")]  ApplicationMeteredTargetRotorRPM = 64,
        [LocalizedDescription("Enum_Info_DryMeteredBaseSpeed")]  ApplicationMeteredBaseSpeed = 65,
        [LocalizedDescription("Enum_Info_DryMeteredEverySpeed")]  ApplicationMeteredEverySpeed = 66,
        [LocalizedDescription("Enum_Info_DryMeteredActiveMode")]  ApplicationMeteredActive = 67,
        [LocalizedDescription("Enum_Info_DryMeteredMotorVoltage")]  ApplicationMeteredMotorControlVoltage = 68,

        /// <summary>
        /// The area and time entries use codes spread across the range: 7, 56, 57, 61, 118 and 58
        /// to 62.
        /// </summary>
        [LocalizedDescription("Enum_Info_TotalArea")]  AreaTotal = 7,
        [LocalizedDescription("Enum_Info_DailyArea")]  AreaDaily = 56,
        [LocalizedDescription("Enum_Info_PatternArea")]  AreaPattern = 57,
        [LocalizedDescription("Enum_Info_JobArea")]  AreaJob = 61,
        [Description("Load Area")]  AreaLoad = 118,
        [LocalizedDescription("Enum_Info_TotalTime")]  TimeTotal = 58,
        [LocalizedDescription("Enum_Info_DailyTime")]  TimeDaily = 59,
        [LocalizedDescription("Enum_Info_PatternTime")]  TimePattern = 60,
        [LocalizedDescription("Enum_Info_JobTime")]  TimeJob = 62,
        [LocalizedDescription("Enum_Info_EdgeDistance")]  DistanceToEdge = 10,
        [LocalizedDescription("Enum_Info_EdgeTime")]  TimeToEdge = 34,
        [LocalizedDescription("Enum_Info_EstFlowRateDry")]  FlowRateDry = 17,
        [LocalizedDescription("Enum_Info_FlowRateLiquid")]  FlowRateLiquid = 18,
        [Description("DO NOT SHOW Flow Rate Liquid Legacy IF")]  FlowRateLegacyIF = 70,
        [LocalizedDescription("Enum_Info_GPSAltitude")]  GPSMSLAltitude = 19,
        [Description("GPS Heading")]  GPSHeading = 20,
        [LocalizedDescription("Enum_Info_GPSGroundSpeed")]  GPSGroundSpeed = 21,
        [LocalizedDescription("Enum_Info_BoomPressure")]  LiquidPressurePrimaryBoom = 23,
        [LocalizedDescription("Enum_Info_ValveEncoder")]  EncoderPositionLiquidValve = 24,
        [Description("DO NOT SHOW - Valve Encoder Legacy IF")]  EncoderPositionLiquidValveLegacyIF = 72,
        [LocalizedDescription("DiagFlow_Text_GateEncoder")]  EncoderPositionDryGateTL = 25,
        [Description("Gate Encoder Electric Gate--DO NOT DISPLAY")]  EncoderPositionDryGateElectric = 73,
        [Description("Swath Heading")]  SwathHeading = 30,
        [LocalizedDescription("Enum_Info_SwathAbsolute")]  SwathNumberAbsolute = 31,
        [LocalizedDescription("Enum_Info_SwathWidth")]  SwathWidth = 32,
        /// <summary>
        /// The two hopper entries use 36 and 55 and are marked as not for display.
        /// </summary>
        [Description("CurrentHopperLiquid-DO NOT DISPLAY")]  CurrentHopperVolumeLiquid_NOT_FOR_UI = 36,
        [Description("CurrentHopperDry-DO NOT DISPLAY")]  CurrentHopperWeightDry_NOT_FOR_UI = 55,
        /// <summary>
        /// The blank entry is 38, not 0. Code 0 is the primary liquid application rate.
        /// </summary>
        [LocalizedDescription("Enum_Info_Blank")]  None = 38,
        [LocalizedDescription("Enum_Info_AgLaserHeight")]  AgLaserHeight = 39,
        [LocalizedDescription("Enum_Info_GPSSatelliteCount")]  GPSSatelliteCount = 40,
        [LocalizedDescription("Enum_ValueUnit_Time")]  Time = 41,
        [LocalizedDescription("LightbarDisp_Label_XTrackOffset")]  XTrackOffset = 42,
        [LocalizedDescription("LightbarDisp_Label_AngleOfIntercept")]  AOI = 43,
        [LocalizedDescription("Enum_Info_PatternAreaAppRateLiquid")]  AreaPatternApplicationRateLiquid = 45,
        [Description("DO NOT SHOW -Pattern Area/Application Rate Liquid")]  AreaPatternApplicationRateLiquidLegacyIF = 71,
        [LocalizedDescription("Enum_Info_SwathRelative")]  SwathNumberRelative = 46,
        [LocalizedDescription("Enum_Info_GuidanceDistance")]  GuidanceDistance = 47,
        [LocalizedDescription("Enum_Info_GuidanceTime")]  GuidanceTime = 48,
        [Description("Guidance Bearing")]  GuidanceBearing = 49,
        /// <summary>
        /// These waypoint entries keep their codes 50 to 52 and are marked do not use.
        /// </summary>
        [Description("Distance To Waypoint -- Do Not Use")]  DistanceToPin_Obsolete = 50,
        [Description("Time To Waypoint -- Do Not Use")]  TimeToPin_Obsolete = 51,
        [Description("Bearing To Waypoint -- Do Not Use")]  BearingToPin_Obsolete = 52,
        [LocalizedDescription("Enum_Info_DryGateBaseSpeed")]  ApplicationDryGateBaseSpeed = 53,
        [LocalizedDescription("Enum_Info_DryGateEverySpeed")]  ApplicationDryGateEverySpeed = 54,
        /// <summary>
        /// Codes 74 to 77 follow the legacy entries at 69 to 73.
        /// </summary>
        [LocalizedDescription("Global_Text_Hopper")]  Hopper = 74,
        [LocalizedDescription("Enum_Info_DailyLoadCount")]  DailyLoads = 75,
        [LocalizedDescription("Enum_Info_TotalLoadCount")]  TotalLoads = 76,
        [LocalizedDescription("Enum_Info_SettingABIndication")]  WaitingABIndicator = 77,
        [LocalizedDescription("Enum_Info_InstantaneousWindSource")]  AIMMSInstantaneousWindSource = 80,
        [LocalizedDescription("Enum_Info_InstantaneousWindSpeed")]  AIMMSInstantaneousWindSpeed = 81,
        [LocalizedDescription("Enum_Info_OutsideAirTemp")]  AIMMSOutsideAirTemperature = 82,
        [LocalizedDescription("DiagGPS_Text_RelativeHumidity")]  AIMMSRelativeHumidity = 83,
        [LocalizedDescription("Enum_ValueUnit_BarometricPressure")]  AIMMSBarometricPressure = 84,
        [LocalizedDescription("Enum_Info_TrueAirSpeed")]  AIMMSTrueAirSpeed = 85,
        [LocalizedDescription("Enum_Info_SideslipAngleAbs")]  AIMMSSideslipAngle = 86,
        [LocalizedDescription("Enum_Info_AoAPressureDifferentialAbs")]  AIMMSAOAPressureDifferential = 87,
        [LocalizedDescription("Enum_Info_SideslipDifferentialAbs")]  AIMMSSideslipDifferential = 88,
        /// <summary>
        /// The ten atomizer entries use consecutive codes from 89 to 98.
        /// </summary>
        [LocalizedDescription("Enum_Info_Atomizer1")]  Micronair_1 = 89,
        [LocalizedDescription("Enum_Info_Atomizer2")]  Micronair_2 = 90,
        [LocalizedDescription("Enum_Info_Atomizer3")]  Micronair_3 = 91,
        [LocalizedDescription("Enum_Info_Atomizer4")]  Micronair_4 = 92,
        [LocalizedDescription("Enum_Info_Atomizer5")]  Micronair_5 = 93,
        [LocalizedDescription("Enum_Info_Atomizer6")]  Micronair_6 = 94,
        [LocalizedDescription("Enum_Info_Atomizer7")]  Micronair_7 = 95,
        [LocalizedDescription("Enum_Info_Atomizer8")]  Micronair_8 = 96,
        [LocalizedDescription("Enum_Info_Atomizer9")]  Micronair_9 = 97,
        [LocalizedDescription("Enum_Info_Atomizer10")]  Micronair_10 = 98,
        [LocalizedDescription("Enum_Info_DryTargetLevelWithTrim")]  DryGateTargetLevelWithManualTrim = 99,
        [LocalizedDescription("DiagFlow_Text_GateLevel")]  DryGateLevel = 100,
        [Description("Fire Auto Target Level")]  FireTargetLevel = 101,

        /// <summary>
        /// Each volume/weight total comes in a group of three: a display entry, then a liquid entry
        /// and a dry entry marked not for display. The groups start at 102, 105, 108, 111 and 114.
        /// </summary>
        [Description("Daily Volume/Weight")]  DailyVolumeWeight = 102,
        [Description("DailyVolumeWeightLiquid-DO NOT DISPLAY")]  DailyVolumeWeightLiquid_NOT_FOR_UI = 103,
        [Description("DailyVolumeWeightDry-DO NOT DISPLAY")]  DailyVolumeWeightDry_NOT_FOR_UI = 104,

        [Description("Job Volume/Weight")]  JobVolumeWeight = 105,
        [Description("JobVolumeWeightLiquid-DO NOT DISPLAY")]  JobVolumeWeightLiquid_NOT_FOR_UI = 106,
        [Description("JobVolumeWeightDry-DO NOT DISPLAY")]  JobVolumeWeightDry_NOT_FOR_UI = 107,

        [Description("Pattern Volume/Weight")]  PatternVolumeWeight = 108,
        [Description("PatternVolumeWeightLiquid-DO NOT DISPLAY")]  PatternVolumeWeightLiquid_NOT_FOR_UI = 109,
        [Description("PatternVolumeWeightDry-DO NOT DISPLAY")]  PatternVolumeWeightDry_NOT_FOR_UI = 110,

        [Description("Total Volume/Weight")]  TotalVolumeWeight = 111,
        [Description("TotalVolumeWeightLiquid-DO NOT DISPLAY")]  TotalVolumeWeightLiquid_NOT_FOR_UI = 112,
        [Description("TotalVolumeWeightDry-DO NOT DISPLAY")]  TotalVolumeWeightDry_NOT_FOR_UI = 113,

        [Description("Swath Volume/Weight")]  SwathVolumeWeight = 114,
        [Description("SwathVolumeWeightLiquid-DO NOT DISPLAY")]  SwathVolumeWeightLiquid_NOT_FOR_UI = 115,
        [Description("SwathVolumeWeightDry-DO NOT DISPLAY")]  SwathVolumeWeightDry_NOT_FOR_UI = 116,

        [LocalizedDescription("Enum_Info_FlowmeterStandardDeviation")]  FlowmeterStandardDeviation = 117,
        /// <summary>
        /// Unknown is -1, outside all the listed codes.
        /// </summary>
        [LocalizedDescription("Global_Text_Unknown")]  Unknown = -1
    };
}
