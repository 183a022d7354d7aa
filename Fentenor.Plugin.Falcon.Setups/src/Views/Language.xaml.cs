/*
 * Lets an encoder knob step focus over the Language Setup view's drop-down buttons and press the
 * focused one. This works only while the "Language Setup" view is active and the eGeneralConfig
 * ring is selected. Each step refreshes _indexList, moves _focusIndex and focuses the drop-down
 * whose TabIndex equals the chosen entry.
 */
using MahApps.Metro.Controls;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using System.Linq;
using Fentenor.Enums;
using Prism.Events;
using Fentenor.Plugin.Infrastructure.Interfaces;

namespace Fentenor.Plugin.Falcon.Setups.Views
{
    /// <summary>
    /// Interaction logic for Language.xaml
    /// </summary>
    public partial class Language : UserControlBase
    {
        #region Construction
        public Language(IEventAggregator eventAggregator, IConfigManagerService configManager)
            : base(eventAggregator, configManager)
        {
            InitializeComponent();
            // Only drop-down buttons are collected, so they are the only controls the knob can
            // reach in this view.
            DependencyObjectExtension.FindVisualChildren<DropDownButton>(_dropDownList, this);
        }
        #endregion

        #region UserControlBase Members
        public override void IterateTabIndexEvent(int value)
        {
            if (ConfigManager.IsActivateView("Language Setup") == false ||
                ConfigManager.ActiveEncoderRing != E_DashEncoderKnob.eGeneralConfig)
                return;

            UpdateIndexList();
            if (0 < _indexList.Count)
            {
                SetFocusIndex(value, _indexList.Count);

                if (0 < _dropDownList.Count)
                {
                    // If no drop-down has the selected TabIndex, FirstOrDefault returns null and
                    // the focus fields keep their previous target.
                    var dropDown = _dropDownList.Where(a => a.TabIndex.Equals(_indexList[_focusIndex])).FirstOrDefault();
                    if (dropDown != null)
                    {
                        _focusedControl = dropDown;
                        _focusControlType = E_FocusControlType.DropdownButton;

                        SetControlFocus();
                    }
                }
            }
        }

        public override void ControlClickEvent(object value)
        {
            // This uses the same condition as IterateTabIndexEvent, so a press is ignored unless
            // this view is active.
            if (ConfigManager.IsActivateView("Language Setup") == false ||
                ConfigManager.ActiveEncoderRing != E_DashEncoderKnob.eGeneralConfig)
                return;

            FocusControlClicked();
        }
        #endregion
    }
}
