/*
 * Zoop colour profiles. Unknown -1, Standard 0 and NoZoops 1 match the zoop-pattern enum in value
 * and key, while 2 to 4 differ.
 */
using System.ComponentModel;

namespace Fentenor.Enums
{
    public enum E_LightbarADSBZoopsColorProfile : int
    {
        [Description("Unknown")]  Unknown = -1,
        [LocalizedDescription("Enum_Lightbar_Standard")]  Standard = 0,
        [LocalizedDescription("Enum_Lightbar_NoChasing")]  NoZoops = 1,
        Profile1 = 2,
        Profile2 = 3,
        FourColor = 4,
    }
}
