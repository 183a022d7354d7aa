/*
 * Lets an encoder knob in focused-control mode step through the drop-downs and buttons of the
 * "Meterate Setup" view and press the control in focus. The constructor gathers both kinds of
 * control into base class lists. IterateTabIndexEvent refreshes the tab index list, picks a
 * position from the knob value and focuses the control with that tab index. ControlClickEvent
 * forwards the press to the base class. A click on the meterate button passes the button and two
 * status labels to SetupsGlobalMethods.
 */
using System.Linq;
using System.Windows.Controls;
using System.Windows;

using Prism.Events;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Infrastructure.Interfaces;

namespace Fentenor.Plugin.Falcon.Setups.Views
{
    /// <summary>
    /// Interaction logic for MeterateSetup.xaml
    /// </summary>
    public partial class MeterateSetup : UserControlBase
    {

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="eventAggregator"></param>
        /// <param name="configManager"></param>
        public MeterateSetup(IEventAggregator eventAggregator, IConfigManagerService configManager) : base(eventAggregator, configManager)
        {
            InitializeComponent();

            // Must come after InitializeComponent, since the controls are created when the XAML
            // loads; the lists are built only here.
            DependencyObjectExtension.FindVisualChildren(_buttonList, this);
            DependencyObjectExtension.FindVisualChildren(_dropDownList, this);

        } // end of constructor 
        #endregion Constructor


        #region Event Handlers
        /// <summary>
        /// Iterate Tab Index
        /// </summary>
        /// <param name="value">Tab index Value</param>
        public override void IterateTabIndexEvent(int value)
        {
            // Knob input is ignored unless this view is active and the encoder ring is in
            // focused-control mode, so other open views do not react to the same turn.
            if (ConfigManager.IsActivateView("Meterate Setup") &&
                ConfigManager.ActiveEncoderRing == Enums.E_DashEncoderKnob.FOCUSED_CONTROL)
            {
                UpdateIndexList();

                if (_indexList.Count > 0)
                {
                    SetFocusIndex(value, _indexList.Count);

                    bool controlSet = false;

                    // The drop-down search comes first, so a drop-down takes focus over a button
                    // with the same tab index. For example, with _indexList [1, 4, 6] and
                    // _focusIndex 2, the lookup is for tab index 6. Among duplicates in one list,
                    // the first one collected wins.
                    if (_dropDownList.Count > 0)
                    {
                        var control = _dropDownList.Where(a => a.TabIndex.Equals(_indexList[_focusIndex])).FirstOrDefault();

                        if (control != null)
                        {
                            controlSet = true;

                            _focusedControl = control;
                            _focusControlType = E_FocusControlType.DropdownButton;
                            SetControlFocus();
                        } // end of if
                    } // end of if

                    // Runs only if no drop-down matched. With no match in either list,
                    // _focusedControl and _focusControlType keep their previous values.
                    if (!controlSet && _buttonList.Count > 0)
                    {
                        var control = _buttonList.Where(a => a.TabIndex.Equals(_indexList[_focusIndex])).FirstOrDefault();

                        if (control != null)
                        {
                            controlSet = true;

                            _focusedControl = control;
                            _focusControlType = E_FocusControlType.Button;
                            SetControlFocus();
                        } // end of if
                    } // end of if
                } // end of if
            } // end of if
        } // end of IterateTabIndex Method

        /// <summary>
        /// Selected Option Click Event
        /// </summary>
        /// <param name="value">Value - Not Used</param>
        public override void ControlClickEvent(object value)
        {
            // Uses the same gate as IterateTabIndexEvent; the value argument is not read.
            if (ConfigManager.IsActivateView("Meterate Setup") &&
                ConfigManager.ActiveEncoderRing == Enums.E_DashEncoderKnob.FOCUSED_CONTROL)
            {
                FocusControlClicked();
            } // end of if
        } // end of ControlClickEvent Method
        #endregion Event Handlers

        private void btnMeterate_Click(object sender, RoutedEventArgs e)
        {
            // The cast means this handler must be wired only to Button controls. The two strings
            // are passed as the labels for the button's two states.
            SetupsGlobalMethods.SetOnOffButton((Button)sender, "Meterate Connected", "Meterate Not Connected");
        }
    }
}
