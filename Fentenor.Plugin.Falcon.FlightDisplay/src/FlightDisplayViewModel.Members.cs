using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Infrastructure;
using Fentenor.Plugin.Infrastructure.Events;
using MapControl;
using Point = Fentenor.Plugin.Falcon.FlightDisplay.Point;

namespace Fentenor.Plugin.Falcon.FlightDisplay.ViewModels
{
    /// <summary>
    /// Members the other FlightDisplayViewModel files use and none of them declares: state fields,
    /// constants, the bound brushes and visibilities, the event handlers the constructor
    /// subscribes, the command targets and the dialogs the buttons and hot keys open.
    /// </summary>
    public partial class FlightDisplayViewModel : CustomViewModelBase
    {
        #region Constants
        // The aircraft symbols point 45° (own aircraft) and 270° (ADS-B) off north, as in
        // MainControlService; RIGHT_WIDTH is the quarter turn the course-up and fine-alignment
        // branches take off (heading - 90 and heading + 270 give the same angle).
        private const int AG_AIRCRAFT_DEFAULT_ANGLE = 45;
        private const int ADSB_AIRCRAFT_DEFAULT_ANGLE = 270;
        private const int RIGHT_WIDTH = 90;
        // The action-button height before UpdateButtons shrinks the column to fit (its comment's
        // example value).
        private const int LEFT_BUTTON_HEIGHT = 40;
        // Map centre before the first position arrives (assumed: no position).
        private const double DEFAULT_LATITUDE = 0.0;
        private const double DEFAULT_LONGITUDE = 0.0;
        private const double DegToRad = GlobalConstants.DEG_TO_RAD;
        // Metres, the sphere CalculateDestination uses.
        private const double EarthsRadius = 6371000.0;
        #endregion

        #region State
        private IApplicationCommands _applicationCommands;
        private bool _viewStartup;
        private bool InUpdateDisplay;
        private bool _verifyPINShown;
        private bool _threadedAIMMSPOly;
        private bool _lastLastSwath;
        private DateTime _lastSwathAlertStart;
        private DateTime _autoGuidanceModeChangeStart;
        private bool IsMetric;
        private double lengthConversion = 1;
        private double speedConversion = 1;
        private double heightConversion = 1;

        // Simulator panel
        private bool _isPainting;
        private bool stopped;
        private double lastGroundSpeed;

        // Tracking and map motion
        private E_ScreenMotion _screenMotion;
        private double _shiftDistance;
        private bool _centerMap;
        private DateTime _autozoomDataTime;
        private DateTime _startTrackingTime;
        private bool _removeLastRecord;
        private Location _previousLocation;
        private Location _lastLocation;
        private double _previousPlaneHeading;
        private int _sameHeadingCount;
        private int _filterReset;
        private bool _lastPaint;
        private bool _updatingSwathLines;
        private bool SetRefreshTrackingInformationAsyc;
        private bool SetPolylineVisibilityAsyc;
        private bool SetConvexVisibilityAsyc;

        // Historical paint cache
        private bool _showActivePaintOnly;
        private bool _updatePaintLines;
        private bool _activeCacheRendered;
        private bool _allHistCacheRendered;
        private bool _dynamicCacheRunning;
        private DateTime _dynamicCacheTime;
        private int countHistPaintLines1;
        private int countConvexHistPaintLines1;
        private double lastMinLat, lastMaxLat, lastMinLng, lastMaxLng;
        private int _hist1DataCount, _hist2DataCount, _hist3DataCount, _hist4DataCount, _hist5DataCount,
                    _hist6DataCount, _hist7DataCount, _hist8DataCount, _hist9DataCount, _hist10DataCount;

        // The filtered layers are written into the collections the map binds to.
        private ObservableCollection<Polyline> _castDispatherHistPaintLines => visiblePolylines;
        private ObservableCollection<Polyline> _castDispatherIncPolygonLines => FilteredIncPolygonLines;
        private ObservableCollection<Polyline> _castDispatherExcPolygonLines => FilteredExcPolygonLines;

        // XData refresh and screen recording
        private DispatcherTimer _timer;
        private DispatcherTimer _screenRecordTimer;
        private bool _processingScreenRecord;

        // FTDI bridge firmware update
        private bool _executingFTDIUpdate;
        private bool _onDemandFTDIUpdate;
        #endregion

