/*
 * Holds the bound display state for the flight screen's bottom bar, simulation readouts, hotkey
 * page, valve controls, set-mark offset, a 45-segment virtual lightbar and guidance text, as one
 * part of the partial FlightDisplayViewModel. Most properties are a getter over a private field
 * and a setter that passes the field by reference to the base class's SetProperty. Nothing here
 * computes display values; callers assign finished text, brushes and visibilities. The three
 * simulation values are the exception. Their setters store the number and then push the current
 * ground speed, heading change rate and altitude together to
 * MainControlService.InternalSimValueUpdate. The virtual-lightbar setters add an explicit != check
 * before SetProperty, so an assignment equal to the stored value by that type's != does nothing.
 */
using Unity;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Plugin.Falcon.CustomControls;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.CustomControls.Views;
using System.IO.Compression;
using System.Windows;
using System.Windows.Media;

namespace Fentenor.Plugin.Falcon.FlightDisplay.ViewModels
{
    public partial class FlightDisplayViewModel : CustomViewModelBase
    {
        #region Backing fields (declared from the properties below)
        /// <summary>
        /// Until a setter runs, each field holds its type's default: null for string and Brush
        /// fields, 0 for numbers, and Visibility.Visible for every Visibility field, because
        /// Visible is that enum's zero value. A bound element can therefore start visible with no
        /// text and no brush unless these are assigned first.
        /// </summary>
        private Visibility _bottomButton2Visibility;
        private string _bottomButton2Text;
        private Visibility _bottomButton1Visibility;
        private string _bottomButton1Text;
        private Visibility _bottomButton0Visibility;
        private string _bottomButton0Text;
        /// <summary>
        /// The only font-size value in this set. The other bottom buttons and the extra button have
        /// no size property, so only button 0's text size can be driven from here. Being an int, it
        /// cannot carry a fractional size.
        /// </summary>
        private int _bottomButton0FontSize;
        private Visibility _extraButtonVisibility;
        private string _extraButtonText;
        private Brush _extraButtonBackground;
        private Brush _simTextBackground;
        private Brush _simTextForeground;
        private string _simText;
        /// <summary>
        /// Read by all three simulation setters, not just HeadingChangeRateValue. Each setter sends
        /// this field along with the speed and altitude, so its current value goes out whenever any
        /// of the three changes.
        /// </summary>
        private double _headingChangeRateValue;
        private string _flightModeText;
        private string _hotKeyPageText;
        private Brush _hotKeyPageNumberBackground;
        private Visibility _valveControlsVisibility;
        private Brush _valve1Background;
        private Brush _valve2Background;
        private Brush _valve3Background;
        private Brush _valve4Background;
        private Visibility _valve2Visibility;
        private Visibility _valve3Visibility;
        private Visibility _valve4Visibility;
        private Visibility _altitudeVisibility;
        private string _noticeText;
        private Visibility _buttonIconVisibility;
        private Visibility _setMarkVisibility;
        /// <summary>
        /// Stored exactly as assigned. No wrapping or clamping is applied, so -90 or 450 reaches
        /// the bound view unchanged.
        /// </summary>
        private double _offsetArrowRotation;
        private string _offsetDistanceText;
        /// <summary>
        /// Text for the four virtual-lightbar slots. Their visibility counterparts are used by the
        /// VLB properties below and are not declared in this list.
        /// </summary>
        private string _vLB1Text;
        private string _vLB2Text;
        private string _vLB3Text;
        private string _vLB4Text;
        /// <summary>
        /// Segment brushes declared as named, from LBLeft22 down to LBLeft1, then LBCenter, then
        /// LBRight1 up to LBRight22. That is 22 + 1 + 22 = 45 fields, each backing the LB...Color
        /// property of the same name.
        /// </summary>
        private Brush _LBLeft22Color;
        private Brush _LBLeft21Color;
        private Brush _LBLeft20Color;
        private Brush _LBLeft19Color;
        private Brush _LBLeft18Color;
        private Brush _LBLeft17Color;
        private Brush _LBLeft16Color;
        private Brush _LBLeft15Color;
        private Brush _LBLeft14Color;
        private Brush _LBLeft13Color;
        private Brush _LBLeft12Color;
        private Brush _LBLeft11Color;
        private Brush _LBLeft10Color;
        private Brush _LBLeft9Color;
        private Brush _LBLeft8Color;
        private Brush _LBLeft7Color;
        private Brush _LBLeft6Color;
        private Brush _LBLeft5Color;
        private Brush _LBLeft4Color;
        private Brush _LBLeft3Color;
        private Brush _LBLeft2Color;
        private Brush _LBLeft1Color;
        private Brush _LBCenterColor;
        private Brush _LBRight1Color;
        private Brush _LBRight2Color;
        private Brush _LBRight3Color;
        private Brush _LBRight4Color;
        private Brush _LBRight5Color;
        private Brush _LBRight6Color;
        private Brush _LBRight7Color;
        private Brush _LBRight8Color;
        private Brush _LBRight9Color;
        private Brush _LBRight10Color;
        private Brush _LBRight11Color;
        private Brush _LBRight12Color;
        private Brush _LBRight13Color;
        private Brush _LBRight14Color;
        private Brush _LBRight15Color;
        private Brush _LBRight16Color;
        private Brush _LBRight17Color;
        private Brush _LBRight18Color;
        private Brush _LBRight19Color;
        private Brush _LBRight20Color;
        private Brush _LBRight21Color;
        private Brush _LBRight22Color;
        /// <summary>
        /// Text, visibility and colour for the guidance line, set independently of each other
        /// through plain SetProperty setters.
        /// </summary>
        private string _guidanceText;
        private Visibility _guidanceTextVisibility;
        private Brush _guidanceTextColor;
        #endregion

