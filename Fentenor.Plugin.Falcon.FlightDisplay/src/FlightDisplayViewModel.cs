/*
 * Holds the bindable state of a flight display map view: aircraft and map values, side panel
 * visibility, polyline collections for painted and historical data, and six sets of button
 * properties. Most setters use Prism's SetProperty, which stores the value and raises
 * PropertyChanged only when it differs by EqualityComparer<T>.Default. The MapCenter setter also
 * runs periodic housekeeping on every center change: it checks elapsed time to reset log data,
 * refreshes the map screen and starts dynamic paint cache refreshes. ZoomLevelTarget recalculates
 * a latitude-scaled shift distance and forwards the zoom to MainControlService. Each button
 * caption is stored as left and right parts, joined and split around a "%%" separator.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Media;

using MapControl;
using Prism.Mvvm;

using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Infrastructure;

using Point = Fentenor.Plugin.Falcon.FlightDisplay.Point;

namespace Fentenor.Plugin.Falcon.FlightDisplay.ViewModels
{
    public partial class FlightDisplayViewModel : CustomViewModelBase
    {
        #region Backing fields (declared from the properties below)
        /// <summary>
        /// Backing fields for the properties below. The properties read and write these fields;
        /// assigning a field directly skips the PropertyChanged notification that bindings rely on.
        /// </summary>
        private int _radioValue;
        private int _airplaneSize;
        private bool _sprayOn;
        private string _aircraftLocation;
        private Location _mapCenter;
        private string _zoomModeText;
        private double _rotateAngle;
        private bool _swathPattern;
        private Visibility _adsbMarkerVisibility;
        private double _zoomLevelTarget;
        private double _spraySize;
        private Brush _obstacleLinesColor;
        /// <summary>
        /// Each button keeps its caption as a left part (TextL) and a right part (TextR); the
        /// matching BtnNText property joins and splits them around "%%".
        /// </summary>
        private string _btn0TextL;
        private string _btn0TextR;
        private int _btn0Height;
        private Brush _btn0Background;
        private Visibility _btn0Visibility;
        private Brush _btn0Foreground;
        private Thickness _btn0Margin;
        private bool _btn0IsEnabled;
        private FontWeight _btn0FontWeight;
        private string _btn1TextL;
        private string _btn1TextR;
        private int _btn1Height;
        private Brush _btn1Background;
        private Visibility _btn1Visibility;
        private Brush _btn1Foreground;
        private Thickness _btn1Margin;
        private bool _btn1IsEnabled;
        private FontWeight _btn1FontWeight;
        private string _btn2TextL;
        private string _btn2TextR;
        private int _btn2Height;
        private Brush _btn2Background;
        private Visibility _btn2Visibility;
        private Brush _btn2Foreground;
        private Thickness _btn2Margin;
        private bool _btn2IsEnabled;
        private FontWeight _btn2FontWeight;
        private string _btn3TextL;
        private string _btn3TextR;
        private int _btn3Height;
        private Brush _btn3Background;
        private Visibility _btn3Visibility;
        private Brush _btn3Foreground;
        private Thickness _btn3Margin;
        private bool _btn3IsEnabled;
        private FontWeight _btn3FontWeight;
        private string _btn4TextL;
        private string _btn4TextR;
        private int _btn4Height;
        private Brush _btn4Background;
        private Visibility _btn4Visibility;
        private Brush _btn4Foreground;
        private Thickness _btn4Margin;
        private bool _btn4IsEnabled;
        private FontWeight _btn4FontWeight;
        private string _btn5TextL;
        private string _btn5TextR;
        private int _btn5Height;
        private Brush _btn5Background;
        private Visibility _btn5Visibility;
        private Brush _btn5Foreground;
        private Thickness _btn5Margin;
        private bool _btn5IsEnabled;
        private FontWeight _btn5FontWeight;
        #endregion

        #region Properties
        /// <summary>
        /// The radio selection value, which ValueAs1 and ValueAs2 depend on.
        /// </summary>
        public int RadioValue
        {
            get => _radioValue;
            set
            {
                SetProperty(ref _radioValue, value);
                // Raising these two names makes bindings to ValueAs1 and ValueAs2 re-read them.
                // They are raised on every assignment, even when SetProperty found the value
                // unchanged and raised nothing for RadioValue.
                OnPropertyChanged(nameof(ValueAs1));
                OnPropertyChanged(nameof(ValueAs2));
            }
        }

        public int AirplaneSize
        {
            get => _airplaneSize;
            set
            {
                SetProperty(ref _airplaneSize, value);
            }
        }

        public bool SprayOn
        {
            get => _sprayOn;
            set
            {
                SetProperty(ref _sprayOn, value);
            }
        }

        public string AircraftLocation
        {
            get => _aircraftLocation;
            set
            {
                SetProperty(ref _aircraftLocation, value);
            }
        }

        /// <summary>
        /// Besides storing the map center, this setter serves as a periodic hook for history paint
        /// housekeeping, because it runs each time the map center is assigned.
        /// </summary>
        public Location MapCenter
        {
            get => _mapCenter;
            set
            {
                SetProperty(ref _mapCenter, value);

                // All the housekeeping below is skipped unless history paint display and dynamic
                // caching are both enabled; otherwise the setter only stores the value.
                if (MainControlService.ShowHistoryPaintData && MainControlService.CachePaintDynamically)
                {
                    // Both this time and the stamps written below add CurrentStatus.UTCOffset to
                    // DateTime.UtcNow. The offsets cancel in the subtraction, so the difference is
                    // the plain elapsed time since the last clear.
                    TimeSpan _clearHistDataTimeSpan = DateTime.UtcNow + CurrentStatus.UTCOffset - _clearHistDataTime;
                    // A clear is due when the short threshold has passed and no polylines are
                    // visible, or when the long threshold has passed whatever is visible. For
                    // example, with thresholds of 5 and 30 minutes, 10 minutes elapsed with two
                    // visible polylines does not clear, while 31 minutes does.
                    if ((_clearHistDataTimeSpan.TotalMinutes >= _clearHistDataThreshold && visiblePolylines.Count == 0) ||
                                        _clearHistDataTimeSpan.TotalMinutes >= _maxClearHistDataThreshold)
                    {
                        // A due clear is postponed while MainControlService.Applying() returns
                        // true. _clearHistDataTime is not restamped in that case, so the same
                        // check fires again on the next center change.
                        if (MainControlService.Applying() == false)
                        {
                            // In active-paint-only mode, a due clear only restarts the timer. The
                            // return also skips the screen refresh and the cache refresh for this
                            // center change.
                            if (_showActivePaintOnly)
                            {
                                _clearHistDataTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
                                return;
                            }
                            else
                            {
                                // The timer is restamped before the reset, so the next clear is
                                // measured from this moment.
                                _clearHistDataTime = DateTime.UtcNow + CurrentStatus.UTCOffset;

                                // Clears the log data box and sets ReloadLogDataRequired so the
                                // log data is loaded again. The return that follows skips the
                                // screen and cache refresh for this center change.
                                ResetLogDataBox();
                                MainControlService.ReloadLogDataRequired = true;
                                return;
                            }
                        }
                    }

                    // After the whole history cache has been rendered, every center change also
                    // redraws the map screen.
                    if (_allHistCacheRendered)
                    {
                        RefreshMapScreen();
                    }

                    // A dynamic cache refresh starts only while _dynamicCacheRunning is false and
                    // at least _dynamicCacheRate seconds have passed since _dynamicCacheTime. For
                    // example, with a rate of 10 and 7 seconds elapsed, no refresh starts.
                    if (_dynamicCacheRunning == false)
                    {
                        // Measured on the same offset-adjusted clock as the clear timer above.
                        TimeSpan _dynamicCacheTimeSpan = DateTime.UtcNow + CurrentStatus.UTCOffset - _dynamicCacheTime;
                        if (_dynamicCacheTimeSpan.TotalSeconds >= _dynamicCacheRate)
                        {
                            RefreshDynamicPaintDataCacheAync();
                        }
                    }
                }
            }
        }

        public string ZoomModeText
        {
            get => _zoomModeText;
            set
            {
                SetProperty(ref _zoomModeText, value);
            }
        }

        public string StopStartButtonText
        {
            get => _stopStartButtonText;
            set
            {
                SetProperty(ref _stopStartButtonText, value);
            }
        }

        public double RotateAngle
        {
            get => _rotateAngle;
            set 
            { 
                SetProperty(ref _rotateAngle, value);
            }
        }

        public bool SwathPattern
        {
            get => _swathPattern;
            set 
            { 
                SetProperty(ref _swathPattern, value);
            }
        }

        public Visibility AdsbMarkerVisibility
        {
            get => _adsbMarkerVisibility;
            set
            {
                SetProperty(ref _adsbMarkerVisibility, value);
            }
        }

        /// <summary>
        /// Unlike most properties here, this setter assigns the field directly. The shift
        /// calculation, the MainControlService call and the notification therefore run on every
        /// assignment, even when the zoom is unchanged.
        /// </summary>
        public double ZoomLevelTarget
        {
            get => _zoomLevelTarget;
            set
            {
                _zoomLevelTarget = value;

                // The map shift is used only when the aircraft is held stationary near the bottom
                // of the map; in every other screen motion mode it is 0.
                _shiftDistance = _screenMotion == E_ScreenMotion.AircraftStationaryAtMapBottom ? GetDistanceByZoomLevel(_zoomLevelTarget) : 0;
                if (MapCenter != null)
                {
                    // The factor falls linearly with latitude, from 1 at 30 degrees. For example,
                    // at latitude 0 the factor is 1.5, at 60 it is 0.5, and at 90 it is 0.
                    // Math.Abs gives southern latitudes the same factor as northern ones. When
                    // MapCenter is null, the unscaled distance is kept.
                    double _factor = 1 - ((Math.Abs(MapCenter.Latitude) - 30) / 60);
                    _shiftDistance = _shiftDistance * _factor;
                }

                // MainControlService is told about the new zoom before the binding notification is
                // raised.
                MainControlService.ZoomLevelChange(value);
                OnPropertyChanged(nameof(ZoomLevelTarget));
            }
        }

        /// <summary>
        /// The horizontal scale factor. Its setter is private and is written by UpdateScale. The
        /// explicit comparison raises PropertyChanged only when the value actually changes.
        /// </summary>
        public double ScaleX
        {
            get => _scaleX;
            private set
            {
                if (_scaleX != value)
                {
                    _scaleX = value;
                    OnPropertyChanged(nameof(ScaleX));
                }
            }
        }

        public double ScaleY
        {
            get => _scaleY;
            private set
            {
                if (_scaleY != value)
                {
                    _scaleY = value;
                    OnPropertyChanged(nameof(ScaleY));
                }
            }
        }

        /// <summary>
        /// Sets both axes to 2 raised to (ZoomLevelTarget - 1), so the scale is uniform and doubles
        /// with each zoom level. For example, zoom 1 gives 1, zoom 3 gives 4, and zoom 0 gives 0.5.
        /// </summary>
        private void UpdateScale()
        {
            ScaleX = Math.Pow(2, ZoomLevelTarget - 1);
            ScaleY = Math.Pow(2, ZoomLevelTarget - 1);
        }

        /// <summary>
        /// The displayed spray size, with standard SetProperty behaviour.
        /// </summary>
        public double SpraySize
        {
            get => _spraySize;
            set
            {
                SetProperty(ref _spraySize, value);
            }
        }

        /// <summary>
        /// The left, simulator and right panel visibilities are plain SetProperty-backed flags for
        /// the view.
        /// </summary>
        public Visibility LeftPanelVisibility
        {
            get => _leftPanelVisibility;
            set
            {
                SetProperty(ref _leftPanelVisibility, value);
            }
        }

        public Visibility SimulatorPanelVisibility
        {
            get => _simulatorPanelVisibility;
            set
            {
                SetProperty(ref _simulatorPanelVisibility, value);
            }
        }

        public Visibility RightPanelVisibility
        {
            get => _rightPanelVisibility;
            set
            {
                SetProperty(ref _rightPanelVisibility, value);
            }
        }

        /// <summary>
        /// ObstacleLinesColor is a Brush, so SetProperty compares it by reference. Assigning a
        /// different brush instance of the same color still raises PropertyChanged.
        /// </summary>
        public Brush ObstacleLinesColor
        {
            get => _obstacleLinesColor;
            set
            {
                SetProperty(ref _obstacleLinesColor, value);
            }
        }

        /// <summary>
        /// The alias at the top of the file makes Point mean the plugin's own Point type here, not
        /// System.Windows.Point.
        /// </summary>
        public ObservableCollection<Point> XDataPoints
        {
            get => _xdataPoints;
            set
            {
                SetProperty(ref _xdataPoints, value);
            }
        }

        /// <summary>
        /// Replacing these collections raises PropertyChanged through SetProperty. Adding or
        /// removing items is announced by the ObservableCollection's own CollectionChanged event
        /// instead.
        /// </summary>
        public ObservableCollection<Polyline> XDataAircraftRoute
        {
            get => _xdataAircraftRoute;
            set
            {
                SetProperty(ref _xdataAircraftRoute, value);
            }
        }

        public ObservableCollection<Polyline> XDataPaintLines
        {
            get => _xdataPaintLines;
            set
            {
                SetProperty(ref _xdataPaintLines, value);
            }
        }


        /// <summary>
        /// Assigns the field and raises PropertyChanged on every assignment, without an equality
        /// check. Its Count is read by the MapCenter setter: when it is 0, the shorter clear
        /// threshold applies.
        /// </summary>
        public ObservableCollection<Polyline> visiblePolylines
        {
            get { return _visiblePolylines; }
            set
            {
                _visiblePolylines = value;
                OnPropertyChanged(nameof(visiblePolylines));
            }
        }


        /// <summary>
        /// The three convex hull collections follow the same pattern as visiblePolylines: a direct
        /// field assignment followed by an unconditional PropertyChanged.
        /// </summary>
        public ObservableCollection<Polyline> visibleConvexHull
        {
            get { return _visibleConvexHull; }
            set
            {
                _visibleConvexHull = value;
                OnPropertyChanged(nameof(visibleConvexHull));
            }
        }
        public ObservableCollection<Polyline> visibleIncConvexHull
        {
            get { return _visibleIncConvexHull; }
            set
            {
                _visibleIncConvexHull = value;
                OnPropertyChanged(nameof(visibleIncConvexHull));
            }
        }
        public ObservableCollection<Polyline> visibleExceConvexHull
        {
            get { return _visibleExceConvexHull; }
            set
            {
                _visibleExceConvexHull = value;
                OnPropertyChanged(nameof(visibleExceConvexHull));
            }
        }

        /// <summary>
        /// HistPaintLines2 through HistPaintLines10 are nine separately bindable polyline
        /// collections. Each uses SetProperty, so reassigning the same instance raises nothing.
        /// </summary>
        public ObservableCollection<Polyline> HistPaintLines2
        {
            get => _histPaintLines2;
            set
            {
                SetProperty(ref _histPaintLines2, value);
            }
        }
        public ObservableCollection<Polyline> HistPaintLines3
        {
            get => _histPaintLines3;
            set
            {
                SetProperty(ref _histPaintLines3, value);
            }
        }
        public ObservableCollection<Polyline> HistPaintLines4
        {
            get => _histPaintLines4;
            set
            {
                SetProperty(ref _histPaintLines4, value);
            }
        }
        public ObservableCollection<Polyline> HistPaintLines5
        {
            get => _histPaintLines5;
            set
            {
                SetProperty(ref _histPaintLines5, value);
            }
        }
        public ObservableCollection<Polyline> HistPaintLines6
        {
            get => _histPaintLines6;
            set
            {
                SetProperty(ref _histPaintLines6, value);
            }
        }
        public ObservableCollection<Polyline> HistPaintLines7
        {
            get => _histPaintLines7;
            set
            {
                SetProperty(ref _histPaintLines7, value);
            }
        }
        public ObservableCollection<Polyline> HistPaintLines8
        {
            get => _histPaintLines8;
            set
            {
                SetProperty(ref _histPaintLines8, value);
            }
        }
        public ObservableCollection<Polyline> HistPaintLines9
        {
            get => _histPaintLines9;
            set
            {
                SetProperty(ref _histPaintLines9, value);
            }
        }
        public ObservableCollection<Polyline> HistPaintLines10
        {
            get => _histPaintLines10;
            set
            {
                SetProperty(ref _histPaintLines10, value);
            }
        }

        /// <summary>
        /// An auto-property without change notification, so reassigning the list does not update
        /// any binding to it.
        /// </summary>
        public List<Location> MapScreenLocations
        {
            get;
            set;
        }

        /// <summary>
        /// Only a change to Btn0TextL is announced here; nothing in these setters raises a
        /// notification for the combined Btn0Text. The comparison uses string equality, the same
        /// test SetProperty applies.
        /// </summary>
        public string Btn0TextL
        {
            get => _btn0TextL;
            set
            {
                if (_btn0TextL != value)
                {
                    SetProperty(ref _btn0TextL, value);
                }
            }
        }

        public string Btn0TextR
        {
            get => _btn0TextR;
            set
            {
                if (_btn0TextR != value)
                {
                    SetProperty(ref _btn0TextR, value);
                }
            }
        }

        /// <summary>
        /// The getter inserts "%%" only when both parts are non-empty. For example, "ON" and "12"
        /// give "ON%%12", while "ON" and "" give "ON". The setter reverses this: an empty value
        /// clears both parts, a value without "%%" goes entirely to the left part, and any other
        /// value is split at the first "%%".
        /// </summary>
        public string Btn0Text
        {
            get => Btn0TextL == string.Empty || Btn0TextR == string.Empty ? Btn0TextL + Btn0TextR : Btn0TextL + "%%" + Btn0TextR;
            set
            {
                if (value == string.Empty)
                {
                    Btn0TextL = string.Empty;
                    Btn0TextR = string.Empty;
                    return;
                }

                int _index = value.IndexOf("%%");

                if (_index == -1)
                {
                    Btn0TextL = value;
                    Btn0TextR = string.Empty;
                    return;
                }

                Btn0TextL = value.Substring(0, _index);
                // Skips the two separator characters. "A%%B%%C" gives a left part of "A" and a
                // right part of "B%%C". "%%B" gives a left part of "" and a right part of "B", so
                // the getter returns "B" and the separator is not kept.
                Btn0TextR = value.Substring(_index + 2);
            }
        }

        /// <summary>
        /// The font size is stored as a float, unlike the int Height below.
        /// </summary>
        public float Btn0FontSize
        {
            get => _btn0FontSize;
            set
            {
                SetProperty(ref _btn0FontSize, value);
            }
        }

        public int Btn0Height
        {
            get => _btn0Height;
            set
            {
                SetProperty(ref _btn0Height, value);
            }
        }

        /// <summary>
        /// Brushes are compared by reference, so a new brush of the same color still notifies the
        /// view.
        /// </summary>
        public Brush Btn0Background
        {
            get => _btn0Background;
            set
            {
                SetProperty(ref _btn0Background, value);
            }
        }

        public Visibility Btn0Visibility
        {
            get => _btn0Visibility;
            set
            {
                SetProperty(ref _btn0Visibility, value);
            }
        }

        public Brush Btn0Foreground
        {
            get => _btn0Foreground;
            set
            {
                SetProperty(ref _btn0Foreground, value);
            }
        }

        /// <summary>
        /// Thickness is a struct compared side by side. A new Thickness with the same four values
        /// raises no notification.
        /// </summary>
        public Thickness Btn0Margin
        {
            get => _btn0Margin;
            set
            {
                SetProperty(ref _btn0Margin, value);
            }
        }

        public bool Btn0IsEnabled
        {
            get => _btn0IsEnabled;
            set
            {
                SetProperty(ref _btn0IsEnabled, value);
            }
        }

        /// <summary>
        /// FontWeight is a struct, so equal weights raise no notification.
        /// </summary>
        public FontWeight Btn0FontWeight
        {
            get => _btn0FontWeight;
            set
            {
                SetProperty(ref _btn0FontWeight, value);
            }
        }

        /// <summary>
        /// Button 1 follows the button 0 pattern: separate left and right caption parts, with no
        /// notification for the combined Btn1Text.
        /// </summary>
        public string Btn1TextL
        {
            get => _btn1TextL;
            set
            {
                if (_btn1TextL != value)
                {
                    SetProperty(ref _btn1TextL, value);
                }
            }
        }

        public string Btn1TextR
        {
            get => _btn1TextR;
            set
            {
                if (_btn1TextR != value)
                {
                    SetProperty(ref _btn1TextR, value);
                }
            }
        }

        /// <summary>
        /// Joins and splits around "%%" exactly as Btn0Text does; a value without the separator
        /// goes wholly to Btn1TextL.
        /// </summary>
        public string Btn1Text
        {
            get => Btn1TextL == string.Empty || Btn1TextR == string.Empty ? Btn1TextL + Btn1TextR : Btn1TextL + "%%" + Btn1TextR;
            set
            {
                if (value == string.Empty)
                {
                    Btn1TextL = string.Empty;
                    Btn1TextR = string.Empty;
                    return;
                }

                int _index = value.IndexOf("%%");

                if (_index == -1)
                {
                    Btn1TextL = value;
                    Btn1TextR = string.Empty;
                    return;
                }

                Btn1TextL = value.Substring(0, _index);
                Btn1TextR = value.Substring(_index + 2);
            }
        }

        public float Btn1FontSize
        {
            get => _btn1FontSize;
            set
            {
                SetProperty(ref _btn1FontSize, value);
            }
        }

        public int Btn1Height
        {
            get => _btn1Height;
            set
            {
                SetProperty(ref _btn1Height, value);
            }
        }

        public Brush Btn1Background
        {
            get => _btn1Background;
            set
            {
                SetProperty(ref _btn1Background, value);
            }
        }

        public Visibility Btn1Visibility
        {
            get => _btn1Visibility;
            set
            {
                SetProperty(ref _btn1Visibility, value);
            }
        }

        public Brush Btn1Foreground
        {
            get => _btn1Foreground;
            set
            {
                SetProperty(ref _btn1Foreground, value);
            }
        }

        public Thickness Btn1Margin
        {
            get => _btn1Margin;
            set
            {
                SetProperty(ref _btn1Margin, value);
            }
        }

        public bool Btn1IsEnabled
        {
            get => _btn1IsEnabled;
            set
            {
                SetProperty(ref _btn1IsEnabled, value);
            }
        }

        public FontWeight Btn1FontWeight
        {
            get => _btn1FontWeight;
            set
            {
                SetProperty(ref _btn1FontWeight, value);
            }
        }

        /// <summary>
        /// Button 2 follows the same left and right caption pattern as button 0.
        /// </summary>
        public string Btn2TextL
        {
            get => _btn2TextL;
            set
            {
                if (_btn2TextL != value)
                {
                    SetProperty(ref _btn2TextL, value);
                }
            }
        }

        public string Btn2TextR
        {
            get => _btn2TextR;
            set
            {
                if (_btn2TextR != value)
                {
                    SetProperty(ref _btn2TextR, value);
                }
            }
        }

        /// <summary>
        /// An empty value clears both parts. Otherwise the value is split at the first "%%", or
        /// placed wholly in the left part if it has no separator.
        /// </summary>
        public string Btn2Text
        {
            get => Btn2TextL == string.Empty || Btn2TextR == string.Empty ? Btn2TextL + Btn2TextR : Btn2TextL + "%%" + Btn2TextR;
            set
            {
                if (value == string.Empty)
                {
                    Btn2TextL = string.Empty;
                    Btn2TextR = string.Empty;
                    return;
                }

                int _index = value.IndexOf("%%");

                if (_index == -1)
                {
                    Btn2TextL = value;
                    Btn2TextR = string.Empty;
                    return;
                }

                Btn2TextL = value.Substring(0, _index);
                Btn2TextR = value.Substring(_index + 2);
            }
        }

        public float Btn2FontSize
        {
            get => _btn2FontSize;
            set
            {
                SetProperty(ref _btn2FontSize, value);
            }
        }

        public int Btn2Height
        {
            get => _btn2Height;
            set
            {
                SetProperty(ref _btn2Height, value);
            }
        }

        public Brush Btn2Background
        {
            get => _btn2Background;
            set
            {
                SetProperty(ref _btn2Background, value);
            }
        }

        public Visibility Btn2Visibility
        {
            get => _btn2Visibility;
            set
            {
                SetProperty(ref _btn2Visibility, value);
            }
        }

        public Brush Btn2Foreground
        {
            get => _btn2Foreground;
            set
            {
                SetProperty(ref _btn2Foreground, value);
            }
        }

        public Thickness Btn2Margin
        {
            get => _btn2Margin;
            set
            {
                SetProperty(ref _btn2Margin, value);
            }
        }

        public bool Btn2IsEnabled
        {
            get => _btn2IsEnabled;
            set
            {
                SetProperty(ref _btn2IsEnabled, value);
            }
        }

        public FontWeight Btn2FontWeight
        {
            get => _btn2FontWeight;
            set
            {
                SetProperty(ref _btn2FontWeight, value);
            }
        }

        /// <summary>
        /// Button 3 follows the same left and right caption pattern as button 0.
        /// </summary>
        public string Btn3TextL
        {
            get => _btn3TextL;
            set
            {
                if (_btn3TextL != value)
                {
                    SetProperty(ref _btn3TextL, value);
                }
            }
        }

        public string Btn3TextR
        {
            get => _btn3TextR;
            set
            {
                if (_btn3TextR != value)
                {
                    SetProperty(ref _btn3TextR, value);
                }
            }
        }

        /// <summary>
        /// Round trips only when neither part is empty. For example, "X%%" is stored as "X" and "",
        /// and is then read back as "X".
        /// </summary>
        public string Btn3Text
        {
            get => Btn3TextL == string.Empty || Btn3TextR == string.Empty ? Btn3TextL + Btn3TextR : Btn3TextL + "%%" + Btn3TextR;
            set
            {
                if (value == string.Empty)
                {
                    Btn3TextL = string.Empty;
                    Btn3TextR = string.Empty;
                    return;
                }

                int _index = value.IndexOf("%%");

                if (_index == -1)
                {
                    Btn3TextL = value;
                    Btn3TextR = string.Empty;
                    return;
                }

                Btn3TextL = value.Substring(0, _index);
                Btn3TextR = value.Substring(_index + 2);
            }
        }

        public float Btn3FontSize
        {
            get => _btn3FontSize;
            set
            {
                SetProperty(ref _btn3FontSize, value);
            }
        }

        public int Btn3Height
        {
            get => _btn3Height;
            set
            {
                SetProperty(ref _btn3Height, value);
            }
        }

        public Brush Btn3Background
        {
            get => _btn3Background;
            set
            {
                SetProperty(ref _btn3Background, value);
            }
        }

        public Visibility Btn3Visibility
        {
            get => _btn3Visibility;
            set
            {
                SetProperty(ref _btn3Visibility, value);
            }
        }

        public Brush Btn3Foreground
        {
            get => _btn3Foreground;
            set
            {
                SetProperty(ref _btn3Foreground, value);
            }
        }

        public Thickness Btn3Margin
        {
            get => _btn3Margin;
            set
            {
                SetProperty(ref _btn3Margin, value);
            }
        }

        public bool Btn3IsEnabled
        {
            get => _btn3IsEnabled;
            set
            {
                SetProperty(ref _btn3IsEnabled, value);
            }
        }

        public FontWeight Btn3FontWeight
        {
            get => _btn3FontWeight;
            set
            {
                SetProperty(ref _btn3FontWeight, value);
            }
        }

        /// <summary>
        /// Button 4 follows the same left and right caption pattern as button 0.
        /// </summary>
        public string Btn4TextL
        {
            get => _btn4TextL;
            set
            {
                if (_btn4TextL != value)
                {
                    SetProperty(ref _btn4TextL, value);
                }
            }
        }

        public string Btn4TextR
        {
            get => _btn4TextR;
            set
            {
                if (_btn4TextR != value)
                {
                    SetProperty(ref _btn4TextR, value);
                }
            }
        }

        /// <summary>
        /// Splits at the first "%%" only, so any later separators remain inside Btn4TextR.
        /// </summary>
        public string Btn4Text
        {
            get => Btn4TextL == string.Empty || Btn4TextR == string.Empty ? Btn4TextL + Btn4TextR : Btn4TextL + "%%" + Btn4TextR;
            set
            {
                if (value == string.Empty)
                {
                    Btn4TextL = string.Empty;
                    Btn4TextR = string.Empty;
                    return;
                }

                int _index = value.IndexOf("%%");

                if (_index == -1)
                {
                    Btn4TextL = value;
                    Btn4TextR = string.Empty;
                    return;
                }

                Btn4TextL = value.Substring(0, _index);
                Btn4TextR = value.Substring(_index + 2);
            }
        }

        public float Btn4FontSize
        {
            get => _btn4FontSize;
            set
            {
                SetProperty(ref _btn4FontSize, value);
            }
        }

        public int Btn4Height
        {
            get => _btn4Height;
            set
            {
                SetProperty(ref _btn4Height, value);
            }
        }

        public Brush Btn4Background
        {
            get => _btn4Background;
            set
            {
                SetProperty(ref _btn4Background, value);
            }
        }

        public Visibility Btn4Visibility
        {
            get => _btn4Visibility;
            set
            {
                SetProperty(ref _btn4Visibility, value);
            }
        }

        public Brush Btn4Foreground
        {
            get => _btn4Foreground;
            set
            {
                SetProperty(ref _btn4Foreground, value);
            }
        }

        public Thickness Btn4Margin
        {
            get => _btn4Margin;
            set
            {
                SetProperty(ref _btn4Margin, value);
            }
        }

        public bool Btn4IsEnabled
        {
            get => _btn4IsEnabled;
            set
            {
                SetProperty(ref _btn4IsEnabled, value);
            }
        }

        public FontWeight Btn4FontWeight
        {
            get => _btn4FontWeight;
            set
            {
                SetProperty(ref _btn4FontWeight, value);
            }
        }

        /// <summary>
        /// Button 5 follows the same left and right caption pattern as button 0.
        /// </summary>
        public string Btn5TextL
        {
            get => _btn5TextL;
            set
            {
                if (_btn5TextL != value)
                {
                    SetProperty(ref _btn5TextL, value);
                }
            }
        }

        public string Btn5TextR
        {
            get => _btn5TextR;
            set
            {
                if (_btn5TextR != value)
                {
                    SetProperty(ref _btn5TextR, value);
                }
            }
        }

        /// <summary>
        /// Joins the parts with "%%" only when both are non-empty, and splits at the first "%%"
        /// when set.
        /// </summary>
        public string Btn5Text
        {
            get => Btn5TextL == string.Empty || Btn5TextR == string.Empty ? Btn5TextL + Btn5TextR : Btn5TextL + "%%" + Btn5TextR;
            set
            {
                if (value == string.Empty)
                {
                    Btn5TextL = string.Empty;
                    Btn5TextR = string.Empty;
                    return;
                }

                int _index = value.IndexOf("%%");

                if (_index == -1)
                {
                    Btn5TextL = value;
                    Btn5TextR = string.Empty;
                    return;
                }

                Btn5TextL = value.Substring(0, _index);
                Btn5TextR = value.Substring(_index + 2);
            }
        }

        public float Btn5FontSize
        {
            get => _btn5FontSize;
            set
            {
                SetProperty(ref _btn5FontSize, value);
            }
        }

        public int Btn5Height
        {
            get => _btn5Height;
            set
            {
                SetProperty(ref _btn5Height, value);
            }
        }

        public Brush Btn5Background
        {
            get => _btn5Background;
            set
            {
                SetProperty(ref _btn5Background, value);
            }
        }

        public Visibility Btn5Visibility
        {
            get => _btn5Visibility;
            set
            {
                SetProperty(ref _btn5Visibility, value);
            }
        }

        public Brush Btn5Foreground
        {
            get => _btn5Foreground;
            set
            {
                SetProperty(ref _btn5Foreground, value);
            }
        }

        public Thickness Btn5Margin
        {
            get => _btn5Margin;
            set
            {
                SetProperty(ref _btn5Margin, value);
            }
        }

        public bool Btn5IsEnabled
        {
            get => _btn5IsEnabled;
            set
            {
                SetProperty(ref _btn5IsEnabled, value);
            }
        }

        /// <summary>
        /// The last button property. Like the others, it raises PropertyChanged only when the
        /// FontWeight value differs.
        /// </summary>
        public FontWeight Btn5FontWeight
        {
            get => _btn5FontWeight;
            set
            {
                SetProperty(ref _btn5FontWeight, value);
            }
        }
        #endregion
    }
}
