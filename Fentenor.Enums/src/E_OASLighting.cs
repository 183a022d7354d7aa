/*
 * Lists lighting kinds with implicit values. DualMediumCatenary is 0 because it follows Error =
 * -1, and SynchronizedRedLighting ends the list at 10.
 */
using System.ComponentModel;

namespace Fentenor.Enums
{
    public enum E_OASLighting
    {
        [Description("Error")]
        Error = -1,

        [Description("Dual Medium Catenary")]
        DualMediumCatenary,
        [Description("Medium Intensity White Strobe & Red")]
        MediumIntensityWhiteStrobeAndRed,
        [Description("Flood")]
        Flood,
        [Description("High Intensity White Strobe & Red")]
        HighIntensityWhiteStrobeAndRed,
        [Description("Lighted (Type Unknown)")]
        LightedTypeUnknown,
        [Description("Medium Intensity White Strobe")]
        MediumIntensityWhiteStrobe,
        /// <summary>
        /// None (6), Unknown (9) and LightedTypeUnknown (4) are separate values, keeping no
        /// lighting, unknown lighting and lit-but-untyped apart. default(E_OASLighting) is 0, which
        /// is DualMediumCatenary, not None.
        /// </summary>
        [Description("None")]
        None,
        [Description("Red")]
        Red,
        [Description("High Intensity White Strobe")]
        HighIntensityWhiteStrobe,
        [Description("Unknown")]
        Unknown,
        [Description("Synchronized Red Lighting")]
        SynchronizedRedLighting,
        [Description("Error")]
        NA = Error
    }

}