        #region Bound properties
        private double _mapHeading;
        public double MapHeading
        {
            get => _mapHeading;
            set => SetProperty(ref _mapHeading, value);
        }

        private double _swathSize;
        public double SwathSize
        {
            get => _swathSize;
            set => SetProperty(ref _swathSize, value);
        }

        private string _debugData;
        public string DebugData
        {
            get => _debugData;
            set => SetProperty(ref _debugData, value);
        }

        private string _paintText;
        public string PaintText
        {
            get => _paintText;
            set => SetProperty(ref _paintText, value);
        }

        private bool _reCenterActivated;
        /// <summary>
        /// True while a re-centre asked for by the re-centre button is under way.
        /// </summary>
        public bool ReCenterActivated
        {
            get => _reCenterActivated;
            set => SetProperty(ref _reCenterActivated, value);
        }

        public E_FlightDisplayOpenCommand ButtonCommand { get; set; } = E_FlightDisplayOpenCommand.None;

        /// <summary>
        /// The two labels of the radio choice (RadioValue 1 or 2).
        /// </summary>
        public bool ValueAs1 => RadioValue == 1;
        public bool ValueAs2 => RadioValue == 2;

        private Brush _myAirplaneBrush;
        public Brush MyAirplaneBrush { get => _myAirplaneBrush; set => SetProperty(ref _myAirplaneBrush, value); }
        private Brush _paintBrush;
        public Brush PaintBrush { get => _paintBrush; set => SetProperty(ref _paintBrush, value); }
        private Brush _partnerAirplaneBrush;
        public Brush PartnerAirplaneBrush { get => _partnerAirplaneBrush; set => SetProperty(ref _partnerAirplaneBrush, value); }
        private Brush _adsbAirplaneBrush;
        public Brush ADSBAirplaneBrush { get => _adsbAirplaneBrush; set => SetProperty(ref _adsbAirplaneBrush, value); }
        private Brush _adsbAirplaneTextBrush;
        public Brush ADSBAirplaneTextBrush { get => _adsbAirplaneTextBrush; set => SetProperty(ref _adsbAirplaneTextBrush, value); }
        private Brush _guidanceLineColor;
        public Brush GuidanceLineColor { get => _guidanceLineColor; set => SetProperty(ref _guidanceLineColor, value); }
        private Brush _currentSwathLineColor;
        public Brush CurrentSwathLineColor { get => _currentSwathLineColor; set => SetProperty(ref _currentSwathLineColor, value); }
        private Brush _abSwathLineColor;
        public Brush ABSwathLineColor { get => _abSwathLineColor; set => SetProperty(ref _abSwathLineColor, value); }
        private Brush _swathLinesColor;
        public Brush SwathLinesColor { get => _swathLinesColor; set => SetProperty(ref _swathLinesColor, value); }
        private Brush _inclusionPolysColor;
        public Brush InclusionPolysColor { get => _inclusionPolysColor; set => SetProperty(ref _inclusionPolysColor, value); }
        private Brush _exclusionPolysColor;
        public Brush ExclusionPolysColor { get => _exclusionPolysColor; set => SetProperty(ref _exclusionPolysColor, value); }
        private Brush _paintSimButtonBackcolor;
        public Brush PaintSimButtonBackcolor { get => _paintSimButtonBackcolor; set => SetProperty(ref _paintSimButtonBackcolor, value); }

        public Visibility HistPaint1Visibility { get => _histPaint1Visibility; set => SetProperty(ref _histPaint1Visibility, value); }
        public Visibility LeftSideArrow1Visibility { get => _leftSideArrow1Visibility; set => SetProperty(ref _leftSideArrow1Visibility, value); }
        public Visibility RightSideArrow1Visibility { get => _rightSideArrow1Visibility; set => SetProperty(ref _rightSideArrow1Visibility, value); }
        public Visibility SimulatorLeftButtonVisibility { get => _simulatorLeftButtonVisibility; set => SetProperty(ref _simulatorLeftButtonVisibility, value); }
        public Visibility SimulatorRightButtonVisibility { get => _simulatorRightButtonVisibility; set => SetProperty(ref _simulatorRightButtonVisibility, value); }
        public Visibility ReCenterButtonVisibility { get => _reCenterButtonVisibility; set => SetProperty(ref _reCenterButtonVisibility, value); }
        #endregion

