/*
 * Lists atomizer types numbered 0 to 12. Each of the first four carries a Description attribute
 * whose text equals its member name.
 */
using System.ComponentModel;

namespace Fentenor.Enums
{
    public enum E_MicronairAtomizerType
    {
        [Description("AU4000")]
        AU4000,
        [Description("AU5000")]
        AU5000,
        [Description("AU7000")]
        AU7000,
        [Description("AU6539")]
        AU6539,
        Standard,
        SprayingSystems,
        Wetting,
        CP_HASH,
        CENTRIFUGAL,
        HYDRAULIC,
        OTHER,
        ROTARY,
        RVG100
    }
}
