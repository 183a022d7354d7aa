/*
 * Defines the items the top display area can show, with a fixed integer for each. Up to 113, and
 * at 999, each member also carries either a LocalizedDescription identifier or literal Description
 * text. Many names also appear in E_ScreenInfoLeftButtons under different numbers, so a cast
 * between the two enums keeps the integer and loses the item. For example,
 * E_ScreenInfoLeftButtons.GPSHeading is 23, and (E_ScreenInfoTopDisplay)23 is GPSGroundSpeed. Only
 * a conversion by name carries an item across, and even then some names differ, such as TimeTotal
 * here against TimeTotalBtn there.
 */
using System.ComponentModel;
using Fentenor.Languages;

namespace Fentenor.Enums
{
    /// <summary>
    /// default(E_ScreenInfoTopDisplay) is AgLaserHeight (0), not None or Empty. Enum.GetValues
    /// sorts by value, which places DebugDouble (999) last, after ProductCalibration (207).
    /// </summary>
    public enum E_ScreenInfoTopDisplay
    {
        [LocalizedDescription("Enum_Info_AgLaserHeight")]
        AgLaserHeight = 0,

        [LocalizedDescription("Enum_Info_TargetAppRateDry")]
        ApplicationRateTargetDry = 1,

        [LocalizedDescription("Enum_Info_TargetAppRateLiquid")]
        ApplicationRateTargetLiquid = 2,

        /// <summary>
        /// The values below 114 that are not assigned are 3, 5, 7 to 10, 12 to 15, 20, 29 to 31,
        /// 35, 37 to 39, 85 and 86. Enum.IsDefined returns false for them, although a cast to them
        /// still compiles.
        /// </summary>
        [LocalizedDescription("Enum_Info_AppRateLiquid")]
        ApplicationRateLiquid = 4,

        [LocalizedDescription("Enum_Info_DryGateBaseSpeed")]
        ApplicationRateDryBaseSpeed = 53,

        [LocalizedDescription("Enum_Info_DryGateEverySpeed")]
        ApplicationRateDryEverySpeed = 54,

        /// <summary>
        /// FlowmeterStandardDeviation is 76 here but 81 in E_ScreenInfoLeftButtons. It is one of
        /// many members whose number differs between the two enums.
        /// </summary>
        [LocalizedDescription("Enum_Info_FlowmeterStandardDeviation")]
        FlowmeterStandardDeviation = 76,

        [LocalizedDescription("Enum_Info_DryMeteredTargetTachRPM")]
        ApplicationMeteredTargetTachRPM = 66,

        [LocalizedDescription("Enum_Info_DryMeteredTargetRotorRPM")]
        ApplicationMeteredTargetRotorRPM = 67,

        [LocalizedDescription("Enum_Info_DryMeteredBaseSpeed")]
        ApplicationMeteredBaseSpeed = 68,

        [LocalizedDescription("Enum_Info_DryMeteredEverySpeed")]
        ApplicationMeteredEverySpeed = 69,

        [LocalizedDescription("Enum_Info_DryMeteredActiveMode")]
        ApplicationMeteredActive = 70,

        [LocalizedDescription("Enum_Info_DryMeteredMotorVoltage")]
        ApplicationMeteredMotorControlVoltage = 71,

        /// <summary>
        /// AreaTotal is 6 in both enums and AreaLoad is 113 here. The daily, pattern and job area
        /// members (59, 60, 64) and the time members (61, 62, 63, 65) each sit two below their
        /// left-button counterparts.
        /// </summary>
        [LocalizedDescription("Enum_Info_TotalArea")]
        AreaTotal = 6,

        [LocalizedDescription("Enum_Info_DailyArea")]
        AreaDaily = 59,

        [LocalizedDescription("Enum_Info_PatternArea")]
        AreaPattern = 60,

        [LocalizedDescription("Enum_Info_JobArea")]
        AreaJob = 64,

        [Description("Load Area")]
        AreaLoad = 113,

        [LocalizedDescription("Enum_Info_TotalTime")]
        TimeTotal = 61,

        [LocalizedDescription("Enum_Info_DailyTime")]
        TimeDaily = 62,

        [LocalizedDescription("Enum_Info_PatternTime")]
        TimePattern = 63,

        [LocalizedDescription("Enum_Info_JobTime")]
        TimeJob = 65,

        [Description("Total Volume/Weight")]
        VolumeWeightTotal = 72,

        [Description("Daily Volume/Weight")]
        VolumeWeightDaily = 73,

        [Description("Pattern Volume/Weight")]
        VolumeWeightPattern = 74,

        [Description("Job Volume/Weight")]
        VolumeWeightJob = 75,

