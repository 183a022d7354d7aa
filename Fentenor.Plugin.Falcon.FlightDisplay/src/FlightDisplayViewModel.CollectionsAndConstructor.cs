/*
 * Holds the map's bindable line and point layers, the private state behind the flight display, the
 * constructor and the command properties. The constructor first subscribes handlers to Prism
 * events. It then calls IntializeCommands and assigns default brushes, zoom, heading and screen
 * scaling while _viewStartup is true. Last, it clears that flag and computes _shiftDistance with a
 * latitude correction. An exception anywhere in the constructor body is logged and swallowed, so
 * the instance is still returned with whatever state had been set before the failure.
 */
#region using
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Device.Location;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;

using Unity;
using MapControl;
using Prism.Events;
using Prism.Regions;

using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Falcon.FlightDisplay.Views;
using Fentenor.Plugin.Infrastructure;
using Fentenor.Plugin.Infrastructure.Constants;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Plugin.Infrastructure.Services;
using Fentenor.Languages;
using MahApps.Metro.Controls;
using System.Reflection;
#endregion

namespace Fentenor.Plugin.Falcon.FlightDisplay.ViewModels
{
  /// <summary>
  /// Section for Flight Display
  /// </summary>
  public partial class FlightDisplayViewModel : CustomViewModelBase
  {
    #region Auto Collection
    /// <summary>
    /// allow clients to bind
    /// </summary>
    public ObservableCollection<Polyline> AIMMSPolygonLines { get; set; } = new ObservableCollection<Polyline>();
    /// <summary>
    /// These layers are created at field initialization, so bindings never meet null. The setters
    /// are plain auto-properties that raise no change notification, so a view bound to a replaced
    /// instance keeps showing the old collection unless a notification is raised elsewhere.
    /// </summary>
    public ObservableCollection<Point> Points { get; set; } = new ObservableCollection<Point>();
    public ObservableCollection<Point> AdsbPoints { get; set; } = new ObservableCollection<Point>();
    public ObservableCollection<Polyline> SwathLines { get; set; } = new ObservableCollection<Polyline>();
    public ObservableCollection<Polyline> SelectedSwathLines { get; set; } = new ObservableCollection<Polyline>();
    public ObservableCollection<Polyline> InterceptSegment { get; set; } = new ObservableCollection<Polyline>();
    public ObservableCollection<Polyline> DebugLines { get; set; } = new ObservableCollection<Polyline>();
    public ObservableCollection<Polyline> DirectionLine { get; set; } = new ObservableCollection<Polyline>();
    public ObservableCollection<Polyline> KeySwathLines { get; set; } = new ObservableCollection<Polyline>();
    public ObservableCollection<Polyline> PossibleSwathLines { get; set; } = new ObservableCollection<Polyline>();
    public ObservableCollection<Polyline> AircraftRoute { get; set; } = new ObservableCollection<Polyline>();
    public ObservableCollection<Polyline> AircraftRouteFiltered { get; set; } = new ObservableCollection<Polyline>();
    /// <summary>
    /// IncPolygonLines and ExcPolygonLines are plain Lists, unlike the layers around them. Adding
    /// or removing items raises no collection-changed notification, so a bound view only sees
    /// changes if the whole list is re-read.
    /// </summary>
    public List<Polyline> IncPolygonLines { get; set; } = new List<Polyline>();
    public List<Polyline> ExcPolygonLines { get; set; } = new List<Polyline>();
    /// <summary>
    /// The ghost and filtered polygon layers are observable, so their in-place adds and removes
    /// reach a bound view directly.
    /// </summary>
    public ObservableCollection<Polyline> IncPolygonGhostLines { get; set; } = new ObservableCollection<Polyline>();
    public ObservableCollection<Polyline> ExcPolygonGhostLines { get; set; } = new ObservableCollection<Polyline>();
    public ObservableCollection<Polyline> FilteredIncPolygonLines { get; set; } = new ObservableCollection<Polyline>();
    public ObservableCollection<Polyline> FilteredExcPolygonLines { get; set; } = new ObservableCollection<Polyline>();
    public ObservableCollection<Polyline> ApproachCircle { get; set; } = new ObservableCollection<Polyline>();
    public ObservableCollection<Polyline> DepartCircle { get; set; } = new ObservableCollection<Polyline>();
    public ObservableCollection<Point> Pushpins { get; set; } = new ObservableCollection<Point>();
    //Obstacles
    public ObservableCollection<ObstaclePoint> ObstaclesTall { get; set; } = new ObservableCollection<ObstaclePoint>();
    public ObservableCollection<ObstaclePoint> ObstaclesShort { get; set; } = new ObservableCollection<ObstaclePoint>();
    public ObservableCollection<ObstaclePoint> ObstaclesNearLineSegmentPoint { get; set; } = new ObservableCollection<ObstaclePoint>();
    public ObservableCollection<Polyline> ObstacleLines { get; set; } = new ObservableCollection<Polyline>();
    //dotted obstacle line to previous point which helps creating new obstacle
    public ObservableCollection<Polyline> CreatingObstacleLine { get; set; } = new ObservableCollection<Polyline>();
    //To change ordering of pushpins
    public ObservableCollection<Point> PushpinsGhost { get; set; } = new ObservableCollection<Point>();
    public ObservableCollection<Point> CurrentMark { get; set; } = new ObservableCollection<Point>();
    public ObservableCollection<Point> PushpinsPaint { get; set; } = new ObservableCollection<Point>();
    public ObservableCollection<Point> PushpinsPoly { get; set; } = new ObservableCollection<Point>();
    public ObservableCollection<Point> PushpinsGhostPoly { get; set; } = new ObservableCollection<Point>();
    public ObservableCollection<Polyline> RealTimePaintLines { get; set; } = new ObservableCollection<Polyline>();
    #endregion

