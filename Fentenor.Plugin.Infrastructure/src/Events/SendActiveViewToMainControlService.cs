/*
 * Declares a Prism event whose subscribers receive a string payload.
 */
using Prism.Events;

namespace Fentenor.Plugin.Infrastructure.Events
{
    public class SendActiveViewToMainControlService : PubSubEvent<string> { }
}
