namespace Fentenor.Enums
{
    /// <summary>
    /// Second subtype byte after E_CANDataSubType.DirectInterface, a direct command to the IF3
    /// flow controller. The firmware's numbers for these codes are not in the code; they are
    /// numbered from 0 in the order the code first uses them.
    /// </summary>
    public enum E_IF3DirectCommands
    {
        CmdSetFlowMode = 0,
        CmndPrimaryTrimPercentEvent,
        CmdSetSwathWidth,
        CmdPrimaryOnOffSetpointEvent,
    }
}