        #region Event handlers subscribed in the constructor
        /// <summary>
        /// ThreadedAIMMSPolyUpdateEvent: the AIMMS polygon is rebuilt on the next display pass
        /// (UpdateDisplay reads the flag).
        /// </summary>
        private void ThreadedCreateAIMMSPolygon()
        {
            _threadedAIMMSPOly = true;
        }

        /// <summary>
        /// Ends a manual zoom/pan: hides the re-centre button, restores the zoom saved by
        /// ShowReCenterButton and follows the aircraft again in the configured screen motion.
        /// </summary>
        private void ReCenterAircraft()
        {
            try
            {
                ReCenterButtonVisibility = Visibility.Collapsed;
                if (_screenMotion == E_ScreenMotion.ZOOM)
                {
                    ZoomLevelTarget = _previousZoomLevel;
                }
                ReCenterActivated = true;
                _screenMotion = MainControlService.DisplayControlModel.ScreenMotion;
                MainControlService.CurrentScreenMotionState = _screenMotion;
                _centerMap = true;
                if (Points.Count > 0 && Points[0].Location != null)
                {
                    MapCenter = Points[0].Location;
                }
            }
            catch (Exception ex)
            {
                string message = string.Format("{0} : Failed  : ReCenterAircraft [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                LoggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}.", message, ex));
            }
        }

