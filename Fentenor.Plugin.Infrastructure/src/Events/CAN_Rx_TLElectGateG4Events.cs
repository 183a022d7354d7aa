using Prism.Events;

namespace Fentenor.Plugin.Infrastructure.Events
{
    // General Status and Warnings
    public class CAN_Rx_TLElectGateG4VersionStatusAndWarningsEvent : PubSubEvent<byte[]> { }

    // Version Info
    public class CAN_Rx_TLElectGateG4VersionInfoEvent : PubSubEvent<byte[]> { }
}
