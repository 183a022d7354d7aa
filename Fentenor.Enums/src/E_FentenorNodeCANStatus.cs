namespace Fentenor.Enums
{
    /// <summary>
    /// Node state on CAN. None is 0 and means no message has been seen yet.
    /// </summary>
    public enum E_FentenorNodeCANStatus
    {
        None = 0,
        AliveReceived,
        DecodeAcknowledged,
        HeartbeatWithoutAlive
    }
}
