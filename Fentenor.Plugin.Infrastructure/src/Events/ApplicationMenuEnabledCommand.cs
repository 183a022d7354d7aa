/*
 * Declares a Prism event whose subscribers each receive one bool payload.
 */
using Prism.Events;

namespace Fentenor.Plugin.Infrastructure.Events
{
    public class ApplicationMenuEnabledCommand : PubSubEvent<bool> { }

}
