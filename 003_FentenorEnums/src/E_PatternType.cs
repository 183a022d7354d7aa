using Fentenor.Languages;

namespace Fentenor.Enums
{
    /// <summary>
    /// Values are not in declaration order and have gaps. The two members marked DONOTUSE keep 1
    /// and 3 so those numbers are not reused, and new patterns need values that no existing member
    /// already has.
    /// </summary>
    public enum E_PatternType
    {
        [LocalizedDescription("Enum_Pattern_BackToBack")]
        BackToBack = 0,
        [LocalizedDescription("Enum_Pattern_BackToBackMulti")]
        BackToBackMulti = 11,
        [LocalizedDescription("Enum_Pattern_BackToBackSkip")]
        BackToBackSkip = 12,

        [LocalizedDescription("Enum_Pattern_RacetrackOnce")]
        RacetrackOnce_DONOTUSE = 1,
        [LocalizedDescription("Enum_Pattern_Racetrack")]
        Racetrack = 30,
        [LocalizedDescription("Enum_Pattern_QuickRacetrackOnce")]
        QuickRacetrackOnce_DONOTUSE = 3,
        [LocalizedDescription("Enum_Pattern_QuickRacetrack")]
        QuickRacetrack = 33,
        [LocalizedDescription("Enum_Pattern_ReverseRacetrack")]
        ReverseRacetrack = 4,
        [LocalizedDescription("Enum_Pattern_QuickTrackX")]
        QuickTrackX = 20,
        [LocalizedDescription("Enum_Pattern_Squeeze")]
        Squeeze = 2,
        [LocalizedDescription("Enum_Pattern_Expand")]
        Expand = 5,
        [LocalizedDescription("Enum_Pattern_Flex")]
        Flex = 34
    }
}
