/*
 * Lightbar colours numbered 0 to 20, with description keys on most. Off sits at 7, between the
 * full colours 0 to 6 and the half colours 8 to 12.
 */
namespace Fentenor.Enums
{
    public enum E_LightbarL8RGBColor : int
    {
        [LocalizedDescription("Global_Text_White")]  White = 0,
        [LocalizedDescription("Global_Text_Red")]  Red = 1,
        [LocalizedDescription("Global_Text_Orange")]  Orange = 2,
        [LocalizedDescription("Global_Text_Yellow")]  Yellow = 3,
        [LocalizedDescription("Global_Text_Green")]  Green = 4,
        [LocalizedDescription("Global_Text_Blue")]  Blue = 5,
        [LocalizedDescription("Global_Text_Purple")]  Purple = 6,
        [LocalizedDescription("Global_Text_Off")]  Off = 7,
        /// <summary>
        /// The half colours 8 to 12 cover white, red, orange, blue and purple only, with no half
        /// yellow or green. Their keys use Dim rather than Half.
        /// </summary>
        [LocalizedDescription("Global_Text_DimWhite")]  HalfWhite = 8,
        [LocalizedDescription("Global_Text_DimRed")]  HalfRed = 9,
        [LocalizedDescription("Global_Text_DimOrange")]  HalfOrange = 10,
        [LocalizedDescription("Global_Text_DimBlue")]  HalfBlue = 11,
        [LocalizedDescription("Global_Text_DimPurple")]  HalfPurple = 12,
        /// <summary>
        /// Violet, Teal and Amber have no description attribute.
        /// </summary>
        Violet = 13,
        /// <summary>
        /// From here the attributes sit on their own line, which does not change the member they
        /// apply to.
        /// </summary>
        [LocalizedDescription("Global_Text_DarkGreen")]
        DarkGreen = 14,
        [LocalizedDescription("Global_Text_LightBlue")]
        LightBlue = 15,
        Teal = 16,
        [LocalizedDescription("Global_Text_DarkGray")]
        DarkGray = 17,
        [LocalizedDescription("Global_Text_Gray")]
        Gray = 18,
        [LocalizedDescription("Global_Text_Gold")]
        Gold = 19,
        Amber = 20,
    }
}