        /// <summary>
        /// ImportJobEvent (Jobs screen, Get Started, hot key): the pilot picks the job files of the
        /// types ImportJobData reads, they are imported, and the ones that failed are listed.
        /// </summary>
        private void ImportJob()
        {
            try
            {
                var fileDialog = new Microsoft.Win32.OpenFileDialog();
                fileDialog.Multiselect = true;
                fileDialog.Filter = TranslationSource.Instance["Global_Text_ImportJobs"] + "|*.job;*.pmh;*.pmd;*.shp;*.prj;*.dbf";
                if (fileDialog.ShowDialog() != true)
                    return;

                var message = TranslationSource.Instance["Jobs_Message_ImportJobSuccess"];
                // Each failure is (reason, job name); with no list the import itself failed.
                if (!DataTransformService.ImportJobData(fileDialog.FileNames, MainControlService.JobsSetupModel.ImportAsFlex, out var failList))
                    message = failList == null ? TranslationSource.Instance["Jobs_Message_ImportJobFail"]
                        : TranslationSource.Instance["Jobs_Message_ImportJobsFailed"] + string.Concat(failList.Select(f => $"\n{f.Item2}: {f.Item1}"));

                ShowMessageDialog(E_MessageDialogType.INFORMATION, new MessageDialogInputData(message, E_MessageDialogButtons.OK));
            }
            catch (Exception ex)
            {
                string message = string.Format("{0} : Failed  : ImportJob [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                LoggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}.", message, ex));
            }
        }

        /// <summary>
        /// OpenFromFlightDisplayEvent: the request is kept and carried out by UpdateDisplay
        /// (the ActionActive branch of the job-state machine).
        /// </summary>
        private void OpenFromFlightDisplayMethod(E_FlightDisplayOpenCommand command)
        {
            ButtonCommand = command;
        }

        /// <summary>
        /// GetDataPointsEvent: answers with the numbers of points the map holds now
        /// (ShowDataPointsEvent, shown by the database maintenance page).
        /// </summary>
        private void GetDataPoints()
        {
            try
            {
                var dataPoints = new DataPoints
                {
                    AircraftPoints = Points.Count,
                    AircraftRoutePoints = AircraftRoute.Sum(a => a.Locations?.Count ?? 0),
                    AdsbPoints = AdsbPoints.Count,
                    SwathLines = SwathLines.Count,
                    SelectedSwathLines = SelectedSwathLines.Count,
                    KeySwathLines = KeySwathLines.Count,
                    Pushpins = Pushpins.Count,
                    RealTimePaintPoints = RealTimePaintLines.Sum(a => a.Locations?.Count ?? 0),
                    HistPaintPoints1 = _hist1DataCount,
                    HistPaintPoints2 = _hist2DataCount,
                    HistPaintPoints3 = _hist3DataCount,
                    HistPaintPoints4 = _hist4DataCount,
                    HistPaintPoints5 = _hist5DataCount,
                    HistPaintPoints6 = _hist6DataCount,
                    HistPaintPoints7 = _hist7DataCount,
                    HistPaintPoints8 = _hist8DataCount,
                    HistPaintPoints9 = _hist9DataCount,
                    HistPaintPoints10 = _hist10DataCount
                };
                EventAggregator.GetEvent<ShowDataPointsEvent>().Publish(dataPoints);
            }
            catch (Exception ex)
            {
                string message = string.Format("{0} : Failed  : GetDataPoints [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                LoggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}.", message, ex));
            }
        }

        /// <summary>
        /// ScreenControlUpdateEvent (and the constructor, screen-motion hot keys): takes the
        /// screen motion and scale from the display-control settings.
        /// </summary>
        private void ScreenControlUpdate()
        {
            try
            {
                if (_screenMotion != E_ScreenMotion.ZOOM)
                {
                    _screenMotion = MainControlService.DisplayControlModel.ScreenMotion;
                }
                MainControlService.CurrentScreenMotionState = _screenMotion;
                UpdateScale();
            }
            catch (Exception ex)
            {
                string message = string.Format("{0} : Failed  : ScreenControlUpdate [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                LoggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}.", message, ex));
            }
        }

        /// <summary>
        /// RefreshBackgroundMapEvent (internet connection came or went): the map tiles are asked
        /// for again by re-raising the background map binding.
        /// </summary>
        private void RefreshBackgroudMap()
        {
            OnPropertyChanged(nameof(MapCenter));
            OnPropertyChanged(nameof(ZoomLevelTarget));
        }

        /// <summary>
        /// SoftwareUpdateCompletedEvent: the update prompt is finished.
        /// </summary>
        private void SoftwareUpdateCompleted()
        {
            ConfigManagerService.ShowingSoftwareUpdatePrompt = false;
            ConfigManagerService.ShowSoftwareUpdatePrompt = false;
            MessageDialogInputData data = new MessageDialogInputData(TranslationSource.Instance["Dialog_Message_SoftwareUpdated"], E_MessageDialogButtons.Ok, String.Empty, false, false, E_MessageDialogType.Notification);
            ShowMessageDialog(E_MessageDialogType.Information, data);
        }

        /// <summary>
        /// DropPinEvent (the Mark input) and the AddPin hot key: a general pin at the aircraft's
        /// position, in the units the map draws pins in.
        /// </summary>
        private void DropPin()
        {
            try
            {
                var pins = MainControlService.MappingGeneralPinsModel;
                var pin = new GeneralPin(string.Format("Pin {0}", pins.GeneralPinList.Count + 1),
                    MainControlService.CurrentStatus.TrackingData.Latitude.UserValue,
                    MainControlService.CurrentStatus.TrackingData.Longitude.UserValue,
                    E_PinType.GeneralPin, false);
                pins.GeneralPinList.Add(pin);
                MainControlService.MappingGeneralPinsChange(pins, true);
            }
            catch (Exception ex)
            {
                string message = string.Format("{0} : Failed  : DropPin [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                LoggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}.", message, ex));
            }
        }
        #endregion

        #region Command targets
        private void ShowHideLeftMethod()
        {
            MainControlService.DisplayDisplaysModel.LeftPanelVisible = !MainControlService.DisplayDisplaysModel.LeftPanelVisible;
            SetUIControlsVisibility();
        }

        private void ShowHideRightMethod()
        {
            MainControlService.DisplayHotKeysModel.HotKeysPanelVisible = !MainControlService.DisplayHotKeysModel.HotKeysPanelVisible;
            SetUIControlsVisibility();
        }

        private void ShowHideSimulatorMethod()
        {
            ConfigManagerService.SimulatorPanelVisible = !ConfigManagerService.SimulatorPanelVisible;
            SetUIControlsVisibility();
        }

        /// <summary>
        /// Guidance-mode button and hot key: the flight-mode list (handled by the base class's
        /// MappingFlightMode selection).
        /// </summary>
        private void FlightModeMethod()
        {
            var modes = new List<string>
            {
                E_FlightMode.FLIGHT_MODE_1_DOT_SPRAY.ToName(),
                E_FlightMode.FLIGHT_MODE_2_DOT_MAP.ToName(),
                E_FlightMode.FLIGHT_MODE_4_DOT_PAUSE.ToName(),
                E_FlightMode.FLIGHT_MODE_5_DOT_GO.ToName(),
                E_FlightMode.FLIGHT_MODE_8_DOT_GS.ToName(),
                E_FlightMode.FLIGHT_MODE_13_DOT_WW.ToName()
            };
            ShowSelectionDialog(E_SelectionDialogType.MappingFlightMode, TranslationSource.Instance["Global_Text_GuidanceMode"],
                MainControlService.CurrentStatus.CurrentFlightMode.ToName(), ConvertToObservableCollection(modes, false));
        }
        #endregion

        #region Dialogs and pages opened by buttons and hot keys
        private void ShowTargetLiquidApplicationRate()
        {
            NumericDialogInputData data = new NumericDialogInputData(MainControlService.ApplicationFlowControlLiquidModel.TargetApplicationRateLiquid);
            data.NumericDialogType = E_NumericDialogType.FlowLiquidTargetApplicationRate;
            EventAggregator.GetEvent<ShowNumericDialog>().Publish(data);
        }

        private void ShowPrimaryLiquidCalFactor()
        {
            NumericDialogInputData data = new NumericDialogInputData(MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.FlowmeterZFactor);
            data.NumericDialogType = E_NumericDialogType.DevicesLiquidControllerPrimaryFlowmeterKFactor;
            EventAggregator.GetEvent<ShowNumericDialog>().Publish(data);
        }

        private void ShowSwathWidth()
        {
            NumericDialogInputData data = null;
            var flowMode = MainControlService.ApplicationFlowControlModel.FlowMode;
            if (flowMode == E_FlowMode.Liquid || flowMode == E_FlowMode.LiquidDual)
            {
                data = new NumericDialogInputData(MainControlService.PatternSwathSwathModel.LiquidSwathWidth) { NumericDialogType = E_NumericDialogType.FlowLiquidSwathWidth };
            }
            else if (flowMode == E_FlowMode.DryGate)
            {
                data = new NumericDialogInputData(MainControlService.PatternSwathSwathModel.DryGateSwathWidth) { NumericDialogType = E_NumericDialogType.FlowDryGateSwathWidth };
            }
            else if (flowMode == E_FlowMode.DryMetered)
            {
                data = new NumericDialogInputData(MainControlService.PatternSwathSwathModel.DryMeteredSwathWidth) { NumericDialogType = E_NumericDialogType.FlowDryMeteredSwathWidth };
            }
            else if (flowMode == E_FlowMode.Fire)
            {
                data = new NumericDialogInputData(MainControlService.PatternSwathSwathModel.FireSwathWidth) { NumericDialogType = E_NumericDialogType.FlowFireSwathWidth };
            }
            if (data != null)
            {
                EventAggregator.GetEvent<ShowNumericDialog>().Publish(data);
            }
        }

        /// <summary>
        /// The target gate opening: the same dialog as the gate-level button.
        /// </summary>
        private void ShowDryGateOpening()
        {
            LeftButtonAction(E_ScreenInfoLeftButtons.DryGateTargetLevelBtn);
        }

        private void ShowManualJam()
        {
            ShowManualJamButtonDialog();
        }

        /// <summary>
        /// Electric gate cleanout button: starts a manual cleanout (the gate opens to the cleanout
        /// level after the holdoff time, see MainControlService) or ends the one running.
        /// </summary>
        private void ShowGateCleanout()
        {
            var gate = MainControlService.CurrentStatus.TLElectricGateStatus;
            if (!gate.ManualCleanout)
            {
                gate.ManualCleanoutStartTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
                gate.ManualCleanoutPastDelay = false;
                gate.ManualCleanout = true;
            }
            else
            {
                gate.ManualCleanout = false;
                gate.ManualCleanoutPastDelay = false;
            }
        }

        /// <summary>
        /// Reuse swathing: the pattern list; the base class adds the chosen pattern to the job.
        /// </summary>
        private void ShowReuseSwathing()
        {
            var patterns = new List<string>
            {
                E_PatternType.REGULAR.ToName(), E_PatternType.REPLICA_IN.ToName(), E_PatternType.REPLICA_OUT.ToName(),
                E_PatternType.POLY_TURN.ToName(), E_PatternType.BackToBack.ToName(), E_PatternType.PARALLEL.ToName(),
                E_PatternType.BackToBackMulti.ToName(), E_PatternType.Racetrack.ToName(), E_PatternType.SPRING_LOADED_POINT_TO_POINT.ToName()
            };
            ShowSelectionDialog(E_SelectionDialogType.PatternTypeReuseSwathing, TranslationSource.Instance["Enum_Hotkey_ReuseSwathing"],
                MainControlService.PatternSwathPatternModel.PatternType.ToName(), ConvertToObservableCollection(patterns, false));
        }

        private void SelectPolys()
        {
            _applicationCommands.ShowFlyoutCommand.Execute("Poly Selection");
        }

        private void SelectPolyPattern()
        {
            _applicationCommands.ShowFlyoutCommand.Execute("Poly Pattern");
        }

        /// <summary>
        /// Setup pages opened on the main setup flyout through the hot-key command, as the
        /// SettingsShortcut hot key does (tile = setup section, display = page).
        /// </summary>
        private void ShowSetupPage(string tileName, string displayName)
        {
            _applicationCommands.ShowHotKeyCommand.Execute(new HotKeyDisplay { TileName = tileName, DisplayName = displayName });
        }

        private void NewPattern()
        {
            ShowSetupPage("Pattern Swath Setup", "Pattern");
        }

        private void NewField()
        {
            ShowSetupPage("Pattern Swath Setup", "Swath");
        }

        private void ShowExport()
        {
            ShowSetupPage("Data", "Log Export");
        }

        private void ShowDispersal()
        {
            var flowMode = MainControlService.ApplicationFlowControlModel.FlowMode;
            if (flowMode == E_FlowMode.DryMetered)
                ShowSetupPage("Application Interface", "Metered Dispersal");
            else if (flowMode == E_FlowMode.DryGate)
                ShowSetupPage("Application Interface", "Gate Dispersal");
            else
                ShowSetupPage("Application Interface", "Boom Dispersal");
        }

        /// <summary>
        /// The section's "Flow Control" button picks the page of the configured flow mode.
        /// </summary>
        private void ShowApplicationFlowControl()
        {
            ShowSetupPage("Application Interface", "Flow Control");
        }

        /// <summary>
        /// Clear-tracks hot key: the flown route and the live paint are cleared.
        /// </summary>
        private void ClearTracks()
        {
            ClearAircraftRoute();
            RealTimePaintLines.Clear();
            _paintDataList = new List<PaintData>();
        }

        /// <summary>
        /// Close-job hot key: asks to set the main job status back to Ready.
        /// </summary>
        private void CompleteJob()
        {
            MessageDialogInputData data = new MessageDialogInputData(TranslationSource.Instance["Enum_Hotkey_CompleteJob"], E_MessageDialogButtons.Ok, String.Empty, false, false, E_MessageDialogType.ConfirmSetMainJobStatusReady);
            ShowMessageDialog(E_MessageDialogType.ConfirmSetMainJobStatusReady, data);
        }

        /// <summary>
        /// A point obstacle at the aircraft's position (radians, as the obstacle constructor takes).
        /// </summary>
        private void DropObstaclePoint()
        {
            var obstacles = MainControlService.MappingObstaclesModel;
            string name = string.Format("{0}_{1}", MainControlService.CurrentJobName, obstacles.FalconObstacleList.Count);
            obstacles.FalconObstacleList.Add(new Obstacle(name,
                MainControlService.CurrentStatus.TrackingData.Latitude.Value,
                MainControlService.CurrentStatus.TrackingData.Longitude.Value,
                E_PointObstacleType.None, E_ObstacleSource.Falcon));
            MainControlService.MappingObstaclesChange(obstacles, true);
            MainControlService.CurrentStatus.RedoObstacleCheck = true;
            MainControlService.ReloadObstaclesRequired = true;
        }

        /// <summary>
        /// Starts dropping one obstacle line: bottom button 0 then takes its start and end.
        /// </summary>
        private void DropObstacleLine()
        {
            MainControlService.CurrentStatus.DroppedLineStartLatitude.Value = 0;
            MainControlService.CurrentStatus.DroppedLineStartLongitude.Value = 0;
            MainControlService.CurrentStatus.DroppingObstacleLine = E_DroppingObstacleLine.Single;
        }
        #endregion

        #region Prompts shown by UpdateDisplay
        private void ShowSoftwareUpdateMessage()
        {
            MessageDialogInputData data = new MessageDialogInputData(StringTextClass.SoftwareUpdateAvailableMsg, E_MessageDialogButtons.YesNo, String.Empty, false, false, E_MessageDialogType.ConfirmUpdatingSoftware);
            ShowMessageDialog(E_MessageDialogType.ConfirmUpdatingSoftware, data);
            ConfigManagerService.ShowingSoftwareUpdatePrompt = true;
        }

        private void ShowSoftwareStaleMessage()
        {
            MessageDialogInputData data = new MessageDialogInputData(StringTextClass.SoftwareContainerStaleMsg, E_MessageDialogButtons.YesNo, String.Empty, false, false, E_MessageDialogType.ConfirmSoftwareVersionIsStale);
            ShowMessageDialog(E_MessageDialogType.ConfirmSoftwareVersionIsStale, data);
            ConfigManagerService.ShowingSoftwareStalePrompt = true;
        }

        private void ShowDOFUpdateMessage()
        {
            MessageDialogInputData data = new MessageDialogInputData(StringTextClass.DOFOutOfDateMsg, E_MessageDialogButtons.Ok, String.Empty, false, false, E_MessageDialogType.ConfirmUpdateDOFDisableTime);
            ShowMessageDialog(E_MessageDialogType.ConfirmUpdateDOFDisableTime, data);
            ConfigManagerService.ShowingDOFUpdatePrompt = true;
        }

        private void ShowFTDIUpdateMessage()
        {
            MessageDialogInputData data = new MessageDialogInputData(StringTextClass.FTDIUpdateAvailableMsg, E_MessageDialogButtons.YesNo, String.Empty, false, false, E_MessageDialogType.ConfirmFTDIDriverUpdateDateEdit);
            ShowMessageDialog(E_MessageDialogType.ConfirmFTDIDriverUpdateDateEdit, data);
            ConfigManagerService.ShowingFTDIUpdatePrompt = true;
        }

        private void ShowIMUSetupMessage()
        {
            MessageDialogInputData data = new MessageDialogInputData(TranslationSource.Instance["FlightDisplay_Message_IMUNeedsOrient"], E_MessageDialogButtons.Ok, String.Empty, false, false, E_MessageDialogType.ConfirmAcknowledgeIMUSetup);
            ShowMessageDialog(E_MessageDialogType.ConfirmAcknowledgeIMUSetup, data);
            ConfigManagerService.ShowingIMUSetupPrompt = true;
            ConfigManagerService.ShownIMUSetupPrompt = true;
        }

        /// <summary>
        /// End of a successful on-demand bridge update (the bridge was found in DFU mode and
        /// flashed): the bridge is connected again, its version read and the result shown.
        /// </summary>
        private void CheckFTDIUpdateResult()
        {
            MainControlService.UpdateFTDIFirmwareComplete();
            MessageDialogInputData data = new MessageDialogInputData(ConfigManagerService.FTDIUpdateSuccess ? StringTextClass.FTDIUpdateSuccessMsg : StringTextClass.FTDIUpdateFailedMsg, E_MessageDialogButtons.OK, "", false, false, E_MessageDialogType.UPDATE_FTDI_FIRMWARE_RESULT);
            ShowMessageDialog(E_MessageDialogType.SIMPLE, data, E_FlightMode.FLIGHT_VIEWING, null);
        }
        #endregion

        #region Map helpers
        /// <summary>
        /// A left-panel entry is a button (clickable, action style) when its name marks it as
        /// one (…Btn) or LeftButtonAction handles it.
        /// </summary>
        private static bool IsButtonType(E_ScreenInfoLeftButtons button)
        {
            return button.ToString().EndsWith("Btn") ||
                   button == E_ScreenInfoLeftButtons.Cpa ||
                   button == E_ScreenInfoLeftButtons.GPSGroundSpeed ||
                   button == E_ScreenInfoLeftButtons.OffsetApply;
        }

        /// <summary>
        /// A left-panel slot is used when the active display has an entry there other than None.
        /// </summary>
        private bool ButtonUsed(int index)
        {
            var list = MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList;
            return index < list.Count && list[index] != E_ScreenInfoLeftButtons.None;
        }

        /// <summary>
        /// Turn of o-a-b in the same (latitude, longitude) plane as the hull's angle sort:
        /// positive counter-clockwise.
        /// </summary>
        private static double CrossProduct(Location o, Location a, Location b)
        {
            return (a.Latitude - o.Latitude) * (b.Longitude - o.Longitude) - (a.Longitude - o.Longitude) * (b.Latitude - o.Latitude);
        }

        private static double Distance(Location a, Location b)
        {
            double dLat = a.Latitude - b.Latitude;
            double dLon = a.Longitude - b.Longitude;
            return Math.Sqrt(dLat * dLat + dLon * dLon);
        }

        /// <summary>
        /// Metres between two positions in degrees.
        /// </summary>
        private double CalculateDistanceBetweenLocations(Location location1, Location location2)
        {
            return HaversineDistance(location1.Latitude, location1.Longitude, location2.Latitude, location2.Longitude);
        }

        /// <summary>
        /// A historical paint line goes into the historical layer, which SetPolylineVisibility
        /// filters to the screen.
        /// </summary>
        private void ManageHistPaintLines(Polyline polyline)
        {
            if (polyline == null || polyline.Locations == null || polyline.Locations.Count == 0)
                return;
            HistPaintLines1.Add(polyline);
            _hist1DataCount += polyline.Locations.Count;
            _updatePaintLines = true;
        }

        /// <summary>
        /// Real-time paint: the live polyline (the last one of RealTimePaintLines, started when
        /// applying starts) is redrawn from the samples gathered since then.
        /// </summary>
        private void UpdatePaintLines(E_PaintLineType lineType, List<PaintData> paintDataList)
        {
            if (lineType != E_PaintLineType.RealTime || RealTimePaintLines.Count == 0)
                return;
            Polyline polyline = RealTimePaintLines[RealTimePaintLines.Count - 1];
            UpdatePaintLines1(paintDataList, ref polyline, MainControlService.MappingSetupModel.VisualOverlap, LoggingService);
            polyline.LogDataId = MainControlService.ActiveLogData.Id;
            RealTimePaintLines[RealTimePaintLines.Count - 1] = polyline;
        }

        /// <summary>
        /// When applying stops, the points applied since it started become historical paint of
        /// the active log record.
        /// </summary>
        private async void AddRecentPaintDataCache(List<GPSData> appliedData)
        {
            try
            {
                if (appliedData == null || appliedData.Count == 0)
                    return;
                var polylines = await CreateHistPaintDataCacheAsync(appliedData, MainControlService.JobsAssignmentData.Id, MainControlService.CurrentStatus.ApplicationOffsetData).ConfigureAwait(true);
                foreach (var polyline in polylines)
                {
                    if (_activeLogDataBox != null)
                        _activeLogDataBox.Polylines.Add(polyline);
                    ManageHistPaintLines(polyline);
                }
            }
            catch (Exception ex)
            {
                string message = string.Format("{0} : Failed  : AddRecentPaintDataCache [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                LoggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}.", message, ex));
            }
        }

        /// <summary>
        /// The same for a large flush, handed over through the queue: runs off the UI thread and
        /// clears the live paint once the points are in the cache.
        /// </summary>
        private void AddRecentPaintDataCacheQueue(ConcurrentQueue<GPSData> queue)
        {
            var appliedData = new List<GPSData>();
            while (queue.TryDequeue(out GPSData data))
                appliedData.Add(data);
            Application.Current.Dispatcher.Invoke(() =>
            {
                AddRecentPaintDataCache(appliedData);
                RealTimePaintLines.Clear();
                paintDataCacheTask = false;
            });
        }

        /// <summary>
        /// The swath lines of the job (each with its extensions, as the key lines are drawn)
        /// redrawn from the swathing state.
        /// </summary>
        private async Task UpdateSwathLinesAsync()
        {
            _updatingSwathLines = true;
            try
            {
                var lines = await Task.Run(() =>
                {
                    var result = new List<Polyline>();
                    foreach (var swathLine in MainControlService.CurrentStatus.Swathing.SwathLines.ToList())
                    {
                        (Polyline extension, Polyline swath, Polyline extension2) = ExtendSwathLineToPolyLineSet(swathLine);
                        result.Add(extension);
                        result.Add(swath);
                        result.Add(extension2);
                    }
                    return result;
                }).ConfigureAwait(true);
                SwathLines.Clear();
                foreach (var line in lines)
                    SwathLines.Add(line);
            }
            catch (Exception ex)
            {
                string message = string.Format("{0} : Failed  : UpdateSwathLinesAsync [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                LoggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}.", message, ex));
            }
            finally
            {
                _updatingSwathLines = false;
            }
        }
        #endregion
    }

    /// <summary>
    /// Which paint layer UpdatePaintLines draws into.
    /// </summary>
    public enum E_PaintLineType
    {
        RealTime = 0,
        Historical = 1
    }
}
