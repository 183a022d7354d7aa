/*
 * Declares Prism pub/sub events: the read event publishes a byte array, and the write event
 * publishes no payload.
 */
using Prism.Events;
using Fentenor.Model;

namespace Fentenor.Plugin.Infrastructure.Events
{
  public class CAN_Rx_AIMMSCPSReadFlashWordEvent : PubSubEvent<byte[]> { }

  public class CAN_Rx_AIMMSCPSWriteFlashWordEvent : PubSubEvent {
  }

}
