using Fentenor.Languages;

namespace Fentenor.Enums
{
    /// <summary>
    /// All the possible value unit types which the app supports
    /// </summary>
    public enum E_ValueUnitTypes
    {
        /// <summary>
        /// Angle, unit of rotation
        /// </summary>
        [LocalizedDescription(StringID.Enum_ValueUnit_Angle)]
        Angle = 0,
        /// <summary>
        /// Area
        /// </summary>
        [LocalizedDescription(StringID.Enum_ValueUnit_Area)]
        Area,
        /// <summary>
        /// Distance for dry application rate
        /// </summary>
        [LocalizedDescription(StringID.Enum_ValueUnit_DryAppRate)]
        DryApplicationRate,
        /// <summary>
        /// Flow rate for dry units
        /// </summary>
        [LocalizedDescription(StringID.Enum_ValueUnit_DryFlowRate)]
        DryFlowRate,
        /// <summary>
        /// Dry weight
        /// </summary>
        [LocalizedDescription(StringID.Enum_ValueUnit_DryWeight)]
        DryWeight,
        /// <summary>
        /// Very long lengths
        /// </summary>
        [LocalizedDescription(StringID.Enum_ValueUnit_Length)]
        LengthLong,
        /// <summary>
        /// Almost long lengths
        /// </summary>
        [LocalizedDescription(StringID.Enum_ValueUnit_Length)]
        LengthMedium,
        /// <summary>
        /// Short lengths
        /// </summary>
        [LocalizedDescription(StringID.Enum_ValueUnit_Length)]
        LengthShort,
        /// <summary>
        /// Distance for liquid application rate
        /// </summary>
        [LocalizedDescription(StringID.Enum_ValueUnit_LiquidAppRate)]
        LiquidApplicationRate,
        /// <summary>
        /// Smaller distance for liquid application rate
        /// </summary>
        [LocalizedDescription(StringID.Enum_ValueUnit_LiquidAppRate)]
        LiquidApplicationRateSmall,
        /// <summary>
        /// Flow rate for liquid units
        /// </summary>
        [LocalizedDescription(StringID.Enum_ValueUnit_LiquidFlowRate)]
        LiquidFlowRate,
        /// <summary>
        /// The volume of a liquid
        /// </summary>
        [LocalizedDescription(StringID.Enum_ValueUnit_LiquidVolume)]
        LiquidVolume,
        /// <summary>
        /// No units
        /// </summary>
        [LocalizedDescription(StringID.Global_Text_None)]
        None,
        /// <summary>
        /// Percent unit, all other given out as single digit
        /// </summary>
        [LocalizedDescription(StringID.Enum_ValueUnit_Percent)]
        Percent,
        /// <summary>
        /// Very fast speed
        /// </summary>
        [LocalizedDescription(StringID.Enum_ValueUnit_Speed)]
        SpeedFast,    //Length/Time            //these must contain a timeDistance representations, beware of casting 
        /// <summary>
        /// Temperature, an old idea...
        /// </summary>
        [LocalizedDescription(StringID.Enum_ValueUnit_Temperature)]
        Temperature,
        /// <summary>
        /// Long duration
        /// </summary>
        [LocalizedDescription(StringID.Enum_ValueUnit_Time)]
        TimeLongDuration,
        /// <summary>
        /// Medium duration
        /// </summary>
        [LocalizedDescription(StringID.Enum_ValueUnit_Time)]
        TimeMediumDuration,
        /// <summary>
        /// Short duration
        /// </summary>
        [LocalizedDescription(StringID.Enum_ValueUnit_Time)]
        TimeShortDuration,
        /// <summary>
        /// Very short duration
        /// </summary>
        [LocalizedDescription(StringID.Enum_ValueUnit_Time)]
        TimeVeryShortDuration,
        /// <summary>
        /// Tank voltage
        /// </summary>
        [LocalizedDescription(StringID.Enum_ValueUnit_Voltage)]
        Voltage,
        /// <summary>
        /// For awkward cases with Contractor Extensions
        /// </summary>
        [LocalizedDescription(StringID.Enum_ValueUnit_LiquidPressure)]
        LiquidPressure,
        /// <summary>
        /// Medium speed
        /// </summary>
        [LocalizedDescription(StringID.Enum_ValueUnit_Speed)]
        SpeedMedium,
        /// <summary>
        /// RPM
        /// </summary>
        [LocalizedDescription(StringID.Global_Unit_RPM)]
        RPM,
        /// <summary>
        /// Dry Density
        /// </summary>
        [LocalizedDescription(StringID.Enum_ValueUnit_DryProductDensity)]
        DryDensity,
        /// <summary>
        /// Torque
        /// </summary>
        [LocalizedDescription(StringID.Global_Text_Torque)]
        Torque,
        /// <summary>
        /// Current / Amps
        /// </summary>
        [LocalizedDescription(StringID.Global_Text_Current)]
        Current,
        /// <summary>
        /// Barometric Pressure
        /// </summary>
        [LocalizedDescription(StringID.Enum_ValueUnit_BarometricPressure)]
        BarometricPressure,
        e_ValueUnitType_KPH,
        e_ValueUnitType_Radians,
        e_ValueUnitType_Meter,
        e_ValueUnitType_MPS,
        e_ValueUnitType_Second,
        VelocityMPH,
        AglaserHeight,
        VALUE_UNIT_TYPE_DISTANCE_ALTITUDE,
        VALUE_UNIT_TYPE_SPEED_KTS,
        VALUE_UNIT_TYPE_TIME,
        UNIT_TYPE_WEIGHT_PER_AREA,
        UNIT_TYPE_KGS_PER_METER_CUBED,
        UNIT_TYPE_DISTANCE_SHORT_ROUGH,
        UNIT_TYPE_FLOW_VOLUME,
        UNIT_TYPE_MASS_FLOW_RATE,
        Meters,
        LbsU,
        Height,
        Velocity,
        MilesPerHour,
        ShortHeight,
        vu_Meters,
        vu_MetersPerSecond,
        vu_metersPerMinute,
        InchesWater,
        Mass,
        Seconds,
        Ratio,
        ScreenRefreshCycles,
        TimeMilliseconds,
        LongDistance,
        Time,
        eAPPLICATION_RATE,
        eFLOWRATE,
        eVOLUME,
        eSPEED_VARIOMETER,
        eAUDIO_PIN,
        eFUEL_REMAINING,
        eRATE,
        eRATEDOWN,
        eRATEUP,
        eELECTRICCONSUMPRATE,
        eELECTRCONSUMPTION,
        SwathWidthAerial,
        KilometersPerHour,
        FlowRateLiquidVolume,
        LiquidMixRate,
        SpeedSlow,
        Hour,
        Minute,
        Second,
        Millisecond,
        E_TIME_MS,
        gate_time_three_digi,
        DryRateApp20M,
        TimeMinDecimal1,
        AREA_RATE,
        VOLUME_WEIGHT_RATE,
        LIMITEDCOMMAND,
        FlowRateWet,
        FlowRateWetVolume,
        MilliSec,
        eFT,
        Feet,
        PercentAsDecimal,
        AREARATESPEED,
        SECONDS,
        AREARATE,
        Meter,
        flowmeter_zfactor,
        application_rate,
        flow_rate,
        Time2,
        eTIME,
        Inches,
        ValueUnitType_Distance,
        HeadingDPolarity,
        SwathWidthMetric,
        Timecmin,
        LiquidVolume20,
        DryWeight20,
        Electric,
        DistanceFeet,
        Height_Meters,
        Spraytanks,
        MassGPA,
        Pounds_Per_Minute_X1000,
        Distance,
        VelocityMetersPerSecond,
        Radians,
        Millimeters,
        Radian,
        Milliseconds,
        Generic,
        Degrees = Angle,
        VALUE_UNIT_TYPE_RATE_BULK = DryApplicationRate,
        UNIT_TYPE_RPM = RPM,
        UNIT_TYPE_SPEED = SpeedFast,
        GallonsUS = LiquidVolume,
        PercentAsPercent = Percent,
        Volume = LiquidVolume,
        VoltageDC = Voltage,
        AtmosphericPressure = BarometricPressure,
        SPEED = SpeedFast,
        LiquidPerMinute = LiquidFlowRate,
        AtomizerRPM = RPM,
        eUnknown = None,
        Acres = Area,
        Weight = DryWeight,
        Speed = SpeedFast,
        ReservedValue14 = SpeedFast,
    }
}
