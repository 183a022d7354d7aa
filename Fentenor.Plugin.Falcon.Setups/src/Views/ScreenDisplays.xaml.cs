/*
 * Lets an encoder knob move focus over the Screen Displays view's drop-down buttons and buttons
 * and press the focused one. This works only while the "Screen Displays" view is active and the
 * eGeneralConfig ring is selected. Each step refreshes _indexList, moves _focusIndex and focuses
 * the control whose TabIndex equals the chosen entry, trying drop-downs first.
 */
using MahApps.Metro.Controls;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Fentenor.Enums;
using Prism.Events;
using Fentenor.Plugin.Infrastructure.Interfaces;

namespace Fentenor.Plugin.Falcon.Setups.Views
{
    /// <summary>
    /// Interaction logic for ScreenDisplays.xaml
    /// </summary>
    public partial class ScreenDisplays : UserControlBase
    {
        #region Construction
        public ScreenDisplays(IEventAggregator eventAggregator, IConfigManagerService configManager)
            :base(eventAggregator, configManager)
        {
            InitializeComponent();

            // Gathered once, after InitializeComponent has built the tree. Each step searches both
            // lists by TabIndex.
            DependencyObjectExtension.FindVisualChildren<Button>(_buttonList, this);
            DependencyObjectExtension.FindVisualChildren<DropDownButton>(_dropDownList, this);
        }
        #endregion

        #region UserControlBase Members
        public override void IterateTabIndexEvent(int value)
        {
            if (ConfigManager.IsActivateView("Screen Displays") == false ||
                ConfigManager.ActiveEncoderRing != E_DashEncoderKnob.eGeneralConfig)
                return;

            // Rebuilt on each step before SetFocusIndex gets its count. An empty list means no
            // focus change.
            UpdateIndexList();
            if (0 < _indexList.Count)
            {
                SetFocusIndex(value, _indexList.Count);

                bool found = false;
                if (0 < _dropDownList.Count)
                {
                    // If _indexList holds 3, 4, 5 and _focusIndex is 2, the drop-down with
                    // TabIndex 5 is focused. FirstOrDefault gives null when there is none.
                    var dropDown = _dropDownList.Where(a => a.TabIndex.Equals(_indexList[_focusIndex])).FirstOrDefault();
                    if (dropDown != null)
                    {
                        found = true;
                        _focusedControl = dropDown;
                        _focusControlType = E_FocusControlType.DropdownButton;

                        SetControlFocus();
                    }
                }

                // Buttons are searched only if the drop-down lookup failed. When both miss, the
                // previous focus target is kept.
                if (0 < _buttonList.Count && found == false)
                {
                    var button = _buttonList.Where(a => a.TabIndex.Equals(_indexList[_focusIndex])).FirstOrDefault();
                    if (button != null)
                    {
                        found = true;
                        _focusedControl = button;
                        _focusControlType = E_FocusControlType.Button;

                        SetControlFocus();
                    }
                }
            }
        }

        public override void ControlClickEvent(object value)
        {
            if (ConfigManager.IsActivateView("Screen Displays") == false ||
                ConfigManager.ActiveEncoderRing != E_DashEncoderKnob.eGeneralConfig)
                return;

            FocusControlClicked();
        }
        #endregion

        #region Events
        /// <summary>
        /// Marked handled so WPF does not move the window when a touch pan overshoots the scroll
        /// range.
        /// </summary>
        private void ScrollViewer_ManipulationBoundaryFeedback(object sender, ManipulationBoundaryFeedbackEventArgs e)
        {
            e.Handled = true;
        }
        #endregion
    }
}
