/*
 * Declares Prism event types for the application, flow-control, dispersal, hopper, offset, wind
 * and data screens, and none of them carries a payload. A publisher gets one through the event
 * aggregator's GetEvent<T>() and calls Publish(), and the current subscribers of that exact type
 * run. The aggregator does not relate these classes to each other, so subscribing to
 * ApplicationViewUpdateEvent does not catch the more specific ones.
 */
namespace Fentenor.Plugin.Infrastructure.Events {
    using Prism.Events;

    public class ApplicationViewUpdateEvent : PubSubEvent { }
    public class ApplicationBoomDispersalViewUpdateEvent : PubSubEvent { }
    public class ApplicationDryControlSettingsViewUpdateEvent : PubSubEvent { }
    public class ApplicationFlowControlDryGateViewUpdateEvent : PubSubEvent { }
    public class ApplicationFlowControlDryMeteredViewUpdateEvent : PubSubEvent { }
    public class ApplicationFlowControlDrySeederPlateViewUpdateEvent : PubSubEvent { }
    public class ApplicationFlowControlLiquidDualViewUpdateEvent : PubSubEvent { }
    public class ApplicationFlowControlLiquidViewUpdateEvent : PubSubEvent { }
    public class ApplicationFlowControlFireViewUpdateEvent : PubSubEvent { }
    public class ApplicationFlowControlNoneViewUpdateEvent : PubSubEvent { }
    public class ApplicationGateDispersalViewUpdateEvent : PubSubEvent { }
    public class ApplicationMeteredDispersalViewUpdateEvent : PubSubEvent { }
    public class ApplicationHopperViewUpdateEvent : PubSubEvent { }
    public class ApplicationOffsetViewUpdateEvent : PubSubEvent { }
    public class CurrentWindViewUpdateEvent : PubSubEvent { }
    public class DataViewUpdateEvent : PubSubEvent { }
    public class DataLogExportViewUpdateEvent : PubSubEvent { }
    public class DataCloudViewUpdateEvent : PubSubEvent { }
    public class XDataViewUpdateEvent : PubSubEvent { }
    /// <summary>
    /// Prism keeps no history of earlier signals, so a subscriber added after a Publish call never
    /// sees that call.
    /// </summary>
    public class CompleteLogExportUpdateEvent : PubSubEvent { }
}
