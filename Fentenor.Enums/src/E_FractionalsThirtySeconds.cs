/*
 * Lists thirty-second-inch steps from zero to one inch. Explicit values equal the number of
 * thirty-seconds, and each Description gives the fraction in lowest terms, such as 1/16 rather
 * than 2/32.
 */
using System.ComponentModel;

namespace Fentenor.Enums
{
    /// <summary>
    /// Values run 0 to 32 with no gaps, so casting int n gives n/32 inch. Each even value matches
    /// the E_FractionalsSixteenth member with the same name at half the value; for example,
    /// Fraction_3_8 is 12 here and 6 there.
    /// </summary>
    public enum E_FractionalsThirtySeconds : int
    {
        [Description("0\"")]
        Fraction_0 = 0,
        [Description("1/32\"")]
        Fraction_1_32 = 1,
        [Description("1/16\"")]
        Fraction_1_16 = 2,
        [Description("3/32\"")]
        Fraction_3_32 = 3,
        [Description("1/8\"")]
        Fraction_1_8 = 4,
        [Description("5/32\"")]
        Fraction_5_32 = 5,
        [Description("3/16\"")]
        Fraction_3_16 = 6,
        [Description("7/32\"")]
        Fraction_7_32 = 7,
        [Description("1/4\"")]
        Fraction_1_4 = 8,
        [Description("9/32\"")]
        Fraction_9_32 = 9,
        [Description("5/16\"")]
        Fraction_5_16 = 10,
        [Description("11/32\"")]
        Fraction_11_32 = 11,
        [Description("3/8\"")]
        Fraction_3_8 = 12,
        [Description("13/32\"")]
        Fraction_13_32 = 13,
        [Description("7/16\"")]
        Fraction_7_16 = 14,
        [Description("15/32\"")]
        Fraction_15_32 = 15,
        /// <summary>
        /// Fraction_1_2 is the midpoint at 16. Its Description shows 16/32 reduced to 1/2.
        /// </summary>
        [Description("1/2\"")]
        Fraction_1_2 = 16,
        [Description("17/32\"")]
        Fraction_17_32 = 17,
        [Description("9/16\"")]
        Fraction_9_16 = 18,
        [Description("19/32\"")]
        Fraction_19_32 = 19,
        [Description("5/8\"")]
        Fraction_5_8 = 20,
        [Description("21/32\"")]
        Fraction_21_32 = 21,
        [Description("11/16\"")]
        Fraction_11_16 = 22,
        [Description("23/32\"")]
        Fraction_23_32 = 23,
        [Description("3/4\"")]
        Fraction_3_4 = 24,
        [Description("25/32\"")]
        Fraction_25_32 = 25,
        [Description("13/16\"")]
        Fraction_13_16 = 26,
        [Description("27/32\"")]
        Fraction_27_32 = 27,
        [Description("7/8\"")]
        Fraction_7_8 = 28,
        [Description("29/32\"")]
        Fraction_29_32 = 29,
        [Description("15/16\"")]
        Fraction_15_16 = 30,
        [Description("31/32\"")]
        Fraction_31_32 = 31,
        /// <summary>
        /// Fraction_1 is the top value at 32, since thirty-two thirty-seconds make one inch.
        /// </summary>
        [Description("1\"")]
        Fraction_1 = 32,
    }
}
