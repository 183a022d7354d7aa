/*
 * Identifies pattern kinds by explicit, non-contiguous codes, so declaration order means nothing
 * and only the numbers matter. The first group, BackToBack through Flex, carries localized
 * description strings. The plain group, from None (35) to ABLine (120), has none. The final group
 * is made of aliases that reuse earlier values with the same strings.
 */
using Fentenor.Languages;

namespace Fentenor.Enums
{
    public enum E_PatternType
    {
        [LocalizedDescription("Enum_Pattern_BackToBack")]
        BackToBack = 0,
        [LocalizedDescription("Enum_Pattern_BackToBackMulti")]
        BackToBackMulti = 11,
        [LocalizedDescription("Enum_Pattern_BackToBackSkip")]
        BackToBackSkip = 12,

        /// <summary>
        /// The _DONOTUSE members still hold 1 and 3. C# accepts duplicate enum values, so a new
        /// member given 1 or 3 would silently become their alias rather than fail to compile.
        /// </summary>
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
        Flex = 34,
        /// <summary>
        /// None is 35, not 0, so default(E_PatternType) is BackToBack. The numbers skip ranges such
        /// as 36 to 49, 51 to 52, 61 to 68, 86, 90 to 104 and 107 to 111.
        /// </summary>
        None = 35,
        AB = 50,
        ABSwath = 53,
        Point2Point = 54,
        AorB2B = 55,
        B2BSwath = 56,
        Guarded = 57,
        Follow = 58,
        AngledLand = 59,
        Longlands = 60,
        FERRY = 69,
        RoundAndRound = 70,
        ReverseRoundAndRound = 71,
        Spot_Turf = 72,
        Spray_Loop = 73,
        ZigZag = 74,
        Body_Gibs = 75,
        Curve_Gibs = 76,
        Center = 77,
        REGULAR = 78,
        REPLICA_IN = 79,
        REPLICA_OUT = 80,
        POLY_TURN = 81,
        PARALLEL = 82,
        SPRING_LOADED_POINT_TO_POINT = 83,
        END_TO_END = 84,
        Fixed = 85,
        SprayDynamic = 87,
        SprayDynamicWithDropdown = 88,
        PrecisionDynamicCenterPointPivot = 89,
        DEFINEDAB3 = 105,
        CIRCLE1 = 106,
        LastPoly = 112,
        TwoPointPoly = 113,
        Pivot = 114,
        Circle = 115,
        Ellipse = 116,
        GuidePath = 117,
        InsideOutside = 118,
        Curved = 119,
        ABLine = 120,
        /// <summary>
        /// Each alias equals its target: for example QuickAB == QuickTrackX == 20 and BacktoBack ==
        /// BackToBack == 0. ToString on an aliased value may return either name.
        /// </summary>
        [LocalizedDescription("Enum_Pattern_Flex")]
        FlexiPattern = Flex,
        [LocalizedDescription("Enum_Pattern_BackToBackMulti")]
        MultiB2B = BackToBackMulti,
        [LocalizedDescription("Enum_Pattern_QuickTrackX")]
        QuickTrackXSwaths = QuickTrackX,
        [LocalizedDescription("Enum_Pattern_Flex")]
        Flexible = Flex,
        [LocalizedDescription("Enum_Pattern_BackToBack")]
        BacktoBack = BackToBack,
        [LocalizedDescription("Enum_Pattern_BackToBackMulti")]
        BacktoBackMulti = BackToBackMulti,
        [LocalizedDescription("Enum_Pattern_BackToBackSkip")]
        BacktoBackSkip = BackToBackSkip,
        [LocalizedDescription("Enum_Pattern_Racetrack")]
        RaceTrack = Racetrack,
        [LocalizedDescription("Enum_Pattern_ReverseRacetrack")]
        RaceTrackReverse = ReverseRacetrack,
        [LocalizedDescription("Enum_Pattern_QuickTrackX")]
        QuickAB = QuickTrackX,
        [LocalizedDescription("Enum_Pattern_QuickRacetrack")]
        QuickRaceTrack = QuickRacetrack,
        [LocalizedDescription("Enum_Pattern_BackToBackSkip")]
        BackToBackSkipPass = BackToBackSkip,
        [LocalizedDescription("Enum_Pattern_QuickRacetrack")]
        RaceTrackQuick = QuickRacetrack
    }
}
