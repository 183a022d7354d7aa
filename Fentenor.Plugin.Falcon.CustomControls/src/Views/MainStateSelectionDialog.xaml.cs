/*
 * Code-behind for a selection dialog whose focus ring spans three item lists and the Cancel
 * button, moved by encoder rotation and activated by a press. Position is kept as _controlIndex (0
 * for Cancel, 1 to 3 for itmControl1 to itmControl3) plus _focusIndex within that list.
 * IterateTabIndexEvent advances this pair, resolves it to a control and calls SetControlFocus;
 * ControlClickEvent then acts on that focus. Both handlers ignore events unless "Dropdown
 * Selection Dialog", set in OnLoaded, is the active view.
 */
using Prism.Events;
using System;
using System.Windows;
using System.Windows.Controls;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using System.Windows.Threading;
using System.Linq;
using System.Windows.Input;

namespace Fentenor.Plugin.Falcon.CustomControls.Views
{
    /// <summary>
    /// Interaction logic for MainStateSelectionDialog.xaml
    /// </summary>
    public partial class MainStateSelectionDialog
    {
        #region Variables

        /// <summary>
        /// Total items across the three lists, recomputed on every rotation.
        /// </summary>
        private int _itemCount;
        /// <summary>
        /// 0 means the Cancel button and 1 to 3 pick itmControl1 to itmControl3; _focusIndex gives
        /// the item position inside the chosen list.
        /// </summary>
        private int _controlIndex;

        #endregion

        #region Init

        public MainStateSelectionDialog()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        protected override void OnLoaded()
        {
            _configManagerService.SetActiveView("Dropdown Selection Dialog", true);
            btnCancel.Focus();
        }

        protected override void IterateTabIndexEvent(int value)
        {
            if (!_configManagerService.IsActivateView("Dropdown Selection Dialog")) { return; }

            _focusedControl = null;
            _itemCount = itmControl1.Items.Count + itmControl2.Items.Count + itmControl3.Items.Count;

            // With all three lists empty nothing moves and SetControlFocus is not called, so
            // _focusedControl is left null.
            if(_itemCount > 0)
            {
                if (value.Equals((int)EncoderRotation.Left_Turn))
                {
                    // The increment steps within the current list; the branches below overwrite it
                    // when the step crosses a list boundary. Example with counts 2, 1, 0 starting
                    // on Cancel: (1,0), (1,1), (2,0), then list 3 is empty so focus returns to
                    // Cancel.
                    _focusIndex++;

                    // From Cancel the next stop is the first item of itmControl1.
                    if (_controlIndex.Equals(0))
                    {
                        _focusIndex = 0;
                        _controlIndex = 1;
                    }
                    else if (_controlIndex.Equals(1) && (_focusIndex >= itmControl1.Items.Count))
                    {
                        if (itmControl2.Items.Count > 0)
                        {
                            _focusIndex = 0;
                            _controlIndex = 2;
                        }
                        else
                        {
                            _focusIndex = -1;
                            _controlIndex = 0;
                        }
                    }
                    else if (_controlIndex.Equals(2) && (_focusIndex >= itmControl2.Items.Count))
                    {
                        if (itmControl3.Items.Count > 0)
                        {
                            _focusIndex = 0;
                            _controlIndex = 3;
                        }
                        else
                        {
                            _focusIndex = -1;
                            _controlIndex = 0;
                        }
                    }
                    else if (_controlIndex.Equals(3) && (_focusIndex >= itmControl3.Items.Count))
                    {
                        _focusIndex = -1;
                        _controlIndex = 0;
                    }
                }
                else if (value.Equals((int)EncoderRotation.Right_Turn))
                {
                    // Reverse order: the decrement steps back within a list, and falling below 0
                    // moves to the last item of the nearest earlier non-empty list or to Cancel.
                    // From Cancel it jumps to the last item of the last non-empty list; with
                    // counts 2, 1, 0 that is (2,0).
                    _focusIndex--;
                    if (_controlIndex.Equals(0))
                    {
                        if (itmControl3.Items.Count > 0)
                        {
                            _focusIndex = itmControl3.Items.Count - 1;
                            _controlIndex = 3;
                        }
                        else if (itmControl2.Items.Count > 0)
                        {
                            _focusIndex = itmControl2.Items.Count - 1;
                            _controlIndex = 2;
                        }
                        else if (itmControl1.Items.Count > 0)
                        {
                            _focusIndex = itmControl1.Items.Count - 1;
                            _controlIndex = 1;
                        }
                    }
                    else if (_controlIndex.Equals(1) && (_focusIndex < 0))
                    {
                        _focusIndex = -1;
                        _controlIndex = 0;
                    }
                    else if (_controlIndex.Equals(2) && (_focusIndex < 0))
                    {
                        if (itmControl1.Items.Count > 0)
                        {
                            _focusIndex = itmControl1.Items.Count - 1;
                            _controlIndex = 1;
                        }
                    }
                    else if (_controlIndex.Equals(3) && (_focusIndex < 0))
                    {
                        if (itmControl2.Items.Count > 0)
                        {
                            _focusIndex = itmControl2.Items.Count - 1;
                            _controlIndex = 2;
                        }
                        else if (itmControl1.Items.Count > 0)
                        {
                            _focusIndex = itmControl1.Items.Count - 1;
                            _controlIndex = 1;
                        }
                    }
                }

                // A value that is neither turn leaves the position unchanged, so focus is simply
                // reapplied to the current control.
                if (_controlIndex.Equals(0))
                {
                    _focusedControl = btnCancel;
                }
                else
                {
                    // Stays null if no container has been generated for the item, and then
                    // _focusedControl stays null as well.
                    var uiElement = (ContentPresenter)null;
                    if (_controlIndex.Equals(1))
                    {
                        uiElement = (ContentPresenter)itmControl1.ItemContainerGenerator.ContainerFromItem(itmControl1.Items[_focusIndex]);
                    }
                    else if (_controlIndex.Equals(2))
                    {
                        uiElement = (ContentPresenter)itmControl2.ItemContainerGenerator.ContainerFromItem(itmControl2.Items[_focusIndex]);
                    }
                    else if (_controlIndex.Equals(3))
                    {
                        uiElement = (ContentPresenter)itmControl3.ItemContainerGenerator.ContainerFromItem(itmControl3.Items[_focusIndex]);
                    }

                    if (uiElement != null)
                    {
                        // The focus target is a Button inside the item's visual tree, not the
                        // ContentPresenter itself.
                        var button = uiElement.FindVisualChild<Button>();
                        if (button != null)
                        {
                            _focusedControl = button;
                        }
                    }
                }
                
                SetControlFocus();
            }
        }

        protected override void ControlClickEvent(object value)
        {
            if (!_configManagerService.IsActivateView("Dropdown Selection Dialog")) { return; }
            FocusControlClicked();
        }

        #endregion

        private void ScrollViewer_ManipulationBoundaryFeedback(object sender, ManipulationBoundaryFeedbackEventArgs e)
        {
            // Suppresses the window bounce WPF applies when a touch scroll reaches a
            // ScrollViewer's edge.
            e.Handled = true;
        }
    }

    
}
