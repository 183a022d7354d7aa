/*
 * Code-behind for a settings view whose check boxes and buttons are walked with an encoder knob.
 * Both lists are built once, after InitializeComponent. While the config manager reports this view
 * active and the settings ring selected, a knob turn refreshes the tab-index list, picks a
 * position in it and focuses the control whose TabIndex matches the value there. A knob press
 * under the same gate goes to FocusControlClicked.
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

    public partial class Unlocks
    {
        public Unlocks(IEventAggregator eventAggregator,
            IConfigManagerService configManager)
            : base(eventAggregator, configManager)
        {
            this.InitializeComponent();

            // Filled after InitializeComponent so the XAML controls exist; not rebuilt afterwards.
            this._buttonList.FindVisualChildren<Button>(this);
            this._checkBoxList.FindVisualChildren<CheckBox>(this);
        }

        /// <summary>
        /// Check boxes are searched before buttons, so a check box wins a shared TabIndex. Example:
        /// with _indexList holding 0, 1 and 2 and _focusIndex 1, the control with TabIndex 1 is
        /// sought, check boxes first. With no match, focus is left unchanged.
        /// </summary>
        public override void IterateTabIndexEvent(int value)
        {
            if (this.ConfigManager.IsActivateView("Unlocks") &&
                this.ConfigManager.ActiveEncoderRing == E_DashEncoderKnob.eofs_DashEncoderKnob_FSettingsF)
            {
                // Refreshed before its count bounds the focus position.
                this.UpdateIndexList();
                if (this._indexList.Count > 0)
                {
                    this.SetFocusIndex(value, this._indexList.Count);
                    var isSet = false;
                    if (this._checkBoxList.Count > 0)
                    {
                        var matchingControl = this._checkBoxList.Where(a => a.TabIndex.Equals(this._indexList[this._focusIndex])).FirstOrDefault();
                        if (matchingControl != null)
                        {
                            isSet = true;
                            this._focusedControl = matchingControl;
                            this._focusControlType = E_FocusControlType.CheckBox;
                            this.SetControlFocus();
                        }
                    }

                    // Buttons are tried only when no check box matched.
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
                }
            }
        }

        /// <summary>
        /// Same gate as IterateTabIndexEvent.
        /// </summary>
        public override void ControlClickEvent(object value)
        {
            if (this.ConfigManager.IsActivateView("Unlocks") &&
                this.ConfigManager.ActiveEncoderRing == E_DashEncoderKnob.eofs_DashEncoderKnob_FSettingsF)
            {
                this.FocusControlClicked();
            }
        }
    }
}
