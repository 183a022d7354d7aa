/*
 * Lets the left encoder ring move focus across the ADS-B In Setup view's buttons and toggle
 * switches, and click the focused control. Both control lists are gathered once in the
 * constructor. Each rotation rebuilds the tab index list, picks an entry and focuses the control
 * whose TabIndex equals it, and a later click acts on that stored control.
 */
using Prism.Events;
using Fentenor.Enums;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Infrastructure.Interfaces;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Fentenor.Plugin.Falcon.Setups.Views
{
    /// <summary>
    /// Interaction logic for MappingADSBControl.xaml
    /// </summary>
    public partial class MappingADSBControl
    {
        public MappingADSBControl(IEventAggregator eventAggregator, IConfigManagerService configManager) 
            : base(eventAggregator, configManager)
        {
            InitializeComponent();

            _buttonList.FindVisualChildren(this);
            _toggleSwitchList.FindVisualChildren(this);
        }
        public override void IterateTabIndexEvent(int value)
        {
            // Does nothing unless this view is active and the left ring is selected, so rotations
            // aimed at another view or ring leave focus here untouched.
            if (ConfigManager.IsActivateView("ADS-B In Setup") && ConfigManager.ActiveEncoderRing == E_DashEncoderKnob.Left)
            {
                UpdateIndexList();
                if (_indexList.Count > 0)
                {
                    SetFocusIndex(value, _indexList.Count);

                    bool isfocusControlSet = false;
                    if (_buttonList.Count > 0)
                    {
                        // Buttons are searched before toggle switches, so when a button and a
                        // switch share a TabIndex, the button gets focus.
                        var focusControl = _buttonList.Where(a => a.TabIndex.Equals(_indexList[_focusIndex])).FirstOrDefault();

                        if (focusControl != null)
                        {
                            isfocusControlSet = true;
                            _focusedControl = focusControl;
                            _focusControlType = E_FocusControlType.Button;

                            SetControlFocus();
                        }
                    }

                    // Reached only when no button has the chosen TabIndex. If no toggle switch has
                    // it either, _focusIndex has still moved, but the earlier focused control is
                    // kept.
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
            if (ConfigManager.IsActivateView("ADS-B In Setup") && ConfigManager.ActiveEncoderRing == E_DashEncoderKnob.Left)
            {
                FocusControlClicked();
            }
        }

    }
}