    #region Private collection

    //Track list
    private LocationCollection _aircraftLocations = new LocationCollection();
    private LocationCollection _aircraftLocationsFiltered = new LocationCollection();

    // MVP Flight mode texts
    private string _topText0 = "";
    private string _topText1 = "";
    private string _topText2 = "";
    /// <summary>
    /// The current and "last" colours all start as RedText, so each pair starts out equal.
    /// </summary>
    private E_GlobalBrush _topText0Color = E_GlobalBrush.RedText;
    private E_GlobalBrush _topText1Color = E_GlobalBrush.RedText;
    private E_GlobalBrush _topText2Color = E_GlobalBrush.RedText;
    private E_GlobalBrush _lastTopText0Color = E_GlobalBrush.RedText;
    private E_GlobalBrush _lastTopText1Color = E_GlobalBrush.RedText;
    private E_GlobalBrush _lastTopText2Color = E_GlobalBrush.RedText;

    /// <summary>
    /// These TextBox fields are WPF controls created by field initializers. WPF requires such
    /// objects to be built on an STA thread. Field initializers run before the constructor body, so
    /// a failure here is not caught by the constructor's try/catch.
    /// </summary>
    private TextBox tb1 = new TextBox();
    private TextBox tb2 = new TextBox();
    private TextBox tb3 = new TextBox();
    /// <summary>
    /// The constructor's catch block builds its log text in this field before passing it to the
    /// logging service.
    /// </summary>
    private string _logMessage = string.Empty;

    #region painting with wind, XDATA, or polygon
    /// <summary>
    /// Contains the guidance point of the paint lines a user had done in the previous job of the same crop.
    /// </summary>
    private List<PaintData> _paintDataList = new List<PaintData>();
    #endregion

    //to keep track how much the user has changed the zoom level through the flight
    private double _previousZoomLevel = 1.0;

    //to seperate xdata and gps
    private double _zoomLevelTargetPrevious = 10;

    //collection of points already drawn on map with prev/lucky functions
    private List<GPSData> _currentAppliedData = new List<GPSData>();

    //difference between the last applied application heading and new one should exceed this threshold.
    //0.0125 * MapHeading = 4.5 degree
    private double _headingDiffTreshold = 0.0125;

