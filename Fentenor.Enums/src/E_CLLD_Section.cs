/*
 * Lists sections S1 to S36; each Description gives the section number. The underlying values skip
 * 6, 8, 20, 22, 34 and 36, so they reach 41 instead of 35. A member's list position matches its
 * value only for S1 to S6, and a gap value cast to this enum names no member.
 */
using System.ComponentModel;

namespace Fentenor.Enums
{
    /// <summary>
    /// Values are set into the list as following :
    /// ENUM    =   NAME    =   VALUE
    /// 0       ?S1?        0
    /// 1       ?S2?        1
    /// 2       ?S3?        2
    /// 3       ?S4?        3
    /// 4       ?S5?        4
    /// 5       ?S6?        5
    /// 6       ?S7?        7
    /// 7       ?S8?        9
    /// 8       ?S9?        10
    /// 9       ?S10?       11
    /// 10      ?S11?       12
    /// 11      ?S12?       13
    /// 12      ?S13?       14
    /// 13      ?S14?       15
    /// 14      ?S15?       16
    /// 15      ?S16?       17
    /// 16      ?S17?       18
    /// 17      ?S18?       19
    /// 18      ?S19?       21
    /// 19      ?S20?       23
    /// 20      ?S21?       24
    /// 21      ?S22?       25
    /// 22      ?S23?       26
    /// 23      ?S24?       27
    /// 24      ?S25?       28
    /// 25      ?S26?       29
    /// 26      ?S27?       30
    /// 27      ?S28?       31
    /// 28      ?S29?       32
    /// 29      ?S30?       33
    /// 30      ?S31?       35
    /// 31      ?S32?       37
    /// 32      ?S33?       38
    /// 33      ?S34?       39
    /// 34      ?S35?       40
    /// 35      ?S36?       41
    /// </summary>
    public enum E_CLLD_Section
    {
        /// <summary>
        /// S1 to S6 hold 0 to 5, one below their numbers.
        /// </summary>
        [Description("1")]
        S1,
        [Description("2")]
        S2,
        [Description("3")]
        S3,
        [Description("4")]
        S4,
        [Description("5")]
        S5,
        /// <summary>
        /// Value 5, the last one before the first gap.
        /// </summary>
        [Description("6")]
        S6,
        /// <summary>
        /// Pinned to 7, leaving 6 unused.
        /// </summary>
        [Description("7")]
        S7 = 7,
        /// <summary>
        /// Pinned to 9, skipping 8, so S8 to S18 hold 9 to 19.
        /// </summary>
        [Description("8")]
        S8 = 9,
        [Description("9")]
        S9,
        [Description("10")]
        S10,
        [Description("11")]
        S11,
        [Description("12")]
        S12,
        [Description("13")]
        S13,
        [Description("14")]
        S14,
        [Description("15")]
        S15,
        [Description("16")]
        S16,
        [Description("17")]
        S17,
        [Description("18")]
        S18,
        /// <summary>
        /// Pinned to 21, skipping 20.
        /// </summary>
        [Description("19")]
        S19 = 21,
        /// <summary>
        /// Pinned to 23, skipping 22, so S20 to S30 hold 23 to 33.
        /// </summary>
        [Description("20")]
        S20 = 23,
        [Description("21")]
        S21,
        [Description("22")]
        S22,
        [Description("23")]
        S23,
        [Description("24")]
        S24,
        [Description("25")]
        S25,
        [Description("26")]
        S26,
        [Description("27")]
        S27,
        [Description("28")]
        S28,
        [Description("29")]
        S29,
        [Description("30")]
        S30,
        /// <summary>
        /// Pinned to 35, skipping 34.
        /// </summary>
        [Description("31")]
        S31 = 35,
        /// <summary>
        /// Pinned to 37, skipping 36, so S32 to S36 hold 37 to 41.
        /// </summary>
        [Description("32")]
        S32 = 37,
        [Description("33")]
        S33,
        [Description("34")]
        S34,
        [Description("35")]
        S35,
        /// <summary>
        /// Last member, value 41, the highest in this enum.
        /// </summary>
        [Description("36")]
        S36
    }
}
