/*
 * Defines the items a left-side screen button can show, giving each a fixed integer and, for most
 * of them, a text source. Every member up to 134, and TestData, carries either a
 * LocalizedDescription identifier such as Enum_Info_TotalArea or a System.ComponentModel
 * Description with literal English text. The members from 135 to 242 carry no attribute, so
 * reading a DescriptionAttribute from them yields null. Every value is written out, and the
 * written order does not follow the numbers, so a member is identified by its number and not by
 * its position.
 */
using System.ComponentModel;
using Fentenor.Languages;

namespace Fentenor.Enums
{
    /// <summary>
    /// Enum.GetValues returns members sorted by value, whatever the order written below.
    /// AgLaserHeight (0) therefore comes first and TestData (999) comes last, after
    /// ProductCalibrate (242).
    /// </summary>
    public enum E_ScreenInfoLeftButtons
    {
        [LocalizedDescription("Enum_Info_AgLaserHeight")]
        AgLaserHeight = 0,

        [LocalizedDescription("Enum_Info_TargetAppRateDry")]
        ApplicationRateTargetDryBtn = 1,

        [LocalizedDescription("Enum_Info_TargetAppRateLiquid")]
        ApplicationRateTargetLiquidBtn = 2,

        /// <summary>
        /// Value 3 is not assigned, and neither are 5, 8 to 16, 21, 30 to 32, 37, 39 to 41, 93 or
        /// 94. Enum.IsDefined returns false for them. A cast such as (E_ScreenInfoLeftButtons)3
        /// still compiles and gives an unnamed value whose ToString is "3".
        /// </summary>
        [LocalizedDescription("Enum_Info_AppRateLiquid")]
        ApplicationRateLiquid = 4,

        /// <summary>
        /// FlowmeterStandardDeviation is written near the top but is numbered 81, between
        /// VolumeWeightJob (80) and PolyPatternBtn (82). Moving a line changes nothing. Editing a
        /// number changes what any integer cast to this type resolves to.
        /// </summary>
        [LocalizedDescription("Enum_Info_FlowmeterStandardDeviation")]
        FlowmeterStandardDeviation = 81,

        [LocalizedDescription("Enum_Info_DryGateBaseSpeed")]
        ApplicationDryBaseSpeedBtn = 55,

        [LocalizedDescription("Enum_Info_DryGateEverySpeed")]
        ApplicationDryEverySpeed = 56,

        [LocalizedDescription("Enum_Info_DryMeteredTargetTachRPM")]
        ApplicationMeteredTargetTachRPM = 68,

        [LocalizedDescription("Enum_Info_DryMeteredTargetRotorRPM")]
        ApplicationMeteredTargetRotorRPM = 69,

        [LocalizedDescription("Enum_Info_DryMeteredBaseSpeed")]
        ApplicationMeteredBaseSpeedBtn = 70,

        [LocalizedDescription("Enum_Info_DryMeteredEverySpeed")]
        ApplicationMeteredEverySpeedBtn = 71,

        [LocalizedDescription("Enum_Info_DryMeteredActiveMode")]
        ApplicationMeteredActiveBtn = 72,

        [LocalizedDescription("Enum_Info_DryMeteredMotorVoltage")]
        ApplicationMeteredMotorControlVoltage = 73,

        /// <summary>
        /// AreaTotalBtn is 6, while its daily, pattern and job siblings are 61, 62 and 66 and
        /// AreaLoad is 134. The area members therefore cannot be picked out as one numeric range.
        /// </summary>
        [LocalizedDescription("Enum_Info_TotalArea")]
        AreaTotalBtn = 6,

        [LocalizedDescription("Enum_Info_DailyArea")]
        AreaDaily = 61,

        [LocalizedDescription("Enum_Info_PatternArea")]
        AreaPattern = 62,

        [LocalizedDescription("Enum_Info_JobArea")]
        AreaJob = 66,

        /// <summary>
        /// AreaLoad is 134, the value just below SCR_OPEN_PERIMETER_TIME (135). Its Description
        /// holds literal English text rather than an identifier.
        /// </summary>
        [Description("Load Area")]
        AreaLoad = 134,

