/*
 * Code-behind for a tab-style dropdown dialog that gives Cancel keyboard focus on load and
 * registers itself under the key "Dropdown Selection Tab Dialog". DropdownSelectionTabsDialog uses
 * the same key, so either dialog being active lets this one's events through. Encoder presses go
 * to the shared FocusControlClicked once the key check passes.
 */
using System.Windows;
using System.Windows.Controls;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using System.Windows.Input;

namespace Fentenor.Plugin.Falcon.CustomControls.Views
{
    /// <summary>
    /// Interaction logic for DropdownFractionalTabsDialog.xaml
    /// </summary>
    public partial class DropdownFractionalTabsDialog 
    {
        #region Init

        public DropdownFractionalTabsDialog()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        protected override void OnLoaded()
        {
            _configManagerService.SetActiveView("Dropdown Selection Tab Dialog", true);
            btnCancel.Focus();
        }

        protected override void IterateTabIndexEvent(int value)
        {
            var A = _configManagerService.IsActivateView("Dropdown Selection Tab Dialog");
            if (!A)
            {
                return;
            }

        }

        protected override void ControlClickEvent(object value)
        {
            if (!_configManagerService.IsActivateView("Dropdown Selection Tab Dialog")) { return; }
            FocusControlClicked();
        }

        #endregion

        private void ScrollViewer_ManipulationBoundaryFeedback(object sender, ManipulationBoundaryFeedbackEventArgs e)
        {
            // Marking the event handled stops WPF from shifting the window when a touch scroll
            // reaches the end of the ScrollViewer.
            e.Handled = true;
        }
    }
}
