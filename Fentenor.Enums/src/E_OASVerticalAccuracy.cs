/*
 * Ranks vertical accuracy bands from +/- 3 feet (0) to +/- 1000 feet (7), followed by Unknown at
 * 8.
 */
using System.ComponentModel;

namespace Fentenor.Enums
{
    public enum E_OASVerticalAccuracy
    {
        [Description("Error")]
        Error = -1,

        [Description("+/- 3'")]
        A3 = 0,
        [Description("+/- 10'")]
        A10,
        /// <summary>
        /// A20 is 2 here but 0 in E_OASHorizontalAccuracy, so an integer cast between the two enums
        /// changes the band.
        /// </summary>
        [Description("+/- 20'")]
        A20,
        [Description("+/- 50'")]
        A50,
        [Description("+/- 125'")]
        A125,
        [Description("+/- 250'")]
        A250,
        [Description("+/- 500'")]
        A500,
        [Description("+/- 1000'")]
        A1000,

        [Description("Unknown")]
        Unknown,
        [Description("Error")]
        NA = Error
    }
}
