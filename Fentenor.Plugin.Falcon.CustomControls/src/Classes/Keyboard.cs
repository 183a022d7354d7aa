using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Fentenor.Plugin.Falcon.CustomControls.Classes
{
    /// <summary>
    /// The on-screen keypad of the entry dialogs (keys laid out by its style in Themes/Generic.xaml).
    /// It keeps the caps and shift state that its Caps and Shift keys ask for and hands it down
    /// to every key; a shift that does not lock is released after the next key.
    /// </summary>
    public class Keyboard : Control
    {
        private bool _isShiftLocking;

        static Keyboard()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Keyboard), new FrameworkPropertyMetadata(typeof(Keyboard)));
        }

        public Keyboard()
        {
            AddHandler(KeyboardKey.CapsModifierChangedProperty, new RoutedEventHandler(OnCapsModifierChanged));
            AddHandler(KeyboardKey.ShiftModifierChangedProperty, new RoutedEventHandler(OnShiftModifierChanged));
            AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(OnKeyClick));
        }

        private void OnCapsModifierChanged(object sender, RoutedEventArgs e)
        {
            SetValue(KeyboardKey.IsCapsLockedProperty, ((ModifierChangedRoutedEventArgs)e).IsActive);
            e.Handled = true;
        }

        private void OnShiftModifierChanged(object sender, RoutedEventArgs e)
        {
            var args = (ModifierChangedRoutedEventArgs)e;
            _isShiftLocking = args.IsLocking;
            SetValue(KeyboardKey.IsShiftedProperty, args.IsActive);
            e.Handled = true;
        }

        private void OnKeyClick(object sender, RoutedEventArgs e)
        {
            // The Caps and Shift keys raise no Click, so only a typed key gets here.
            if (e.OriginalSource is KeyboardKey && !_isShiftLocking && (bool)GetValue(KeyboardKey.IsShiftedProperty))
            {
                SetValue(KeyboardKey.IsShiftedProperty, false);
            }
        }
    }
}