    /// <summary>
    /// Starts at 360, a full turn. This is numerically different from the 0 the constructor assigns
    /// to MapHeading, although both point the same way.
    /// </summary>
    private double newJobMapHeading = 360;

    /// <summary>
    /// Contains the last GPS waypoint currently applied to flight display, or the last MARKER point of type IU if not using GPS
    /// </summary>
    List<GPSData> _currentAppliedDataQue = new List<GPSData>();

    /// <summary>
    /// Starts at 1.
    /// </summary>
    double AutozoomDistance = 1;

    #region Pushpin and simulator demonstration variables
    /// <summary>
    /// Starts as an empty list, not null.
    /// </summary>
    List<GeneralPin> DroppedPins = new List<GeneralPin>();
    /// <summary>
    /// Historical position data shown on map
    /// </summary>
    int _activeHistPaintIndex = 1;
    /// <summary>
    /// Contains timestamp for yellow color beginning of historical data paints
    /// </summary>
    DateTime _clearHistDataTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
    /// <summary>
    /// Initialized from the same clock expression as _clearHistDataTime, so the two times start
    /// within moments of each other.
    /// </summary>
    DateTime _maxPaintRefreshDataTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
    /// <summary>
    /// The max threshold (10) is set above the regular clear threshold (7).
    /// </summary>
    private double _maxClearHistDataThreshold = 10;
    private double _clearHistDataThreshold = 7;
    #endregion

    //Log data boxes to provide log data and paint historical data on map
    //first log box indices ascending, second log box indices descending
    private List<LogDataBox> _offScreenList = new List<LogDataBox>();
    /// <summary>
    /// Both lists start empty, and _activeLogDataBox starts as a new instance instead of null.
    /// </summary>
    private List<LogDataBox> _onScreenList = new List<LogDataBox>();
    /// <summary>
    /// The cache zoom level starts at 10.0, the same value as _zoomLevelTargetPrevious.
    /// </summary>
    private double _cacheZoomLevel = 10.0;
    private LogDataBox _activeLogDataBox = new LogDataBox();
    //dynamic calculation using CPU load monitoring
    private double _dynamicCacheRate = 5;
    //Xdata
    private Guid _previousAssignmentDataId = Guid.Empty;

    /// <summary>
    /// Path.Combine joins AppConstants.APP_PATH with the "Files" and "FTDI" segments and inserts
    /// separators as needed. APP_PATH is read once, when the instance is created.
    /// </summary>
    private string _ftdiDirectory = Path.Combine(AppConstants.APP_PATH, "Files", "FTDI");

    #endregion

    /// <summary>
    /// The xdata route and point collections are separate instances from the flight-data layers, so
    /// clearing one set does not touch the other.
    /// </summary>
    private ObservableCollection<Point> _xdataPoints = new ObservableCollection<Point>();
    private ObservableCollection<Polyline> _xdataAircraftRoute = new ObservableCollection<Polyline>();
    //need extra collection for paint data. never clear over the flight data collections.
    private ObservableCollection<Polyline> _xdataPaintLines = new ObservableCollection<Polyline>();
    /// <summary>
    /// Each include and exclude convex hull has two fields: a perm-prefixed one and an
    /// underscore-prefixed "offset" one. These are four distinct collections.
    /// </summary>
    private ObservableCollection<Polyline> _visiblePolylines = new ObservableCollection<Polyline>();
    private ObservableCollection<Polyline> _visibleConvexHull = new ObservableCollection<Polyline>();
    private ObservableCollection<Polyline> permVisibleIncConvexHull = new ObservableCollection<Polyline>();
    //polygon offset
    private ObservableCollection<Polyline> _visibleIncConvexHull = new ObservableCollection<Polyline>();
    private ObservableCollection<Polyline> permVisibleExcConvexHull = new ObservableCollection<Polyline>();
    //polygon offset
    private ObservableCollection<Polyline> _visibleExceConvexHull = new ObservableCollection<Polyline>();

