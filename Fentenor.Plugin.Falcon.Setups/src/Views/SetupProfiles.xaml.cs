/*
 * Lets Knob1 move focus over, and press, the buttons and toggle switches of the Setup Profiles
 * view. The constructor fills _buttonList and _toggleSwitchList from the visual tree. Each step
 * maps the focus position to a tab index through _indexList and then looks for a button, and
 * failing that a toggle switch, with that TabIndex. ControlClickEvent presses the control found,
 * and both methods act only while this view is active and Knob1 is selected.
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
    /// Interaction logic for SetupProfiles.xaml
    /// </summary>
    public partial class SetupProfiles : UserControlBase
    {
        #region "Constructor"
        public SetupProfiles(IEventAggregator eventAggregator, IConfigManagerService configManager)
            : base(eventAggregator, configManager)
        {
            this.InitializeComponent();

            DependencyObjectExtension.FindVisualChildren<Button>(this._buttonList, this);
            DependencyObjectExtension.FindVisualChildren<ToggleSwitch>(this._toggleSwitchList, this);
        }
        #endregion

        #region "Overrides"

#nullable enable
        public override void IterateTabIndexEvent(int value)
        {
            if (this.ConfigManager.IsActivateView("Setup Profiles") && this.ConfigManager.ActiveEncoderRing == E_DashEncoderKnob.Knob1)
            {
                // The list is refreshed first so the count passed to SetFocusIndex matches the
                // entries read below.
                this.UpdateIndexList();
                if (this._indexList.Count > 0)
                {
                    this.SetFocusIndex(value, _indexList.Count);

                    bool isFocused = false;

                    if (this._buttonList.Count > 0)
                    {
                        // Matching is by TabIndex. For example, if the focus index is 2 and
                        // _indexList[2] is 7, the control with TabIndex 7 is taken.
                        var focusedControl = _buttonList.Where(a => a.TabIndex.Equals(_indexList[base._focusIndex])).FirstOrDefault();
                        if (focusedControl != null)
                        {
                            isFocused = true;
                            this._focusedControl = focusedControl;
                            this._focusControlType = E_FocusControlType.Button;
                            this.SetControlFocus();
                        }
                    }

                    // Toggle switches are checked only when no button matched, so a button keeps a
                    // shared tab index.
                    if (!isFocused && this._toggleSwitchList.Count > 0)
                    {
                        var focusedControl = this._toggleSwitchList.Where(a => a.TabIndex.Equals(_indexList[base._focusIndex])).FirstOrDefault();
                        if (focusedControl != null)
                        {
                            isFocused = true;
                            this._focusedControl = focusedControl;
                            // The kind is recorded next to the control so the argumentless
                            // SetControlFocus and FocusControlClicked can work from these fields.
                            this._focusControlType = E_FocusControlType.ToggleSwitch;
                            this.SetControlFocus();
                        }
                    }
                }
            }
        }
#nullable disable

        public override void ControlClickEvent(object value)
        {
            if (this.ConfigManager.IsActivateView("Setup Profiles") && this.ConfigManager.ActiveEncoderRing == E_DashEncoderKnob.Knob1)
                this.FocusControlClicked();
        }
        #endregion
    }
}
