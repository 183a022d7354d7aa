using Fentenor.Units;

namespace Fentenor.Model
{
    /// <summary>
    /// Degree and feet helpers under the names their callers use (PGTSetting, AIMMSData,
    /// DevicesAIMMSModel). The degree conversion is TrackingData's; feet to metres uses
    /// SLDouble's metres-to-feet factor.
    /// </summary>
    public static class Angle
    {
        /// <summary>
        /// Radians from degrees.
        /// </summary>
        public static double FromDegrees(double degrees)
        {
            return TrackingData.DegreeToRadian(degrees);
        }
    }

    public static class GlobalConstants
    {
        public const double DEG_TO_RAD = System.Math.PI / 180;
        public const double FT_TO_M = 1 / SLDouble.LengthMediumConversionToEnglish;
    }

    public static class UnitConversionExtensions
    {
        /// <summary>
        /// Radians from degrees.
        /// </summary>
        public static double ToRadians(this double degrees)
        {
            return TrackingData.DegreeToRadian(degrees);
        }

        /// <summary>
        /// Metres from feet.
        /// </summary>
        public static double ToMeters(this double feet)
        {
            return feet * GlobalConstants.FT_TO_M;
        }
    }
}