        #region Properties

        #region BottomButton2

        /// <summary>
        /// The bottom buttons appear in the order 2, 1, 0, and each has a Visibility and a Text.
        /// Their setters call SetProperty directly with no guard of their own, unlike the lightbar
        /// setters further down.
        /// </summary>
        public Visibility BottomButton2Visibility
        {
            get => _bottomButton2Visibility;
            set => SetProperty(ref _bottomButton2Visibility, value);
        }

        public string BottomButton2Text
        {
            get => _bottomButton2Text;
            set => SetProperty(ref _bottomButton2Text, value);
        }

        #endregion BottomButton2

        #region BottomButton1

        public Visibility BottomButton1Visibility
        {
            get => _bottomButton1Visibility;
            set => SetProperty(ref _bottomButton1Visibility, value);
        }

        public string BottomButton1Text
        {
            get => _bottomButton1Text;
            set => SetProperty(ref _bottomButton1Text, value);
        }

        #endregion BottomButton1

        #region BottomButton0

        /// <summary>
        /// Button 0 is the only bottom button with a third property, BottomButton0FontSize,
        /// alongside its visibility and text.
        /// </summary>
        public Visibility BottomButton0Visibility
        {
            get => _bottomButton0Visibility;
            set => SetProperty(ref _bottomButton0Visibility, value);
        }

        public string BottomButton0Text
        {
            get => _bottomButton0Text;
            set => SetProperty(ref _bottomButton0Text, value);
        }

        /// <summary>
        /// The setter accepts any int, including 0 or negative values. Nothing here checks the
        /// range before SetProperty stores it.
        /// </summary>
        public int BottomButton0FontSize
        {
            get => _bottomButton0FontSize;
            set => SetProperty(ref _bottomButton0FontSize, value);
        }

        #endregion BottomButton0

        #region ExtraButton

        /// <summary>
        /// The extra button has its own background brush, which the numbered bottom buttons do not.
        /// A caller can recolour it without touching the bottom buttons.
        /// </summary>
        public Visibility ExtraButtonVisibility
        {
            get => _extraButtonVisibility;
            set => SetProperty(ref _extraButtonVisibility, value);
        }

        public string ExtraButtonText
        {
            get => _extraButtonText;
            set => SetProperty(ref _extraButtonText, value);
        }

        public Brush ExtraButtonBackground
        {
            get => _extraButtonBackground;
            set => SetProperty(ref _extraButtonBackground, value);
        }

        #endregion ExtraButton

        #region Sim mode values

        /// <summary>
        /// Background, foreground and text for the sim-mode label are three separate properties.
        /// Changing the text alone leaves the colours as they were, including null if they were
        /// never set.
        /// </summary>
        public Brush SimTextBackground
        {
            get => _simTextBackground;
            set => SetProperty(ref _simTextBackground, value);
        }

        public Brush SimTextForeground
        {
            get => _simTextForeground;
            set => SetProperty(ref _simTextForeground, value);
        }

