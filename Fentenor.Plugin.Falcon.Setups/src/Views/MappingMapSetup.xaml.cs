/*
 * Lets the left encoder ring cycle focus through the Map Setup view's dropdown buttons and plain
 * buttons, and click the focused one. Each rotation refreshes the tab index list, moves
 * _focusIndex and looks up the control whose TabIndex equals the selected entry, trying dropdowns
 * before buttons. The control and its recorded type are kept in shared fields, so the next click
 * acts on it.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Prism.Events;
using Prism.Mvvm;
using MahApps.Metro.Controls;
using Fentenor.Enums;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Infrastructure.Interfaces;

namespace Fentenor.Plugin.Falcon.Setups.Views
{
    /// <summary>
    /// Interaction logic for MappingMapSetup.xaml
    /// </summary>
    public partial class MappingMapSetup
    {
        public MappingMapSetup(IEventAggregator eventAggregator, IConfigManagerService configManager)
            : base(eventAggregator, configManager)
        {
            InitializeComponent();

            _buttonList.FindVisualChildren(this);
            _dropDownList.FindVisualChildren(this);
        }

        public override void IterateTabIndexEvent(int value)
        {
            if (ConfigManager.IsActivateView("Map Setup") && ConfigManager.ActiveEncoderRing == E_DashEncoderKnob.Left)
            {
                // Rebuilt on every rotation rather than once, so the list is current each time it
                // is indexed.
                UpdateIndexList();
                if (_indexList.Count > 0)
                {
                    SetFocusIndex(value, _indexList.Count);

                    bool isfocusControlSet = false;
                    if (_dropDownList.Count > 0)
                    {
                        // Dropdowns are tried first; when one has the chosen TabIndex it is
                        // focused and the button search below is skipped.
                        var focusControl = _dropDownList.Where(a => a.TabIndex.Equals(_indexList[_focusIndex])).FirstOrDefault();

                        if (focusControl != null)
                        {
                            isfocusControlSet = true;
                            _focusedControl = focusControl;
                            _focusControlType = E_FocusControlType.DropdownButton;

                            SetControlFocus();
                        }
                    }

                    // Runs only when no dropdown matched; if no button matches either, the focus
                    // stays where it was.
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
                }
            }
        }

        public override void ControlClickEvent(object value)
        {
            // A click outside Map Setup or on the right ring falls through with no effect.
            if (ConfigManager.IsActivateView("Map Setup") && ConfigManager.ActiveEncoderRing == E_DashEncoderKnob.Left)
            {
                FocusControlClicked();
            }
        }
    }
}
