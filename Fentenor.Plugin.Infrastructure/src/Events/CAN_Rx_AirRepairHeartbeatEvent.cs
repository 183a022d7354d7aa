/*
 * Declares a Prism event with no payload; publishing it only signals subscribers.
 */
using Fentenor.Model;
using Prism.Events;

namespace Fentenor.Plugin.Infrastructure.Events
{
    public class CAN_Rx_AirRepairHeartbeatEvent : PubSubEvent { } // Air Repair heartbeat
}