    /// <summary>
    /// Ten history paint visibility flags, numbered 1 to 10 to match the ten history paint line
    /// fields below. All start Collapsed, so no history layer takes space or shows until a flag is
    /// changed.
    /// </summary>
    private System.Windows.Visibility _histPaint1Visibility = System.Windows.Visibility.Collapsed;
    private System.Windows.Visibility _histPaint2Visibility = System.Windows.Visibility.Collapsed;
    private System.Windows.Visibility _histPaint3Visibility = System.Windows.Visibility.Collapsed;
    private System.Windows.Visibility _histPaint4Visibility = System.Windows.Visibility.Collapsed;
    private System.Windows.Visibility _histPaint5Visibility = System.Windows.Visibility.Collapsed;
    private System.Windows.Visibility _histPaint6Visibility = System.Windows.Visibility.Collapsed;
    private System.Windows.Visibility _histPaint7Visibility = System.Windows.Visibility.Collapsed;
    private System.Windows.Visibility _histPaint8Visibility = System.Windows.Visibility.Collapsed;
    private System.Windows.Visibility _histPaint9Visibility = System.Windows.Visibility.Collapsed;
    private System.Windows.Visibility _histPaint10Visibility = System.Windows.Visibility.Collapsed;

    /// <summary>
    /// Bucket 1 is a ConcurrentBag, while buckets 2 to 10 are ObservableCollections. A
    /// ConcurrentBag accepts adds from several threads without external locking, but it keeps no
    /// insertion order and raises no change notifications.
    /// </summary>
    private ConcurrentBag<Polyline> HistPaintLines1 = new ConcurrentBag<Polyline>();
    private ObservableCollection<Polyline> _histPaintLines2 = new ObservableCollection<Polyline>();
    private ObservableCollection<Polyline> _histPaintLines3 = new ObservableCollection<Polyline>();
    private ObservableCollection<Polyline> _histPaintLines4 = new ObservableCollection<Polyline>();
    private ObservableCollection<Polyline> _histPaintLines5 = new ObservableCollection<Polyline>();
    private ObservableCollection<Polyline> _histPaintLines6 = new ObservableCollection<Polyline>();
    private ObservableCollection<Polyline> _histPaintLines7 = new ObservableCollection<Polyline>();
    private ObservableCollection<Polyline> _histPaintLines8 = new ObservableCollection<Polyline>();
    private ObservableCollection<Polyline> _histPaintLines9 = new ObservableCollection<Polyline>();
    private ObservableCollection<Polyline> _histPaintLines10 = new ObservableCollection<Polyline>();
    /// <summary>
    /// The map background starts as LightGray.
    /// </summary>
    private System.Windows.Media.Brush _mapBackground = System.Windows.Media.Brushes.LightGray;
    /// <summary>
    /// The simulator buttons, side arrows, recenter button and side panels all start Collapsed and
    /// stay hidden until their flags change.
    /// </summary>
    private System.Windows.Visibility _simulatorLeftButtonVisibility = System.Windows.Visibility.Collapsed;
    private System.Windows.Visibility _simulatorRightButtonVisibility = System.Windows.Visibility.Collapsed;
    private System.Windows.Visibility _leftSideArrow1Visibility = System.Windows.Visibility.Collapsed;
    private System.Windows.Visibility _rightSideArrow1Visibility = System.Windows.Visibility.Collapsed;
    /// <summary>
    /// An opacity of 1 means the buttons start fully opaque.
    /// </summary>
    private double _buttonOpacity = 1;
    private System.Windows.Visibility _reCenterButtonVisibility = System.Windows.Visibility.Collapsed;
    /// <summary>
    /// The stop/start button starts with the text "Stop".
    /// </summary>
    private string _stopStartButtonText = "Stop";

