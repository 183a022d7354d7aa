/*
 * Screen display modes: Normal 0, Dark 1 and Auto 2 with localized keys, then FlyingMode 3 and
 * eScreenFull 4 with none. Night is an alias of Dark.
 */
namespace Fentenor.Enums
{
    public enum E_ScreenDisplayMode
    {
        [LocalizedDescription("Enum_Screen_Normal")]
        Normal = 0,

        [LocalizedDescription("Enum_Screen_Dark")]
        Dark,

        [LocalizedDescription("Enum_Screen_Auto")]
        Auto,
        FlyingMode,
        eScreenFull,
        [LocalizedDescription("Enum_Screen_Dark")]
        Night = Dark
        
    }


}
