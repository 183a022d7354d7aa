namespace Fentenor.Enums
{
    public enum E_LightbarTopBotttomDisplay : int
    {
        [LocalizedDescription("Global_Text_None")]  None = 0,
        [LocalizedDescription("LightbarDisp_Label_XTrackOffset")]  Xtrack = 1,
        [LocalizedDescription("Enum_Lightbar_AOIOffset")]  AOI = 2,
        [LocalizedDescription("Enum_Lightbar_GuidanceOffset")]  GuidanceRelativeBearing = 3,
        /// <summary>
        /// The obsolete entry keeps code 4.
        /// </summary>
        [LocalizedDescription("Enum_Lightbar_HeadingToWaypointOffset")]  RelativeHeadingToPin_Obsolete = 4,
    }
}