    /// <summary>
    /// Both scale factors start at 1, meaning no scaling. The constructor calls ScreenControlUpdate
    /// before any other code can use them.
    /// </summary>
    private double _scaleX = 1;
    private double _scaleY = 1;
    private System.Windows.Visibility _leftPanelVisibility = System.Windows.Visibility.Collapsed;
    private System.Windows.Visibility _simulatorPanelVisibility = System.Windows.Visibility.Collapsed;
    private System.Windows.Visibility _rightPanelVisibility = System.Windows.Visibility.Collapsed;
    #region hotkey button list format
    /// <summary>
    /// There are twenty button font sizes (0 to 19), matching LeftButton0Command to
    /// LeftButton19Command. The seven hotkey sizes (0 to 6) match HotKey0Command to HotKey6Command.
    /// They are floats, while WPF FontSize is a double, so a binding to them relies on numeric
    /// conversion.
    /// </summary>
    private float _btn0FontSize = 14f;
    private float _btn1FontSize = 14f;
    private float _btn2FontSize = 14f;
    private float _btn3FontSize = 14f;
    private float _btn4FontSize = 14f;
    private float _btn5FontSize = 14f;
    private float _btn6FontSize = 14f;
    private float _btn7FontSize = 14f;
    private float _btn8FontSize = 14f;
    private float _btn9FontSize = 14f;
    private float _btn10FontSize = 14f;
    private float _btn11FontSize = 14f;
    private float _btn12FontSize = 14f;
    private float _btn13FontSize = 14f;
    private float _btn14FontSize = 14f;
    private float _btn15FontSize = 14f;
    private float _btn16FontSize = 14f;
    private float _btn17FontSize = 14f;
    private float _btn18FontSize = 14f;
    private float _btn19FontSize = 14f;
    private float _hotKey0FontSize = 20f;
    private float _hotKey1FontSize = 20f;
    private float _hotKey2FontSize = 20f;
    private float _hotKey3FontSize = 20f;
    private float _hotKey4FontSize = 20f;
    private float _hotKey5FontSize = 20f;
    private float _hotKey6FontSize = 20f;
    #endregion

    /// <summary>
    /// Starting display values, in place until they are overwritten.
    /// </summary>
    private double _groundSpeedValue = 225.3082;
    private double _altitudeValue = 335.28000000134109;

    /// <summary>
    /// The last swath, notice and offset arrow indicators all start Collapsed.
    /// </summary>
    private System.Windows.Visibility _lastSwathVisibility = System.Windows.Visibility.Collapsed;
    private System.Windows.Visibility _noticeVisibility = System.Windows.Visibility.Collapsed;
    private System.Windows.Visibility _offsetArrowVisibility = System.Windows.Visibility.Collapsed;

    /// <summary>
    /// There are one overall virtual light bar flag and four numbered segment flags, and all start
    /// Collapsed.
    /// </summary>
    private System.Windows.Visibility _virtualLightBarVisibility = System.Windows.Visibility.Collapsed;
    private System.Windows.Visibility _vLB1Visibility = System.Windows.Visibility.Collapsed;
    private System.Windows.Visibility _vLB2Visibility = System.Windows.Visibility.Collapsed;
    private System.Windows.Visibility _vLB3Visibility = System.Windows.Visibility.Collapsed;
    private System.Windows.Visibility _vLB4Visibility = System.Windows.Visibility.Collapsed;

    /// <summary>
    /// Absolute paths on the C: drive, one for raw and one for processed screen recordings. Nothing
    /// in these initializers creates the folders.
    /// </summary>
    private string _screenRecordRawPath = @"C:\Logs\Screenrecord\raw";
    private string _screenRecordProPath = @"C:\Logs\Screenrecord\Processed";
    /// <summary>
    /// Frame numbering starts at 1, not 0.
    /// </summary>
    private int _screenFrameNumber = 1;

    /// <summary>
    /// All three warning texts start empty.
    /// </summary>
    string GoodWarning = "";
    string BadWarning = "";
    string CautionWarning = "";

    #region Constructor

