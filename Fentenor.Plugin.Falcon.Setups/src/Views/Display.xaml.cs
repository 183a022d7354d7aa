/*
 * Runs a menu of five setup buttons that can be pressed by touch, by hotkey events or by an
 * encoder knob. Every click ends in Button_Click, which lights the clicked button through
 * SetButtonBackground and resets the others to the brush btnUnits had in XAML. Knob steps and
 * presses are acted on only while the "Display" menu view is active and the inner ring is
 * selected.
 */
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Falcon.EventManager;
using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Fentenor.Enums;
using System.Linq;
using Prism.Events;
using Fentenor.Plugin.Infrastructure.Interfaces;

namespace Fentenor.Plugin.Falcon.Setups.Views
{
    /// <summary>
    /// Interaction logic for Display.xaml
    /// </summary>
    public partial class Display : UserControlBase
    {
        #region Construction
        public Display(IEventAggregator eventAggregator, IConfigManagerService configManager)
            : base(eventAggregator, configManager)
        {
            this.EventAggregator.GetEvent<HotKeysRequestEvent>().Subscribe(ReceiveHotKeyRequestEvent);
            InitializeComponent();

            // This must follow InitializeComponent, which creates btnUnits. It must also come
            // before SetButtonBackground, which gives this brush to every unselected button.
            // Screen Displays then starts as the selected one.
            _defaultBrush = btnUnits.Background;

            SetButtonBackground(btnScreenDisplays.Name, GlobalBrushes.ButtonSelectedBrush);

            DependencyObjectExtension.FindVisualChildren<Button>(_buttonList, this);
        }
        #endregion

        #region UserControlBase Members
        public override void IterateTabIndexEvent(int value)
        {
            if (ConfigManager.IsActivateMenuView("Display") == false ||
                ConfigManager.ActiveEncoderRing != E_DashEncoderKnob.InnerRing)
                return;

            // Visibility is checked again on each step, so hidden buttons are skipped. With five
            // buttons and one collapsed, SetFocusIndex gets a count of 4, and _focusIndex indexes
            // this filtered list.
            if (0 < _buttonList.Count)                
                _filteredButtonList = _buttonList.Where(a => a.Visibility.Equals(Visibility.Visible)).ToList();

            if (0 >= _filteredButtonList.Count)
                return;

            SetFocusIndex(value, _filteredButtonList.Count);

            var button = _filteredButtonList[_focusIndex];
            if (button == null)
                return;

            // The chosen button and its kind are stored in the shared focus fields before
            // SetControlFocus runs.
            _focusedControl = button;
            _focusControlType = E_FocusControlType.Button;

            SetControlFocus();
        }

        public override void ControlClickEvent(object value)
        {
            // This uses the same condition as IterateTabIndexEvent, so a press is ignored unless
            // this menu is active.
            if (ConfigManager.IsActivateMenuView("Display") == false ||
                ConfigManager.ActiveEncoderRing != E_DashEncoderKnob.InnerRing)
                return;

            FocusControlClicked();
        }
        #endregion

        #region Events
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            SetButtonBackground(((Button)sender).Name, GlobalBrushes.ButtonSelectedBrush);
        }
        #endregion

        #region EventAggregator
        private void ScrollViewer_ManipulationBoundaryFeedback(object sender, ManipulationBoundaryFeedbackEventArgs e)
        {
            // Handling the event stops WPF from moving the window when a touch pan reaches the
            // scroll limit.
            e.Handled = true;
        }

        /// <summary>
        /// Maps a hotkey name to its button. The names are the same ones the setup views pass to
        /// IsActivateView, and any other name is ignored.
        /// </summary>
        private void ReceiveHotKeyRequestEvent(string displayName)
        {
            ButtonAutomationPeer peer;
            switch (displayName)
            {
                case "Units Setup": 
                    peer = new ButtonAutomationPeer(this.btnUnits);
                    break;
                case "Language Setup":
                    peer = new ButtonAutomationPeer(this.btnLanguage);
                    break;
                case "HotKeys":
                    peer = new ButtonAutomationPeer(this.btnHotKeys);
                    break;
                case "Screen Displays":
                    peer = new ButtonAutomationPeer(this.btnScreenDisplays);
                    break;
                case "Screen Control":
                    peer = new ButtonAutomationPeer(this.btnScreenControl);
                    break;
                default:
                    return;
            }

            // Invoking through the automation peer raises the button's Click as a press would, so
            // Button_Click moves the highlight.
            IInvokeProvider invokeProvider = peer.GetPattern(PatternInterface.Invoke) as IInvokeProvider;
            invokeProvider.Invoke();
        }

        /// <summary>
        /// A button whose Name equals controlName gets color, and each other button gets
        /// _defaultBrush. Passing btnHotKeys.Name lights HotKeys and resets the other four, while a
        /// name that matches none resets all five.
        /// </summary>
        private void SetButtonBackground(string controlName, Brush color)
        {
            if (this.btnUnits.Name.Equals(controlName))
                this.btnUnits.Background = color;
            else
                this.btnUnits.Background = _defaultBrush;

            if (this.btnLanguage.Name.Equals(controlName))
                this.btnLanguage.Background = color;
            else
                this.btnLanguage.Background = _defaultBrush;

            if (this.btnHotKeys.Name.Equals(controlName))
                this.btnHotKeys.Background = color;
            else
                this.btnHotKeys.Background = _defaultBrush;

            if (this.btnScreenDisplays.Name.Equals(controlName))
                this.btnScreenDisplays.Background = color;
            else
                this.btnScreenDisplays.Background = _defaultBrush;

            if (this.btnScreenControl.Name.Equals(controlName))
                this.btnScreenControl.Background = color;
            else
                this.btnScreenControl.Background = _defaultBrush;
        }
        #endregion
    }
}