        /// <summary>
        /// The time members follow the same pattern: TimeTotalBtn is 63, TimeDaily 64 and
        /// TimePattern 65. TimeJob is 67 because 66 is already taken by AreaJob.
        /// </summary>
        [LocalizedDescription("Enum_Info_TotalTime")]
        TimeTotalBtn = 63,

        [LocalizedDescription("Enum_Info_DailyTime")]
        TimeDaily = 64,

        [LocalizedDescription("Enum_Info_PatternTime")]
        TimePattern = 65,

        [LocalizedDescription("Enum_Info_JobTime")]
        TimeJob = 67,

        /// <summary>
        /// The four volume/weight members take 77 to 80, in total, daily, pattern, job order.
        /// Unlike the area and time members above, they carry literal Description text.
        /// </summary>
        [Description("Total Volume/Weight")]
        VolumeWeightTotalBtn = 77,

        [Description("Daily Volume/Weight")]
        VolumeWeightDaily = 78,

        [Description("Pattern Volume/Weight")]
        VolumeWeightPattern = 79,

        [Description("Job Volume/Weight")]
        VolumeWeightJob = 80,

        [LocalizedDescription("FlightDisplay_Button_Calculator")]
        CalculatorBtn = 7,

        [LocalizedDescription("Enum_Info_DryGateTargetLevel")]
        DryGateTargetLevelBtn = 17,

        [LocalizedDescription("DiagFlow_Text_GateEncoder")]
        DryGateEncoderPosition = 18,

        [LocalizedDescription("DiagFlow_Text_GateLevel")]
        DryGateLevel = 57,

        [LocalizedDescription("Enum_Info_ValveEncoder")]
        EncoderPositionLiquidValve = 19,

        [LocalizedDescription("Global_Text_FlowControl")]
        FlowControlBtn = 20,

        [LocalizedDescription("Enum_Info_FlowRateLiquid")]
        FlowRateLiquid = 22,

        [Description("GPS Heading")]
        GPSHeading = 23,

        [LocalizedDescription("Enum_Info_GPSGroundSpeed")]
        GPSGroundSpeed = 24,

        [LocalizedDescription("Enum_Info_GPSAltitude")]
        GPSMSLAltitude = 25,

        [LocalizedDescription("Enum_Info_GPSSatelliteCount")]
        GPSSatelliteCount = 26,

        [LocalizedDescription("FlightDisplay_Text_GPSStatus")]
        GPSStatus = 27,

        [LocalizedDescription("Enum_Info_BoomPressure")]
        LiquidPressurePrimaryBoom = 28,

        [LocalizedDescription("Pattern_Text_Pattern")]
        PatternBtn = 29,

        [LocalizedDescription("Enum_Info_SwathHeading")]
        SwathHeading = 33,

        [LocalizedDescription("Enum_Info_SwathAbsolute")]
        SwathNumberAbsolute = 34,

        [LocalizedDescription("Enum_Info_SwathWidth")]
        SwathWidthBtn = 35,

        [LocalizedDescription("Enum_Info_QuickTrackXTotalSwaths")]
        QTrackXTotalSwathsBtn = 74,

        [LocalizedDescription("Enum_Info_DateTime")]
        DateTime = 36,

        [LocalizedDescription("Enum_Info_EdgeTime")]
        TimeToEdge = 38,

        /// <summary>
        /// None, the blank choice, is 42 rather than 0, so default(E_ScreenInfoLeftButtons) and any
        /// unassigned field read as AgLaserHeight. To detect a blank button, compare with None
        /// itself, not with zero or default.
        /// </summary>
        [LocalizedDescription("Enum_Info_Blank")]
        None = 42,

        [LocalizedDescription("Enum_Info_CrossTrack")]
        CrossTrack = 43,

        [LocalizedDescription("LightbarDisp_Label_AngleOfIntercept")]
        AOI = 44,

        [LocalizedDescription("Global_Text_DoubleSpray")]
        DoubleSpray = 45,

        [LocalizedDescription("Enum_Info_PatternAreaAppRateLiquid")]
        AreaPatternApplicationRateLiquid = 46,

        [LocalizedDescription("Enum_Info_SwathRelative")]
        SwathNumberRelative = 47,

