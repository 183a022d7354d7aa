using Prism.Events;

namespace Fentenor.Plugin.Falcon.EventManager
{
	/// <summary>
	/// Prism event carrying a string payload. Publishers and subscribers must resolve it through
	/// the same event aggregator to meet.
	/// </summary>
	public partial class HotKeysRequestEvent : PubSubEvent<string>
	{
	};
}