        /// <summary>
        /// DistanceToEdge is 11 here and 87 in E_ScreenInfoLeftButtons. In this enum, 11 has no
        /// other name.
        /// </summary>
        [LocalizedDescription("Enum_Info_EdgeDistance")]
        DistanceToEdge = 11,

        [LocalizedDescription("Enum_Info_DryGateTargetLevel")]
        DryGateTargetLevel = 16,

        [LocalizedDescription("DiagFlow_Text_GateLevel")]
        DryGateLevel = 17,

        [LocalizedDescription("DiagFlow_Text_GateEncoder")]
        DryGateEncoderPosition = 55,

        [LocalizedDescription("Enum_Info_ValveEncoder")]
        EncoderPositionLiquidValve = 18,

        [LocalizedDescription("Global_Text_FlowControl")]
        FlowControl = 19,

        [LocalizedDescription("Enum_Info_FlowRateLiquid")]
        FlowRateLiquid = 21,

        [Description("GPS Heading")]
        GPSHeading = 22,

        [LocalizedDescription("Enum_Info_GPSGroundSpeed")]
        GPSGroundSpeed = 23,

        /// <summary>
        /// The identifier Enum_Info_GPSMSLAltitude differs from the Enum_Info_GPSAltitude used by
        /// the left-button member of the same name.
        /// </summary>
        [LocalizedDescription("Enum_Info_GPSMSLAltitude")]
        GPSMSLAltitude = 24,

        [LocalizedDescription("Enum_Info_GPSSatelliteCount")]
        GPSSatelliteCount = 25,

        [LocalizedDescription("FlightDisplay_Text_GPSStatus")]
        GPSStatus = 26,

        [LocalizedDescription("Enum_Info_BoomPressure")]
        LiquidPressurePrimaryBoom = 27,

        [LocalizedDescription("Pattern_Text_Pattern")]
        Pattern = 28,

        [LocalizedDescription("Enum_Info_SwathHeading")]
        SwathHeading = 32,

        [LocalizedDescription("Enum_Info_SwathAbsolute")]
        SwathNumberAbsolute = 33,

        [LocalizedDescription("Enum_Info_SwathWidth")]
        SwathWidth = 34,

        [LocalizedDescription("Enum_Info_EdgeTime")]
        TimeToEdge = 36,

        /// <summary>
        /// None is 40, not 0, so an unassigned value reads as AgLaserHeight rather than blank.
        /// Empty, declared near the end, is an alias of None: Empty == None is true, Enum.Parse
        /// accepts either name, and ToString on 40 may return either one.
        /// </summary>
        [LocalizedDescription("Enum_Info_Blank")]
        None = 40,

        [LocalizedDescription("Enum_Info_CrossTrack")]
        CrossTrack = 41,

        [LocalizedDescription("LightbarDisp_Label_AngleOfIntercept")]
        AOI = 42,

        [LocalizedDescription("Global_Text_DoubleSpray")]
        DoubleSpray = 43,

        /// <summary>
        /// AreaLogApplicationRateLiquid uses the same identifier as
        /// E_ScreenInfoLeftButtons.AreaPatternApplicationRateLiquid but has the number 44 instead
        /// of 46.
        /// </summary>
        [LocalizedDescription("Enum_Info_PatternAreaAppRateLiquid")]
        AreaLogApplicationRateLiquid = 44,

        [LocalizedDescription("Enum_Info_SwathRelative")]
        SwathNumberRelative = 45,

        /// <summary>
        /// The _Obsolete members still hold 46, 58 and 50 to 52. Reusing one of those numbers would
        /// make a new member an alias of the old name rather than a separate item.
        /// </summary>
        [LocalizedDescription("Enum_Info_CurrentHopperLiquid")]
        CurrentHopperVolumeLiquid_Obsolete = 46,

        [LocalizedDescription("Enum_Info_CurrentHopperDry")]
        CurrentHopperWeightDry_Obsolete = 58,

        [LocalizedDescription("Enum_Info_GuidanceDistance")]
        GuidanceDistance = 47,

        [LocalizedDescription("Enum_Info_GuidanceTime")]
        GuidanceTime = 48,

        [Description("Guidance Bearing")]
        GuidanceBearing = 49,

        [Description("Distance to Waypoint -- Do Not Use")]
        DistanceToPin_Obsolete = 50,

        [Description("Time to Waypoint -- Do Not Use")]
        TimeToPin_Obsolete = 51,

        [Description("Heading to Waypoint -- Do Not Use")]
        HeadingToPin_Obsolete = 52,

        [LocalizedDescription("Enum_Info_CurrentLog")]
        CurrentLog = 56,

        [LocalizedDescription("Enum_Info_CurrentJob")]
        CurrentJob = 57,

        [LocalizedDescription("Enum_Info_DailyLoadCount")]
        DailyLoadCount = 77,

        [LocalizedDescription("Enum_Info_TotalLoadCount")]
        TotalLoadCount = 78,

