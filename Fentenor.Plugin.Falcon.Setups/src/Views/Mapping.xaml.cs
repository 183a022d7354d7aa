/*
 * Drives the Mapping menu. Five setup buttons are recolored so that only the last one clicked
 * shows the selected brush, and the right encoder ring steps focus through whichever of those
 * buttons are visible and clicks the focused one. The constructor saves the buttons' original
 * background before it marks the map setup button, then fills the base class button list that the
 * encoder handlers read. IterateTabIndexEvent and ControlClickEvent share _focusIndex,
 * _focusedControl and _focusControlType, so a click acts on whatever the last rotation focused.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Prism.Events;
using Fentenor.Enums;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Falcon.EventManager;
using Fentenor.Plugin.Infrastructure.Interfaces;

namespace Fentenor.Plugin.Falcon.Setups.Views
{
    /// <summary>
    /// Interaction logic for Mapping.xaml
    /// </summary>
    public partial class Mapping
    {
        public Mapping(IEventAggregator eventAggregator, IConfigManagerService configManager)
            : base(eventAggregator, configManager)
        {
            EventAggregator.GetEvent<HotKeysRequestEvent>()
               .Subscribe(ReceiveHotKeyRequestEvent);

            InitializeComponent();

            // Read before any recoloring so it holds the XAML background; if this line swapped
            // places with the next, the selected brush would be stored as the default and no
            // button could be reset.
            _defaultBrush = btnMappingMapSetup.Background;
            SetButtonBackground(btnMappingMapSetup.Name, GlobalBrushes.ButtonSelectedBrush);

            // Filled after InitializeComponent so that the XAML buttons already exist when they
            // are gathered.
            _buttonList.FindVisualChildren(this);
        }

        public override void IterateTabIndexEvent(int value)
        {
            if (ConfigManager.IsActivateMenuView("Mapping") && ConfigManager.ActiveEncoderRing == E_DashEncoderKnob.Right)
            {
                if (_buttonList.Count > 0)
                {
                    // Focus steps by position among the visible buttons, not by TabIndex. For
                    // example, with five buttons and one collapsed, the list has four entries and
                    // _focusIndex picks among positions 0 to 3. If _buttonList is empty, the
                    // previous filtered list is kept.
                    _filteredButtonList = _buttonList.Where(a => a.Visibility == Visibility.Visible).ToList();
                }

                if (_filteredButtonList.Count > 0)
                {
                    // Sets _focusIndex from the encoder value and the list size; the next line
                    // uses that field as a position in the filtered list.
                    SetFocusIndex(value, _filteredButtonList.Count);

                    var focusControl = _filteredButtonList[_focusIndex];
                    if (focusControl != null)
                    {
                        _focusedControl = focusControl;
                        _focusControlType = E_FocusControlType.Button;

                        SetControlFocus();
                    }
                }
            }
        }

        public override void ControlClickEvent(object value)
        {
            // Only acts while Mapping is the active menu and the right ring is selected; otherwise
            // the click is ignored.
            if (ConfigManager.IsActivateMenuView("Mapping") && ConfigManager.ActiveEncoderRing == E_DashEncoderKnob.Right)
            {
                FocusControlClicked();
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            SetButtonBackground(((Button)sender).Name, GlobalBrushes.ButtonSelectedBrush);
        }

        private void ScrollViewer_ManipulationBoundaryFeedback(object sender, ManipulationBoundaryFeedbackEventArgs e)
        {
            // Marking the event handled stops WPF from shifting the window when a touch pan runs
            // past the scroll limit.
            e.Handled = true;
        }

        private void ReceiveHotKeyRequestEvent(string displayName) { }

        private void SetButtonBackground(string controlName, Brush color)
        {
            // Each of the five buttons is checked separately: the matching one gets color and
            // every other one goes back to _defaultBrush. For example, passing
            // btnMappingGPSSetup's name colors that button and resets the other four, and a name
            // that matches none resets all five.
            if (btnMappingMapSetup.Name.Equals(controlName))
            {
                btnMappingMapSetup.Background = color;
            }
            else
            {
                btnMappingMapSetup.Background = _defaultBrush;
            }

            if (btnMappingPinsSetup.Name.Equals(controlName))
            {
                btnMappingPinsSetup.Background = color;
            }
            else
            {
                btnMappingPinsSetup.Background = _defaultBrush;
            }

            if (btnMappingGuidanceModeSetup.Name.Equals(controlName))
            {
                btnMappingGuidanceModeSetup.Background = color;
            }
            else
            {
                btnMappingGuidanceModeSetup.Background = _defaultBrush;
            }

            if (btnMappingGPSSetup.Name.Equals(controlName))
            {
                btnMappingGPSSetup.Background = color;
            }
            else
            {
                btnMappingGPSSetup.Background = _defaultBrush;
            }

            if (btnMappingADSBSetup.Name.Equals(controlName))
            {
                btnMappingADSBSetup.Background = color;
            }
            else
            {
                btnMappingADSBSetup.Background = _defaultBrush;
            }
        }
    }
}
