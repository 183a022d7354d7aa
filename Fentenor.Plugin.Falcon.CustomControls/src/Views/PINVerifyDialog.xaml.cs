/*
 * Code-behind for a PIN entry dialog. On load it claims the "PIN Verify Dialog" active view and
 * makes btnOK the button that control-click events trigger, with the command run at background
 * dispatcher priority while the view is active. Focusing the PIN input shows the numeric keypad
 * and selects the current entry. A button click or a left click on the panel collapses the keypad,
 * and the panel click also moves focus to btnOK.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Styling;


namespace Fentenor.Plugin.Falcon.CustomControls.Views
{
    /// <summary>
    /// Interaction logic for PINVerifyDialog.xaml
    /// </summary>
    public partial class PINVerifyDialog : CustomDialogBase
    {
       public PINVerifyDialog()
       {
            InitializeComponent();
       }

        protected override void OnLoaded()
        {
            _configManagerService.SetActiveView("PIN Verify Dialog", true, false);
            _selectedButton = btnOK;
        }

        protected override void ControlClickEvent(object value)
        {
            if (!_configManagerService.IsActivateView("PIN Verify Dialog"))
                return;

            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                _selectedButton.Command?.Execute(_selectedButton.CommandParameter);
                return;
            }));
        }

        private void PIN_GotFocus(object sender, RoutedEventArgs e)
        {
            // The keypad is shown for any sender, but SelectAll runs only for a
            // FentenorNumericUpDown, and it runs directly rather than through the dispatcher.
            NumericKeypad.Visibility = System.Windows.Visibility.Visible;
            if (sender is FentenorNumericUpDown)
            {
                PIN.SelectAll();
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            NumericKeypad.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void StackPanel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Taking focus off PIN means its GotFocus fires again, reopening the keypad, the next
            // time it is focused.
            NumericKeypad.Visibility = System.Windows.Visibility.Collapsed;
            btnOK.Focus();
        }
    }
}
