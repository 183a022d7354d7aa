/*
 * Code-behind for a two-button Pattern/Swath selector. It highlights the chosen button and, when
 * the outer encoder ring turns, moves focus across whichever buttons are visible. Hot keys press a
 * button by name through UI automation, so they go through the same Click path as a touch, and
 * Button_Click keeps exactly one of the two buttons highlighted.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Fentenor.Enums;
using System.Diagnostics.CodeAnalysis;
using Fentenor.Plugin.Infrastructure.Interfaces;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Linq;
using Prism.Events;
using Fentenor.Plugin.Falcon.EventManager;
using Fentenor.Plugin.Falcon.CustomControls.Classes;

namespace Fentenor.Plugin.Falcon.Setups.Views
{
    public partial class PatternSwath : UserControlBase
    {
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public PatternSwath(IEventAggregator eventAggregator, IConfigManagerService configManager)
            : base(eventAggregator, configManager)
        {
            EventAggregator.GetEvent<HotKeysRequestEvent>().Subscribe(ReceiveHotKeyRequestEvent);
            InitializeComponent();
            // btnPattern's XAML background is taken as the unselected brush before any
            // highlighting so SetButtonBackground can restore it; Pattern then starts out
            // selected.
            _defaultBrush = btnPattern.Background;
            SetButtonBackground(btnPattern.Name, GlobalBrushes.ButtonSelectedBrush);
            // Runs after InitializeComponent so that the XAML buttons already exist.
            _buttonList.FindVisualChildren<Button>(this);
        }

        public override void IterateTabIndexEvent(int value)
        {
            // Acts only while the Pattern Swath Setup menu view is active and the outer ring is
            // selected; the Swath view reacts to the inner ring instead.
            if (ConfigManager.IsActivateMenuView("Pattern Swath Setup") && 
                ConfigManager.ActiveEncoderRing == E_DashEncoderKnob.OuterRing)
            {
                if (_buttonList.Count > 0)
                {
                    // Re-filtered on every step so that hidden buttons are skipped; if _buttonList
                    // is empty, the previous filtered list is reused.
                    _filteredButtonList = _buttonList.Where(a => a.Visibility == Visibility.Visible).ToList();
                }
                if (_filteredButtonList.Count > 0)
                {
                    // SetFocusIndex takes the step and the visible count, and the resulting
                    // _focusIndex picks the button to focus.
                    SetFocusIndex(value, _filteredButtonList.Count);
                    var buttonControl = _filteredButtonList[_focusIndex];
                    if (buttonControl != null)
                    {
                        _focusedControl = buttonControl;
                        _focusControlType = E_FocusControlType.Button;
                        SetControlFocus();
                    }
                }
            }
        }

        public override void ControlClickEvent(object value)
        {
            if (ConfigManager.IsActivateMenuView("Pattern Swath Setup") &&
                ConfigManager.ActiveEncoderRing == E_DashEncoderKnob.OuterRing)
            {
                FocusControlClicked();
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            SetButtonBackground(((Button)sender).Name, GlobalBrushes.ButtonSelectedBrush);
        }

        private void ScrollViewer_ManipulationBoundaryFeedback(object sender, ManipulationBoundaryFeedbackEventArgs e)
        {
            // Marking the event handled stops WPF from shifting the window when a touch pan
            // reaches the end of the scroll range.
            e.Handled = true;
        }

        private void ReceiveHotKeyRequestEvent(string displayName)
        {
            AutomationPeer peer;

            // Names other than Pattern and Swath return without invoking anything.
            switch (displayName)
            {
                case "Pattern":
                    peer = new ButtonAutomationPeer(btnPattern);
                    break;
                case "Swath":
                    peer = new ButtonAutomationPeer(btnSwath);
                    break;
                default:
                    return;
            }

            // Invoking through the automation peer raises the button's Click as a real press
            // would, so the highlight follows.
            var invoker = peer.GetPattern(PatternInterface.Invoke) as IInvokeProvider;
            invoker?.Invoke();
        }

        private void SetButtonBackground(string controlName, Brush color)
        {
            // Compares by name: the matching button gets the brush and the other reverts to the
            // default brush; a name that matches neither resets both.
            btnPattern.Background = btnPattern.Name.Equals(controlName) ? color : _defaultBrush; 
            btnSwath.Background = btnSwath.Name.Equals(controlName) ? color : _defaultBrush;
        }
    }
}
