namespace Fentenor.Enums
{
    /// <summary>
    /// Second subtype byte after E_TRJ_CANThroughSubTypes.SetupControl. The firmware's numbers for
    /// these codes are not in the code; they are numbered from 0 in the order the code first uses
    /// them.
    /// </summary>
    public enum E_TRJ_SetupControllerSubType
    {
        Enable = 0,
        COMPort,
        COMOptions,
        ExtCAN,
    }
}
