/*
 * Lightbar colour schemes numbered 0 to 14. Standard and the four mostly-one-colour schemes, 0 to
 * 4, have description keys.
 */
namespace Fentenor.Enums
{
    public enum E_LightbarColorScheme : int
    {
        [LocalizedDescription("Enum_Lightbar_Standard")]  Standard = 0,
        [LocalizedDescription("Enums_Color_MostlyGreen")]  Green = 1,
        [LocalizedDescription("Enums_Color_MostlyRed")]  Red = 2,
        [LocalizedDescription("Enums_Color_MostlyBlue")]  Blue = 3,
        [LocalizedDescription("Enums_Color_MostlyWhite")]  White = 4,
        /// <summary>
        /// Values 5 to 14 have no description attribute. The numbers in Active_76, Night_Option_56
        /// and Night_Option_65 differ from their values 7, 8 and 9.
        /// </summary>
        Day = 5,
        Night = 6,
        Active_76 = 7,
        Night_Option_56 = 8,
        Night_Option_65 = 9,
        One_Color_Scheme = 10,
        Symmetric = 11,
        Inner_Accent = 12,
        Full_Gradient = 13,
        NiteLite_Special = 14,
    }
}
