/*
 * Lightbar-wide actions numbered 0 to 8 with no gaps, three of which start, stop or pause an LED
 * test.
 */
namespace Fentenor.Enums
{
    public enum E_LightbarGlobalDoAction : int
    {
        Reset = 0,
        StartLEDTest = 1,
        StopLEDTest = 2,
        PauseLEDTest = 3,
        ReturnVersion = 4,
        DisplayVersion = 5,
        ShowShutdown = 6,
        SetDimming = 7,
        StartDebugSerial = 8,
    }
}
