/*
 * Code-behind for a message dialog whose buttons can be cycled by tab-index events. On load it
 * claims the "Message Dialog" active view, collects its buttons, keeps the visible ones and
 * selects the last of them. IterateTabIndexEvent moves the focus index and selected button through
 * that filtered list, and ControlClickEvent runs the selected button's command. Both run at
 * background dispatcher priority and only while this view is active.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Fentenor.Plugin.Falcon.CustomControls.Classes;

namespace Fentenor.Plugin.Falcon.CustomControls.Views
{
    /// <summary>
    /// Interaction logic for MessageDialog.xaml
    /// </summary>
    public partial class MessageDialog : CustomDialogBase
    {
        public MessageDialog()
        {
            InitializeComponent();
        }

        protected override void OnLoaded()
        {
            _configManagerService.SetActiveView("Message Dialog", true, false);
            _buttonList.FindVisualChildren<Button>(this);

            // Only buttons whose Visibility is Visible are kept, so cycling and the default choice
            // skip collapsed or hidden ones.
            if(_buttonList.Count > 0)
            _filteredButtonList = _buttonList.Where(a => a.Visibility == Visibility.Visible).ToList();

            // The default is the last visible button; with three visible buttons the index is 2.
            _focusIndex = _filteredButtonList.Count - 1;
            _selectedButton = _filteredButtonList[_focusIndex];
        }

        protected override void IterateTabIndexEvent(int value)
        {
            if (!_configManagerService.IsActivateView("Message Dialog"))
                return;

            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                // The extension updates _focusIndex and _selectedButton through ref, so the next
                // control click acts on the newly chosen button.
                _filteredButtonList.SetFocusControl(value, ref _focusIndex, ref _selectedButton);
                return;
            }));
        }

        protected override void ControlClickEvent(object value)
        {
            if (!_configManagerService.IsActivateView("Message Dialog"))
                return;

            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                _selectedButton.Command?.Execute(_selectedButton.CommandParameter);
                return;
            }));
        }

        private void ScrollViewer_ManipulationBoundaryFeedback(object sender, ManipulationBoundaryFeedbackEventArgs e)
        {
            // Marking the event handled stops WPF from shifting the window when a touch scroll
            // reaches the end of its content.
            e.Handled = true;
        }
    }
}
