/*
 * Drives the Jobs menu by highlighting the selected menu button, cycling focus over the visible
 * buttons when the big right encoder turns, and pressing buttons named by hot-key requests. The
 * constructor subscribes to HotKeysRequestEvent, builds the XAML and records the job log button's
 * original background. It then highlights that button and collects all buttons from the visual
 * tree. The focus and click handlers act only while the Jobs menu view is active and the big right
 * encoder is the active ring. SetButtonBackground keeps at most one of its three buttons
 * highlighted and uses the stored default brush for the rest.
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
    /// Interaction logic for Jobs.xaml
    /// </summary>
    public partial class Jobs
    {
        #region Public Constructor

        public Jobs(IEventAggregator eventAggregator, IConfigManagerService configManager)
            : base(eventAggregator, configManager)
        {
            // Subscribe Event handlers
            EventAggregator.GetEvent<HotKeysRequestEvent>().Subscribe(ReceiveHotKeyRequestEvent);
            // Force style load
            InitializeComponent();
            // Button backgroundcolor reset
            _defaultBrush = btnJobLogSetup.Background;
            // _defaultBrush has to be read on the line above before this call, because this call
            // overwrites btnJobLogSetup's background with the selected brush.
            SetButtonBackground(btnJobLogSetup.Name, GlobalBrushes.ButtonSelectedBrush);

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
            if (ConfigManager.IsActivateMenuView("Jobs") && ConfigManager.ActiveEncoderRing == Enums.E_DashEncoderKnob.BigRightEncoder)
            {
                if (_buttonList.Count > 0)
                {
                    // Only visible buttons count, so a collapsed button is skipped. With four
                    // buttons and one collapsed, SetFocusIndex gets a count of 3, and the index is
                    // a position in this list, not a TabIndex.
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
            if (ConfigManager.IsActivateMenuView("Jobs") && ConfigManager.ActiveEncoderRing == Enums.E_DashEncoderKnob.BigRightEncoder)
            {
                FocusControlClicked();

            }
        }
        #endregion Public Events

        #region Priavte Methods

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Highlights the clicked button and resets the other two; a click on a button not
            // named in SetButtonBackground leaves all three at the default brush.
            SetButtonBackground((sender as Button).Name, GlobalBrushes.ButtonSelectedBrush);
        }

        private void ScrollViewer_ManipulationBoundaryFeedback(object sender, ManipulationBoundaryFeedbackEventArgs e)
        {
            // Marking the feedback handled stops WPF from moving the window when a touch scroll
            // reaches the end of the content.
            e.Handled = true;
        }

        private void ReceiveHotKeyRequestEvent(string displayName)
        {
            // Every view subscribed to the hot-key event receives each request, so names not
            // listed here map to null and are ignored. Invoking through the automation peer raises
            // the button's Click as if it were pressed.
            ButtonAutomationPeer buttonAction = displayName switch
            {
                "Polygon Selection" => new ButtonAutomationPeer(btnPolygonSelection),
                "Polygon Pattern" => new ButtonAutomationPeer(btnPolygonPattern),
                _ => null
            };
            if (buttonAction is not null)
            {
                (buttonAction.GetPattern(PatternInterface.Invoke) as IInvokeProvider).Invoke();
            }
        }

        private void SetButtonBackground(string controlName, Brush color)
        {
            btnJobLogSetup.Background = btnJobLogSetup.Name.Equals(controlName) ? color : _defaultBrush;
            btnPolygonSelection.Background = btnPolygonSelection.Name.Equals(controlName) ? color : _defaultBrush;
            btnImportJob.Background = btnImportJob.Name.Equals(controlName) ? color : _defaultBrush;
        }
        #endregion Priavte Methods
    }
}