        /// <summary>
        /// The _Obsolete members at 48, 60 and 52 to 54 still hold their numbers. Giving one of
        /// those numbers to a new member would make it an alias of the old name instead of a
        /// separate item.
        /// </summary>
        [LocalizedDescription("Enum_Info_CurrentHopperLiquid")]
        CurrentHopperVolumeLiquidBtn_Obsolete = 48,

        [LocalizedDescription("Enum_Info_CurrentHopperDry")]
        CurrentHopperWeightDryBtn_Obsolete = 60,

        [LocalizedDescription("Enum_Info_GuidanceDistance")]
        GuidanceDistance = 49,

        [LocalizedDescription("Enum_Info_GuidanceTime")]
        GuidanceTime = 50,

        [Description("Guidance Bearing")]
        GuidanceBearing = 51,

        [Description("Distance to Waypoint -- Do Not Use")]
        DistanceToPin_Obsolete = 52,

        [Description("Time to Waypoint -- Do Not Use")]
        TimeToPin_Obsolete = 53,

        [Description("Heading to Waypoint -- Do Not Use")]
        HeadingToPin_Obsolete = 54,

        [LocalizedDescription("Enum_Info_CurrentLog")]
        CurrentLog = 58,

        [LocalizedDescription("Enum_Info_CurrentJob")]
        CurrentJobBtn = 59,

        [LocalizedDescription("Global_Text_GuidanceMode")]
        GuidanceModeBtn = 75,

        [LocalizedDescription("Enum_Info_FlowmeterCalFactor")]
        SetPrimaryCalFactorBtn = 76,

        [LocalizedDescription("Enum_Info_PolyPattern")]
        PolyPatternBtn = 82,

        [LocalizedDescription("Enum_Info_ElecGateCleanout")]
        TLElectricGateCleanoutBtn = 83,

        [LocalizedDescription("Enum_Info_DailyLoadCount")]
        DailyLoadCount = 84,

        [LocalizedDescription("Enum_Info_TotalLoadCount")]
        TotalLoadCountBtn = 85,

        [LocalizedDescription("Global_Text_Hopper")]
        HopperBtn = 86,

        [LocalizedDescription("Enum_Info_EdgeDistance")]
        DistanceToEdge = 87,

        [LocalizedDescription("Enum_Info_AppOffsetLookupTable")]
        ApplicationOffsetLookupTableProductBtn = 88,

        [LocalizedDescription("Enum_Info_TargetAppHeight")]
        TargetApplicationHeightBtn = 89,

        [LocalizedDescription("Enum_Info_TargetAppHeightTolerance")]
        TargetApplicationHeightToleranceBtn = 90,

        [LocalizedDescription("Enum_Info_CapturedWind")]
        CaptureWindBtn = 91,

        /// <summary>
        /// Its identifier, Global_Text_CurrentWind, differs from the Global_Text_AIMMSCurrentWind
        /// used by the member of the same name in E_ScreenInfoTopDisplay, so the two enums do not
        /// share a text source for it.
        /// </summary>
        [LocalizedDescription("Global_Text_CurrentWind")]
        AIMMSCurrentWind = 92,

        [LocalizedDescription("Enum_Info_OutsideAirTemp")]
        AIMMSOutsideAirTemperature = 95,

        [LocalizedDescription("DiagGPS_Text_RelativeHumidity")]
        AIMMSRelativeHumidity = 96,

        [LocalizedDescription("Enum_ValueUnit_BarometricPressure")]
        AIMMSBarometricPressure = 97,

        [LocalizedDescription("Enum_Info_TrueAirSpeed")]
        AIMMSTrueAirSpeed = 98,

        [LocalizedDescription("Enum_Info_SideslipAngle")]
        AIMMSSideslipAngle = 99,

        [LocalizedDescription("DiagGPS_Text_AoAPressure")]
        AIMMSAOAPressureDifferential = 100,

        [LocalizedDescription("Enum_Info_SideslipDifferential")]
        AIMMSSideslipDifferential = 101,

        /// <summary>
        /// The atomizer members follow Micronair_n = 101 + n, so Micronair_1 is 102 and
        /// Micronair_10 is 111. E_ScreenInfoTopDisplay uses the same numbers, so a cast between the
        /// two enums keeps the atomizer for these members.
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

        [LocalizedDescription("Enum_Info_EstimatedDryFlowRate")]
        DryFlowRate = 112,

