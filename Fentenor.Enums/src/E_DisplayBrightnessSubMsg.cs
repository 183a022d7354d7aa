namespace Fentenor.Enums
{
    /// <summary>
    /// Second subtype byte after E_DisplaySubMsg.eSetBrightness.
    /// </summary>
    public enum E_DisplayBrightnessSubMsg
    {
        eSetBrightness = 0
    }
}
