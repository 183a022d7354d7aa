/*
 * Holds one set of weather readings as SLDouble values: wind speed and direction, temperature,
 * relative humidity and barometric pressure. It also holds three status flags for the AIMMS2030
 * source, all starting false.
 */
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;
using System;

namespace Fentenor.Model
{
    /// <summary>
    /// Container class for data from all sources
    /// </summary>
    [Serializable]
    public class WeatherData : BaseObjectNonActive
    {
        E_WindInputSource InputSource = E_WindInputSource.None;
        /// <summary>
        /// Both limit ranges for wind speed are 0 to 100, with a step of 1 and whole-number
        /// display.
        /// </summary>
        public SLDouble WindSpeed = new SLDouble(TranslationSource.Instance["Application_Name_WindSpeed"], 0, E_ValueUnitTypes.Velocity, E_ValueLimitType.Limited, E_ValueLimitType.Limited, 0,100,1,E_FormatSpecifiers.WholeNumber,0,100,1, E_FormatSpecifiers.WholeNumber);
        /// <summary>
        /// The upper limit is 359.99 degrees converted to radians, about 6.2830, so the value is
        /// held in radians and its limit stops just short of a full turn.
        /// </summary>
        public SLDouble WindDirection = new SLDouble(TranslationSource.Instance["Application_Name_WindHeading"], 0, E_ValueUnitTypes.Angle, E_ValueLimitType.Limited, E_ValueLimitType.Limited, 0, 359.99 * (Math.PI / 180.0), 1, E_FormatSpecifiers.WholeNumber);
        public SLDouble Temperature = new SLDouble(TranslationSource.Instance["Enum_ValueUnit_Temperature"], 0, E_ValueUnitTypes.Temperature, E_ValueLimitType.NoLimit, E_ValueLimitType.NoLimit, double.MinValue, double.MaxValue, 1, E_FormatSpecifiers.OneDigitAfterDecimal);
        public SLDouble RelativeHumidity = new SLDouble(TranslationSource.Instance["DiagGPS_Text_RelativeHumidity"], 0, E_ValueUnitTypes.Percent, E_ValueLimitType.NoLimit, E_ValueLimitType.NoLimit, double.MinValue, double.MaxValue, 1, E_FormatSpecifiers.OneDigitAfterDecimal);
        public SLDouble BarometricPressure = new SLDouble(TranslationSource.Instance["Enum_ValueUnit_BarometricPressure"], 0, E_ValueUnitTypes.LiquidPressure, E_ValueLimitType.NoLimit, E_ValueLimitType.NoLimit, double.MinValue, double.MaxValue, 1, E_FormatSpecifiers.OneDigitAfterDecimal);
        
        public bool AIMMS2030WindValid = false;
        public bool AIMMS2030PurgeOn = false;
        public bool AIMMS2030GPSStatusGood = false;
        
    }
}
