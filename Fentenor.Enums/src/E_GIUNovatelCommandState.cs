/*
 * Names the states of a command exchange. Several later members are aliases that reuse the value
 * of an earlier member instead of taking new values.
 */
namespace Fentenor.Enums
{
    public enum E_GIUNovatelCommandState
    {
        None = 0,
        ReadyToStart,   //Ready to send/resend command X
        WaitingInitAck,
        WaitingSendAck,
        WaitingGoAck,
        Idle,
        RxAckedSentUnLogRequestOfRx,
        RxLogTxUnLog,
        RxLogTxUnLogRxAcked,
        RxAckedSendString,
        NovatelState_NewCommand,
        NovatelState_Receiving,
        NovatelState_WillGetNewCommandWhenFinished,
        ReadyForCommand,
        /// <summary>
        /// CommandCompose, SendCommand and S0_Send all equal NovatelState_NewCommand, so they
        /// compare equal and a switch cannot have separate cases for them.
        /// </summary>
        CommandCompose = NovatelState_NewCommand,
        SendCommand = NovatelState_NewCommand,
        S0_Send = NovatelState_NewCommand,
        NovatelState_Sending = RxLogTxUnLogRxAcked,
        NovatelState_EmptyCommand = None,
    }
}
