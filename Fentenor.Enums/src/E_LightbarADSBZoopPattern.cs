/*
 * Zoop patterns. Unknown, at -1, has plain Description text, 0 and 1 use localized keys, and 2 to
 * 5 carry no attribute.
 */
using System.ComponentModel;

namespace Fentenor.Enums
{
    public enum E_LightbarADSBZoopPattern : int
    {
        [Description("Unknown")]  Unknown = -1,
        [LocalizedDescription("Enum_Lightbar_Standard")]  Standard = 0,
        [LocalizedDescription("Enum_Lightbar_NoChasing")]  NoZoops = 1,
        PatternA = 2,
        PatternB = 3,
        SixZoop = 4,
        FourZoop = 5,
    }
}
