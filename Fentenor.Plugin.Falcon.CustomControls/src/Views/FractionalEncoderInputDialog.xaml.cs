/*
 * Code-behind for a numeric dialog driven by an encoder. On load it claims the "Fractional Encoder
 * Input Dialog" active view, gathers its buttons and selects btnOK. Inc/dec events become
 * executions of the btnUp or btnDown command, and control-click runs the selected button's
 * command. Both run on the dispatcher at background priority and only while this view is active.
 */
using Fentenor.Enums;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Fentenor.Plugin.Falcon.CustomControls.Views
{
    /// <summary>
    /// Interaction logic for FractionalEncoderInputDialog.xaml
    /// </summary>
    public partial class FractionalEncoderInputDialog : CustomDialogBase
    {
        private bool _isNumericBoxFocus;

        public FractionalEncoderInputDialog()
        {
            InitializeComponent();
        }

        protected override void OnLoaded()
        {
            _configManagerService.SetActiveView("Fractional Encoder Input Dialog", true, false);

            _buttonList.FindVisualChildren<Button>(this);

            _isNumericBoxFocus = true;
            _selectedButton = btnOK;
        }

        protected override void IncDecDataEvent(int value)
        {
            if (!_configManagerService.IsActivateView("Fractional Encoder Input Dialog"))
                return;

            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                if (_isNumericBoxFocus)
                {
                    // The step parameter stays empty for any ring other than the outer ring and
                    // becomes "10" for the outer ring. For example, the outer ring with value 1
                    // runs btnDown's command with "10".
                    var command = string.Empty;

                    if (_configManagerService.ActiveEncoderRing == E_DashEncoderKnob.OuterRing)
                        command = "10";

                    // 0 maps to up and 1 to down; any other value does nothing.
                    if (value.Equals(0))
                        btnUp.Command?.Execute(command);
                    else if (value.Equals(1))
                        btnDown.Command?.Execute(command);
                }
            }));
        }

        protected override void ControlClickEvent(object value)
        {
            if (!_configManagerService.IsActivateView("Fractional Encoder Input Dialog"))
                return;

            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                _selectedButton.Command?.Execute(_selectedButton.CommandParameter);
                return;
            }));
        }
    }
}
