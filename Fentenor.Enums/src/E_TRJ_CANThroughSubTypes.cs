namespace Fentenor.Enums
{
    /// <summary>
    /// First subtype byte of the setup frames (message type 1) passed through the Falcon uP. The
    /// firmware's numbers for these codes are not in the code; they are numbered from 0 in the
    /// order the code first uses them.
    /// </summary>
    public enum E_TRJ_CANThroughSubTypes
    {
        SetupControl = 0,
        FlowTuning,
    }
}