        [LocalizedDescription("Enum_Info_DryTargetLevelWithTrim")]
        DryGateTargetLevelWithManualTrimBtn = 113,

        [Description("Polygon Edge On Time")]
        PolyEdgeOntime = 114,

        [Description("Polygon Edge Off Time")]
        PolyEdgeOfftime = 115,

        [Description("Fire Gate Level")]
        FireGateLevel = 116,

        [Description("Fire Gate Mode")]
        FireGateMode = 117,

        [Description("Total Poly Area")]
        PolyArea = 118,

        [Description("Last 3 Swaths Vol/Wt")]
        ThreeSwathVolumeWeight = 119,

        [Description("Swath Volume/Weight")]
        SwathVolumeWeight = 120,

        /// <summary>
        /// The warning members use 120 + n, so L8Warning1 is 121 and L8Warning5 is 125. The contact
        /// members below use 125 + n and run from 126 to 130.
        /// </summary>
        [Description("L8 Warning 1")]
        L8Warning1 = 121,

        [Description("L8 Warning 2")]
        L8Warning2 = 122,

        [Description("L8 Warning 3")]
        L8Warning3 = 123,

        [Description("L8 Warning 4")]
        L8Warning4 = 124,

        [Description("L8 Warning 5")]
        L8Warning5 = 125,

        [Description("L8 Contact 1")]
        L8Contact1 = 126,

        [Description("L8 Contact 2")]
        L8Contact2 = 127,

        [Description("L8 Contact 3")]
        L8Contact3 = 128,

        [Description("L8 Contact 4")]
        L8Contact4 = 129,

        [Description("L8 Contact 5")]
        L8Contact5 = 130,

        [Description("Electric Gate Temp")]
        TLEGTemp = 131,

        [Description("Swath Line Count")]
        SwathLineCount = 132,

        [Description("Zoom Level")]
        ZoomLevel = 133,

        /// <summary>
        /// TestData is 999, far above every other member, so a range check such as value &lt;=
        /// ProductCalibrate excludes it. The members after it are numbered explicitly again from
        /// 135, so none of them continues from 999.
        /// </summary>
        [Description("Test Data")]
        TestData = 999,

        /// <summary>
        /// From here to ProductCalibrate, every number from 135 to 242 is used once, in written
        /// order. None of these members has a description attribute, so ToString gives only the
        /// bare name, such as SCR_OPEN_PERIMETER_TIME.
        /// </summary>
        SCR_OPEN_PERIMETER_TIME = 135,

        SCR_OPEN_TIME = 136,

        SCR_COMPASS = 137,

        SCR_ALTITUDE = 138,

        SCR_AREA = 139,

        SCR_ASPECT_RATIO = 140,

        SCR_BATTERY = 141,

        SCR_BATTERY_VOLTAGE = 142,

        SCR_BOOM_HEIGHT_CAG = 143,

        SCR_BOOM_HEIGHT_HAG = 144,

        SCR_BOOM_HEIGHT_RADAR = 145,

        SCR_BOOM_HEIGHT_ULTRASONIC = 146,

        SCR_BOOM_HEIGHT_ULTRASONIC2 = 147,

        SCR_BOOM_HEIGHT_ULTRASONIC3 = 148,

        SCR_BOOM_HEIGHT = 149,

        SCR_BOOM_HEIGHT_ULTRASONIC4 = 150,

        SCR_BOOM_HEIGHT_ULTRASONIC5 = 151,

        SCR_BOOM_HEIGHT_ULTRASONIC6 = 152,

        SCR_LIDAR_HEIGHT = 153,

        SCR_BROADHERBICIDE = 154,

        SCR_BROADHERBICIDE_RATE = 155,

        SCR_BULK_FERT = 156,

        SCR_CAG_SETTING = 157,

        SCR_CHEM_CALIBRATION = 158,

        SCR_CHEM = 159,

        SCR_CHEM_2 = 160,

        SCR_INCLINE = 161,

        SCR_MOID = 162,

        SCR_LIQFERTILIZER = 163,

        SCR_LIQFERTILIZER_RATE = 164,

        SCR_DIFF_AGE = 165,

        SCR_DISTANCE = 166,

        SCR_DRIFT = 167,

        SCR_EMPTY_TIME = 168,