    /// <summary>
    /// Constructor
    /// </summary>
    public FlightDisplayViewModel(IApplicationCommands applicationCommands)
    {
      // Everything after the field initializers runs inside this try. If any step throws, the
      // remaining steps are skipped, the error is logged, and the object is still returned to its
      // creator.
      try
      {
        // The injected command service is stored before anything else, so handlers that run later
        // can use it.
        _applicationCommands = applicationCommands;
        // _viewStartup stays true for the default-setting steps below and is cleared later in this
        // constructor. If an exception skips that reset, the flag stays true.
        _viewStartup = true;

        // The subscriptions use Prism's Subscribe(Action) overload. By default, handlers run on
        // the publisher's thread and the aggregator keeps only a weak reference to this
        // subscriber. The subscriptions are made before the defaults below, so an event published
        // meanwhile can reach a handler before those defaults exist.
        this.EventAggregator.GetEvent<FlightDisplayTrackingViewUpdateEvent>().Subscribe(CurrentStatusUpdateEventAsync);
        this.EventAggregator.GetEvent<FlightDisplayADSBViewUpdateEvent>().Subscribe(RefreshAdsbInformation);
        this.EventAggregator.GetEvent<JobsSelectionViewUpdateEvent>().Subscribe(ClearMap);//map gets cleared when task changed
        this.EventAggregator.GetEvent<ThreadedAIMMSPolyUpdateEvent>().Subscribe(ThreadedCreateAIMMSPolygon);//hanlde task menu click event
        this.EventAggregator.GetEvent<RefreshGuidanceEvent>().Subscribe(RefreshGuidance);//Handle guidance change from settings
        this.EventAggregator.GetEvent<PolygonSelectionViewUpdateEvent>().Subscribe(CreatePolygons);//event is handled if there is any data there
        this.EventAggregator.GetEvent<XDataViewUpdateEvent>().Subscribe(InitializeXDataProcess);//event is handled when all point data collection completed  
        this.EventAggregator.GetEvent<ClearHistoryPaintDataEvent>().Subscribe(ClearHistoricalPaintLines);//event is handled when ZoomToData button is clicked
        this.EventAggregator.GetEvent<RecenterAircraftEvent>().Subscribe(ReCenterAircraft);
        this.EventAggregator.GetEvent<OpenFromFlightDisplayEvent>().Subscribe(OpenFromFlightDisplayMethod);//Module 5 para 2
        this.EventAggregator.GetEvent<GetDataPointsEvent>().Subscribe(GetDataPoints); //Module 5 para 8
        this.EventAggregator.GetEvent<ScreenControlUpdateEvent>().Subscribe(ScreenControlUpdate);
        this.EventAggregator.GetEvent<RefreshBackgroundMapEvent>().Subscribe(RefreshBackgroudMap);
        this.EventAggregator.GetEvent<SoftwareUpdateCompletedEvent>().Subscribe(SoftwareUpdateCompleted);
        this.EventAggregator.GetEvent<UpdateFTDIOnDemandEvent>().Subscribe(UpdateFTDIOnDemand);
        this.EventAggregator.GetEvent<DropPinEvent>().Subscribe(DropPin);
        this.EventAggregator.GetEvent<GetAllPaintDataEvent>().Subscribe(GetAllPaintLines);//event is thrown from view created event
        this.EventAggregator.GetEvent<ImportJobEvent>().Subscribe(ImportJob);

        // The command properties below have private setters, so only code in this class can assign
        // them. Until this call assigns them, they remain null, and they stay null if an earlier
        // step throws.
        IntializeCommands();
        SimTextBackground = GlobalBrushes.White;
        SimTextForeground = GlobalBrushes.DarkText;
        SwathSize = 1;//temporary value just for displaying swath size on screen
        // AirplaneSize and RotateAngle are set from class constants, not from literals.
        AirplaneSize = CAPTURE_INT_COUNT;
        RotateAngle = AG_AIRCRAFT_DEFAULT_ANGLE;
        // The zoom target property is set to 14, above the 10 held in _zoomLevelTargetPrevious and
        // _cacheZoomLevel.
        ZoomLevelTarget = 14;
        SwathPattern = true;
        // Hidden keeps the ADS-B marker's layout space, unlike the Collapsed flags used for other
        // elements.
        AdsbMarkerVisibility = System.Windows.Visibility.Hidden;
        // MapCenter starts at the class's default latitude and longitude. The null check on
        // MapCenter below relies on it being set here.
        MapCenter = new MapControl.Location(DEFAULT_LATITUDE, DEFAULT_LONGITUDE);

        MyAirplaneBrush = GlobalBrushes.Yellow;
        PaintBrush = GlobalBrushes.LimeGreen;
        PartnerAirplaneBrush = GlobalBrushes.Orange;
        ADSBAirplaneBrush = GlobalBrushes.Red;
        ADSBAirplaneTextBrush = GlobalBrushes.LimeGreen;
        DebugData = string.Empty;
        NormalButtonBackground = GlobalBrushes.AquaBackground;
        AutoDispersalBackground = GlobalBrushes.Gray;
        PolygonLineColor = GlobalBrushes.Red;
        AircraftRouteLineColor = GlobalBrushes.Blue;
        SprayLineColor = GlobalBrushes.LimeGreen;
        GuidanceLineColor = GlobalBrushes.Purple;

        // The map heading starts at 0, while newJobMapHeading starts at 360.
        MapHeading = 0;

        // Called directly, with no event payload, while _viewStartup is still true.
        ScreenControlUpdate(); // to set the scaleX and scaleY values
        // The paint button label is looked up by key in the TranslationSource indexer, so it
        // follows the active language at the time of this call.
        PaintText = TranslationSource.Instance["FlightDisplay_SimCtrl_PaintOff"];
        PaintSimButtonBackcolor = GlobalBrushes.Gray;
        // The startup flag is cleared only after the scaling and label setup above.
        _viewStartup = false;
        // The shift is nonzero only when the screen motion mode keeps the aircraft stationary at
        // the bottom of the map. Its size comes from GetDistanceByZoomLevel applied to the current
        // _zoomLevelTarget. In every other mode it is 0.0, and the latitude factor below then has
        // no effect.
        _shiftDistance = _screenMotion == E_ScreenMotion.AircraftStationaryAtMapBottom ? GetDistanceByZoomLevel(_zoomLevelTarget) : 0.0;
        if (MapCenter != null)
        {
          // This factor falls linearly with the absolute latitude. For example, at 30° it is 1 -
          // (30 - 30) / 60 = 1, at 60° it is 0.5, and at 90° it is 0. Below 30° it exceeds 1: at
          // the equator it is 1.5, so the shift grows there.
          double latitudeCorrectionParameter = 1 - ((Math.Abs(MapCenter.Latitude) - 30) / 60);
          _shiftDistance *= latitudeCorrectionParameter;
        }
      }
      catch (Exception _ex)
      {
        // The message includes a timestamp that adds CurrentStatus.UTCOffset to the UTC clock,
        // plus the CODE_FILE constant. The full exception text goes only into the second argument
        // of SaveLogFile.
        _logMessage = string.Format("{0} : Failed  : FlightDisplayViewModel Ctor [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
        base.LoggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, _ex.ToString()));
      }
    }
    #endregion
    #region Command
    /// <summary>
    /// These command properties have private setters, and each stays null until it is assigned. A
    /// view binding to a null command gets a button that runs nothing.
    /// </summary>
    public ICommand ReCenterAircraftCommand { get; private set; }
    public ICommand SimulationTestCommand { get; private set; }
    public ICommand SprayOnCommand { get; private set; }
    public ICommand SprayOffCommand { get; private set; }
    public ICommand CenterMapCommand { get; private set; }
    public ICommand ZoomModeCommand { get; private set; }
    public ICommand CenterPolygonCommand { get; private set; }
    public ICommand SendCANMessageCommand { get; private set; }
    public ICommand SendInfoMessageCommand { get; private set; }
    public ICommand ShowHideLeftCommand { get; private set; }
    public ICommand ShowHideRightCommand { get; private set; }
    public ICommand ShowHideSimulatorCommand { get; private set; }
    /// <summary>
    /// HotKey0Command to HotKey6Command are seven commands, matching the seven hotkey font size
    /// fields. The two page commands that follow them are separate commands.
    /// </summary>
    public ICommand HotKey0Command { get; private set; }
    public ICommand HotKey1Command { get; private set; }
    public ICommand HotKey2Command { get; private set; }
    public ICommand HotKey3Command { get; private set; }
    public ICommand HotKey4Command { get; private set; }
    public ICommand HotKey5Command { get; private set; }
    public ICommand HotKey6Command { get; private set; }
    public ICommand HotKeyPageHigherCommand { get; private set; }
    public ICommand HotKeyPageLowerCommand { get; private set; }
    /// <summary>
    /// LeftButton0Command to LeftButton19Command are twenty commands, matching the twenty _btn font
    /// size fields. The bottom bar has only four commands, numbered 0 to 3.
    /// </summary>
    public ICommand LeftButton0Command { get; private set; }
    public ICommand LeftButton1Command { get; private set; }
    public ICommand LeftButton2Command { get; private set; }
    public ICommand LeftButton3Command { get; private set; }
    public ICommand LeftButton4Command { get; private set; }
    public ICommand LeftButton5Command { get; private set; }
    public ICommand LeftButton6Command { get; private set; }
    public ICommand LeftButton7Command { get; private set; }
    public ICommand LeftButton8Command { get; private set; }
    public ICommand LeftButton9Command { get; private set; }
    public ICommand LeftButton10Command { get; private set; }
    public ICommand LeftButton11Command { get; private set; }
    public ICommand LeftButton12Command { get; private set; }
    public ICommand LeftButton13Command { get; private set; }
    public ICommand LeftButton14Command { get; private set; }
    public ICommand LeftButton15Command { get; private set; }
    public ICommand LeftButton16Command { get; private set; }
    public ICommand LeftButton17Command { get; private set; }
    public ICommand LeftButton18Command { get; private set; }
    public ICommand LeftButton19Command { get; private set; }
    public ICommand BottomButton0Command { get; private set; }
    public ICommand BottomButton1Command { get; private set; }
    public ICommand BottomButton2Command { get; private set; }
    public ICommand BottomButton3Command { get; private set; }