        public string SimText
        {
            get => _simText;
            set => SetProperty(ref _simText, value);
        }

        /// <summary>
        /// This setter skips SetProperty. It assigns the field and calls the service, so no change
        /// notification comes from it, and the call runs even when the new value equals the old
        /// one.
        /// </summary>
        public double GroundSpeedValue
        {
            get => _groundSpeedValue;
            set
            {
                // The field is assigned before the call so that the service receives the new speed
                // rather than the previous one. Swapping these two lines would send stale data.
                _groundSpeedValue = value;
                // All three values are sent, not only the changed one. Example: with speed 10,
                // rate 2 and altitude 50, setting AltitudeValue to 60 and then GroundSpeedValue to
                // 12 makes two calls, (10, 2, 60) then (12, 2, 60), so the service also sees the
                // intermediate triple.
                MainControlService.InternalSimValueUpdate(_groundSpeedValue, _headingChangeRateValue, _altitudeValue);
            }
        }

        /// <summary>
        /// Uses the same store-then-push pattern as GroundSpeedValue. The argument order is speed,
        /// heading change rate, altitude in all three setters, so a new sim value must keep that
        /// order.
        /// </summary>
        public double AltitudeValue
        {
            get => _altitudeValue;
            set
            {
                // The field is assigned first so the call below carries the new altitude.
                _altitudeValue = value;
                MainControlService.InternalSimValueUpdate(_groundSpeedValue, _headingChangeRateValue, _altitudeValue);
            }
        }

        /// <summary>
        /// Changing only the heading change rate still resends the stored speed and altitude
        /// unchanged. For example, from (10, 2, 60), setting this property to 3 sends (10, 3, 60).
        /// </summary>
        public double HeadingChangeRateValue
        {
            get => _headingChangeRateValue;
            set
            {
                _headingChangeRateValue = value;
                MainControlService.InternalSimValueUpdate(_groundSpeedValue, _headingChangeRateValue, _altitudeValue);
            }
        }

        #endregion Sim mode values

        #region Hotkeys Page

        /// <summary>
        /// The flight-mode label sits in the hotkey-page region but is set independently of the
        /// page text and the page-number background.
        /// </summary>
        public string FlightModeText
        {
            get => _flightModeText;
            set => SetProperty(ref _flightModeText, value);
        }

        /// <summary>
        /// The page indicator arrives as ready-made text. Nothing here derives it from a page index
        /// or checks it against a page count.
        /// </summary>
        public string HotKeyPageText
        {
            get => _hotKeyPageText;
            set => SetProperty(ref _hotKeyPageText, value);
        }
        /// <summary>
        /// The page-number highlight brush is separate from the text, so a caller must set both to
        /// change how the page looks.
        /// </summary>
        public Brush HotKeyPageNumberBackground
        {
            get => _hotKeyPageNumberBackground;
            set => SetProperty(ref _hotKeyPageNumberBackground, value);
        }

        #endregion Hotkeys Page

        #region FC7

        /// <summary>
        /// Group visibility for the valve buttons. Valves 2 to 4 also have their own Visibility,
        /// but valve 1 has none, so through these properties valve 1 can only be hidden along with
        /// the whole group.
        /// </summary>
        public Visibility ValveControlsVisibility
        {
            get => _valveControlsVisibility;
            set => SetProperty(ref _valveControlsVisibility, value);
        }

        /// <summary>
        /// Each valve background is a separate brush with no link to its valve's visibility. Hiding
        /// a valve leaves its brush in place, ready for when the valve is shown again.
        /// </summary>
        public Brush Valve1Background
        {
            get => _valve1Background;
            set => SetProperty(ref _valve1Background, value);
        }

        public Brush Valve2Background
        {
            get => _valve2Background;
            set => SetProperty(ref _valve2Background, value);
        }

        public Brush Valve3Background
        {
            get => _valve3Background;
            set => SetProperty(ref _valve3Background, value);
        }

        public Brush Valve4Background
        {
            get => _valve4Background;
            set => SetProperty(ref _valve4Background, value);
        }

        /// <summary>
        /// Valve visibilities cover valves 2, 3 and 4 only, and each one is independent. Hiding
        /// valve 2 does not hide valves 3 or 4.
        /// </summary>
        public Visibility Valve2Visibility
        {
            get => _valve2Visibility;
            set => SetProperty(ref _valve2Visibility, value);
        }

