/*
 * Top and bottom display choices numbered 0 to 16. Description keys appear on 0 to 4 and on the
 * NONE alias.
 */
namespace Fentenor.Enums
{
    public enum E_LightbarTopBotttomDisplay : int
    {
        [LocalizedDescription("Global_Text_None")]  None = 0,
        [LocalizedDescription("LightbarDisp_Label_XTrackOffset")]  Xtrack = 1,
        [LocalizedDescription("Enum_Lightbar_AOIOffset")]  AOI = 2,
        [LocalizedDescription("Enum_Lightbar_GuidanceOffset")]  GuidanceRelativeBearing = 3,
        /// <summary>
        /// Still holds 4 despite its suffix. Because every value is explicit, removing it would
        /// leave a gap without shifting later values.
        /// </summary>
        [LocalizedDescription("Enum_Lightbar_HeadingToWaypointOffset")]  RelativeHeadingToPin_Obsolete = 4,
        LIMIT = 5,
        BLINK_TOP = 6,
        BLINK_BOTTOM = 7,
        NOTHING = 8,
        Application_Rate = 9,
        TOPCENTER_SIDELR = 10,
        DIGIT_BLOCK_CENTER_100 = 11,
        BOTTOMCENTER_SIDELR = 12,
        DEVTest_RGB_Encrypted_Route = 13,
        RouteErrorDirection = 14,
        TopBottomRedWhiteBlue = 15,
        VariableRedWhiteOnly = 16,
        /// <summary>
        /// NONE aliases None at 0 with the same key, so parsing either name gives 0.
        /// </summary>
        [LocalizedDescription("Global_Text_None")] NONE = None,
    }
}
