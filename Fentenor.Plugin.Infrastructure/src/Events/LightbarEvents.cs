/*
 * Payload-free Prism events that signal the lightbar views, including its setup, displays and
 * diagnostics pages.
 */
namespace Fentenor.Plugin.Infrastructure.Events {
    using Prism.Events;

    public class LightbarViewUpdateEvent : PubSubEvent { }
    public class DiagnosticsLightbarViewUpdateEvent : PubSubEvent { }
    public class LightbarDisplaysViewUpdateEvent : PubSubEvent { }
    public class LightbarSetupViewUpdateEvent : PubSubEvent { }
}
