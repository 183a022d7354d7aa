using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace Fentenor.Plugin.Falcon.CustomControls.Classes
{
    /// <summary>
    /// One key of the on-screen Keyboard. A click types Key (else the Content text) into the
    /// element that has keyboard focus, upper case while exactly one of caps lock and shift is
    /// on; the key "Back" deletes the character before the caret. Keys never take focus, so the
    /// text box being edited keeps it. The caps and shift states are set on the Keyboard and
    /// inherited by its keys.
    /// </summary>
    public class KeyboardKey : Button
    {
        public static readonly RoutedEvent CapsModifierChangedProperty =
            System.Windows.EventManager.RegisterRoutedEvent("CapsModifierChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(KeyboardKey));

        public static readonly RoutedEvent ShiftModifierChangedProperty =
            System.Windows.EventManager.RegisterRoutedEvent("ShiftModifierChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(KeyboardKey));

        public static readonly DependencyProperty IsCapsLockedProperty =
            DependencyProperty.RegisterAttached("IsCapsLocked", typeof(bool), typeof(KeyboardKey),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        public static readonly DependencyProperty IsShiftedProperty =
            DependencyProperty.RegisterAttached("IsShifted", typeof(bool), typeof(KeyboardKey),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        public static readonly DependencyProperty KeyProperty =
            DependencyProperty.Register("Key", typeof(string), typeof(KeyboardKey), new PropertyMetadata(null));

        static KeyboardKey()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(KeyboardKey), new FrameworkPropertyMetadata(typeof(KeyboardKey)));
            UIElement.FocusableProperty.OverrideMetadata(typeof(KeyboardKey), new FrameworkPropertyMetadata(false));
        }

        public bool IsCapsLocked
        {
            get => (bool)GetValue(IsCapsLockedProperty);
            set => SetValue(IsCapsLockedProperty, value);
        }

        public bool IsShifted
        {
            get => (bool)GetValue(IsShiftedProperty);
            set => SetValue(IsShiftedProperty, value);
        }

        public string Key
        {
            get => (string)GetValue(KeyProperty);
            set => SetValue(KeyProperty, value);
        }

        protected override void OnClick()
        {
            var target = System.Windows.Input.Keyboard.FocusedElement;
            if (target != null)
            {
                string text = Key ?? Content?.ToString() ?? string.Empty;
                if (text == "Back")
                {
                    EditingCommands.Backspace.Execute(null, target);
                }
                else if (text.Length > 0)
                {
                    text = IsCapsLocked != IsShifted ? text.ToUpperInvariant() : text.ToLowerInvariant();
                    target.RaiseEvent(new TextCompositionEventArgs(InputManager.Current.PrimaryKeyboardDevice, new TextComposition(InputManager.Current, target, text))
                    {
                        RoutedEvent = TextCompositionManager.TextInputEvent
                    });
                }
            }
            base.OnClick();
        }
    }
}
