/*
 * Centre styles for RGB bars. Values 0 to 4 have description keys, and the LVL entries, 5 to 9,
 * have none.
 */
namespace Fentenor.Enums
{
    public enum E_LightbarRGBCenterCenterStyle : int
    {
        [LocalizedDescription("Enum_Lightbar_TopBarCentered")]  Top = 0,
        [LocalizedDescription("Enum_Lightbar_BottomBarCentered")]  Bottom = 1,
        [LocalizedDescription("Enum_Lightbar_BothBarsCentered")]  Anded = 2,
        [LocalizedDescription("Enum_Lightbar_AlwaysOn")]  AlwaysOn = 3,
        [LocalizedDescription("Enum_Lightbar_AlwaysOff")]  AlwaysOff = 4,
        LVL_0 = 5,
        LVL_1 = 6,
        LVL_2 = 7,
        /// <summary>
        /// LVL_4 is 8 and LVL_3 is 9, so the level numbers in the names do not follow the values.
        /// </summary>
        LVL_4 = 8,
        LVL_3 = 9,
    }
}