        public Visibility Valve3Visibility
        {
            get => _valve3Visibility;
            set => SetProperty(ref _valve3Visibility, value);
        }

        public Visibility Valve4Visibility
        {
            get => _valve4Visibility;
            set => SetProperty(ref _valve4Visibility, value);
        }

        #endregion FC7

        #region Altitude, Last Swath

        /// <summary>
        /// Altitude visibility is stored separately from AltitudeValue. Hiding the readout has no
        /// effect on the value pushed to MainControlService.
        /// </summary>
        public Visibility AltitudeVisibility
        {
            get => _altitudeVisibility;
            set => SetProperty(ref _altitudeVisibility, value);
        }

        /// <summary>
        /// Last-swath visibility uses the same SetProperty pattern as the other plain visibilities
        /// in this region.
        /// </summary>
        public Visibility LastSwathVisibility
        {
            get => _lastSwathVisibility;
            set => SetProperty(ref _lastSwathVisibility, value);
        }


        /// <summary>
        /// Notice visibility and NoticeText are independent. Clearing the text does not hide the
        /// notice, and hiding it does not clear the text.
        /// </summary>
        public Visibility NoticeVisibility
        {
            get => _noticeVisibility;
            set => SetProperty(ref _noticeVisibility, value);
        }

        public string NoticeText
        {
            get => _noticeText;
            set => SetProperty(ref _noticeText, value);
        }
        #endregion Altitude, Last Swath

        #region Button Icons

        /// <summary>
        /// A single switch covering the button icons, with no per-button variant here.
        /// </summary>
        public Visibility ButtonIconVisibility
        {
            get => _buttonIconVisibility;
            set => SetProperty(ref _buttonIconVisibility, value);
        }

        #endregion Button Icons

        #region Set Mark

        /// <summary>
        /// The set-mark group has a visibility of its own, separate from OffsetArrowVisibility. The
        /// arrow and the group can be shown or hidden independently.
        /// </summary>
        public Visibility SetMarkVisibility
        {
            get => _setMarkVisibility;
            set => SetProperty(ref _setMarkVisibility, value);
        }

        /// <summary>
        /// Rotation is kept as a double and passed through as given. Any angle arithmetic happens
        /// before it is assigned.
        /// </summary>
        public double OffsetArrowRotation
        {
            get => _offsetArrowRotation;
            set => SetProperty(ref _offsetArrowRotation, value);
        }

        /// <summary>
        /// Arrow visibility is separate from the rotation and distance values. Those keep their
        /// last values while the arrow is hidden.
        /// </summary>
        public Visibility OffsetArrowVisibility
        {
            get => _offsetArrowVisibility;
            set => SetProperty(ref _offsetArrowVisibility, value);
        }

        /// <summary>
        /// The distance arrives already formatted as text. No unit or number formatting is applied
        /// here.
        /// </summary>
        public string OffsetDistanceText
        {
            get => _offsetDistanceText;
            set => SetProperty(ref _offsetDistanceText, value);
        }

        #endregion Set Mark

        #region Virtual lightbar

        /// <summary>
        /// Master visibility for the virtual lightbar. For an enum, != compares values, so
        /// assigning Collapsed twice in a row reaches SetProperty once.
        /// </summary>
        public Visibility VirtualLightBarVisibility
        {
            get => _virtualLightBarVisibility;
            set
            {
                // The guard makes an assignment equal to the stored value a no-op before
                // SetProperty is reached. Every lightbar setter below repeats it.
                if (value != _virtualLightBarVisibility)
                {
                    SetProperty(ref _virtualLightBarVisibility, value);
                }
            }
        }

        #region B02-85

        /// <summary>
        /// For strings, != compares content. A new string instance with the same characters is
        /// skipped, but null and the empty string differ, so switching between them still reaches
        /// SetProperty.
        /// </summary>
        public string VLB1Text
        {
            get => _vLB1Text;
            set
            {
                if (value != _vLB1Text)
                {
                    SetProperty(ref _vLB1Text, value);
                }
            }
        }

        public string VLB2Text
        {
            get => _vLB2Text;
            set
            {
                if (value != _vLB2Text)
                {
                    SetProperty(ref _vLB2Text, value);
                }
            }
        }

        public string VLB3Text
        {
            get => _vLB3Text;
            set
            {
                if (value != _vLB3Text)
                {
                    SetProperty(ref _vLB3Text, value);
                }
            }
        }

