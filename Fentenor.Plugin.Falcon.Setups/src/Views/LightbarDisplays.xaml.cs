/*
 * Handles encoder navigation for the Lightbar Display view and centres its horizontal LED
 * scroller. The constructor builds the XAML, collects buttons and dropdown buttons, and attaches a
 * ScrollChanged handler that keeps scrollLED centred until the user interacts with it, tracked by
 * _scrollLEDDone. IterateTabIndexEvent refreshes the base index list and sets the focus index. It
 * then matches a dropdown by TabIndex or, failing that, a button. ControlClickEvent hands the
 * click to FocusControlClicked. Both act only while the Lightbar Display view is active and the
 * small left encoder is the active ring.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Prism.Events;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Infrastructure.Interfaces;

namespace Fentenor.Plugin.Falcon.Setups.Views
{
    public partial class LightbarDisplays
    {
        #region Private Variables

        /// <summary>
        /// This flag stays false until the scroller has been centred while focused, captured or
        /// touched; once it is true, the ScrollChanged handler no longer moves the view.
        /// </summary>
        private bool _scrollLEDDone = false;
        #endregion Private Variables

        #region Public Constructor

        ///<summary>
        ///  Constructor
        ///</summary>
        public LightbarDisplays(IEventAggregator eventAggregator, IConfigManagerService configManager)
            : base(eventAggregator, configManager)
        {
            // Force style load
            InitializeComponent();
            // Load Buttons into list
            _buttonList.FindVisualChildren(this);
            // Load DropDownButtons into list
            _dropDownList.FindVisualChildren(this);

            scrollLED.ScrollChanged += (_, e) =>
            {
                // ScrollableWidth stays zero until the content is wider than the viewport, so
                // nothing happens before layout gives the scroller something to scroll.
                if (!_scrollLEDDone && scrollLED.ScrollableWidth > 0)
                {
                    // Centres the content, so a ScrollableWidth of 400 gives an offset of 200.
                    // This call itself raises ScrollChanged again, and every change before the
                    // flag is set, user scrolls included, is pulled back to the centre.
                    scrollLED.ScrollToHorizontalOffset(scrollLED.ScrollableWidth / 2);
                    // Centring counts as finished only while the user is interacting with the
                    // scroller. The change that triggers this still recentres once, and after that
                    // scrolling is free.
                    if (scrollLED.IsFocused || scrollLED.IsKeyboardFocusWithin || scrollLED.IsMouseCaptureWithin || scrollLED.IsStylusCaptureWithin || scrollLED.AreAnyTouchesCapturedWithin)
                    {
                        // Done scrolling!
                        _scrollLEDDone = true;
                    }
                }
            };
        }
        #endregion Public Constructor

        #region Public Events
        ///<summary>
        ///  Event Methode for iterating Tab Index Target for focus
        ///</summary>
        public override void IterateTabIndexEvent(int value)
        {
            if (ConfigManager.IsActivateView("Lightbar Display") && ConfigManager.ActiveEncoderRing == Enums.E_DashEncoderKnob.SmallLeftEncoder)
            {
                // Update the list
                UpdateIndexList();
                // Set the focus index
                if (_indexList.Count > 0)
                {
                    SetFocusIndex(value, _indexList.Count);
                    bool _isFocusControlFound = false;
                    // Get the focused control
                    // DropDown controls rules
                    if (_dropDownList.Count > 0)
                    {
                        // Dropdowns win over buttons that share the same TabIndex. A null from
                        // FirstOrDefault leaves _focusedControl as it was, although the focus
                        // index has already moved.
                        var _focusfound = _dropDownList.Where(a => a.TabIndex.Equals(_indexList[base._focusIndex]))?.FirstOrDefault();
                        // DropDown item found
                        if (_focusfound != null)
                        {
                            _isFocusControlFound = true;
                            _focusedControl = _focusfound;
                            _focusControlType = E_FocusControlType.DropdownButton;
                            SetControlFocus();
                        }
                    }
                    // Button controls rules
                    if (!_isFocusControlFound && _buttonList.Count > 0)
                    {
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
            if (ConfigManager.IsActivateView("Lightbar Display") && ConfigManager.ActiveEncoderRing == Enums.E_DashEncoderKnob.SmallLeftEncoder)
            {
                FocusControlClicked();
            }
        }
        #endregion Public Events

        #region Priavte Methods

        private void ScrollViewer_ManipulationBoundaryFeedback(object sender, ManipulationBoundaryFeedbackEventArgs e)
        {
            e.Handled = true;
        }
        #endregion Priavte Methods
    }
}
