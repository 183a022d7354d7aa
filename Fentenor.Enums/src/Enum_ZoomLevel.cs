/*
 * Lists map zoom rungs for English and metric display. Both enums use the same values 11 to 26, so
 * z164 and z50 are both 18.
 */
using System.ComponentModel;

namespace Fentenor.Enums
{
    public enum E_ZoomLevels
    {
        /// <summary>
        /// The description text rises from 5 to 12 as the values fall from 18 to 11, so value plus
        /// description is 23 for each described member.
        /// </summary>
        [DescriptionAttribute("5")]
        z164 = 18,
        [DescriptionAttribute("6")]
        z328 = 17,
        [DescriptionAttribute("7")]
        z656 = 16,
        [DescriptionAttribute("8")]
        z1640 = 15,
        [DescriptionAttribute("9")]
        z1mi_1 = 14,
        [DescriptionAttribute("10")]
        z1mi_2 = 13,
        [DescriptionAttribute("11")]
        z3mi = 12,
        [DescriptionAttribute("12")]
        z6mi = 11,
        /// <summary>
        /// Members 19 to 26 extend past z164 (18) and carry no description.
        /// </summary>
        E6ft7in = 19,
        E13ft7in = 20,
        E26ft3in = 21,
        E52ft6in = 22,
        E104ft9in = 23,
        E209ft6in = 24,
        E418ft = 25,
        E836ft1in = 26,
    }

    /// <summary>
    /// The (floor) zoom levels for metric in meters
    /// </summary>
    public enum E_ZoomLevelsMetric
    {
        [DescriptionAttribute("5")]
        z50 = 18,
        [DescriptionAttribute("6")]
        z100 = 17,
        [DescriptionAttribute("7")]
        z200 = 16,
        [DescriptionAttribute("8")]
        z500 = 15,
        [DescriptionAttribute("9")]
        z1km = 14,
        [DescriptionAttribute("10")]
        z2km = 13,
        [DescriptionAttribute("11")]
        z5km = 12,
        [DescriptionAttribute("12")]
        z10km = 11,
        /// <summary>
        /// These cover the same 19 to 26 range as E6ft7in to E836ft1in, also without descriptions.
        /// </summary>
        E2m = 19,
        E4m = 20,
        E8m = 21,
        E15m = 22,
        E30m = 23,
        E60m = 24,
        E125m = 25,
        E350m = 26,
    }
}
