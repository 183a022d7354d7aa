/*
 * Declares Prism events for the legacy IF. Every type here carries a raw byte array except
 * TurnsOffAck.
 */
using Prism.Events;

namespace Fentenor.Plugin.Infrastructure.Events
{
    public class CAN_Rx_LegacyIF_PDNT_Event : PubSubEvent<byte[]> { }
    public class CAN_Rx_LegacyIF_Version_Event : PubSubEvent<byte[]> { }
    public class CAN_Rx_LegacyIF_FC_Event : PubSubEvent<byte[]> { }
    public class CAN_Rx_LegacyIF_OpenAck_Event : PubSubEvent<byte[]> { }
    public class CAN_Rx_LegacyIF_CloseAck_Event : PubSubEvent<byte[]> { }
    /// <summary>
    /// This is the only ack here with no payload, so its subscribers get no data, unlike the open,
    /// close, turns-on and goto acks.
    /// </summary>
    public class CAN_Rx_LegacyIF_TurnsOffAck_Event : PubSubEvent { }
    public class CAN_Rx_LegacyIF_TurnsOnAck_Event : PubSubEvent<byte[]> { }
    public class CAN_Rx_LegacyIF_GotoADAck_Event : PubSubEvent<byte[]> { }

}
