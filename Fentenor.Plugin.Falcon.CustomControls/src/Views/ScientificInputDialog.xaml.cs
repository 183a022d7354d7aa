namespace Fentenor.Plugin.Falcon.CustomControls.Views
{
    using Classes;
    using MahApps.Metro.Controls;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;

    #region Public Classes

    /// <summary>
    /// Class ScientificInputDialog
    /// </summary>
    /// <seealso cref="NumericInputDialog" />
    public partial class ScientificInputDialog
    {
        #region Private Fields

        /// <summary>
        /// Set on load; SetFocusControl clears or sets it as the knobs move focus.
        /// </summary>
        private bool _isNumericBoxFocus;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ScientificInputDialog"/> class.
        /// </summary>
        public ScientificInputDialog()
        {
            InitializeComponent();
        }

        #endregion Public Constructors

        #region Protected Methods

        /// <summary>
        /// Called when onloaded.
        /// </summary>
        protected override void OnLoaded()
        {
            _configManagerService.SetActiveView("Scientific Input Dialog", true, false);
            // Buttons found here form the knob focus ring for SetFocusControl.
            DependencyObjectExtension.FindVisualChildren<Button>(_buttonList, this);

            //After the visibility is set to visible, when NumericInputDialog is open,
            //Numeric control is not focused, with Dispatcher is working correctly.
            Dispatcher.BeginInvoke(DispatcherPriority.Input, new System.Action(() =>
            {
                // Unlike the numeric dialog, no KeyboardFocus call follows here.
                NumberInput.Focus();
                _isNumericBoxFocus = true;
            }));

            //Workaround; Backup.
            NumberInput.Focus();
            // Immediate focus as a fallback to the deferred one above.
            _isNumericBoxFocus = true;

            // OK is the knob click target until focus is stepped elsewhere.
            _selectedButton = btnOK;
        }

        /// <summary>
        /// Iterates the tab index event.
        /// </summary>
        /// <param name="value">The value.</param>
        protected override void IterateTabIndexEvent(int value)
        {
            if (!_configManagerService.IsActivateView("Scientific Input Dialog"))
                return;

            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new System.Action(() =>
            {
                // Deferred to Background so focus changes after pending input is processed.
                DependencyObjectExtension.SetFocusControl(_buttonList, value, ref _focusIndex, ref _selectedButton,
                    ref NumberInput, ref NumericKeypad, ref _isNumericBoxFocus);
            }));
        }

        /// <summary>
        /// Controls the click event.
        /// </summary>
        /// <param name="value">The value.</param>
        protected override void ControlClickEvent(object value)
        {
            if (!_configManagerService.IsActivateView("Scientific Input Dialog"))
                return;

            //Buttons are not instant button so that delay is done with BeginInvoke.
            //Without delay, this condition is not working well: this.Dispatcher.CheckAccess()
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new System.Action(() =>
            {
                // Deferred so the click runs after earlier queued dispatcher work.
                _selectedButton.Command?.Execute(_selectedButton.CommandParameter);
            }));
        }

        private void NumberInput_GotFocus(object sender, RoutedEventArgs e)
        {
            NumericKeypad.Visibility = Visibility.Visible;
            // Both the number and exponent boxes use this handler, but they are TextBoxes, so the
            // selection step is skipped.
            if (sender is Styling.FentenorNumericUpDown)
                NumberInput.SelectAll();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Hidden keeps the keypad's layout space.
            NumericKeypad.Visibility = Visibility.Hidden;
        }

        #endregion Protected Methods
    }

    #endregion Public Classes
}
