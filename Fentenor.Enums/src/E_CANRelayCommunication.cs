namespace Fentenor.Enums
{
    /// <summary>
    /// Second subtype byte after E_CANDataSubType.MessageTypeRelayControl. The firmware's numbers
    /// for these codes are not in the code; they are numbered from 0 in the order the code first
    /// uses them.
    /// </summary>
    public enum E_CANRelayCommunication
    {
        Falcon_RelayCommunication_ControlRequest = 0,
    }
}
