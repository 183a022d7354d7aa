/*
 * Prism events for connection status, clearing history paint data, recentering the aircraft,
 * flight display commands, and GPS and log-save state. The last three pass an enum or bool
 * payload.
 */
namespace Fentenor.Plugin.Infrastructure.Events {
    using Prism.Events;

    public class InternetConnectionUpdateEvent : PubSubEvent { }
    public class FentenorCloudConnectionUpdateEvent : PubSubEvent { }
    public class ClearHistoryPaintDataEvent : PubSubEvent { }
    public class RecenterAircraftEvent : PubSubEvent { }
    public class OpenFromFlightDisplayEvent : PubSubEvent<Enums.E_FlightDisplayOpenCommand> { }
    public class GPSDataUpdateEvent : PubSubEvent<bool> { }
    public class LogSaveDataInfoEvent : PubSubEvent<bool> { }
}
