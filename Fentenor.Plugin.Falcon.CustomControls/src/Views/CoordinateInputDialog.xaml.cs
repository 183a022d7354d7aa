/*
 * Code-behind for a coordinate entry dialog with three panels (degrees, degrees-minutes and
 * degrees-minutes-seconds), each holding a numeric input. On load it registers "Coordinate Input
 * Dialog" as the active view, gathers its buttons, focuses the input in the first visible panel
 * and makes btnOK the button that control-click events trigger. Each input's GotFocus handler
 * selects its whole text once pending input is processed, so typing replaces the value. Events
 * from the base class are acted on only while this view is the active one.
 */
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Styling;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;


namespace Fentenor.Plugin.Falcon.CustomControls.Views
{
    /// <summary>
    /// Interaction logic for CoordinateInputDialog.xaml
    /// </summary>
    public partial class CoordinateInputDialog : CustomDialogBase
    {
        /// <summary>
        /// Set on load and read by IncDecDataEvent; nothing in this class clears it.
        /// </summary>
        private bool _isNumericBoxFocus;

        public CoordinateInputDialog()
        {
            InitializeComponent();
        }

        protected override void OnLoaded()
        {
            _configManagerService.SetActiveView("Coordinate Input Dialog", true, false);

            _buttonList.FindVisualChildren<Button>(this);

            // Panels are tested in this order and only the first visible one gets focus. If none
            // is visible, no input is focused, but the flag and the selected button are still set.
            if (DegreesSP.IsVisible)
            {
                DegreesNumberInput.Focus();

                // Focus() sets logical focus now, while keyboard focus is deferred to Input
                // priority so it runs after the current Loaded handling returns.
                Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() =>
                {
                    DegreesNumberInput.KeyboardFocus();
                }));
            }
            else if (DegreesMinutesSP.IsVisible)
            {
                DegreesMinutesNumberInput.Focus();

                Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() =>
                {
                    DegreesMinutesNumberInput.KeyboardFocus();
                }));
            }
            else if (DegreesMinutesSecondsSP.IsVisible)
            {
                DegreesMinutesSecondsNumberInput.Focus();

                Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() =>
                {
                    DegreesMinutesSecondsNumberInput.KeyboardFocus();
                }));
            }

            _isNumericBoxFocus = true;
            _selectedButton = btnOK;
        }

        protected override void IncDecDataEvent(int value)
        {
            if (!_configManagerService.IsActivateView("Coordinate Input Dialog"))
                return;

            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                if (_isNumericBoxFocus)
                {
                    if (value.Equals(0))
                        return;
                    else if (value.Equals(1))
                        return;
                }
            }));
        }

        protected override void ControlClickEvent(object value)
        {
            if (!_configManagerService.IsActivateView("Coordinate Input Dialog"))
                return;

            // The command runs with the selected button's own CommandParameter, so whatever the
            // XAML binds there is what the command receives.
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                _selectedButton.Command?.Execute(_selectedButton.CommandParameter);
                return;
            }));
        }

        /// <summary>
        /// The sender check means the handler acts only when it is raised by a
        /// FentenorNumericUpDown. SelectAll is queued at Input priority so it runs after the focus
        /// event finishes instead of during it.
        /// </summary>
        private void DegreesNumberInput_GotFocus(object sender, RoutedEventArgs e)
        {
            if (sender is FentenorNumericUpDown)
            {
                Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() =>
                {
                    DegreesNumberInput.SelectAll();
                }));
            }
        }

        private void DegreesMinutesNumberInput_GotFocus(object sender, RoutedEventArgs e)
        {
            if (sender is FentenorNumericUpDown)
            {
                Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() =>
                {
                    DegreesMinutesNumberInput.SelectAll();
                }));
            }
        }

        private void DegreesMinutesSecondsNumberInput_GotFocus(object sender, RoutedEventArgs e)
        {
            if (sender is FentenorNumericUpDown)
            {
                Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() =>
                {
                    DegreesMinutesSecondsNumberInput.SelectAll();
                }));
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {

        }
    }
}
