/*
 * Declares a Prism event whose subscribers receive a single byte payload.
 */
using Prism.Events;


namespace Fentenor.Plugin.Infrastructure.Events
{
    public class CAN_Rx_TranslandFireII_Event : PubSubEvent<byte> { }
}
