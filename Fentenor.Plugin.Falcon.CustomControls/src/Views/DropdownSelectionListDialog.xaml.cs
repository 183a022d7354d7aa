/*
 * Code-behind for a dropdown list dialog where encoder rotation walks focus through the items of
 * itemControl and the Cancel button, and a press activates the focused control. Each event first
 * checks that "Dropdown List Dialog", set active in OnLoaded, is still the active view.
 */
using Prism.Events;
using System;
using System.Windows.Controls;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using System.Windows.Threading;
using System.Windows;
using System.Windows.Input;

namespace Fentenor.Plugin.Falcon.CustomControls.Views
{
    /// <summary>
    /// Interaction logic for DropdownSelectionListDialog.xaml
    /// </summary>
    public partial class DropdownSelectionListDialog
    {
        #region Init
        public DropdownSelectionListDialog()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        protected override void OnLoaded()
        {
           _configManagerService.SetActiveView("Dropdown List Dialog", true);
           btnCancel.Focus();
        }

        protected override void IterateTabIndexEvent(int value)
        {
            if (!_configManagerService.IsActivateView("Dropdown List Dialog")) { return; }

            // Cleared first so that, if the item's container holds no Button, SetControlFocus sees
            // null rather than the previously focused control.
            _focusedControl = null;           

            SetFocusIndex(value, itemControl.Items.Count);

            // After SetFocusIndex, -1 stands for the Cancel button; any other value indexes
            // itemControl.Items.
            if (_focusIndex.Equals(-1))
                _focusedControl = btnCancel;
            else
            {
                // The cast expects the default ContentPresenter container; a template producing
                // another container type would throw InvalidCastException.
                var uiElement = (ContentPresenter)itemControl.ItemContainerGenerator.ContainerFromItem(itemControl.Items[_focusIndex]);
                var button = uiElement.FindVisualChild<Button>();
                if (button != null)
                {
                    _focusedControl = button;
                }
            }

            SetControlFocus();
        }

        protected override void ControlClickEvent(object value)
        {
            if (!_configManagerService.IsActivateView("Dropdown List Dialog")) { return; }
            FocusControlClicked();
        }

        #endregion

        private void ScrollViewer_ManipulationBoundaryFeedback(object sender, ManipulationBoundaryFeedbackEventArgs e)
        {
            e.Handled = true;
        }
    }
}
