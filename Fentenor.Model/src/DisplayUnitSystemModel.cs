/*
 * Turns a value unit type and a unit system into a localized label, and stores which unit system
 * each measurement category should use. The static GetDisplayUnitSystemDescription builds each
 * label at call time from TranslationSource.Instance keys. Most labels are a full unit name
 * followed by abbreviations in parentheses. Each per-category property returns its own backing
 * field only while UnitSystemOverridingSetting is eMixed; under any other value every category
 * reports the overriding setting. Setters always write the backing field, so a choice made under a
 * single override is kept and reappears once the override is switched to eMixed.
 */
namespace Fentenor.Model
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity;
    using Fentenor.Units;
    using Fentenor.Enums;
    using Fentenor.Languages;

    [Serializable]
    public class DisplayUnitSystemModel : BaseObjectNonActive
    {
        /// <summary>
        /// Resolves the label with a nested switch: first on the value type, then on the unit
        /// system. Any pair without a case comes back as an empty string, so callers cannot tell
        /// "no label" apart from an unmatched pair. Translations are fetched on every call, so the
        /// result follows whatever TranslationSource.Instance returns at that moment.
        /// </summary>
        public static string GetDisplayUnitSystemDescription(E_ValueUnitTypes type, E_UnitSystem system)
        {
            switch (type)
            {
                case E_ValueUnitTypes.Area:
                    // A unit system not listed here, such as UKImperial or eMixed, leaves this
                    // inner switch. It reaches the break and then the final return of an empty
                    // string.
                    switch (system)
                    {
                        case E_UnitSystem.eMetric: return $"{TranslationSource.Instance["Global_Unit_hectare"]} ({TranslationSource.Instance["Global_Unit_ha"]})";
                        case E_UnitSystem.eUS:
                        case E_UnitSystem.eUSCams: return $"{TranslationSource.Instance["Global_Unit_acre"]} ({TranslationSource.Instance["Global_Unit_ac"]})";
                    }
                    break;


                // The dry application rate and the dry flow rate share one label that names both
                // the per-area rate and the per-minute flow.
                case E_ValueUnitTypes.eAPPLICATION_RATE:
                case E_ValueUnitTypes.DryFlowRate:
                    switch (system)
                    {
                        // The label is shaped "<kilograms> <per> <hectare>/<minute> (<kg>/<ha> &
                        // <kg>/<min>)". Each part is the translated text for its key, and the
                        // slashes, spaces and ampersand are literal.
                        case E_UnitSystem.eMetric: return $"{TranslationSource.Instance["Global_Unit_kilograms"]} {TranslationSource.Instance["Global_Unit_per"]} {TranslationSource.Instance["Global_Unit_hectare"]}/{TranslationSource.Instance["Global_Unit_minute"]} ({TranslationSource.Instance["Global_Unit_kg"] + "/" + TranslationSource.Instance["Global_Unit_ha"]} & {TranslationSource.Instance["Global_Unit_kg"] + "/" + TranslationSource.Instance["Global_Unit_min"]})";
                        case E_UnitSystem.eUS:
                        case E_UnitSystem.eUSCams: return $"{TranslationSource.Instance["Global_Unit_pounds"]} {TranslationSource.Instance["Global_Unit_per"]} {TranslationSource.Instance["Global_Unit_acre"]}/{TranslationSource.Instance["Global_Unit_minute"]} ({TranslationSource.Instance["Global_Unit_lb"] + "/" + TranslationSource.Instance["Global_Unit_ac"]} & {TranslationSource.Instance["Global_Unit_lb"] + "/" + TranslationSource.Instance["Global_Unit_min"]})";
                    }
                    break;

                case E_ValueUnitTypes.DryWeight:
                    switch (system)
                    {
                        case E_UnitSystem.eMetric: return $"{TranslationSource.Instance["Global_Unit_kilograms"]} ({TranslationSource.Instance["Global_Unit_kg"]})";
                        case E_UnitSystem.eUS:
                        case E_UnitSystem.eUSCams: return $"{TranslationSource.Instance["Global_Unit_pounds"]} ({TranslationSource.Instance["Global_Unit_lb"]})";
                    }
                    break;

                case E_ValueUnitTypes.DryDensity:
                    switch (system)
                    {
                        case E_UnitSystem.eMetric: return $"{TranslationSource.Instance["Global_Unit_KilogramsPerCubicMeter"]} ({TranslationSource.Instance["Global_Unit_kgcum"]})";
                        case E_UnitSystem.eUS:
                        case E_UnitSystem.eUSCams: return $"{TranslationSource.Instance["Global_Unit_PoundsPerCubicFoot"]} ({TranslationSource.Instance["Global_Unit_lbcuft"]})";
                    }
                    break;

                // All three length types get the same label, which lists every length unit of the
                // system rather than one unit per type.
                case E_ValueUnitTypes.LengthLong:
                case E_ValueUnitTypes.LengthMedium:
                case E_ValueUnitTypes.LengthShort:
                    switch (system)
                    {
                        case E_UnitSystem.eMetric: return $"{TranslationSource.Instance["Global_Unit_kilometers"]}/{TranslationSource.Instance["Global_Unit_meters"]} ({TranslationSource.Instance["Global_Unit_km"]}/{TranslationSource.Instance["Global_Unit_m"]})";
                        case E_UnitSystem.eUS:
                        // The US and eUSCams label lists three units (miles, feet, inches), while
                        // the metric label lists two (kilometers, meters).
                        case E_UnitSystem.eUSCams: return $"{TranslationSource.Instance["Global_Unit_miles"]}/{TranslationSource.Instance["Global_Unit_feet"]}/{TranslationSource.Instance["Global_Unit_inches"]} ({TranslationSource.Instance["Global_Unit_mi"]}/{TranslationSource.Instance["Global_Unit_ft"]}/{TranslationSource.Instance["Global_Unit_in"]})";
                    }
                    break;

                // The liquid rate and flow rate types share one combined rate description. Liquid
                // volume (eVOLUME below) gets a plain volume string.
                case E_ValueUnitTypes.LiquidApplicationRate:
                case E_ValueUnitTypes.eFLOWRATE:
                    switch (system)
                    {
                        // For the liquid rate types, eUS and eUSCams share the gallons-per-acre
                        // label.
                        case E_UnitSystem.eUSCams:
                        case E_UnitSystem.eUS: return $"{TranslationSource.Instance["Global_Unit_gallons"]} {TranslationSource.Instance["Global_Unit_per"]} {TranslationSource.Instance["Global_Unit_acre"]}/{TranslationSource.Instance["Global_Unit_minute"]} ({TranslationSource.Instance["Global_Unit_gal"] + "/" + TranslationSource.Instance["Global_Unit_ac"]} & {TranslationSource.Instance["Global_Unit_gal"] + "/" + TranslationSource.Instance["Global_Unit_min"]})";
                        case E_UnitSystem.eMetric: return $"{TranslationSource.Instance["Global_Unit_liters"]} {TranslationSource.Instance["Global_Unit_per"]} {TranslationSource.Instance["Global_Unit_hectare"]}/{TranslationSource.Instance["Global_Unit_minute"]} ({TranslationSource.Instance["Global_Unit_L"] + "/" + TranslationSource.Instance["Global_Unit_ha"]} & {TranslationSource.Instance["Global_Unit_L"] + "/" + TranslationSource.Instance["Global_Unit_min"]})";
                        // UKImperial is handled only in this liquid rate case and gets gallons per
                        // hectare. For UKImperial, every other system-dependent type returns an
                        // empty string.
                        case E_UnitSystem.UKImperial: return $"{TranslationSource.Instance["Global_Unit_gallons"]} {TranslationSource.Instance["Global_Unit_per"]} {TranslationSource.Instance["Global_Unit_hectare"]}/{TranslationSource.Instance["Global_Unit_minute"]} ({TranslationSource.Instance["Global_Unit_gal"] + "/" + TranslationSource.Instance["Global_Unit_ha"]} & {TranslationSource.Instance["Global_Unit_gal"] + "/" + TranslationSource.Instance["Global_Unit_min"]})";
                    }
                    break;

                case E_ValueUnitTypes.eVOLUME:
                    switch (system)
                    {
                        case E_UnitSystem.eMetric: return $"{TranslationSource.Instance["Global_Unit_liters"]} ({TranslationSource.Instance["Global_Unit_L"]})";
                        case E_UnitSystem.eUS:
                        case E_UnitSystem.eUSCams: return $"{TranslationSource.Instance["Global_Unit_gallons"]} ({TranslationSource.Instance["Global_Unit_gal"]})";
                    }
                    break;

                // For both speed types, eUSCams differs from eUS only in the ground speed unit: it
                // uses knots instead of miles per hour. Both keep feet per minute.
                case E_ValueUnitTypes.SpeedFast:
                case E_ValueUnitTypes.eSPEED_VARIOMETER:
                    switch (system)
                    {
                        case E_UnitSystem.eUS: return $"{TranslationSource.Instance["Global_Unit_miles"] + " " + TranslationSource.Instance["Global_Unit_per"] + " " + TranslationSource.Instance["Global_Unit_hour"]}, {TranslationSource.Instance["Global_Unit_feet"] + " " + TranslationSource.Instance["Global_Unit_per"] + " " + TranslationSource.Instance["Global_Unit_minute"]} ({TranslationSource.Instance["Global_Unit_mph"]}, {TranslationSource.Instance["Global_Unit_fpm"]})";
                        case E_UnitSystem.eMetric: return $"{TranslationSource.Instance["Global_Unit_kilometers"] + " " + TranslationSource.Instance["Global_Unit_per"] + " " + TranslationSource.Instance["Global_Unit_hour"]}, {TranslationSource.Instance["Global_Unit_meters"] + " " + TranslationSource.Instance["Global_Unit_per"] + " " + TranslationSource.Instance["Global_Unit_minute"]} ({TranslationSource.Instance["Global_Unit_kph"]}, {TranslationSource.Instance["Global_Unit_mpm"]})";
                        // Unlike the other cases, the first unit here is only a name ("<knots>")
                        // with no "per" phrase. Its abbreviation <kt> is paired with <fpm>.
                        case E_UnitSystem.eUSCams: return $"{TranslationSource.Instance["Global_Unit_knots"]}, {TranslationSource.Instance["Global_Unit_feet"] + " " + TranslationSource.Instance["Global_Unit_per"] + " " + TranslationSource.Instance["Global_Unit_minute"]} ({TranslationSource.Instance["Global_Unit_kt"]}, {TranslationSource.Instance["Global_Unit_fpm"]})";
                    }
                    break;
            
                // Metric gets degrees Celsius and the US systems get degrees Fahrenheit. There is
                // no parenthesized abbreviation in this case.
                case E_ValueUnitTypes.Temperature:
                    switch (system)
                    {
                        case E_UnitSystem.eMetric: return $"{TranslationSource.Instance["Global_Unit_DegreeC"]}";
                        case E_UnitSystem.eUS:
                        case E_UnitSystem.eUSCams: return $"{TranslationSource.Instance["Global_Unit_DegreeF"]}";
                    }
                    break;

                case E_ValueUnitTypes.Torque:
                    switch (system)
                    {
                        case E_UnitSystem.eMetric: return $"{TranslationSource.Instance["Global_Unit_newtonmeter"]} ({TranslationSource.Instance["Global_Unit_Nm"]})";
                        case E_UnitSystem.eUS:
                        case E_UnitSystem.eUSCams: return $"{TranslationSource.Instance["Global_Unit_inchpound"]} ({TranslationSource.Instance["Global_Unit_inlb"]})";
                    }
                    break;

                // Angle ignores the system argument, so every system, including UKImperial and
                // eMixed, gets the same degrees label.
                case E_ValueUnitTypes.Angle:
                    return $"{TranslationSource.Instance["Global_Unit_degrees"]} ({TranslationSource.Instance["Global_Unit_DegreeSymbol"]})";

                // eAUDIO_PIN returns an empty label for every system, which is the same result an
                // unmatched type produces.
                case E_ValueUnitTypes.eAUDIO_PIN:
                    return "";

                // The fuel remaining label is only the translated percent symbol, whatever the
                // system.
                case E_ValueUnitTypes.eFUEL_REMAINING:
                    return $"{TranslationSource.Instance["Global_Unit_PercentSymbol"]}";

                // The time and the three rate types share one system-independent label that lists
                // hours, minutes, seconds and milliseconds with their abbreviations.
                case E_ValueUnitTypes.eTIME:
                case E_ValueUnitTypes.eRATE:
                case E_ValueUnitTypes.eRATEDOWN:
                case E_ValueUnitTypes.eRATEUP:
                    return $"{TranslationSource.Instance["Global_Unit_hour"]}/{TranslationSource.Instance["Global_Unit_minute"]}/{TranslationSource.Instance["Global_Unit_second"]}/{TranslationSource.Instance["Global_Unit_millisecond"]} ({TranslationSource.Instance["Global_Unit_hr"]}/{TranslationSource.Instance["Global_Unit_min"]}/{TranslationSource.Instance["Global_Unit_sec"]}/{TranslationSource.Instance["Global_Unit_ms"]})";
                // eELECTRICCONSUMPRATE and eELECTRCONSUMPTION both return the volts label, and
                // neither depends on the system.
                case E_ValueUnitTypes.eELECTRICCONSUMPRATE:
                    return $"{TranslationSource.Instance["Global_Unit_Volts"]} ({TranslationSource.Instance["Global_Unit_V"]})";
                case E_ValueUnitTypes.Current:
                    return $"{TranslationSource.Instance["Global_Unit_Amps"]} ({TranslationSource.Instance["Global_Unit_A"]})";
                case E_ValueUnitTypes.eELECTRCONSUMPTION:
                    return $"{TranslationSource.Instance["Global_Unit_Volts"]} ({TranslationSource.Instance["Global_Unit_V"]})";
                // Any value type without its own case, for example one that has a category
                // property below but no label case here, yields an empty string.
                default: return "";
            }
            // This line is reached only through a break, after an inner system switch found no
            // match.
            return "";
        }

        /// <summary>
        /// This is the default schema version number stored with the model. Nothing in this class
        /// reads it.
        /// </summary>
        public int DBVersion { get; set; } = 2;
        public E_LatLonFormat LatLonFormat { get; set; } = E_LatLonFormat.Degrees;

        /// <summary>
        /// This is the master switch for every category property. eMixed enables the per-category
        /// values, and any other value forces all categories to itself. The default is eUS.
        /// </summary>
        public E_UnitSystem UnitSystemOverridingSetting { get; set; } = E_UnitSystem.eUS;
        /// <summary>
        /// Each getter on this line and the lines below follows the same pattern. Example: if the
        /// override is eMetric and _unitSystemTime is eUS, UnitSystemTime returns eMetric. After
        /// the override becomes eMixed, it returns eUS. Setting UnitSystemTime to eMetric under an
        /// eUS override still reads back eUS until the override is eMixed.
        /// </summary>
        public E_UnitSystem UnitSystemTime { get { if (UnitSystemOverridingSetting == E_UnitSystem.eMixed) { return _unitSystemTime; } else { return UnitSystemOverridingSetting; } } set { _unitSystemTime = value; } }
        public E_UnitSystem UnitSystemVoltage { get { if (UnitSystemOverridingSetting == E_UnitSystem.eMixed) { return _unitSystemVoltage; } else { return UnitSystemOverridingSetting; } } set { _unitSystemVoltage = value; } }
        public E_UnitSystem UnitSystemRPM { get { if (UnitSystemOverridingSetting == E_UnitSystem.eMixed) { return _unitSystemRPM; } else { return UnitSystemOverridingSetting; } } set { _unitSystemRPM = value; } }
        public E_UnitSystem UnitSystemArea { get { if (UnitSystemOverridingSetting == E_UnitSystem.eMixed) { return _unitSystemArea; } else { return UnitSystemOverridingSetting; } } set { _unitSystemArea = value; } }
        public E_UnitSystem UnitSystemDryApplicationRate { get { if (UnitSystemOverridingSetting == E_UnitSystem.eMixed) { return _unitSystemDryApplicationRate; } else { return UnitSystemOverridingSetting; } } set { _unitSystemDryApplicationRate = value; } }
        public E_UnitSystem UnitSystemDryFlowRate { get { if (UnitSystemOverridingSetting == E_UnitSystem.eMixed) { return _unitSystemDryFlowRate; } else { return UnitSystemOverridingSetting; } } set { _unitSystemDryFlowRate = value; } }
        public E_UnitSystem UnitSystemDryWeight { get { if (UnitSystemOverridingSetting == E_UnitSystem.eMixed) { return _unitSystemDryWeight; } else { return UnitSystemOverridingSetting; } } set { _unitSystemDryWeight = value; } }
        public E_UnitSystem UnitSystemDryDensity { get { if (UnitSystemOverridingSetting == E_UnitSystem.eMixed) { return _unitSystemDryDensity; } else { return UnitSystemOverridingSetting; } } set { _unitSystemDryDensity = value; } }
        public E_UnitSystem UnitSystemLengthLong { get { if (UnitSystemOverridingSetting == E_UnitSystem.eMixed) { return _unitSystemLengthLong; } else { return UnitSystemOverridingSetting; } } set { _unitSystemLengthLong = value; } }
        public E_UnitSystem UnitSystemLengthMedium { get { if (UnitSystemOverridingSetting == E_UnitSystem.eMixed) { return _unitSystemLengthMedium; } else { return UnitSystemOverridingSetting; } } set { _unitSystemLengthMedium = value; } }
        public E_UnitSystem UnitSystemLengthShort { get { if (UnitSystemOverridingSetting == E_UnitSystem.eMixed) { return _unitSystemLengthShort; } else { return UnitSystemOverridingSetting; } } set { _unitSystemLengthShort = value; } }
        public E_UnitSystem UnitSystemLiquidApplicationRate { get { if (UnitSystemOverridingSetting == E_UnitSystem.eMixed) { return _unitSystemLiquidApplicationRate; } else { return UnitSystemOverridingSetting; } } set { _unitSystemLiquidApplicationRate = value; } }
        public E_UnitSystem UnitSystemLiquidFlowRate { get { if (UnitSystemOverridingSetting == E_UnitSystem.eMixed) { return _unitSystemLiquidFlowRate; } else { return UnitSystemOverridingSetting; } } set { _unitSystemLiquidFlowRate = value; } }
        public E_UnitSystem UnitSystemLiquidVolume { get { if (UnitSystemOverridingSetting == E_UnitSystem.eMixed) { return _unitSystemLiquidVolume; } else { return UnitSystemOverridingSetting; } } set { _unitSystemLiquidVolume = value; } }
        public E_UnitSystem UnitSystemSpeed { get { if (UnitSystemOverridingSetting == E_UnitSystem.eMixed) { return _unitSystemSpeed; } else { return UnitSystemOverridingSetting; } } set { _unitSystemSpeed = value; } }
        public E_UnitSystem UnitSystemTorque { get { if (UnitSystemOverridingSetting == E_UnitSystem.eMixed) { return _unitSystemTorque; } else { return UnitSystemOverridingSetting; } } set { _unitSystemTorque = value; } }
        public E_UnitSystem UnitSystemBarometricPressure { get { if (UnitSystemOverridingSetting == E_UnitSystem.eMixed) { return _unitSystemBarometricPressure; } else { return UnitSystemOverridingSetting; } } set { _unitSystemBarometricPressure = value; } }
        public E_UnitSystem UnitSystemTemperature { get { if (UnitSystemOverridingSetting == E_UnitSystem.eMixed) { return _unitSystemTemperature; } else { return UnitSystemOverridingSetting; } } set { _unitSystemTemperature = value; } }
        public E_UnitSystem UnitSystemAngle { get { if (UnitSystemOverridingSetting == E_UnitSystem.eMixed) { return _unitSystemAngle; } else { return UnitSystemOverridingSetting; } } set { _unitSystemAngle = value; } }

        /// <summary>
        /// This property always returns eMetric. It ignores UnitSystemOverridingSetting and has no
        /// setter.
        /// </summary>
        public E_UnitSystem UnitSystemNone { get { return E_UnitSystem.eMetric; } }

        /// <summary>
        /// The backing fields all start at eUS. They are only observable through their properties
        /// while the override is eMixed.
        /// </summary>
        private E_UnitSystem _unitSystemTime = E_UnitSystem.eUS;
        private E_UnitSystem _unitSystemVoltage = E_UnitSystem.eUS;
        private E_UnitSystem _unitSystemRPM = E_UnitSystem.eUS;
        private E_UnitSystem _unitSystemArea = E_UnitSystem.eUS;
        private E_UnitSystem _unitSystemDryApplicationRate = E_UnitSystem.eUS;
        private E_UnitSystem _unitSystemDryFlowRate = E_UnitSystem.eUS;
        private E_UnitSystem _unitSystemDryWeight = E_UnitSystem.eUS;
        private E_UnitSystem _unitSystemDryDensity = E_UnitSystem.eUS;
        private E_UnitSystem _unitSystemLengthLong = E_UnitSystem.eUS;
        private E_UnitSystem _unitSystemLengthMedium = E_UnitSystem.eUS;
        private E_UnitSystem _unitSystemLengthShort = E_UnitSystem.eUS;
        private E_UnitSystem _unitSystemLiquidApplicationRate = E_UnitSystem.eUS;
        private E_UnitSystem _unitSystemLiquidFlowRate = E_UnitSystem.eUS;
        private E_UnitSystem _unitSystemLiquidVolume = E_UnitSystem.eUS;
        private E_UnitSystem _unitSystemSpeed = E_UnitSystem.eUS;
        private E_UnitSystem _unitSystemTorque = E_UnitSystem.eUS;
        private E_UnitSystem _unitSystemBarometricPressure = E_UnitSystem.eUS;
        private E_UnitSystem _unitSystemTemperature = E_UnitSystem.eUS;
        private E_UnitSystem _unitSystemAngle = E_UnitSystem.eUS;

    }
}
