/*
 * Declares eight Prism events for Falcon flow, and each carries a raw byte array that subscribers
 * decode for themselves.
 */
using Prism.Events;

namespace Fentenor.Plugin.Infrastructure.Events
{
    public class CAN_Rx_FalconFlowValveStatusEvent : PubSubEvent<byte[]> { }
    public class CAN_Rx_FalconFlowStatusEvent : PubSubEvent<byte[]> { }
    public class CAN_Rx_FalconFlowAckEvent : PubSubEvent<byte[]> { }
    public class CAN_Rx_FalconFlowActualRatesEvent : PubSubEvent<byte[]> { }
    /// <summary>
    /// Header info and header data are separate types, so subscribing to one never delivers the
    /// other.
    /// </summary>
    public class CAN_Rx_FalconFlowECUHeaderInfoEvent : PubSubEvent<byte[]> { }
    public class CAN_Rx_FalconFlowECUHeaderDataEvent : PubSubEvent<byte[]> { }
    public class CAN_Rx_FalconFlowSWHeaderInfoEvent : PubSubEvent<byte[]> { }
    public class CAN_Rx_FalconFlowSWHeaderDataEvent : PubSubEvent<byte[]> { }

}
