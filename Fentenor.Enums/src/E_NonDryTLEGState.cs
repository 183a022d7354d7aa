/*
 * Lists TLEG connection states numbered 0 to 3, with Disabled at 0 as the default; ByGPS has no
 * Description.
 */
using System.ComponentModel;
namespace Fentenor.Enums
{
    public enum E_NonDryTLEGState
    {
        [Description("Disabled")]
        Disabled,
        [Description("Connecting")]
        Connecting,
        [Description("Connected")]
        Connected,
        ByGPS
    }
}
