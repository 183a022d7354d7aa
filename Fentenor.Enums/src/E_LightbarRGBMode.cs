/*
 * RGB modes in hex. There is no value 1, so None (0) is followed by Discrete (2).
 */
namespace Fentenor.Enums
{
    public enum E_LightbarRGBMode : int
    {
        None = 0x00,
        Discrete = 0x02,
        Leveling = 0x03,
        Chase = 0x04,
        StandardCircle = 0x05,
        Xtrack = 0x06,
        AOI = 0x07,
        XtrackAOICenter = 0x08,
        BottomCornerMode = 0x09,
        GuidanceRelativeBearingMode = 0x0A,
    }
}
