/*
 * Holds one double in internal units together with a label, a unit category, and per-system
 * limits, step sizes and format specifiers, and turns it into numbers and text for display. Every
 * instance shares one static display unit system model. UserValue, the Min/Max/IntervalValueUser
 * getters, FormatSpecifierUser, ShortUnit and LongUnit read a setting from that model on each
 * call, so changing UnitSystem changes how every instance reads and writes. Value is stored
 * untouched; UserValue converts on the way out and inverts the same factor on the way in. The
 * formatting methods combine UserValue, the chosen format specifier and ShortUnit, and a static
 * helper renders coordinates.
 */
using System;
using Newtonsoft.Json;

using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fentenor.Units
{
    /// <summary>
    /// Marks SLDouble for runtime serialization. The shared static unit system is not part of an
    /// instance's serialized state.
    /// </summary>
    [Serializable()]

    /// <summary>
    /// represents a double that can have different display units and limits on minimum amd maximum values
    /// </summary>
    public class SLDouble
    {
        //these are all the current conversion factors for all units.  there may be some unused actually to be removed if needed
        public const double AreaLargeConversionToEnglish = 2.47105381467;
        /// <summary>
        /// UserValue multiplies by these factors when a category's unit system is English or
        /// Nautical, and its setter divides by the same factor, so each factor used there must be
        /// nonzero. AreaLargeConversionToEnglish above holds the same number as this one.
        /// </summary>
        public const double AreaConversionToEnglish = 2.47105381467;
        public const double DryWeightConversionToEnglish = 2.2046226218;
        /// <summary>
        /// Computed at compile time as the weight factor divided by the area factor, so one
        /// multiplication converts both the numerator and the denominator of a dry rate. For
        /// example, 10 × (2.2046226218 / 2.47105381467) gives about 8.92.
        /// </summary>
        public const double DryApplicationRateConversionToEnglish = DryWeightConversionToEnglish / AreaConversionToEnglish;
        public const double DryFlowRateConversionToEnglish = 2.2046226218;
        public const double LengthLongConversionToEnglish = 0.62137119224;
        public const double LengthMediumConversionToEnglish = 3.280839895;
        public const double LengthShortConversionToEnglish = 39.37007874;
        public const double LiquidVolumeConversionToEnglish = 0.26417205236;
        /// <summary>
        /// Numerically this is about LiquidVolumeConversionToEnglish divided by
        /// AreaConversionToEnglish (0.26417205236 / 2.47105381467 ≈ 0.10690664), so one factor
        /// scales both volume and area. The MixingKit branches use the plain volume factor instead.
        /// </summary>
        public const double LiquidApplicationRateConversionToEnglish = 0.10690663667123705;
        public const double LiquidFlowRateConversionToEnglish = 0.26417205236;
        public const double SpeedFastConversionToEnglish = 0.62137119224;
        /// <summary>
        /// Speed is the only category in UserValue with separate English and Nautical factors. The
        /// same UnitSystemSpeed setting chooses between SpeedFastConversionToEnglish and this one.
        /// </summary>
        public const double SpeedFastConversionToNautical = 0.53995680346;
        /// <summary>
        /// Slow speeds reuse the medium-length factor, so the SpeedSlow branches scale by the same
        /// number as LengthMedium.
        /// </summary>
        public const double SpeedMediumConversionToEnglish = LengthMediumConversionToEnglish;
        /// <summary>
        /// Temperature is the only affine conversion. UserValue multiplies by this value and then
        /// adds TemperatureOffsetToEnglish, and the setter subtracts the offset before dividing, so
        /// the order of steps matters. For example, 100 becomes 100 × 1.8 + 32 = 212, and 212 goes
        /// back to (212 − 32) / 1.8 = 100.
        /// </summary>
        public const double TemperatureMultiplierToEnglish = 1.8;
        public const double TemperatureOffsetToEnglish = 32.0;
        public const double VolumeSmallConversionToEnglish = 35.314666721;
        public const double DryDensityConversionToEnglish = 0.06242796057562714;
        public const double AccelerationConversionToG = 9.80665;
        public const double TorqueConversionToEnglish = 8.8507457676;
        public const double LiquidPressureConversionToEnglish = 0.14503773801;
        /// <summary>
        /// Used by the AtmosphericPressure branches. LiquidPressure values have no conversion case
        /// in UserValue, so they pass through unchanged and always carry the psi label.
        /// </summary>
        public const double BarometricPressureConversionToEnglish = 0.029529983071;

        /// <summary>
        /// Unit abbreviations and names exposed as constants. ShortUnit and LongUnit in this class
        /// build their labels from TranslationSource keys rather than from these strings.
        /// </summary>
        public const string CONST_ACRE_SHORT = "ac";
        public const string CONST_ACRE_LONG = "acre";
        public const string CONST_HECTARE_SHORT = "ha";
        public const string CONST_HECTARE_LONG = "hectare";
        public const string CONST_GALLONS_SHORT = "gal";
        public const string CONST_GALLONS_LONG = "gallons";
        public const string CONST_LITERS_SHORT = "L"; // No quotes here to avoid GALLONS/Gallons conflict
        public const string CONST_LITERS_LONG = "liters";
        public const string CONST_MILLIGALLONS_SHORT = "mgal";
        public const string CONST_MILLIGALLONS_LONG = "milligallons";
        public const string CONST_MILLILITERS_SHORT = "mL";
        public const string CONST_MILLILITERS_LONG = "milliliters";
        public const string CONST_MILES_SHORT = "mi";
        public const string CONST_MILES_LONG = "miles";
        public const string CONST_FEET_SHORT = "ft";
        public const string CONST_FEET_LONG = "feet";
        public const string CONST_INCHES_SHORT = "in";
        public const string CONST_INCHES_LONG = "inches";
        public const string CONST_KILOMETERS_SHORT = "km";
        public const string CONST_KILOMETERS_LONG = "kilometers";
        public const string CONST_METERS_SHORT = "m";
        public const string CONST_METERS_LONG = "meters";
        public const string CONST_POUNDS_SHORT = "lb";
        public const string CONST_POUNDS_LONG = "pounds";
        public const string CONST_KILOGRAMS_SHORT = "kg";
        public const string CONST_KILOGRAMS_LONG = "killograms";
        public const string CONST_POUNDS_PER_CU_FOOT_SHORT = "lb/cu-ft";
        public const string CONST_POUNDS_PER_CU_FOOT_LONG = "pounds per cubic foot";
        public const string CONST_KILOGRAMS_PER_CU_M_SHORT = "kg/cu-m";
        public const string CONST_KILOGRAMS_PER_CU_M_LONG = "killograms per cubic meter";
        public const string CONST_KNOTS_SHORT = "kt";
        public const string CONST_KNOTS_LONG = "knots";
        public const string CONST_HOUR_SHORT = "hr";
        public const string CONST_HOUR_LONG = "hour";
        public const string CONST_MINUTE_SHORT = "min";
        public const string CONST_MINUTE_LONG = "minute";
        public const string CONST_SECOND_SHORT = "sec";
        public const string CONST_SECOND_LONG = "second";
        public const string CONST_MILLISECOND_SHORT = "ms";
        public const string CONST_MILLISECOND_LONG = "millisecond";
        public const string CONST_PERCENT = "%";
        public const string CONST_ANGLE_SHORT = "°";
        public const string CONST_ANGLE_LONG = "degrees";
        public const string CONST_PRESSURE_SHORT = "psi";
        public const string CONST_PRESSURE_LONG = "pounds per square inch";
        public const string CONST_FAHRENHEIGHT = "°F";
        public const string CONST_CELCIUS = "°C";
        public const string CONST_VOLTAGE_SHORT = "V";
        public const string CONST_VOLTAGE_LONG = "Volts";
        public const string CONST_CURRENT_SHORT = "A";
        public const string CONST_CURRENT_LONG = "Amps";
        public const string CONST_RPM_SHORT = "RPM";
        public const string CONST_RPM_LONG = "RPM";
        public const string CONST_POUNDS_PER_ACRE_SHORT = "lb/ac";
        public const string CONST_POUNDS_PER_ACRE_LONG = "pounds per acre";
        public const string CONST_KILOGRAMS_PER_HECTARE_SHORT = "kg/ha";
        public const string CONST_KILOGRAMS_PER_HECTARE_LONG = "killograms per hectare";
        public const string CONST_POUNDS_PER_MIN_SHORT = "lb/min";
        public const string CONST_POUNDS_PER_MIN_LONG = "pounds per minute";
        public const string CONST_KILOGRAMS_PER_MIN_SHORT = "kg/min";
        public const string CONST_KILOGRAMS_PER_MIN_LONG = "killograms per minute";
        public const string CONST_GALLONS_PER_ACRE_SHORT = "gal/ac";
        public const string CONST_GALLONS_PER_ACRE_LONG = "gallons per acre";
        public const string CONST_LITERS_PER_HECTARE_SHORT = "L/ha";
        public const string CONST_LITERS_PER_HECTARE_LONG = "liters per hectare";
        public const string CONST_MILLIGALLONS_PER_ACRE_SHORT = "mgal/ac";
        public const string CONST_MILLIGALLONS_PER_ACRE_LONG = "milligallons per acre";
        public const string CONST_MILLILITERS_PER_HECTARE_SHORT = "mL/ha";
        public const string CONST_MILLILITERS_PER_HECTARE_LONG = "milliliters per hectare";
        public const string CONST_GALLONS_PER_MINUTE_SHORT = "gal/min";
        public const string CONST_GALLONS_PER_MINUTE_LONG = "gallons per minute";
        public const string CONST_LITERS_PER_MINUTE_SHORT = "L/min";
        public const string CONST_LITERS_PER_MINUTE_LONG = "liters per minute";
        public const string CONST_MILES_PER_HOUR_SHORT = "mph";
        public const string CONST_MILES_PER_HOUR_LONG = "miles per hour";
        public const string CONST_FEET_PER_MINUTE_SHORT = "fpm";
        public const string CONST_FEET_PER_MINUTE_LONG = "feet per minute";
        public const string CONST_KILOMETERS_PER_HOUR_SHORT = "kph";
        public const string CONST_KILOMETERS_PER_HOUR_LONG = "kilometers per hour";
        public const string CONST_METERS_PER_MINUTE_SHORT = "mpm";
        public const string CONST_METERS_PER_MINUTE_LONG = "meters per minute";
        public const string CONST_NEWTON_METER_SHORT = "N⋅m";
        public const string CONST_NEWTON_METER_LONG = "newton-meter";
        public const string CONST_INCH_POUND_SHORT = "in-lb";
        public const string CONST_INCH_POUND_LONG = "inch-pound";
        public const string CONST_INCHES_OF_MERCURY_SHORT = "inHg";
        public const string CONST_INCHES_OF_MERCURY_LONG = "inches of mercury";
        public const string CONST_HECTO_PASCALS_SHORT = "hPa";
        public const string CONST_HECTO_PASCALS_LONG = "hectoPascal";

        /// <summary>
        /// One format specifier per unit system. The English and Nautical ones may hold
        /// FormatUnspecified, in which case their properties fall back toward the metric specifier.
        /// </summary>
        E_FormatSpecifiers _formatSpecifierMetric;
        E_FormatSpecifiers _formatSpecifierEnglish;
        E_FormatSpecifiers _formatSpecifierNautical;

        /// <summary>
        /// Label that FormattedText places before the number and that Compare checks. It plays no
        /// part in any conversion.
        /// </summary>
        string _textLabel;

        /// <summary>
        /// after operations, there's a need to update the text parameter at time.  having the settor will help in this
        /// </summary>
        double _value;

        /// <summary>
        /// Shared by every instance. Each unit-dependent getter reads this one model, so replacing
        /// it or changing its settings changes every SLDouble at once.
        /// </summary>
        private static DisplayUnitSystemModel _unitSystem = new DisplayUnitSystemModel();

        /// <summary>
        /// A newly assigned model takes effect on the next read from any instance, because nothing
        /// is copied or cached per instance. A null model would make the unit-dependent getters
        /// throw a NullReferenceException at their first switch.
        /// </summary>
        public static DisplayUnitSystemModel UnitSystem
        {
            get
            {
                return _unitSystem;
            }

            set
            {
                _unitSystem = value;
            }
        }

        /// <summary>
        /// Renders a coordinate as degrees, degrees and minutes, or degrees, minutes and seconds,
        /// followed by a hemisphere word. The hemisphere comes from the sign of the stored Value,
        /// while the digits come from the absolute UserValue, so any conversion UserValue applies
        /// for the coordinate's unit type happens before the number is split.
        /// </summary>
        public static string ConvertCoordinateToUserString(SLDouble coordinate, E_LatLonFormat LatLonFormat, bool IsLatitude)
        {
            // Stays empty when the value is exactly zero, so a zero coordinate prints with no
            // direction suffix.
            string direction = "";

            // IsLatitude selects the N/S translation keys, otherwise the E/W keys are used. A
            // positive value gives N or E and a negative one S or W, each preceded by a single
            // space.
            if (IsLatitude)
            {
                if (coordinate.Value == 0)
                    direction = "";
                else if (coordinate.Value > 0)
                    direction = " " +TranslationSource.Instance["FlightDisplay_SimCtrl_N"];
                else
                    direction = " " + TranslationSource.Instance["FlightDisplay_SimCtrl_S"];
            }
            else
            {
                if (coordinate.Value == 0)
                    direction = "";
                else if (coordinate.Value > 0)
                    direction = " " + TranslationSource.Instance["FlightDisplay_SimCtrl_E"];
                else
                    direction = " " + TranslationSource.Instance["FlightDisplay_SimCtrl_W"];
            }

            // The sign is dropped here because the direction suffix already carries it. For
            // example, a latitude of −33.5 prints as 33.5 followed by the S text.
            double userValue = Math.Abs(coordinate.UserValue);
            // In every layout only the last component goes through the coordinate's format
            // specifier. Earlier components print as plain whole integers.
            switch (LatLonFormat)
            {
                case E_LatLonFormat.DegreesMinutes:
                    // Casting to int truncates toward zero, which equals floor here because
                    // userValue is non-negative. For example, 45.5 gives 45 degrees and (45.5 −
                    // 45) × 60 = 30 minutes.
                    int degrees1 = (int)userValue;
                    double minutes = ((userValue - degrees1) * 60);
                    return degrees1.ToString() + TranslationSource.Instance["Global_Unit_DegreeSymbol"] + " " + minutes.ToString(coordinate.FormatSpecifierUser.ToName(false, true)) + "\'" + direction;
                case E_LatLonFormat.DegreesMinutesSeconds:
                    // Minutes are truncated to a whole number and the remainder becomes seconds.
                    // For example, 45.5125 gives 45 degrees; 0.5125 × 60 = 30.75 gives 30 minutes;
                    // and 0.75 × 60 = 45 seconds, formatted with the specifier.
                    int degrees2 = (int)userValue;
                    int minutes1 = (int)((userValue - degrees2) * 60);
                    double seconds = (((userValue - degrees2) * 60) - minutes1) * 60;
                    return degrees2.ToString()  + TranslationSource.Instance["Global_Unit_DegreeSymbol"] + " " + minutes1.ToString() + "\' " + seconds.ToString(coordinate.FormatSpecifierUser.ToName(false, true)) + "\"" + direction;
                // Plain decimal degrees are also the fallback for any other E_LatLonFormat value.
                case E_LatLonFormat.Degrees:
                default:
                    return userValue.ToString(coordinate.FormatSpecifierUser.ToName(false, true)) + TranslationSource.Instance["Global_Unit_DegreeSymbol"] + direction;
            }
        }

        /// <summary>
        /// The limit types are stored at construction and are only exposed read-only. None of the
        /// setters in this class consult them, so Value and UserValue accept any number.
        /// </summary>
        E_ValueLimitType _minLimitType;

        E_ValueLimitType _maxLimitType;

        /// <summary>
        /// must be assigned at creation
        /// </summary>
        E_ValueUnitTypes _unitType;

        /// <summary>
        /// values with a hard limit.  note that minimum or maximum limits may be related just to one type of unit system.
        /// there is a getter that will return a default value in cases where the desired unit system was permissive.
        /// if it is imperative that the default values not be retained, then the limit type is hard and setLimit should be called
        /// after creation.
        /// </summary>
        double _minValueMetric, _minValueEnglish, _minValueNautical;
        /// <summary>
        /// An English or Nautical maximum equal to double.MaxValue means unset, and the getters
        /// below then fall back to another system's maximum. The minimums use double.MinValue the
        /// same way.
        /// </summary>
        double _maxValueMetric, _maxValueEnglish, _maxValueNautical;
        /// <summary>
        /// Zero marks an unset English or Nautical interval. The metric interval defaults to 1.0
        /// and has no fallback.
        /// </summary>
        double _intervalValueMetric, _intervalValueEnglish, _intervalValueNautical;

        /// <summary>
        /// Only the label, the initial internal value and the unit type are required. Every limit
        /// defaults to the full double range, and the English and Nautical intervals and formats
        /// default to their unset markers, so a bare construction reads the metric settings in
        /// every system. Arguments are stored as given, with no range or ordering checks.
        /// </summary>
        public SLDouble(string pTextLabel,
            double pInitialValue,
            E_ValueUnitTypes pUnitType,

            E_ValueLimitType pMinLimitType = E_ValueLimitType.Permissive,
            E_ValueLimitType pMaxLimitType = E_ValueLimitType.Permissive,

            double pMinValueMetric = double.MinValue,
            double pMaxValueMetric = double.MaxValue,
            double pIntevalMetric = 1.0,
            E_FormatSpecifiers pFormatSpecifierMetric = E_FormatSpecifiers.Decimal_2,

            double pMinValueEnglish = double.MinValue,
            double pMaxValueEnglish = double.MaxValue,
            double pIntevalEnglish = 0.0,
            E_FormatSpecifiers pFormatSpecifierEnglish = E_FormatSpecifiers.FormatUnspecified,

            double pMinValueNautical = double.MinValue,
            double pMaxValueNautical = double.MaxValue,
            double pIntevalNautical = 0.0,
            E_FormatSpecifiers pFormatSpecifierNautical = E_FormatSpecifiers.FormatUnspecified)
        {
            _textLabel = pTextLabel;
            // Assigned straight to the field, so pInitialValue is taken as an internal value and
            // is not converted, even while a non-metric unit system is active.
            _value = pInitialValue;

            _unitType = pUnitType;
            _minLimitType = pMinLimitType;
            _maxLimitType = pMaxLimitType;

            _minValueMetric = pMinValueMetric;
            _maxValueMetric = pMaxValueMetric;
            _intervalValueMetric = pIntevalMetric;
            _formatSpecifierMetric = pFormatSpecifierMetric;

            _minValueEnglish = pMinValueEnglish;
            _maxValueEnglish = pMaxValueEnglish;
            _intervalValueEnglish = pIntevalEnglish;
            _formatSpecifierEnglish = pFormatSpecifierEnglish;

            _minValueNautical = pMinValueNautical;
            _maxValueNautical = pMaxValueNautical;
            _intervalValueNautical = pIntevalNautical;
            _formatSpecifierNautical = pFormatSpecifierNautical;
        }

        /// <summary>
        /// Builds a new instance from the fields, so later changes to either object do not affect
        /// the other. The nautical format is read through its property, so an unspecified nautical
        /// specifier arrives in the copy already resolved to the English or metric one. Compare
        /// still reports the two objects equal because it reads properties as well.
        /// </summary>
        public SLDouble Copy()
        {
            SLDouble SLD = new SLDouble(_textLabel, _value, _unitType,
                _minLimitType, _maxLimitType,
                _minValueMetric, _maxValueMetric, _intervalValueMetric, _formatSpecifierMetric,
                _minValueEnglish, _maxValueEnglish, _intervalValueEnglish, _formatSpecifierEnglish,
                _minValueNautical, _maxValueNautical, _intervalValueNautical, FormatSpecifierNautical
                );
            return SLD;
        }

        /// <summary>
        /// compares two SLDouble
        /// </summary>
        /// <param name="SLD1"></param>
        /// <param name="SLD2"></param>
        /// <returns></returns>
        public static bool Compare(SLDouble SLD1, SLDouble SLD2)
        {
            // Checks equality member by member through the properties rather than the raw fields.
            // An English minimum left at double.MinValue therefore compares equal to one set
            // explicitly to the metric minimum. Both arguments are dereferenced immediately, so
            // neither may be null. String.Compare with two strings is culture-sensitive.
            if (String.Compare(SLD1.TextLabel, SLD2.TextLabel) != 0) return false;
            // Compares the internal numbers with !=, so a NaN value makes two otherwise identical
            // objects unequal. Two objects that show the same rounded text can also differ here.
            if (SLD1.Value != SLD2.Value) return false;
            if (SLD1.Unittype != SLD2.Unittype) return false;
            if (SLD1.MinLimitType != SLD2.MinLimitType) return false;
            if (SLD1.MaxLimitType != SLD2.MaxLimitType) return false;
            // The English and Nautical getters apply their fallbacks, so this block compares the
            // effective limits, intervals and formats rather than the stored unset markers.
            if (SLD1.MinValueMetric != SLD2.MinValueMetric) return false;
            if (SLD1.MaxValueMetric != SLD2.MaxValueMetric) return false;
            if (SLD1.IntervalValueMetric != SLD2.IntervalValueMetric) return false;
            if (SLD1.FormatSpecifierMetric != SLD2.FormatSpecifierMetric) return false;
            if (SLD1.MinValueEnglish != SLD2.MinValueEnglish) return false;
            if (SLD1.MaxValueEnglish != SLD2.MaxValueEnglish) return false;
            if (SLD1.IntervalValueEnglish != SLD2.IntervalValueEnglish) return false;
            if (SLD1.FormatSpecifierEnglish != SLD2.FormatSpecifierEnglish) return false;
            if (SLD1.MinValueNautical != SLD2.MinValueNautical) return false;
            if (SLD1.MaxValueNautical != SLD2.MaxValueNautical) return false;
            if (SLD1.IntervalValueNautical != SLD2.IntervalValueNautical) return false;
            if (SLD1.FormatSpecifierNautical != SLD2.FormatSpecifierNautical) return false;

            return true;
        }


        /// <summary>
        /// the DefaultStandardConditions, DefaultActualConditions, DefaultPump, Correct for speed and multi- application rate
        /// are restored upon load.  this can be called with passing to box or from the standard Fromm Load function.
        ///
        /// for the moment, the solution here is very similar to that in the standart Load function.  this is the last line
        /// of defense against the save of a junk model.
        ///
        /// only the value is restored right now.  we may choose to also restore min and max limits if they have been found
        /// not to have been reasonables
        /// </summary>
        /// <param name="Loaded"></param>
        /// <returns></returns>
        public static SLDouble RestoreUponLoad(SLDouble Loaded, SLDouble Default)
        {
            // Starting from a copy of Default means its label, unit type, limits, intervals and
            // formats win over whatever was loaded; only Value comes from Loaded. Default must not
            // be null, because Copy is called on it first.
            SLDouble _output = Default.Copy();
            // When nothing was loaded, the result is a copy of Default, including its value.
            if (Loaded == null) return _output;

            // The loaded internal value is copied as it is, with no clamping to Default's limits.
            _output.Value = Loaded.Value;

            return _output;
        }

        /// <summary>
        /// return formattedString
        /// </summary>
        /// <param name="FormattedTextSeparator"></param>
        /// <returns></returns>
        public string FormattedText(E_FormattedTextSeparators FormattedTextSeparator = E_FormattedTextSeparators.Undefined)
        {
            // The three layouts differ only in the separator between label and number. Equal also
            // covers Undefined and any other value. String.Format treats % as ordinary text, so
            // PercentGap writes two literal percent signs between the label and the number.
            switch (FormattedTextSeparator)
            {
                case E_FormattedTextSeparators.PercentGap:
                    // For angles the unit text is joined to the number with no space. Every other
                    // unit type puts one space before ShortUnit, so an empty unit leaves a
                    // trailing space.
                    if (Unittype == E_ValueUnitTypes.Angle) return String.Format("{0}%%{1}{2}", _textLabel, UserValue.ToString(FormatSpecifierUser.ToName(false, true)), ShortUnit);
                    else return String.Format("{0}%%{1} {2}", _textLabel, UserValue.ToString(FormatSpecifierUser.ToName(false, true)), ShortUnit);
                case E_FormattedTextSeparators.Colon:
                    // For example, a label Rate, the number text 12.5 and the unit lb/ac give
                    // "Rate: 12.5 lb/ac".
                    if (Unittype == E_ValueUnitTypes.Angle) return String.Format("{0}: {1}{2}", _textLabel, UserValue.ToString(FormatSpecifierUser.ToName(false, true)), ShortUnit);
                    else return String.Format("{0}: {1} {2}", _textLabel, UserValue.ToString(FormatSpecifierUser.ToName(false, true)), ShortUnit);
                // The parameter defaults to Undefined, which lands here, so a call with no
                // argument produces the form label, space, equals sign, space, number, space,
                // unit.
                case E_FormattedTextSeparators.Equal:
                default:
                    if (Unittype == E_ValueUnitTypes.Angle) return String.Format("{0} = {1}{2}", _textLabel, UserValue.ToString(FormatSpecifierUser.ToName(false, true)), ShortUnit);
                    else return String.Format("{0} = {1} {2}", _textLabel, UserValue.ToString(FormatSpecifierUser.ToName(false, true)), ShortUnit);
            }
        }

        public string FormattedValueText(String specialFormat = "")
        {
            // Returns the number and unit without the label. specialFormat must not be null, since
            // its Length is read first. An empty string selects the specifier of the active unit
            // system.
            if (specialFormat.Length == 0)
            {
                if (Unittype == E_ValueUnitTypes.Angle) return String.Format("{0}{1}", UserValue.ToString(FormatSpecifierUser.ToName(false, true)), ShortUnit);
                else return String.Format("{0} {1}", UserValue.ToString(FormatSpecifierUser.ToName(false, true)), ShortUnit);
            }
            else
            {
                // Angles use the user format specifier in this branch too, so specialFormat only
                // changes the number for non-angle unit types.
                if (Unittype == E_ValueUnitTypes.Angle) return String.Format("{0}{1}", UserValue.ToString(FormatSpecifierUser.ToName(false, true)), ShortUnit);
                else return String.Format("{0} {1}", UserValue.ToString(specialFormat), ShortUnit);
            }
        }

        public string FormattedValueOnlyText(String specialFormat = "")
        {
            // Returns the number alone, with no unit or label. A non-empty specialFormat goes
            // straight to double.ToString, which throws FormatException if the format string is
            // invalid.
            if (specialFormat.Length == 0)
            {
                return String.Format("{0}", UserValue.ToString(FormatSpecifierUser.ToName(false, true)));
            }
            else
            {
                return String.Format("{0}", UserValue.ToString(specialFormat));
            }
        }
        /// <summary>
        /// The root of the format fallback chain. It has no unset case, and the constructor
        /// defaults it to Decimal_2.
        /// </summary>
        public E_FormatSpecifiers FormatSpecifierMetric
        {
            get
            {
                return _formatSpecifierMetric;
            }
            set
            {
                _formatSpecifierMetric = value;
            }
        }
        public E_FormatSpecifiers FormatSpecifierEnglish
        {
            get
            {
                // FormatUnspecified marks an unset English specifier, which then takes the metric
                // one.
                if (_formatSpecifierEnglish == E_FormatSpecifiers.FormatUnspecified) return FormatSpecifierMetric;
                return _formatSpecifierEnglish;
            }
            set
            {
                _formatSpecifierEnglish = value;
            }
        }
        public E_FormatSpecifiers FormatSpecifierNautical
        {
            get
            {
                // Falls back through the English property, so when both the nautical and English
                // specifiers are unset the result is the metric one.
                if (_formatSpecifierNautical == E_FormatSpecifiers.FormatUnspecified) return FormatSpecifierEnglish;
                return _formatSpecifierNautical;
            }
            set
            {
                _formatSpecifierNautical = value;
            }
        }

        /// <summary>
        /// Chooses the display specifier only from the dry application rate unit system, whatever
        /// this value's unit type is.
        /// </summary>
        public E_FormatSpecifiers FormatSpecifierUser
        {
            get
            {
                switch ( _unitSystem.UnitSystemDryApplicationRate)
                {
                    case E_UnitSystem.English:
                        return FormatSpecifierEnglish;
                    case E_UnitSystem.Nautical:
                        return FormatSpecifierNautical;
                    // Hectare, MixingKit and any other system land here and use the metric
                    // specifier.
                    default:
                        return FormatSpecifierMetric;
                }
            }
        }

        public string TextLabel
        {
            get
            {
                // The label can be changed at any time. It does not affect conversion, but it does
                // change Compare results.
                return _textLabel;
            }
            set
            {
                _textLabel = value;
            }
        }

        /// <summary>
        /// if able to convert, conversion from user to internal and vice-versa are fully integrated here.
        ///
        /// the testing and implementation can and has been more easily done in the App2SLUnits model
        /// </summary>
        public double Value
        {
            get
            {
                // The raw internal number, read and written with no conversion and no limit
                // checks. Every user-facing getter derives its result from it on each call.
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        /// <summary>
        /// Converts the stored value into the number shown for the active unit system of this unit
        /// type's category, reading that category's own setting from the shared model. English and
        /// Nautical multiply by a factor. Hectare and any other system return the stored number
        /// unchanged, and unit types with no case, such as Percent or Hour, are never converted.
        /// </summary>
        public double UserValue
        {
            get
            {
                // Starting from the stored value is what makes unconverted systems and unlisted
                // unit types pass through unchanged.
                double _output = _value;
                switch (_unitType)
                {
                    case E_ValueUnitTypes.Area:
                        switch (_unitSystem.UnitSystemArea)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                // For example, 10 stored with the English area setting gives 10 ×
                                // 2.47105381467 = 24.7105381467, which ShortUnit labels with the
                                // acre key.
                                _output = Value * AreaConversionToEnglish;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.DryApplicationRate:
                        switch (_unitSystem.UnitSystemDryApplicationRate)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                // Uses the combined weight-over-area factor, so 100 stored gives
                                // about 89.2.
                                _output = Value * DryApplicationRateConversionToEnglish;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.DryFlowRate:
                        switch (_unitSystem.UnitSystemDryFlowRate)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = Value * DryFlowRateConversionToEnglish;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.DryWeight:
                        switch (_unitSystem.UnitSystemDryWeight)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = Value * DryWeightConversionToEnglish;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.DryDensity:
                        switch (_unitSystem.UnitSystemDryDensity)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = Value * DryDensityConversionToEnglish;
                                break;
                            default:
                                break;
                        }
                        break;

                    // Long, medium and short lengths each read their own setting in the model, so
                    // the three sizes can show different systems at the same time.
                    case E_ValueUnitTypes.LengthLong:
                        switch (_unitSystem.UnitSystemLengthLong)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = Value * LengthLongConversionToEnglish;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.LengthMedium:
                        switch (_unitSystem.UnitSystemLengthMedium)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = Value * LengthMediumConversionToEnglish;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.LengthShort:
                        switch (_unitSystem.UnitSystemLengthShort)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = Value * LengthShortConversionToEnglish;
                                break;
                            default:
                                break;
                        }
                        break;
                    // LiquidMixRate shares both this conversion and the LiquidApplicationRate unit
                    // setting. Only its labels in ShortUnit and LongUnit differ.
                    case E_ValueUnitTypes.LiquidApplicationRate:
                    case E_ValueUnitTypes.LiquidMixRate:
                        switch (_unitSystem.UnitSystemLiquidApplicationRate)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = Value * LiquidApplicationRateConversionToEnglish;
                                break;
                            // MixingKit converts only the volume, with
                            // LiquidVolumeConversionToEnglish, and leaves the area part unchanged.
                            // This matches the gallon-per-hectare label that ShortUnit gives this
                            // system.
                            case E_UnitSystem.MixingKit:
                                _output = Value *LiquidVolumeConversionToEnglish;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.LiquidFlowRate:
                        switch (_unitSystem.UnitSystemLiquidFlowRate)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = Value * LiquidFlowRateConversionToEnglish;
                                break;
                            // For flow rate, MixingKit uses LiquidVolumeConversionToEnglish, which
                            // holds the same number as LiquidFlowRateConversionToEnglish. Both
                            // systems therefore give the same result and are labeled in gallons
                            // per minute.
                            case E_UnitSystem.MixingKit:
                                _output = Value * LiquidVolumeConversionToEnglish;
                                break;
                            default:
                                break;
                        }
                        break;

                    // LiquidVolume has no MixingKit case, so under that system volumes are shown
                    // unconverted.
                    case E_ValueUnitTypes.LiquidVolume:
                        switch (_unitSystem.UnitSystemLiquidVolume)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = Value * LiquidVolumeConversionToEnglish;
                                break;
                            default:
                                break;
                        }
                        break;

                    // English and Nautical use different factors here. For example, 100 stored
                    // gives about 62.14 in English and about 54.00 in Nautical.
                    case E_ValueUnitTypes.Speed:
                        switch (_unitSystem.UnitSystemSpeed)
                        {
                            case E_UnitSystem.English:
                                _output = Value * SpeedFastConversionToEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = Value * SpeedFastConversionToNautical;
                                break;
                            default:
                                break;
                        }
                        break;

                    // SpeedSlow also reads UnitSystemSpeed, so slow and fast speeds always switch
                    // systems together.
                    case E_ValueUnitTypes.SpeedSlow:
                        switch (_unitSystem.UnitSystemSpeed)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = Value * SpeedMediumConversionToEnglish;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.Temperature:
                        switch (_unitSystem.UnitSystemTemperature)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                // The conversion is affine rather than proportional. For example,
                                // 0 stored gives 32, and −40 gives −40.
                                _output = Value * TemperatureMultiplierToEnglish + TemperatureOffsetToEnglish;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.Torque:
                        switch (_unitSystem.UnitSystemTorque)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                // For example, 10 stored gives 10 × 8.8507457676 = 88.507457676 in
                                // English.
                                _output = Value * TorqueConversionToEnglish;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.Angle:
                        // Angles are converted regardless of the unit system: stored radians
                        // become degrees, so π/2 gives 90.
                        _output = Value * 180 / Math.PI;
                        break;

                    // AtmosphericPressure is the only pressure type converted here. LiquidPressure
                    // has no case and passes through unchanged.
                    case E_ValueUnitTypes.AtmosphericPressure:
                        switch (_unitSystem.UnitSystemBarometricPressure)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = Value * BarometricPressureConversionToEnglish;
                                break;
                            default:
                                break;
                        }
                        break;
                }
                return _output;
            }
            set
            {
                // Inverts the getter. It divides by the same factor under the same unit-system
                // choice, or for temperature subtracts the offset first, so reading the value back
                // returns the number written, up to rounding. No limits are checked.
                double _output = value;
                switch (_unitType)
                {
                    case E_ValueUnitTypes.Area:
                        switch (_unitSystem.UnitSystemArea)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                // For example, writing 24.7105381467 with the English area setting
                                // stores 24.7105381467 / 2.47105381467 = 10.
                                _output = value / AreaConversionToEnglish;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.DryApplicationRate:
                        switch (_unitSystem.UnitSystemDryApplicationRate)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                // Dividing by the combined factor undoes the getter, so writing
                                // about 8.92 stores about 10.
                                _output = value / DryApplicationRateConversionToEnglish;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.DryFlowRate:
                        switch (_unitSystem.UnitSystemDryFlowRate)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = value / DryFlowRateConversionToEnglish;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.DryWeight:
                        switch (_unitSystem.UnitSystemDryWeight)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = value / DryWeightConversionToEnglish;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.DryDensity:
                        switch (_unitSystem.UnitSystemDryDensity)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = value / DryDensityConversionToEnglish;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.LengthLong:
                        switch (_unitSystem.UnitSystemLengthLong)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = value / LengthLongConversionToEnglish;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.LengthMedium:
                        switch (_unitSystem.UnitSystemLengthMedium)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = value / LengthMediumConversionToEnglish;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.LengthShort:
                        switch (_unitSystem.UnitSystemLengthShort)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = value / LengthShortConversionToEnglish;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.LiquidApplicationRate:
                    case E_ValueUnitTypes.LiquidMixRate:
                        switch (_unitSystem.UnitSystemLiquidApplicationRate)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = value / LiquidApplicationRateConversionToEnglish;
                                break;
                            // Mirrors the getter's MixingKit branch by dividing by the volume
                            // factor only.
                            case E_UnitSystem.MixingKit:
                                _output = value / LiquidVolumeConversionToEnglish;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.LiquidFlowRate:
                        switch (_unitSystem.UnitSystemLiquidFlowRate)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = value / LiquidFlowRateConversionToEnglish;
                                break;
                            case E_UnitSystem.MixingKit:
                                _output = value / LiquidVolumeConversionToEnglish;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.LiquidVolume:
                        switch (_unitSystem.UnitSystemLiquidVolume)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = value / LiquidVolumeConversionToEnglish;
                                break;
                            default:
                                break;
                        }
                        break;

                    // Must choose the same English or Nautical factor as the getter, or a write
                    // followed by a read would not give back the same number.
                    case E_ValueUnitTypes.Speed:
                        switch (_unitSystem.UnitSystemSpeed)
                        {
                            case E_UnitSystem.English:
                                _output = value / SpeedFastConversionToEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = value / SpeedFastConversionToNautical;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.SpeedSlow:
                        switch (_unitSystem.UnitSystemSpeed)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = value / SpeedMediumConversionToEnglish;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.Temperature:
                        switch (_unitSystem.UnitSystemTemperature)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                // The offset is removed before dividing. Writing 212 stores (212 −
                                // 32) / 1.8 = 100; dividing first would give 212 / 1.8 − 32 ≈
                                // 85.78.
                                _output = (value - TemperatureOffsetToEnglish) / TemperatureMultiplierToEnglish;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.Torque:
                         switch (_unitSystem.UnitSystemTorque)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = value / TorqueConversionToEnglish;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.Angle:
                        // Degrees entered by the user are stored as radians, so 180 becomes π.
                        _output = value * Math.PI / 180;
                        break;

                    case E_ValueUnitTypes.AtmosphericPressure:
                        switch (_unitSystem.UnitSystemBarometricPressure)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = value / BarometricPressureConversionToEnglish;
                                break;
                            default:
                                break;
                        }
                        break;
                }
                // A single assignment at the end, so unlisted unit types and unmatched systems
                // store the written number unchanged.
                _value = _output;
            }
        }

        public E_ValueLimitType MinLimitType
        {
            get
            {
                return _minLimitType;
            }
        }
        public E_ValueLimitType MaxLimitType
        {
            get
            {
                return _maxLimitType;
            }
        }

        public E_ValueUnitTypes Unittype
        {
            get
            {
                // Read-only after construction. Copy carries it over into the new instance.
                return _unitType;
            }
        }

        public void SetMinValue(double pMinValueMetric, double pMinValueEnglish, double pMinValueNautical)
        {
            // Replaces all three minimums at once. Passing double.MinValue for English or Nautical
            // keeps those minimums following the fallback in their getters.
            _minValueMetric = pMinValueMetric;
            _minValueEnglish = pMinValueEnglish;
            _minValueNautical = pMinValueNautical;
        }

        public double MinValueMetric
        {
            get
            {
                return _minValueMetric;
            }
        }
        public double MinValueEnglish
        {
            get
            {
                // double.MinValue, which is also the constructor default, marks an unset English
                // minimum, which then reads as the metric minimum. The number is reused, not
                // converted, so a metric minimum of 10 also reads as 10 in English units.
                if (_minValueEnglish == double.MinValue)
                {
                    return _minValueMetric;
                }
                else
                {
                    return _minValueEnglish;
                }
            }
        }
        public double MinValueNautical
        {
            get
            {
                // Falls back through MinValueEnglish, so when both the nautical and English
                // minimums are unset the result is the metric minimum.
                if (_minValueNautical == double.MinValue)
                {
                    return MinValueEnglish;
                }
                else
                {
                    return _minValueNautical;
                }
            }
        }

        public double MinValueUser
        {
            get
            {
                // Returns the minimum stored for the active system of this unit type's category,
                // without converting it from another system. Hectare selects the metric minimum. A
                // system not matched by an inner switch leaves this double.MinValue, which means
                // no lower bound.
                double _output = double.MinValue;
                switch (_unitType)
                {
                    // Each category reads the same unit-system setting that UserValue reads, so
                    // the limit belongs to the system in which the number is shown.
                    case E_ValueUnitTypes.Area:
                        switch (_unitSystem.UnitSystemArea)
                        {
                            case E_UnitSystem.English:
                                _output = MinValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = MinValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = MinValueMetric;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.DryApplicationRate:
                        switch (_unitSystem.UnitSystemDryApplicationRate)
                        {
                            case E_UnitSystem.English:
                                _output = MinValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = MinValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = MinValueMetric;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.DryFlowRate:
                        switch (_unitSystem.UnitSystemDryFlowRate)
                        {
                            case E_UnitSystem.English:
                                _output = MinValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = MinValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = MinValueMetric;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.DryWeight:
                        switch (_unitSystem.UnitSystemDryWeight)
                        {
                            case E_UnitSystem.English:
                                _output = MinValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = MinValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = MinValueMetric;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.DryDensity:
                        switch (_unitSystem.UnitSystemDryDensity)
                        {
                            case E_UnitSystem.English:
                                _output = MinValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = MinValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = MinValueMetric;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.LengthLong:
                        switch (_unitSystem.UnitSystemLengthLong)
                        {
                            case E_UnitSystem.English:
                                _output = MinValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = MinValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = MinValueMetric;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.LengthMedium:
                        switch (_unitSystem.UnitSystemLengthMedium)
                        {
                            case E_UnitSystem.English:
                                _output = MinValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = MinValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = MinValueMetric;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.LengthShort:
                        switch (_unitSystem.UnitSystemLengthShort)
                        {
                            case E_UnitSystem.English:
                                _output = MinValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = MinValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = MinValueMetric;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.LiquidApplicationRate:
                    case E_ValueUnitTypes.LiquidMixRate:
                        switch (_unitSystem.UnitSystemLiquidApplicationRate)
                        {
                            case E_UnitSystem.English:
                                _output = MinValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = MinValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = MinValueMetric;
                                break;
                            // MixingKit scales the English minimum by the area factor, so an
                            // English minimum of 2 becomes 2 × 2.47105381467 ≈ 4.94. With both the
                            // English and metric minimums unset, this multiplies double.MinValue
                            // and overflows to negative infinity.
                            case E_UnitSystem.MixingKit:
                                _output = MinValueEnglish * SLDouble.AreaConversionToEnglish;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.LiquidFlowRate:
                        switch (_unitSystem.UnitSystemLiquidFlowRate)
                        {
                            case E_UnitSystem.English:
                                _output = MinValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = MinValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = MinValueMetric;
                                break;
                            // The English minimum is used as it is, because the getter's MixingKit
                            // flow factor holds the same number as the English one.
                            case E_UnitSystem.MixingKit:
                                _output = MinValueEnglish;
                                break;
                            default:
                                break;
                        }
                        break;

                    // LiquidVolume has no MixingKit case, so under that system the minimum stays
                    // at double.MinValue.
                    case E_ValueUnitTypes.LiquidVolume:
                        switch (_unitSystem.UnitSystemLiquidVolume)
                        {
                            case E_UnitSystem.English:
                                _output = MinValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = MinValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = MinValueMetric;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.Speed:
                        switch (_unitSystem.UnitSystemSpeed)
                        {
                            case E_UnitSystem.English:
                                _output = MinValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = MinValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = MinValueMetric;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.SpeedSlow:
                        switch (_unitSystem.UnitSystemSpeed)
                        {
                            case E_UnitSystem.English:
                                _output = MinValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = MinValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = MinValueMetric;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.Temperature:
                        switch (_unitSystem.UnitSystemTemperature)
                        {
                            case E_UnitSystem.English:
                                _output = MinValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = MinValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = MinValueMetric;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.Torque:
                        switch (_unitSystem.UnitSystemTorque)
                        {
                            case E_UnitSystem.English:
                                _output = MinValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = MinValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = MinValueMetric;
                                break;
                            default:
                                break;
                        }
                        break;

                    // Angle limits are stored in radians like the value and are converted to
                    // degrees here. Only the English minimum is read, and it falls back to metric.
                    // An unset minimum multiplies double.MinValue by 180 and yields negative
                    // infinity.
                    case E_ValueUnitTypes.Angle:
                        _output = MinValueEnglish * 180 / Math.PI;
                        break;

                    // Time, percent, voltage, current, RPM, liquid pressure and atmospheric
                    // pressure land here. The AtmosphericPressure minimum therefore ignores
                    // UnitSystemBarometricPressure.
                    default:
                        _output = MinValueEnglish;
                        break;
                }
                return _output;
            }
        }

        public void SetMaxValue(double pMaxValueMetric, double pMaxValueEnglish, double pMaxValueNautical)
        {
            // Follows the same pattern as SetMinValue. Passing double.MaxValue keeps an English or
            // Nautical maximum following the metric one.
            _maxValueMetric = pMaxValueMetric;
            _maxValueEnglish = pMaxValueEnglish;
            _maxValueNautical = pMaxValueNautical;
        }

        public double MaxValueMetric
        {
            get
            {
                return _maxValueMetric;
            }
        }
        public double MaxValueEnglish
        {
            get
            {
                // double.MaxValue marks an unset English maximum, which then reads as the metric
                // maximum, unchanged.
                if (_maxValueEnglish == double.MaxValue)
                {
                    return _maxValueMetric;
                }
                else
                {
                    return _maxValueEnglish;
                }
            }
        }
        public double MaxValueNautical
        {
            get
            {
                // Falls back through MaxValueEnglish, so when both the nautical and English
                // maximums are unset the result is the metric maximum.
                if (_maxValueNautical == double.MaxValue)
                {
                    return MaxValueEnglish;
                }
                else
                {
                    return _maxValueNautical;
                }
            }
        }

        public double MaxValueUser
        {
            get
            {
                // Mirrors MinValueUser for maximums. The active system picks the stored maximum,
                // unmatched systems return double.MaxValue, and unit types without a case use
                // MaxValueEnglish.
                double _output = double.MaxValue;
                switch (_unitType)
                {
                    case E_ValueUnitTypes.Area:
                        switch (_unitSystem.UnitSystemArea)
                        {
                            case E_UnitSystem.English:
                                _output = MaxValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = MaxValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = MaxValueMetric;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.DryApplicationRate:
                        switch (_unitSystem.UnitSystemDryApplicationRate)
                        {
                            case E_UnitSystem.English:
                                _output = MaxValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = MaxValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = MaxValueMetric;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.DryFlowRate:
                        switch (_unitSystem.UnitSystemDryFlowRate)
                        {
                            case E_UnitSystem.English:
                                _output = MaxValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = MaxValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = MaxValueMetric;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.DryWeight:
                        switch (_unitSystem.UnitSystemDryWeight)
                        {
                            case E_UnitSystem.English:
                                _output = MaxValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = MaxValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = MaxValueMetric;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.DryDensity:
                        switch (_unitSystem.UnitSystemDryDensity)
                        {
                            case E_UnitSystem.English:
                                _output = MaxValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = MaxValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = MaxValueMetric;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.LengthLong:
                        switch (_unitSystem.UnitSystemLengthLong)
                        {
                            case E_UnitSystem.English:
                                _output = MaxValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = MaxValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = MaxValueMetric;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.LengthMedium:
                        switch (_unitSystem.UnitSystemLengthMedium)
                        {
                            case E_UnitSystem.English:
                                _output = MaxValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = MaxValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = MaxValueMetric;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.LengthShort:
                        switch (_unitSystem.UnitSystemLengthShort)
                        {
                            case E_UnitSystem.English:
                                _output = MaxValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = MaxValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = MaxValueMetric;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.LiquidApplicationRate:
                    case E_ValueUnitTypes.LiquidMixRate:
                        switch (_unitSystem.UnitSystemLiquidApplicationRate)
                        {
                            case E_UnitSystem.English:
                                _output = MaxValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = MaxValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = MaxValueMetric;
                                break;
                            // For example, an English maximum of 50 becomes 50 × 2.47105381467 ≈
                            // 123.55. With nothing set, double.MaxValue times the factor overflows
                            // to positive infinity.
                            case E_UnitSystem.MixingKit:
                                _output = MaxValueEnglish * SLDouble.AreaConversionToEnglish;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.LiquidFlowRate:
                        switch (_unitSystem.UnitSystemLiquidFlowRate)
                        {
                            case E_UnitSystem.English:
                                _output = MaxValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = MaxValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = MaxValueMetric;
                                break;
                            case E_UnitSystem.MixingKit:
                                _output = MaxValueEnglish;
                                break;
                            default:
                                break;
                        }
                        break;

                    // LiquidVolume has no MixingKit case, so under that system the maximum stays
                    // at double.MaxValue.
                    case E_ValueUnitTypes.LiquidVolume:
                        switch (_unitSystem.UnitSystemLiquidVolume)
                        {
                            case E_UnitSystem.English:
                                _output = MaxValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = MaxValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = MaxValueMetric;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.Speed:
                        switch (_unitSystem.UnitSystemSpeed)
                        {
                            case E_UnitSystem.English:
                                _output = MaxValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = MaxValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = MaxValueMetric;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.SpeedSlow:
                        switch (_unitSystem.UnitSystemSpeed)
                        {
                            case E_UnitSystem.English:
                                _output = MaxValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = MaxValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = MaxValueMetric;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.Temperature:
                        switch (_unitSystem.UnitSystemTemperature)
                        {
                            case E_UnitSystem.English:
                                _output = MaxValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = MaxValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = MaxValueMetric;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.Torque:
                        switch (_unitSystem.UnitSystemTorque)
                        {
                            case E_UnitSystem.English:
                                _output = MaxValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = MaxValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = MaxValueMetric;
                                break;
                            default:
                                break;
                        }
                        break;

                    // Converted from radians to degrees, so a stored maximum of π gives 180.
                    case E_ValueUnitTypes.Angle:
                        _output = MaxValueEnglish * 180 / Math.PI;
                        break;

                    // This case also covers AtmosphericPressure, so its maximum ignores the
                    // barometric unit setting.
                    default:
                        _output = MaxValueEnglish;
                        break;
                }
                return _output;
            }
        }

        public double IntervalValueMetric
        {
            get
            {
                return _intervalValueMetric;
            }
        }
        public double IntervalValueEnglish
        {
            get
            {
                // Zero, which is the constructor default, marks an unset English interval. The
                // English step then equals the metric step, which defaults to 1.0.
                if (_intervalValueEnglish == 0)
                {
                    return _intervalValueMetric;
                }
                else
                {
                    return _intervalValueEnglish;
                }
            }
        }
        public double IntervalValueNautical
        {
            get
            {
                // Falls back to the English interval when zero, and from there to the metric one.
                if (_intervalValueNautical == 0)
                {
                    return IntervalValueEnglish;
                }
                else
                {
                    return _intervalValueNautical;
                }
            }
        }

        public double IntervalValueUser
        {
            get
            {
                // Returns the step size for the active system, picked the same way as the limits
                // and with no conversion between systems. 1.0 is returned when the inner switch
                // matches nothing.
                double _output = 1.0;
                switch (_unitType)
                {
                    case E_ValueUnitTypes.Area:
                        switch (_unitSystem.UnitSystemArea)
                        {
                            case E_UnitSystem.English:
                                _output = IntervalValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = IntervalValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = IntervalValueMetric;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.DryApplicationRate:
                        switch (_unitSystem.UnitSystemDryApplicationRate)
                        {
                            case E_UnitSystem.English:
                                _output = IntervalValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = IntervalValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = IntervalValueMetric;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.DryFlowRate:
                        switch (_unitSystem.UnitSystemDryFlowRate)
                        {
                            case E_UnitSystem.English:
                                _output = IntervalValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = IntervalValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = IntervalValueMetric;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.DryWeight:
                        switch (_unitSystem.UnitSystemDryWeight)
                        {
                            case E_UnitSystem.English:
                                _output = IntervalValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = IntervalValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = IntervalValueMetric;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.DryDensity:
                        switch (_unitSystem.UnitSystemDryDensity)
                        {
                            case E_UnitSystem.English:
                                _output = IntervalValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = IntervalValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = IntervalValueMetric;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.LengthLong:
                        switch (_unitSystem.UnitSystemLengthLong)
                        {
                            case E_UnitSystem.English:
                                _output = IntervalValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = IntervalValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = IntervalValueMetric;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.LengthMedium:
                        switch (_unitSystem.UnitSystemLengthMedium)
                        {
                            case E_UnitSystem.English:
                                _output = IntervalValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = IntervalValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = IntervalValueMetric;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.LengthShort:
                        switch (_unitSystem.UnitSystemLengthShort)
                        {
                            case E_UnitSystem.English:
                                _output = IntervalValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = IntervalValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = IntervalValueMetric;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.LiquidApplicationRate:
                    case E_ValueUnitTypes.LiquidMixRate:
                        switch (_unitSystem.UnitSystemLiquidApplicationRate)
                        {
                            case E_UnitSystem.English:
                                _output = IntervalValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = IntervalValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = IntervalValueMetric;
                                break;
                            // MixingKit uses the English step with no area scaling, unlike the
                            // MixingKit minimum and maximum above.
                            case E_UnitSystem.MixingKit:
                                _output = IntervalValueEnglish;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.LiquidFlowRate:
                        switch (_unitSystem.UnitSystemLiquidFlowRate)
                        {
                            case E_UnitSystem.English:
                                _output = IntervalValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = IntervalValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = IntervalValueMetric;
                                break;
                            case E_UnitSystem.MixingKit:
                                _output = IntervalValueEnglish;
                                break;
                            default:
                                break;
                        }
                        break;

                    // LiquidVolume has no MixingKit case, so under that system the step is the
                    // initial 1.0.
                    case E_ValueUnitTypes.LiquidVolume:
                        switch (_unitSystem.UnitSystemLiquidVolume)
                        {
                            case E_UnitSystem.English:
                                _output = IntervalValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = IntervalValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = IntervalValueMetric;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.Speed:
                        switch (_unitSystem.UnitSystemSpeed)
                        {
                            case E_UnitSystem.English:
                                _output = IntervalValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = IntervalValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = IntervalValueMetric;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.SpeedSlow:
                        switch (_unitSystem.UnitSystemSpeed)
                        {
                            case E_UnitSystem.English:
                                _output = IntervalValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = IntervalValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = IntervalValueMetric;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.Temperature:
                        switch (_unitSystem.UnitSystemTemperature)
                        {
                            case E_UnitSystem.English:
                                _output = IntervalValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = IntervalValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = IntervalValueMetric;
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.Torque:
                        switch (_unitSystem.UnitSystemTorque)
                        {
                            case E_UnitSystem.English:
                                _output = IntervalValueEnglish;
                                break;
                            case E_UnitSystem.Nautical:
                                _output = IntervalValueNautical;
                                break;
                            case E_UnitSystem.Hectare:
                                _output = IntervalValueMetric;
                                break;
                            default:
                                break;
                        }
                        break;

                    // The angle step is stored in radians, so a stored step of π/180 gives 1
                    // degree. With all defaults, the metric step of 1.0 gives about 57.3 degrees.
                    case E_ValueUnitTypes.Angle:
                        _output = IntervalValueEnglish * 180 / Math.PI;
                        break;

                    // Unit types without a case, AtmosphericPressure among them, use the English
                    // step.
                    default:
                        _output = IntervalValueEnglish;
                        break;
                }
                return _output;
            }
        }

        public string ShortUnit
        {
            get
            {
                // Builds the abbreviated unit text for the active system, looked up from
                // TranslationSource by key on every read. Hectare selects the metric label, and
                // English and Nautical share labels except for Speed. An unmatched system, or a
                // unit type with no case, returns an empty string.
                string _output = "";
                switch (_unitType)
                {
                    case E_ValueUnitTypes.Area:
                        switch (_unitSystem.UnitSystemArea)
                        {
                            // Area is labeled for Hectare, English and Nautical. Any other system
                            // gets no label, while UserValue still shows the unconverted number.
                            case E_UnitSystem .Hectare:
                                _output = TranslationSource.Instance["Global_Unit_ha"];
                                break;
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = TranslationSource.Instance["Global_Unit_ac"];
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.DryApplicationRate:
                        switch (_unitSystem.UnitSystemDryApplicationRate)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = TranslationSource.Instance["Global_Unit_lb"] + "/" + TranslationSource.Instance["Global_Unit_ac"];
                                break;
                            case E_UnitSystem.Hectare:
                                _output = TranslationSource.Instance["Global_Unit_kg"] + "/" + TranslationSource.Instance["Global_Unit_ha"];
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.DryFlowRate:
                        switch (_unitSystem.UnitSystemDryFlowRate)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = TranslationSource.Instance["Global_Unit_lb"] + "/" + TranslationSource.Instance["Global_Unit_min"];
                                break;
                            case E_UnitSystem.Hectare:
                                _output = TranslationSource.Instance["Global_Unit_kg"] + "/" + TranslationSource.Instance["Global_Unit_min"];
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.DryWeight:
                        switch (_unitSystem.UnitSystemDryWeight)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = TranslationSource.Instance["Global_Unit_lb"];
                                break;
                            case E_UnitSystem.Hectare:
                                _output = TranslationSource.Instance["Global_Unit_kg"];
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.DryDensity:
                        switch (_unitSystem.UnitSystemDryDensity)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = TranslationSource.Instance["Global_Unit_lbcuft"];
                                break;
                            case E_UnitSystem.Hectare:
                                _output = TranslationSource.Instance["Global_Unit_kgcum"];
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.LengthLong:
                        switch (_unitSystem.UnitSystemLengthLong)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = TranslationSource.Instance["Global_Unit_mi"];
                                break;
                            case E_UnitSystem.Hectare:
                                _output = TranslationSource.Instance["Global_Unit_km"];
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.LengthMedium:
                        switch (_unitSystem.UnitSystemLengthMedium)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = TranslationSource.Instance["Global_Unit_ft"];
                                break;
                            case E_UnitSystem.Hectare:
                                _output = TranslationSource.Instance["Global_Unit_m"];
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.LengthShort:
                        switch (_unitSystem.UnitSystemLengthShort)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = TranslationSource.Instance["Global_Unit_in"];
                                break;
                            case E_UnitSystem.Hectare:
                                // LengthShort under Hectare uses the same metre key as
                                // LengthMedium.
                                _output = TranslationSource.Instance["Global_Unit_m"];
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.LiquidApplicationRate:
                        switch (_unitSystem.UnitSystemLiquidApplicationRate)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = TranslationSource.Instance["Global_Unit_gal"] + "/" + TranslationSource.Instance["Global_Unit_ac"];
                                break;
                            case E_UnitSystem.Hectare:
                                _output = TranslationSource.Instance["Global_Unit_L"] + "/" + TranslationSource.Instance["Global_Unit_ha"];
                                break;
                            // MixingKit pairs a gallon numerator with a hectare denominator,
                            // matching UserValue, which converts only the volume under this
                            // system.
                            case E_UnitSystem.MixingKit:
                                _output = TranslationSource.Instance["Global_Unit_gal"] + "/" + TranslationSource.Instance["Global_Unit_ha"];
                                break;
                            default:
                                break;
                        }
                        break;

                    // LiquidMixRate shares its conversion and unit setting with
                    // LiquidApplicationRate but has its own case here so it can use the
                    // milli-sized labels.
                    case E_ValueUnitTypes.LiquidMixRate:
                        switch (_unitSystem.UnitSystemLiquidApplicationRate)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = TranslationSource.Instance["Global_Unit_mgal"] + "/" + TranslationSource.Instance["Global_Unit_ac"];
                                break;
                            case E_UnitSystem.Hectare:
                                _output = TranslationSource.Instance["Global_Unit_mL"] + "/" + TranslationSource.Instance["Global_Unit_ha"];
                                break;
                            case E_UnitSystem.MixingKit:
                                _output = TranslationSource.Instance["Global_Unit_mgal"] + "/" + TranslationSource.Instance["Global_Unit_ha"];
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.LiquidFlowRate:
                        switch (_unitSystem.UnitSystemLiquidFlowRate)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = TranslationSource.Instance["Global_Unit_gal"] + "/" + TranslationSource.Instance["Global_Unit_min"];
                                break;
                            case E_UnitSystem.Hectare:
                                _output = TranslationSource.Instance["Global_Unit_L"] + "/" + TranslationSource.Instance["Global_Unit_min"];
                                break;
                            case E_UnitSystem.MixingKit:
                                _output = TranslationSource.Instance["Global_Unit_gal"] + "/" + TranslationSource.Instance["Global_Unit_min"];
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.LiquidVolume:
                        switch (_unitSystem.UnitSystemLiquidVolume)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = TranslationSource.Instance["Global_Unit_gal"];
                                break;
                            case E_UnitSystem.Hectare:
                                _output = TranslationSource.Instance["Global_Unit_L"];
                                break;
                            default:
                                break;
                        }
                        break;

                    // Speed is the one type with three distinct labels, matching its separate
                    // English and Nautical factors.
                    case E_ValueUnitTypes.Speed:
                        switch (_unitSystem.UnitSystemSpeed)
                        {
                            case E_UnitSystem.English:
                                _output = TranslationSource.Instance["Global_Unit_mph"];
                                break;
                            case E_UnitSystem.Nautical:
                                _output = TranslationSource.Instance["Global_Unit_kt"];
                                break;
                            case E_UnitSystem.Hectare:
                                _output = TranslationSource.Instance["Global_Unit_kph"];
                                break;
                            default:
                                break;
                        }
                        break;

                    // SpeedSlow reads UnitSystemSpeed like Speed, but English and Nautical both
                    // show the feet-per-minute label.
                    case E_ValueUnitTypes.SpeedSlow:
                        switch (_unitSystem.UnitSystemSpeed)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = TranslationSource.Instance["Global_Unit_fpm"];
                                break;
                            case E_UnitSystem.Hectare:
                                _output = TranslationSource.Instance["Global_Unit_mpm"];
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.Temperature:
                        switch (_unitSystem.UnitSystemTemperature)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = TranslationSource.Instance["Global_Unit_DegreeF"];
                                break;
                            case E_UnitSystem.Hectare:
                                _output = TranslationSource.Instance["Global_Unit_DegreeC"];
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.Torque:
                        switch (_unitSystem.UnitSystemTorque)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = TranslationSource.Instance["Global_Unit_inlb"];
                                break;
                            case E_UnitSystem.Hectare:
                                _output = TranslationSource.Instance["Global_Unit_Nm"];
                                break;
                            default:
                                break;
                        }
                        break;

                    // Time, percent, electrical, RPM, angle and liquid-pressure labels do not
                    // depend on any unit system.
                    case E_ValueUnitTypes.Hour:
                        _output = TranslationSource.Instance["Global_Unit_hr"];
                        break;

                    case E_ValueUnitTypes.Minute:
                        _output = TranslationSource.Instance["Global_Unit_min"];
                        break;

                    case E_ValueUnitTypes.Second:
                        _output = TranslationSource.Instance["Global_Unit_sec"];
                        break;

                    case E_ValueUnitTypes.Millisecond:
                        _output = TranslationSource.Instance["Global_Unit_ms"];
                        break;

                    case E_ValueUnitTypes.Percent:
                        _output = TranslationSource.Instance["Global_Unit_PercentSymbol"];
                        break;

                    case E_ValueUnitTypes.Voltage:
                        _output = TranslationSource.Instance["Global_Unit_V"];
                        break;

                    case E_ValueUnitTypes.Current:
                        _output = TranslationSource.Instance["Global_Unit_A"];
                        break;

                    case E_ValueUnitTypes.RPM:
                        _output = TranslationSource.Instance["Global_Unit_RPM"];
                        break;

                    // The angle label is the degree symbol, which FormattedText and
                    // FormattedValueText attach to the number without a space.
                    case E_ValueUnitTypes.Angle:
                        _output = TranslationSource.Instance["Global_Unit_DegreeSymbol"];
                        break;

                    // LiquidPressure always shows the psi key, and UserValue never converts it.
                    case E_ValueUnitTypes.LiquidPressure:
                        _output = TranslationSource.Instance["Global_Unit_psi"];
                        break;

                    case E_ValueUnitTypes.AtmosphericPressure:
                        switch ( _unitSystem.UnitSystemBarometricPressure)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = TranslationSource.Instance["Global_Unit_inHg"];
                                break;
                            case E_UnitSystem.Hectare:
                                _output = TranslationSource.Instance["Global_Unit_hPa"];
                                break;
                            default:
                                break;
                        }
                        break;
                }
                return _output;
            }
        }

        public string LongUnit
        {
            get
            {
                // The spelled-out counterpart of ShortUnit, with the same branch structure.
                // Compound names are built from a numerator, the translated per word and a
                // denominator, joined by single spaces. Unmatched systems and unlisted types again
                // return an empty string.
                string _output = "";
                switch (_unitType)
                {
                    case E_ValueUnitTypes.Area:
                        switch (_unitSystem.UnitSystemArea)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = TranslationSource.Instance["Global_Unit_acre"];
                                break;
                            case E_UnitSystem.Hectare:
                                _output = TranslationSource.Instance["Global_Unit_hectare"];
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.DryApplicationRate:
                        switch (_unitSystem.UnitSystemDryApplicationRate)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                // Three separate lookups joined by spaces. For example, keys
                                // returning pounds, per and acre give "pounds per acre".
                                _output = TranslationSource.Instance["Global_Unit_pounds"] + " " + TranslationSource.Instance["Global_Unit_per"] + " " + TranslationSource.Instance["Global_Unit_acre"];
                                break;
                            case E_UnitSystem.Hectare:
                                _output = TranslationSource.Instance["Global_Unit_kilograms"] + " " + TranslationSource.Instance["Global_Unit_per"] + " " + TranslationSource.Instance["Global_Unit_hectare"];
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.DryFlowRate:
                        switch (_unitSystem.UnitSystemDryFlowRate)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = TranslationSource.Instance["Global_Unit_pounds"] + " " + TranslationSource.Instance["Global_Unit_per"] + " " + TranslationSource.Instance["Global_Unit_minute"];
                                break;
                            case E_UnitSystem.Hectare:
                                _output = TranslationSource.Instance["Global_Unit_kilograms"] + " " + TranslationSource.Instance["Global_Unit_per"] + " " + TranslationSource.Instance["Global_Unit_minute"];
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.DryWeight:
                        switch (_unitSystem.UnitSystemDryWeight)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = TranslationSource.Instance["Global_Unit_pounds"];
                                break;
                            case E_UnitSystem.Hectare:
                                _output = TranslationSource.Instance["Global_Unit_kilograms"];
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.DryDensity:
                        switch (_unitSystem.UnitSystemDryDensity)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = TranslationSource.Instance["Global_Unit_PoundsPerCubicFoot"];
                                break;
                            case E_UnitSystem.Hectare:
                                _output = TranslationSource.Instance["Global_Unit_KilogramsPerCubicMeter"];
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.LengthLong:
                        switch (_unitSystem.UnitSystemLengthLong)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = TranslationSource.Instance["Global_Unit_miles"];
                                break;
                            case E_UnitSystem.Hectare:
                                _output = TranslationSource.Instance["Global_Unit_kilometers"];
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.LengthMedium:
                        switch (_unitSystem.UnitSystemLengthMedium)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = TranslationSource.Instance["Global_Unit_feet"];
                                break;
                            case E_UnitSystem.Hectare:
                                _output = TranslationSource.Instance["Global_Unit_meters"];
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.LengthShort:
                        switch (_unitSystem.UnitSystemLengthShort)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = TranslationSource.Instance["Global_Unit_inches"];
                                break;
                            case E_UnitSystem.Hectare:
                                _output = TranslationSource.Instance["Global_Unit_meters"];
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.LiquidApplicationRate:
                        switch (_unitSystem.UnitSystemLiquidApplicationRate)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = TranslationSource.Instance["Global_Unit_gallons"] + " " + TranslationSource.Instance["Global_Unit_per"] + " " + TranslationSource.Instance["Global_Unit_acre"];
                                break;
                            case E_UnitSystem.Hectare:
                                _output = TranslationSource.Instance["Global_Unit_liters"] + " " + TranslationSource.Instance["Global_Unit_per"] + " " + TranslationSource.Instance["Global_Unit_hectare"];
                                break;
                            // As in ShortUnit, MixingKit names a gallon numerator over a hectare
                            // denominator.
                            case E_UnitSystem.MixingKit:
                                _output = TranslationSource.Instance["Global_Unit_gallons"] + " " + TranslationSource.Instance["Global_Unit_per"] + " " + TranslationSource.Instance["Global_Unit_hectare"];
                                break;
                            default:
                                break;
                        }
                        break;

                    // LiquidMixRate uses the milligallon and milliliter names, while
                    // LiquidApplicationRate above uses whole gallons and liters.
                    case E_ValueUnitTypes.LiquidMixRate:
                        switch (_unitSystem.UnitSystemLiquidApplicationRate)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = TranslationSource.Instance["Global_Unit_milligallons"] + " " + TranslationSource.Instance["Global_Unit_per"] + " " + TranslationSource.Instance["Global_Unit_acre"];
                                break;
                            case E_UnitSystem.Hectare:
                                _output = TranslationSource.Instance["Global_Unit_milliliters"] + " " + TranslationSource.Instance["Global_Unit_per"] + " " + TranslationSource.Instance["Global_Unit_hectare"];
                                break;
                            case E_UnitSystem.MixingKit:
                                _output = TranslationSource.Instance["Global_Unit_milligallons"] + " " + TranslationSource.Instance["Global_Unit_per"] + " " + TranslationSource.Instance["Global_Unit_hectare"];
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.LiquidFlowRate:
                        switch (_unitSystem.UnitSystemLiquidFlowRate)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = TranslationSource.Instance["Global_Unit_gallons"] + " " + TranslationSource.Instance["Global_Unit_per"] + " " + TranslationSource.Instance["Global_Unit_minute"];
                                break;
                            case E_UnitSystem.Hectare:
                                _output = TranslationSource.Instance["Global_Unit_liters"] + " " + TranslationSource.Instance["Global_Unit_per"] + " " + TranslationSource.Instance["Global_Unit_minute"];
                                break;
                            case E_UnitSystem.MixingKit:
                                _output = TranslationSource.Instance["Global_Unit_gallons"] + " " + TranslationSource.Instance["Global_Unit_per"] + " " + TranslationSource.Instance["Global_Unit_minute"];
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.LiquidVolume:
                        switch (_unitSystem.UnitSystemLiquidVolume)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = TranslationSource.Instance["Global_Unit_gallons"];
                                break;
                            case E_UnitSystem.Hectare:
                                _output = TranslationSource.Instance["Global_Unit_liters"];
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.Speed:
                        switch (_unitSystem.UnitSystemSpeed)
                        {
                            case E_UnitSystem.English:
                                _output = TranslationSource.Instance["Global_Unit_miles"] + " " + TranslationSource.Instance["Global_Unit_per"] + " " + TranslationSource.Instance["Global_Unit_hour"];
                                break;
                            // Nautical speed is named by a single word rather than a per-compound.
                            case E_UnitSystem.Nautical:
                                _output = TranslationSource.Instance["Global_Unit_knots"];
                                break;
                            case E_UnitSystem.Hectare:
                                _output = TranslationSource.Instance["Global_Unit_kilometers"] + " " + TranslationSource.Instance["Global_Unit_per"] + " " + TranslationSource.Instance["Global_Unit_hour"];
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.SpeedSlow:
                        switch (_unitSystem.UnitSystemSpeed)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = TranslationSource.Instance["Global_Unit_feet"] + " " + TranslationSource.Instance["Global_Unit_per"] + " " + TranslationSource.Instance["Global_Unit_minute"];
                                break;
                            case E_UnitSystem.Hectare:
                                _output = TranslationSource.Instance["Global_Unit_meters"] + " " + TranslationSource.Instance["Global_Unit_per"] + " " + TranslationSource.Instance["Global_Unit_minute"];
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.Temperature:
                        switch (_unitSystem.UnitSystemTemperature)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = TranslationSource.Instance["Global_Unit_DegreeF"];
                                break;
                            case E_UnitSystem.Hectare:
                                _output = TranslationSource.Instance["Global_Unit_DegreeC"];
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.Torque:
                        switch (_unitSystem.UnitSystemTorque)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = TranslationSource.Instance["Global_Unit_inchpound"];
                                break;
                            case E_UnitSystem.Hectare:
                                _output = TranslationSource.Instance["Global_Unit_newtonmeter"];
                                break;
                            default:
                                break;
                        }
                        break;

                    case E_ValueUnitTypes.Hour:
                        _output = TranslationSource.Instance["Global_Unit_hour"];
                        break;

                    case E_ValueUnitTypes.Minute:
                        _output = TranslationSource.Instance["Global_Unit_minute"];
                        break;

                    case E_ValueUnitTypes.Second:
                        _output = TranslationSource.Instance["Global_Unit_second"];
                        break;

                    case E_ValueUnitTypes.Millisecond:
                        _output = TranslationSource.Instance["Global_Unit_millisecond"];
                        break;

                    // Percent reuses the symbol key, so its short and long forms are the same
                    // text.
                    case E_ValueUnitTypes.Percent:
                        _output = TranslationSource.Instance["Global_Unit_PercentSymbol"];
                        break;

                    case E_ValueUnitTypes.Voltage:
                        _output = TranslationSource.Instance["Global_Unit_Volts"];
                        break;

                    case E_ValueUnitTypes.Current:
                        _output = TranslationSource.Instance["Global_Unit_Amps"];
                        break;

                    // RPM uses the same key in ShortUnit and LongUnit.
                    case E_ValueUnitTypes.RPM:
                        _output = TranslationSource.Instance["Global_Unit_RPM"];
                        break;

                    case E_ValueUnitTypes.Angle:
                        _output = TranslationSource.Instance["Global_Unit_degrees"];
                        break;

                    case E_ValueUnitTypes.LiquidPressure:
                        _output = TranslationSource.Instance["Global_Unit_PoundsPerSquareInch"];
                        break;

                    // The labels follow UnitSystemBarometricPressure, the same setting UserValue
                    // uses for this type, although MinValueUser, MaxValueUser and
                    // IntervalValueUser do not read it.
                    case E_ValueUnitTypes.AtmosphericPressure:
                        switch (_unitSystem.UnitSystemBarometricPressure)
                        {
                            case E_UnitSystem.English:
                            case E_UnitSystem.Nautical:
                                _output = TranslationSource.Instance["Global_Unit_inchesofmercury"];
                                break;
                            case E_UnitSystem.Hectare:
                                _output = TranslationSource.Instance["Global_Unit_hectopascal"];
                                break;
                            default:
                                break;
                        }
                        break;
                }
                return _output;
            }
        }
    }
}
