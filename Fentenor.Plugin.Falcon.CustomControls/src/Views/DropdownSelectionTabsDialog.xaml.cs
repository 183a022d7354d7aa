/*
 * Code-behind for a tab-style dropdown dialog: on load it registers as the active view "Dropdown
 * Selection Tab Dialog" and focuses Cancel. An encoder press is passed to FocusControlClicked
 * while that key stays active. DropdownFractionalTabsDialog registers the same key.
 */
using System.Windows;
using System.Windows.Controls;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using System.Windows.Input;

namespace Fentenor.Plugin.Falcon.CustomControls.Views
{
    /// <summary>
    /// Interaction logic for DropdownSelectionTabsDialog.xaml
    /// </summary>
    public partial class DropdownSelectionTabsDialog 
    { 
        #region Init

        public DropdownSelectionTabsDialog()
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
            // Runs only after the active-view check, so a press meant for another open dialog is
            // ignored here.
            FocusControlClicked();
        }

        #endregion

        private void ScrollViewer_ManipulationBoundaryFeedback(object sender, ManipulationBoundaryFeedbackEventArgs e)
        {
            // Handled here so a touch scroll past either end does not bounce the whole window.
            e.Handled = true;
        }
    }
}
