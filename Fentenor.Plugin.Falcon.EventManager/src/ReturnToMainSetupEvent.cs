using Prism.Events;

namespace Fentenor.Plugin.Falcon.EventManager
{
	/// <summary>
	/// Prism event with a string payload. Any component can publish it, so subscribers must
	/// tolerate repeats and null.
	/// </summary>
	public partial class ReturnToMainSetupEvent : PubSubEvent<string>
	{
	}
}
