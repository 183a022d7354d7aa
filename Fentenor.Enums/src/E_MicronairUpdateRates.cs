/*
 * Lists update rates: OneSecond is 0 and FiveSeconds is 1, then HI is 2 and LO is 3, neither with
 * a Description.
 */
using System.ComponentModel;

namespace Fentenor.Enums
{
    public enum E_MicronairUpdateRates
    {
        [Description("1 Second")]
        OneSecond,
        [Description("5 Seconds")]
        FiveSeconds,
        HI,
        LO
    }
}
