/*
 * Lists marking kinds with explicit values 0 through 6, so reordering the members leaves their
 * numbers intact. Error and NA share -1, and default(E_OASMarking) is FlagMarker, not None or
 * Unknown.
 */
using System.ComponentModel;

namespace Fentenor.Enums
{
    public enum E_OASMarking
    {
        [Description("Error")]
        Error = -1,

        [Description("Flag Marker")]
        FlagMarker = 0,
        [Description("Marked")]
        Marked = 1,
        [Description("None")]
        None = 2,
        [Description("Orange or Orange & White Paint")]
        OrangeOrOrangeAndWhitePaint = 3,
        [Description("Spherical Marker")]
        SphericalMarker = 4,
        [Description("Unknown")]
        Unknown = 5,
        [Description("White Paint Only")]
        WhitePaintOnly = 6,
        [Description("Error")]
        NA = Error
    }

}
