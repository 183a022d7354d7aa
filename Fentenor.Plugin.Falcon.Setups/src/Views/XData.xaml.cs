/*
 * Lets an encoder knob in focused-control mode move focus among the toggle switches of the
 * "External Data" view and press the switch in focus. IterateTabIndexEvent maps the knob position
 * in the refreshed tab index list to a switch, and ControlClickEvent passes presses to the base
 * class.
 */
using Prism.Events;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Falcon.EventManager;
using Fentenor.Plugin.Infrastructure.Interfaces;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;


namespace Fentenor.Plugin.Falcon.Setups.Views
{
    /// <summary>
    /// Interaction logic for xdata.xaml
    /// </summary>
    public partial class XData : UserControlBase
    {
        public XData(IEventAggregator eventAggregator, IConfigManagerService configManager) : base(eventAggregator, configManager)
        {
            InitializeComponent();
            // Only toggle switches are collected, so tab indexes of other controls never receive
            // focus here.
            DependencyObjectExtension.FindVisualChildren(_toggleSwitchList, this);
        }

        public override void IterateTabIndexEvent(int value)
        {
            if (ConfigManager.IsActivateView("External Data") &&
                ConfigManager.ActiveEncoderRing == Enums.E_DashEncoderKnob.FOCUSED_CONTROL)
            {
                UpdateIndexList();

                if (_indexList.Count > 0)
                {
                    SetFocusIndex(value, _indexList.Count);

                    if (_toggleSwitchList.Count > 0)
                    {
                        // With _indexList [0, 2] and _focusIndex 1, the switch with tab index 2 is
                        // chosen; if no switch matches, the earlier focus stays.
                        var control = _toggleSwitchList.Where(a => a.TabIndex.Equals(_indexList[_focusIndex])).FirstOrDefault();

                        if (control != null)
                        {
                            _focusedControl = control;
                            _focusControlType = E_FocusControlType.ToggleSwitch;
                            SetControlFocus();
                        } // end of if
                    } // end of if
                } // end of if
            } // end of if
        }

        public override void ControlClickEvent(object value)
        {
            if (ConfigManager.IsActivateView("External Data") &&
                ConfigManager.ActiveEncoderRing == Enums.E_DashEncoderKnob.FOCUSED_CONTROL)
            {
                FocusControlClicked();
            }
        }

        /// <summary>
        /// Handling the event stops the window from moving when touch scrolling reaches the end.
        /// </summary>
        private void ScrollViewer_ManipulationBoundaryFeedback(object sender, ManipulationBoundaryFeedbackEventArgs e)
        {
            e.Handled = true;
        }
    }
}
