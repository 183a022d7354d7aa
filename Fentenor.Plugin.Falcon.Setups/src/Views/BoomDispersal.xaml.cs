/*
 * Code-behind for a settings view whose dropdown buttons, buttons and toggle switches are walked
 * with an encoder knob. The three control lists are built once, after InitializeComponent. On each
 * knob turn, while the config manager reports this view active and the settings ring selected, the
 * index list is refreshed and a focus position is chosen within it. The control whose TabIndex
 * equals the value at that position then receives focus. Knob presses under the same gate go to
 * FocusControlClicked.
 */
namespace Fentenor.Plugin.Falcon.Setups.Views
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows.Controls;
    using Fentenor.Enums;
    using Fentenor.Plugin.Falcon.CustomControls.Classes;
    using Fentenor.Plugin.Falcon.EventManager;
    using Fentenor.Plugin.Infrastructure.Interfaces;
    using Prism.Events;

    public partial class BoomDispersal
    {
        public BoomDispersal(IEventAggregator eventAggregator,
            IConfigManagerService configManager)
            : base(eventAggregator, configManager)
        {
            this.InitializeComponent();

            // Filled after InitializeComponent so the XAML controls exist; none of the three lists
            // is rebuilt later in this class.
            this._buttonList.FindVisualChildren<Button>(this);
            this._dropDownList.FindVisualChildren<MahApps.Metro.Controls.DropDownButton>(this);
            this._toggleSwitchList.FindVisualChildren<ToggleSwitch>(this);
        }

        /// <summary>
        /// _indexList[_focusIndex] is compared with TabIndex, so the list holds tab indexes, not
        /// list positions. Types are searched in a fixed order (dropdowns, then buttons, then
        /// toggle switches), and the first match wins. If a dropdown and a toggle switch both have
        /// TabIndex 4, the dropdown is focused. If nothing matches, _focusedControl keeps its
        /// previous value.
        /// </summary>
        public override void IterateTabIndexEvent(int value)
        {
            if (this.ConfigManager.IsActivateView("Boom Dispersal") &&
                this.ConfigManager.ActiveEncoderRing == E_DashEncoderKnob.eofs_DashEncoderKnob_FSettingsF)
            {
                // Refreshed before its count is used, so SetFocusIndex sees the current number of
                // entries.
                this.UpdateIndexList();
                if (this._indexList.Count > 0)
                {
                    this.SetFocusIndex(value, this._indexList.Count);
                    var isSet = false;
                    if (this._dropDownList.Count > 0)
                    {
                        var matchingControl = this._dropDownList.Where(a => a.TabIndex.Equals(this._indexList[this._focusIndex])).FirstOrDefault();
                        if (matchingControl != null)
                        {
                            isSet = true;
                            this._focusedControl = matchingControl;
                            this._focusControlType = E_FocusControlType.DropdownButton;
                            this.SetControlFocus();
                        }
                    }

                    // isSet keeps a later control type from overriding a match already made.
                    if (!isSet && this._buttonList.Count > 0)
                    {
                        var matchingControl = this._buttonList.Where(a => a.TabIndex.Equals(this._indexList[this._focusIndex])).FirstOrDefault();
                        if (matchingControl != null)
                        {
                            isSet = true;
                            this._focusedControl = matchingControl;
                            this._focusControlType = E_FocusControlType.Button;
                            this.SetControlFocus();
                        }
                    }

                    if (!isSet && this._toggleSwitchList.Count > 0)
                    {
                        var matchingControl = this._toggleSwitchList.Where(a => a.TabIndex.Equals(this._indexList[this._focusIndex])).FirstOrDefault();
                        if (matchingControl != null)
                        {
                            isSet = true;
                            this._focusedControl = matchingControl;
                            this._focusControlType = E_FocusControlType.ToggleSwitch;
                            this.SetControlFocus();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same gate as IterateTabIndexEvent, so presses are ignored unless this view and the
        /// settings ring are active.
        /// </summary>
        public override void ControlClickEvent(object value)
        {
            if (this.ConfigManager.IsActivateView("Boom Dispersal") &&
                this.ConfigManager.ActiveEncoderRing == E_DashEncoderKnob.eofs_DashEncoderKnob_FSettingsF)
            {
                this.FocusControlClicked();
            }
        }
    }
}
