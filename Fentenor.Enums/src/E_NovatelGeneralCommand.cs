/*
 * Numbers command groups from SBASControl at 1 up to SBAS at 6. Unused comes last in the source
 * but has the value 0, which makes it the default.
 */
using System.ComponentModel;

namespace Fentenor.Enums
{
    public enum E_NovatelGeneralCommand
    {
        [Description("SBAS Control")]
        SBASControl = 1,
        [Description("Elevation")]
        Elevation,
        [Description("Track SV")]
        TrackSV,
        [Description("Follow System")]
        FOLLOW_SYSTEM,
        [Description("RTK")]
        RTK,
        [Description("SBAS")]
        SBAS,
        Unused = 0
    }
}
