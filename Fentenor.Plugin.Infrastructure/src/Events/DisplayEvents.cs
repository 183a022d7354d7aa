/*
 * Payload-free Prism events for the display screens (hot keys, language, screen control, screen
 * displays and unit display), each signalling its view with no data.
 */
namespace Fentenor.Plugin.Infrastructure.Events {
    using Prism.Events;

    public class DisplayViewUpdateEvent : PubSubEvent { }
    public class DisplayHotKeysViewUpdateEvent : PubSubEvent { }
    public class DisplayLanguageViewUpdateEvent : PubSubEvent { }
    public class DisplayScreenControlViewUpdateEvent : PubSubEvent { }
    public class DisplayScreenDisplaysViewUpdateEvent : PubSubEvent { }
    public class DisplayUnitDisplayViewUpdateEvent : PubSubEvent { }
}
