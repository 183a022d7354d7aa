/*
 * Drives the view the config manager calls "Advanced Log Export" from an encoder knob in
 * focused-control mode: knob turns move focus across its drop-downs and buttons, and a knob press
 * acts on the focused control. The constructor subscribes to HotKeysRequestEvent through the
 * shared aggregator and collects both kinds of control once. IterateTabIndexEvent maps a position
 * in the refreshed tab index list to a control, and ControlClickEvent hands the press to the base
 * class. Both handlers do nothing unless the view is active and the knob is in focused-control
 * mode.
 */
using System.Linq;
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
    /// Interaction logic for LogExport.xaml
    /// </summary>
    public partial class LogExport : UserControlBase
    {
        #region Constructor
        public LogExport(IEventAggregator eventAggregator, IConfigManagerService configManager) : base(eventAggregator, configManager)
        {
            // Subscribe to HotKeys Display Request event
            EventAggregator.GetEvent<HotKeysRequestEvent>().Subscribe(ReceiveHotKeyRequestEvent);

            InitializeComponent();

            // Runs after InitializeComponent, because only then do the XAML controls exist to be
            // collected into the base class lists.
            DependencyObjectExtension.FindVisualChildren(_buttonList, this);
            DependencyObjectExtension.FindVisualChildren(_dropDownList, this);
        }
        #endregion  Constructor

        #region Event Handlers
        public override void IterateTabIndexEvent(int value)
        {
            // The gate uses the view name "Advanced Log Export", which differs from the class name
            // and from the "Log Export" name that CombineLog checks.
            if (ConfigManager.IsActivateView("Advanced Log Export") &&
                ConfigManager.ActiveEncoderRing == Enums.E_DashEncoderKnob.FOCUSED_CONTROL)
            {
                UpdateIndexList();

                if (_indexList.Count > 0)
                {
                    SetFocusIndex(value, _indexList.Count);

                    bool controlSet = false;

                    // Drop-downs are searched before buttons, so on a shared tab index the
                    // drop-down gets focus. For example, with _indexList [3, 8] and _focusIndex 0,
                    // the lookup is for tab index 3.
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

                    // controlSet makes this search run only when no drop-down matched; if nothing
                    // matches, the earlier focus stays.
                    if (!controlSet && _buttonList.Count > 0)
                    {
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
        }

        /// <summary>
        /// The value argument is ignored. This class assigns _focusedControl only in
        /// IterateTabIndexEvent.
        /// </summary>
        public override void ControlClickEvent(object value)
        {
            if (ConfigManager.IsActivateView("Advanced Log Export") &&
                ConfigManager.ActiveEncoderRing == Enums.E_DashEncoderKnob.FOCUSED_CONTROL)
            {
                FocusControlClicked();
            }
        }

        private void Button_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The cast requires every control wired to this handler to be a Button; any other
            // sender throws InvalidCastException.
            SetButtonBackground(((Button)sender).Name, GlobalBrushes.ButtonSelectedBrush);
        }

        /// <summary>
        /// Marking this event handled stops the window from shifting when touch scrolling hits the
        /// end of the content.
        /// </summary>
        private void ScrollViewer_ManipulationBoundaryFeedback(object sender, ManipulationBoundaryFeedbackEventArgs e)
        {
            e.Handled = true;
        }

        #region Prism Event Aggregator
        private void ReceiveHotKeyRequestEvent(string displayName)
        {
        }
        #endregion Prism Event Aggregator
        #endregion Event Handlers

        #region Private Methods

        private void SetButtonBackground(string controlName, Brush color) {

        }
        #endregion Private Methods
    }
}
