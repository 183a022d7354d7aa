/*
 * Declares a Prism event whose subscribers receive one float payload.
 */
using Prism.Events;

namespace Fentenor.Plugin.Infrastructure.Events
{
    public class ShelltitleBarLeftFontSizeUpdateCommand : PubSubEvent<float> { }
}
