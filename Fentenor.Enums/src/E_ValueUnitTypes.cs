/*
 * Lists value unit types. There are 60 distinct values, 0 to 59, assigned by position, followed by
 * many aliases that each reuse one of those values. Because an alias takes the value of the member
 * it names, many names that read as specific units collapse onto one kind: Feet, Meters and
 * Millimeters are all LengthMedium (6). Every member up to BarometricPressure carries a localized
 * description. The positional members after it do not, while each alias repeats the attribute of
 * its target.
 */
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
        /// <summary>
        /// Positional numbering continues here after BarometricPressure (27): e_ValueUnitType_MPS
        /// is 28 and Generic is 59, none with a description attribute. Inserting a member above
        /// this point shifts every later positional value by one, so code that holds these kinds as
        /// integers would then read a different member.
        /// </summary>
        e_ValueUnitType_MPS,
        /// <summary>
        /// Height (29) is separate from Height_Meters and ShortHeight, which are both LengthMedium
        /// (6).
        /// </summary>
        Height,
        Velocity,
        MilesPerHour,
        /// <summary>
        /// InchesWater (32) and Inches (55) are separate values.
        /// </summary>
        InchesWater,
        Ratio,
        LongDistance,
        /// <summary>
        /// Time (35), Time2 (53) and eTIME (54) are three distinct values, none equal to
        /// VALUE_UNIT_TYPE_TIME or Seconds (18).
        /// </summary>
        Time,
        eSPEED_VARIOMETER,
        eAUDIO_PIN,
        eFUEL_REMAINING,
        /// <summary>
        /// eRATE, eRATEDOWN and eRATEUP are 39, 40 and 41, apart from DryApplicationRate (2) and
        /// LiquidApplicationRate (8).
        /// </summary>
        eRATE,
        eRATEDOWN,
        eRATEUP,
        /// <summary>
        /// eELECTRICCONSUMPRATE (42) and eELECTRCONSUMPTION (43) are separate values, and neither
        /// equals Voltage (20).
        /// </summary>
        eELECTRICCONSUMPRATE,
        eELECTRCONSUMPTION,
        LiquidMixRate,
        /// <summary>
        /// Hour (45) and Minute (46) stand apart from the time duration members 16 to 19.
        /// </summary>
        Hour,
        Minute,
        /// <summary>
        /// AREA_RATE (47), AREARATE (50) and AREARATESPEED, an alias of SpeedFast (14), are three
        /// different values.
        /// </summary>
        AREA_RATE,
        LIMITEDCOMMAND,
        /// <summary>
        /// PercentAsDecimal is 49, whereas PercentAsPercent is an alias of Percent (13).
        /// </summary>
        PercentAsDecimal,
        AREARATE,
        /// <summary>
        /// Meter is 51, distinct from Meters and e_ValueUnitType_Meter, which are LengthMedium (6).
        /// </summary>
        Meter,
        flowmeter_zfactor,
        Time2,
        eTIME,
        Inches,
        Timecmin,
        Pounds_Per_Minute_X1000,
        /// <summary>
        /// VelocityMetersPerSecond is 58, while vu_MetersPerSecond is SpeedFast (14).
        /// </summary>
        VelocityMetersPerSecond,
        /// <summary>
        /// Generic (59) is the last positional member. New positional members go before the aliases
        /// below, because a member placed after an alias continues from that alias: after
        /// ReservedValue14 it would get 15 and coincide with Temperature.
        /// </summary>
        Generic,
        /// <summary>
        /// Aliases start here, and each one reuses its target's value and repeats its target's
        /// description attribute. Attributes attach to each named field, so a lookup through
        /// whichever name Enum.ToString picks for a shared value finds the same text. A new alias
        /// should keep this match.
        /// </summary>
        [LocalizedDescription(StringID.Enum_ValueUnit_Time)]
        Millisecond = TimeVeryShortDuration,
        /// <summary>
        /// The KPH, MPH, knots and meters per second aliases all equal SpeedFast (14), so the value
        /// does not carry which speed unit is meant; VelocityMPH is 14, not MilesPerHour (31).
        /// </summary>
        [LocalizedDescription(StringID.Enum_ValueUnit_Speed)]
        e_ValueUnitType_KPH = SpeedFast,
        [LocalizedDescription(StringID.Enum_ValueUnit_Angle)]
        e_ValueUnitType_Radians = Angle,
        [LocalizedDescription(StringID.Enum_ValueUnit_Length)]
        e_ValueUnitType_Meter = LengthMedium,
        [LocalizedDescription(StringID.Enum_ValueUnit_Time)]
        e_ValueUnitType_Second = TimeShortDuration,
        [LocalizedDescription(StringID.Enum_ValueUnit_Speed)]
        VelocityMPH = SpeedFast,
        [LocalizedDescription(StringID.Enum_ValueUnit_Length)]
        AglaserHeight = LengthMedium,
        [LocalizedDescription(StringID.Enum_ValueUnit_Length)]
        VALUE_UNIT_TYPE_DISTANCE_ALTITUDE = LengthMedium,
        [LocalizedDescription(StringID.Enum_ValueUnit_Speed)]
        VALUE_UNIT_TYPE_SPEED_KTS = SpeedFast,
        [LocalizedDescription(StringID.Enum_ValueUnit_Time)]
        VALUE_UNIT_TYPE_TIME = TimeShortDuration,
        [LocalizedDescription(StringID.Enum_ValueUnit_DryAppRate)]
        UNIT_TYPE_WEIGHT_PER_AREA = DryApplicationRate,
        [LocalizedDescription(StringID.Enum_ValueUnit_DryProductDensity)]
        UNIT_TYPE_KGS_PER_METER_CUBED = DryDensity,
        [LocalizedDescription(StringID.Enum_ValueUnit_Length)]
        UNIT_TYPE_DISTANCE_SHORT_ROUGH = LengthMedium,
        [LocalizedDescription(StringID.Enum_ValueUnit_LiquidAppRate)]
        UNIT_TYPE_FLOW_VOLUME = LiquidApplicationRate,
        /// <summary>
        /// UNIT_TYPE_MASS_FLOW_RATE maps to LiquidFlowRate (10), not to DryFlowRate (3), which
        /// VOLUME_WEIGHT_RATE uses.
        /// </summary>
        [LocalizedDescription(StringID.Enum_ValueUnit_LiquidFlowRate)]
        UNIT_TYPE_MASS_FLOW_RATE = LiquidFlowRate,
        [LocalizedDescription(StringID.Enum_ValueUnit_Length)]
        Meters = LengthMedium,
        [LocalizedDescription(StringID.Enum_ValueUnit_DryWeight)]
        LbsU = DryWeight,
        [LocalizedDescription(StringID.Enum_ValueUnit_Length)]
        ShortHeight = LengthMedium,
        [LocalizedDescription(StringID.Enum_ValueUnit_Length)]
        vu_Meters = LengthMedium,
        [LocalizedDescription(StringID.Enum_ValueUnit_Speed)]
        vu_MetersPerSecond = SpeedFast,
        /// <summary>
        /// vu_metersPerMinute and SpeedSlow both map to SpeedMedium (22), apart from the SpeedFast
        /// group.
        /// </summary>
        [LocalizedDescription(StringID.Enum_ValueUnit_Speed)]
        vu_metersPerMinute = SpeedMedium,
        [LocalizedDescription(StringID.Enum_ValueUnit_DryWeight)]
        Mass = DryWeight,
        [LocalizedDescription(StringID.Enum_ValueUnit_Time)]
        Seconds = TimeShortDuration,
        [LocalizedDescription(StringID.Enum_ValueUnit_Time)]
        ScreenRefreshCycles = TimeShortDuration,
        /// <summary>
        /// An alias may name another alias: TimeMilliseconds resolves through Millisecond to
        /// TimeVeryShortDuration, value 19.
        /// </summary>
        [LocalizedDescription(StringID.Enum_ValueUnit_Time)]
        TimeMilliseconds = Millisecond,
        [LocalizedDescription(StringID.Enum_ValueUnit_DryAppRate)]
        eAPPLICATION_RATE = DryApplicationRate,
        [LocalizedDescription(StringID.Enum_ValueUnit_LiquidFlowRate)]
        eFLOWRATE = LiquidFlowRate,
        [LocalizedDescription(StringID.Enum_ValueUnit_LiquidVolume)]
        eVOLUME = LiquidVolume,
        [LocalizedDescription(StringID.Enum_ValueUnit_Length)]
        SwathWidthAerial = LengthMedium,
        [LocalizedDescription(StringID.Enum_ValueUnit_Speed)]
        KilometersPerHour = SpeedFast,
        [LocalizedDescription(StringID.Enum_ValueUnit_LiquidFlowRate)]
        FlowRateLiquidVolume = LiquidFlowRate,
        [LocalizedDescription(StringID.Enum_ValueUnit_Speed)]
        SpeedSlow = SpeedMedium,
        [LocalizedDescription(StringID.Enum_ValueUnit_Time)]
        Second = TimeShortDuration,
        [LocalizedDescription(StringID.Enum_ValueUnit_Time)]
        E_TIME_MS = Millisecond,
        [LocalizedDescription(StringID.Enum_ValueUnit_Time)]
        gate_time_three_digi = TimeShortDuration,
        [LocalizedDescription(StringID.Enum_ValueUnit_DryAppRate)]
        DryRateApp20M = DryApplicationRate,
        [LocalizedDescription(StringID.Enum_ValueUnit_Time)]
        TimeMinDecimal1 = Millisecond,
        [LocalizedDescription(StringID.Enum_ValueUnit_DryFlowRate)]
        VOLUME_WEIGHT_RATE = DryFlowRate,
        [LocalizedDescription(StringID.Enum_ValueUnit_LiquidAppRate)]
        FlowRateWet = LiquidApplicationRate,
        [LocalizedDescription(StringID.Enum_ValueUnit_LiquidFlowRate)]
        FlowRateWetVolume = LiquidFlowRate,
        [LocalizedDescription(StringID.Enum_ValueUnit_Time)]
        MilliSec = Millisecond,
        [LocalizedDescription(StringID.Enum_ValueUnit_Length)]
        eFT = LengthMedium,
        /// <summary>
        /// Feet and eFT share LengthMedium (6) with Meters and Millimeters, so a value of this enum
        /// cannot tell feet from meters.
        /// </summary>
        [LocalizedDescription(StringID.Enum_ValueUnit_Length)]
        Feet = LengthMedium,
        [LocalizedDescription(StringID.Enum_ValueUnit_Speed)]
        AREARATESPEED = SpeedFast,
        /// <summary>
        /// SECONDS is Millisecond (19), while Seconds and Second are TimeShortDuration (18); the
        /// names differ only in case but hold different values.
        /// </summary>
        [LocalizedDescription(StringID.Enum_ValueUnit_Time)]
        SECONDS = Millisecond,
        [LocalizedDescription(StringID.Enum_ValueUnit_LiquidAppRate)]
        application_rate = LiquidApplicationRate,
        [LocalizedDescription(StringID.Enum_ValueUnit_LiquidFlowRate)]
        flow_rate = LiquidFlowRate,
        [LocalizedDescription(StringID.Enum_ValueUnit_Length)]
        ValueUnitType_Distance = LengthMedium,
        [LocalizedDescription(StringID.Enum_ValueUnit_Angle)]
        HeadingDPolarity = Angle,
        [LocalizedDescription(StringID.Enum_ValueUnit_Length)]
        SwathWidthMetric = LengthMedium,
        [LocalizedDescription(StringID.Enum_ValueUnit_LiquidVolume)]
        LiquidVolume20 = LiquidVolume,
        [LocalizedDescription(StringID.Enum_ValueUnit_DryWeight)]
        DryWeight20 = DryWeight,
        /// <summary>
        /// Electric and VoltageDC both equal Voltage (20).
        /// </summary>
        [LocalizedDescription(StringID.Enum_ValueUnit_Voltage)]
        Electric = Voltage,
        [LocalizedDescription(StringID.Enum_ValueUnit_Length)]
        DistanceFeet = LengthMedium,
        [LocalizedDescription(StringID.Enum_ValueUnit_Length)]
        Height_Meters = LengthMedium,
        [LocalizedDescription(StringID.Enum_ValueUnit_LiquidAppRate)]
        Spraytanks = LiquidApplicationRate,
        [LocalizedDescription(StringID.Enum_ValueUnit_DryAppRate)]
        MassGPA = DryApplicationRate,
        [LocalizedDescription(StringID.Enum_ValueUnit_Length)]
        Distance = LengthMedium,
        [LocalizedDescription(StringID.Enum_ValueUnit_Angle)]
        Radians = Angle,
        [LocalizedDescription(StringID.Enum_ValueUnit_Length)]
        Millimeters = LengthMedium,
        [LocalizedDescription(StringID.Enum_ValueUnit_Angle)]
        Radian = Angle,
        [LocalizedDescription(StringID.Enum_ValueUnit_Time)]
        Milliseconds = Millisecond,
        /// <summary>
        /// Radians, Radian and Degrees all equal Angle (0), so the value does not say which angle
        /// unit is meant.
        /// </summary>
        [LocalizedDescription(StringID.Enum_ValueUnit_Angle)]
        Degrees = Angle,
        [LocalizedDescription(StringID.Enum_ValueUnit_DryAppRate)]
        VALUE_UNIT_TYPE_RATE_BULK = DryApplicationRate,
        [LocalizedDescription(StringID.Global_Unit_RPM)]
        UNIT_TYPE_RPM = RPM,
        [LocalizedDescription(StringID.Enum_ValueUnit_Speed)]
        UNIT_TYPE_SPEED = SpeedFast,
        /// <summary>
        /// GallonsUS, Volume, eVOLUME and LiquidVolume20 are all LiquidVolume (11).
        /// </summary>
        [LocalizedDescription(StringID.Enum_ValueUnit_LiquidVolume)]
        GallonsUS = LiquidVolume,
        [LocalizedDescription(StringID.Enum_ValueUnit_Percent)]
        PercentAsPercent = Percent,
        [LocalizedDescription(StringID.Enum_ValueUnit_LiquidVolume)]
        Volume = LiquidVolume,
        [LocalizedDescription(StringID.Enum_ValueUnit_Voltage)]
        VoltageDC = Voltage,
        [LocalizedDescription(StringID.Enum_ValueUnit_BarometricPressure)]
        AtmosphericPressure = BarometricPressure,
        [LocalizedDescription(StringID.Enum_ValueUnit_Speed)]
        SPEED = SpeedFast,
        [LocalizedDescription(StringID.Enum_ValueUnit_LiquidFlowRate)]
        LiquidPerMinute = LiquidFlowRate,
        /// <summary>
        /// AtomizerRPM and UNIT_TYPE_RPM equal RPM (23).
        /// </summary>
        [LocalizedDescription(StringID.Global_Unit_RPM)]
        AtomizerRPM = RPM,
        /// <summary>
        /// eUnknown is None (12), not 0; the default value of this enum is Angle.
        /// </summary>
        [LocalizedDescription(StringID.Global_Text_None)]
        eUnknown = None,
        /// <summary>
        /// Acres equals Area (1).
        /// </summary>
        [LocalizedDescription(StringID.Enum_ValueUnit_Area)]
        Acres = Area,
        [LocalizedDescription(StringID.Enum_ValueUnit_DryWeight)]
        Weight = DryWeight,
        [LocalizedDescription(StringID.Enum_ValueUnit_Speed)]
        Speed = SpeedFast,
        /// <summary>
        /// ReservedValue14 equals SpeedFast, whose value is 14.
        /// </summary>
        [LocalizedDescription(StringID.Enum_ValueUnit_Speed)]
        ReservedValue14 = SpeedFast,
    }
}
