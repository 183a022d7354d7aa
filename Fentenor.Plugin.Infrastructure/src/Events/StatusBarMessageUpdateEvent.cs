using Prism.Events;

namespace Fentenor.Plugin.Infrastructure.Events
{
    /// <summary>
    /// Carries the text for the main window's status bar.
    /// </summary>
    public class StatusBarMessageUpdateEvent : PubSubEvent<string> { }
}
