/*
 * Moves focus among the Job Selection view's buttons and dropdown buttons in response to encoder
 * input, and clicks the focused control on request. The constructor collects both kinds of control
 * from the visual tree once, after InitializeComponent has built it. IterateTabIndexEvent
 * refreshes the base class's index list and lets SetFocusIndex pick a position in it. It then
 * focuses the control whose TabIndex equals the entry at that position, trying dropdowns before
 * buttons. ControlClickEvent hands the click to FocusControlClicked, which works from the stored
 * _focusedControl. Both handlers act only while this view is active and the small left encoder is
 * the active ring.
 */
using System;
using System.Linq;
using Prism.Events;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Infrastructure.Interfaces;

namespace Fentenor.Plugin.Falcon.Setups.Views
{
    public partial class JobLogSelection
    {
        #region Public Constructor

        ///<summary>
        ///  Constructor
        ///</summary>
        public JobLogSelection(IEventAggregator eventAggregator, IConfigManagerService configManager)
            : base(eventAggregator, configManager)
        {
            // Force style load
            InitializeComponent();
            // Load Buttons into list
            _buttonList.FindVisualChildren(this);
            // Load DropDownButtons into list
            _dropDownList.FindVisualChildren(this);
        }
        #endregion Public Constructor

        #region Public Events

        ///<summary>
        ///  Event Methode for iterating Tab Index Target for focus
        ///</summary>
        public override void IterateTabIndexEvent(int value)
        {
            // Both conditions must hold; otherwise the call is ignored and the previous focus
            // stays in place.
            if (ConfigManager.IsActivateView("Job Selection") && ConfigManager.ActiveEncoderRing == Enums.E_DashEncoderKnob.SmallLeftEncoder)
            {
                // Update the list
                UpdateIndexList();
                // Set the focus index
                if (_indexList.Count > 0)
                {
                    // The _focusIndex set here indexes _indexList, and the TabIndex value stored
                    // at that entry is what the controls are matched on, not their position in the
                    // control lists.
                    SetFocusIndex(value, _indexList.Count);
                    bool _isFocusControlFound = false;
                    // Get the focused control
                    // DropDown controls rules
                    if (_dropDownList.Count > 0)
                    {
                        // Dropdowns are tried first, so if a dropdown and a button share a
                        // TabIndex, the dropdown gets focus; FirstOrDefault gives null when
                        // nothing matches.
                        var _focusfound = _dropDownList.Where(a => a.TabIndex.Equals(_indexList[base._focusIndex]))?.FirstOrDefault();
                        // DropDown item found
                        if (_focusfound != null)
                        {
                            _isFocusControlFound = true;
                            _focusedControl = _focusfound;
                            _focusControlType = E_FocusControlType.DropdownButton;
                            SetControlFocus();
                        }
                    }
                    // Button controls rules
                    if (!_isFocusControlFound && _buttonList.Count > 0)
                    {
                        var _focusfound = _buttonList.Where(a => a.TabIndex.Equals(_indexList[base._focusIndex]))?.FirstOrDefault();
                        // Button item found
                        if (_focusfound != null)
                        {
                            _isFocusControlFound = true;
                            _focusedControl = _focusfound;
                            _focusControlType = E_FocusControlType.Button;
                            SetControlFocus();
                        }
                    }
                }
            }
        }

        ///<summary>
        ///  Event Methode for iterating Tab Index Target for Click event
        ///</summary>
        public override void ControlClickEvent(object value)
        {
            // This is the same gate as focus movement, so a click only reaches the control this
            // view focused.
            if (ConfigManager.IsActivateView("Job Selection") && ConfigManager.ActiveEncoderRing == Enums.E_DashEncoderKnob.SmallLeftEncoder)
            {
                FocusControlClicked();
            }
        }
        #endregion Public Events
    }
}
