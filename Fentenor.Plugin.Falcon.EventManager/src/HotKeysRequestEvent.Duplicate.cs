using Prism.Events;

namespace Fentenor.Plugin.Falcon.EventManager
{
    /// <summary>
    /// Prism uses the class type as the event key, so this empty body is enough; the string is the
    /// payload.
    /// </summary>
    public partial class HotKeysRequestEvent : PubSubEvent<string>
    {

    }
}
