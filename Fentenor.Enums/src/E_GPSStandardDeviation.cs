/*
 * Buckets a position standard deviation into one-metre bands. NoSolution uses a localized
 * description, while every other member shows a plain metre range.
 */
using System.ComponentModel;

namespace Fentenor.Enums
{
    /// <summary>
    /// Values are implicit: NoSolution is 0 and each sN is N, so band s3 (2-3m) is 3. s14Plus is 15
    /// and covers 14 m and above.
    /// </summary>
    public enum E_GPSStandardDeviation : int
	{
		[LocalizedDescription("Enum_GPS_NoSolution")]       NoSolution,
		[Description("0-1m")]                               s1,
		[Description("1-2m")]                               s2,
		[Description("2-3m")]                               s3,
		[Description("3-4m")]                               s4,
		[Description("4-5m")]                               s5,
		[Description("5-6m")]                               s6,
		[Description("6-7m")]                               s7,
		[Description("7-8m")]                               s8,
		[Description("8-9m")]                               s9,
		[Description("9-10m")]                              s10,
		[Description("10-11m")]                             s11,
		[Description("11-12m")]                             s12,
		[Description("12-13m")]                             s13,
		[Description("13-14m")]                             s14,
		[Description("14+ m")]                              s14Plus
	}
}
