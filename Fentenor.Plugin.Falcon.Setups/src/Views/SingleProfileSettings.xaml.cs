/*
 * Code-behind for a settings view whose dropdown buttons and buttons are walked with an encoder
 * knob. Both lists are built once, after InitializeComponent. While the config manager reports
 * this view active and the settings ring selected, a knob turn refreshes the tab-index list, picks
 * a position in it and focuses the control whose TabIndex matches the value there. A knob press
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

    public partial class SingleProfileSettings
    {
        public SingleProfileSettings(IEventAggregator eventAggregator,
            IConfigManagerService configManager)
            : base(eventAggregator, configManager)
        {
            this.InitializeComponent();

            // Filled after InitializeComponent so the XAML controls exist; not rebuilt afterwards.
            this._buttonList.FindVisualChildren<Button>(this);
            this._dropDownList.FindVisualChildren<MahApps.Metro.Controls.DropDownButton>(this);
        }

        /// <summary>
        /// Dropdowns are searched before buttons, so a dropdown wins a shared TabIndex. Example: if
        /// _focusIndex lands on an entry holding 2 and both a dropdown and a button have TabIndex
        /// 2, the dropdown is focused. With no match, the previous focus is kept.
        /// </summary>
        public override void IterateTabIndexEvent(int value)
        {
            if (this.ConfigManager.IsActivateView("Single Profile Settings") &&
                this.ConfigManager.ActiveEncoderRing == E_DashEncoderKnob.eofs_DashEncoderKnob_FSettingsF)
            {
                // Refreshed before its count bounds the focus position.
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

                    // isSet keeps buttons from overriding a dropdown match.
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
            if (this.ConfigManager.IsActivateView("Single Profile Settings") &&
                this.ConfigManager.ActiveEncoderRing == E_DashEncoderKnob.eofs_DashEncoderKnob_FSettingsF)
            {
                this.FocusControlClicked();
            }
        }
    }
}
