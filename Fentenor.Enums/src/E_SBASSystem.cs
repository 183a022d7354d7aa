/*
 * SBAS system choices: Unknown 0 and Auto 1. WAAS jumps to 3, so EGNOS through QZSS are 4 to 7,
 * and no member has 2.
 */
using System.ComponentModel;
namespace Fentenor.Enums
{
    public enum E_SBASSystem
    {
        [Description("Unknown")]
        Unknown = 0, //Default

        [Description("Auto")]
        Auto,

        [Description("WAAS")]
        WAAS = 3,

        [Description("EGNOS")]
        EGNOS,

        [Description("MSAS")]
        MSAS,

        [Description("GAGAN")]
        GAGAN,

        [Description("QZSS")]
        QZSS,
        /// <summary>
        /// LANDSAT and OMNI_STAR are set explicitly to 8 and 9 and have no Description.
        /// </summary>
        LANDSAT = 8,
        OMNI_STAR = 9


    }
}
