/*
 * Only Left (0) and Right (1) exist as values. TrackBased and Up alias Left, and AntiTrackBased
 * and Down alias Right, so a switch cannot list both an alias and its target as cases.
 */
using Fentenor.Languages;

namespace Fentenor.Enums
{
    public enum E_PatternDirection
    {
        [LocalizedDescription("Enum_Pattern_Left")]
        Left = 0,
        [LocalizedDescription("Enum_Pattern_Right")]
        Right = 1,
        [LocalizedDescription("Enum_Pattern_Left")]
        TrackBased = Left,
        [LocalizedDescription("Enum_Pattern_Right")]
        AntiTrackBased = Right,
        [LocalizedDescription("Enum_Pattern_Left")]
        Up = Left,
        [LocalizedDescription("Enum_Pattern_Right")]
        Down = Right
    }
}
