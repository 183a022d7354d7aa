using Fentenor.Languages;

namespace Fentenor.Enums
{
    /// <summary>
    /// State of a spreader when guiding a task
    /// </summary>
    public enum E_SwathState
    {
        /// <summary>
        /// Numbering starts at 1, so a default-initialised field holds 0, which matches no member.
        /// </summary>
        [LocalizedDescription(StringID.Enum_Swath_WaitingForPatternMarks)]
        WaitForMarks = 1,
        [LocalizedDescription(StringID.Enum_Swath_PrePatternB2B)]
        PrePatternB2B = 2,
        [LocalizedDescription(StringID.Enum_Swath_PostABPreB2BWaitingOnC)]
        WaitForC = 3,
        [LocalizedDescription(StringID.Enum_Swath_Guiding)]
        Guiding = 4,
        [LocalizedDescription(StringID.Enum_Swath_CapturingAIMMSWind)]
        CapturingWind = 5,
        /// <summary>
        /// Unknown is 6, the highest value, so any new state placed before it renumbers it.
        /// </summary>
        [LocalizedDescription(StringID.Enum_State_NotYetInitialized)]
        Unknown = 6,
    }
}