        public string VLB4Text
        {
            get => _vLB4Text;
            set
            {
                if (value != _vLB4Text)
                {
                    SetProperty(ref _vLB4Text, value);
                }
            }
        }

        /// <summary>
        /// The four slot visibilities pair by number with VLB1Text to VLB4Text, but the pairs are
        /// not linked in code. Hiding a slot keeps its text.
        /// </summary>
        public Visibility VLB1Visibility
        {
            get => _vLB1Visibility;
            set
            {
                if (value != _vLB1Visibility)
                {
                    SetProperty(ref _vLB1Visibility, value);
                }
            }
        }

        public Visibility VLB2Visibility
        {
            get => _vLB2Visibility;
            set
            {
                if (value != _vLB2Visibility)
                {
                    SetProperty(ref _vLB2Visibility, value);
                }
            }
        }

        public Visibility VLB3Visibility
        {
            get => _vLB3Visibility;
            set
            {
                if (value != _vLB3Visibility)
                {
                    SetProperty(ref _vLB3Visibility, value);
                }
            }
        }

        public Visibility VLB4Visibility
        {
            get => _vLB4Visibility;
            set
            {
                if (value != _vLB4Visibility)
                {
                    SetProperty(ref _vLB4Visibility, value);
                }
            }
        }

        #endregion B02-85


        #region VirtualLightBar colors

        /// <summary>
        /// For Brush, != compares references. Reassigning the same instance is skipped, but a new
        /// SolidColorBrush with an equal Color is a different object and passes the guard to
        /// SetProperty.
        /// </summary>
        public Brush LBLeft22Color
        {
            get => _LBLeft22Color;
            set
            {
                // Because the guard compares references, a caller that builds a fresh brush on
                // every update sends every assignment through SetProperty, even when the colour
                // looks the same.
                if (value != _LBLeft22Color)
                {
                    SetProperty(ref _LBLeft22Color, value);
                }
            }
        }

        public Brush LBLeft21Color
        {
            get => _LBLeft21Color;
            set
            {
                if (value != _LBLeft21Color)
                {
                    SetProperty(ref _LBLeft21Color, value);
                }
            }
        }

        public Brush LBLeft20Color
        {
            get => _LBLeft20Color;
            set
            {
                if (value != _LBLeft20Color)
                {
                    SetProperty(ref _LBLeft20Color, value);
                }
            }
        }

        public Brush LBLeft19Color
        {
            get => _LBLeft19Color;
            set
            {
                if (value != _LBLeft19Color)
                {
                    SetProperty(ref _LBLeft19Color, value);
                }
            }
        }

        public Brush LBLeft18Color
        {
            get => _LBLeft18Color;
            set
            {
                if (value != _LBLeft18Color)
                {
                    SetProperty(ref _LBLeft18Color, value);
                }
            }
        }

        public Brush LBLeft17Color
        {
            get => _LBLeft17Color;
            set
            {
                if (value != _LBLeft17Color)
                {
                    SetProperty(ref _LBLeft17Color, value);
                }
            }
        }

        public Brush LBLeft16Color
        {
            get => _LBLeft16Color;
            set
            {
                if (value != _LBLeft16Color)
                {
                    SetProperty(ref _LBLeft16Color, value);
                }
            }
        }

        public Brush LBLeft15Color
        {
            get => _LBLeft15Color;
            set
            {
                if (value != _LBLeft15Color)
                {
                    SetProperty(ref _LBLeft15Color, value);
                }
            }
        }

        public Brush LBLeft14Color
        {
            get => _LBLeft14Color;
            set
            {
                if (value != _LBLeft14Color)
                {
                    SetProperty(ref _LBLeft14Color, value);
                }
            }
        }

        public Brush LBLeft13Color
        {
            get => _LBLeft13Color;
            set
            {
                if (value != _LBLeft13Color)
                {
                    SetProperty(ref _LBLeft13Color, value);
                }
            }
        }

        public Brush LBLeft12Color
        {
            get => _LBLeft12Color;
            set
            {
                if (value != _LBLeft12Color)
                {
                    SetProperty(ref _LBLeft12Color, value);
                }
            }
        }

        /// <summary>
        /// The left-side setters are identical except for their field. A change to the guard
        /// pattern has to be repeated across all 22 left segments.
        /// </summary>
        public Brush LBLeft11Color
        {
            get => _LBLeft11Color;
            set
            {
                if (value != _LBLeft11Color)
                {
                    SetProperty(ref _LBLeft11Color, value);
                }
            }
        }

