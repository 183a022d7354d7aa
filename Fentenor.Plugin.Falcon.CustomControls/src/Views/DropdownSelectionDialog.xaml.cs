/*
 * Code-behind for a dialog that lets a rotary knob move focus between a Cancel button and the
 * items of three item lists. Each knob event first checks that this dialog is the active view
 * registered in OnLoaded. IterateTabIndexEvent then updates a pair of values: _controlIndex says
 * which group has focus and _focusIndex says which item in it. It resolves that pair to a Button,
 * stores it in _focusedControl and calls SetControlFocus. A knob click is passed on to
 * FocusControlClicked after the same active-view check.
 */
namespace Fentenor.Plugin.Falcon.CustomControls.Views
{
    using Classes;
    using MahApps.Metro.Controls;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    #region Public Classes

    /// <summary>
    /// Class DropdownSelectionDialog
    /// </summary>
    /// <seealso cref="Classes.CustomDialogBase" />
    public partial class DropdownSelectionDialog
    {
        #region Private Fields

        /// <summary>
        /// Total item count over the three lists, recomputed on every navigation event; when it is
        /// zero the event changes no focus.
        /// </summary>
        private int _itemCount;

        /// <summary>
        /// Which group holds focus: 0 is the Cancel button and 1 to 3 are itmControl1 to
        /// itmControl3. It starts at 0, which matches the focus given to btnCancel on load.
        /// </summary>
        private int _controlIndex;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DropdownSelectionDialog"/> class.
        /// </summary>
        public DropdownSelectionDialog()
        {
            InitializeComponent();
        }

        #endregion Public Constructors

        #region Protected Methods

        /// <summary>
        /// Called when onloaded.
        /// </summary>
        protected override void OnLoaded()
        {
            // The view name must match the string tested by IsActivateView in the handlers below,
            // or every knob event is ignored.
            _configManagerService.SetActiveView("Dropdown Selection Dialog", true, false);
            btnCancel.Focus();
        }

        /// <summary>
        /// Iterates the tab index event.
        /// </summary>
        /// <param name="value">The value.</param>
        protected override void IterateTabIndexEvent(int value)
        {
            if (!_configManagerService.IsActivateView("Dropdown Selection Dialog"))
                return;

            // Cleared first so that, if no container or Button is found for the chosen item, no
            // control from the previous step is kept.
            _focusedControl = null;
            _itemCount = itmControl1.Items.Count + itmControl2.Items.Count + itmControl3.Items.Count;

            if (_itemCount > 0)
            {
                // Forward step: the index is bumped first, and only running past the end of the
                // current list moves focus on. It then goes to the first item of the next
                // non-empty list, or back to the buttons with index -1. From the buttons it always
                // goes to item 0 of itmControl1.
                if (value.Equals(0)) // Right knob, Bottom knob Clockwise
                {
                    _focusIndex++;
                    if (_controlIndex.Equals(0)) // Buttons
                    {
                        _focusIndex = 0;
                        _controlIndex = 1;
                    }
                    else if (_controlIndex.Equals(1) && _focusIndex >= itmControl1.Items.Count)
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
                    else if (_controlIndex.Equals(2) && _focusIndex >= itmControl2.Items.Count)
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
                    else if (_controlIndex.Equals(3) && _focusIndex >= itmControl3.Items.Count)
                    {
                        _focusIndex = -1;
                        _controlIndex = 0;
                    }
                }
                else if (value.Equals(1)) // Right knob, Bottom knob CounterClockwise
                {
                    // Backward step, the mirror of the forward case: from the buttons it jumps to
                    // the last item of the last non-empty list. Example with counts 2, 1, 1:
                    // buttons go to (3, 0), then (2, 0), then (1, 1), then (1, 0), then back to
                    // the buttons.
                    _focusIndex--;
                    if (_controlIndex.Equals(0)) // Buttons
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
                    else if (_controlIndex.Equals(1) && _focusIndex < 0)
                    {
                        _focusIndex = -1;
                        _controlIndex = 0;
                    }
                    else if (_controlIndex.Equals(2) && _focusIndex < 0)
                    {
                        if (itmControl1.Items.Count > 0)
                        {
                            _focusIndex = itmControl1.Items.Count - 1;
                            _controlIndex = 1;
                        }
                    }
                    else if (_controlIndex.Equals(3) && _focusIndex < 0)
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

                if (_controlIndex.Equals(0))
                {
                    _focusedControl = btnCancel;
                }
                else
                {
                    ContentPresenter container = null;

                    if (_controlIndex.Equals(1))
                    {
                        // ContainerFromItem returns null when the item's container has not been
                        // generated, which leaves _focusedControl null. The cast relies on the
                        // ContentPresenter containers that an ItemsControl creates by default.
                        container = (ContentPresenter)itmControl1.ItemContainerGenerator.ContainerFromItem(itmControl1.Items[_focusIndex]);
                    }
                    else if (_controlIndex.Equals(2))
                    {
                        container = (ContentPresenter)itmControl2.ItemContainerGenerator.ContainerFromItem(itmControl2.Items[_focusIndex]);
                    }
                    else if (_controlIndex.Equals(3))
                    {
                        container = (ContentPresenter)itmControl3.ItemContainerGenerator.ContainerFromItem(itmControl3.Items[_focusIndex]);
                    }

                    if (container != null)
                    {
                        // The focus target is a Button inside the item's visual tree, not the
                        // container itself.
                        Button dropdownButton = DependencyObjectExtension.FindVisualChild<Button>(container);
                        if (dropdownButton != null)
                        {
                            _focusedControl = dropdownButton;
                        }
                    }
                }

                SetControlFocus();
            }
        }

        /// <summary>
        /// Controls the click event.
        /// </summary>
        /// <param name="value">The value.</param>
        protected override void ControlClickEvent(object value)
        {
            if (!_configManagerService.IsActivateView("Dropdown Selection Dialog"))
                return;

            FocusControlClicked();
        }

        private void ScrollViewer_ManipulationBoundaryFeedback(object sender, System.Windows.Input.ManipulationBoundaryFeedbackEventArgs e)
        {
            // Marking the event handled stops WPF from shifting the whole window when a touch pan
            // reaches the end of the scroll range.
            e.Handled = true;
        }

        #endregion Protected Methods
    }

    #endregion Public Classes
}
