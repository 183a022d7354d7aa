/*
 * Drives the Lightbar menu by keeping one of its two buttons highlighted, cycling focus over the
 * visible buttons while the big right encoder is active, and pressing a button when a hot-key
 * request names it. The constructor subscribes to HotKeysRequestEvent, builds the XAML and takes
 * its view model from the service locator. It then saves the display button's original background
 * as the default brush, highlights that button and collects all buttons. The focus and click
 * handlers act only while the Lightbar menu view is active and the big right encoder is the active
 * ring.
 */
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Prism.Events;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Falcon.EventManager;
using Fentenor.Plugin.Infrastructure.Interfaces;

namespace Fentenor.Plugin.Falcon.Setups.Views
{
    /// <summary>
    /// Interaction logic for Lightbar.xaml
    /// </summary>
    public partial class Lightbar
    {
        #region Public Constructor

        public Lightbar(IEventAggregator eventAggregator, IConfigManagerService configManager)
            : base(eventAggregator, configManager)
        {
            // Subscribe Event handlers
            EventAggregator.GetEvent<HotKeysRequestEvent>().Subscribe(ReceiveHotKeyRequestEvent);
            // Force style load
            InitializeComponent();
            // Its view model takes services, so it comes from the container rather than the XAML.
            DataContext = CommonServiceLocator.ServiceLocator.Current.GetInstance<ViewModels.LightbarViewModel>();
            // Button backgroundcolor reset
            _defaultBrush = btnLightbarDisplay.Background;
            // The display button starts highlighted. This must follow the _defaultBrush
            // assignment, which would otherwise pick up the selected brush.
            SetButtonBackground(btnLightbarDisplay.Name, GlobalBrushes.ButtonSelectedBrush);

            // Load Buttons into list
            _buttonList.FindVisualChildren(this);
        }
        #endregion Public Constructor

        #region Public Events
        ///<summary>
        ///  Event Methode for iterating Tab Index Target for focus
        ///</summary>
        public override void IterateTabIndexEvent(int value)
        {
            if (ConfigManager.IsActivateMenuView("Lightbar") && ConfigManager.ActiveEncoderRing == Enums.E_DashEncoderKnob.BigRightEncoder)
            {
                if (_buttonList.Count > 0)
                {
                    // The visible subset is rebuilt on every step, so buttons hidden since the
                    // last step drop out of the cycle; SetFocusIndex gets its count, for example 2
                    // when both buttons are visible.
                    _filteredButtonList = _buttonList.Where(a => a.Visibility == Visibility.Visible).ToList();
                }
                if (_filteredButtonList.Count > 0)
                {
                    SetFocusIndex(value, _filteredButtonList.Count);
                    Button button = _filteredButtonList[_focusIndex];
                    if (button is not null)
                    {
                        _focusedControl = button;
                        _focusControlType = E_FocusControlType.Button;
                        SetControlFocus();
                    }
                }
            }
        }
        ///<summary>
        ///  Event Methode for iterating Tab Index Target for Click event
        ///</summary>
        public override void ControlClickEvent(object value)
        {
            if (ConfigManager.IsActivateMenuView("Lightbar") && ConfigManager.ActiveEncoderRing == Enums.E_DashEncoderKnob.BigRightEncoder)
            {
                FocusControlClicked();
            }
        }
        #endregion Public Events

        #region Priavte Methods

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The sender gets the selected brush and the other of the two buttons gets the default
            // brush.
            SetButtonBackground((sender as Button).Name, GlobalBrushes.ButtonSelectedBrush);
        }

        private void ScrollViewer_ManipulationBoundaryFeedback(object sender, ManipulationBoundaryFeedbackEventArgs e)
        {
            // Handling the event keeps the window from shifting when a touch scroll hits the edge
            // of the content.
            e.Handled = true;
        }

        private void ReceiveHotKeyRequestEvent(string displayName)
        {
            // Only "Lightbar Display" and "Lightbar Setup" map to buttons; other names from the
            // shared hot-key event fall through as null. The automation peer's Invoke raises Click
            // just as a tap would.
            ButtonAutomationPeer buttonAction = displayName switch
            {
                "Lightbar Display" => new ButtonAutomationPeer(btnLightbarDisplay),
                "Lightbar Setup" => new ButtonAutomationPeer(btnLightbarSetup),
                _ => null
            };
            if (buttonAction is not null)
            {
                (buttonAction.GetPattern(PatternInterface.Invoke) as IInvokeProvider).Invoke();
            }
        }

        private void SetButtonBackground(string controlName, Brush color)
        {
            btnLightbarDisplay.Background = btnLightbarDisplay.Name.Equals(controlName) ? color : _defaultBrush;
            btnLightbarSetup.Background = btnLightbarSetup.Name.Equals(controlName) ? color : _defaultBrush;
        }
        #endregion Priavte Methods
    }
}