        public Brush LBLeft10Color
        {
            get => _LBLeft10Color;
            set
            {
                if (value != _LBLeft10Color)
                {
                    SetProperty(ref _LBLeft10Color, value);
                }
            }
        }

        public Brush LBLeft9Color
        {
            get => _LBLeft9Color;
            set
            {
                if (value != _LBLeft9Color)
                {
                    SetProperty(ref _LBLeft9Color, value);
                }
            }
        }

        public Brush LBLeft8Color
        {
            get => _LBLeft8Color;
            set
            {
                if (value != _LBLeft8Color)
                {
                    SetProperty(ref _LBLeft8Color, value);
                }
            }
        }

        public Brush LBLeft7Color
        {
            get => _LBLeft7Color;
            set
            {
                if (value != _LBLeft7Color)
                {
                    SetProperty(ref _LBLeft7Color, value);
                }
            }
        }

        public Brush LBLeft6Color
        {
            get => _LBLeft6Color;
            set
            {
                if (value != _LBLeft6Color)
                {
                    SetProperty(ref _LBLeft6Color, value);
                }
            }
        }

        public Brush LBLeft5Color
        {
            get => _LBLeft5Color;
            set
            {
                if (value != _LBLeft5Color)
                {
                    SetProperty(ref _LBLeft5Color, value);
                }
            }
        }

        public Brush LBLeft4Color
        {
            get => _LBLeft4Color;
            set
            {
                if (value != _LBLeft4Color)
                {
                    SetProperty(ref _LBLeft4Color, value);
                }
            }
        }

        public Brush LBLeft3Color
        {
            get => _LBLeft3Color;
            set
            {
                if (value != _LBLeft3Color)
                {
                    SetProperty(ref _LBLeft3Color, value);
                }
            }
        }

        public Brush LBLeft2Color
        {
            get => _LBLeft2Color;
            set
            {
                if (value != _LBLeft2Color)
                {
                    SetProperty(ref _LBLeft2Color, value);
                }
            }
        }

        public Brush LBLeft1Color
        {
            get => _LBLeft1Color;
            set
            {
                if (value != _LBLeft1Color)
                {
                    SetProperty(ref _LBLeft1Color, value);
                }
            }
        }

        /// <summary>
        /// The centre segment sits between LBLeft1Color and LBRight1Color and has the same
        /// reference-guarded setter as every other segment.
        /// </summary>
        public Brush LBCenterColor
        {
            get => _LBCenterColor;
            set
            {
                if (value != _LBCenterColor)
                {
                    SetProperty(ref _LBCenterColor, value);
                }
            }
        }

        /// <summary>
        /// The right side mirrors the left: LBRight1Color through LBRight22Color, each with its own
        /// field and the same guarded setter.
        /// </summary>
        public Brush LBRight1Color
        {
            get => _LBRight1Color;
            set
            {
                if (value != _LBRight1Color)
                {
                    SetProperty(ref _LBRight1Color, value);
                }
            }
        }

        public Brush LBRight2Color
        {
            get => _LBRight2Color;
            set
            {
                if (value != _LBRight2Color)
                {
                    SetProperty(ref _LBRight2Color, value);
                }
            }
        }

        public Brush LBRight3Color
        {
            get => _LBRight3Color;
            set
            {
                if (value != _LBRight3Color)
                {
                    SetProperty(ref _LBRight3Color, value);
                }
            }
        }

        public Brush LBRight4Color
        {
            get => _LBRight4Color;
            set
            {
                if (value != _LBRight4Color)
                {
                    SetProperty(ref _LBRight4Color, value);
                }
            }
        }

        public Brush LBRight5Color
        {
            get => _LBRight5Color;
            set
            {
                if (value != _LBRight5Color)
                {
                    SetProperty(ref _LBRight5Color, value);
                }
            }
        }

        public Brush LBRight6Color
        {
            get => _LBRight6Color;
            set
            {
                if (value != _LBRight6Color)
                {
                    SetProperty(ref _LBRight6Color, value);
                }
            }
        }

        public Brush LBRight7Color
        {
            get => _LBRight7Color;
            set
            {
                if (value != _LBRight7Color)
                {
                    SetProperty(ref _LBRight7Color, value);
                }
            }
        }

