using Fentenor.Languages;

namespace Fentenor.Enums
{
    /// <summary>
    /// Hearbeating status for the TL Electric Gate
    /// </summary>
    public enum E_TLEGHeartbeatingStatus
    {
        /// <summary>
        /// no heartbeat has been received
        /// </summary>
        None,
        /// <summary>
        /// heartbeat has been received but initial reset hasn't been sent yet
        /// </summary>
        HeartbeatButNoInitialReset,
        /// <summary>
        /// we're communicating just fine
        /// </summary>
        Heartbeating,
        /// <summary>
        /// heartbeats have fallen slight behind
        /// </summary>
        LateHeartbeat,
        /// <summary>
        /// This is an error that the TLEG can never get state information or send off commands
        /// </summary>
        LostHeartbeat,
        /// <summary>
        /// The TLEG just got turn off and we're notifying it
        /// </summary>
        LostHeartbeatAndCANDisabled,
        eTLEG_Connected = Heartbeating,
        Good = Heartbeating,
        TaskmaticGateGPSed = Heartbeating,
    }
}
