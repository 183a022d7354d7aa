/*
 * Lists settings in a fixed sequence numbered 0 to 12, from SBAS control through the elevation
 * cutoffs and the Track SV entries for each system, with Idle last at 12.
 */
using System.ComponentModel;

namespace Fentenor.Enums
{
    public enum E_NovatelSettingDefaultOrder
    {
        [Description("SBAS Control")]
        SBAS,
        [Description("Elevation Cutoff All")]
        ElevationAll,
        [Description("Elevation Cutoff SBAS")]
        ElevationSBAS,
        [Description("Track SV GPS")]
        TrackSVGPS,
        [Description("Track SV GLONASS")]
        TrackSVGLONASS,
        [Description("Track SV Galileo")]
        TrackSVGalileo,
        [Description("Track SV QZSS")]
        TrackSVQZSS,
        /// <summary>
        /// The two QZSS Disable entries, 7 and 8, sit right after TrackSVQZSS at 6. The values are
        /// implicit, so moving any line renumbers every member after it.
        /// </summary>
        [Description("Track SV QZSS Disable 198")]
        TrackSVQZSSMinus198,
        [Description("Track SV QZSS Disable 202")]
        TrackSVQZSSMinus202,
        [Description("Track SV BeiDou")]
        TrackSVBeiDou,
        [Description("Track SV NAVIC")]
        TrackSVNAVIC,
        [Description("Track SV SBAS")]
        TrackSVSBAS,
        Idle
    }
}
