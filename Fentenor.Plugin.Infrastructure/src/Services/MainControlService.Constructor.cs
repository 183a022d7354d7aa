/*
 * Runs the control core of the program. The constructor wires in the injected services and loads
 * the calculation engines by reflection. It then reads every setup model, registers the event
 * handlers and starts a 100 ms dispatcher timer that drives the main loop. Receive handlers only
 * record incoming device data in CurrentStatus.StatusChanges, and the loop's HandleStatusUpdates
 * later applies that data to the status objects. During a pass, work is requested by setting
 * FunctionsToRun flags, and HandleFunctionsToRun runs and then clears them. The *Change methods
 * replace a setup model, optionally persist it through the data service and raise its ModelChanges
 * flag for the loop to react to.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Threading;
using Prism.Events;
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Units;
using Fentenor.Plugin.Falcon.EventManager;
using Fentenor.Plugin.Infrastructure.Constants;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Plugin.Infrastructure.Interfaces;

namespace Fentenor.Plugin.Infrastructure.Services
{
    /// <summary>
    /// The constructor, the main-loop flags, the setup models and the state the other partial
    /// files of MainControlService share.
    /// </summary>
    public partial class MainControlService : IMainControlService
    {
        /// <summary>
        /// Flags set while one pass of the main loop runs; HandleFunctionsToRun runs the work each
        /// flag asks for and HandleFunctionsToRunClear resets them.
        /// </summary>
        public class FunctionsToRun
        {
            /// <summary>
            /// Every flag starts false, and a pass sets the ones it needs. Because
            /// HandleFunctionsToRun clears them in its finally block, a flag set during one pass
            /// never survives into the next. Work that must happen again has to be requested again
            /// by whatever set the flag.
            /// </summary>
            public bool RunADSBErrorCalculation = false;
            public bool RunADSB_and_ObstacleWarningCalculation = false;
            public bool RunAgLaserErrorCalculation = false;
            public bool RunBoomValveStatusChangeCalculation = false;
            public bool RunCOMMErrorCalculation = false;
            public bool RunCalculateDirectionToPin = false;
            public bool RunCalculateDirectionToPoly = false;
            public bool RunCheckIMUData = false;
            public bool RunCloudErrorCalculation = false;
            public bool RunDevicesBoomChangeForSimulationInDevicesBoomView = false;
            public bool RunDevicesComPortsErrorCheck = false;
            public bool RunDisplayErrorCalculation = false;
            public bool RunDisplayLanguageChange = false;
            public bool RunFLowControlErrorCalculation = false;
            public bool RunFTDIErrorCalculation = false;
            public bool RunFalconSoftwareErrorCalculation = false;
            public bool RunFalconuPErrors = false;
            public bool RunGPSErrorCalculation = false;
            public bool RunGPSInitStateMachine = false;
            public bool RunIMUOrientationCheck = false;
            public bool RunInitializeSwathing = false;
            public bool RunLightbarErrorCalculation = false;
            public bool RunLoggingUpdate = false;
            public bool RunMeterateCalibrationErrorCalculation = false;
            public bool RunObstacleCheck = false;
            public bool RunOverallCPUErrors = false;
            public bool RunPolygonCalculations = false;
            public bool RunPowerErrorCalculation = false;
            public bool RunResetAIMMSCPSSettings = false;
            public bool RunResetFalconuPSettings = false;
            public bool RunResetFlowControlSettings = false;
            public bool RunResetGIUSettings = false;
            public bool RunResetLightbarSettings = false;
            public bool RunSetOutputTestOutput = false;
            public bool RunSetupComPorts = false;
            public bool RunSwathBoomValveLengthErrorCalculation = false;
            public bool RunSwathingCalculations = false;
            public bool RunTotalAreaTimeCalculation = false;
            public bool RunUpdateARGate = false;
            public bool RunUpdateExternaCANConnection = false;
            public bool RunUpdateFalconFlowParameters = false;
            public bool RunUpdateFlowControl = false;
            public bool RunUpdateGeneralStatus = false;
            public bool RunUpdateLegacyIFParameters = false;
            public bool RunUpdateLightbarAOI = false;
            public bool RunUpdateLightbarDailyArea = false;
            public bool RunUpdateLightbarDailyLoads = false;
            public bool RunUpdateLightbarDailyTime = false;
            public bool RunUpdateLightbarDailyVolumeLiquid = false;
            public bool RunUpdateLightbarDailyWeightDryGate = false;
            public bool RunUpdateLightbarDailyWeightDryMetered = false;
            public bool RunUpdateLightbarDryFlowRate = false;
            public bool RunUpdateLightbarDryGateBaseSpeed = false;
            public bool RunUpdateLightbarDryGateEverySpeed = false;
            public bool RunUpdateLightbarDryMeteredActiveState = false;
            public bool RunUpdateLightbarDryMeteredBaseSpeed = false;
            public bool RunUpdateLightbarDryMeteredEverySpeed = false;
            public bool RunUpdateLightbarDryMeteredMotorVoltage = false;
            public bool RunUpdateLightbarDryMeteredTargetRotor = false;
            public bool RunUpdateLightbarDryMeteredTargetTach = false;
            public bool RunUpdateLightbarGuidanceBearing = false;
            public bool RunUpdateLightbarGuidanceDistance = false;
            public bool RunUpdateLightbarGuidanceTime = false;
            public bool RunUpdateLightbarHopperVolumeLiquid = false;
            public bool RunUpdateLightbarHopperWeightDryGate = false;
            public bool RunUpdateLightbarHopperWeightDryMetered = false;
            public bool RunUpdateLightbarJobArea = false;
            public bool RunUpdateLightbarJobTime = false;
            public bool RunUpdateLightbarJobVolumeLiquid = false;
            public bool RunUpdateLightbarJobWeightDryGate = false;
            public bool RunUpdateLightbarJobWeightDryMetered = false;
            public bool RunUpdateLightbarLoadArea = false;
            public bool RunUpdateLightbarPatternArea = false;
            public bool RunUpdateLightbarPatternTime = false;
            public bool RunUpdateLightbarPatternVolumeLiquid = false;
            public bool RunUpdateLightbarPatternWeightDryGate = false;
            public bool RunUpdateLightbarPatternWeightDryMetered = false;
            public bool RunUpdateLightbarSettings = false;
            public bool RunUpdateLightbarSwathVolumeLiquid = false;
            public bool RunUpdateLightbarSwathWeightDryGate = false;
            public bool RunUpdateLightbarSwathWeightDryMetered = false;
            public bool RunUpdateLightbarSwathWidth = false;
            public bool RunUpdateLightbarTargetDryGateApplicationRate = false;
            public bool RunUpdateLightbarTotalArea = false;
            public bool RunUpdateLightbarTotalLoads = false;
            public bool RunUpdateLightbarTotalTime = false;
            public bool RunUpdateLightbarTotalVolumeLiquid = false;
            public bool RunUpdateLightbarTotalWeightDryGate = false;
            public bool RunUpdateLightbarTotalWeightDryMetered = false;
            public bool RunUpdateLightbarTracking = false;
            public bool RunUpdateLightbarXtrack = false;
            public bool RunUpdateMeterateRPMCalculator = false;
            public bool RunUpdateTLElectricGate = false;
            public bool RunUpdateTime = false;
            public bool RunVolumeCalculation = false;
            public bool UpdateTargetRate = false;
        }

        #region Constructor

        /// <summary>
        /// At 100 ms the main loop gets ten ticks per second. A pass that runs longer than one
        /// interval makes the following ticks return early at the InMainLoop check until the pass
        /// finishes.
        /// </summary>
        private const int MAIN_TIMER_INTERVAL_MS = 100;
        /// <summary>
        /// The replay timer raises one LogLoaded status change per tick, which is one per second
        /// while replay is running.
        /// </summary>
        private const int LOG_REPLAY_INTERVAL_MS = 1000;
        private const int CollisionSpeedAverageCount = 5;

        /// <summary>
        /// Set once in the constructor from AppConstants.APP_PATH. SaveMarksFileAsync builds the
        /// Marks.json path under it.
        /// </summary>
        private string _appPath;
        /// <summary>
        /// Set by LoadEngines. It stays null when the type name cannot be resolved or the instance
        /// cannot be created, and RunEngine then returns null for every call on it.
        /// </summary>
        private Type _errorEngine;
        private object _errorEngineObject;

        /// <summary>
        /// Built by the container with the services registered before it (016 Bootstrapper):
        /// logging, configuration, FTDI, CAN, data and data transform.
        /// </summary>
        public MainControlService(ILoggingService loggingService, IEventAggregator eventAggregator, IConfigManagerService configManagerService, FTDI.IFTDIFunctions ftdiFunctions, ICANMessageService canMessageService, IFalconDataService falconDataService, IDataTransformService dataTransformService)
        {
            // The injected services are stored before anything else runs. LoadEngine's error
            // logging and every later step depend on _loggingService, _falconDataService and
            // _configManagerService being set.
            _loggingService = loggingService;
            _eventAggregator = eventAggregator;
            _configManagerService = configManagerService;
            _ftdiFunctions = ftdiFunctions;
            _canMessageService = canMessageService;
            _falconDataService = falconDataService;
            _dataTransformService = dataTransformService;
            // Copied once, so a later change to AppConstants.APP_PATH is not seen by this
            // instance.
            _appPath = AppConstants.APP_PATH;

            // Runs outside the try blocks below. LoadEngine catches and logs its own failures, so
            // a missing or broken engine assembly cannot stop the constructor.
            LoadEngines();

            // The constructor is split into three separately guarded stages: loading, subscribing
            // and swathing. A failure in one stage is logged and the next stage still runs. Within
            // a stage, a throw skips the remaining calls of that stage only.
            try
            {
                // If GetUnitDataInfo throws, none of the other loads in this block run. The setup
                // models then keep their property-initializer defaults and the marks are not
                // loaded.
                Unit = _falconDataService.GetUnitDataInfo();
                // LoadSetupModels guards each model separately, so a bad model cannot throw out of
                // it. The calls after it in this block are only affected by their own failures.
                LoadSetupModels();
                GetSetupProfilesSyncValue();
                LoadAndUpdateUnlockModel();
                LoadMarks();
            }
            catch (Exception ex)
            {
                string logMessage = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : MainControlService load [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }

            try
            {
                // The area-specific setup methods run before SubscribeRemainingEvents. If one of
                // them throws, the ones after it and the remaining subscriptions are skipped, so
                // some events would have no handler for the life of the service.
                AdvancedSpecificConstructorMethod();
                FlowControlSpecificConstructorMethod();
                DiagnosticsSpecificConstructorMethod();
                MappingSpecificConstructorMethod();
                ProgrammingSpecificConstructorMethod();
                SubscribeRemainingEvents();
            }
            catch (Exception ex)
            {
                string logMessage = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : MainControlService subscribe [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }

            try
            {
                // Swathing is set up after the setup models are loaded, so it reads whatever
                // models were loaded, or their defaults where loading failed. The main loop can
                // run InitializeSwathing again through the RunInitializeSwathing flag.
                InitializeSwathing();
            }
            catch (Exception ex)
            {
                string logMessage = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : MainControlService swathing [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }

            // The main loop runs on the dispatcher of the thread that builds the service (the UI
            // thread in the shell).
            _mainTimer = new DispatcherTimer();
            // The timer is started last, after loading and subscriptions. The first tick therefore
            // sees the loaded models, and the first tick cannot arrive before the constructor
            // finishes because ticks run on the same dispatcher.
            _mainTimer.Interval = TimeSpan.FromMilliseconds(MAIN_TIMER_INTERVAL_MS);
            _mainTimer.Tick += MainTimerTick;
            _mainTimer.Start();

            // The replay timer is only created here. It stays stopped until LogReplayTimer(true,
            // …) starts it and is stopped again by LogReplayTimer(false, …).
            _logReplayTimer = new DispatcherTimer();
            _logReplayTimer.Interval = TimeSpan.FromMilliseconds(LOG_REPLAY_INTERVAL_MS);
            _logReplayTimer.Tick += LogReplayTimerTick;
        }

        /// <summary>
        /// Loads the calculation engines by the type names in DLLNames. An engine whose assembly
        /// is not present stays null; the code checks for a missing engine before using one.
        /// </summary>
        private void LoadEngines()
        {
            // Each engine is loaded independently, so a missing error or tracking engine does not
            // prevent the application engine from loading, and the reverse.
            _applicationEngine = LoadEngine(DLLNames.CALC_ENGINE_APPLICATION, out _applicationEngineObject);
            _errorEngine = LoadEngine(DLLNames.CALC_ENGINE_ERROR, out _errorEngineObject);
            _trackingEngine = LoadEngine(DLLNames.CALC_ENGING_TRACKING, out _trackingEngineObject);
        }

        private Type LoadEngine(string typeName, out object engineObject)
        {
            // engineObject must be set before any path returns. Clearing it first means a failed
            // lookup or constructor always reports null for both the type and the instance.
            engineObject = null;
            try
            {
                // With throwOnError false, an unresolvable name yields null instead of an
                // exception. A missing assembly is therefore the normal "no engine" case and is
                // not logged.
                Type engine = Type.GetType(typeName, false);
                // Activator.CreateInstance needs a public parameterless constructor. If it throws,
                // the catch below logs the failure and returns null even though the type was
                // found, so the engine counts as absent.
                if (engine != null) engineObject = Activator.CreateInstance(engine);
                return engine;
            }
            catch (Exception ex)
            {
                string logMessage = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadEngine [{typeName}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
                return null;
            }
        }

        /// <summary>
        /// Calls a public static method of a loaded engine; a missing engine or method gives null.
        /// </summary>
        private EngineResult RunEngine(Type engine, string method, params object[] args)
        {
            // A missing engine gives null rather than an exception. Callers such as the boom valve
            // step and ZoomLevelChangeValue keep their previous values when the result is null.
            if (engine == null) return null;
            // Only public static methods are looked up, so RunEngine never uses the instance
            // LoadEngine creates. An overload match is by name alone; if the engine declares more
            // than one public static method with that name, GetMethod throws
            // AmbiguousMatchException.
            MethodInfo mi = engine.GetMethod(method, BindingFlags.Public | BindingFlags.Static);
            if (mi == null) return null;
            // Invoke passes null as the target because the method is static. An exception thrown
            // inside the engine reaches the caller wrapped in TargetInvocationException. A return
            // value that is not an EngineResult becomes null through the "as" cast.
            return mi.Invoke(null, args) as EngineResult;
        }

        /// <summary>
        /// Subscriptions for the handlers that none of the *SpecificConstructorMethod registers.
        /// </summary>
        private void SubscribeRemainingEvents()
        {
            // These handlers are registered in one place. Registering one of them again in a
            // *SpecificConstructorMethod would make the aggregator call it twice per event.
            _eventAggregator.GetEvent<CAN_Rx_GPSTrackingInformationUpdateEvent>().Subscribe(ReceiveGPSTrackingInformation);
            _eventAggregator.GetEvent<CAN_Rx_GIUStatusEvent>().Subscribe(ReceiveGIUStatus);
            _eventAggregator.GetEvent<CAN_Rx_GIUDecoderConfirmationEvent>().Subscribe(ReceiveGIUDecoderConfirmation);
            _eventAggregator.GetEvent<CAN_Rx_GIUAliveEvent>().Subscribe(ReceiveGIUAlive);
            _eventAggregator.GetEvent<CAN_Rx_AIMMS2030InformationUpdateEvent>().Subscribe(AIMMS2030DataMethod);
            _eventAggregator.GetEvent<CAN_Rx_AIMMSIRSReadFlashBWordEvent>().Subscribe(ReceiveAIMMSIRSReadFlashBWord);
            _eventAggregator.GetEvent<CAN_Rx_AIMMSIRSWriteFlashBWordEvent>().Subscribe(ReceiveAIMMSIRSWriteFlashBWord);
            _eventAggregator.GetEvent<CAN_Rx_AIMMSIRSProgramCompleteAckEvent>().Subscribe(ReceiveAIMMSIRSProgramCompleteAck);
            _eventAggregator.GetEvent<CAN_Rx_FalconuPAgLaserEvent>().Subscribe(ReceiveFalconuPAgLaser);
            _eventAggregator.GetEvent<CAN_Rx_TranslandFireII_Event>().Subscribe(ReceiveTranslandFireII);
            _eventAggregator.GetEvent<CAN_Rx_AirRepairHeartbeatEvent>().Subscribe(ReceiveAirRepairHeartbeatMethod);
            _eventAggregator.GetEvent<CAN_Rx_LegacyIF_Version_Event>().Subscribe(ReceiveLegacyIF_Version_Method);
            _eventAggregator.GetEvent<CAN_Rx_LegacyIF_OpenAck_Event>().Subscribe(ReceiveLegacyIF_OpenAck_Method);
            _eventAggregator.GetEvent<CAN_Rx_LegacyIF_CloseAck_Event>().Subscribe(ReceiveLegacyIF_CloseAck_Method);
            _eventAggregator.GetEvent<CAN_Rx_LegacyIF_TurnsOffAck_Event>().Subscribe(ReceiveLegacyIF_TurnsOffAck_Method);
            _eventAggregator.GetEvent<CAN_Rx_LegacyIF_TurnsOnAck_Event>().Subscribe(ReceiveLegacyIF_TurnsOnAck_Method);
            _eventAggregator.GetEvent<CAN_Rx_LegacyIF_GotoADAck_Event>().Subscribe(ReceiveLegacyIF_GotoADAck_Method);
            // The active view's name arrives as a string and is stored in
            // ActiveViewFromConfigManager, which starts as the empty string until the first
            // publish.
            _eventAggregator.GetEvent<SendActiveViewToMainControlService>().Subscribe(ReceiveActiveView);
        }

        private void ReceiveActiveView(string name)
        {
            // Only stores the name; nothing is recalculated here, so the new view only takes
            // effect for code that reads the field on a later pass.
            ActiveViewFromConfigManager = name;
        }

        private void MainTimerTick(object sender, EventArgs e)
        {
            // A tick that comes while the previous pass still runs is skipped.
            if (InMainLoop) return;
            // Catching here keeps an exception from MainRoutine out of the dispatcher. The timer
            // keeps running, and the next tick 100 ms later tries a full pass again.
            try
            {
                MainRoutine();
            }
            catch (Exception ex)
            {
                string logMessage = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : MainRoutine [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }
        }

        #endregion Constructor

        #region Shared state

        private bool InMainLoop;
        /// <summary>
        /// Field initializers run before the constructor body, so these take
        /// CurrentStatus.UTCOffset as it stands when the service is created, in the same local-time
        /// form the rest of the service uses.
        /// </summary>
        private DateTime LastMainLoop = DateTime.UtcNow + CurrentStatus.UTCOffset;
        private DateTime LastHeartbeat = DateTime.UtcNow + CurrentStatus.UTCOffset;
        /// <summary>
        /// These three start at DateTime.MinValue, the earliest DateTime value, instead of the
        /// construction time that LastMainLoop and LastHeartbeat get.
        /// </summary>
        private DateTime LastStatusSave = DateTime.MinValue;
        private DateTime LastTLEGDiagnosticSave = DateTime.MinValue;
        private DateTime LastTLEGLogTime = DateTime.MinValue;
        private E_GateClosedPosition LastTLEGLatchedState;
        private byte LastTLEGTargetGateLevel;
        private E_TLElectricGateOpMode LastTLEGOpMode;
        private bool LastTLEGOverTempMode;
        private bool LastTLEGReportedDeratingMode;
        private E_TLElectricGateOpMode LastRxOpMode;
        /// <summary>
        /// Written only by ReceiveActiveView. It is the empty string until the first
        /// SendActiveViewToMainControlService event arrives.
        /// </summary>
        private string ActiveViewFromConfigManager = "";
        private bool LastApplying;
        private bool _previouslyApplying;
        private bool _finishTrackingData;
        /// <summary>
        /// Starts at DateTime.MinValue, the same as the save and log timestamps above.
        /// </summary>
        private DateTime _gpsLoggedTime = DateTime.MinValue;
        private int _numSats;
        /// <summary>
        /// Starts as Unknown rather than as any real source.
        /// </summary>
        private E_TrackingDataSource _trackingDataSource = E_TrackingDataSource.Unknown;
        /// <summary>
        /// UpdateLightbarValues stores now.Minute here, which is always in 0 to 59. The starting
        /// value of -1 therefore never equals a minute value read from the clock.
        /// </summary>
        private int _lastLightbarTimeMin = -1;
        /// <summary>
        /// Instance field holding a log line. The constructor's catch blocks and the main-loop
        /// steps use their own local logMessage strings instead.
        /// </summary>
        private string _logMessage;
        /// <summary>
        /// These three counters are static, so they are shared by every MainControlService instance
        /// rather than kept per instance.
        /// </summary>
        private static int callROC;
        private static int callSHMA;
        private static int callSRIA;

        private int _previousDryEncoder;
        private double _previousTLEGEncoderPosition;
        private int _previousManualTrim;
        private int _previousGPSTrim;
        private int _previousOPMode;
        private bool _previousBoomPressureSwitch;
        private bool _previousFalconGateBoomFlowing;
        /// <summary>
        /// Starts at NA, not at any real calibration step.
        /// </summary>
        private E_IFCalStep _lastCalStep = E_IFCalStep.NA;

        private bool lastMaxGPSStepsEditable;
        private bool lastMaxGPSStepsVisible;
        private bool lastGateEdgeVisible;
        private bool lastSwathWidthEditable;
        private bool lastGateEdgeEditable;
        private double lastGateEdgeOffLeadTime;
        private double lastGateEdgeOnLeadTime;
        private double lastESpeed;

        /// <summary>
        /// Both start at int.MinValue rather than 0.
        /// </summary>
        private int LastLastPositivePlanned = int.MinValue;
        private int LastLastNegativePlanned = int.MinValue;
        private double LastLastPositivePlannedDistanceToAB;
        private double LastLastNegativePlannedDistanceToAB;
        private double BeyondPositiveLineWidth;
        private double BeyondNegativeLineWidth;
        private double LastSwathWidth;
        private int LastNearestSwathNumber;

        /// <summary>
        /// These three lists start empty at construction.
        /// </summary>
        private List<double> recentAIMMSLeg2Offsets = new List<double>();
        private List<double> recentAIMMSLeg2Headings = new List<double>();
        private List<double> recentAIMMSLeg2Altitudes = new List<double>();

        /// <summary>
        /// True until UpdateDOFAsync runs, which sets it false before starting its update.
        /// </summary>
        private bool FAADOFLoadOnStart = true;
        private int NextDoubleSprayFieldIndexToTry;
        private int NextDoubleSpraySwathIndexToTry;
        private E_TrackingInputSelection _lastFalconTrackingInput;
        private bool SavingRetentionItemsModel;
        private bool SavingHopperModel;
        private bool CreateNewPatternInitiated;
        private int ControlTypeDataIndex;
        private int SwathSettingDataIndex;
        /// <summary>
        /// Both lists start empty. AddSinglePatternToJob appends to JobSwathingList and
        /// ReuseSwathingAddPatternToJob searches it.
        /// </summary>
        private List<SingleValueData> SingleValueDataListAll = new List<SingleValueData>();
        private List<Swathing> JobSwathingList = new List<Swathing>();

        // Internal PC simulator state (InternalSim* methods and InternalSimulationTick).
        private SLDouble _internalSimLatitude = new SLDouble("Sim Latitude", 0, E_ValueUnitTypes.None, E_ValueLimitType.None, E_ValueLimitType.None);
        private SLDouble _internalSimLongitude = new SLDouble("Sim Longitude", 0, E_ValueUnitTypes.None, E_ValueLimitType.None, E_ValueLimitType.None);
        private SLDouble _internalSimHeading = new SLDouble("Sim Heading", 0, E_ValueUnitTypes.None, E_ValueLimitType.None, E_ValueLimitType.None);
        private SLDouble _internalSimGroundSpeed = new SLDouble("Sim Ground Speed", 0, E_ValueUnitTypes.None, E_ValueLimitType.None, E_ValueLimitType.None);
        private SLDouble _internalSimHeadingChangeRate = new SLDouble("Sim Heading Change Rate", 0, E_ValueUnitTypes.None, E_ValueLimitType.None, E_ValueLimitType.None);
        private SLDouble _internalSimElevation = new SLDouble("Sim Elevation", 0, E_ValueUnitTypes.None, E_ValueLimitType.None, E_ValueLimitType.None);
        private double _internalSimSpeedChangeDirection;
        private double _internalSimTurnChange;
        private bool _internalSimPaint;
        private bool _lastInternalSimTimeSet;

        // The values last sent to the flow controller, compared against the models in RunUpdateFlowControl.
        // No flow mode has been sent at start, so the first pass sends the job's (the model's initializer is Liquid).
        private ApplicationFlowControlModel _lastFlowControlModel = new ApplicationFlowControlModel { FlowMode = E_FlowMode.None };
        /// <summary>
        /// The remaining "last sent" models start as new default instances. On the first pass they
        /// are compared against defaults, not against anything loaded from storage.
        /// </summary>
        private ApplicationFlowControlLiquidModel _lastFlowControlLiquidModel = new ApplicationFlowControlLiquidModel();
        private PatternSwathSwathModel _lastPatternSwathSwathModel = new PatternSwathSwathModel();
        private DevicesLiquidAccessoriesModel _lastDevicesLiquidAccessoriesModel = new DevicesLiquidAccessoriesModel();
        /// <summary>
        /// Readable from outside but only replaceable inside the service. It starts as a default
        /// model, the same as the private _last* fields.
        /// </summary>
        public DevicesLiquidAdvancedModel LastDevicesLiquidAdvancedModel { get; private set; } = new DevicesLiquidAdvancedModel();
        public ApplicationFlowControlDryGateModel LastFlowControlDryModel { get; private set; } = new ApplicationFlowControlDryGateModel();

        #endregion Shared state

        #region Interface properties

        /// <summary>
        /// Every result property starts as a new, empty object rather than null, so views can read
        /// them before the first calculation runs.
        /// </summary>
        public ErrorEngineModel ErrorEngineModel { get; private set; } = new ErrorEngineModel();
        public EngineResult BoomControlInputCalculationResult { get; set; } = new EngineResult();
        /// <summary>
        /// Replaced only when the engine returns a result. With no application engine loaded it
        /// keeps this empty EngineResult for the life of the service.
        /// </summary>
        public EngineResult SwathBoomValveLengthErrorCalculationResult { get; private set; } = new EngineResult();
        public EngineResult DevicesBoomCalculationResult { get; private set; } = new EngineResult();
        public EngineResult MeterateCalculationErrorCalculationResult { get; private set; } = new EngineResult();
        public VersionData VersionData { get; set; } = new VersionData();
        public Errors Errors { get; private set; } = new Errors();
        public bool PINVerifyRequired { get; set; }
        /// <summary>
        /// Set by UpdateFTDIFirmware from the configuration service's version just before the
        /// device is disconnected.
        /// </summary>
        public string PreviousFTDIVesion { get; private set; } = "";
        public string OfflineUpdateVersion { get; private set; } = "";
        /// <summary>
        /// Both start true and have private setters. GetSetupProfilesSyncValue, called in the
        /// constructor, is where they can be changed.
        /// </summary>
        public bool SyncSetupProfiles { get; private set; } = true;
        public bool OverwriteCloudData { get; private set; } = true;
        public E_ScreenMotion CurrentScreenMotionState { get; set; }

        public AssignmentData JobsAssignmentData { get; private set; } = new AssignmentData();
        public LogData ActiveLogData { get; private set; } = new LogData();
        /// <summary>
        /// Guid.Empty until JobsAssignmentDataChange sets it from the chosen job's Id.
        /// </summary>
        public Guid ActiveJobId { get; set; } = Guid.Empty;
        /// <summary>
        /// RestoreJobs processes every Guid in this list and then replaces it with a new empty
        /// list.
        /// </summary>
        public List<Guid> RestoreJobIdList { get; set; } = new List<Guid>();
        /// <summary>
        /// LoadInactiveJobList replaces this collection with a new one holding the names of the
        /// inactive jobs.
        /// </summary>
        public ObservableCollection<string> InactiveJobList { get; private set; } = new ObservableCollection<string>();
        public ObservableCollection<string> JobList { get; private set; } = new ObservableCollection<string>();
        /// <summary>
        /// Replaced wholesale by HoldListChange; nothing here adds to it or removes from it.
        /// </summary>
        public List<Guid> HoldList { get; private set; } = new List<Guid>();
        public bool ShowHistoryPaintData { get; set; }
        public bool CachePaintDynamically { get; set; }
        public int SelectedSwathingKeyFeatureIdx { get; set; }
        public string SelectedSwathingName { get; set; }
        public string CurrentLogName { get; set; } = "";
        public string CurrentJobName { get; set; } = "";
        public List<ExternalAircraft> ExternalAircraftList { get; set; } = new List<ExternalAircraft>();
        public List<HistoricalAppliedData> HistoricalAppliedDataList { get; private set; } = new List<HistoricalAppliedData>();
        /// <summary>
        /// Both export lists start empty.
        /// </summary>
        public List<LogDataExportQueue> LogDataExportCompleteList { get; private set; } = new List<LogDataExportQueue>();
        public List<LogDataExportQueue> LogDataExportQueueList { get; private set; } = new List<LogDataExportQueue>();
        /// <summary>
        /// LoadLogDataUploadStatus replaces this list from the data service and falls back to an
        /// empty list when the service returns null.
        /// </summary>
        public List<LogDataUploadStatus> LogDataUploadStatusList { get; private set; } = new List<LogDataUploadStatus>();
        public ObservableCollection<string> ExportDataList { get; private set; } = new ObservableCollection<string>();
        public bool AddGPSDataToQueue { get; set; }

        #endregion Interface properties

        #region Setup models
        /// <summary>
        /// Every setup model starts as a new default instance, so a model whose load fails is still
        /// usable with default values. AircraftModel alone has a public setter.
        /// </summary>
        public Aircraft AircraftModel { get; set; } = new Aircraft();
        public AdvancedSettingsModel AdvancedSettingsModel { get; private set; } = new AdvancedSettingsModel();
        public AdvancedUnlocksModel AdvancedUnlocksModel { get; private set; } = new AdvancedUnlocksModel();
        public AdvancedVisibilityModel AdvancedVisibilityModel { get; private set; } = new AdvancedVisibilityModel();
        public ApplicationHopperModel ApplicationHopperModel { get; private set; } = new ApplicationHopperModel();
        public ApplicationDryGateSingleProfileModel ApplicationDryGateSingleProfileModel { get; private set; } = new ApplicationDryGateSingleProfileModel();
        public ApplicationBoomDispersalModel ApplicationBoomDispersalModel { get; private set; } = new ApplicationBoomDispersalModel();
        public ApplicationFlowControlLiquidModel ApplicationFlowControlLiquidModel { get; private set; } = new ApplicationFlowControlLiquidModel();
        public ApplicationFlowControlFireModel ApplicationFlowControlFireModel { get; private set; } = new ApplicationFlowControlFireModel();
        public ApplicationOffsetModel ApplicationOffsetModel { get; private set; } = new ApplicationOffsetModel();
        public ApplicationFlowControlModel ApplicationFlowControlModel { get; private set; } = new ApplicationFlowControlModel();
        public ApplicationFlowControlDryGateModel ApplicationFlowControlDryGateModel { get; private set; } = new ApplicationFlowControlDryGateModel();
        public ApplicationFlowControlDryMeteredModel ApplicationFlowControlDryMeteredModel { get; private set; } = new ApplicationFlowControlDryMeteredModel();
        public ApplicationFlowControlLiquidDualModel ApplicationFlowControlLiquidDualModel { get; private set; } = new ApplicationFlowControlLiquidDualModel();
        public ApplicationGateDispersalModel ApplicationGateDispersalModel { get; private set; } = new ApplicationGateDispersalModel();
        public ApplicationMeteredDispersalModel ApplicationMeteredDispersalModel { get; private set; } = new ApplicationMeteredDispersalModel();
        public DataSetupModel DataSetupModel { get; private set; } = new DataSetupModel();
        public DevicesLiquidAccessoriesModel DevicesLiquidAccessoriesModel { get; private set; } = new DevicesLiquidAccessoriesModel();
        public DevicesInitialGateSetupModel DevicesInitialGateSetupModel { get; private set; } = new DevicesInitialGateSetupModel();
        public DevicesElectricGateSetupModel DevicesElectricGateSetupModel { get; private set; } = new DevicesElectricGateSetupModel();
        public DevicesMeterateSetupModel DevicesMeterateSetupModel { get; private set; } = new DevicesMeterateSetupModel();
        public DevicesSpreaderModel DevicesSpreaderModel { get; private set; } = new DevicesSpreaderModel();
        public LiquidControllerModel DevicesLiquidControllerModel { get; private set; } = new LiquidControllerModel();
        public DevicesAircraftSetupModel DevicesAircraftSetupModel { get; private set; } = new DevicesAircraftSetupModel();
        public DevicesLastIF2_3SettingsModel DevicesLastIF2_3SettingsModel { get; private set; } = new DevicesLastIF2_3SettingsModel();
        public DevicesFalconAdvancedModel DevicesFalconAdvancedModel { get; private set; } = new DevicesFalconAdvancedModel();
        public COMPortDevicesModel DevicesCOMPortModel { get; private set; } = new COMPortDevicesModel();
        public AgLaserModel DevicesAgLaserModel { get; private set; } = new AgLaserModel();
        public DevicesAIMMSModel DevicesAIMMSModel { get; private set; } = new DevicesAIMMSModel();
        public DevicesMicronairModel DevicesMicronairModel { get; private set; } = new DevicesMicronairModel();
        public DevicesLiquidAdvancedModel DevicesLiquidAdvancedModel { get; private set; } = new DevicesLiquidAdvancedModel();
        public DevicesInputModel DevicesInputModel { get; private set; } = new DevicesInputModel();
        public DevicesOutputModel DevicesOutputModel { get; private set; } = new DevicesOutputModel();
        public DevicesBoomsModel DevicesBoomsModel { get; private set; } = new DevicesBoomsModel();
        public HotKeysModel DisplayHotKeysModel { get; private set; } = new HotKeysModel();
        public ScreenDisplaysModel DisplayDisplaysModel { get; private set; } = new ScreenDisplaysModel();
        public DisplayedLanguageModel DisplayLanguageModel { get; private set; } = new DisplayedLanguageModel();
        public ScreenControlModel DisplayControlModel { get; private set; } = new ScreenControlModel();
        public DisplayUnitSystemModel DisplayUnitSystemModel { get; private set; } = new DisplayUnitSystemModel();
        public JobsSetupModel JobsSetupModel { get; private set; } = new JobsSetupModel();
        public LightbarDisplaysModel LightbarDisplaysModel { get; private set; } = new LightbarDisplaysModel();
        public LightbarSetupModel LightbarSetupModel { get; private set; } = new LightbarSetupModel();
        public MappingSetupModel MappingSetupModel { get; private set; } = new MappingSetupModel();
        public GPSIMUSetupModel GPSIMUSetupModel { get; private set; } = new GPSIMUSetupModel();
        public MappingGeneralPinsModel MappingGeneralPinsModel { get; private set; } = new MappingGeneralPinsModel();
        public MappingObstaclesModel MappingObstaclesModel { get; private set; } = new MappingObstaclesModel();
        public MapppingADSBControlModel MappingADSBControlModel { get; private set; } = new MapppingADSBControlModel();
        public PatternSwathPatternModel PatternSwathPatternModel { get; private set; } = new PatternSwathPatternModel();
        public PatternSwathSwathModel PatternSwathSwathModel { get; private set; } = new PatternSwathSwathModel();
        /// <summary>
        /// LoadRetentionItems resets the daily counters when the stored day differs from today. The
        /// model held here has therefore already had that reset applied when it is read at startup.
        /// </summary>
        public RetentionItemsModel RetentionItemsModel { get; private set; } = new RetentionItemsModel();

        /// <summary>
        /// Reads every setup model through the data service (which reads the PC-simulator files in
        /// PC-simulator mode). A model that cannot be read keeps its default.
        /// </summary>
        private void LoadSetupModels()
        {
            // Each model has its own try/catch, so one failing load does not stop the rest. The ??
            // keeps the default instance when the data service returns null rather than throwing.
            try { AircraftModel = _falconDataService.LoadAircraftSettings() ?? AircraftModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadAircraftSettings [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { AdvancedSettingsModel = _falconDataService.LoadAdvancedSettings() ?? AdvancedSettingsModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadAdvancedSettings [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { AdvancedUnlocksModel = _falconDataService.LoadAdvancedUnlocks() ?? AdvancedUnlocksModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadAdvancedUnlocks [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { AdvancedVisibilityModel = _falconDataService.LoadAdvancedVisibility() ?? AdvancedVisibilityModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadAdvancedVisibility [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { ApplicationHopperModel = _falconDataService.LoadHopper() ?? ApplicationHopperModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadHopper [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { ApplicationDryGateSingleProfileModel = _falconDataService.LoadDryGateSingleProfiles() ?? ApplicationDryGateSingleProfileModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadDryGateSingleProfiles [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { ApplicationBoomDispersalModel = _falconDataService.LoadBoomDispersal() ?? ApplicationBoomDispersalModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadBoomDispersal [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { ApplicationFlowControlLiquidModel = _falconDataService.LoadFlowControlLiquid() ?? ApplicationFlowControlLiquidModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadFlowControlLiquid [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { ApplicationFlowControlFireModel = _falconDataService.LoadFlowControlFire() ?? ApplicationFlowControlFireModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadFlowControlFire [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { ApplicationOffsetModel = _falconDataService.LoadApplicationOffset() ?? ApplicationOffsetModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadApplicationOffset [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { ApplicationFlowControlModel = _falconDataService.LoadFlowControlSetup() ?? ApplicationFlowControlModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadFlowControlSetup [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { ApplicationFlowControlDryGateModel = _falconDataService.LoadFlowControlDryGate() ?? ApplicationFlowControlDryGateModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadFlowControlDryGate [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { ApplicationFlowControlDryMeteredModel = _falconDataService.LoadFlowControlDryMetered() ?? ApplicationFlowControlDryMeteredModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadFlowControlDryMetered [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { ApplicationFlowControlLiquidDualModel = _falconDataService.LoadFlowControlLiquidDual() ?? ApplicationFlowControlLiquidDualModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadFlowControlLiquidDual [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { ApplicationGateDispersalModel = _falconDataService.LoadGateDispersal() ?? ApplicationGateDispersalModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadGateDispersal [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { ApplicationMeteredDispersalModel = _falconDataService.LoadMeteredDispersal() ?? ApplicationMeteredDispersalModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadMeteredDispersal [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            // LoadDataSetupModel catches its own failures and returns a default model, so this
            // line normally sees a non-null model. That model has the translated default export
            // name and the path-file fallback filled in when those fields are empty.
            try { DataSetupModel = _falconDataService.LoadDataSetupModel() ?? DataSetupModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadDataSetupModel [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { DevicesLiquidAccessoriesModel = _falconDataService.LoadDevicesLiquidAccessories() ?? DevicesLiquidAccessoriesModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadDevicesLiquidAccessories [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { DevicesInitialGateSetupModel = _falconDataService.LoadDevicesInitialGateSetup() ?? DevicesInitialGateSetupModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadDevicesInitialGateSetup [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { DevicesElectricGateSetupModel = _falconDataService.LoadDevicesElectricGateSetup() ?? DevicesElectricGateSetupModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadDevicesElectricGateSetup [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { DevicesMeterateSetupModel = _falconDataService.LoadDevicesMeterateSetup() ?? DevicesMeterateSetupModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadDevicesMeterateSetup [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { DevicesSpreaderModel = _falconDataService.LoadDevicesSpreader() ?? DevicesSpreaderModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadDevicesSpreader [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { DevicesLiquidControllerModel = _falconDataService.LoadDevicesLiquidController() ?? DevicesLiquidControllerModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadDevicesLiquidController [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { DevicesAircraftSetupModel = _falconDataService.LoadDevicesAircraftSetup() ?? DevicesAircraftSetupModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadDevicesAircraftSetup [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { DevicesLastIF2_3SettingsModel = _falconDataService.LoadDevicesLastIF2_3Settings() ?? DevicesLastIF2_3SettingsModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadDevicesLastIF2_3Settings [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { DevicesFalconAdvancedModel = _falconDataService.LoadDevicesFalconAdvanced() ?? DevicesFalconAdvancedModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadDevicesFalconAdvanced [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { DevicesCOMPortModel = _falconDataService.LoadDevicesCOMPort() ?? DevicesCOMPortModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadDevicesCOMPort [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { DevicesAgLaserModel = _falconDataService.LoadAgLaser() ?? DevicesAgLaserModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadAgLaser [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { DevicesAIMMSModel = _falconDataService.LoadAIMMS() ?? DevicesAIMMSModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadAIMMS [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { DevicesMicronairModel = _falconDataService.LoadMicronair() ?? DevicesMicronairModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadMicronair [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { DevicesLiquidAdvancedModel = _falconDataService.LoadLiquidAdvanced() ?? DevicesLiquidAdvancedModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadLiquidAdvanced [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { DevicesInputModel = _falconDataService.LoadDevicesInput() ?? DevicesInputModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadDevicesInput [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { DevicesOutputModel = _falconDataService.LoadDevicesOutput() ?? DevicesOutputModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadDevicesOutput [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { DevicesBoomsModel = _falconDataService.LoadDeviceBoomSetup() ?? DevicesBoomsModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadDeviceBoomSetup [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { DisplayHotKeysModel = _falconDataService.LoadDisplayHotKeys() ?? DisplayHotKeysModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadDisplayHotKeys [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { DisplayDisplaysModel = _falconDataService.LoadScreenDisplays() ?? DisplayDisplaysModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadScreenDisplays [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { DisplayLanguageModel = _falconDataService.LoadDisplayLanguageModel() ?? DisplayLanguageModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadDisplayLanguageModel [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { DisplayControlModel = _falconDataService.LoadDisplayControl() ?? DisplayControlModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadDisplayControl [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { DisplayUnitSystemModel = _falconDataService.LoadDisplayUnitSystem() ?? DisplayUnitSystemModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadDisplayUnitSystem [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { JobsSetupModel = _falconDataService.LoadJobsSetup() ?? JobsSetupModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadJobsSetup [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { LightbarDisplaysModel = _falconDataService.LoadLightbarDisplays() ?? LightbarDisplaysModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadLightbarDisplays [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { LightbarSetupModel = _falconDataService.LoadLightbarSetup() ?? LightbarSetupModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadLightbarSetup [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { MappingSetupModel = _falconDataService.LoadMappingSetup() ?? MappingSetupModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadMappingSetup [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { GPSIMUSetupModel = _falconDataService.LoadGPSIMUSetup() ?? GPSIMUSetupModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadGPSIMUSetup [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { MappingGeneralPinsModel = _falconDataService.LoadGeneralPins() ?? MappingGeneralPinsModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadGeneralPins [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { MappingObstaclesModel = _falconDataService.LoadObstacles() ?? MappingObstaclesModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadObstacles [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { MappingADSBControlModel = _falconDataService.LoadADSBControl() ?? MappingADSBControlModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadADSBControl [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { PatternSwathPatternModel = _falconDataService.LoadPatternSwathPattern() ?? PatternSwathPatternModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadPatternSwathPattern [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            try { PatternSwathSwathModel = _falconDataService.LoadPatternSwathSwath() ?? PatternSwathSwathModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadPatternSwathSwath [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
            // LoadRetentionItems snapshots the accumulating counters from a fresh model and merges
            // them back after deserializing. If it fails it returns a default or partly filled
            // model instead of throwing.
            try { RetentionItemsModel = _falconDataService.LoadRetentionItems() ?? RetentionItemsModel; }
            catch (Exception ex) { string m = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadRetentionItems [{CODE_FILE}]."; _loggingService.SaveLogFile(m, $"{m} : Exception : {ex.ToString()}."); }
        }
        #endregion Setup models

        #region Setup model changes
        public void ApplicationFlowControlLiquidChange(ApplicationFlowControlLiquidModel data, bool saveData)
        {
            // All the *Change methods here follow one shape. The property is replaced first, then
            // the model is optionally persisted, then its ModelChanges flag is raised, and the log
            // is written in finally whether or not anything failed.
            try
            {
                // The property is replaced before the save. If the save throws, the new model
                // stays in memory while the ModelChanges flag below is not raised, so the loop is
                // not told about the change.
                ApplicationFlowControlLiquidModel = data;
                // With saveData false the change lives only in memory until some later call saves
                // it. The data service's bool result is not read here, so the in-memory model is
                // replaced either way.
                if (saveData) _falconDataService.SaveFlowControlLiquid(data);
                // The main loop reacts to the model change through this flag, so callers must not
                // expect its effects before the next pass.
                CurrentStatus.ModelChanges.ApplicationFlowControlLiquid.SetModelChanged();
                // Concatenating data uses its ToString. A null model adds an empty string here
                // rather than throwing.
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Success  : ApplicationFlowControlLiquidChange [" + data + "].";
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : ApplicationFlowControlLiquidChange [" + data + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                // SaveLogFile is called with no arguments and writes whatever LogMessage and
                // ErrorMessage were set above: the success line, or the failure line with the
                // exception text.
                _loggingService.SaveLogFile();
            }
        }

        public void ApplicationFlowControlFireChange(ApplicationFlowControlFireModel data, bool saveData)
        {
            try
            {
                ApplicationFlowControlFireModel = data;
                if (saveData) _falconDataService.SaveFlowControlFire(data);
                CurrentStatus.ModelChanges.ApplicationFlowControlFire.SetModelChanged();
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Success  : ApplicationFlowControlFireChange [" + data + "].";
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : ApplicationFlowControlFireChange [" + data + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        public void ApplicationOffsetChange(ApplicationOffsetModel data, bool saveData)
        {
            try
            {
                ApplicationOffsetModel = data;
                if (saveData) _falconDataService.SaveApplicationOffset(data);
                CurrentStatus.ModelChanges.ApplicationOffset.SetModelChanged();
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Success  : ApplicationOffsetChange [" + data + "].";
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : ApplicationOffsetChange [" + data + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        public void ApplicationFlowControlChange(ApplicationFlowControlModel data, bool saveData)
        {
            try
            {
                ApplicationFlowControlModel = data;
                if (saveData) _falconDataService.SaveFlowControlSetup(data);
                CurrentStatus.ModelChanges.ApplicationFlowControl.SetModelChanged();
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Success  : ApplicationFlowControlChange [" + data + "].";
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : ApplicationFlowControlChange [" + data + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        public void ApplicationFlowControlDryGateChange(ApplicationFlowControlDryGateModel data, bool UpdateCOMPort, bool saveData)
        {
            try
            {
                ApplicationFlowControlDryGateModel = data;
                if (saveData) _falconDataService.SaveFlowControlDryGate(data);
                CurrentStatus.ModelChanges.ApplicationFlowControlDryGate.SetModelChanged();
                // The COM port flag is raised only when the caller asks for it. It comes in
                // addition to the dry gate flag, which is always raised.
                if (UpdateCOMPort) CurrentStatus.ModelChanges.ApplicationFlowControlDryGateCOMPortChange.SetModelChanged();
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Success  : ApplicationFlowControlDryGateChange [" + data + "].";
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : ApplicationFlowControlDryGateChange [" + data + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        public void ApplicationFlowControlDryMeteredChange(ApplicationFlowControlDryMeteredModel data, bool saveData)
        {
            try
            {
                ApplicationFlowControlDryMeteredModel = data;
                if (saveData) _falconDataService.SaveFlowControlDryMetered(data);
                CurrentStatus.ModelChanges.ApplicationFlowControlDryMetered.SetModelChanged();
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Success  : ApplicationFlowControlDryMeteredChange [" + data + "].";
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : ApplicationFlowControlDryMeteredChange [" + data + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        public void ApplicationFlowControlLiquidDualChange(ApplicationFlowControlLiquidDualModel data, bool saveData)
        {
            try
            {
                ApplicationFlowControlLiquidDualModel = data;
                if (saveData) _falconDataService.SaveFlowControlLiquidDual(data);
                CurrentStatus.ModelChanges.ApplicationFlowControlLiquidDual.SetModelChanged();
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Success  : ApplicationFlowControlLiquidDualChange [" + data + "].";
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : ApplicationFlowControlLiquidDualChange [" + data + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        public void ApplicationGateDispersalChange(ApplicationGateDispersalModel data, bool saveData)
        {
            try
            {
                ApplicationGateDispersalModel = data;
                if (saveData) _falconDataService.SaveGateDispersal(data);
                CurrentStatus.ModelChanges.ApplicationGateDispersal.SetModelChanged();
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Success  : ApplicationGateDispersalChange [" + data + "].";
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : ApplicationGateDispersalChange [" + data + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        public void ApplicationMeteredDispersalChange(ApplicationMeteredDispersalModel data, bool saveData)
        {
            try
            {
                ApplicationMeteredDispersalModel = data;
                if (saveData) _falconDataService.SaveMeteredDispersal(data);
                CurrentStatus.ModelChanges.ApplicationMeteredDispersal.SetModelChanged();
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Success  : ApplicationMeteredDispersalChange [" + data + "].";
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : ApplicationMeteredDispersalChange [" + data + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        public void DevicesLiquidAccessoriesChange(DevicesLiquidAccessoriesModel data, bool saveData)
        {
            try
            {
                DevicesLiquidAccessoriesModel = data;
                if (saveData) _falconDataService.SaveDevicesLiquidAccessories(data);
                CurrentStatus.ModelChanges.DevicesLiquidAccessories.SetModelChanged();
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Success  : DevicesLiquidAccessoriesChange [" + data + "].";
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : DevicesLiquidAccessoriesChange [" + data + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        public void DevicesInitialGateSetupChange(DevicesInitialGateSetupModel data, bool saveData)
        {
            try
            {
                DevicesInitialGateSetupModel = data;
                if (saveData) _falconDataService.SaveDevicesInitialGateSetup(data);
                CurrentStatus.ModelChanges.DevicesInitialGateSetup.SetModelChanged();
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Success  : DevicesInitialGateSetupChange [" + data + "].";
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : DevicesInitialGateSetupChange [" + data + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        public void DevicesElectricGateSetupChange(DevicesElectricGateSetupModel data, bool saveData)
        {
            try
            {
                DevicesElectricGateSetupModel = data;
                if (saveData) _falconDataService.SaveDevicesElectricGateSetup(data);
                CurrentStatus.ModelChanges.DevicesElectricGateSetup.SetModelChanged();
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Success  : DevicesElectricGateSetupChange [" + data + "].";
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : DevicesElectricGateSetupChange [" + data + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        public void DevicesMeterateSetupChange(DevicesMeterateSetupModel data, bool saveData)
        {
            try
            {
                DevicesMeterateSetupModel = data;
                if (saveData) _falconDataService.SaveDevicesMeterateSetup(data);
                CurrentStatus.ModelChanges.DevicesMeterateSetup.SetModelChanged();
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Success  : DevicesMeterateSetupChange [" + data + "].";
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : DevicesMeterateSetupChange [" + data + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        public void DevicesSpreaderChange(DevicesSpreaderModel data, bool saveData)
        {
            try
            {
                DevicesSpreaderModel = data;
                if (saveData) _falconDataService.SaveDevicesSpreader(data);
                CurrentStatus.ModelChanges.DevicesSpreader.SetModelChanged();
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Success  : DevicesSpreaderChange [" + data + "].";
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : DevicesSpreaderChange [" + data + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        public void DevicesLiquidControllerChange(LiquidControllerModel data, bool saveData)
        {
            try
            {
                DevicesLiquidControllerModel = data;
                if (saveData) _falconDataService.SaveDevicesLiquidController(data);
                CurrentStatus.ModelChanges.DevicesLiquidController.SetModelChanged();
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Success  : DevicesLiquidControllerChange [" + data + "].";
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : DevicesLiquidControllerChange [" + data + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        public void DevicesAircraftSetupChange(DevicesAircraftSetupModel data, bool saveData)
        {
            try
            {
                DevicesAircraftSetupModel = data;
                if (saveData) _falconDataService.SaveDevicesAircraftSetup(data);
                CurrentStatus.ModelChanges.DevicesAircraftSetup.SetModelChanged();
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Success  : DevicesAircraftSetupChange [" + data + "].";
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : DevicesAircraftSetupChange [" + data + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        public void DevicesLastIF2_3SettingsChange(DevicesLastIF2_3SettingsModel data, bool saveData)
        {
            try
            {
                DevicesLastIF2_3SettingsModel = data;
                if (saveData) _falconDataService.SaveDevicesLastIF2_3Settings(data);
                CurrentStatus.ModelChanges.DevicesLastIF2_3Settings.SetModelChanged();
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Success  : DevicesLastIF2_3SettingsChange [" + data + "].";
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : DevicesLastIF2_3SettingsChange [" + data + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        public void DevicesFalconAdvancedChange(DevicesFalconAdvancedModel data, bool saveData)
        {
            try
            {
                DevicesFalconAdvancedModel = data;
                if (saveData) _falconDataService.SaveDevicesFalconAdvanced(data);
                CurrentStatus.ModelChanges.DevicesFalconAdvanced.SetModelChanged();
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Success  : DevicesFalconAdvancedChange [" + data + "].";
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : DevicesFalconAdvancedChange [" + data + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        public void DevicesCOMPortChange(COMPortDevicesModel data, bool saveData, bool silent)
        {
            try
            {
                DevicesCOMPortModel = data;
                if (saveData) _falconDataService.SaveDevicesCOMPort(data);
                // A silent change still replaces the model and can still save it. It only skips
                // the DevicesCOMPort flag, so the loop does not react to this update.
                if (!silent) CurrentStatus.ModelChanges.DevicesCOMPort.SetModelChanged();
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Success  : DevicesCOMPortChange [" + data + "].";
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : DevicesCOMPortChange [" + data + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        public void DevicesAgLaserChange(AgLaserModel data, bool saveData)
        {
            try
            {
                DevicesAgLaserModel = data;
                if (saveData) _falconDataService.SaveAgLaser(data);
                CurrentStatus.ModelChanges.DevicesAgLaser.SetModelChanged();
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Success  : DevicesAgLaserChange [" + data + "].";
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : DevicesAgLaserChange [" + data + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        public void DevicesAIMMSChange(DevicesAIMMSModel data, bool saveData)
        {
            try
            {
                DevicesAIMMSModel = data;
                if (saveData) _falconDataService.SaveAIMMS(data);
                CurrentStatus.ModelChanges.DevicesAIMMS.SetModelChanged();
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Success  : DevicesAIMMSChange [" + data + "].";
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : DevicesAIMMSChange [" + data + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        public void DevicesMicronairChange(DevicesMicronairModel data, bool saveData)
        {
            try
            {
                DevicesMicronairModel = data;
                if (saveData) _falconDataService.SaveMicronair(data);
                CurrentStatus.ModelChanges.DevicesMicronair.SetModelChanged();
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Success  : DevicesMicronairChange [" + data + "].";
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : DevicesMicronairChange [" + data + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        public void DevicesLiquidAdvancedChange(DevicesLiquidAdvancedModel data, bool saveData)
        {
            try
            {
                DevicesLiquidAdvancedModel = data;
                if (saveData) _falconDataService.SaveLiquidAdvanced(data);
                CurrentStatus.ModelChanges.DevicesLiquidAdvanced.SetModelChanged();
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Success  : DevicesLiquidAdvancedChange [" + data + "].";
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : DevicesLiquidAdvancedChange [" + data + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        public void DevicesInputChange(DevicesInputModel data, bool saveData)
        {
            try
            {
                DevicesInputModel = data;
                if (saveData) _falconDataService.SaveDevicesInput(data);
                CurrentStatus.ModelChanges.DevicesInput.SetModelChanged();
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Success  : DevicesInputChange [" + data + "].";
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : DevicesInputChange [" + data + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        public void DevicesOutputChange(DevicesOutputModel data, bool saveData)
        {
            try
            {
                DevicesOutputModel = data;
                if (saveData) _falconDataService.SaveDevicesOutput(data);
                CurrentStatus.ModelChanges.DevicesOutput.SetModelChanged();
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Success  : DevicesOutputChange [" + data + "].";
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : DevicesOutputChange [" + data + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        public void DevicesBoomChange(DevicesBoomsModel data, bool saveData, bool silent)
        {
            try
            {
                DevicesBoomsModel = data;
                if (saveData) _falconDataService.SaveDeviceBoomSetup(data);
                // As with the COM port change, silent suppresses only the DevicesBoom flag; the
                // model is still replaced and optionally saved.
                if (!silent) CurrentStatus.ModelChanges.DevicesBoom.SetModelChanged();
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Success  : DevicesBoomChange [" + data + "].";
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : DevicesBoomChange [" + data + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        public void DisplayHotKeysChange(HotKeysModel data, bool saveData)
        {
            try
            {
                DisplayHotKeysModel = data;
                if (saveData) _falconDataService.SaveDisplayHotKeys(data);
                CurrentStatus.ModelChanges.DisplayHotKeys.SetModelChanged();
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Success  : DisplayHotKeysChange [" + data + "].";
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : DisplayHotKeysChange [" + data + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        public void DisplayScreenDisplaysChange(ScreenDisplaysModel data, bool saveData)
        {
            try
            {
                DisplayDisplaysModel = data;
                if (saveData) _falconDataService.SaveScreenDisplays(data);
                CurrentStatus.ModelChanges.DisplayScreenDisplays.SetModelChanged();
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Success  : DisplayScreenDisplaysChange [" + data + "].";
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : DisplayScreenDisplaysChange [" + data + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        public void DisplayLanguageChange(DisplayedLanguageModel data, bool saveData)
        {
            try
            {
                DisplayLanguageModel = data;
                if (saveData) _falconDataService.SaveDisplayLanguageModel(data);
                CurrentStatus.ModelChanges.DisplayLanguage.SetModelChanged();
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Success  : DisplayLanguageChange [" + data + "].";
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : DisplayLanguageChange [" + data + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        public void DisplayControlChange(ScreenControlModel data, bool saveData)
        {
            try
            {
                DisplayControlModel = data;
                if (saveData) _falconDataService.SaveDisplayControl(data);
                // The flag raised is DisplayScreenControl, not one named after DisplayControl.
                CurrentStatus.ModelChanges.DisplayScreenControl.SetModelChanged();
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Success  : DisplayControlChange [" + data + "].";
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : DisplayControlChange [" + data + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        public void DisplayUnitSystemChange(DisplayUnitSystemModel data, bool saveData)
        {
            try
            {
                DisplayUnitSystemModel = data;
                if (saveData) _falconDataService.SaveDisplayUnitSystem(data);
                CurrentStatus.ModelChanges.DisplayUnitSystem.SetModelChanged();
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Success  : DisplayUnitSystemChange [" + data + "].";
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : DisplayUnitSystemChange [" + data + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        public void JobsSetupChange(JobsSetupModel data, bool saveData)
        {
            try
            {
                JobsSetupModel = data;
                if (saveData) _falconDataService.SaveJobsSetup(data);
                CurrentStatus.ModelChanges.JobsSetup.SetModelChanged();
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Success  : JobsSetupChange [" + data + "].";
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : JobsSetupChange [" + data + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        public void LightbarDisplaysChange(LightbarDisplaysModel data, bool saveData)
        {
            try
            {
                LightbarDisplaysModel = data;
                if (saveData) _falconDataService.SaveLightbarDisplays(data);
                CurrentStatus.ModelChanges.LightbarDisplays.SetModelChanged();
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Success  : LightbarDisplaysChange [" + data + "].";
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : LightbarDisplaysChange [" + data + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        public void LightbarSetupChange(LightbarSetupModel data, bool reset, bool saveData)
        {
            try
            {
                LightbarSetupModel = data;
                if (saveData) _falconDataService.SaveLightbarSetup(data);
                // Exactly one of the two lightbar flags is raised per call: LightbarSetupWithReset
                // when reset is true, LightbarSetup otherwise.
                if (reset) CurrentStatus.ModelChanges.LightbarSetupWithReset.SetModelChanged();
                else CurrentStatus.ModelChanges.LightbarSetup.SetModelChanged();
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Success  : LightbarSetupChange [" + data + "].";
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : LightbarSetupChange [" + data + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        #endregion Setup model changes
        #region Main loop

        /// <summary>
        /// "End repeat" (009's ConfirmStopFlyForFinalNav): the current pattern runs to its end and is
        /// not started again.
        /// </summary>
        private void StopCurrentPatternRepeatStatusChanged()
        {
            // The flag is cleared before acting on it. Another request arriving after this point
            // is then seen as a new change on the next pass.
            if (CurrentStatus.StatusChanges.StopCurrentPatternRepeat.StatusChanged)
            {
                CurrentStatus.StatusChanges.StopCurrentPatternRepeat.ClearStatusChanged();
                // Only the repeat is turned off. Nothing else about the current pattern is touched
                // here.
                CurrentStatus.Swathing.CurrentPatternRepeat = false;
            }
        }

        /// <summary>
        /// Hands every received status change to the method that applies it to CurrentStatus.
        /// Each of those methods checks and clears its own flag.
        /// </summary>
        private void HandleStatusUpdates(FunctionsToRun functionsToRun)
        {
            // Device status goes first, so the values the Receive* handlers stored since the last
            // pass are in CurrentStatus before any of the handlers below read them.
            HandleReceivedDeviceStatus();
            AIMMSAircraftStatusChanged();
            AIMMSMetInputStatusChanged();
            FalconTranslandFireIIChanged();
            // The handlers that receive functionsToRun can ask for work in HandleFunctionsToRun
            // later in the same pass; the others only update status.
            TLElectricGateStatusStatusChanged(functionsToRun);
            TLElectricGateInfoHardwareVersionStatusChanged();
            TLElectricGateInfoHardwareDateStatusChanged();
            TLElectricGateInfoCumUpTimeStatusChanged();
            TLElectricGateInfoHardwareSNStatusChanged();
            TLElectricGateInfoFirmwareVersionStatusChanged();
            TLElectricGateInfoCANStatsStatusChanged();
            TLElectricGateTrimStatusChanged(functionsToRun);
            IntelliFlowDryEncoderStatusChanged(functionsToRun);
            IntelliFlowDryTrimUpdateStatusChanged(functionsToRun);
            IntelliFlowDryGPSGateUpdateStatusChanged(functionsToRun);
            IntelliFlowDryGateStatusStatusChanged(functionsToRun);
            IntelliFlowPrimaryLiquidStatusSettingsChanged();
            IntelliFlowBoomStateStatusChanged(functionsToRun);
            IntelliFlowPrimaryRatesStatusChanged(functionsToRun);
            IntelliFlowPrimayEncoderStatusChanged(functionsToRun);
            IntelliFlowDualEncoderStatusChanged(functionsToRun);
            IntelliFlowDualRatesStatusChanged(functionsToRun);
            LegacyIntelliFlowFCDataStatusChanged(functionsToRun);
            MicronairStatusChanged();
            TrackingStatusChanged(functionsToRun);
            FinishTrackingUpdate(functionsToRun);
            IncrementStatusChanged(functionsToRun);
            DecrementStatusChanged(functionsToRun);
            StopCurrentPatternRepeatStatusChanged();
            LogLoadedStatusChanged(functionsToRun);
            FalconDispersalSensorStatusChanged(functionsToRun);
            // Pilot commands are handled last, after every status update in this pass has been
            // applied.
            HandleCommandStatusChanges(functionsToRun);
        }

        /// <summary>
        /// The pilot commands the views raise as status changes, handed to the methods that carry
        /// them out.
        /// </summary>
        private void HandleCommandStatusChanges(FunctionsToRun functionsToRun)
        {
            try
            {
                // One try covers all commands. A throw skips the commands after it in this pass.
                // Their flags are still set, so they are handled on the next pass.
                StatusChanges sc = CurrentStatus.StatusChanges;
                // Each command's flag is cleared before its method runs. A command whose method
                // throws is therefore not retried on the next pass.
                if (sc.SetSwathMark.StatusChanged) { sc.SetSwathMark.ClearStatusChanged(); SetSwathMarkMethod(); }
                if (sc.UndoSwathMark.StatusChanged) { sc.UndoSwathMark.ClearStatusChanged(); UndoSwathMarkMethod(); }
                if (sc.GoToPattern.StatusChanged) { sc.GoToPattern.ClearStatusChanged(); GotoPatternMethod(); }
                if (sc.StartGuidanceMultiB2B.StatusChanged) { sc.StartGuidanceMultiB2B.ClearStatusChanged(); StartGuidanceMultiB2B(); }
                // The four simulator boom valve entries map to list indexes 0 to 3. Any one of
                // them changing asks for the boom valve behavior calculation in this pass.
                if (sc.FalconSimulatorBoomValve0InputFlowState.StatusChanged) { CurrentStatus.SimulatorInputFlowStateList[0] = (E_BoomValveState)sc.FalconSimulatorBoomValve0InputFlowState.GetDataAndClearStatusChanged(); functionsToRun.RunBoomValveStatusChangeCalculation = true; }
                if (sc.FalconSimulatorBoomValve1InputFlowState.StatusChanged) { CurrentStatus.SimulatorInputFlowStateList[1] = (E_BoomValveState)sc.FalconSimulatorBoomValve1InputFlowState.GetDataAndClearStatusChanged(); functionsToRun.RunBoomValveStatusChangeCalculation = true; }
                if (sc.FalconSimulatorBoomValve2InputFlowState.StatusChanged) { CurrentStatus.SimulatorInputFlowStateList[2] = (E_BoomValveState)sc.FalconSimulatorBoomValve2InputFlowState.GetDataAndClearStatusChanged(); functionsToRun.RunBoomValveStatusChangeCalculation = true; }
                if (sc.FalconSimulatorBoomValve3InputFlowState.StatusChanged) { CurrentStatus.SimulatorInputFlowStateList[3] = (E_BoomValveState)sc.FalconSimulatorBoomValve3InputFlowState.GetDataAndClearStatusChanged(); functionsToRun.RunBoomValveStatusChangeCalculation = true; }
                if (sc.DryHalfRate.StatusChanged)
                {
                    sc.DryHalfRate.ClearStatusChanged();
                    // Each handled change flips the half-rate state, so two handled changes return
                    // it to where it started. The flow controller is asked to update in either
                    // direction.
                    CurrentStatus.DryHalfRate = !CurrentStatus.DryHalfRate;
                    functionsToRun.RunUpdateFlowControl = true;
                }
                if (sc.FlightModeSwitch.StatusChanged)
                {
                    // If the data is null, the flag has already been cleared and nothing else
                    // happens, so the flight mode is left unchanged.
                    FlightModeSwitchStatusChangeInfo info = (FlightModeSwitchStatusChangeInfo)sc.FlightModeSwitch.GetDataAndClearStatusChanged();
                    if (info != null)
                    {
                        // With GoToCorrectApplication the requested NewFlightMode is ignored and
                        // the mode comes from GetApplicationFlightMode, for example Spraying or
                        // another application mode rather than what the sender asked for.
                        CurrentStatus.CurrentFlightMode = info.GoToCorrectApplication ? GetApplicationFlightMode() : info.NewFlightMode;
                        // The test is on the requested mode, not on the mode just set. When
                        // GoToCorrectApplication is true and NewFlightMode is Ferrying, the
                        // ferrying type is still taken even though CurrentFlightMode came from
                        // GetApplicationFlightMode.
                        if (info.NewFlightMode == E_FlightMode.Ferrying) CurrentStatus.CurrentFerryingType = info.FerryingType;
                        UpdateWithNewFlightMode(functionsToRun);
                    }
                }
            }
            catch (Exception ex)
            {
                string logMessage = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : HandleCommandStatusChanges [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }
        }

        /// <summary>
        /// Applies the FTDI, Falcon uP, display, flow controller, GIU, air-repair gate, sniffer and ADS-B
        /// values the Receive* handlers stored in StatusChanges to the status objects the views and error
        /// checks read.
        /// </summary>
        private void HandleReceivedDeviceStatus()
        {
            try
            {
                // Each value below is read with GetDataAndClearStatusChanged or cleared with
                // ClearStatusChanged. A value is therefore applied once, and a value that is not
                // re-sent does not change its status again.
                StatusChanges sc = CurrentStatus.StatusChanges;
                // Taken once, so every heartbeat and acknowledgement applied in this pass gets the
                // same timestamp even if the pass takes time.
                DateTime now = DateTime.UtcNow + CurrentStatus.UTCOffset;

                if (sc.FTDIReceivedStatus.StatusChanged) { CurrentStatus.FTDIStatus.Status = (E_FTDIStatus)sc.FTDIReceivedStatus.GetDataAndClearStatusChanged(); CurrentStatus.ViewsNeedsUpdate.DiagnosticsCommunications.SetViewNeedsUpdate(); }
                if (sc.FTDIReceivedResetState.StatusChanged) { CurrentStatus.FTDIStatus.ResetState = (E_FTDIPowerResetState)sc.FTDIReceivedResetState.GetDataAndClearStatusChanged(); CurrentStatus.ViewsNeedsUpdate.DiagnosticsCommunications.SetViewNeedsUpdate(); }
                // Any heartbeat, whatever its alive-seconds value, marks the FTDI device as
                // heartbeating and records the time it was applied, not the time it was received.
                if (sc.FTDIReceivedHeartbeat.StatusChanged)
                {
                    int aliveSec = (int)sc.FTDIReceivedHeartbeat.GetDataAndClearStatusChanged();
                    CurrentStatus.FTDIStatus.HeartBeating = true;
                    CurrentStatus.FTDIStatus.LastHeartbeat = now;
                    CurrentStatus.FTDIStatus.AliveSec = aliveSec;
                    CurrentStatus.ViewsNeedsUpdate.DiagnosticsCommunications.SetViewNeedsUpdate();
                }
                if (sc.FTDIReceivedVersion.StatusChanged)
                {
                    // The version can arrive as a string from ReceiveFTDIFirmwareVersionString or
                    // as an int array from ReceiveFTDIFirmwareVersion. Any other type leaves
                    // VersionInfo unchanged, but the versions view is still flagged.
                    object version = sc.FTDIReceivedVersion.GetDataAndClearStatusChanged();
                    if (version is string versionText) CurrentStatus.FTDIStatus.VersionInfo = new VersionInfo(versionText);
                    else if (version is int[] versionNumbers) CurrentStatus.FTDIStatus.VersionInfo = ToVersionInfo(versionNumbers);
                    CurrentStatus.ViewsNeedsUpdate.DiagnosticsVersions.SetViewNeedsUpdate();
                }
                if (sc.FTDIReceivedCANStatus.StatusChanged) { CurrentStatus.FTDIStatus.CANStatus = sc.FTDIReceivedCANStatus.GetDataAndClearStatusChanged(); CurrentStatus.ViewsNeedsUpdate.DiagnosticsCommunications.SetViewNeedsUpdate(); }
                if (sc.FTDIReceiveDebugString.StatusChanged) { CurrentStatus.FTDIStatus.DebugString = sc.FTDIReceiveDebugString.GetDataAndClearStatusChanged(); CurrentStatus.ViewsNeedsUpdate.DiagnosticsCommunications.SetViewNeedsUpdate(); }
                if (sc.FTDIReceivedDriverVersion.StatusChanged) { CurrentStatus.FTDIStatus.DriverVersion = sc.FTDIReceivedDriverVersion.GetDataAndClearStatusChanged(); CurrentStatus.ViewsNeedsUpdate.DiagnosticsVersions.SetViewNeedsUpdate(); }
                if (sc.FTDIReceivedReadBytes.StatusChanged) { CurrentStatus.FTDIStatus.ReadBytesAvailable = sc.FTDIReceivedReadBytes.GetDataAndClearStatusChanged(); }
                // The acknowledgement carries no data. Only the fact that it arrived is recorded,
                // as a latched true.
                if (sc.FTDIReceiveADSBFilteringAck.StatusChanged) { sc.FTDIReceiveADSBFilteringAck.ClearStatusChanged(); CurrentStatus.FTDIStatus.ADSBMessageTypeFilteringAckd = true; }
                if (sc.FTDIReceiveCANFilteringAck.StatusChanged) { sc.FTDIReceiveCANFilteringAck.ClearStatusChanged(); CurrentStatus.FTDIStatus.CANTypeFilteringAckd = true; }
                if (sc.FTDIReceiveADSBCurrentLocationAck.StatusChanged) { sc.FTDIReceiveADSBCurrentLocationAck.ClearStatusChanged(); CurrentStatus.FTDIStatus.LastLocationUpdate = now; }
                if (sc.FTDIReceiveADSBLatLonDeltaAck.StatusChanged) { sc.FTDIReceiveADSBLatLonDeltaAck.ClearStatusChanged(); CurrentStatus.FTDIStatus.LastDeltaUpdate = now; }

                if (sc.ADSBReceivedHeartbeat.StatusChanged)
                {
                    List<byte> heartbeat = (List<byte>)sc.ADSBReceivedHeartbeat.GetDataAndClearStatusChanged();
                    CurrentStatus.ADSBStatus.HeartBeating = true;
                    CurrentStatus.ADSBStatus.LastHeartbeat = now;
                    // The status byte is index 1 of the heartbeat. A null list or a list of one
                    // byte still marks the receiver as heartbeating but leaves Status unchanged.
                    if (heartbeat != null && heartbeat.Count > 1) CurrentStatus.ADSBStatus.Status = heartbeat[1];
                    CurrentStatus.ViewsNeedsUpdate.DiagnosticsADSB.SetViewNeedsUpdate();
                }

                if (sc.SnifferUSBStatusUpdate.StatusChanged)
                {
                    byte[] b = (byte[])sc.SnifferUSBStatusUpdate.GetDataAndClearStatusChanged();
                    CurrentStatus.SnifferStatus.LastUSBComm = now;
                    CurrentStatus.SnifferStatus.USBStatusReceived = true;
                    // The USB flags need at least two bytes. Example: b[1] = 0x05 sets USBDriveIn
                    // (bit 0) and USBFileOpenUpdating (bit 2) true and the other two false. A
                    // shorter array only updates the time and the received flag.
                    if (b != null && b.Length > 1)
                    {
                        CurrentStatus.SnifferStatus.USBDriveIn = (b[1] & 0x01) > 0;
                        CurrentStatus.SnifferStatus.USBDriveMounted = (b[1] & 0x02) > 0;
                        CurrentStatus.SnifferStatus.USBFileOpenUpdating = (b[1] & 0x04) > 0;
                        CurrentStatus.SnifferStatus.USBUpdatingFirmware = (b[1] & 0x08) > 0;
                    }
                }
                if (sc.SnifferErrorStatusUpdate.StatusChanged)
                {
                    byte[] b = (byte[])sc.SnifferErrorStatusUpdate.GetDataAndClearStatusChanged();
                    CurrentStatus.SnifferStatus.LastErrorComm = now;
                    CurrentStatus.SnifferStatus.ErrorStatusReceived = true;
                    // The error flags span b[1] (all eight bits) and the low two bits of b[2], so
                    // at least three bytes are needed. Example: b[1] = 0x81 and b[2] = 0x02 set
                    // ErrorUSBInterfaceIO, ErrorFileCloseASCII and ErrorRTCOscillatorPowerWarn.
                    if (b != null && b.Length > 2)
                    {
                        CurrentStatus.SnifferStatus.ErrorUSBInterfaceIO = (b[1] & 0x01) > 0;
                        CurrentStatus.SnifferStatus.ErrorUSBInterfaceMount = (b[1] & 0x02) > 0;
                        CurrentStatus.SnifferStatus.ErrorUSBInterfaceDirectoryCommand = (b[1] & 0x04) > 0;
                        CurrentStatus.SnifferStatus.ErrorUSBInterfaceOpenFile = (b[1] & 0x08) > 0;
                        CurrentStatus.SnifferStatus.ErrorUpdatingFirmwarefromUSB = (b[1] & 0x10) > 0;
                        CurrentStatus.SnifferStatus.ErrorFileWriteASCII = (b[1] & 0x20) > 0;
                        CurrentStatus.SnifferStatus.ErrorFileWriteBin = (b[1] & 0x40) > 0;
                        CurrentStatus.SnifferStatus.ErrorFileCloseASCII = (b[1] & 0x80) > 0;
                        CurrentStatus.SnifferStatus.ErrorFileCloseBin = (b[2] & 0x01) > 0;
                        CurrentStatus.SnifferStatus.ErrorRTCOscillatorPowerWarn = (b[2] & 0x02) > 0;
                    }
                }

                // up is a local alias; the assignments through it change
                // CurrentStatus.FalconuPStatus itself.
                FalconuPStatus up = CurrentStatus.FalconuPStatus;
                // Alive only refreshes the heartbeat time. The heartbeat message below also
                // carries the alive seconds and flags the CPU diagnostics view.
                if (sc.FalconuPAlive.StatusChanged) { sc.FalconuPAlive.ClearStatusChanged(); up.HeartBeating = true; up.LastHeartbeat = now; }
                if (sc.FalconuPHeartbeat.StatusChanged) { up.AliveSec = (float)sc.FalconuPHeartbeat.GetDataAndClearStatusChanged(); up.HeartBeating = true; up.LastHeartbeat = now; CurrentStatus.ViewsNeedsUpdate.DiagnosticsCPU.SetViewNeedsUpdate(); }
                // The decode confirmation's data is read only to clear the change. Its arrival is
                // what sets HasKey.
                if (sc.FalconuPDecodeConfirm.StatusChanged) { sc.FalconuPDecodeConfirm.GetDataAndClearStatusChanged(); up.HasKey = true; }
                // The I2C status byte is index 1. A null or one-byte array clears the change
                // without updating the status.
                if (sc.FalconuPI2CStatus.StatusChanged) { byte[] b = (byte[])sc.FalconuPI2CStatus.GetDataAndClearStatusChanged(); if (b != null && b.Length > 1) up.SetI2CStatus(b[1]); }
                // The version arrays go through ToVersionInfo, so a null or empty array becomes an
                // empty VersionInfo instead of failing.
                if (sc.FalconuPHardwareVersion.StatusChanged) { up.HardwareVersionInfo = ToVersionInfo((int[])sc.FalconuPHardwareVersion.GetDataAndClearStatusChanged()); CurrentStatus.ViewsNeedsUpdate.DiagnosticsVersions.SetViewNeedsUpdate(); }
                if (sc.FalconuPFirmwareVersion.StatusChanged) { up.FirmwareVersionInfo = ToVersionInfo((int[])sc.FalconuPFirmwareVersion.GetDataAndClearStatusChanged()); CurrentStatus.ViewsNeedsUpdate.DiagnosticsVersions.SetViewNeedsUpdate(); }

                // The uP's pilot boom valve and valve feedback inputs, 0 (closed) or 1 (open) each.
                List<E_InputCircuitState> pilot = CurrentStatus.PilotInputCircuitStateList, feedback = CurrentStatus.ValveFeedbackCircuitStateList;
                if (sc.FalconPilotBoomValve0InputCircuitState.StatusChanged) { pilot[0] = (E_InputCircuitState)sc.FalconPilotBoomValve0InputCircuitState.GetDataAndClearStatusChanged(); CurrentStatus.ViewsNeedsUpdate.DiagnosticsIOTest.SetViewNeedsUpdate(); }
                if (sc.FalconPilotBoomValve1InputCircuitState.StatusChanged) { pilot[1] = (E_InputCircuitState)sc.FalconPilotBoomValve1InputCircuitState.GetDataAndClearStatusChanged(); CurrentStatus.ViewsNeedsUpdate.DiagnosticsIOTest.SetViewNeedsUpdate(); }
                if (sc.FalconPilotBoomValve2InputCircuitState.StatusChanged) { pilot[2] = (E_InputCircuitState)sc.FalconPilotBoomValve2InputCircuitState.GetDataAndClearStatusChanged(); CurrentStatus.ViewsNeedsUpdate.DiagnosticsIOTest.SetViewNeedsUpdate(); }
                if (sc.FalconPilotBoomValve3InputCircuitState.StatusChanged) { pilot[3] = (E_InputCircuitState)sc.FalconPilotBoomValve3InputCircuitState.GetDataAndClearStatusChanged(); CurrentStatus.ViewsNeedsUpdate.DiagnosticsIOTest.SetViewNeedsUpdate(); }
                if (sc.FalconBoomValveFeedback0InputCircuitState.StatusChanged) { feedback[0] = (E_InputCircuitState)sc.FalconBoomValveFeedback0InputCircuitState.GetDataAndClearStatusChanged(); CurrentStatus.ViewsNeedsUpdate.DiagnosticsIOTest.SetViewNeedsUpdate(); }
                if (sc.FalconBoomValveFeedback1InputCircuitState.StatusChanged) { feedback[1] = (E_InputCircuitState)sc.FalconBoomValveFeedback1InputCircuitState.GetDataAndClearStatusChanged(); CurrentStatus.ViewsNeedsUpdate.DiagnosticsIOTest.SetViewNeedsUpdate(); }
                if (sc.FalconBoomValveFeedback2InputCircuitState.StatusChanged) { feedback[2] = (E_InputCircuitState)sc.FalconBoomValveFeedback2InputCircuitState.GetDataAndClearStatusChanged(); CurrentStatus.ViewsNeedsUpdate.DiagnosticsIOTest.SetViewNeedsUpdate(); }
                if (sc.FalconBoomValveFeedback3InputCircuitState.StatusChanged) { feedback[3] = (E_InputCircuitState)sc.FalconBoomValveFeedback3InputCircuitState.GetDataAndClearStatusChanged(); CurrentStatus.ViewsNeedsUpdate.DiagnosticsIOTest.SetViewNeedsUpdate(); }

                // The uP's thumbholder and COM inputs for the IO test, false (0) or true (1) each.
                IOTestStatus io = CurrentStatus.IOTestStatus;
                // Each true or false reading becomes circuit state 1 or 0 through the cast, and
                // each change flags the IO test view.
                if (sc.FalconTHUp.StatusChanged) { io.TH_UpState = (E_InputCircuitState)(sc.FalconTHUp.GetDataAndClearStatusChanged() ? 1 : 0); CurrentStatus.ViewsNeedsUpdate.DiagnosticsIOTest.SetViewNeedsUpdate(); }
                if (sc.FalconTHRight.StatusChanged) { io.TH_RightState = (E_InputCircuitState)(sc.FalconTHRight.GetDataAndClearStatusChanged() ? 1 : 0); CurrentStatus.ViewsNeedsUpdate.DiagnosticsIOTest.SetViewNeedsUpdate(); }
                if (sc.FalconTHDown.StatusChanged) { io.TH_DownState = (E_InputCircuitState)(sc.FalconTHDown.GetDataAndClearStatusChanged() ? 1 : 0); CurrentStatus.ViewsNeedsUpdate.DiagnosticsIOTest.SetViewNeedsUpdate(); }
                if (sc.FalconTHLeft.StatusChanged) { io.TH_LeftState = (E_InputCircuitState)(sc.FalconTHLeft.GetDataAndClearStatusChanged() ? 1 : 0); CurrentStatus.ViewsNeedsUpdate.DiagnosticsIOTest.SetViewNeedsUpdate(); }
                if (sc.FalconTHCenter.StatusChanged) { io.TH_CenterState = (E_InputCircuitState)(sc.FalconTHCenter.GetDataAndClearStatusChanged() ? 1 : 0); CurrentStatus.ViewsNeedsUpdate.DiagnosticsIOTest.SetViewNeedsUpdate(); }
                if (sc.FalconCOMIn1.StatusChanged) { io.COMInput1State = (E_InputCircuitState)(sc.FalconCOMIn1.GetDataAndClearStatusChanged() ? 1 : 0); CurrentStatus.ViewsNeedsUpdate.DiagnosticsIOTest.SetViewNeedsUpdate(); }
                if (sc.FalconCOMIO1.StatusChanged) { io.COMIO1InputState = (E_InputCircuitState)(sc.FalconCOMIO1.GetDataAndClearStatusChanged() ? 1 : 0); CurrentStatus.ViewsNeedsUpdate.DiagnosticsIOTest.SetViewNeedsUpdate(); }
                if (sc.FalconCOM3FlowmeterIn.StatusChanged) { io.FlowmeterInputState = (E_InputCircuitState)(sc.FalconCOM3FlowmeterIn.GetDataAndClearStatusChanged() ? 1 : 0); CurrentStatus.ViewsNeedsUpdate.DiagnosticsIOTest.SetViewNeedsUpdate(); }

                // Each reading keeps its own validity flag. An out-of-range reading marks it
                // invalid but leaves the last good value in place, so views have to check the
                // Valid flag, not only the value.
                ApplyReading(sc.FalconuPTemperatureDCDC, up.Temperature0, ref up.Temperature0Valid);
                ApplyReading(sc.FalconuPTemperatureLEDs, up.Temperature1, ref up.Temperature1Valid);
                ApplyReading(sc.FalconuPTemperatureSerializer, up.Temperature2, ref up.Temperature2Valid);
                ApplyReading(sc.FalconuPTemperatureGPS, up.Temperature3, ref up.Temperature3Valid);
                ApplyReading(sc.FalconuPTemperatureHumidity, up.Temperature4, ref up.Temperature4Valid);
                ApplyReading(sc.FalconuPHumidity, up.Humidity, ref up.HumidityValid);
                ApplyReading(sc.FalconuPGPSVoltage, up.GPSVoltage, ref up.GPSVoltageValid);
                ApplyReading(sc.FalconuPGPSCurrent, up.GPSCurrent, ref up.GPSCurrentValid);
                ApplyReading(sc.FalconuPExt1Voltage, up.Ext1Voltage, ref up.Ext1VoltageValid);
                ApplyReading(sc.FalconuPExt1Current, up.Ext1Current, ref up.Ext1CurrentValid);
                ApplyReading(sc.FalconuPExt2Voltage, up.Ext2Voltage, ref up.Ext2VoltageValid);
                ApplyReading(sc.FalconuPExt2Current, up.Ext2Current, ref up.Ext2CurrentValid);
                ApplyReading(sc.FalconuPCOMMVoltage, up.COMMVoltage, ref up.COMMVoltageValid);
                ApplyReading(sc.FalconuPCOMMCurrent, up.COMMCurrent, ref up.COMMCurrentValid);
                ApplyReading(sc.FalconuPSBCVoltage, up.SBCVoltage, ref up.SBCVoltageValid);
                ApplyReading(sc.FalconuPSBCCurrent, up.SBCCurrent, ref up.SBCCurrentValid);
                ApplyReading(sc.FalconuPDisplayVoltage, up.DisplayVoltage, ref up.DisplayVoltageValid);
                ApplyReading(sc.FalconuPDisplayCurrent, up.DisplayCurrent, ref up.DisplayCurrentValid);
                ApplyReading(sc.FalconuP12V_Voltage, up._12V_Voltage, ref up._12V_VoltageValid);
                ApplyReading(sc.FalconuP12V_Current, up._12V_Current, ref up._12V_CurrentValid);
                ApplyReading(sc.FalconuP3_3V_Voltage, up._3_3V_Voltage, ref up._3_3V_VoltageValid);
                ApplyReading(sc.FalconuP3_3V_Current, up._3_3V_Current, ref up._3_3V_CurrentValid);
                ApplyReading(sc.FalconuP5V_Voltage, up._5V_Voltage, ref up._5V_VoltageValid);
                ApplyReading(sc.FalconuP5V_Current, up._5V_Current, ref up._5V_CurrentValid);

                // display is an alias for CurrentStatus.FalconDisplayStatus, so these assignments
                // update the shared status.
                FalconDisplayStatus display = CurrentStatus.FalconDisplayStatus;
                if (sc.FalconDisplayAlive.StatusChanged) { sc.FalconDisplayAlive.ClearStatusChanged(); display.HeartBeating = true; display.LastHeartbeat = now; }
                if (sc.FalconDisplayHeartbeat.StatusChanged)
                {
                    object[] heartbeat = (object[])sc.FalconDisplayHeartbeat.GetDataAndClearStatusChanged();
                    display.HeartBeating = true;
                    display.LastHeartbeat = now;
                    // AliveSec is taken only when the first element is an int. Any other payload
                    // still counts as a heartbeat but leaves AliveSec unchanged.
                    if (heartbeat != null && heartbeat.Length > 0 && heartbeat[0] is int aliveSec) display.AliveSec = aliveSec;
                    CurrentStatus.ViewsNeedsUpdate.DiagnosticsDisplay.SetViewNeedsUpdate();
                }
                if (sc.FalconDisplayDecodeConfirm.StatusChanged) { sc.FalconDisplayDecodeConfirm.GetDataAndClearStatusChanged(); display.HasKey = true; }
                if (sc.FalconDisplayHardware.StatusChanged) { display.HardwareVersionInfo = ToVersionInfo((int[])sc.FalconDisplayHardware.GetDataAndClearStatusChanged()); CurrentStatus.ViewsNeedsUpdate.DiagnosticsVersions.SetViewNeedsUpdate(); }
                if (sc.FalconDisplayFirmware.StatusChanged) { display.FirmwareVersionInfo = ToVersionInfo((int[])sc.FalconDisplayFirmware.GetDataAndClearStatusChanged()); CurrentStatus.ViewsNeedsUpdate.DiagnosticsVersions.SetViewNeedsUpdate(); }

                if (sc.IntelliFlowHeartbeat.StatusChanged)
                {
                    // Unlike the other devices, the heartbeat time is copied from the received
                    // status object rather than set to now.
                    IntelliFlowStatus heartbeat = (IntelliFlowStatus)sc.IntelliFlowHeartbeat.GetDataAndClearStatusChanged();
                    CurrentStatus.IntelliFlowStatus.HeartBeating = true;
                    CurrentStatus.IntelliFlowStatus.LastHeartbeat = heartbeat.LastHeartbeat;
                    CurrentStatus.IntelliFlowStatus.Alivems = heartbeat.Alivems;
                    CurrentStatus.ViewsNeedsUpdate.DiagnosticsFlowController.SetViewNeedsUpdate();
                }
                if (sc.IntelliFlowDecodeConfirm.StatusChanged) { sc.IntelliFlowDecodeConfirm.GetDataAndClearStatusChanged(); CurrentStatus.IntelliFlowStatus.HasKey = true; }
                if (sc.GIUDecodeConfirm.StatusChanged) { sc.GIUDecodeConfirm.GetDataAndClearStatusChanged(); CurrentStatus.GIUStatus.HasKey = true; }

                if (sc.AirRepairHeartbeat.StatusChanged) { sc.AirRepairHeartbeat.ClearStatusChanged(); CurrentStatus.AirRepairGateStatus.HeartBeating = true; CurrentStatus.AirRepairGateStatus.LastHeartbeat = now; CurrentStatus.ViewsNeedsUpdate.DiagnosticsFlowController.SetViewNeedsUpdate(); }
            }
            catch (Exception ex)
            {
                // A throw ends this pass's device updates early. Changes whose flags were not yet
                // cleared are applied on the next pass.
                string logMessage = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : HandleReceivedDeviceStatus [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }
        }

        private static void ApplyReading(StatusChangeDoubleWithValidity change, SLDouble target, ref bool valid)
        {
            // Nothing is done until the reading has changed, so an unchanged reading does not
            // rewrite its validity flag.
            if (!change.StatusChanged) return;
            // Validity is read before GetDataAndClearStatusChanged, which clears the change along
            // with returning the data.
            valid = change.DataValid;
            double value = change.GetDataAndClearStatusChanged();
            // Example: a valid 12.4 becomes the target's value; an invalid reading after it sets
            // the flag false and the target stays at 12.4.
            if (valid) target.Value = value;
        }

        private static VersionInfo ToVersionInfo(int[] v)
        {
            // A null or empty array gives an empty VersionInfo, so a malformed version message
            // never throws here.
            if (v == null || v.Length == 0) return new VersionInfo();
            // Missing parts default to 0. Example: {2, 5} becomes 2, 5, 0, 0, and any elements
            // after the fourth are ignored.
            return new VersionInfo(v[0], v.Length > 1 ? v[1] : 0, v.Length > 2 ? v[2] : 0, v.Length > 3 ? v[3] : 0);
        }

        /// <summary>
        /// Runs the work the flags ask for, in the order the flags are set during a pass. Each step
        /// sits in its own try/catch, as in HandleModelUpdates, so a step that throws is logged and
        /// the steps after it still run.
        /// </summary>
        private void HandleFunctionsToRun(FunctionsToRun functionsToRun)
        {
            // Step wraps each unit of work, so an exception in one step is logged under its own
            // name and the later steps still run.
            void Step(string name, Action step)
            {
                try
                {
                    step();
                }
                catch (Exception ex)
                {
                    string logMessage = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : HandleFunctionsToRun {name} [{CODE_FILE}].";
                    _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
                }
            }

            // The outer try only sees exceptions from evaluating the conditions themselves, for
            // example reading a model property or LightbarDisplaysModel.HasDisplay(); everything
            // inside Step is already caught.
            try
            {
                // The order below is fixed. A flag that a step sets for a later check still runs
                // in this pass. A flag for a check that has already passed is cleared in finally
                // without running.
                if (functionsToRun.RunInitializeSwathing) Step("InitializeSwathing", InitializeSwathing);
                if (functionsToRun.RunSwathingCalculations) Step("RunSwathingCalculationsAsync", RunSwathingCalculationsAsync);
                if (functionsToRun.RunObstacleCheck) Step("RunObstacleCheck", () => RunObstacleCheck());
                if (functionsToRun.RunGPSErrorCalculation) Step("CalculateGPSErrors", CalculateGPSErrors);
                if (functionsToRun.RunADSB_and_ObstacleWarningCalculation) Step("RunADSB_and_ObstacleWarningCalculation", () =>
                {
                    CalculateADSBWarnings2();
                    // The obstacle warnings use the current position, the recent heading average
                    // for the configured tracking input, and the warning radius from
                    // MappingObstaclesModel.
                    CalculateObstacleWarnings2(CurrentStatus.TrackingData.Latitude.Value, CurrentStatus.TrackingData.Longitude.Value, CurrentStatus.TrackingData.RecentHeadingAverage(_configManagerService.TrackingInput).Value, MappingObstaclesModel.WarningRadius.Value);
                });
                if (functionsToRun.RunGPSInitStateMachine) Step("InitStateMachine", InitStateMachine);
                // The flow control error check runs only in dry gate mode with the electric gate
                // controller. With any other flow mode or controller the flag is cleared without
                // effect.
                if (functionsToRun.RunFLowControlErrorCalculation && ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate && ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.ElectricGate) Step("ElectricGateErrors", ElectricGateErrors);
                // RunUpdateFlowControl may ask for UpdateTargetRate, so it runs first.
                if (functionsToRun.RunUpdateFlowControl) Step("RunUpdateFlowControl", () => RunUpdateFlowControl(functionsToRun));
                if (functionsToRun.UpdateTargetRate) Step("UpdateTargetRate", () => UpdateTargetRate(functionsToRun));
                // RunVolumeCalculation receives the flags, so any lightbar volume or weight
                // readouts it asks for are still sent in this pass by the lightbar step further
                // down.
                if (functionsToRun.RunVolumeCalculation) Step("RunVolumeCalculation", () => RunVolumeCalculation(functionsToRun));
                if (functionsToRun.RunSwathBoomValveLengthErrorCalculation) Step("RunSwathBoomValveLengthErrorCalculation", () =>
                {
                    EngineResult result = RunEngine(_applicationEngine, "TestSwathToBoomValves", DevicesBoomsModel, GetActualSwathWidth(true));
                    // A null result, from a missing engine or method, keeps the previous result
                    // rather than clearing it.
                    if (result != null) SwathBoomValveLengthErrorCalculationResult = result;
                });
                if (functionsToRun.RunBoomValveStatusChangeCalculation || functionsToRun.RunDevicesBoomChangeForSimulationInDevicesBoomView) Step("CalculateBoomValveBehavior", () =>
                {
                    // Its result data is a DevicesBoomModelBoomCalculationResult; BoomControlInputCalculationResult
                    // is read as BoomCalculationResults, so it is not stored there.
                    EngineResult result = RunEngine(_applicationEngine, "CalculateBoomValveBehavior", DevicesBoomsModel, GetActualSwathWidth(true), CurrentStatus.SimulatorInputFlowStateList);
                    if (result != null) DevicesBoomCalculationResult = result;
                });
                // The lightbar sends the meterate tach and voltage targets, so they are worked out first.
                if (functionsToRun.RunUpdateMeterateRPMCalculator && ApplicationFlowControlModel.FlowMode == E_FlowMode.DryMetered) Step("CalculateMeterateVoltage", CalculateMeterateVoltage);
                // Nothing goes to the lightbar unless a display is configured. With none, every
                // lightbar flag set in this pass is simply cleared.
                if (LightbarDisplaysModel.HasDisplay()) Step("UpdateLightbarValues", () =>
                {
                    // The swath width and dry gate speeds are sent here, the other readouts by
                    // UpdateLightbarValues; the lightbar's transmission profiles rate-limit what
                    // goes out.
                    if (functionsToRun.RunUpdateLightbarSwathWidth) _canMessageService.LightbarSetSwathWidth(GetActualSwathWidth(false).Value, false);
                    // The value is stored in LastBaseSpeed before sending, so what was last sent
                    // can be read back from the lightbar status. The every speed below follows the
                    // same pattern.
                    if (functionsToRun.RunUpdateLightbarDryGateBaseSpeed)
                    {
                        CurrentStatus.LightbarStatus.LastBaseSpeed = CurrentStatus.LastDryGatePreparation.BaseSpeed.Value;
                        _canMessageService.LightbarSetDryGateBaseSpeed(CurrentStatus.LightbarStatus.LastBaseSpeed, false);
                    }
                    if (functionsToRun.RunUpdateLightbarDryGateEverySpeed)
                    {
                        CurrentStatus.LightbarStatus.LastEverySpeed = CurrentStatus.LastDryGatePreparation.EverySpeed.Value;
                        _canMessageService.LightbarSetDryGateEverySpeed(CurrentStatus.LightbarStatus.LastEverySpeed, false);
                    }
                    // The whole lightbar block is one Step. A throw while sending the swath width
                    // or a gate speed also skips UpdateLightbarValues for this pass.
                    UpdateLightbarValues(functionsToRun);
                });
                // Only the reset action is requested here; it is carried out elsewhere.
                if (functionsToRun.RunResetLightbarSettings) Step("RunResetLightbarSettings", () => CurrentStatus.DoActions.CAN_LightbarReset.SetActionNeeded());
                if (functionsToRun.RunUpdateTLElectricGate) Step("RunUpdateTLElectricGate", () =>
                {
                    // The op-mode action sends what TLElectricGateStatus holds; the Last* values are
                    // what MainControlService compares the next target against.
                    TLElectricGateStatus gate = CurrentStatus.TLElectricGateStatus;
                    // The targets are copied to their Last* counterparts at the moment the send is
                    // requested.
                    gate.LastTargetGateLevel = gate.TargetGateLevel;
                    gate.LastOpMode = gate.OpMode;
                    gate.LastTargetLatchedState = gate.TargetLatchedState;
                    CurrentStatus.DoActions.CAN_TLElectricGateSetOpMode.SetActionNeeded();
                });
                if (functionsToRun.RunUpdateARGate) Step("RunUpdateARGate", () =>
                {
                    // The target MainControlService compares: the map's rate and half its level, or 0
                    // and 0 without a map, which closes the gate (sent as spray off).
                    bool spotMap = ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.SpotMap;
                    // Example: with a spot map and a target level of 20, LastLevel becomes 10 and
                    // the third value sent is 0. Without a spot map the values are 0, 0 and 1.
                    CurrentStatus.AirRepairGateStatus.LastRate = spotMap ? (float)CurrentStatus.Polygons.PMapDryTargetRate.Value : 0;
                    CurrentStatus.AirRepairGateStatus.LastLevel = spotMap ? CurrentStatus.Polygons.PMapDryTargetLevel32 / 2 : 0;
                    CurrentStatus.DoActions.CAN_UpdateARGateMessaging.SetActionNeeded(new List<object> { CurrentStatus.AirRepairGateStatus.LastRate, CurrentStatus.AirRepairGateStatus.LastLevel, (byte)(CurrentStatus.AirRepairGateStatus.LastLevel == 0 ? 1 : 0) });
                });
                if (functionsToRun.RunSetupComPorts) Step("RunSetupComPorts", () =>
                {
                    // COMPortDeviceArray's entries 0 to 2 are the Falcon uP's COM1 to COM3.
                    CurrentStatus.DoActions.CAN_SetCOM1Device.SetActionNeeded(DevicesCOMPortModel.COMPortDeviceArray[0].PortUser);
                    // The COM port model must hold at least three entries. A shorter array throws
                    // here, which Step logs, and none of the later COM ports in this step are set.
                    CurrentStatus.DoActions.CAN_SetCOM2Device.SetActionNeeded(DevicesCOMPortModel.COMPortDeviceArray[1].PortUser);
                    CurrentStatus.DoActions.CAN_SetCOM3Device.SetActionNeeded(DevicesCOMPortModel.COMPortDeviceArray[2].PortUser);
                });
                if (functionsToRun.RunUpdateExternaCANConnection) Step("RunUpdateExternaCANConnection", () => CurrentStatus.DoActions.CAN_SetExtCANDevice.SetActionNeeded(DevicesCOMPortModel.CANPortDevice.CanDataSource));
                if (functionsToRun.RunPolygonCalculations) Step("RunPolygonCalculations", () =>
                {
                    // Tracking holds degrees, and the position is converted to radians before the
                    // inside-polygon test.
                    LocationPoint here = new LocationPoint(TrackingData.DegreeToRadian(CurrentStatus.TrackingData.Latitude.Value), TrackingData.DegreeToRadian(CurrentStatus.TrackingData.Longitude.Value));
                    CurrentStatus.Polygons.InsidePolyInfoData = Polygons.CalculateInsidePoly(here, CurrentStatus.Polygons.CurrentPolygons);
                    CurrentStatus.Polygons.ActuallyInsidePoly = CurrentStatus.Polygons.InsidePolyInfoData.Inside;
                    // Both inside flags get the same result here.
                    CurrentStatus.Polygons.InsidePoly = CurrentStatus.Polygons.InsidePolyInfoData.Inside;
                });
                // The language model must be non-null for the event to be published. The event
                // carries no payload, so views read the language again themselves.
                if (functionsToRun.RunDisplayLanguageChange && DisplayLanguageModel != null) Step("RunDisplayLanguageChange", () =>
                {
                    _eventAggregator.GetEvent<DisplayLanguageViewUpdateEvent>().Publish();
                });
            }
            catch (Exception ex)
            {
                string logMessage = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : HandleFunctionsToRun [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }
            finally
            {
                // Runs whether or not anything threw, so no flag ever carries into the next pass.
                HandleFunctionsToRunClear(functionsToRun);
            }
        }

        /// <summary>
        /// Sends the lightbar readouts whose flags a pass set, with the values named where the flags
        /// are set; totals kept per flow mode are taken for the active one.
        /// </summary>
        private void UpdateLightbarValues(FunctionsToRun f)
        {
            RetentionItemsModel r = RetentionItemsModel;
            E_FlowMode mode = ApplicationFlowControlModel.FlowMode;
            // Area and time totals are kept for liquid, dry gate and dry metered only. Any other
            // mode, including Fire, shows the liquid totals.
            SLDouble ByMode(SLDouble liquid, SLDouble dryGate, SLDouble dryMetered) => mode == E_FlowMode.DryGate ? dryGate : mode == E_FlowMode.DryMetered ? dryMetered : liquid;
            // Loads also have a Fire counter. Example: in Fire mode the area readout shows the
            // liquid totals while the load readouts show the fire counters.
            SLInt loads(SLInt liquid, SLInt dryGate, SLInt dryMetered, SLInt fire) => mode == E_FlowMode.DryGate ? dryGate : mode == E_FlowMode.DryMetered ? dryMetered : mode == E_FlowMode.Fire ? fire : liquid;

            if (f.RunUpdateLightbarTotalArea) _canMessageService.LightbarSetTotalArea(ByMode(r.TotalAreaLiquid, r.TotalAreaDryGate, r.TotalAreaDryMetered).Value, false);
            if (f.RunUpdateLightbarDailyArea) _canMessageService.LightbarSetDailyArea(ByMode(r.DailyAreaLiquid, r.DailyAreaDryGate, r.DailyAreaDryMetered).Value, false);
            if (f.RunUpdateLightbarLoadArea) _canMessageService.LightbarSetLoadArea(ByMode(r.LoadAreaLiquid, r.LoadAreaDryGate, r.LoadAreaDryMetered).Value, false);
            if (f.RunUpdateLightbarPatternArea) _canMessageService.LightbarSetPatternArea(CurrentStatus.Swathing.PatternArea.Value, false);
            if (f.RunUpdateLightbarJobArea) _canMessageService.LightbarSetJobArea(CurrentStatus.JobArea.Value, false);
            if (f.RunUpdateLightbarTotalTime) _canMessageService.LightbarSetTotalTime(ByMode(r.TotalTimeLiquid, r.TotalTimeDryGate, r.TotalTimeDryMetered).Value, false);
            if (f.RunUpdateLightbarDailyTime) _canMessageService.LightbarSetDailyTime(ByMode(r.DailyTimeLiquid, r.DailyTimeDryGate, r.DailyTimeDryMetered).Value, false);
            if (f.RunUpdateLightbarPatternTime) _canMessageService.LightbarSetPatternTime(CurrentStatus.Swathing.PatternTime.Value, false);
            if (f.RunUpdateLightbarJobTime) _canMessageService.LightbarSetJobTime(CurrentStatus.JobTime.Value, false);
            if (f.RunUpdateLightbarDailyLoads) _canMessageService.LightbarSetDailyLoads(loads(r.DailyLoadsLiquid, r.DailyLoadsDryGate, r.DailyLoadsDryMetered, r.DailyLoadsFire).Value, false);
            if (f.RunUpdateLightbarTotalLoads) _canMessageService.LightbarSetTotalLoads(loads(r.TotalLoadsLiquid, r.TotalLoadsDryGate, r.TotalLoadsDryMetered, r.TotalLoadsFire).Value, false);

            if (f.RunUpdateLightbarHopperVolumeLiquid) _canMessageService.LightbarSetLiquidHopperRemaining(ApplicationHopperModel.CurrentHopperLoadLiquid.Value, false);
            // Dry gate and dry metered share the dry hopper readout. When both flags are set in
            // one pass, the metered value is sent last.
            if (f.RunUpdateLightbarHopperWeightDryGate) _canMessageService.LightbarSetDryHopperRemaining(ApplicationHopperModel.CurrentHopperLoadDry.Value, false);
            if (f.RunUpdateLightbarHopperWeightDryMetered) _canMessageService.LightbarSetDryHopperRemaining(ApplicationHopperModel.CurrentHopperLoadMetered.Value, false);
            if (f.RunUpdateLightbarDailyVolumeLiquid) _canMessageService.LightbarSetDailyVolumeLiquid(r.DailyVolumeLiquid.Value, false);
            if (f.RunUpdateLightbarSwathVolumeLiquid) _canMessageService.LightbarSetSwathVolumeLiquid(CurrentStatus.SwathVolumeLiquid.Value, false);
            if (f.RunUpdateLightbarTotalVolumeLiquid) _canMessageService.LightbarSetTotalVolumeLiquid(r.TotalVolumeLiquid.Value, false);
            if (f.RunUpdateLightbarPatternVolumeLiquid) _canMessageService.LightbarSetPatternVolumeLiquid(CurrentStatus.Swathing.PatternLiquidVolume.Value, false);
            if (f.RunUpdateLightbarJobVolumeLiquid) _canMessageService.LightbarSetJobVolumeLiquid(CurrentStatus.JobLiquidVolume.Value, false);
            // The dry gate and dry metered totals share one lightbar readout each.
            if (f.RunUpdateLightbarDailyWeightDryGate) _canMessageService.LightbarSetDailyWeightDry(r.DailyWeightDryGate.Value, false);
            if (f.RunUpdateLightbarDailyWeightDryMetered) _canMessageService.LightbarSetDailyWeightDry(r.DailyWeightDryMetered.Value, false);
            if (f.RunUpdateLightbarSwathWeightDryGate) _canMessageService.LightbarSetSwathWeightDry(CurrentStatus.SwathWeightDryGate.Value, false);
            if (f.RunUpdateLightbarSwathWeightDryMetered) _canMessageService.LightbarSetSwathWeightDry(CurrentStatus.SwathWeightDryMetered.Value, false);
            if (f.RunUpdateLightbarTotalWeightDryGate) _canMessageService.LightbarSetTotalWeightDry(r.TotalWeightDryGate.Value, false);
            if (f.RunUpdateLightbarTotalWeightDryMetered) _canMessageService.LightbarSetTotalWeightDry(r.TotalWeightDryMetered.Value, false);
            if (f.RunUpdateLightbarPatternWeightDryGate) _canMessageService.LightbarSetPatternWeightDry(CurrentStatus.Swathing.PatternDryGateWeight.Value, false);
            if (f.RunUpdateLightbarPatternWeightDryMetered) _canMessageService.LightbarSetPatternWeightDry(CurrentStatus.Swathing.PatternDryMeteredWeight.Value, false);
            if (f.RunUpdateLightbarJobWeightDryGate) _canMessageService.LightbarSetJobWeightDry(CurrentStatus.JobDryGateWeight.Value, false);
            if (f.RunUpdateLightbarJobWeightDryMetered) _canMessageService.LightbarSetJobWeightDry(CurrentStatus.JobDryMeteredWeight.Value, false);

            if (f.RunUpdateLightbarTargetDryGateApplicationRate) _canMessageService.LightbarSetTargetDryGate(CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value, false);
            // The dry flow rate is the meterate estimate in dry metered mode; in every other mode
            // it is the dry gate estimate.
            if (f.RunUpdateLightbarDryFlowRate) _canMessageService.LightbarSetDryFlowRate(mode == E_FlowMode.DryMetered ? CurrentStatus.EstimatedFlowRateMeterate.Value : CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value, false);
            if (f.RunUpdateLightbarDryMeteredTargetTach) _canMessageService.LightbarSetDryMeteredTachRPM(CurrentStatus.CurrentMeterateTachRPMTarget.Value, false);
            if (f.RunUpdateLightbarDryMeteredTargetRotor) _canMessageService.LightbarSetDryMeteredRotorRPM(CurrentStatus.CurrentMeterateRotorRPMTarget.Value, false);
            if (f.RunUpdateLightbarDryMeteredMotorVoltage) _canMessageService.LightbarSetDryMeteredMotorVoltage(CurrentStatus.CurrentMeterateVoltage.Value, false);
            if (f.RunUpdateLightbarDryMeteredActiveState) _canMessageService.LightbarSetDryMeteredActiveState(ApplicationFlowControlDryMeteredModel.MeterateActiveState, false);
            // Base and every speed as CalculateMeterateVoltage takes them.
            bool userValues = ApplicationFlowControlDryMeteredModel.MeterateControl == E_MeterateControl.User;
            // User control sends the user's base and every speed; any other setting sends the
            // calculated ones.
            if (f.RunUpdateLightbarDryMeteredBaseSpeed) _canMessageService.LightbarSetDryMeteredBaseSpeed((userValues ? ApplicationFlowControlDryMeteredModel.UserBaseSpeed : ApplicationFlowControlDryMeteredModel.CalculatedBaseSpeed).Value, false);
            if (f.RunUpdateLightbarDryMeteredEverySpeed) _canMessageService.LightbarSetDryMeteredEverySpeed((userValues ? ApplicationFlowControlDryMeteredModel.UserEverySpeed : ApplicationFlowControlDryMeteredModel.CalculatedEverySpeed).Value, false);

            if (f.RunUpdateLightbarTracking) _canMessageService.LightbarSetGPSBearing(CurrentStatus.TrackingData.RecentHeadingAverage(_configManagerService.TrackingInput).UserValue, false);
            if (f.RunUpdateGeneralStatus)
            {
                // The swath state is read for the current field. The two booleans sent are whether
                // that field is waiting for marks and whether it is waiting for C.
                E_SwathState swathState = CurrentStatus.Swathing.FieldSwathState[CurrentStatus.Swathing.CurrentFieldNumber];
                _canMessageService.LightbarSetGeneralStatus(CurrentStatus.Applying, CurrentStatus.TrackingData.DoubleSpray, swathState == E_SwathState.WaitForMarks, swathState == E_SwathState.WaitForC, false);
            }
            if (f.RunUpdateTime)
            {
                DateTime now = DateTime.UtcNow + CurrentStatus.UTCOffset;
                // The time is sent as four digits in 24-hour form, for example 14:07 as "1407",
                // and the minute (7) is stored so the last minute sent is known.
                _canMessageService.LightbarSetMatrixTimeForProfile(now.ToString("HHmm"), false);
                _lastLightbarTimeMin = now.Minute;
            }
        }

        #endregion Main loop

        #region Receive handlers (FTDI, Falcon uP, display, sniffer, ADS-B)

        /// <summary>
        /// Each handler below only records its data in a StatusChanges entry.
        /// HandleReceivedDeviceStatus applies it on the next main-loop pass, so at most the latest
        /// value per entry is seen there.
        /// </summary>
        private void ReceiveFTDIStatus(E_FTDIStatus status) { CurrentStatus.StatusChanges.FTDIReceivedStatus.SetStatusChange((int)status); }
        private void ReceiveFTDIPowerReset(E_FTDIPowerResetState state) { CurrentStatus.StatusChanges.FTDIReceivedResetState.SetStatusChange((int)state); }
        private void ReceiveFTDIHeartbeat(int aliveSec) { CurrentStatus.StatusChanges.FTDIReceivedHeartbeat.SetStatusChange(aliveSec); }
        private void ReceiveFTDIFirmwareVersionString(string version) { CurrentStatus.StatusChanges.FTDIReceivedVersion.SetStatusChange(version); }
        private void ReceiveFTDIFirmwareVersion(List<int> version)
        {
            // An empty or null version list is ignored and sets no change. A non-empty one is
            // stored as an int array, which HandleReceivedDeviceStatus passes to ToVersionInfo.
            if (version != null && version.Count > 0) CurrentStatus.StatusChanges.FTDIReceivedVersion.SetStatusChange(version.ToArray());
        }
        private void ReceiveFTDICANStatus(string status) { CurrentStatus.StatusChanges.FTDIReceivedCANStatus.SetStatusChange(status); }
        private void ReceiveFTDIDriverVersion(uint version) { CurrentStatus.StatusChanges.FTDIReceivedDriverVersion.SetStatusChange((int)version); }
        private void ReceiveFTDIReadBytes(uint bytes) { CurrentStatus.StatusChanges.FTDIReceivedReadBytes.SetStatusChange((int)bytes); }
        private void ReceiveFTDIDebugString(string text) { CurrentStatus.StatusChanges.FTDIReceiveDebugString.SetStatusChange(text); }
        private void FTDI_Rx_ADSBFilterAckMethod(byte ack) { CurrentStatus.StatusChanges.FTDIReceiveADSBFilteringAck.SetStatusChange(); }
        private void FTDI_Rx_CANFilterAckMethod() { CurrentStatus.StatusChanges.FTDIReceiveCANFilteringAck.SetStatusChange(); }
        private void FTDI_Rx_ADSBCurrentLocationAckMethod() { CurrentStatus.StatusChanges.FTDIReceiveADSBCurrentLocationAck.SetStatusChange(); }
        private void FTDI_Rx_ADSBLatLonDeltaAckMethod() { CurrentStatus.StatusChanges.FTDIReceiveADSBLatLonDeltaAck.SetStatusChange(); }
        private void ReceiveADSBHeartbeat(List<byte> heartbeat) { CurrentStatus.StatusChanges.ADSBReceivedHeartbeat.SetStatusChange(heartbeat); }
        /// <summary>
        /// Traffic reports are added to a list rather than overwriting, unlike the single-value
        /// entries around it.
        /// </summary>
        private void ReceiveADSBTrafficReport(byte[] report) { CurrentStatus.StatusChanges.ADSBReceivedContact.AddToListAndSetStatusChange(report); }
        private void ReceiveSnifferUSBStatus(byte[] b) { CurrentStatus.StatusChanges.SnifferUSBStatusUpdate.SetStatusChange(b); }
        private void ReceiveSnifferErrorStatus(byte[] b) { CurrentStatus.StatusChanges.SnifferErrorStatusUpdate.SetStatusChange(b); }

        private void ReceiveFalconuPAlive() { CurrentStatus.StatusChanges.FalconuPAlive.SetStatusChange(); }
        /// <summary>
        /// The stored true is discarded when applied. It is the arrival of the confirmation that
        /// sets HasKey.
        /// </summary>
        private void ReceiveFalconuPDecoderConfirmation() { CurrentStatus.StatusChanges.FalconuPDecodeConfirm.SetStatusChange(true); }
        private void ReceiveFalconuPHeartbeat(float aliveSec) { CurrentStatus.StatusChanges.FalconuPHeartbeat.SetStatusChange(aliveSec); }
        private void ReceiveFalconuPI2CStatusMethod(byte[] b) { CurrentStatus.StatusChanges.FalconuPI2CStatus.SetStatusChange(b); }
        private void ReceiveFalconuPHardwareVersionMethod(int[] v) { CurrentStatus.StatusChanges.FalconuPHardwareVersion.SetStatusChange(v); }
        private void ReceiveFalconuPFirmwareVersionMethod(int[] v) { CurrentStatus.StatusChanges.FalconuPFirmwareVersion.SetStatusChange(v); }
        /// <summary>
        /// Humidity is accepted from 0 to 100; the voltages and currents below use 0 to 36.
        /// </summary>
        private void ReceiveFalconuPHumidity(float t) { ReceiveFalconuPReading(CurrentStatus.StatusChanges.FalconuPHumidity, "Humidity", t, 0, 100); }
        private void ReceiveFalconuPCOMMVoltage(float t) { ReceiveFalconuPReading(CurrentStatus.StatusChanges.FalconuPCOMMVoltage, "COMM Voltage", t, 0, 36); }
        private void ReceiveFalconuPCOMMCurrent(float t) { ReceiveFalconuPReading(CurrentStatus.StatusChanges.FalconuPCOMMCurrent, "COMM Current", t, 0, 36); }
        private void ReceiveFalconuPSBCVoltage(float t) { ReceiveFalconuPReading(CurrentStatus.StatusChanges.FalconuPSBCVoltage, "SBC Voltage", t, 0, 36); }
        private void ReceiveFalconuPSBCCurrent(float t) { ReceiveFalconuPReading(CurrentStatus.StatusChanges.FalconuPSBCCurrent, "SBC Current", t, 0, 36); }
        private void ReceiveFalconuPDisplayVoltage(float t) { ReceiveFalconuPReading(CurrentStatus.StatusChanges.FalconuPDisplayVoltage, "Display Voltage", t, 0, 36); }
        private void ReceiveFalconuPDisplayCurrent(float t) { ReceiveFalconuPReading(CurrentStatus.StatusChanges.FalconuPDisplayCurrent, "Display Current", t, 0, 36); }
        private void ReceiveFalconuP12V_Voltage(float t) { ReceiveFalconuPReading(CurrentStatus.StatusChanges.FalconuP12V_Voltage, "12V Voltage", t, 0, 36); }
        private void ReceiveFalconuP12V_Current(float t) { ReceiveFalconuPReading(CurrentStatus.StatusChanges.FalconuP12V_Current, "12V Current", t, 0, 36); }
        private void ReceiveFalconuP3_3V_Voltage(float t) { ReceiveFalconuPReading(CurrentStatus.StatusChanges.FalconuP3_3V_Voltage, "3.3V Voltage", t, 0, 36); }
        private void ReceiveFalconuP3_3V_Current(float t) { ReceiveFalconuPReading(CurrentStatus.StatusChanges.FalconuP3_3V_Current, "3.3V Current", t, 0, 36); }
        private void ReceiveFalconuP5V_Voltage(float t) { ReceiveFalconuPReading(CurrentStatus.StatusChanges.FalconuP5V_Voltage, "5V Voltage", t, 0, 36); }
        private void ReceiveFalconuP5V_Current(float t) { ReceiveFalconuPReading(CurrentStatus.StatusChanges.FalconuP5V_Current, "5V Current", t, 0, 36); }

        /// <summary>
        /// The same logging and range check as ReceiveFalconuPGPSVoltage, for the other readings.
        /// </summary>
        private void ReceiveFalconuPReading(StatusChangeDoubleWithValidity change, string name, float t, double min, double max)
        {
            // Every reading is written to the status log before the range check, including ones
            // that are rejected.
            _loggingService.SaveStatusLog(APP_FALCON, name, t.ToString());
            // Both bounds are inclusive. Example: 36.0 is a valid voltage and 36.1 is marked
            // invalid.
            if (t >= min && t <= max)
            {
                change.SetStatusChangeWithValidData(t);
            }
            else
            {
                // An out-of-range reading still raises the change, but as invalid. ApplyReading
                // then sets the validity flag false and keeps the previous value.
                change.SetStatusChangedDuetoInvalidData();
                if (CurrentStatus.TemporaryFentenorTestMode)
                {
                    string st = string.Format("{0} : {1} I2C Error: {2}", (DateTime.UtcNow + CurrentStatus.UTCOffset), name, t - 1000.0);
                    _loggingService.SaveLogFile(st, st);
                }
            }
        }

        private void ReceiveFalconDisplayAlive() { CurrentStatus.StatusChanges.FalconDisplayAlive.SetStatusChange(); }
        private void ReceiveFalconDisplayDecoderConfirmation() { CurrentStatus.StatusChanges.FalconDisplayDecodeConfirm.SetStatusChange(true); }
        private void ReceiveFalconDisplayHeartbeat(object[] heartbeat) { CurrentStatus.StatusChanges.FalconDisplayHeartbeat.SetStatusChange(heartbeat); }
        private void ReceiveFalconDisplayHardwareVersionMethod(int[] v) { CurrentStatus.StatusChanges.FalconDisplayHardware.SetStatusChange(v); }
        private void ReceiveFalconDisplayFirmwareVersionMethod(int[] v) { CurrentStatus.StatusChanges.FalconDisplayFirmware.SetStatusChange(v); }
        /// <summary>
        /// The IO test counts ring events, one per call, whatever count the event carries; the
        /// count itself goes on to ReceiveFalconEncoder.
        /// </summary>
        private void ReceiveFalconEncoderInnerRing(int count) { CurrentStatus.IOTestStatus.InnerRingCount++; ReceiveFalconEncoder(E_DashEncoderKnob.InnerRing, count); }
        private void ReceiveFalconEncoderOuterRing(int count) { CurrentStatus.IOTestStatus.OuterRingCount++; ReceiveFalconEncoder(E_DashEncoderKnob.OuterRing, count); }
        private void ReceiveFalconDisplayEncoderButtonUp() { CurrentStatus.IOTestStatus.EncoderButtonState = E_InputCircuitState.High_OpenCircuit; CurrentStatus.ViewsNeedsUpdate.DiagnosticsIOTest.SetViewNeedsUpdate(); }
        private void ReceiveFalconuPIncrementButtonDown() { CurrentStatus.IOTestStatus.IncState = E_InputCircuitState.IC_LOW; CurrentStatus.ViewsNeedsUpdate.DiagnosticsIOTest.SetViewNeedsUpdate(); }
        private void ReceiveFalconuPIncrementButtonUp() { CurrentStatus.IOTestStatus.IncState = E_InputCircuitState.High_OpenCircuit; CurrentStatus.ViewsNeedsUpdate.DiagnosticsIOTest.SetViewNeedsUpdate(); }
        private void ReceiveFalconuPDecrementButtonDown() { CurrentStatus.IOTestStatus.DecState = E_InputCircuitState.IC_LOW; CurrentStatus.ViewsNeedsUpdate.DiagnosticsIOTest.SetViewNeedsUpdate(); }
        private void ReceiveFalconuPDecrementButtonUp() { CurrentStatus.IOTestStatus.DecState = E_InputCircuitState.High_OpenCircuit; CurrentStatus.ViewsNeedsUpdate.DiagnosticsIOTest.SetViewNeedsUpdate(); }

        /// <summary>
        /// A knob turn becomes the screens' step (IterateTabIndex) and/or value change
        /// (IncDecDataEvent) as the active view allows for that knob; OuterRing is the knob the
        /// rules call RightOrSecondaryOrBottomOrOuter.
        /// </summary>
        private void ReceiveFalconEncoder(E_DashEncoderKnob knob, int count)
        {
            // The ring that moved last is recorded before the view checks, so AllowTabNextView and
            // AllowIncDecView can depend on it.
            _configManagerService.ActiveEncoderRing = knob;
            CurrentStatus.ViewsNeedsUpdate.DiagnosticsIOTest.SetViewNeedsUpdate();
            // The two checks are independent. One turn can both move the tab index and change a
            // value when the active view allows both.
            if (_configManagerService.AllowTabNextView(knob)) _eventAggregator.GetEvent<IterateTabIndex>().Publish(count);
            if (_configManagerService.AllowIncDecView(knob)) _eventAggregator.GetEvent<IncDecDataEvent>().Publish(count);
        }

        private void ReceiveFalconDisplayEncoderButtonDown()
        {
            CurrentStatus.IOTestStatus.EncoderButtonState = E_InputCircuitState.IC_LOW;
            CurrentStatus.ViewsNeedsUpdate.DiagnosticsIOTest.SetViewNeedsUpdate();
            // The click event is published with a null payload and only when the active view
            // allows button clicks; the IO test state is updated either way.
            if (_configManagerService.AllowButtonClickView()) _eventAggregator.GetEvent<ClickButtonEvent>().Publish(null);
        }

        #endregion Receive handlers

        #region Interface methods

        public void ShutdownApplication()
        {
            try
            {
                // The GPS save timer is switched off and the main loop stopped before the
                // application shuts down, so no tick or save runs during shutdown.
                _falconDataService.DeactivateSaveGPSDataTimer();
                _mainTimer?.Stop();
                // Application.Current can be null outside a running WPF application, in which case
                // only the timers are stopped.
                System.Windows.Application.Current?.Shutdown();
            }
            catch (Exception ex)
            {
                string logMessage = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : ShutdownApplication [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }
        }

        public void ShutdownFalcon()
        {
            try
            {
                // The CAN shutdown message is sent before the application closes. If sending
                // throws, the catch logs it and the application is not shut down.
                _canMessageService.SendShutdown();
                ShutdownApplication();
            }
            catch (Exception ex)
            {
                string logMessage = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : ShutdownFalcon [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }
        }

        public void MinimizeApplication()
        {
            if (System.Windows.Application.Current?.MainWindow != null)
                System.Windows.Application.Current.MainWindow.WindowState = System.Windows.WindowState.Minimized;
        }

        public void FTDIReset()
        {
            // Reset is a plain disconnect followed by a connect, with nothing in between.
            _ftdiFunctions.DisconnectDevice();
            _ftdiFunctions.ConnectDevice();
        }

        public void UpdateFTDIFirmware()
        {
            // The version is kept before the device is disconnected. The device stays disconnected
            // until UpdateFTDIFirmwareComplete connects it again.
            PreviousFTDIVesion = _configManagerService.FTDIVersion;
            _ftdiFunctions.DisconnectDevice();
        }

        public void UpdateFTDIFirmwareComplete()
        {
            _ftdiFunctions.ConnectDevice();
            // The version is read again after reconnecting, so it can be compared with
            // PreviousFTDIVesion.
            _configManagerService.GetFTDIVersion();
        }

        public async void UpdateDOFAsync()
        {
            // Cleared before the update starts, so it stays false even if the update throws.
            FAADOFLoadOnStart = false;
            try
            {
                // The update runs on the thread pool. The two flags below are set only when it
                // completes without an exception.
                await Task.Run(() => _configManagerService.UpdateCheckDOFUpdate());
                ReloadObstaclesRequired = true;
                CurrentStatus.RedoObstacleCheck = true;
            }
            catch (Exception ex)
            {
                string logMessage = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : UpdateDOFAsync [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }
        }

        public void ZoomLevelChange(double data)
        {
            // The old zoom is kept in LastZoomLevel, so the loop can tell how far the zoom moved.
            CurrentStatus.LastZoomLevel = CurrentStatus.ZoomLevel;
            CurrentStatus.ZoomLevel = data;
            CurrentStatus.ModelChanges.Zoom.SetModelChanged();
        }

        public (int, int, int) ZoomLevelChangeValue(double data)
        {
            ZoomLevelChange(data);
            // Each size falls back when the engine or method is missing: the airplane and spray
            // sizes keep their current values, and the swath size becomes 0.
            int airplane = EngineInt(RunEngine(_applicationEngine, "CalculateAirplaneSize", data), CurrentStatus.AirplaneSize);
            int spray = EngineInt(RunEngine(_applicationEngine, "CalculateSpraySize", data), (int)CurrentStatus.SpraySize);
            int swath = EngineInt(RunEngine(_applicationEngine, "CalculateSwathSize", data), 0);
            CurrentStatus.AirplaneSize = airplane;
            CurrentStatus.SpraySize = spray;
            return (airplane, spray, swath);
        }

        private static int EngineInt(EngineResult result, int fallback)
        {
            if (result?.ResultData == null) return fallback;
            // Convert.ToInt32 rounds a fractional result to the nearest integer, with halves going
            // to the even one (12.5 gives 12, 13.5 gives 14). A value that cannot convert returns
            // the fallback.
            try { return Convert.ToInt32(result.ResultData); } catch { return fallback; }
        }

        public void WizardResponse(E_MessageDialogResult result) { _eventAggregator.GetEvent<WizardResponse>().Publish(result); }
        public void WizardShortcutResponse(object result) { _eventAggregator.GetEvent<WizardShortcutResponse>().Publish(result); }
        public void WizardSelectionResponse(object result) { _eventAggregator.GetEvent<WizardSelectionResponse>().Publish(result); }

        public void ClearMap()
        {
            // The moving map redraws its paint from the swathing on the next view update.
            CurrentStatus.MovingMapPaintNeedsUpdate = true;
            // Only the redraw is requested; the swathing data itself is not changed.
            CurrentStatus.ViewsNeedsUpdate.FlightDisplayTracking.SetViewNeedsUpdate();
        }

        public void ImportDuplicateOffsetTableResponse(E_ApplicationOffsetImportState result)
        {
            _eventAggregator.GetEvent<ApplicationOffsetImportEvent>().Publish(result);
        }

        public void SetOffset()
        {
            // Only a status change is raised; the loop applies the offset on a later pass.
            CurrentStatus.StatusChanges.FalconAIMMSSetOffset.SetStatusChange();
        }

        public void OffsetConfirmed(bool confirmed)
        {
            // A confirmed offset saves the ApplicationOffsetModel already held, so the offset must
            // have been written into that model beforehand. A refusal changes nothing.
            if (confirmed) ApplicationOffsetChange(ApplicationOffsetModel, true);
        }

        public void WindOffsetRepeated()
        {
            StartAIMMSLegRecording();
        }

        public SLDouble GetDryMeteredBaseSpeed()
        {
            return ApplicationFlowControlDryMeteredModel.CalculatedBaseSpeed;
        }

        public SLDouble GetDryMeteredEverySpeed()
        {
            return ApplicationFlowControlDryMeteredModel.CalculatedEverySpeed;
        }

        public int GetSingleProfileGateOpening()
        {
            return ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds;
        }

        public (bool, string) GetDisplayAgLaserHeight(bool ForSideButton, bool extras = true)
        {
            bool valid = CurrentStatus.AgLaserData.Alive == E_AliveState.Alive;
            // Without a live laser the height reads "---" and valid is false. The two parameters
            // do not affect the result.
            string text = valid ? CurrentStatus.AgLaserData.RawHeight.ToString() : "---";
            return (valid, text);
        }

        public void SelectCOMPortForDevice(int IndexOfChangingCOMPort, E_PortUsers PortUser)
        {
            // The index must be within COMPortDeviceArray. Every call saves the COM port model and
            // raises its change flag.
            DevicesCOMPortModel.COMPortDeviceArray[IndexOfChangingCOMPort].PortUser = PortUser;
            DevicesCOMPortChange(DevicesCOMPortModel, true, false);
        }

        public void SelectDeviceForCOMPort(E_PortUsers Device, E_COMPorts Port)
        {
            // Each device may own one port. Example: if the device is on index 0 and the chosen
            // port is index 2, index 0 is cleared to None and index 2 gets the device, with a save
            // for each.
            for (int i = 0; i < DevicesCOMPortModel.COMPortDeviceArray.Length; i++)
            {
                if (DevicesCOMPortModel.COMPortDeviceArray[i].PortUser == Device) SelectCOMPortForDevice(i, E_PortUsers.None);
                // The port test runs after the device test, so an entry that already holds both
                // the device and the port ends up assigned to the device.
                if (DevicesCOMPortModel.COMPortDeviceArray[i].Port == Port) SelectCOMPortForDevice(i, Device);
            }
        }

        public (bool, string, SLDouble, bool) MicronairMaximum()
        {
            // The Micronair setup holds no maximum rate, so no warning and no maximum are reported.
            return (false, "", new SLDouble("Max RPM", 0, E_ValueUnitTypes.None), false);
        }

        public void DevicesBoomUpdateCountAndChange(DevicesBoomsModel data, int correctCount, bool saveData)
        {
            // Only the active boom's valve list is resized. Example: six valves with a count of
            // four drops the last two; with a count of eight two default valves are added. Without
            // a boom only the change is applied.
            if (data.HasBoom())
            {
                List<BoomValveProfile> valves = data.ActiveBoom().BoomValveProfileList;
                while (valves.Count > correctCount) valves.RemoveAt(valves.Count - 1);
                while (valves.Count < correctCount) valves.Add(new BoomValveProfile());
            }
            DevicesBoomChange(data, saveData, false);
        }

        public void UserValueParameterChangeUpdateAndCorrection(DevicesBoomsModel data, E_NumericDialogType inputType, double InputData, int ValveIndex)
        {
            DevicesBoomChange(data, true, false);
        }

        public void InitializeDirection()
        {
            // Replaces the direction with a new default instance, so no earlier direction data
            // survives.
            CurrentStatus.Direction = new Direction();
        }

        public void ImportDryProfile(string profilePath)
        {
            // The path, name and extension are kept in CurrentStatus. Example: a path ending in
            // Wheat.json stores the name Wheat and the extension .json.
            CurrentStatus.DryProfileImportingPath = profilePath;
            CurrentStatus.DryProfileImportingName = Path.GetFileNameWithoutExtension(profilePath);
            CurrentStatus.DryProfileImportingExtension = Path.GetExtension(profilePath);
            ImportDryProfileContinuation();
        }

        public void ImportDryProfileContinuation()
        {
            try
            {
                // ImportDryProfileContinuation reads only the stored CurrentStatus values, so it
                // imports whatever path was stored last.
                DryProductProfile profile = new DryProductProfile(CurrentStatus.DryProfileImportingName).FromJsonFile<DryProductProfile>(CurrentStatus.DryProfileImportingPath);
                if (profile != null)
                {
                    // A non-null profile is appended and the model saved, with no check for a
                    // profile of the same name already in the list.
                    ApplicationDryGateSingleProfileModel.DryProductProfileList.Add(profile);
                    ApplicationDryGateSingleProfilesChange(ApplicationDryGateSingleProfileModel, true);
                }
            }
            catch (Exception ex)
            {
                string logMessage = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : ImportDryProfileContinuation [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }
        }

        public void ExportDryProfile(DryProductProfile DPP, string filePath)
        {
            try
            {
                DPP.ToJsonFile(filePath);
            }
            catch (Exception ex)
            {
                string logMessage = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : ExportDryProfile [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }
        }

        public void RefreshLogDataUploadStatus()
        {
            LoadLogDataUploadStatus();
        }

        private void LoadLogDataUploadStatus()
        {
            try
            {
                // A null from the data service becomes an empty list, so readers never get null.
                LogDataUploadStatusList = _falconDataService.UpdateLogDataUploadStatusList(LogDataUploadStatusList) ?? new List<LogDataUploadStatus>();
                CurrentStatus.ViewsNeedsUpdate.DataCloud.SetViewNeedsUpdate();
            }
            catch (Exception ex)
            {
                string logMessage = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : LoadLogDataUploadStatus [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }
        }

        public void ExportLogDataNameChange(string data)
        {
            ExportLogDataName = data;
            // Each export setter raises the same DataExport flag.
            CurrentStatus.ModelChanges.DataExport.SetModelChanged();
        }

        public void ExportDataListChange(ObservableCollection<string> data)
        {
            ExportDataList = data;
            CurrentStatus.ModelChanges.DataExport.SetModelChanged();
        }

        public void ExportDataChange(AssignmentData data)
        {
            ExportData = data;
            CurrentStatus.ModelChanges.DataExport.SetModelChanged();
        }

        public void CurrentLogNameGenerator(AssignmentData data)
        {
            // A null job gives an empty name, so the log name then starts with the underscore.
            CurrentJobName = data?.Name ?? "";
            CurrentLogName = FormatLogExportName(CurrentJobName, string.Empty, DateTime.UtcNow + CurrentStatus.UTCOffset);
        }

        private string FormatLogExportName(string name, string suffix, DateTime time)
        {
            // The time part is the two-digit year, month and day, an underscore, then hours,
            // minutes and seconds in 24-hour form, all after the name, the suffix and one
            // underscore.
            return $"{name}{suffix}_{time.ToString("yyMMdd_HHmmss")}";
        }

        public bool DeleteJobLogData()
        {
            try
            {
                List<LogDataDatabase> removeList = new List<LogDataDatabase>();
                // The removal list is filled by the data service but not returned, so only the
                // success flag reaches the caller.
                return _falconDataService.DeleteJobLogDataOnly(JobsAssignmentData.Id, ActiveLogData.Id, ref removeList);
            }
            catch (Exception ex)
            {
                string logMessage = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : DeleteJobLogData [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
                return false;
            }
        }

        public void RestoreJobs()
        {
            // The new name each restore produces is discarded. The list is replaced afterwards, so
            // each restore runs once per call.
            foreach (Guid id in RestoreJobIdList) _falconDataService.ProcessRestoreJob(id, out string newJobName);
            RestoreJobIdList = new List<Guid>();
            LoadInactiveJobList();
        }

        public ObservableCollection<AssignmentData> LoadInactiveJobList()
        {
            ObservableCollection<AssignmentData> jobs = _falconDataService.GetInactiveJobList() ?? new ObservableCollection<AssignmentData>();
            // The names are kept in the order of the data service's collection; InactiveJobList is
            // replaced, not updated in place.
            InactiveJobList = new ObservableCollection<string>(jobs.Select(a => a.Name));
            return jobs;
        }

        public bool AddSinglePatternToJob(Swathing swathing)
        {
            if (swathing == null) return false;
            JobSwathingList.Add(swathing);
            // The added swathing becomes the current one immediately, and the job's change flag
            // tells the loop to react.
            CurrentStatus.Swathing = swathing;
            CurrentStatus.ModelChanges.JobsAssignmentData.SetModelChanged();
            return true;
        }

        public bool ReuseSwathingAddPatternToJob(E_PatternType Pattern)
        {
            // LastOrDefault picks the most recently added swathing with that pattern. With none,
            // false is returned and nothing is added.
            Swathing swathing = JobSwathingList.LastOrDefault(a => a.CurrentPattern == Pattern);
            return swathing != null && AddSinglePatternToJob(swathing);
        }

        public bool UpdateHistoricalCache()
        {
            HistoricalAppliedDataList = new List<HistoricalAppliedData>();
            return true;
        }

        public void JobListChange(ObservableCollection<string> data)
        {
            JobList = data;
        }

        public void HoldListChange(List<Guid> data)
        {
            HoldList = data;
        }

        public void PolygonSelectionChange(IList<Polygon> data)
        {
            // Polygons are added to those already selected, without clearing them or checking for
            // duplicates.
            foreach (Polygon polygon in data) CurrentStatus.Polygons.CurrentPolygons.Add(polygon);
            CurrentStatus.ModelChanges.JobsAssignmentData.SetModelChanged();
        }

        public void SaveAssignmentDataNow()
        {
            _falconDataService.SaveJobData(JobsAssignmentData);
        }

        public bool RunOnePolyPattern(Polygon P, SLDouble SwathWidth, int Index, E_PatternType pattern, out Swathing swathingCW, out Swathing swathingCCW, out int passes)
        {
            // A single polygon is run as a list of one, so it is checked only against itself.
            return RunAllPolyForOnePattern(P, new List<Polygon>() { P }, SwathWidth, Index, pattern, out swathingCW, out swathingCCW, out passes);
        }

        public bool RunAllPolyForOnePattern(Polygon P, List<Polygon> AllPolys, SLDouble SwathWidth, int Index, E_PatternType pattern, out Swathing swathingCW, out Swathing swathingCCW, out int passes)
        {
            swathingCW = null;
            swathingCCW = null;
            passes = 0;
            return false;
        }

        public void IncrementLoadCount()
        {
            ChangeLoadCount(1);
        }

        public void DecrementLoadCount()
        {
            ChangeLoadCount(-1);
        }

        /// <summary>
        /// Adds one load to (or takes one from) the daily and total load counters of the active
        /// flow mode; a counter never goes below zero.
        /// </summary>
        private void ChangeLoadCount(int step)
        {
            // Only the four listed flow modes change a counter. In any other mode nothing is
            // counted, but the model is still saved.
            switch (ApplicationFlowControlModel.FlowMode)
            {
                case E_FlowMode.Liquid:
                    AddLoads(RetentionItemsModel.TotalLoadsLiquid, RetentionItemsModel.DailyLoadsLiquid, step);
                    break;
                case E_FlowMode.DryGate:
                    AddLoads(RetentionItemsModel.TotalLoadsDryGate, RetentionItemsModel.DailyLoadsDryGate, step);
                    break;
                case E_FlowMode.DryMetered:
                    AddLoads(RetentionItemsModel.TotalLoadsDryMetered, RetentionItemsModel.DailyLoadsDryMetered, step);
                    break;
                case E_FlowMode.Fire:
                    AddLoads(RetentionItemsModel.TotalLoadsFire, RetentionItemsModel.DailyLoadsFire, step);
                    break;
            }
            // Every load change is saved immediately.
            RetentionItemsChange(RetentionItemsModel, true);
        }

        private static void AddLoads(SLInt total, SLInt daily, int step)
        {
            // Total and daily are checked separately. Example: total 3, daily 0 and step -1 give
            // total 2 and daily 0.
            if (total.Value + step >= 0) total.Value += step;
            if (daily.Value + step >= 0) daily.Value += step;
        }

        public void LogReplayTimer(bool start, object latLongList)
        {
            // The list is stored whether starting or stopping.
            _latLongList = latLongList;
            if (start) _logReplayTimer.Start();
            else _logReplayTimer.Stop();
        }

        private void LogReplayTimerTick(object sender, EventArgs e)
        {
            CurrentStatus.StatusChanges.LogLoaded.SetStatusChange();
        }

        public bool GetLogReplayPaint()
        {
            // Reports whether replay is running, which is the timer's enabled state.
            return _logReplayTimer != null && _logReplayTimer.IsEnabled;
        }

        public List<Obstacle> GetNearbyObstacleList(double maxlat, double minlat, double maxlon, double minlon)
        {
            // Point obstacles and line obstacles are searched together. Both bounds are inclusive
            // and compared on each obstacle's own Latitude and Longitude.
            return MappingObstaclesModel.FalconObstacleList
                .Concat(MappingObstaclesModel.FalconLineObstacleList)
                .Where(o => o.Latitude.Value <= maxlat && o.Latitude.Value >= minlat && o.Longitude.Value <= maxlon && o.Longitude.Value >= minlon)
                .ToList();
        }

        #endregion Interface methods

        #region Private helpers

        /// <summary>
        /// Half the gate opening, for the half-rate switch.
        /// </summary>
        private int HalfRate(int levelThirtySeconds)
        {
            // Integer division truncates: 45 gives 22.
            return levelThirtySeconds / 2;
        }

        private void SetFlowTargetData(bool boomFlags = true)
        {
            // The target uses the liquid rate with false; SetFlowAppliedData below uses true. Both
            // are tagged with the current tracking data index and the active log's Id.
            FlowTargetData data = new FlowTargetData()
            {
                BaseRate = (float)LiquidApplicationRate(false).Value,
                DataIndex = CurrentStatus.TrackingData.DataIndex,
                BoomFlags = boomFlags,
                LogDataId = ActiveLogData.Id,
            };
            CurrentStatus.DoActions.SaveTargetRate.SetActionNeeded(data);
        }

        private void SetFlowAppliedData()
        {
            FlowAppliedData data = new FlowAppliedData()
            {
                AppliedRate = (float)LiquidApplicationRate(true).Value,
                DataIndex = CurrentStatus.TrackingData.DataIndex,
                LogDataId = ActiveLogData.Id,
            };
            CurrentStatus.DoActions.SaveAppliedRate.SetActionNeeded(data);
        }

        private async void FindNearbyObstaclesAsync()
        {
            // The position is read before the background search, so the box is centered on where
            // the aircraft was when the search started.
            double lat = CurrentStatus.TrackingData.Latitude.Value;
            double lon = CurrentStatus.TrackingData.Longitude.Value;
            // The box reaches 0.01 degrees on each side of the position in both latitude and
            // longitude.
            const double range = 0.01;
            List<Obstacle> found = await Task.Run(() => GetNearbyObstacleList(lat + range, lat - range, lon + range, lon - range));
            foreach (Obstacle ob in found)
            {
                // Results are only ever added, never removed, and an obstacle already present by
                // Id is skipped.
                if (!CurrentStatus.NearbyObstacleList.ContainsKey(ob.Id)) CurrentStatus.NearbyObstacleList.Add(ob.Id, ob);
            }
        }

        private async void SaveMarksFileAsync()
        {
            try
            {
                string tmpSaveLocation = Path.Combine(_appPath, "Files", "Marks", "Marks.json");
                // The marks are copied to a new list on this thread, so the background write does
                // not read CurrentStatus.Marks while it changes.
                List<Mark> marks = CurrentStatus.Marks.ToList();
                await Task.Run(() =>
                {
                    // The previous file is copied to Marks.json.bak, overwriting an older backup,
                    // before the new file is written. RestoreMarkFromBackup reads that backup.
                    if (File.Exists(tmpSaveLocation)) File.Copy(tmpSaveLocation, tmpSaveLocation + ".bak", true);
                    marks.ToJsonFile(tmpSaveLocation);
                });
            }
            catch (Exception ex)
            {
                string logMessage = $"{(DateTime.UtcNow + CurrentStatus.UTCOffset)} : Failed  : SaveMarksFileAsync [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }
        }

        private void RestoreMarkFromBackup(string saveLocation)
        {
            string backup = saveLocation + ".bak";
            // No backup, or a backup that reads as null, leaves an empty list so the marks are
            // never null.
            CurrentStatus.Marks = File.Exists(backup) ? new List<Mark>().FromJsonFile(backup) : null;
            if (CurrentStatus.Marks == null) CurrentStatus.Marks = new List<Mark>();
        }

        private void ReloadAndAppendLogApplicationData(List<LogDataExportInfo> logDataList)
        {
            foreach (LogDataExportInfo info in logDataList)
            {
                // Each export entry is reloaded by its job name. A name that loads nothing is
                // skipped.
                AssignmentData data = _falconDataService.LoadDataForExportByName(info.JobName);
                if (data != null) UpdateSwathingKeyFeaturesList(data);
            }
        }

        private void SetFieldMidPoint(int field)
        {
            // Only the current field number is set.
            CurrentStatus.Swathing.CurrentFieldNumber = field;
        }

        private double SetPolygonVRRates()
        {
            return GetActualSwathWidth(false).Value;
        }

        private void ThreadedCreateAIMMSPoly()
        {
            CurrentStatus.Polygons.CurrentPolygons.Add(CurrentStatus.AIMMSData.ReciprocalExclusion);
        }

        private void ClearPaintStripsForDoubleSpray()
        {
            NextDoubleSprayFieldIndexToTry = 0;
            NextDoubleSpraySwathIndexToTry = 0;
        }

        /// <summary>
        /// True when segment p1-q1 crosses segment p2-q2 (orientation test on lat/lon).
        /// </summary>
        private bool doIntersect(LocationPoint p1, LocationPoint q1, LocationPoint p2, LocationPoint q2)
        {
            // Orientation gives 0 for collinear points and 1 or 2 for the two turn directions. The
            // segments cross when each one's endpoints lie on different sides of the other.
            int o1 = Orientation(p1, q1, p2);
            int o2 = Orientation(p1, q1, q2);
            int o3 = Orientation(p2, q2, p1);
            int o4 = Orientation(p2, q2, q1);
            if (o1 != o2 && o3 != o4) return true;
            // The collinear cases catch segments that touch or overlap, for example one endpoint
            // lying on the other segment.
            if (o1 == 0 && OnSegment(p1, p2, q1)) return true;
            if (o2 == 0 && OnSegment(p1, q2, q1)) return true;
            if (o3 == 0 && OnSegment(p2, p1, q2)) return true;
            if (o4 == 0 && OnSegment(p2, q1, q2)) return true;
            return false;
        }

        private static int Orientation(LocationPoint p, LocationPoint q, LocationPoint r)
        {
            // Longitude acts as x and latitude as y. Example: p at (0,0), q at (0,1), r at (1,1)
            // in (lat, lon) give 1·1 − 0·0 = 1, so the result is 1.
            double val = (q.Longitude - p.Longitude) * (r.Latitude - q.Latitude) - (q.Latitude - p.Latitude) * (r.Longitude - q.Longitude);
            if (val == 0) return 0;
            return (val > 0) ? 1 : 2;
        }

        private static bool OnSegment(LocationPoint p, LocationPoint q, LocationPoint r)
        {
            // Checks only that q lies within the bounding box of p and r. It decides whether q is
            // on the segment only when the three points are already collinear.
            return q.Latitude <= Math.Max(p.Latitude, r.Latitude) && q.Latitude >= Math.Min(p.Latitude, r.Latitude)
                && q.Longitude <= Math.Max(p.Longitude, r.Longitude) && q.Longitude >= Math.Min(p.Longitude, r.Longitude);
        }

        /// <summary>
        /// The job switch shared by JobsAssignmentDataChange, CreateNewJobPattern and
        /// JobsWithLogsAssignmentDataChange; withLogs also reloads the job's swathing key features.
        /// </summary>
        private bool JobsAssignmentDataChange(AssignmentData data, bool saveData, bool withLogs)
        {
            // Without saveData the result stays true unless something throws. With it, the data
            // service's result is returned.
            bool success = true;
            try
            {
                // JobsAssignmentData is set before data.Id is read. With a null job it becomes
                // null, the next line throws, and false is returned.
                JobsAssignmentData = data;
                ActiveJobId = data.Id;
                CurrentJobName = data.Name;
                if (saveData) success = _falconDataService.SaveJobData(data);
                if (withLogs) UpdateSwathingKeyFeaturesList(data);
                CurrentStatus.ModelChanges.JobsAssignmentData.SetModelChanged();
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Success  : JobsAssignmentDataChange [" + data + "].";
            }
            catch (Exception ex)
            {
                success = false;
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : JobsAssignmentDataChange [" + data + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
            return success;
        }

        /// <summary>
        /// The swath number shown to the pilot: swath 0 is shown as 1, so the numbers never show
        /// zero; the header tells whether the line has been painted.
        /// </summary>
        public string FieldCurrentSwathNumberText(bool HasPaint, int Field, out E_LightBarSwathNumberHeader header, out int tmpNonZeroCurrentSwathNumber, out int tmpNonZeroCurrentSwathNumberRelative, bool Absolute = true)
        {
            // Example: swath 0 becomes 1 with the Right header, and swath −3 stays −3 with the
            // Left header and shows as "3". The shown value is never zero.
            int number = CurrentStatus.Swathing.FieldCurrentSwathNumber[Field];
            int relative = CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[Field];
            tmpNonZeroCurrentSwathNumber = number >= 0 ? number + 1 : number;
            tmpNonZeroCurrentSwathNumberRelative = relative >= 0 ? relative + 1 : relative;
            int shown = Absolute ? tmpNonZeroCurrentSwathNumber : tmpNonZeroCurrentSwathNumberRelative;
            header = shown < 0 ? E_LightBarSwathNumberHeader.Left : (shown > 0 ? E_LightBarSwathNumberHeader.Right : E_LightBarSwathNumberHeader.None);
            // A painted line gets a leading asterisk, for example "*4".
            return (HasPaint ? "*" : "") + Math.Abs(shown).ToString();
        }

        /// <summary>
        /// Moves every line of the current field by the applied application offset, in the offset
        /// direction.
        /// </summary>
        private void ShiftPattern()
        {
            // Every line of the current field moves by the same offset and direction. Calling this
            // again shifts the lines again from their new positions.
            int field = CurrentStatus.Swathing.CurrentFieldNumber;
            double offset = CurrentStatus.ApplicationOffsetData.Offset.Value;
            double direction = CurrentStatus.ApplicationOffsetData.OffsetDirection.Value;
            foreach (SwathLine line in CurrentStatus.Swathing.FieldSwathLines[field])
            {
                (SLDouble aLat, SLDouble aLon) = TrackingData.TrackingShiftHaversine(line.A_Latitude.Value, line.A_Longitude.Value, offset, direction);
                (SLDouble bLat, SLDouble bLon) = TrackingData.TrackingShiftHaversine(line.B_Latitude.Value, line.B_Longitude.Value, offset, direction);
                // The shifted values are copied into the lines' existing objects, so anything
                // already holding a line sees the new position.
                line.A_Latitude.Value = aLat.Value;
                line.A_Longitude.Value = aLon.Value;
                line.B_Latitude.Value = bLat.Value;
                line.B_Longitude.Value = bLon.Value;
            }
        }

        #endregion Private helpers
    }
}
