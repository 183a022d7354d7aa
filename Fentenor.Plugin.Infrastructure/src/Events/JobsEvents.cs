/*
 * Prism events for the jobs screens: import, selection, logs and polygon selection, pattern,
 * delete and restore views.
 */
namespace Fentenor.Plugin.Infrastructure.Events {
    using Prism.Events;

    public class JobsViewUpdateEvent : PubSubEvent { }
    public class JobsImportViewUpdateEvent : PubSubEvent { }
    public class JobsSelectionViewUpdateEvent : PubSubEvent { }
    public class JobsLogsSelectionViewUpdateEvent : PubSubEvent { }

    public class JobsPolygonSelectionViewUpdateEvent : PubSubEvent { }
    public class ThreadedAIMMSPolyUpdateEvent : PubSubEvent { }
    public class PolygonSelectionViewUpdateEvent : PubSubEvent { }
    public class JobsPolygonPatternViewUpdateEvent : PubSubEvent { }
    public class JobsDeleteViewUpdateEvent : PubSubEvent { }

    /// <summary>
    /// Unlike its neighbours, this event carries a bool, which Prism passes unchanged to every
    /// subscriber.
    /// </summary>
    public class ShowPaintHistoryUpdateEvent : PubSubEvent<bool> { }
    public class RestoreJobViewUpdateEvent : PubSubEvent { }

}
