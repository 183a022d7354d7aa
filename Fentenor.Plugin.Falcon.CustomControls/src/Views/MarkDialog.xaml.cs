/*
 * Code-behind for a mark entry dialog. It claims the "Mark Input Dialog" active view on load,
 * gathers its buttons and selects btnOK for control-click events, which run that button's command
 * at background dispatcher priority while the view is active. An on-screen numeric keypad is shown
 * when the number input gets focus. A button click or a left click on the panel collapses the
 * keypad again, and the panel click also moves focus to btnOK.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Fentenor.Plugin.Falcon.CustomControls.Classes;


namespace Fentenor.Plugin.Falcon.CustomControls.Views
{
    /// <summary>
    /// Interaction logic for MarkDialog.xaml
    /// </summary>
    public partial class MarkDialog : CustomDialogBase
    {
        /// <summary>
        /// Set on load and read by IncDecDataEvent.
        /// </summary>
        private bool _isNumericBoxFocus;
        
        public MarkDialog()
        {
            InitializeComponent();
        }

        protected override void OnLoaded()
        {
            _configManagerService.SetActiveView("Mark Input Dialog", true, false);

            _buttonList.FindVisualChildren<Button>(this);

            _isNumericBoxFocus = true;
            _selectedButton = btnOK;
        }

        protected override void IterateTabIndexEvent(int value)
        {
            if(!_configManagerService.IsActivateView("Mark Input Dialog"))
                return;
        }

        protected override void IncDecDataEvent(int value)
        {
            if (!_configManagerService.IsActivateView("Mark Input Dialog"))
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
            if (!_configManagerService.IsActivateView("Mark Input Dialog"))
                return;

            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                _selectedButton.Command?.Execute(_selectedButton.CommandParameter);
                return;
            }));
        }

        /// <summary>
        /// Only makes the keypad visible; hiding it is left to the click handlers below.
        /// </summary>
        private void NumberInput_GotFocus(object sender, RoutedEventArgs e)
        {
            NumericKeypad.Visibility = System.Windows.Visibility.Visible;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Collapsed rather than Hidden, so the keypad also gives up its layout space.
            NumericKeypad.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void StackPanel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            NumericKeypad.Visibility = System.Windows.Visibility.Collapsed;
            // Taking focus off the number input means its GotFocus fires again, reopening the
            // keypad, the next time the input is focused.
            btnOK.Focus();
        }
    }
}
