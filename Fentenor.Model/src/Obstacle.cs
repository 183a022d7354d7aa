/*
 * Models a ground obstacle and builds it from one of three sources: radian coordinates for a line
 * segment or a point, one fixed-width text record cut at character offsets, or the same record
 * already split into fields. The parsing constructors hand each field to a small static converter.
 * Code fields go through a DescriptionToEnumMap lookup, numbers through ConvertStringToInt,
 * coordinates through ConvertDMSToRadians and the date through ConvertJulianDateToDateTime. Each
 * converter returns a sentinel on bad input (NA, Error, -1, negative infinity or
 * DateTime.MinValue), and GoodOASObstacle tests for those sentinels. The rest of the class is
 * warning bookkeeping: a static rolling byte ID and a time/distance history used to estimate
 * closing speed.
 */
using Newtonsoft.Json;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Fentenor.Model
{
    [Serializable]
    public class Obstacle : BaseObjectNonActive, IWarningContact
    {

        /// <summary>
        /// The hash depends only on Id, so changing Id while the object is a key in a hash set or
        /// dictionary would leave it unreachable there.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode(); // Ensures same hash code for objects with the same ID
        }

        /// <summary>
        /// True only when every checked field escaped its parse sentinel. Enums must not be NA,
        /// ObstacleNumber must be at least 0 and Quantity above 0, because ConvertStringToInt gives
        /// -1. Coordinates must be above negative infinity, and AGL must not be negative, since a
        /// failed height becomes -1 × 0.3048 = -0.3048. Country, State, OASAction and Date are not
        /// checked.
        /// </summary>
        public bool GoodOASObstacle()
        {
            return OASCode != E_OASCodes.NA &&
            ObstacleNumber >= 0 &&
            OASVerificationStatus != E_OASVerificationStatus.NA &&
            Latitude.Value > double.NegativeInfinity &&
            Longitude.Value > double.NegativeInfinity &&
            PointObstacleType != E_PointObstacleType.NA &&
            Quantity > 0 &&
            AGLHeight.Value >= 0 &&
            OASLighting != E_OASLighting.NA &&
            OASHorizontalAccuracy != E_OASHorizontalAccuracy.NA &&
            OASVerticalAccuracy != E_OASVerticalAccuracy.NA &&
            OASMarkIndicator != E_OASMarking.NA;
        }

        #region Definitions
        /// <summary>
        /// Line segment with both ends in radians; PointObstacleType keeps its default value.
        /// </summary>
        public Obstacle(string description, double latRad, double lonRad, double latRad2, double lonRad2, E_ObstacleSource source)
        {
            Latitude.Value = latRad;
            Longitude.Value = lonRad;
            Latitude2.Value = latRad2;
            Longitude2.Value = lonRad2;
            Description = description;
            MajorObstacleType = E_ObstacleType.LineSegment;
            // Stamped with current UTC shifted by CurrentStatus.UTCOffset rather than a record
            // date.
            Date = DateTime.UtcNow + CurrentStatus.UTCOffset;
            Source = source;
        }

        public Obstacle(string description, double LatRad, double LonRad, E_PointObstacleType pointObstacleType, E_ObstacleSource source)
        {
            Latitude.Value = LatRad;
            Longitude.Value = LonRad;
            Description = description;
            PointObstacleType = pointObstacleType;
            MajorObstacleType = E_ObstacleType.PointObstacle;
            Date = DateTime.UtcNow + CurrentStatus.UTCOffset;
            Source = source;
        }

        /// <summary>
        /// Records shorter than 127 characters are ignored, leaving every field at its default,
        /// including Source Unknown and Quantity 1. The last field read, the date at offset 120
        /// with length 7, ends exactly at 127, so the check keeps every Substring in range.
        /// </summary>
        public Obstacle(string s)
        {

            if (s.Length >= 127)
            {
                // Fields sit at fixed offsets with a one-character gap between them: code at 0–1,
                // number at 3–8, verification at 10, country at 12–13.
                OASCode = GetOASCode(s.Substring(0, 2));
                ObstacleNumber = ConvertStringToInt(s.Substring(3, 6));
                OASVerificationStatus = GetOASVerification(s.Substring(10, 1));

                // Country
                Country = GetOASCode(s.Substring(12, 2));
                // Only United States records read a state; others get None, which is distinct from
                // the NA that a failed state lookup gives.
                if (Country == E_OASCodes.UnitedStates)
                {
                    State = GetOASState(s.Substring(15, 2));
                }
                else
                {
                    State = E_OASCodes.None;
                }
                System.Globalization.TextInfo ti = System.Globalization.CultureInfo.CurrentCulture.TextInfo;
                // The padded city is lowercased, trimmed of trailing spaces and title-cased with
                // the current culture, so "NEW YORK" padded to 16 characters becomes "New York".
                City = ti.ToTitleCase(s.Substring(18, 16).ToLower().TrimEnd(' '));

                // Latitude has 2-digit degrees while longitude has 3; seconds take 5 characters,
                // which leaves room for a decimal part, and the hemisphere letter follows.
                Latitude.Value = ConvertDMSToRadians(s.Substring(35, 2), s.Substring(38, 2), s.Substring(41, 5), s.Substring(46, 1)); // latitude
                Longitude.Value = ConvertDMSToRadians(s.Substring(48, 3), s.Substring(52, 2), s.Substring(55, 5), s.Substring(60, 1)); // longitude
                // The 18-character type field is trimmed of padding before lookup.
                PointObstacleType = GetOASObstacleType(s.Substring(62, 18).TrimEnd(' '));
                MajorObstacleType = E_ObstacleType.PointObstacle;

                // Quantity is a single character, so a parsed value is at most 9, and a blank or
                // non-digit gives -1.
                Quantity = ConvertStringToInt(s.Substring(81, 1));
                // Heights arrive in feet and are stored in metres: 500 ft becomes 152.4.
                AGLHeight.Value = ConvertStringToInt(s.Substring(83, 5)) * 0.3048;
                AMSLHeight.Value = ConvertStringToInt(s.Substring(89, 5)) * 0.3048;

                OASLighting = GetOASLighting(s.Substring(95, 1));
                OASHorizontalAccuracy = GetOASHorizontalAccuracy(s.Substring(97, 1));
                OASVerticalAccuracy = GetOASVerticalAccuracy(s.Substring(99, 1));
                // Only a known vertical accuracy sets the variance and marks both heights as
                // defined; otherwise the variance stays 0 and both flags stay false.
                if (OASVerticalAccuracy != E_OASVerticalAccuracy.Unknown && OASVerticalAccuracy != E_OASVerticalAccuracy.NA)
                {
                    OASVerticalVarianceMeter = GetVerticalVarianceValue(OASVerticalAccuracy);
                    HeightAMSLDefined = true;
                    HeightAGLDefined = true;
                }
                OASMarkIndicator = GetOASMarking(s.Substring(101, 1));
                // The study number is kept raw, including any padding.
                OASStudyNumber = s.Substring(103, 14);
                OASAction = GetOASAction(s.Substring(118, 1));
                Date = ConvertJulianDateToDateTime(s.Substring(120, 7));
                Source = E_ObstacleSource.FAA_DOF;
            }
        }

        /// <summary>
        /// Returns the accuracy class number divided by SLDouble.LengthMediumConversionToEnglish;
        /// for example, A50 gives 50 divided by that constant. The constructors filter out Unknown
        /// and NA before calling, and any unlisted class falls through to 1e6.
        /// </summary>
        private static double GetVerticalVarianceValue(E_OASVerticalAccuracy VerticalAccuracy)
        {
            switch (VerticalAccuracy)
            {
                case E_OASVerticalAccuracy.A3: return 3 / SLDouble.LengthMediumConversionToEnglish;
                case E_OASVerticalAccuracy.A10: return 10 / SLDouble.LengthMediumConversionToEnglish;
                case E_OASVerticalAccuracy.A20: return 20 / SLDouble.LengthMediumConversionToEnglish;
                case E_OASVerticalAccuracy.A50: return 50 / SLDouble.LengthMediumConversionToEnglish;
                case E_OASVerticalAccuracy.A125: return 125 / SLDouble.LengthMediumConversionToEnglish;
                case E_OASVerticalAccuracy.A250: return 250 / SLDouble.LengthMediumConversionToEnglish;
                case E_OASVerticalAccuracy.A500: return 500 / SLDouble.LengthMediumConversionToEnglish;
                case E_OASVerticalAccuracy.A1000: return 1000 / SLDouble.LengthMediumConversionToEnglish;
                default: return 1e6;
            }
        }

        #region FAA 515
        /// <summary>
        /// Takes the same fields already split, with no length check. Unlike the string
        /// constructor, it looks up State for every country.
        /// </summary>
        public Obstacle(string _OASCode, string _ObstacleNumber, string _OASVerificationStatus, string _Country, string _State, string _City, string _LatDeg, string _LatMin, string _LatSec, string _LatHemisphere, string _LonDeg, string _LonMin, string _LonSec, string _LonHemisphere, string _PointObstacleType, string _Quantity, string _AGLHeightFt, string _AMSLHeightFt, string _OASLighting, string _OASHorizontalAccuracy, string _OASVerticalAccuracy, string _OASMarkIndicator, string _OASStudyNumber, string _OASAction, string _OASJulianDate)
        {
            OASCode = GetOASCode(_OASCode);
            ObstacleNumber = ConvertStringToInt(_ObstacleNumber);
            OASVerificationStatus = GetOASVerification(_OASVerificationStatus);

            // Country
            Country = GetOASCode(_Country);
            // A non-US record gets NA here unless its code appears in the state map, whereas the
            // string constructor would give None.
            State = GetOASState(_State);

            System.Globalization.TextInfo ti = System.Globalization.CultureInfo.CurrentCulture.TextInfo;
            City = ti.ToTitleCase(_City.ToLower().TrimEnd(' '));

            Latitude.Value = ConvertDMSToRadians(_LatDeg, _LatMin, _LatSec, _LatHemisphere); // latitude
            Longitude.Value = ConvertDMSToRadians(_LonDeg, _LonMin, _LonSec, _LonHemisphere); // longitude
            PointObstacleType = GetOASObstacleType(_PointObstacleType);

            Quantity = ConvertStringToInt(_Quantity);
            AGLHeight.Value = ConvertStringToInt(_AGLHeightFt) * 0.3048;
            AMSLHeight.Value = ConvertStringToInt(_AMSLHeightFt) * 0.3048;

            OASLighting = GetOASLighting(_OASLighting);
            OASHorizontalAccuracy = GetOASHorizontalAccuracy(_OASHorizontalAccuracy);
            OASVerticalAccuracy = GetOASVerticalAccuracy(_OASVerticalAccuracy);
            if (OASVerticalAccuracy != E_OASVerticalAccuracy.Unknown && OASVerticalAccuracy != E_OASVerticalAccuracy.NA)
            {
                OASVerticalVarianceMeter = GetVerticalVarianceValue(OASVerticalAccuracy);
                HeightAMSLDefined = true;
                HeightAGLDefined = true;
            }
            OASMarkIndicator = GetOASMarking(_OASMarkIndicator);
            OASStudyNumber = _OASStudyNumber;
            OASAction = GetOASAction(_OASAction);
            Date = ConvertJulianDateToDateTime(_OASJulianDate);
            Source = E_ObstacleSource.FAA_DOF;
            MajorObstacleType = E_ObstacleType.PointObstacle;
        }
        #endregion

        /// <summary>
        /// Reads "YYYYDDD" as a year and a 1-based day of year. Day 1 is 1 January and day 060 is
        /// 29 February in a leap year or 1 March otherwise. A wrong length, non-numeric parts, a
        /// year below 1 or a day outside 1–366 all give DateTime.MinValue.
        /// </summary>
        public static DateTime ConvertJulianDateToDateTime(string julianDate)
        {
            if (string.IsNullOrEmpty(julianDate) || julianDate.Length != 7)
            {
                return DateTime.MinValue;
            }

            string yearPart = julianDate.Substring(0, 4); // "YYYY"
            string dayOfYearPart = julianDate.Substring(4, 3); // "DDD"

            if (int.TryParse(yearPart, out int year) && int.TryParse(dayOfYearPart, out int dayOfYear))
            {
                if (year < 1 || dayOfYear < 1 || dayOfYear > 366)
                {
                    return DateTime.MinValue;
                }

                // January 1st of the given year
                DateTime jan1 = new DateTime(year, 1, 1);

                // Calculate the resulting DateTime
                DateTime result = jan1.AddDays(dayOfYear - 1);

                return result;
            }
            else
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Each single-code converter below uppercases its input, so lowercase codes match. A
        /// missing input, wrong length or unmapped code yields NA.
        /// </summary>
        private static E_OASMarking GetOASMarking(string input)
        {
            if (string.IsNullOrEmpty(input) || input.Length != 1)
                return E_OASMarking.NA;

            if (Enums.OASMarking.DescriptionToEnumMap.TryGetValue(input.ToUpper(), out var codeEnum))
            {
                return codeEnum;
            }

            return E_OASMarking.NA;
        }
        private static E_OASHorizontalAccuracy GetOASHorizontalAccuracy(string input)
        {
            if (string.IsNullOrEmpty(input) || input.Length != 1)
                return E_OASHorizontalAccuracy.NA;

            if (Enums.OASHorizontalAccuracy.DescriptionToEnumMap.TryGetValue(input.ToUpper(), out var codeEnum))
            {
                return codeEnum;
            }

            return E_OASHorizontalAccuracy.NA;
        }

        private static E_OASVerticalAccuracy GetOASVerticalAccuracy(string input)
        {
            if (string.IsNullOrEmpty(input) || input.Length != 1)
                return E_OASVerticalAccuracy.NA;

            if (Enums.OASverticalAccuracy.DescriptionToEnumMap.TryGetValue(input.ToUpper(), out var codeEnum))
            {
                return codeEnum;
            }

            return E_OASVerticalAccuracy.NA;
        }

        /// <summary>
        /// Unlike its neighbours this has no length check, so multi-character codes can still match
        /// the map.
        /// </summary>
        private static E_OASLighting GetOASLighting(string input)
        {
            if (string.IsNullOrEmpty(input))
                return E_OASLighting.NA;

            if (Enums.OASLighting.DescriptionToEnumMap.TryGetValue(input.ToUpper(), out var codeEnum))
            {
                return codeEnum;
            }

            return E_OASLighting.NA;
        }
        /// <summary>
        /// Longer type names are trimmed of trailing spaces after uppercasing, so padding from
        /// either constructor does not block a match.
        /// </summary>
        private static E_PointObstacleType GetOASObstacleType(string input)
        {
            if (string.IsNullOrEmpty(input))
                return E_PointObstacleType.NA;

            if (Enums.OASObstacleType.DescriptionToEnumMap.TryGetValue(input.ToUpper().TrimEnd(' '), out var codeEnum))
            {
                return codeEnum;
            }

            return E_PointObstacleType.NA;
        }
        /// <summary>
        /// Country and obstacle codes are exactly two characters; anything else is NA.
        /// </summary>
        private static E_OASCodes GetOASCode(string input)
        {
            if (string.IsNullOrEmpty(input) || input.Length != 2)
                return E_OASCodes.NA;

            if (Enums.OASCodes.DescriptionToEnumMap.TryGetValue(input.ToUpper(), out var codeEnum))
            {
                return codeEnum;
            }

            return E_OASCodes.NA;
        }
        /// <summary>
        /// Uses the state map but returns the shared E_OASCodes type, so State and Country hold
        /// values of the same enum.
        /// </summary>
        private static E_OASCodes GetOASState(string input)
        {
            if (string.IsNullOrEmpty(input) || input.Length != 2)
                return E_OASCodes.NA;

            if (Enums.OASStates.DescriptionToEnumMap.TryGetValue(input.ToUpper(), out var codeEnum))
            {
                return codeEnum;
            }

            return E_OASCodes.NA;
        }
        private static E_OASVerificationStatus GetOASVerification(string input)
        {
            if (string.IsNullOrEmpty(input) || input.Length != 1)
                return E_OASVerificationStatus.NA;

            if (Enums.OASVerificationStatus.DescriptionToEnumMap.TryGetValue(input.ToUpper(), out var codeEnum))
            {
                return codeEnum;
            }

            return E_OASVerificationStatus.NA;
        }
        /// <summary>
        /// Failure yields Error instead of NA, and GoodOASObstacle does not check this field.
        /// </summary>
        private static E_OASAction GetOASAction(string input)
        {
            if (string.IsNullOrEmpty(input) || input.Length != 1)
                return E_OASAction.Error;

            if (Enums.OASAction.DescriptionToEnumMap.TryGetValue(input.ToUpper(), out var codeEnum))
            {
                return codeEnum;
            }

            return E_OASAction.Error;
        }

        /// <summary>
        /// Combines degrees, minutes and seconds into radians. For example, 30° 30' 0" gives 30.5°
        /// and about 0.5323 rad. S or W makes the value negative. Any part that fails to parse
        /// gives negative infinity. Parsing uses the invariant culture.
        /// </summary>
        private static double ConvertDMSToRadians(string degreesStr, string minutesStr, string secondsStr, string hemisphere)
        {
            // NumberStyles.Float accepts leading and trailing whitespace and a decimal point, so
            // padded fields such as " 5.00" parse; the invariant culture keeps '.' as the
            // separator whatever the machine locale.
            if (double.TryParse(degreesStr, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out double degrees))
            {
                if (double.TryParse(minutesStr, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out double minutes))
                {
                    if (double.TryParse(secondsStr, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out double seconds))
                    {
                        double totalDegrees = degrees + minutes / 60.0 + seconds / 3600.0;
                        double radians = totalDegrees * (Math.PI / 180.0);

                        // Adjust for hemisphere
                        if (hemisphere.Equals("S", StringComparison.OrdinalIgnoreCase) ||
                            hemisphere.Equals("W", StringComparison.OrdinalIgnoreCase))
                        {
                            radians = -radians;
                        }

                        return radians;
                    }
                    else
                    {
                        // Handle error for seconds
                        return double.NegativeInfinity;
                    }
                }
                else
                {
                    // Handle error for minutes
                    return double.NegativeInfinity;
                }
            }
            else
            {
                // Handle error for degrees
                return double.NegativeInfinity;
            }
        }
        /// <summary>
        /// Returns -1 for empty input, more than 6 characters, or text int.TryParse rejects. Six
        /// characters cap the range at -99999 to 999999, which fits the 6-character obstacle number
        /// field.
        /// </summary>
        private static int ConvertStringToInt(string input)
        {
            if (string.IsNullOrEmpty(input) || input.Length > 6)
                return -1;

            if (!int.TryParse(input, out int result))
                return -1;

            return result;
        }
        #endregion

        #region Infrastructure
        /// <summary>
        /// Shared by all obstacles. Starting at 255 makes the first call wrap to 0, which is then
        /// bumped to 1, so IDs run 1–255 and repeat, and 0 is never issued.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMappedAttribute] // Will not be mapped to database
        private static byte LastInternalWarningID = 255;
        public static byte GetNextWarningID()
        {
            LastInternalWarningID++;
            if (LastInternalWarningID == 0) LastInternalWarningID = 1;
            return LastInternalWarningID;
        }

        /// <summary>
        /// The warning fields below are runtime state and are not stored in the database.
        /// </summary>
        [NotMapped]
        public double WarningState { get; set; } = 0;
        [NotMapped]
        public double WarningAngle { get; set; } = 0;
        [NotMapped]
        public byte InternalWarningId { get; set; } = 0;
        [NotMapped]
        public Boolean Alert = false;

        /// <summary>
        /// Averages the drop in distance per hour across consecutive entries, divided by 1000,
        /// assuming entries are in time order. Falling distance gives a positive result. For
        /// example, 2000 then 1000 half an hour later gives 1000 / 0.5 / 1000 = 2. Fewer than two
        /// entries give 0.
        /// </summary>
        public double GetAverageCollisionSpeed()
        {
            if (TimeDistanceList.Count <= 1) return 0;

            double speed = 0;
            for (int idx = 0; idx < TimeDistanceList.Count - 1; idx++)
            {
                speed += (TimeDistanceList[idx].Distance - TimeDistanceList[idx + 1].Distance) / (TimeDistanceList[idx + 1].DateTime - TimeDistanceList[idx].DateTime).TotalHours / 1000;
            }
            return speed / (TimeDistanceList.Count - 1);
        }
        /// <summary>
        /// Read in order by GetAverageCollisionSpeed, which pairs each entry with the next one.
        /// </summary>
        [NotMapped]
        public List<TimeDistance> TimeDistanceList = new List<TimeDistance>();


        public E_ObstacleSource Source { get; set; } = E_ObstacleSource.Unknown;

        public Fentenor.Enums.E_GlobalBrush FillColor { get; set; }

        public E_OASCodes OASCode { get; set; }

        public int ObstacleNumber { get; set; }

        public E_OASVerificationStatus OASVerificationStatus { get; set; }

        public E_OASCodes Country { get; set; }

        public E_OASCodes State { get; set; }

        public string City { get; set; }

        /// <summary>
        /// The constructors store this value in radians, not degrees.
        /// </summary>
        public SLDouble Latitude = new SLDouble(TranslationSource.Instance["Global_Text_Latitude"], 0, E_ValueUnitTypes.eUnknown, E_ValueLimitType.eNone, E_ValueLimitType.eNone, double.MinValue, double.MaxValue, 1, E_FormatSpecifiers.f7, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.Unknown, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.Unknown);

        public SLDouble Longitude = new SLDouble(TranslationSource.Instance["Global_Text_Longitude"], 0, E_ValueUnitTypes.eUnknown, E_ValueLimitType.eNone, E_ValueLimitType.eNone, double.MinValue, double.MaxValue, 1, E_FormatSpecifiers.f7, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.Unknown, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.Unknown);

        /// <summary>
        /// Latitude2 and Longitude2 are set only by the line-segment constructor, as the far end of
        /// the segment.
        /// </summary>
        public SLDouble Latitude2 = new SLDouble(TranslationSource.Instance["Global_Text_Latitude"], 0, E_ValueUnitTypes.eUnknown, E_ValueLimitType.eNone, E_ValueLimitType.eNone, double.MinValue, double.MaxValue, 1, E_FormatSpecifiers.f7, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.Unknown, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.Unknown);

        public SLDouble Longitude2 = new SLDouble(TranslationSource.Instance["Global_Text_Longitude"], 0, E_ValueUnitTypes.eUnknown, E_ValueLimitType.eNone, E_ValueLimitType.eNone, double.MinValue, double.MaxValue, 1, E_FormatSpecifiers.f7, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.Unknown, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.Unknown);

        [NotMapped]
        public double obLatRad = 0;
        [NotMapped]
        public double obLonRad = 0;

        public E_PointObstacleType PointObstacleType { get; set; }

        public E_ObstacleType MajorObstacleType { get; set; }

        /// <summary>
        /// Defaults to 1 for constructed obstacles; parsing overwrites it, with -1 on failure.
        /// </summary>
        public int Quantity { get; set; } = 1;

        public E_OASLighting OASLighting { get; set; }

        public E_OASHorizontalAccuracy OASHorizontalAccuracy { get; set; }

        public E_OASVerticalAccuracy OASVerticalAccuracy { get; set; }

        /// <summary>
        /// Set true only when the parsed vertical accuracy is known, together with
        /// HeightAGLDefined.
        /// </summary>
        public Boolean HeightAMSLDefined { get; set; } = false;
        /// <summary>
        /// The parsing constructors write metres here, after converting from feet.
        /// </summary>
        public SLDouble AGLHeight = new SLDouble("Height AGL", 0, E_ValueUnitTypes.eFT, E_ValueLimitType.eNone, E_ValueLimitType.eNone, 0d, double.MaxValue, 1, E_FormatSpecifiers.Decimal_0, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.Unknown, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.Unknown);
        public Boolean HeightAGLDefined { get; set; } = false;

        public SLDouble AMSLHeight = new SLDouble("Height AMSL", 0, E_ValueUnitTypes.eFT, E_ValueLimitType.eNone, E_ValueLimitType.eNone, 0d, double.MaxValue, 1, E_FormatSpecifiers.Decimal_0, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.Unknown, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.Unknown);

        /// <summary>
        /// Stays 0 unless a known vertical accuracy was parsed.
        /// </summary>
        public double OASVerticalVarianceMeter { get; set; }

        public E_OASMarking OASMarkIndicator { get; set; }

        public string OASStudyNumber { get; set; }

        public E_OASAction OASAction { get; set; }

        /// <summary>
        /// Parsed records take the record's day-of-year date, which is DateTime.MinValue if
        /// unreadable; the coordinate constructors use the shifted current time.
        /// </summary>
        public DateTime Date { get; set; }

        public string Description { get; set; }
        #endregion

    }
}
