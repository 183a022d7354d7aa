/*
 * Payload-free Prism events for the flight display tracking and ADSB views, plus a signal to
 * refresh guidance.
 */
namespace Fentenor.Plugin.Infrastructure.Events {
    using Prism.Events;

    public class FlightDisplayTrackingViewUpdateEvent : PubSubEvent { }
    public class FlightDisplayADSBViewUpdateEvent : PubSubEvent { }
    public class RefreshGuidanceEvent : PubSubEvent { }
}
