/*
 * Lists ranges R1 to R34; each Description gives the range number. The underlying values skip 13,
 * 22, 26, 29 and 33, so they reach 38 rather than 33. A member's list position equals its value
 * only up to R13, and casting a gap value gives an enum value with no name.
 */
using System.ComponentModel;

namespace Fentenor.Enums
{
    /// <summary>
    /// Values are set into the list as following :
    /// ENUM    =   NAME    =   VALUE
    /// 0       ?R1?        0
    /// 1       ?R2?        1
    /// 2       ?R3?        2
    /// 3       ?R4?        3
    /// 4       ?R5?        4
    /// 5       ?R6?        5
    /// 6       ?R7?        6
    /// 7       ?R8?        7
    /// 8       ?R9?        8
    /// 9       ?R10?       9
    /// 10      ?R11?       10
    /// 11      ?R12?       11
    /// 12      ?R13?       12
    /// 13      ?R14?       14
    /// 14      ?R15?       15
    /// 15      ?R16?       16
    /// 16      ?R17?       17
    /// 17      ?R18?       18
    /// 18      ?R19?       19
    /// 19      ?R20?       20
    /// 20      ?R21?       21
    /// 21      ?R22?       23
    /// 22      ?R23?       24
    /// 23      ?R24?       25
    /// 24      ?R25?       27
    /// 25      ?R26?       28
    /// 26      ?R27?       30
    /// 27      ?R28?       31
    /// 28      ?R29?       32
    /// 29      ?R30?       34
    /// 30      ?R31?       35
    /// 31      ?R32?       36
    /// 32      ?R33?       37
    /// 33      ?R34?       38
    /// </summary>
    public enum E_CLLD_Range
    {
        /// <summary>
        /// R1 to R13 take 0 to 12, one below their numbers.
        /// </summary>
        [Description("1")]
        R1,
        [Description("2")]
        R2,
        [Description("3")]
        R3,
        [Description("4")]
        R4,
        [Description("5")]
        R5,
        [Description("6")]
        R6,
        [Description("7")]
        R7,
        [Description("8")]
        R8,
        [Description("9")]
        R9,
        [Description("10")]
        R10,
        [Description("11")]
        R11,
        [Description("12")]
        R12,
        /// <summary>
        /// Value 12, the last one before the first gap.
        /// </summary>
        [Description("13")]
        R13,
        /// <summary>
        /// Pinned to 14, skipping 13, so R14 to R21 hold 14 to 21.
        /// </summary>
        [Description("14")]
        R14 = 14,
        [Description("15")]
        R15,
        [Description("16")]
        R16,
        [Description("17")]
        R17,
        [Description("18")]
        R18,
        [Description("19")]
        R19,
        [Description("20")]
        R20,
        [Description("21")]
        R21,
        /// <summary>
        /// Pinned to 23, skipping 22, so R22 to R24 hold 23 to 25.
        /// </summary>
        [Description("22")]
        R22 = 23,
        [Description("23")]
        R23,
        [Description("24")]
        R24,
        /// <summary>
        /// Pinned to 27, skipping 26; R26 follows at 28.
        /// </summary>
        [Description("25")]
        R25 = 27,
        [Description("26")]
        R26,
        /// <summary>
        /// Pinned to 30, skipping 29, so R27 to R29 hold 30 to 32.
        /// </summary>
        [Description("27")]
        R27 = 30,
        [Description("28")]
        R28,
        [Description("29")]
        R29,
        /// <summary>
        /// Pinned to 34, skipping 33, so R30 to R34 hold 34 to 38.
        /// </summary>
        [Description("30")]
        R30 = 34,
        [Description("31")]
        R31,
        [Description("32")]
        R32,
        [Description("33")]
        R33,
        /// <summary>
        /// Last member, value 38, the highest in this enum.
        /// </summary>
        [Description("34")]
        R34
    }
}