    /// <summary>
    /// The direction, turn, shift, speed, paint, valve, mark and altitude commands are declared the
    /// same way as the button commands above. There are four valve commands, numbered 1 to 4.
    /// </summary>
    public ICommand LeftCommand { get; private set; }
    public ICommand NorthCommand { get; private set; }
    public ICommand RightCommand { get; private set; }
    public ICommand WestCommand { get; private set; }
    public ICommand SouthCommand { get; private set; }
    public ICommand EastCommand { get; private set; }
    public ICommand TurnLeftCommand { get; private set; }
    public ICommand NoTurnCommand { get; private set; }
    public ICommand TurnRightCommand { get; private set; }
    public ICommand ShiftLeftCommand { get; private set; }
    public ICommand ReverseCommand { get; private set; }
    public ICommand ShiftRightCommand { get; private set; }
    public ICommand SpeedDownCommand { get; private set; }
    public ICommand PaintCommand { get; private set; }
    public ICommand AgLaserCommand { get; private set; }
    public ICommand SpeedUpCommand { get; private set; }
    public ICommand FlightModeCommand { get; private set; }
    public ICommand StopCommand { get; private set; }
    public ICommand GotoLatCommand { get; private set; }
    public ICommand GotoLonCommand { get; private set; }
    public ICommand Valve1Command { get; private set; }
    public ICommand Valve2Command { get; private set; }
    public ICommand Valve3Command { get; private set; }
    public ICommand Valve4Command { get; private set; }
    public ICommand SetMarkCommand { get; private set; }
    public ICommand AltUpCommand { get; private set; }
    public ICommand AltDownCommand { get; private set; }
    public ICommand ExtraButtonCommand { get; private set; }
    #endregion
  }
}
