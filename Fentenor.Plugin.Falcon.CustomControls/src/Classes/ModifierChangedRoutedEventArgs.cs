using System.Windows;

namespace Fentenor.Plugin.Falcon.CustomControls.Classes
{
    /// <summary>
    /// Raised by the Caps and Shift keys: the state the modifier should take and whether it stays
    /// on (locks) after the next key instead of releasing.
    /// </summary>
    public class ModifierChangedRoutedEventArgs : RoutedEventArgs
    {
        public ModifierChangedRoutedEventArgs(RoutedEvent routedEvent, object source, bool isActive, bool isLocking)
            : base(routedEvent, source)
        {
            IsActive = isActive;
            IsLocking = isLocking;
        }

        public bool IsActive { get; private set; }

        public bool IsLocking { get; private set; }
    }
}