        [LocalizedDescription("Global_Text_Hopper")]
        Hopper = 79,

        [LocalizedDescription("Enum_Info_AppOffsetLookupTable")]
        ApplicationOffsetLookupTableProduct = 80,

        [LocalizedDescription("Enum_Info_TargetAppHeight")]
        TargetApplicationHeight = 81,

        [LocalizedDescription("Enum_Info_TargetAppHeightTolerance")]
        TargetApplicationHeightTolerance = 82,

        [LocalizedDescription("Enum_Info_CapturedWind")]
        CapturedWind = 83,

        [LocalizedDescription("Global_Text_AIMMSCurrentWind")]
        AIMMSCurrentWind = 84,

        [LocalizedDescription("Enum_Info_OutsideAirTemp")]
        AIMMSOutsideAirTemperature = 87,

        [LocalizedDescription("DiagGPS_Text_RelativeHumidity")]
        AIMMSRelativeHumidity = 88,

        [LocalizedDescription("Enum_ValueUnit_BarometricPressure")]
        AIMMSBarometricPressure = 89,

        [LocalizedDescription("Enum_Info_TrueAirSpeed")]
        AIMMSTrueAirSpeed = 90,

        [LocalizedDescription("Enum_Info_SideslipAngle")]
        AIMMSSideslipAngle = 91,

        [LocalizedDescription("DiagGPS_Text_AoAPressure")]
        AIMMSAOAPressureDifferential = 92,

        [LocalizedDescription("Enum_Info_SideslipDifferential")]
        AIMMSSideslipDifferential = 93,

        [LocalizedDescription("Enum_Info_EstimatedDryFlowRate")]
        DryFlowRate = 94,

        [LocalizedDescription("Enum_Info_DryTargetLevelWithTrim")]
        DryGateTargetLevelWithManualTrim = 95,


        [Description("Fire Gate Level")]
        FireGateLevel = 96,

        [Description("Fire Gate Mode")]
        FireGateMode = 97,

        [Description("Total Poly Area")]
        PolyArea = 98,

        [Description("Last 3 Swaths Vol/Wt")]
        ThreeSwathVolumeWeight = 99,

        [Description("Swath Volume/Weight")]
        SwathVolumeWeight = 100,


        /// <summary>
        /// PrimaryCalFactor is 101 and shares its identifier with
        /// E_ScreenInfoLeftButtons.SetPrimaryCalFactorBtn, which is 76.
        /// </summary>
        [LocalizedDescription("Enum_Info_FlowmeterCalFactor")]
        PrimaryCalFactor = 101,

        /// <summary>
        /// Micronair_1 to Micronair_10 occupy 102 to 111, exactly matching the left-button enum.
        /// </summary>
        [LocalizedDescription("Enum_Info_Atomizer1")]
        Micronair_1 = 102,

        [LocalizedDescription("Enum_Info_Atomizer2")]
        Micronair_2 = 103,

        [LocalizedDescription("Enum_Info_Atomizer3")]
        Micronair_3 = 104,

        [LocalizedDescription("Enum_Info_Atomizer4")]
        Micronair_4 = 105,

        [LocalizedDescription("Enum_Info_Atomizer5")]
        Micronair_5 = 106,

        [LocalizedDescription("Enum_Info_Atomizer6")]
        Micronair_6 = 107,

        [LocalizedDescription("Enum_Info_Atomizer7")]
        Micronair_7 = 108,

        [LocalizedDescription("Enum_Info_Atomizer8")]
        Micronair_8 = 109,

        [LocalizedDescription("Enum_Info_Atomizer9")]
        Micronair_9 = 110,

        [LocalizedDescription("Enum_Info_Atomizer10")]
        Micronair_10 = 111,

        /// <summary>
        /// TLEGTemp is 112 here and 131 in E_ScreenInfoLeftButtons.
        /// </summary>
        [Description("Electric Gate Temp")]
        TLEGTemp = 112,

        /// <summary>
        /// DebugDouble is 999, the highest value in this enum, and it carries literal Description
        /// text.
        /// </summary>
        [Description("Debug Double")]
        DebugDouble = 999,

        /// <summary>
        /// Empty repeats None's identifier, Enum_Info_Blank. Whichever of the two names a value of
        /// 40 resolves to, reading the attribute from that member's field finds the same
        /// identifier. As an alias, Empty adds no new value, and the next member is numbered
        /// explicitly.
        /// </summary>
        [LocalizedDescription("Enum_Info_Blank")]
        Empty = None,

        /// <summary>
        /// From SUMMARYPACKAGE_STARTED (114) to ProductCalibration (207), each number is used once,
        /// in written order. None of these members has a description attribute, so a
        /// DescriptionAttribute read returns null and ToString gives the bare name.
        /// </summary>
        SUMMARYPACKAGE_STARTED = 114,

