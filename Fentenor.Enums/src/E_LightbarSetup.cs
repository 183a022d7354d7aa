/*
 * Setup kinds numbered 0x00 to 0x06, with no gaps or attributes.
 */
namespace Fentenor.Enums
{
    public enum E_LightbarSetup : int
    {
        MatrixSetup = 0x00,
        MatrixValueLimits = 0x01,
        RGBSetup = 0x02,
        RGBLevelingValues = 0x03,
        AgLaserOffset = 0x04,
        MatrixOverrideSetup = 0x05,
        GateLevelSetup = 0x06,
    }
}
