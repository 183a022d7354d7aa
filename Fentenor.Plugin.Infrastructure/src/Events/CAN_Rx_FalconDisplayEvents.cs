/*
 * Declares Prism events for the Falcon display. Alive, decoder confirmation and encoder button
 * events carry no payload, while the others carry data.
 */
using Prism.Events;

namespace Fentenor.Plugin.Infrastructure.Events
{
    public class CAN_Rx_FalconDisplayAliveEvent : PubSubEvent { }
    public class CAN_Rx_FalconDisplayDecoderConfirmationEvent : PubSubEvent { }
    /// <summary>
    /// The heartbeat payload is an untyped object array, so its element types and order are set by
    /// the publisher.
    /// </summary>
    public class CAN_Rx_FalconDisplayHeartbeatEvent : PubSubEvent<object[]> { }
    public class CAN_Rx_FalconDisplayFirmwareVersionEvent : PubSubEvent<int[]> { }
    public class CAN_Rx_FalconDisplayHardwareVersionEvent : PubSubEvent<int[]> { }
    public class CAN_Rx_FalconDisplayEncoderButtonUp : PubSubEvent { }
    public class CAN_Rx_FalconDisplayEncoderButtonDown : PubSubEvent { }
    public class CAN_Rx_FalconDisplayTemperatureEvent : PubSubEvent<float> { }
}