        SCR_FUEL = 169,

        SCR_HDOP = 170,

        SCR_HOPPER_RATE = 171,

        SCR_INFO_ALT = 172,

        SCR_INFO_ALT2 = 173,

        SCR_PACKET = 174,

        SCR_PITCH = 175,

        SCR_RESPONSETIME = 176,

        SCR_ROLL = 177,

        SCR_SPEED = 178,

        SCR_SPEED_ZONE = 179,

        SCR_SPEED_ROLL_TIMING = 180,

        SCR_STALL_SPEED = 181,

        SCR_STALL_SPEED_90 = 182,

        SCR_THROUGHPUT = 183,

        SCR_DRONE_PRODUCTION = 184,

        SCR_DRONE_PRODUCTION_2 = 185,

        SCR_TOLERANCE = 186,

        SCR_TP_TIMING = 187,

        SCR_VELOCITY = 188,

        SCR_TEMPERATURE = 189,

        /// <summary>
        /// DASHBOARD_GROUP, DASHBOARD_LEVEL, FLOW_RATE_GROUP, COMPASS_GROUP and the
        /// *_CALIBRATION_GROUP members share one number range with the single items around them.
        /// Each value in that range is used by only one member, so no number names both an item and
        /// a group.
        /// </summary>
        DASHBOARD_GROUP = 190,

        DASHBOARD_LEVEL = 191,

        SCR_PDOP = 192,

        FLOW_RATE_GROUP = 193,

        SCR_DUAL_CAL = 194,

        SCR_FERTILIZER = 195,

        SCR_FERTILIZER_2 = 196,

        SCR_ELAPSED_TIME = 197,

        SCR_PDOP_SETTINGS = 198,

        SCR_JOB_TOTAL = 199,

        SCR_SPREADER_SPEED = 200,

        SCR_SPREADER_SPEED_2 = 201,

        SCR_STEERING_ENGINE_PWM = 202,

        SCR_SPREADER_WIDTH = 203,

        SCR_DISPERSION_MATERIAL = 204,

        SCR_DISPERSION_MATERIAL_RATE = 205,

        COMPASS_GROUP = 206,

        SCR_SPREADER_OVERLAP = 207,

        SCR_COLUMN_HOPPER = 208,

        SCR_COLUMN_RATE = 209,

        SCR_COLUMN_BATTERY = 210,

        BROADHERBICIDE_CALIBRATION_GROUP = 211,

        BROADHERBICIDE_RATE_CALIBRATION_GROUP = 212,

        FERTILIZER_CALIBRATION_GROUP = 213,

        FERTILIZER_CALIBRATION_GROUP_2 = 214,

        LIQUIDFERTILIZER_RATE_CALIBRATION_GROUP = 215,

        DISPERSIONMATERIAL_RATE_CALIBRATION_GROUP = 216,

        HOPPER_CALIBRATION_GROUP = 217,

        SCR_SOC = 218,

        SCR_AIRCRAFT_SPEED = 219,

        SCR_DEVIATION_FROM_RECORDED_DOSE = 220,

        SCR_TARGET_DOSE = 221,

        SCR_RECORDED_DOSE = 222,

        SCR_WIND_SPEED = 223,

        SCR_WIND_DIRECTION = 224,

        SCR_TANK_LEVEL = 225,

        SCR_TANK_LEVEL_2 = 226,

        SCR_PRESSURE = 227,

        SCR_PRESSURE_2 = 228,

        SCR_SIGNAL_QUALITY = 229,

        SCR_ENGINE_RPM = 230,

        /// <summary>
        /// UTCTime at 231 starts the mixed-case names. Numbering still rises by one per member, up
        /// to ProductCalibrate at 242.
        /// </summary>
        UTCTime = 231,

        Cpa = 232,

        OffsetApply = 233,

        CommandHandeling = 234,

        Ultrasonics = 235,

        ScreenControl = 236,

        UltrasonicControl = 237,

        DevicesSetup = 238,

        UltrasonicDevice = 239,

        MapLayers = 240,

        USB = 241,

        /// <summary>
        /// A member appended after ProductCalibrate without an initializer would take 243, one more
        /// than 242, and no other member uses 243.
        /// </summary>
        ProductCalibrate = 242,
    }
}
