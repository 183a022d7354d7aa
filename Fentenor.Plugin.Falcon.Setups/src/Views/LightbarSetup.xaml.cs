using System.Linq;
using Prism.Events;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Infrastructure.Interfaces;

namespace Fentenor.Plugin.Falcon.Setups.Views
{
    public partial class LightbarSetup
    {
        #region Public Constructor

        ///<summary>
        ///  Constructor
        ///</summary>
        public LightbarSetup(IEventAggregator eventAggregator, IConfigManagerService configManager)
            : base(eventAggregator, configManager)
        {
            // Force style load
            InitializeComponent();
            // Its view model takes services, so it comes from the container rather than the XAML.
            DataContext = CommonServiceLocator.ServiceLocator.Current.GetInstance<ViewModels.LightbarSetupViewModel>();
            // Load Buttons into list
            _buttonList.FindVisualChildren(this);
            // Load DropDownButtons into list
            _dropDownList.FindVisualChildren(this);
        }
        #endregion Public Constructor

        #region Public Events
        ///<summary>
        ///  Event Methode for iterating Tab Index Target for focus
        ///</summary>
        public override void IterateTabIndexEvent(int value)
        {
            // Runs only while "Lightbar Setup" is the active view and the small left knob is the
            // active encoder. The Lightbar menu page uses the big right knob instead.
            if (ConfigManager.IsActivateView("Lightbar Setup") && ConfigManager.ActiveEncoderRing == Enums.E_DashEncoderKnob.SmallLeftEncoder)
            {
                // Update the list
                UpdateIndexList();
                // Set the focus index
                if (_indexList.Count > 0)
                {
                    // _indexList was rebuilt just before, so the count reflects the current
                    // controls.
                    SetFocusIndex(value, _indexList.Count);
                    bool _isFocusControlFound = false;
                    // Get the focused control
                    // DropDown controls rules
                    if (_dropDownList.Count > 0)
                    {
                        // _indexList holds TabIndex values, not positions. A drop-down wins over a
                        // button that shares the same TabIndex.
                        var _focusfound = _dropDownList.Where(a => a.TabIndex.Equals(_indexList[base._focusIndex]))?.FirstOrDefault();
                        // DropDown item found
                        if (_focusfound != null)
                        {
                            // This flag skips the button pass, so one control takes focus per
                            // step.
                            _isFocusControlFound = true;
                            _focusedControl = _focusfound;
                            _focusControlType = E_FocusControlType.DropdownButton;
                            SetControlFocus();
                        }
                    }
                    // Button controls rules
                    if (!_isFocusControlFound && _buttonList.Count > 0)
                    {
                        // If nothing carries this TabIndex, the previously focused control stays
                        // recorded.
                        var _focusfound = _buttonList.Where(a => a.TabIndex.Equals(_indexList[base._focusIndex]))?.FirstOrDefault();
                        // Button item found
                        if (_focusfound != null)
                        {
                            _isFocusControlFound = true;
                            _focusedControl = _focusfound;
                            _focusControlType = E_FocusControlType.Button;
                            SetControlFocus();
                        }
                    }
                }
            }
        }
        ///<summary>
        ///  Event Methode for iterating Tab Index Target for Click event
        ///</summary>
        public override void ControlClickEvent(object value)
        {
            // Uses the same view and knob check as focus movement, so the click targets this
            // page's focused control.
            if (ConfigManager.IsActivateView("Lightbar Setup") && ConfigManager.ActiveEncoderRing == Enums.E_DashEncoderKnob.SmallLeftEncoder)
            {
                FocusControlClicked();
            }
        }
        #endregion Public Events
    }
}
