/*
 * Declares Prism events for the lightbar: heartbeat as a float, versions as arrays, and alive and
 * decoder confirmation with no payload.
 */
using Prism.Events;

namespace Fentenor.Plugin.Infrastructure.Events
{
    public class CAN_Rx_LightbarHeartbeatEvent : PubSubEvent<float> { }
    public class CAN_Rx_LightbarAliveEvent : PubSubEvent { }
    /// <summary>
    /// The current firmware version carries int[], while the old one below carries byte[].
    /// </summary>
    public class CAN_Rx_LightbarFirmwareVersionEvent : PubSubEvent<int[]> { }
    public class CAN_Rx_LightbarFirmwareVersionOldEvent : PubSubEvent<byte[]> { }
    public class CAN_Rx_LightbarHardwareVersionEvent : PubSubEvent<byte[]> { }
    public class CAN_Rx_LightbarDecoderConfirmationEvent : PubSubEvent { }
}
