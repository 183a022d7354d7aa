/*
 * Lets an encoder knob in focused-control mode move focus across the drop-downs and buttons of the
 * view the config manager calls "Log Export", and press the control in focus. The constructor
 * collects both kinds of control once. IterateTabIndexEvent refreshes the base class's tab index
 * list, picks a position from the knob value and finds the control with that tab index.
 * ControlClickEvent hands the press to the base class.
 */
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;

using Prism.Events;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Falcon.EventManager;
using Fentenor.Plugin.Infrastructure.Interfaces;

namespace Fentenor.Plugin.Falcon.Setups.Views
{
    /// <summary>
    /// Interaction logic for combinelog.xaml
    /// </summary>
    public partial class CombineLog : UserControlBase
    {
        #region Constructor
        public CombineLog(IEventAggregator eventAggregator, IConfigManagerService configManager) : base(eventAggregator, configManager)
        {
            InitializeComponent();

            // These calls must follow InitializeComponent, because the controls exist only after
            // the XAML loads; the lists are filled once, so controls added later are never found.
            DependencyObjectExtension.FindVisualChildren(_buttonList, this);
            DependencyObjectExtension.FindVisualChildren(_dropDownList, this);
        }
        #endregion  Constructor

        #region Event Handlers
        public override void IterateTabIndexEvent(int value)
        {
            if (ConfigManager.IsActivateView("Log Export") &&
                ConfigManager.ActiveEncoderRing == Enums.E_DashEncoderKnob.FOCUSED_CONTROL)
            {
                UpdateIndexList();

                if (_indexList.Count > 0)
                {
                    SetFocusIndex(value, _indexList.Count);

                    bool controlSet = false;

                    // Drop-downs are searched first, so a drop-down wins over a button that has
                    // the same tab index, and controlSet skips the button search. With _indexList
                    // [2, 5, 7] and _focusIndex 1, tab index 5 is looked up.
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

                    // If neither list holds that tab index, _focusedControl keeps its earlier
                    // value.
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
        }

        public override void ControlClickEvent(object value)
        {
            if (ConfigManager.IsActivateView("Log Export") &&
                ConfigManager.ActiveEncoderRing == Enums.E_DashEncoderKnob.FOCUSED_CONTROL)
            {
                FocusControlClicked();
            }
        }

        /// <summary>
        /// Handling this event stops WPF from moving the window when touch scrolling reaches the
        /// end of the content.
        /// </summary>
        private void ScrollViewer_ManipulationBoundaryFeedback(object sender, ManipulationBoundaryFeedbackEventArgs e)
        {
            e.Handled = true;
        }
        #endregion Event Handlers
    }
}
