/*
 * Lets Knob1 step through and press the check boxes and buttons of the Visibility view. The
 * constructor collects both kinds from the visual tree. Each step reads the tab index at the
 * current focus position and focuses the control with that TabIndex, trying check boxes before
 * buttons. ControlClickEvent presses what was focused last, and both methods act only while this
 * view is active and Knob1 is selected.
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
    /// Interaction logic for VisibilityView.xaml
    /// </summary>
    public partial class VisibilityView : UserControlBase
    {
        #region "Constructor"
        public VisibilityView(IEventAggregator eventAggregator, IConfigManagerService configManager)
            : base(eventAggregator, configManager)
        {
            this.InitializeComponent();

            DependencyObjectExtension.FindVisualChildren<Button>(this._buttonList, this);
            DependencyObjectExtension.FindVisualChildren<CheckBox>(this._checkBoxList, this);
        }
        #endregion

        #region "Overrides"

#nullable enable
        public override void IterateTabIndexEvent(int value)
        {
            if (this.ConfigManager.IsActivateView("Visibility") && this.ConfigManager.ActiveEncoderRing == E_DashEncoderKnob.Knob1)
            {
                // The index list is refreshed first so the count bounding the focus index fits the
                // entries read below.
                this.UpdateIndexList();
                if (this._indexList.Count > 0)
                {
                    SetFocusIndex(value, this._indexList.Count);

                    bool isFocused = false;
                    if (this._checkBoxList.Count > 0)
                    {
                        // The match is on TabIndex. For example, a focus index of 0 with
                        // _indexList[0] equal to 3 selects the check box whose TabIndex is 3.
                        var focusedControl = _checkBoxList.Where(a => a.TabIndex.Equals(_indexList[base._focusIndex])).FirstOrDefault();
                        if (focusedControl != null)
                        {
                            isFocused = true;
                            this._focusedControl = focusedControl;
                            // The kind is stored with the control because SetControlFocus and
                            // FocusControlClicked take no arguments and work from these fields.
                            this._focusControlType = E_FocusControlType.CheckBox;
                            this.SetControlFocus();
                        }
                    }

                    // Buttons are tried only when no check box matched, so a check box wins a
                    // shared tab index. When nothing matches, focus stays put.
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
            if (this.ConfigManager.IsActivateView("Visibility") && this.ConfigManager.ActiveEncoderRing == E_DashEncoderKnob.Knob1)
                this.FocusControlClicked();
        }
        #endregion
    }
}
