/*
 * Lists meridian choices W1 to W7 as 0 to 6, with E1 and E2 as 7 and 8. It then adds eight aliases
 * that reuse those values and repeat their Description text.
 */
using System.ComponentModel;

namespace Fentenor.Enums
{
    /// <summary>
    /// ENUM  =   NAME   =     VALUE
    /// 0         ?W 1?     0
    /// 1         ?W 2?     1
    /// 2         ?W 3?     2
    /// 3         ?W 4?     3
    /// 4         ?W 5?     4
    /// 5         ?W 6?     5
    /// 6         ?W 7?     6
    /// 7         ?E 1?     7
    /// 8         ?E 2?     8
    /// </summary>
    public enum E_CLLD_Meridian
    {
        [Description("W1")]
        W1,
        [Description("W2")]
        W2,
        [Description("W3")]
        W3,
        [Description("W4")]
        W4,
        [Description("W5")]
        W5,
        [Description("W6")]
        W6,
        [Description("W7")]
        W7,
        [Description("E1")]
        E1,
        [Description("E2")]
        E2,
        /// <summary>
        /// An alias shares its target's value, so W and W1 are both 0, and converting 0 to text may
        /// yield either name.
        /// </summary>
        [Description("W1")]
        W = W1,
        [Description("W2")]
        Z = W2,
        [Description("W3")]
        K = W3,
        [Description("W4")]
        M = W4,
        [Description("W5")]
        C_G = W5,
        [Description("W6")]
        C_R = W6,
        /// <summary>
        /// E equals W7, value 6, not E1; NB is the alias for E1, and E2 has none.
        /// </summary>
        [Description("W7")]
        E = W7,
        [Description("E1")]
        NB = E1,
    }
}
