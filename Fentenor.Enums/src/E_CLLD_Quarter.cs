/*
 * Lists nine quarter choices with contiguous values 0 to 8, each paired with a display Description
 * such as "NW 1/4" for NW, value 0.
 */
using System.ComponentModel;

namespace Fentenor.Enums
{
    /// <summary>
    /// ENUM  =   NAME   =     VALUE
    /// 0         ?NW 1/4?     0
    /// 1         ?NE 1/4?     1
    /// 2         ?SE 1/4?     2
    /// 3         ?SW 1/4?     3
    /// 4         ?N 1/2?      4
    /// 5         ?E 1/2?      5
    /// 6         ?S 1/2?      6
    /// 7         ?W 1/2?      7
    /// 8         ?Center?     8
    /// </summary>
    public enum E_CLLD_Quarter
    {
        [Description("NW 1/4")]
        NW,
        [Description("NE 1/4")]
        NE,
        [Description("SE 1/4")]
        SE,
        [Description("SW 1/4")]        
        SW,
        /// <summary>
        /// The members from N onward describe halves, with N 1/2 at 4.
        /// </summary>
        [Description("N 1/2")]        
        N,
        [Description("E 1/2")]
        E,
        [Description("S 1/2")]
        S,
        [Description("W 1/2")]
        W,
        /// <summary>
        /// Last member, value 8, shown as "Center".
        /// </summary>
        [Description("Center")]
        C
    }
}
