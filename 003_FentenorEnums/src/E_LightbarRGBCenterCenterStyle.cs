namespace Fentenor.Enums
{
    public enum E_LightbarRGBCenterCenterStyle : int
    {
        /// <summary>
        /// Anded is 2 and stands for both bars centred.
        /// </summary>
        [LocalizedDescription("Enum_Lightbar_TopBarCentered")]  Top = 0,
        [LocalizedDescription("Enum_Lightbar_BottomBarCentered")]  Bottom = 1,
        [LocalizedDescription("Enum_Lightbar_BothBarsCentered")]  Anded = 2,
        [LocalizedDescription("Enum_Lightbar_AlwaysOn")]  AlwaysOn = 3,
        [LocalizedDescription("Enum_Lightbar_AlwaysOff")]  AlwaysOff = 4,
    }
}
