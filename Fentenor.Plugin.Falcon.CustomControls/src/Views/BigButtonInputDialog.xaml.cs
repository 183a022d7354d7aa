/*
 * Code-behind for a dialog that registers itself as the "Big Button Dialog" active view on load,
 * collects its buttons and makes btnOK the selected button. Control-click events from the base
 * class are ignored unless this view is active. Otherwise the selected button's command runs with
 * its parameter on the application dispatcher at background priority.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Fentenor.Plugin.Falcon.CustomControls.Classes;

namespace Fentenor.Plugin.Falcon.CustomControls.Views
{
    /// <summary>
    /// Interaction logic for BigButtonInputDialog.xaml
    /// </summary>
    public partial class BigButtonInputDialog : CustomDialogBase
    {
        public BigButtonInputDialog()
        {
            InitializeComponent();
        }

        protected override void OnLoaded()
        {
            // The same literal is passed to IsActivateView in each override, so changing it here
            // without the others changes which events this dialog handles.
            _configManagerService.SetActiveView("Big Button Dialog", true, false);

            _buttonList.FindVisualChildren<Button>(this);

            _selectedButton = btnOK;
        }

        protected override void IterateTabIndexEvent(int value)
        {
            if (!_configManagerService.IsActivateView("Big Button Dialog"))
                return;
        }

        protected override void ControlClickEvent(object value)
        {
            if (!_configManagerService.IsActivateView("Big Button Dialog"))
                return;

            // Queued at background priority, so the command runs after pending input work on the
            // UI thread rather than inside the event callback.
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                _selectedButton.Command?.Execute(_selectedButton.CommandParameter);
                return;
            }));
        }
    }
}
