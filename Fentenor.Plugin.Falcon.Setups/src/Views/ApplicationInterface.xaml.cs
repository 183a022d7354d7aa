/*
 * Code-behind for a menu view with six navigation buttons that can be driven by touch, by hot-key
 * requests published through Prism's event aggregator, and by an encoder knob. Hot-key names are
 * mapped to a button and pressed through its UI Automation peer, so they follow the same click
 * path as a real press. Every click recolors the six buttons so only the pressed one carries the
 * selected brush. Knob turns step focus across the currently visible buttons, and knob presses go
 * to FocusControlClicked. Both knob actions run only while the config manager reports this menu
 * active and the outer ring selected.
 */
namespace Fentenor.Plugin.Falcon.Setups.Views
{
    using System.Linq;
    using System.Windows;
    using System.Windows.Automation.Peers;
    using System.Windows.Automation.Provider;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using Fentenor.Enums;
    using Fentenor.Plugin.Falcon.CustomControls.Classes;
    using Fentenor.Plugin.Falcon.EventManager;
    using Fentenor.Plugin.Infrastructure.Interfaces;
    using Prism.Events;

    public partial class ApplicationInterface
    {
        public ApplicationInterface(IEventAggregator eventAggregator,
            IConfigManagerService configManager)
            : base(eventAggregator, configManager)
        {
            // The subscription lives for this instance and ReceiveHotKeyRequestEvent has no
            // active-view check, so hot-key requests are acted on whether or not this menu is the
            // one shown.
            this.EventAggregator.GetEvent<HotKeysRequestEvent>().Subscribe(this.ReceiveHotKeyRequestEvent);
            this.InitializeComponent();
            // Read after InitializeComponent because btnFlowControl exists only then, and before
            // the highlight below changes it; this is the brush every unselected button is reset
            // to.
            this._defaultBrush = this.btnFlowControl.Background;
            // Flow Control starts as the highlighted button.
            this.SetButtonBackground(this.btnFlowControl.Name, GlobalBrushes.ButtonSelectedBrush);

            // The button list is filled once, after the XAML controls exist; visibility changes
            // are handled later by filtering in IterateTabIndexEvent, not by rebuilding this list.
            this._buttonList.FindVisualChildren<Button>(this);
        }

        /// <summary>
        /// The visible subset is recomputed on each knob turn, so a button hidden since
        /// construction is skipped. With six buttons and one collapsed, SetFocusIndex is given a
        /// count of 5, and _focusIndex then indexes that five-item list.
        /// </summary>
        public override void IterateTabIndexEvent(int value)
        {
            if (this.ConfigManager.IsActivateMenuView("Application Interface") &&
                this.ConfigManager.ActiveEncoderRing == E_DashEncoderKnob.OuterRing)
            {
                if (this._buttonList.Count > 0)
                {
                    this._filteredButtonList = this._buttonList.Where(a => a.Visibility.Equals(Visibility.Visible)).ToList();
                }
                if (this._filteredButtonList.Count > 0)
                {
                    this.SetFocusIndex(value, this._filteredButtonList.Count);
                    var x = this._filteredButtonList[this._focusIndex];
                    if (x != null)
                    {
                        this._focusedControl = x;
                        this._focusControlType = E_FocusControlType.Button;
                        this.SetControlFocus();
                    }
                }
            }
        }

        /// <summary>
        /// Presses use the same gate as knob turns, so a press while another view or the other ring
        /// is active does nothing here.
        /// </summary>
        public override void ControlClickEvent(object value)
        {
            if (this.ConfigManager.IsActivateMenuView("Application Interface") &&
                this.ConfigManager.ActiveEncoderRing == E_DashEncoderKnob.OuterRing)
            {
                this.FocusControlClicked();
            }
        }

        #region Event Handlers

        /// <summary>
        /// Shared click handler that highlights the sender by name. A button outside the six named
        /// ones leaves all six at the default brush.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.SetButtonBackground(((Button)sender).Name, GlobalBrushes.ButtonSelectedBrush);
        }

        /// <summary>
        /// Marking boundary feedback handled stops WPF from shifting the window when a touch pan
        /// scrolls past the end of the content.
        /// </summary>
        private void ScrollViewer_ManipulationBoundaryFeedback(object sender, ManipulationBoundaryFeedbackEventArgs e)
        {
            e.Handled = true;
        }

        #endregion

        /// <summary>
        /// Names must match exactly, since the string switch is case-sensitive; unknown names reach
        /// default and do nothing. Each case invokes the button through its automation peer, which
        /// raises Click as a user press would, so Button_Click's highlight and any other click
        /// handling follow.
        /// </summary>
        private void ReceiveHotKeyRequestEvent(string displayName)
        {
            switch (displayName)
            {
                case "Boom Dispersal":
                    var buttonAutomationPeerBoomDispersal = new ButtonAutomationPeer(this.btnBoomDispersal);
                    (buttonAutomationPeerBoomDispersal.GetPattern(PatternInterface.Invoke) as IInvokeProvider).Invoke();
                    break;
                case "Single Profile Settings":
                    var buttonAutomationPeerSingleProfileSettings = new ButtonAutomationPeer(this.btnSingleProfileSettings);
                    (buttonAutomationPeerSingleProfileSettings.GetPattern(PatternInterface.Invoke) as IInvokeProvider).Invoke();
                    break;
                case "Flow Control":
                    var buttonAutomationPeerFlowControl = new ButtonAutomationPeer(this.btnFlowControl);
                    (buttonAutomationPeerFlowControl.GetPattern(PatternInterface.Invoke) as IInvokeProvider).Invoke();
                    break;
                case "Gate Dispersal":
                    var buttonAutomationPeerGateDispersal = new ButtonAutomationPeer(this.btnGateDispersal);
                    (buttonAutomationPeerGateDispersal.GetPattern(PatternInterface.Invoke) as IInvokeProvider).Invoke();
                    break;
                case "Metered Dispersal":
                    var buttonAutomationPeerMeteredDispersal = new ButtonAutomationPeer(this.btnMeteredDispersal);
                    (buttonAutomationPeerMeteredDispersal.GetPattern(PatternInterface.Invoke) as IInvokeProvider).Invoke();
                    break;
                case "Hopper":
                    var buttonAutomationPeerHopper = new ButtonAutomationPeer(this.btnHopper);
                    (buttonAutomationPeerHopper.GetPattern(PatternInterface.Invoke) as IInvokeProvider).Invoke();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Each of the six buttons gets color when its Name equals controlName and _defaultBrush
        /// otherwise. Because names are unique within the view, at most one button is highlighted.
        /// Example: "btnHopper" colors only btnHopper, and the other five revert.
        /// </summary>
        private void SetButtonBackground(string controlName, Brush color)
        {
            this.btnFlowControl.Background = this.btnFlowControl.Name.Equals(controlName) ? color : this._defaultBrush;
            this.btnBoomDispersal.Background = this.btnBoomDispersal.Name.Equals(controlName) ? color : this._defaultBrush;
            this.btnGateDispersal.Background = this.btnGateDispersal.Name.Equals(controlName) ? color : this._defaultBrush;
            this.btnMeteredDispersal.Background = this.btnMeteredDispersal.Name.Equals(controlName) ? color : this._defaultBrush;
            this.btnHopper.Background = this.btnHopper.Name.Equals(controlName) ? color : this._defaultBrush;
            this.btnSingleProfileSettings.Background = this.btnSingleProfileSettings.Name.Equals(controlName) ? color : this._defaultBrush;
        }
    }
}
