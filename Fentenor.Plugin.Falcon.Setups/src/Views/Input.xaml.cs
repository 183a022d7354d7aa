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
    /// Interaction logic for Input.xaml
    /// </summary>
    public partial class Input : UserControlBase
    {

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="eventAggregator"></param>
        /// <param name="configManager"></param>
        public Input(IEventAggregator eventAggregator, IConfigManagerService configManager) : base(eventAggregator, configManager)
        {
            InitializeComponent();

            // Only drop-downs are collected, so only drop-downs can take knob focus here.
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
            // The guard on the "Input" view name and focused-control mode keeps knob turns for
            // other views from moving focus here.
            if (ConfigManager.IsActivateView("Input") &&
                ConfigManager.ActiveEncoderRing == Enums.E_DashEncoderKnob.FOCUSED_CONTROL)
            {
                UpdateIndexList();

                // Skipped when no tab indexes exist, so SetFocusIndex never gets a zero count.
                if (_indexList.Count > 0)
                {
                    SetFocusIndex(value, _indexList.Count);

                    if (_dropDownList.Count > 0)
                    {
                        // If no drop-down matches the TabIndex, the earlier focused control stays
                        // unchanged.
                        var control = _dropDownList.Where(a => a.TabIndex.Equals(_indexList[_focusIndex])).FirstOrDefault();

                        if (control != null)
                        {
                            _focusedControl = control;
                            _focusControlType = E_FocusControlType.DropdownButton;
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
            if (ConfigManager.IsActivateView("Input") &&
                ConfigManager.ActiveEncoderRing == Enums.E_DashEncoderKnob.FOCUSED_CONTROL)
            {
                // Runs under the same guard as the tab iteration, so clicks are ignored while
                // another view is active.
                FocusControlClicked();
            } // end of if
        } // end of ControlClickEvent Method
        #endregion Event Handlers
    }
}
