/*
 * Keyboard key whose click raises a modifier-changed routed event asking for the opposite of its
 * current caps-locked state.
 */
namespace Fentenor.Plugin.Falcon.CustomControls.Classes
{
    using System.Windows;

    public class CapsKeyboardKey : KeyboardKey
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        static CapsKeyboardKey()
        {
            // Makes WPF look up a default style keyed to this type instead of reusing the base
            // key's style.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(CapsKeyboardKey), new FrameworkPropertyMetadata(typeof(CapsKeyboardKey)));
        }

        #endregion

        #region Class Overrides

        /// <summary>
        /// When the button receives the OnClick event raise the CapsModifierChangedRoutedEvent.
        /// </summary>
        protected override void OnClick()
        {
            // The fourth argument is always true here, where ShiftKeyboardKey passes its
            // IsShiftLocking value in the same position.
            ModifierChangedRoutedEventArgs newEventArgs = new ModifierChangedRoutedEventArgs(CapsModifierChangedProperty, this, !this.IsCapsLocked, true);
            this.RaiseEvent(newEventArgs);
        }

        #endregion

    }
}
