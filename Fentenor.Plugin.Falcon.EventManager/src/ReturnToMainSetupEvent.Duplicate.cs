using Prism.Events;

namespace Fentenor.Plugin.Falcon.EventManager
{
    /// <summary>
    /// Subscribers get only a string payload; no sender reference, so screens stay decoupled.
    /// </summary>
    public partial class ReturnToMainSetupEvent : PubSubEvent<string>
    {

    }
}
