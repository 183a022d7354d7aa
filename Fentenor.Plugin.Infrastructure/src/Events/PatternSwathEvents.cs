/*
 * Payload-free Prism events that signal the pattern and swath view and its separate pattern and
 * swath pages.
 */
namespace Fentenor.Plugin.Infrastructure.Events {
    using Prism.Events;

    public class PatternSwathViewUpdateEvent : PubSubEvent { }
    public class PatternSwathPatternViewUpdateEvent : PubSubEvent { }
    public class PatternSwathSwathViewUpdateEvent : PubSubEvent { }
}
