/*
 * Lists orientation modes as contiguous values 0 to 10. Only ABLineUp, CourseUp and NorthUp carry
 * LocalizedDescription identifiers, and NorthUp is 2 here but 6 in E_ScreenMotion.
 */
using Fentenor.Languages;

namespace Fentenor.Enums
{
    public enum E_ScreenOrientation
    {
        [LocalizedDescription("Enum_Screen_ABLineUp")]
        ABLineUp = 0,

        [LocalizedDescription("Enum_Screen_CourseUp")]
        CourseUp = 1,

        [LocalizedDescription("Enum_Screen_NorthUp")]
        NorthUp = 2,

        eWindowsAuto = 3,

        LandscapeLeft = 4,

        LandscapeRight = 5,

        PortraitLeft = 6,

        FineAlignment = 7,

        TrackOffset = 8,

        NorthFacingFlying = 9,

        FlyingFacingNorth = 10,
    }
}
