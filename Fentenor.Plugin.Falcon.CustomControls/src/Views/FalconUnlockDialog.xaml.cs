/*
 * Code-behind for an unlock dialog with four numeric code fields and an on-screen keypad. OnLoaded
 * registers the dialog as the active view and makes btnOK the button that a knob click acts on.
 * ControlClickEvent then runs that button's command, but only while this view is active. Focusing
 * any code field shows the keypad and selects its text, and a button click or a left click on the
 * panel hides the keypad again.
 */
namespace Fentenor.Plugin.Falcon.CustomControls.Views
{
    using Classes;
    using MahApps.Metro.Controls;
    using System;
    using System.Windows;

    #region Public Classes

    /// <summary>
    /// Class FalconUnlockDialog
    /// </summary>
    /// <seealso cref="FalconUnlockDialog" />
    public partial class FalconUnlockDialog
    {
        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FalconUnlockDialog"/> class.
        /// </summary>
        public FalconUnlockDialog()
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
            _configManagerService.SetActiveView("Falcon Unlock Dialog", true, false);
            // _selectedButton is assigned only here, so every knob click executes btnOK's command
            // with its CommandParameter.
            _selectedButton = btnOK;
        }

        /// <summary>
        /// Controls the click event.
        /// </summary>
        /// <param name="value"></param>
        protected override void ControlClickEvent(object value)
        {
            if (!_configManagerService.IsActivateView("Falcon Unlock Dialog"))
                return;

            //Buttons are not instant button so that delay is done with BeginInvoke.
            //Without delay, this condition is not working well: this.Dispatcher.CheckAccess()
            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() =>
            {
                // Runs later at Background priority, after pending input and render work; the
                // null-conditional skips the call when no command is bound.
                _selectedButton.Command?.Execute(_selectedButton.CommandParameter);
            }));
        }

        private void FirstCode_GotFocus(object sender, RoutedEventArgs e)
        {
            NumericKeypad.Visibility = Visibility.Visible;
            // SelectAll runs only when the sender is a FentenorNumericUpDown, so typing replaces
            // the whole code in that field.
            if (sender is Styling.FentenorNumericUpDown)
                FirstCode.SelectAll();
        }

        private void SecondCode_GotFocus(object sender, RoutedEventArgs e)
        {
            NumericKeypad.Visibility = Visibility.Visible;
            if (sender is Styling.FentenorNumericUpDown)
                SecondCode.SelectAll();
        }

        private void ThirdCode_GotFocus(object sender, RoutedEventArgs e)
        {
            NumericKeypad.Visibility = Visibility.Visible;
            if (sender is Styling.FentenorNumericUpDown)
                ThirdCode.SelectAll();
        }

        private void ForthCode_GotFocus(object sender, RoutedEventArgs e)
        {
            NumericKeypad.Visibility = Visibility.Visible;
            if (sender is Styling.FentenorNumericUpDown)
                ForthCode.SelectAll();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Collapsed, unlike Hidden, also gives the keypad's layout space back to the rest of
            // the dialog.
            NumericKeypad.Visibility = Visibility.Collapsed;
        }

        private void StackPanel_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            NumericKeypad.Visibility = Visibility.Collapsed;
            // Moving focus to btnOK takes it off the code fields, so focusing a field again raises
            // GotFocus and shows the keypad.
            btnOK.Focus();
        }

        #endregion Protected Methods
    }

    #endregion Public Classes
}
