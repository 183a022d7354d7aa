using System.Linq;
using System.Windows.Controls;

using Prism.Events;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Infrastructure.Interfaces;

namespace Fentenor.Plugin.Falcon.Setups.Views
{
    /// <summary>
    /// Interaction logic for Output.xaml
    /// </summary>
    public partial class Output : UserControlBase
    {

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="eventAggregator"></param>
        /// <param name="configManager"></param>
        public Output(IEventAggregator eventAggregator, IConfigManagerService configManager) : base(eventAggregator, configManager)
        {
            InitializeComponent();

            DependencyObjectExtension.FindVisualChildren(_buttonList, this);
            // Filled after InitializeComponent, so the XAML buttons and drop-downs are there to
            // collect.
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
            // "Output" must match the active-view name in the config manager, or turns and clicks
            // on this page do nothing.
            if (ConfigManager.IsActivateView("Output") &&
                ConfigManager.ActiveEncoderRing == Enums.E_DashEncoderKnob.FOCUSED_CONTROL)
            {
                UpdateIndexList();

                // An empty index list skips the focus step, so SetFocusIndex never gets a zero
                // count.
                if (_indexList.Count > 0)
                {
                    SetFocusIndex(value, _indexList.Count);

                    // Set when a drop-down takes focus, so the button search cannot replace it for
                    // the same TabIndex.
                    bool controlSet = false;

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

                    if (!controlSet && _buttonList.Count > 0)
                    {
                        // Runs only when no drop-down holds the selected TabIndex. A miss here too
                        // leaves focus unchanged.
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
            // Same guard as the tab iteration, so a click while another view is active does
            // nothing.
            if (ConfigManager.IsActivateView("Output") &&
                ConfigManager.ActiveEncoderRing == Enums.E_DashEncoderKnob.FOCUSED_CONTROL)
            {
                FocusControlClicked();
            } // end of if
        } // end of ControlClickEvent Method
        #endregion Event Handlers
    }
}
