/*
 * Declares a Prism event whose subscribers receive an array of WPF brushes.
 */
using Prism.Events;
using System.Windows.Media;

namespace Fentenor.Plugin.Infrastructure.Events
{
    public class ShelltitleBarLeftTextColorUpdateCommand : PubSubEvent<Brush[]> { }
}
