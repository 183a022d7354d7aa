using Fentenor.Languages;

namespace Fentenor.Enums
{
    public enum E_PatternDirection
    {
        [LocalizedDescription("Enum_Pattern_Left")]
        Left = 0,
        [LocalizedDescription("Enum_Pattern_Right")]
        Right = 1,
        TrackBased = Left,
        AntiTrackBased = Right,
        Up = Left,
        Down = Right
    }
}
