/*
 * Code-behind for the Swath view. Turning the inner encoder ring moves focus across its buttons in
 * the order held by _indexList, and an encoder click acts on the focused control.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Prism.Events;
using Fentenor.Enums;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.Plugin.Falcon.Setups.ViewModels;

namespace Fentenor.Plugin.Falcon.Setups.Views
{
    public partial class Swath : UserControlBase
    {
	    public Swath(IEventAggregator eventAggregator, IConfigManagerService configManager)
            : base(eventAggregator, configManager)
        {
            InitializeComponent();
            _buttonList.FindVisualChildren<Button>(this);
        }
    
        public override void IterateTabIndexEvent(int value)
        {
            // Acts only while the Swath view is active and the inner ring is selected.
            if (ConfigManager.IsActivateView("Swath") && ConfigManager.ActiveEncoderRing == E_DashEncoderKnob.InnerRing)
            {
                UpdateIndexList();
                if(_indexList.Count > 0)
                {
                    SetFocusIndex(value, _indexList.Count);
                    if (_buttonList.Count > 0)
                    {
                        // _indexList holds TabIndex values, so the focus index selects a tab index
                        // and the button with that TabIndex is looked up; if no button matches,
                        // focus stays where it was.
                        var buttonControl = _buttonList.Where(a => a.TabIndex.Equals(_indexList[_focusIndex])).FirstOrDefault();
                        if (buttonControl != null)
                        {
                            _focusedControl = buttonControl;
                            _focusControlType = E_FocusControlType.Button;
                            SetControlFocus();
                        }
                    }
                }
            }
        }

        public override void ControlClickEvent(object value)
        {
            if (ConfigManager.IsActivateView("Swath") && ConfigManager.ActiveEncoderRing == E_DashEncoderKnob.InnerRing)
            {
                FocusControlClicked();
            }
        }
    }
}
