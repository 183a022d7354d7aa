namespace Fentenor.Enums
{
    /// <summary>
    /// Second subtype byte after E_TRJ_CANThroughSubTypes.FlowTuning. The firmware's numbers for
    /// these codes are not in the code; they are numbered from 0 in the order the code first uses
    /// them.
    /// </summary>
    public enum E_TRJ_FlowTuningSubType
    {
        SetDriveLevel = 0,
        SetConfig,
        GateMode,
    }
}
