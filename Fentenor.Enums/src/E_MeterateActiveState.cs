/*
 * Holds the Meterate states as explicit values 0 to 12. Automatic is an alias of AutomaticMode (1)
 * and repeats its description key.
 */
using Fentenor.Languages;

namespace Fentenor.Enums
{
    public enum E_MeterateActiveState
    {
        [LocalizedDescription("Enum_Meterate_ManualMode")]
        ManualMode = 0,
        [LocalizedDescription("Enum_Meterate_AutomaticMode")]
        AutomaticMode = 1,
        /// <summary>
        /// NotSet is 2, so a zero-initialized value of this type reads as ManualMode, not NotSet.
        /// </summary>
        [LocalizedDescription("Enum_State_NotSet")]
        NotSet = 2,
        OPENED = 3,
        CLOSED = 4,
        MeterateActive = 5,
        eMA_On = 6,
        On = 7,
        Metering = 8,
        Enabled = 9,
        Disabled = 10,
        FeatheringOrSlopingMode = 11,
        Active = 12,
        [LocalizedDescription("Enum_Meterate_AutomaticMode")]
        Automatic = AutomaticMode,
    }
}
