/*
 * Lists spreader guidance states with explicit values 1 to 57; no member is 0, so a default or
 * zeroed E_SwathState matches no name, and Unknown (6) has to be set explicitly.
 */
using Fentenor.Languages;

namespace Fentenor.Enums
{
    /// <summary>
    /// State of a spreader when guiding a task
    /// </summary>
    public enum E_SwathState
    {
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
        /// Unknown is 6, neither zero nor the last value; the members after it continue from 7 and
        /// have no description attribute.
        /// </summary>
        [LocalizedDescription(StringID.Enum_State_NotYetInitialized)]
        Unknown = 6,
        Navigating = 7,
        Inactive = 8,
        Closed = 9,
        Aircraft = 10,
        Target = 11,
        Set = 12,
        StateToggle = 13,
        /// <summary>
        /// Active (14), ACTIVE_STATE (17) and Applying (55) are distinct values, so a comparison
        /// must name the exact member it means.
        /// </summary>
        Active = 14,
        IdleAuto = 15,
        NONE_STATE = 16,
        ACTIVE_STATE = 17,
        INITIALIZED_STATE = 18,
        DONE_STATE = 19,
        GENERATED_OPTIMAL_LINE_STATE = 20,
        OneMark = 21,
        TakingPic = 22,
        TakingMark = 23,
        CountingSwaths = 24,
        Deadhead_Divert = 25,
        Before_Applying_Swath = 26,
        Applying_Swath = 27,
        PatternRecordingApplyOffsetMode = 28,
        EnterAB = 29,
        SwathingAndOn = 30,
        SwathingAndOff = 31,
        StandbyAndOn = 32,
        Priming = 33,
        StandbyAndSpecialBypass = 34,
        WaitingInitializationStart = 35,
        /// <summary>
        /// Swathing (36), SwathingInPattern (41) and swath_A (44) also differ; checking for one
        /// does not match the others.
        /// </summary>
        Swathing = 36,
        WaitingForPreviousSwathRevisit = 37,
        Complete = 38,
        Ready = 39,
        SwathingCompleted = 40,
        SwathingInPattern = 41,
        SwathingPaused = 42,
        NotSwathing = 43,
        swath_A = 44,
        swath_B2B = 45,
        CFIELD = 46,
        PreRacetrack = 47,
        INBETWEEN = 48,
        BETWEEN = 49,
        ON = 50,
        Up = 51,
        Down = 52,
        Lost = 53,
        AdjacentApplying = 54,
        Applying = 55,
        ExtensionApplying = 56,
        Ferrying = 57,
    }
}
