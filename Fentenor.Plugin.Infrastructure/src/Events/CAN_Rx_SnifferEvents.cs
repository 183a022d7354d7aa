/*
 * Declares two Prism events for the sniffer, and each carries a raw byte array.
 */
using Prism.Events;

namespace Fentenor.Plugin.Infrastructure.Events
{
    public class CAN_Rx_SnifferUSBStatus : PubSubEvent<byte[]> { }
    public class CAN_Rx_SnifferErrorStatus : PubSubEvent<byte[]> { }
}
