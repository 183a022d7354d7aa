/*
 * Runs the Advanced menu strip of six navigation buttons, one highlighted at a time, stepped
 * through by the dial's outer ring and pressed by hot keys. The constructor subscribes to hot key
 * requests, keeps the plain button brush and starts with the setup profiles button highlighted. It
 * then gathers every Button in the visual tree into the shared _buttonList. IterateTabIndexEvent
 * and ControlClickEvent act only while this menu is active and the outer ring is selected.
 */
using Prism.Events;
using Fentenor.Enums;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Falcon.EventManager;
using Fentenor.Plugin.Infrastructure.Interfaces;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Fentenor.Plugin.Falcon.Setups.Views
{
    /// <summary>
    /// Interaction logic for Advanced.xaml
    /// </summary>
    public partial class Advanced : UserControlBase
    {
        #region "Constructor"
        public Advanced(IEventAggregator eventAggregator, IConfigManagerService configManager)
            : base(eventAggregator, configManager)
        {
            this.EventAggregator.GetEvent<HotKeysRequestEvent>().Subscribe(ReceiveHotKeyRequestEvent);

            this.InitializeComponent();

            // This is read before any highlight is applied, so it holds the plain background that
            // SetButtonBackground puts back on every button it does not select.
            _defaultBrush = this.btnSettings.Background;
            this.SetButtonBackground(this.btnSetupProfiles.Name, GlobalBrushes.ButtonSelectedBrush);

            DependencyObjectExtension.FindVisualChildren<Button>(this._buttonList, this);
        }
        #endregion

        #region "Overrides"

#nullable enable
        public override void IterateTabIndexEvent(int value)
        {
            if (this.ConfigManager.IsActivateMenuView("Advanced") && this.ConfigManager.ActiveEncoderRing == E_DashEncoderKnob.OuterRing)
            {
                // Hidden buttons are dropped so the ring steps only over what is shown. For
                // example, with six buttons and two collapsed, the index runs over four. When
                // _buttonList is empty, the previous filtered list is kept.
                if (this._buttonList.Count > 0)
                    this._filteredButtonList = this._buttonList.Where(a => a.Visibility == Visibility.Visible).ToList();
                if (this._filteredButtonList.Count > 0)
                {
                    this.SetFocusIndex(value, _filteredButtonList.Count);

                    // This indexes by the value SetFocusIndex just set from the filtered count, so
                    // that value must stay below the count.
                    var focusedControl = _filteredButtonList[base._focusIndex];
                    if (focusedControl != null)
                    {
                        this._focusedControl = focusedControl;
                        this._focusControlType = E_FocusControlType.Button;
                        this.SetControlFocus();
                    }
                }
            }
        }
#nullable disable

        public override void ControlClickEvent(object value)
        {
            // The value is not used. The press goes to the control that IterateTabIndexEvent last
            // focused.
            if (this.ConfigManager.IsActivateMenuView("Advanced") && this.ConfigManager.ActiveEncoderRing == E_DashEncoderKnob.OuterRing)
                this.FocusControlClicked();
        }

        #endregion

        #region "Events"

        /// <summary>
        /// Highlights the clicked button by its Name and resets the other five.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e) => this.SetButtonBackground((sender as Button).Name, GlobalBrushes.ButtonSelectedBrush);

        /// <summary>
        /// Marking the feedback handled stops WPF from shifting the window when a touch pan runs
        /// past the end of the scroll range.
        /// </summary>
        private void ScrollViewer_ManipulationBoundaryFeedback(object sender, ManipulationBoundaryFeedbackEventArgs e) => e.Handled = true;

        #endregion

        #region "Common Methods"

        private void ReceiveHotKeyRequestEvent(string displayName)
        {
            ButtonAutomationPeer btnAutomationPeer;

            // Only these three names are mapped, and any other name returns with no effect.
            switch (displayName)
            {
                case "Unlocks":
                    btnAutomationPeer = new ButtonAutomationPeer(btnUnlocks);
                    break;
                case "Visibility":
                    btnAutomationPeer = new ButtonAutomationPeer(btnVisibility);
                    break;
                case "Advanced Settings":
                    btnAutomationPeer = new ButtonAutomationPeer(btnSettings);
                    break;
                default:
                    return;
            }

            //Invoke the button's Click event
            IInvokeProvider btnInvokeProvider = btnAutomationPeer.GetPattern(PatternInterface.Invoke) as IInvokeProvider;
            // Raising Click through the automation peer runs Button_Click as a real press would,
            // so the highlight follows the hot key.
            btnInvokeProvider.Invoke();
        }

        private void SetButtonBackground(string controlName, Brush color)
        {
            // A button gets color only when its Name equals controlName, so at most one stays
            // highlighted, and a name that matches none clears all six.
            this.btnSettings.Background = this.btnSettings.Name.Equals(controlName) ? color : _defaultBrush;
            this.btnUnlocks.Background = this.btnUnlocks.Name.Equals(controlName) ? color : _defaultBrush;
            this.btnVisibility.Background = this.btnVisibility.Name.Equals(controlName) ? color : _defaultBrush;
            this.btnSetupProfiles.Background = this.btnSetupProfiles.Name.Equals(controlName) ? color : _defaultBrush;
            this.btnDBMaintenance.Background = this.btnDBMaintenance.Name.Equals(controlName) ? color : _defaultBrush;
            this.btnSoftwareSettings.Background = this.btnSoftwareSettings.Name.Equals(controlName) ? color : _defaultBrush;
        }

        #endregion
    }
}