        SUMMARYPACKAGE_COMPLETED = 115,

        TASKSTATUS = 116,

        AVERAGEGROUNDSPEED = 117,

        PERCENTCOVERAGE = 118,

        LINEARMILESCOMPLETE = 119,

        LINEARMILESREMAINING = 120,

        ACREAGEAPPLIED = 121,

        ACREAGECOMPLETED = 122,

        ACREAGEREMAINING = 123,

        BOUNDARYACREAGEREMAINING = 124,

        SWATHACREAGEREMAINING = 125,

        FARMACREAGEREMAINING = 126,

        FLAGACREAGEREMAINING = 127,

        FIELDACREAGEREMAINING = 128,

        CHANNELACREAGEREMAINING = 129,

        NOFLYZONEACREAGEREMAINING = 130,

        NOSPRAYZONEACREAGEREMAINING = 131,

        SEEDINGACREAGEREMAINING = 132,

        SPRAYINGACREAGEREMAINING = 133,

        SPREADINGACREAGEREMAINING = 134,

        PRODUCTAPPLIEDPERAREA = 135,

        PRODUCTAPPLIED = 136,

        FLAGPRODUCTAPPLIED = 137,

        FIELDPRODUCTAPPLIED = 138,

        CHANNELPRODUCTAPPLIED = 139,

        NOFLYZONEPRODUCTAPPLIED = 140,

        NOSPRAYZONEPRODUCTAPPLIED = 141,

        SEEDINGPRODUCTAPPLIED = 142,

        SPRAYINGPRODUCTAPPLIED = 143,

        SPREADINGPRODUCTAPPLIED = 144,

        TIME = 145,

        RUNTIMEACTIVE = 146,

        APPLICATIONSPEED = 147,

        PRELOADCALCULATIONS = 148,

        PRELOADLOADLIMIT = 149,

        ESTIMATEDTIMEREMAINING = 150,

        REQUIREDLITERSPERMIN = 151,

        FLOWRATEUSED = 152,

        FLOWRATEREMAINING = 153,

        GPSMODEACTIVEUSED = 154,

        ASCENDINGGPSMODEUSED = 155,

        SUMMARYSWATHSSUBMITTED = 156,

        SUMMARYUNGROUPED_BOUNDARIES_IN_OVERAPPLIED_TREATMENTPLAN = 157,

        SUMMARYUNGROUPED_BOUNDARIES_IN_UNAPPLIED_TREATMENTPLAN = 158,

        GPS_MODE_SOLUTION = 159,

        FLOWPERMIN = 160,

        FLOWLOWERLIMIT = 161,

        WALKIN_ACTIVE = 162,

        FLOWUPPERLIMIT = 163,

        BOUNDARYREMAINING = 164,

        SWATHLILBEFOREPASSES = 165,

        LILBEFOREPASSES = 166,

        LILINPASSES = 167,

        LILTOTAL = 168,

        LILNEEDSTOBEDONE = 169,

        LILNEEDSTOBEDONEUSINGLOADSIZE = 170,

        SOLATPROCESSORPOWERUP = 171,

        WINDSPEED = 172,

        WINDDIRECTION = 173,

        TEMPERATURE = 174,

        HEIGHTABOVEGROUND = 175,

        DISTANCETONEXTSWATH = 176,

        DISTANCETOBOUNDARY = 177,

        TANKLEVEL = 178,

        LOADNUMBER = 179,

        LOADSREMAINING = 180,

        FUELREMAINING = 181,

        ENGINEHOURS = 182,

        SPRAYTIME = 183,

        FERRYTIME = 184,

        TURNTIME = 185,

        TOTALFLIGHTTIME = 186,

        DISTANCEFLOWN = 187,

        SWATHSCOMPLETED = 188,

        SWATHSREMAINING = 189,

        PATTERNTYPE = 190,

        FIELDNAME = 191,

        PRODUCTNAME = 192,

        APPLICATIONRATE = 193,

        TARGETRATE = 194,

        RATEDEVIATION = 195,

        DIFFERENTIALAGE = 196,

        /// <summary>
        /// Logname at 197 starts the mixed-case names, and numbering keeps rising by one.
        /// </summary>
        Logname = 197,

        PolyInsideOutside = 198,

        WindMeter = 199,

        NeedleValve = 200,

        Weather = 201,

        NeedleHistory = 202,

        WindHistory = 203,

        NeedleStatus = 204,

        FirstButtonGroup = 205,

        SpacerTopLeft = 206,

        /// <summary>
        /// A member appended without an initializer would take 208, one more than
        /// ProductCalibration. The left-button enum uses the different name ProductCalibrate, at
        /// 242.
        /// </summary>
        ProductCalibration = 207,
    }
}
