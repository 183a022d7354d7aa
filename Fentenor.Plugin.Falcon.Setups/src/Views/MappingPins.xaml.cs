/*
 * Gives the Waypoints view left encoder ring navigation over its dropdown buttons and plain
 * buttons, and fetches its view model from the service locator. The constructor gathers both
 * control lists once. Each rotation refreshes the tab index list, advances _focusIndex, and
 * focuses the first control, dropdown before button, whose TabIndex equals the selected entry. The
 * click handler then acts on the stored control.
 */
using Prism.Events;
using MahApps.Metro.Controls;
using Fentenor.Enums;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Infrastructure.Interfaces;
using System;
using System.Linq;
using System.Windows.Controls;

namespace Fentenor.Plugin.Falcon.Setups.Views
{
    /// <summary>
    /// Interaction logic for MappingPins.xaml
    /// </summary>

    public partial class MappingPins
    {
        public MappingPins(IEventAggregator eventAggregator, IConfigManagerService configManager)
            : base(eventAggregator, configManager)
        {
            InitializeComponent();
            // Its view model takes services, so it comes from the container rather than the XAML.
            DataContext = CommonServiceLocator.ServiceLocator.Current.GetInstance<ViewModels.MappingPinsViewModel>();

            _buttonList.FindVisualChildren(this);
            _dropDownList.FindVisualChildren(this);
        }

        public override void IterateTabIndexEvent(int value)
        {
            // The check uses the "Waypoints" view name, not the class name; rotations while any
            // other view is active are ignored.
            if (ConfigManager.IsActivateView("Waypoints") && ConfigManager.ActiveEncoderRing == E_DashEncoderKnob.Left)
            {
                UpdateIndexList();
                if (_indexList.Count > 0)
                {
                    SetFocusIndex(value, _indexList.Count);

                    bool isfocusControlSet = false;
                    if (_dropDownList.Count > 0)
                    {
                        // A dropdown is focused in preference to a button; for example, if both
                        // have TabIndex 2 and entry 2 is selected, the dropdown wins.
                        var focusControl = _dropDownList.Where(a => a.TabIndex.Equals(_indexList[_focusIndex])).FirstOrDefault();

                        if (focusControl != null)
                        {
                            isfocusControlSet = true;
                            _focusedControl = focusControl;
                            _focusControlType = E_FocusControlType.DropdownButton;

                            SetControlFocus();
                        }
                    }

                    // Skipped once a dropdown has matched. If neither list has the TabIndex,
                    // _focusedControl and _focusControlType keep their earlier values.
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
            // Forwards the click only while Waypoints is the active view on the left ring.
            if (ConfigManager.IsActivateView("Waypoints") && ConfigManager.ActiveEncoderRing == E_DashEncoderKnob.Left)
            {
                FocusControlClicked();
            }
        }
    }
}
