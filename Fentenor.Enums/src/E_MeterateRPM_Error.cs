/*
 * Lists the RPM check outcomes numbered 0 to 3, with None at 0 as the default; LessThanZero has no
 * description key.
 */
using Fentenor.Languages;

namespace Fentenor.Enums
{
    public enum E_MeterateRPM_Error
    {
        [LocalizedDescription("Global_Text_None")]
        None,
        [LocalizedDescription("Enum_Meterate_RPMTooHigh")]
        TooHigh,
        [LocalizedDescription("Enum_Meterate_RPMTooLow")]
        TooLow,
        LessThanZero
    }
}
