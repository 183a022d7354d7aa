/*
 * Payload-free Prism event types for the advanced and unit settings screens. Each class is only a
 * distinct key, so subscribers receive a bare signal.
 */
namespace Fentenor.Plugin.Infrastructure.Events {
    using Prism.Events;

    public class AdvancedViewUpdateEvent : PubSubEvent { }
    public class AdvancedSettingsViewUpdateEvent : PubSubEvent { }
    public class AdvancedUnlocksViewUpdateEvent : PubSubEvent { }
    public class AdvancedVisibilityViewUpdateEvent : PubSubEvent { }
    public class UnitSettingsViewUpdateEvent : PubSubEvent { }
    public class ClearAllJobsAndLogsEvent : PubSubEvent { }
}
