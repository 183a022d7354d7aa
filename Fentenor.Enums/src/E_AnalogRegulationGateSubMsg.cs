namespace Fentenor.Enums
{
    /// <summary>
    /// Subtype byte of the analog regulation gate frame (message type 6) to the display. The
    /// firmware's numbers for these codes are not in the code; they are numbered from 0 in the
    /// order the code first uses them.
    /// </summary>
    public enum E_AnalogRegulationGateSubMsg
    {
        eSetGateData = 0,
    }
}
