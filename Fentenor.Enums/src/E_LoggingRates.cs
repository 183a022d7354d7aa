/*
 * Lists the logging rate choices. For each of the first eight members, the value times the rate in
 * its name gives 100, so a higher value means a lower rate. The last four members are plain
 * sequential codes from 201 to 204.
 */
using Fentenor.Languages;
namespace Fentenor.Enums
{
    public enum E_LoggingRates
    {
        [LocalizedDescription("Enum_Rate_PointsPerSecond20")]
        Hz20 = 5,
        [LocalizedDescription("Enum_Rate_PointsPerSecond10")]
        Hz10 = 10,
        [LocalizedDescription("Enum_Rate_PointsPerSecond5")]
        Hz5 = 20,
        /// <summary>
        /// As an example, Hz2_5 is 40 because 2.5 × 40 = 100, and Hz1_67 is 60, which fits the same
        /// rule once 1.67 is rounded.
        /// </summary>
        [LocalizedDescription("Enum_Rate_PointsPerSecond2_5")]
        Hz2_5 = 40,
        [LocalizedDescription("Enum_Rate_PointsPerSecond1_67")]
        Hz1_67 = 60,
        [LocalizedDescription("Enum_Rate_PointsPerSecond1_25")]
        Hz1_25 = 80,
        [LocalizedDescription("Enum_Rate_PointsPerSecond1")]
        Hz1 = 100,
        [LocalizedDescription("Enum_Rate_PointsPerSecond0_5")]
        Hz0_5 = 200,
        TWELVE_HZ = 201,
        FIFTEEN_HZ = 202,
        TWENTY_FOUR_HZ = 203,
        FORTY_HZ = 204,
    }
}
