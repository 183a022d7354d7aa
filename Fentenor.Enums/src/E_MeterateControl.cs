/*
 * Lists Meterate control modes with explicit values 0 to 7. User is an alias of UserValues (0) and
 * carries the same description key.
 */
using Fentenor.Languages;

namespace Fentenor.Enums
{
    public enum E_MeterateControl
    {
        [LocalizedDescription("Enum_Meterate_UserValues")]
        UserValues = 0,
        [LocalizedDescription("Enum_Meterate_CalculatedRPM")]
        CalculatedRPM = 1,
        DryNone = 2,
        CONTINUOUS = 3,
        CALIBRATION = 4,
        eMC_Auto = 5,
        On = 6,
        AutomaticApplicationRate = 7,
        [LocalizedDescription("Enum_Meterate_UserValues")]
        User = UserValues,
    }
}
