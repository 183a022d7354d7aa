/*
 * Lists fire levels whose values 0 to 7 are positions, not the level; Level_2_0 is 3, and the
 * description text holds the level.
 */
using System.ComponentModel;
using Fentenor.Languages;

namespace Fentenor.Enums
{
    public enum E_TranslandFireIILevel
    {
        [DescriptionAttribute("0.0")]
        Level_0_0 = 0,
        [DescriptionAttribute("0.5")]
        Level_0_5,
        [DescriptionAttribute("1.0")]
        Level_1_0,
        [DescriptionAttribute("2.0")]
        Level_2_0,
        [DescriptionAttribute("3.0")]
        Level_3_0,
        [DescriptionAttribute("4.0")]
        Level_4_0,
        [DescriptionAttribute("5.0")]
        Level_5_0,
        [DescriptionAttribute("6.0")]
        Level_6_0,
        /// <summary>
        /// Unknown is pinned at 8, one past Level_6_0 (7).
        /// </summary>
        [LocalizedDescription(StringID.Global_Text_Unknown)]
        Level_Unknown = 8,
    }
}
