/*
 * Declares a Prism event whose subscribers receive a byte array payload.
 */
using Prism.Events;

namespace Fentenor.Plugin.Infrastructure.Events
{
    public class CAN_Rx_AIMMSCPSProgramMemoryEvent : PubSubEvent<byte[]> { }
}