        public Brush LBRight8Color
        {
            get => _LBRight8Color;
            set
            {
                if (value != _LBRight8Color)
                {
                    SetProperty(ref _LBRight8Color, value);
                }
            }
        }

        public Brush LBRight9Color
        {
            get => _LBRight9Color;
            set
            {
                if (value != _LBRight9Color)
                {
                    SetProperty(ref _LBRight9Color, value);
                }
            }
        }

        public Brush LBRight10Color
        {
            get => _LBRight10Color;
            set
            {
                if (value != _LBRight10Color)
                {
                    SetProperty(ref _LBRight10Color, value);
                }
            }
        }

        public Brush LBRight11Color
        {
            get => _LBRight11Color;
            set
            {
                if (value != _LBRight11Color)
                {
                    SetProperty(ref _LBRight11Color, value);
                }
            }
        }

        public Brush LBRight12Color
        {
            get => _LBRight12Color;
            set
            {
                if (value != _LBRight12Color)
                {
                    SetProperty(ref _LBRight12Color, value);
                }
            }
        }

        public Brush LBRight13Color
        {
            get => _LBRight13Color;
            set
            {
                if (value != _LBRight13Color)
                {
                    SetProperty(ref _LBRight13Color, value);
                }
            }
        }

        public Brush LBRight14Color
        {
            get => _LBRight14Color;
            set
            {
                if (value != _LBRight14Color)
                {
                    SetProperty(ref _LBRight14Color, value);
                }
            }
        }

        public Brush LBRight15Color
        {
            get => _LBRight15Color;
            set
            {
                if (value != _LBRight15Color)
                {
                    SetProperty(ref _LBRight15Color, value);
                }
            }
        }

        public Brush LBRight16Color
        {
            get => _LBRight16Color;
            set
            {
                if (value != _LBRight16Color)
                {
                    SetProperty(ref _LBRight16Color, value);
                }
            }
        }

        public Brush LBRight17Color
        {
            get => _LBRight17Color;
            set
            {
                if (value != _LBRight17Color)
                {
                    SetProperty(ref _LBRight17Color, value);
                }
            }
        }

        public Brush LBRight18Color
        {
            get => _LBRight18Color;
            set
            {
                if (value != _LBRight18Color)
                {
                    SetProperty(ref _LBRight18Color, value);
                }
            }
        }

        public Brush LBRight19Color
        {
            get => _LBRight19Color;
            set
            {
                if (value != _LBRight19Color)
                {
                    SetProperty(ref _LBRight19Color, value);
                }
            }
        }

        public Brush LBRight20Color
        {
            get => _LBRight20Color;
            set
            {
                if (value != _LBRight20Color)
                {
                    SetProperty(ref _LBRight20Color, value);
                }
            }
        }

        public Brush LBRight21Color
        {
            get => _LBRight21Color;
            set
            {
                if (value != _LBRight21Color)
                {
                    SetProperty(ref _LBRight21Color, value);
                }
            }
        }

        /// <summary>
        /// The last of the 45 segment properties. Adding or removing a segment means adding or
        /// removing its field, its property and the binding that reads it.
        /// </summary>
        public Brush LBRight22Color
        {
            get => _LBRight22Color;
            set
            {
                if (value != _LBRight22Color)
                {
                    SetProperty(ref _LBRight22Color, value);
                }
            }
        }

        #endregion VirtualLightBar colors

        #endregion Virtual lightbar

        #region Guidance

        /// <summary>
        /// Guidance text goes back to the plain SetProperty setter with no != guard, like the
        /// properties before the lightbar region.
        /// </summary>
        public string GuidanceText
        {
            get => _guidanceText;
            set => SetProperty(ref _guidanceText, value);
        }

        /// <summary>
        /// Guidance visibility is independent of GuidanceText. Empty or null text does not hide the
        /// line by itself.
        /// </summary>
        public Visibility GuidanceTextVisibility
        {
            get => _guidanceTextVisibility;
            set => SetProperty(ref _guidanceTextVisibility, value);
        }

        /// <summary>
        /// The guidance colour is a Brush, so it starts as null until assigned, separate from the
        /// text and its visibility.
        /// </summary>
        public Brush GuidanceTextColor
        {
            get => _guidanceTextColor;
            set => SetProperty(ref _guidanceTextColor, value);
        }

        #endregion Guidance

        #endregion Properties
    }
}
