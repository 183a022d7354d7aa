/*
 * Declares a Prism event whose subscribers receive a string payload.
 */
using Prism.Events;
using System.Resources;

namespace Fentenor.Plugin.Infrastructure.Events
{
    public class MessageBoxShowEvent : PubSubEvent<string> { }
}
