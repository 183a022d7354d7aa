/*
 * Handles encoder navigation for the Polygon Selection view, which has buttons only. The
 * constructor builds the XAML and collects its buttons. IterateTabIndexEvent refreshes the base
 * index list, lets SetFocusIndex choose a position, and focuses the button whose TabIndex equals
 * the entry there. ControlClickEvent passes the click to FocusControlClicked. Both act only while
 * the Polygon Selection view is active and the small left encoder is the active ring.
 */
using System.Linq;
using Prism.Events;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Infrastructure.Interfaces;

namespace Fentenor.Plugin.Falcon.Setups.Views
{
    public partial class PolygonSelection
    {
        #region Public Constructor

        ///<summary>
        ///  Constructor
        ///</summary>
        public PolygonSelection(IEventAggregator eventAggregator, IConfigManagerService configManager)
            : base(eventAggregator, configManager)
        {
            // Force style load
            InitializeComponent();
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
            if (ConfigManager.IsActivateView("Polygon Selection") && ConfigManager.ActiveEncoderRing == Enums.E_DashEncoderKnob.SmallLeftEncoder)
            {
                // Update the list
                UpdateIndexList();
                // Set the focus index
                if (_indexList.Count > 0)
                {
                    SetFocusIndex(value, _indexList.Count);

                    // Button controls rules
                    if (_buttonList.Count > 0)
                    {
                        // With no dropdowns to check, the button search runs directly. A TabIndex
                        // that matches no button gives null and nothing new is focused, though the
                        // focus index has already moved.
                        var _focusfound = _buttonList.Where(a => a.TabIndex.Equals(_indexList[base._focusIndex]))?.FirstOrDefault();
                        // Button item found
                        if (_focusfound != null)
                        {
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
            if (ConfigManager.IsActivateView("Polygon Selection") && ConfigManager.ActiveEncoderRing == Enums.E_DashEncoderKnob.SmallLeftEncoder)
            {
                FocusControlClicked();
            }
        }
        #endregion Public Events

        #region Priavte Methods

        private void ScrollViewer_ManipulationBoundaryFeedback(object sender, System.Windows.Input.ManipulationBoundaryFeedbackEventArgs e)
        {
            // Marking the feedback handled stops the window from being dragged along when a touch
            // scroll reaches its limit.
            e.Handled = true;
        }
        #endregion Priavte Methods
    }
}
