using System.Linq;
using System.Windows.Controls;

using Prism.Events;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Falcon.EventManager;
using Fentenor.Plugin.Infrastructure.Interfaces;


namespace Fentenor.Plugin.Falcon.Setups.Views
{
    /// <summary>
    /// Interaction logic for AIMMS.xaml
    /// </summary>
    public partial class AIMMS : UserControlBase
    {

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="eventAggregator"></param>
        /// <param name="configManager"></param>
        public AIMMS(IEventAggregator eventAggregator, IConfigManagerService configManager) : base(eventAggregator, configManager)
        {
            InitializeComponent();

            // Only buttons are collected, so only buttons can take knob focus on this page.
            DependencyObjectExtension.FindVisualChildren(_buttonList, this);
        } // end of constructor 
        #endregion Constructor


        #region Event Handlers
        /// <summary>
        /// Iterate Tab Index
        /// </summary>
        /// <param name="value">Tab index Value</param>
        public override void IterateTabIndexEvent(int value)
        {
            // Reacts only when "AIMMS" is the active view and the knob is in focused-control mode.
            // The guard lets this page ignore knob turns meant for another view.
            if (ConfigManager.IsActivateView("AIMMS") &&
                ConfigManager.ActiveEncoderRing == Enums.E_DashEncoderKnob.FOCUSED_CONTROL)
            {
                UpdateIndexList();

                // With no tab indexes, nothing is focused and SetFocusIndex is never called with a
                // zero count.
                if (_indexList.Count > 0)
                {
                    SetFocusIndex(value, _indexList.Count);

                    if (_buttonList.Count > 0)
                    {
                        // The focus index selects a TabIndex. If no button has that TabIndex,
                        // focus stays where it was.
                        var control = _buttonList.Where(a => a.TabIndex.Equals(_indexList[_focusIndex])).FirstOrDefault();

                        if (control != null)
                        {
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
            if (ConfigManager.IsActivateView("AIMMS") &&
                ConfigManager.ActiveEncoderRing == Enums.E_DashEncoderKnob.FOCUSED_CONTROL)
            {
                FocusControlClicked();
            } // end of if
        } // end of ControlClickEvent Method
        #endregion Event Handlers
    }
}
