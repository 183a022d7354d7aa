/*
 * Declares a Prism event whose subscribers receive one bool payload.
 */
using Prism.Events;

namespace Fentenor.Plugin.Infrastructure.Events
{
    public class MenuVisibleEvent : PubSubEvent<bool> { }
}
