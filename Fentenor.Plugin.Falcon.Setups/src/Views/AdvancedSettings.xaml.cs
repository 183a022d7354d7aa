/*
 * Lets the dial's first knob step through and press the buttons of the Advanced Settings view. The
 * constructor gathers every Button in the visual tree into _buttonList. IterateTabIndexEvent
 * focuses the button whose TabIndex equals the current entry of the index list, and
 * ControlClickEvent presses it. Both act only while this view is active and Knob1 is selected.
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
    /// Interaction logic for AdvancedSettings.xaml
    /// </summary>
    public partial class AdvancedSettings : UserControlBase
    {
        #region "Constructor"
        public AdvancedSettings(IEventAggregator eventAggregator, IConfigManagerService configManager)
            : base(eventAggregator, configManager)
        {
            this.InitializeComponent();

            DependencyObjectExtension.FindVisualChildren<Button>(this._buttonList, this);
        }
        #endregion

        #region "Overrides"

#nullable enable
        public override void IterateTabIndexEvent(int value)
        {
            if (this.ConfigManager.IsActivateView("Advanced Settings") && this.ConfigManager.ActiveEncoderRing == E_DashEncoderKnob.Knob1)
            {
                // The index list is rebuilt before its count bounds the focus index.
                this.UpdateIndexList();
                if (this._indexList.Count > 0)
                {
                    SetFocusIndex(value, this._indexList.Count);

                    if (this._buttonList.Count > 0)
                    {
                        // The focus index selects an entry of _indexList, and that entry is
                        // matched against TabIndex rather than list position. If no button carries
                        // that tab index, focus stays where it was.
                        var focusedControl = _buttonList.Where(a => a.TabIndex.Equals(_indexList[base._focusIndex])).FirstOrDefault();
                        if (focusedControl != null)
                        {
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
            if (this.ConfigManager.IsActivateView("Advanced Settings") && this.ConfigManager.ActiveEncoderRing == E_DashEncoderKnob.Knob1)
                this.FocusControlClicked();
        }
        #endregion
    }
}
