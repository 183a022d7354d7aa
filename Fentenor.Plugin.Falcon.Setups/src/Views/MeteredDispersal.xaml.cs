/*
 * Code-behind for a settings view with buttons and toggle switches navigated by an encoder knob.
 * Both lists are built once, after the XAML loads. While the config manager reports this view
 * active and the settings ring selected, a knob turn refreshes the tab-index list, picks a
 * position in it and focuses the control with the matching TabIndex. A knob press under the same
 * gate goes to FocusControlClicked.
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

    public partial class MeteredDispersal
    {
        public MeteredDispersal(IEventAggregator eventAggregator,
            IConfigManagerService configManager)
            : base(eventAggregator, configManager)
        {
            this.InitializeComponent();

            // Filled after InitializeComponent so the XAML controls exist; not rebuilt afterwards.
            this._buttonList.FindVisualChildren<Button>(this);
            this._toggleSwitchList.FindVisualChildren<ToggleSwitch>(this);
        }

        /// <summary>
        /// Buttons are searched before toggle switches, so a button wins a shared TabIndex.
        /// Example: with _indexList holding 0, 1 and 3 and _focusIndex 2, the control with TabIndex
        /// 3 is sought. If neither list has one, focus stays where it was.
        /// </summary>
        public override void IterateTabIndexEvent(int value)
        {
            if (this.ConfigManager.IsActivateView("Metered Dispersal") &&
                this.ConfigManager.ActiveEncoderRing == E_DashEncoderKnob.eofs_DashEncoderKnob_FSettingsF)
            {
                // Refreshed before its count is passed to SetFocusIndex.
                this.UpdateIndexList();
                if (this._indexList.Count > 0)
                {
                    this.SetFocusIndex(value, this._indexList.Count);
                    var isSet = false;
                    if (this._buttonList.Count > 0)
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

                    // Toggle switches are checked only when no button matched.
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
        /// Same gate as IterateTabIndexEvent.
        /// </summary>
        public override void ControlClickEvent(object value)
        {
            if (this.ConfigManager.IsActivateView("Metered Dispersal") &&
                this.ConfigManager.ActiveEncoderRing == E_DashEncoderKnob.eofs_DashEncoderKnob_FSettingsF)
            {
                this.FocusControlClicked();
            }
        }
    }
}
