/*
 * Lets an encoder knob move focus over the HotKeys view's drop-down buttons and buttons and press
 * the focused one. This works only while the "HotKeys" view is active and the eGeneralConfig ring
 * is selected. Each step refreshes _indexList, moves _focusIndex through SetFocusIndex and focuses
 * the control whose TabIndex equals the selected entry.
 */
using MahApps.Metro.Controls;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Fentenor.Enums;
using Prism.Events;
using Fentenor.Plugin.Infrastructure.Interfaces;

namespace Fentenor.Plugin.Falcon.Setups.Views
{
    /// <summary>
    /// Interaction logic for HotKeys.xaml
    /// </summary>
    public partial class HotKeys : UserControlBase
    {
        #region Construction
        public HotKeys(IEventAggregator eventAggregator, IConfigManagerService configManager)
            : base(eventAggregator, configManager)
        {
            InitializeComponent();

            // Both lists are gathered once, after InitializeComponent has built the tree. Each
            // knob step searches them by TabIndex.
            DependencyObjectExtension.FindVisualChildren<Button>(_buttonList, this);
            DependencyObjectExtension.FindVisualChildren<DropDownButton>(_dropDownList, this);
        }
        #endregion

        #region UserControlBase Members
        public override void IterateTabIndexEvent(int value)
        {
            if (ConfigManager.IsActivateView("HotKeys") == false ||
                ConfigManager.ActiveEncoderRing != E_DashEncoderKnob.eGeneralConfig)
                return;

            UpdateIndexList();
            if (0 < _indexList.Count)
            {
                SetFocusIndex(value, _indexList.Count);

                bool found = false;
                if (0 < _dropDownList.Count)
                {
                    // FirstOrDefault gives null when no drop-down has that TabIndex, which leaves
                    // found false so buttons are tried next.
                    var dropDown = _dropDownList.Where(a => a.TabIndex.Equals(_indexList[_focusIndex])).FirstOrDefault();
                    if (dropDown != null)
                    {
                        found = true;
                        _focusedControl = dropDown;
                        _focusControlType = E_FocusControlType.DropdownButton;

                        SetControlFocus();
                    }
                }

                // A drop-down therefore wins a TabIndex it shares with a button. With _indexList
                // holding 0, 1, 2 and _focusIndex 1, TabIndex 1 is sought; if no control has it,
                // the focus fields keep their old target.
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
            if (ConfigManager.IsActivateView("HotKeys") == false ||
                ConfigManager.ActiveEncoderRing != E_DashEncoderKnob.eGeneralConfig)
                return;

            FocusControlClicked();
        }
        #endregion

        #region Events
        /// <summary>
        /// Handled so WPF does not shift the window when a touch pan hits the scroll limit.
        /// </summary>
        private void ScrollViewer_ManipulationBoundaryFeedback(object sender, ManipulationBoundaryFeedbackEventArgs e)
        {
            e.Handled = true;
        }
        #endregion
    }
}
