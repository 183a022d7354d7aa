/*
 * Lets an encoder knob move focus over the Screen Control view's drop-down buttons and buttons and
 * press the focused one. This works only while the "Screen Control" view is active and the
 * eGeneralConfig ring is selected. Each step refreshes _indexList, moves _focusIndex with
 * SetFocusIndex and focuses the control whose TabIndex matches the chosen entry, checking
 * drop-downs first.
 */
using MahApps.Metro.Controls;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Fentenor.Enums;
using Prism.Events;
using Fentenor.Plugin.Infrastructure.Interfaces;

namespace Fentenor.Plugin.Falcon.Setups.Views
{
    /// <summary>
    /// Interaction logic for ScreenControl.xaml
    /// </summary>
    public partial class ScreenControl : UserControlBase
    {
        #region Construction
        public ScreenControl(IEventAggregator eventAggregator, IConfigManagerService configManager)
            : base(eventAggregator, configManager)
        {
            InitializeComponent();
            // Its view model takes services, so it comes from the container rather than the XAML.
            DataContext = CommonServiceLocator.ServiceLocator.Current.GetInstance<ViewModels.ScreenControlViewModel>();
            // Collected after InitializeComponent so the XAML controls exist. IterateTabIndexEvent
            // looks them up by TabIndex on every step.
            DependencyObjectExtension.FindVisualChildren<Button>(_buttonList, this);
            DependencyObjectExtension.FindVisualChildren<DropDownButton>(_dropDownList, this);
        }
        #endregion

        #region UserControlBase Members
        public override void IterateTabIndexEvent(int value)
        {
            if (ConfigManager.IsActivateView("Screen Control") == false ||
                ConfigManager.ActiveEncoderRing != E_DashEncoderKnob.eGeneralConfig)
                return;

            // _indexList is rebuilt before SetFocusIndex gets its count, and its entries are
            // matched against TabIndex values. An empty list means focus stays where it was.
            UpdateIndexList();
            if (0 < _indexList.Count)
            {
                SetFocusIndex(value, _indexList.Count);

                bool found = false;
                if (0 < _dropDownList.Count)
                {
                    // For example, if _focusIndex is 2 and _indexList[2] is 5, the first drop-down
                    // with TabIndex 5 is focused. FirstOrDefault gives null when there is none.
                    var dropDown = _dropDownList.Where(a => a.TabIndex.Equals(_indexList[_focusIndex])).FirstOrDefault();
                    if (dropDown != null)
                    {
                        found = true;
                        _focusedControl = dropDown;
                        _focusControlType = E_FocusControlType.DropdownButton;

                        SetControlFocus();
                    }
                }

                // Reached only when no drop-down matched, so a drop-down takes a TabIndex it
                // shares with a button. When both lookups miss, the previous focus target is kept.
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
            // A press is acted on only under the same view and ring condition as stepping.
            if (ConfigManager.IsActivateView("Screen Control") == false ||
                ConfigManager.ActiveEncoderRing != E_DashEncoderKnob.eGeneralConfig)
                return;

            FocusControlClicked();
        }
        #endregion
    }
}
