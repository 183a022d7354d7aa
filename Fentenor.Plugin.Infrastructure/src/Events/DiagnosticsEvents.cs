/*
 * Payload-free Prism events for the diagnostics screens, one per page such as GPS, CPU, flow,
 * versions and IOTest. Each is a distinct type, so a subscriber to one is not notified when
 * another is published.
 */
namespace Fentenor.Plugin.Infrastructure.Events {
    using Prism.Events;

    public class DiagnosticsViewUpdateEvent : PubSubEvent { }
    public class DiagnosticsADSBViewUpdateEvent : PubSubEvent { }
    public class DiagnosticsCloudViewUpdateEvent : PubSubEvent { }
    public class DiagnosticsCommunicationsViewUpdateEvent : PubSubEvent { }
    public class DiagnosticsCPUViewUpdateEvent : PubSubEvent { }
    public class DiagnosticsDisplayViewUpdateEvent : PubSubEvent { }
    public class DiagnosticsFlowViewUpdateEvent : PubSubEvent { }
    public class DiagnosticsGPSViewUpdateEvent : PubSubEvent { }
    public class DiagnosticsVersionsViewUpdateEvent : PubSubEvent { }
    public class DiagnosticsSoftwareViewUpdateEvent : PubSubEvent { }
    public class DiagnosticsIOTestViewUpdateEvent : PubSubEvent { }
}
