/*
 * Payload-free Prism events for the devices setup screens, from the boom and liquid controllers to
 * gate, spreader and input/output setup. Each derives from the non-generic PubSubEvent, so Publish
 * takes no argument and a subscriber must read any state it needs from elsewhere.
 */
namespace Fentenor.Plugin.Infrastructure.Events {
    using Prism.Events;

    /// <summary>
    /// This is a separate type from the device-specific events below, so publishing it reaches only
    /// its own subscribers.
    /// </summary>
    public class DevicesViewUpdateEvent : PubSubEvent { }
    public class DevicesAgLaserViewUpdateEvent : PubSubEvent { }
    public class DevicesAircraftSetupViewUpdateEvent : PubSubEvent { }
    public class DevicesBoomControlsViewUpdateEvent : PubSubEvent { }
    public class DevicesFalconDevicesAdvancedViewUpdateEvent : PubSubEvent { }
    public class DevicesLiquidAccessoriesViewUpdateEvent : PubSubEvent { }
    public class DevicesLiquidAdvancedViewUpdateEvent : PubSubEvent { }
    public class DevicesLiquidControllerViewUpdateEvent : PubSubEvent { }
    public class DevicesAIMMSViewUpdateEvent : PubSubEvent { }
    public class DevicesMicronairViewUpdateEvent : PubSubEvent { }
    public class DevicesInitialGateSetupViewUpdateEvent : PubSubEvent { }
    public class DevicesElectricGateSetupViewUpdateEvent : PubSubEvent { }
    public class DevicesMeterateSetupViewUpdateEvent : PubSubEvent { }
    public class DevicesSpreaderSetupViewUpdateEvent : PubSubEvent { }
    public class DevicesInputViewUpdateEvent : PubSubEvent { }
    public class DevicesOutputViewUpdateEvent : PubSubEvent { }
}
