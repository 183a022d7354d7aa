namespace Fentenor.Enums
{
    /// <summary>
    /// Second subtype byte after E_DisplaySubMsg.eSetLEDData; byte 2 then selects the lamp
    /// (E_DisplayLEDID), byte 3 the pattern and byte 4 the colour.
    /// </summary>
    public enum E_LEDSubMsg
    {
        eSetLedState = 0
    }
}
