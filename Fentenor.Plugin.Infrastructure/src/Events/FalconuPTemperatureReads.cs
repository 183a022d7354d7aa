/*
 * Declares four Prism pub/sub events, each publishing one Single value, so subscribers can follow
 * each numbered temperature reading separately.
 */
using Prism.Events;
using System;

namespace Fentenor.Plugin.Infrastructure.Events
{
  public class CAN_Rx_FalconuPTemperature0Event : PubSubEvent<Single> { }

  public class CAN_Rx_FalconuPTemperature1Event : PubSubEvent<Single> { }

  public class CAN_Rx_FalconuPTemperature2Event : PubSubEvent<Single> { }

  public class CAN_Rx_FalconuPTemperature3Event : PubSubEvent<Single> { }
}
