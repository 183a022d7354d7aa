/*
 * Declares a Prism pub-sub event that delivers a string array payload to subscribers.
 */
using Prism.Events;

namespace Fentenor.Plugin.Infrastructure.Events
{
    public class ShellTitleBarLeftTextUpdateCommand : PubSubEvent<string[]>
    {
        public ShellTitleBarLeftTextUpdateCommand()
        {
        }
    }
}
