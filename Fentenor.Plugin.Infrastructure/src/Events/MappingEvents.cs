/*
 * Payload-free Prism events for the mapping screens: ADSB control, GPS, pins, obstacles, guidance
 * mode and map setup. Each publish reaches only the subscribers of that exact type.
 */
namespace Fentenor.Plugin.Infrastructure.Events {
    using Prism.Events;

    public class MappingViewUpdateEvent : PubSubEvent { }
    public class MappingADSBControlViewUpdateEvent : PubSubEvent { }
    public class MappingGPSSetupViewUpdateEvent : PubSubEvent { }
    public class MappingPinsSetupViewUpdateEvent : PubSubEvent { }
    public class MappingObstaclesViewUpdateEvent : PubSubEvent { }
    public class MappingGuidanceModeSetupViewUpdateEvent : PubSubEvent { }
    public class MappingMapSetupViewUpdateEvent : PubSubEvent { }
}
