namespace Fentenor.Plugin.Falcon.CustomControls.Views
{
    using Classes;
    using MahApps.Metro.Controls;
    using Fentenor.Enums;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;

    #region Public Classes

    /// <summary>
    /// Class NumericInputDialog
    /// </summary>
    /// <seealso cref="NumericInputDialog" />
    public partial class NumericInputDialog
    {
        #region Private Fields

        /// <summary>
        /// Tells IncDecDataEvent whether knob turns should change the value; SetFocusControl
        /// updates it as focus moves.
        /// </summary>
        private bool _isNumericBoxFocus;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericInputDialog"/> class.
        /// </summary>
        public NumericInputDialog()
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
            _configManagerService.SetActiveView("Numeric Input Dialog", true, false);
            // The button list is collected once on load and is the ring that knob stepping moves
            // through.
            DependencyObjectExtension.FindVisualChildren<Button>(_buttonList, this);

            //After the visibility is set to visible, when NumericInputDialog is open,
            //Numeric control is not focused, with Dispatcher is working correctly.
            Dispatcher.BeginInvoke(DispatcherPriority.Input, new System.Action(() =>
            {
                // Runs at Input priority, after the dialog has become visible, when a focus
                // request made during Loaded may not take.
                NumberInput.Focus();
                _isNumericBoxFocus = true;
                NumberInput.KeyboardFocus();
            }));

            //Workaround; Backup.
            NumberInput.Focus();
            // Immediate focus as well, so the flag and focus are set even before the deferred call
            // runs.
            _isNumericBoxFocus = true;

            // OK is the default click target until knob stepping chooses another button.
            _selectedButton = btnOK;
        }

        /// <summary>
        /// Iterates the tab index event.
        /// </summary>
        /// <param name="value">The value.</param>
        protected override void IterateTabIndexEvent(int value)
        {
            if (!_configManagerService.IsActivateView("Numeric Input Dialog"))
                return;

            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new System.Action(() =>
            {
                // Passed by ref so the helper can change focus index, selected button and keypad
                // state in place.
                DependencyObjectExtension.SetFocusControl(_buttonList, value, ref _focusIndex, ref _selectedButton,
                    ref NumberInput, ref NumericKeypad, ref _isNumericBoxFocus);
            }));
        }

        /// <summary>
        /// Inc/Dec data event
        /// </summary>
        /// <param name="value">The value.</param>
        protected override void IncDecDataEvent(int value)
        {
            if (!_configManagerService.IsActivateView("Numeric Input Dialog"))
                return;

            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new System.Action(() =>
            {
                if (_isNumericBoxFocus == true)
                {
                    string data = string.Empty;
                    // The right ring sends "10" as the step parameter; any other ring passes an
                    // empty string.
                    if (_configManagerService.ActiveEncoderRing.Equals(E_DashEncoderKnob.Right))
                    {
                        data = "10";
                    }

                    // Knob turns only change the value while the number box has focus.
                    if (value.Equals(0)) // Right knob Clockwise
                    {
                        btnUp.Command?.Execute(data);
                    }
                    else if (value.Equals(1)) // Right knob CounterClockwise
                    {
                        btnDown.Command?.Execute(data);
                    }
                }
            }));
        }

        /// <summary>
        /// Controls the click event.
        /// </summary>
        /// <param name="value">The value.</param>
        protected override void ControlClickEvent(object value)
        {
            if (!_configManagerService.IsActivateView("Numeric Input Dialog"))
                return;

            //Buttons are not instant button so that delay is done with BeginInvoke.
            //Without delay, this condition is not working well: this.Dispatcher.CheckAccess()
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new System.Action(() =>
            {
                // Deferred so the click is handled after pending dispatcher work, per the note
                // above.
                _selectedButton.Command?.Execute(_selectedButton.CommandParameter);
            }));
        }

        private void NumberInput_GotFocus(object sender, RoutedEventArgs e)
        {
            NumericKeypad.Visibility = Visibility.Visible;
            // Selecting all lets the first keypad press replace the current value.
            if (sender is Styling.FentenorNumericUpDown)
                NumberInput.SelectAll();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Hidden, not Collapsed, so the layout keeps the keypad's space.
            NumericKeypad.Visibility = Visibility.Hidden;
        }

        #endregion Protected Methods
    }

    #endregion Public Classes
}
