/*
 * Lists sixteenth-inch steps from zero to one inch. Each member's value equals its count of
 * sixteenths, and its Description attribute holds the inch text shown for it.
 */
using System.ComponentModel;

namespace Fentenor.Enums
{
    /// <summary>
    /// Values are implicit and run 0 through 16, so a member cast to int n reads as n/16 inch. For
    /// example, Fraction_3_8 is 6, which is 6/16 inch.
    /// </summary>
    public enum E_FractionalsSixteenth : int
    {
        [Description("0\"")]
        Fraction_0 = 0,
        [Description("1/16\"")]
        Fraction_1_16,
        [Description("1/8\"")]
        Fraction_1_8,
        [Description("3/16\"")]
        Fraction_3_16,
        [Description("1/4\"")]
        Fraction_1_4,
        [Description("5/16\"")]
        Fraction_5_16,
        [Description("3/8\"")]
        Fraction_3_8,
        [Description("7/16\"")]
        Fraction_7_16,
        [Description("1/2\"")]
        Fraction_1_2,
        [Description("9/16\"")]
        Fraction_9_16,
        [Description("5/8\"")]
        Fraction_5_8,
        [Description("11/16\"")]
        Fraction_11_16,
        [Description("3/4\"")]
        Fraction_3_4,
        [Description("13/16\"")]
        Fraction_13_16,
        [Description("7/8\"")]
        Fraction_7_8,
        [Description("15/16\"")]
        Fraction_15_16,
        /// <summary>
        /// Fraction_1 takes value 16, so sixteen sixteenths make one inch.
        /// </summary>
        [Description("1\"")]
        Fraction_1,
    }
}
