/*
 * Declares a Prism event with an untyped object payload that subscribers must cast.
 */
using Prism.Events;
using System.Resources;

namespace Fentenor.Plugin.Infrastructure.Events
{
    public class MessageBoxShowEventFromMainControlService : PubSubEvent<object> { }
}
