namespace Fentenor.Plugin.Falcon.CustomControls.Classes
{
    using System.Windows;

    public class ShiftKeyboardKey : KeyboardKey
    {
        #region Public Properties

        /// <summary>
        /// Registered with type bool and a default of false, matching the wrapper below, which casts the
        /// value to bool. Any value set here must therefore be a bool, or reading it fails.
        /// </summary>
        public static readonly DependencyProperty IsShiftLockingProperty =
            DependencyProperty.RegisterAttached("IsShiftLocking", typeof(bool), typeof(ShiftKeyboardKey),
                new PropertyMetadata(false));

        public bool IsShiftLocking
        {
            get => (bool) GetValue(IsShiftLockingProperty);
            set => SetValue(IsShiftLockingProperty, value);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        static ShiftKeyboardKey()
        {
            // Makes WPF look up the default style keyed by ShiftKeyboardKey instead of the base
            // KeyboardKey style.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ShiftKeyboardKey), new FrameworkPropertyMetadata(typeof(ShiftKeyboardKey)));
        }

        #endregion

        #region Class Overrides

        /// <summary>
        /// When the button receives the OnClick event raise the ShiftModifierChangedRoutedEvent.
        /// </summary>
        protected override void OnClick()
        {
            // Asks for the opposite of the current shift state. Unlike caps, whether shift locks
            // comes from IsShiftLocking, which is false by default.
            ModifierChangedRoutedEventArgs newEventArgs = new ModifierChangedRoutedEventArgs(ShiftModifierChangedProperty, this, !this.IsShifted, this.IsShiftLocking);
            this.RaiseEvent(newEventArgs);
        }

        #endregion
    }
}
