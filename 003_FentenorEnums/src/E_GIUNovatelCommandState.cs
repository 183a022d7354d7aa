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
        Idle,
        CommandCompose,
        S0_Send,
        SendCommand,
        RxAckedSentUnLogRequestOfRx,
        RxLogTxUnLog,
        RxLogTxUnLogRxAcked,
        RxAckedSendString,
        NovatelState_EmptyCommand,
        NovatelState_NewCommand,
        NovatelState_Sending,
        NovatelState_Receiving,
        NovatelState_WillGetNewCommandWhenFinished,
        ReadyForCommand,
    }
}
