/*
 * Lets the left encoder ring step focus through the Pattern view's dropdown buttons, plain buttons
 * and toggle switches, and click the focused one. All three lists are gathered in the constructor.
 * Each rotation rebuilds the tab index list, moves _focusIndex and searches the lists in a fixed
 * order: dropdowns, then buttons, then toggle switches. The first control whose TabIndex equals
 * the selected entry is stored with its type for the next click.
 */
using System;
using System.Linq;
using System.Windows;
using Prism.Events;
using MahApps.Metro.Controls;
using Fentenor.Enums;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Infrastructure.Interfaces;
using System.Windows.Controls;

namespace Fentenor.Plugin.Falcon.Setups.Views
{
    /// <summary>
    /// Interaction logic for PatternView.xaml
    /// </summary>
    public partial class PatternView
    {
        public PatternView(IEventAggregator eventAggregator, IConfigManagerService configManager)
              : base(eventAggregator, configManager)
        {
            InitializeComponent();

            _buttonList.FindVisualChildren(this);
            _dropDownList.FindVisualChildren(this);
            // All three lists are filled after InitializeComponent, so the controls defined in the
            // XAML exist before the search.
            _toggleSwitchList.FindVisualChildren(this);
        }

        public override void IterateTabIndexEvent(int value)
        {
            if (ConfigManager.IsActivateView("Pattern") && ConfigManager.ActiveEncoderRing == E_DashEncoderKnob.Left)
            {
                // Refreshed before indexing so that _focusIndex is bounded by the current entry
                // count.
                UpdateIndexList();
                if (_indexList.Count > 0)
                {
                    SetFocusIndex(value, _indexList.Count);

                    bool isfocusControlSet = false;
                    if (_dropDownList.Count > 0)
                    {
                        // First of three searches; a match here sets isfocusControlSet, so the
                        // button and toggle switch searches are skipped.
                        var focusControl = _dropDownList.Where(a => a.TabIndex.Equals(_indexList[_focusIndex])).FirstOrDefault();

                        if (focusControl != null)
                        {
                            isfocusControlSet = true;
                            _focusedControl = focusControl;
                            _focusControlType = E_FocusControlType.DropdownButton;

                            SetControlFocus();
                        }
                    }

                    // Reached only if no dropdown matched. For example, with a button and a toggle
                    // switch both at TabIndex 3, the button is focused.
                    if (!isfocusControlSet && _buttonList.Count > 0)
                    {
                        var focusControl = _buttonList.Where(a => a.TabIndex.Equals(_indexList[_focusIndex])).FirstOrDefault();

                        if (focusControl != null)
                        {
                            isfocusControlSet = true;
                            _focusedControl = focusControl;
                            _focusControlType = E_FocusControlType.Button;

                            SetControlFocus();
                        }
                    }

                    // Last fallback; if no list has the TabIndex, focus is left where the previous
                    // rotation put it.
                    if (!isfocusControlSet && _toggleSwitchList.Count > 0)
                    {
                        var focusControl = _toggleSwitchList.Where(a => a.TabIndex.Equals(_indexList[_focusIndex])).FirstOrDefault();

                        if (focusControl != null)
                        {
                            isfocusControlSet = true;
                            _focusedControl = focusControl;
                            _focusControlType = E_FocusControlType.ToggleSwitch;

                            SetControlFocus();
                        }
                    }
                }
            }
        }

        public override void ControlClickEvent(object value)
        {
            // Active only while Pattern is the current view and the left ring is selected;
            // otherwise the click is dropped.
            if (ConfigManager.IsActivateView("Pattern") && ConfigManager.ActiveEncoderRing == E_DashEncoderKnob.Left)
            {
                FocusControlClicked();
            }
        }
    }
}
