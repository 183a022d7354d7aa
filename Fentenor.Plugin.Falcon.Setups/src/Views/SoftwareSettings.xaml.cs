/*
 * Lets Knob1 step through and press the drop-down buttons and plain buttons of the Software
 * Settings view. The constructor collects both kinds from the visual tree, with the drop-downs
 * being the MahApps DropDownButton. Each step turns the focus position into a tab index through
 * _indexList and focuses the control with that TabIndex, trying drop-downs before buttons.
 * ControlClickEvent presses the focused control, and both methods act only while this view is
 * active and Knob1 is selected.
 */
using MahApps.Metro.Controls;
using Prism.Events;
using Fentenor.Enums;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Infrastructure.Interfaces;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Fentenor.Plugin.Falcon.Setups.Views
{
    /// <summary>
    /// Interaction logic for SoftwareSettings.xaml
    /// </summary>
    public partial class SoftwareSettings : UserControlBase
    {
        #region "Constructor"
        public SoftwareSettings(IEventAggregator eventAggregator, IConfigManagerService configManager)
            : base(eventAggregator, configManager)
        {
            this.InitializeComponent();

            DependencyObjectExtension.FindVisualChildren<Button>(this._buttonList, this);
            DependencyObjectExtension.FindVisualChildren<DropDownButton>(this._dropDownList, this);
        }
        #endregion

        #region "Overrides"

#nullable enable
        public override void IterateTabIndexEvent(int value)
        {
            if (this.ConfigManager.IsActivateView("Software Settings") && this.ConfigManager.ActiveEncoderRing == E_DashEncoderKnob.Knob1)
            {
                // The index list is rebuilt before its count is used to bound the focus index.
                this.UpdateIndexList();
                if (this._indexList.Count > 0)
                {
                    // The focus index is then read back as a position in _indexList, so it must
                    // stay below its count.
                    this.SetFocusIndex(value, _indexList.Count);

                    bool isFocused = false;

                    if (this._dropDownList.Count > 0)
                    {
                        // The lookup uses the tab index stored at the focus position, not the
                        // position itself. If no drop-down carries it, the button list is tried.
                        var focusedControl = _dropDownList.Where(a => a.TabIndex.Equals(_indexList[base._focusIndex])).FirstOrDefault();
                        if (focusedControl != null)
                        {
                            isFocused = true;
                            this._focusedControl = focusedControl;
                            // The drop-down kind is stored with the control because
                            // SetControlFocus takes no arguments and works from these fields.
                            this._focusControlType = E_FocusControlType.DropdownButton;
                            this.SetControlFocus();
                        }
                    }

                    // Skipped when a drop-down already matched, so a drop-down wins a tab index it
                    // shares with a button. If neither kind matches, focus does not move.
                    if (!isFocused && this._buttonList.Count > 0)
                    {
                        var focusedControl = _buttonList.Where(a => a.TabIndex.Equals(_indexList[base._focusIndex])).FirstOrDefault();
                        if (focusedControl != null)
                        {
                            isFocused = true;
                            this._focusedControl = focusedControl;
                            this._focusControlType = E_FocusControlType.Button;
                            this.SetControlFocus();
                        }
                    }
                }
            }
        }
#nullable disable
        public override void ControlClickEvent(object value)
        {
            // The value is ignored, and the press goes to the control IterateTabIndexEvent last
            // focused.
            if (this.ConfigManager.IsActivateView("Software Settings") && this.ConfigManager.ActiveEncoderRing == E_DashEncoderKnob.Knob1)
                this.FocusControlClicked();
        }
        #endregion

        #region "Events"

        private void Button_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Handling the feedback stops WPF from shifting the window when a touch pan overruns the
        /// scroll range.
        /// </summary>
        private void ScrollViewer_ManipulationBoundaryFeedback(object sender, ManipulationBoundaryFeedbackEventArgs e) => e.Handled = true;

        #endregion
    }
}
