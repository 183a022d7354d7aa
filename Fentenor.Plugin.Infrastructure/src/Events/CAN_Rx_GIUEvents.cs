/*
 * Declares Prism events for the GIU. The payloads are raw byte arrays, single bytes, one char, or
 * nothing for the alive event.
 */
using Prism.Events;

namespace Fentenor.Plugin.Infrastructure.Events
{
    public class CAN_Rx_GIUProgramMemoryEvent : PubSubEvent<byte[]> { }
    public class CAN_Rx_GIUAliveEvent : PubSubEvent { }
    public class CAN_Rx_GIUDecoderConfirmationEvent : PubSubEvent<byte> { }
    /// <summary>
    /// Each publish carries a single char.
    /// </summary>
    public class CAN_Rx_GIUCharOutput : PubSubEvent<char> { }
    public class CAN_Rx_GIUStatusEvent : PubSubEvent<byte[]> { }
    public class CAN_Rx_GIUFirmwareEvent : PubSubEvent<byte[]> { }
    /// <summary>
    /// The plain ack carries one byte, while the ack with data below carries a byte array.
    /// </summary>
    public class CAN_Rx_GIUCommandAckEvent : PubSubEvent<byte> { }
    public class CAN_Rx_GIUCommandAckWithDataEvent : PubSubEvent<byte[]> { }
}
