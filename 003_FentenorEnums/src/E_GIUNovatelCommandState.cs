namespace Fentenor.Enums
{
    /// <summary>
    /// Ack-wait states for one command exchange; each Waiting state holds until its reply arrives,
    /// and ReadyToStart allows sending or resending.
    /// </summary>
    public enum E_GIUNovatelCommandState
    {
        None = 0,
        ReadyToStart,   //Ready to send/resend command X
        WaitingInitAck,
        WaitingSendAck,
        WaitingGoAck,
    }
}
