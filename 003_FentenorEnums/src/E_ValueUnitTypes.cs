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
    }
}
