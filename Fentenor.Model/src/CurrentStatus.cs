/*
 * Holds the program's shared runtime state as plain auto-properties with no logic of their own.
 * The static members sit above every instance: all CurrentStatus objects read and write the same
 * value. Each instance member gets its starting value from an initializer when the instance is
 * built, and is then changed directly by whichever code holds that instance. Because status
 * objects, lists and dictionaries are reference types, every reader of one instance sees the same
 * objects. Only the members without an initializer start empty: MidPoint, HomePin and SourceLog
 * start null, the DateTime members start at DateTime.MinValue, and the enum members without an
 * initializer start at their enum's 0 value.
 */
using System;
using System.Collections.Generic;
using Fentenor.Enums;
using Fentenor.Units;

namespace Fentenor.Model
{
    /// <summary>
    /// The program's live state: one instance is held by the main control service and read by
    /// every view model; the few static members are read where no instance is at hand.
    /// Built from its callers; each member has the type its callers give it.
    /// </summary>
    public class CurrentStatus
    {
        #region Static
        /// <summary>
        /// Added to DateTime.UtcNow wherever the program takes the time.
        /// </summary>
        public static TimeSpan UTCOffset { get; set; } = TimeSpan.Zero;
        /// <summary>
        /// Starts false and, being static, is shared by every CurrentStatus instance and every
        /// thread that reads it.
        /// </summary>
        public static bool TemporaryLogAll { get; set; } = false;
        /// <summary>
        /// Three version words read from the FTDI version reply.
        /// </summary>
        public static int[] FalconFirmwareVersion { get; set; } = new int[3];
        /// <summary>
        /// Static like the members around it, so one value serves the whole process; it starts at 0
        /// until something sets it.
        /// </summary>
        public static int FF_Type { get; set; } = 0;
        public static bool PrimaryPulsesOkay { get; set; } = false;
        /// <summary>
        /// A byte, so it holds only 0 to 255; an unchecked increment from 255 wraps back to 0.
        /// </summary>
        public static byte SessionID { get; set; } = 0;

        /// <summary>
        /// Named by MainControlService.GuidanceAndGotoPattern with using static; it uses no member of it.
        /// </summary>
        public static class SwathingInfo
        {
        }
        #endregion Static

        #region Status objects
        /// <summary>
        /// These four objects are created together with the instance. Assigning a new object
        /// through a setter changes what later readers get, but code that kept the old reference
        /// goes on using the old object.
        /// </summary>
        public DoActions DoActions { get; set; } = new DoActions();
        public StatusChanges StatusChanges { get; set; } = new StatusChanges();
        public ViewsNeedsUpdate ViewsNeedsUpdate { get; set; } = new ViewsNeedsUpdate();
        public ModelChanges ModelChanges { get; set; } = new ModelChanges();

        /// <summary>
        /// Every status object below is created up front, so a read such as ADSBStatus followed by
        /// a member access needs no null check unless some caller assigns null.
        /// </summary>
        public ADSBStatus ADSBStatus { get; set; } = new ADSBStatus();
        public AIMMSCPSStatus AIMMSCPSStatus { get; set; } = new AIMMSCPSStatus();
        /// <summary>
        /// The Updating copies are separate instances of the same types as the live ones. Writing
        /// to the updating object therefore leaves the live object unchanged until a caller copies
        /// or swaps them.
        /// </summary>
        public AIMMSCPSStatus UpdatingAIMMSCPSStatus { get; set; } = new AIMMSCPSStatus();
        public AIMMSIRSStatus AIMMSIRSStatus { get; set; } = new AIMMSIRSStatus();
        public AIMMSIRSStatus UpdatingAIMMSIRSStatus { get; set; } = new AIMMSIRSStatus();
        public AIMMSData AIMMSData { get; set; } = new AIMMSData();
        public AgLaserData AgLaserData { get; set; } = new AgLaserData();
        public AirRepairGateStatus AirRepairGateStatus { get; set; } = new AirRepairGateStatus();
        public ApplicationOffsetData ApplicationOffsetData { get; set; } = new ApplicationOffsetData();
        public ApplicationOffsetStatus ApplicationOffsetStatus { get; set; } = new ApplicationOffsetStatus();
        public CanadianLegalLandDescription CanadianLegalLandDescription { get; set; } = new CanadianLegalLandDescription();
        public CloudStatus CloudStatus { get; set; } = new CloudStatus();
        public Direction Direction { get; set; } = new Direction();
        public FTDIStatus FTDIStatus { get; set; } = new FTDIStatus();
        public FalconDisplayStatus FalconDisplayStatus { get; set; } = new FalconDisplayStatus();
        public FalconLiquidStatus FalconLiquidStatus { get; set; } = new FalconLiquidStatus();
        public FalconuPStatus FalconuPStatus { get; set; } = new FalconuPStatus();
        public GIUStatus GIUStatus { get; set; } = new GIUStatus();
        public IOTestStatus IOTestStatus { get; set; } = new IOTestStatus();
        public IntelliFlowStatus IntelliFlowStatus { get; set; } = new IntelliFlowStatus();
        public LegacyIntelliFlowStatus LegacyIntelliFlowStatus { get; set; } = new LegacyIntelliFlowStatus();
        public LightbarStatus LightbarStatus { get; set; } = new LightbarStatus();
        public MicronairData MicronairData { get; set; } = new MicronairData();
        public Polygons Polygons { get; set; } = new Polygons();
        public SRecLoading SRecLoading { get; set; } = new SRecLoading();
        public SnifferStatus SnifferStatus { get; set; } = new SnifferStatus();
        public SoftwareStatus SoftwareStatus { get; set; } = new SoftwareStatus();
        public Swathing Swathing { get; set; } = new Swathing();
        public SwathingResults SwathingResults { get; set; } = new SwathingResults();
        public TLElectricGateStatus TLElectricGateStatus { get; set; } = new TLElectricGateStatus();
        public TrackingData TrackingData { get; set; } = new TrackingData();
        public TranslandFireIIData TranslandFireIIData { get; set; } = new TranslandFireIIData();
        public PolyPatternAnalysisResults polyPatternAnalysisResults { get; set; } = new PolyPatternAnalysisResults();
        public DryGatePreparation LastDryGatePreparation { get; set; } = new DryGatePreparation();
        /// <summary>
        /// Created with the instance like the status objects above, so the same manager is shared
        /// by every reader of this CurrentStatus.
        /// </summary>
        public WarningIdManager warningManager { get; set; } = new WarningIdManager();
        public Product Product { get; set; } = new Product();
        #endregion Status objects

        #region Job and program state
        /// <summary>
        /// Only MainJobStatus is given an explicit start, Idle. The enum members that follow start
        /// at their enum's 0 value, whichever member that happens to be.
        /// </summary>
        public E_MainJobStatus MainJobStatus { get; set; } = E_MainJobStatus.Idle;
        public E_FlightMode CurrentFlightMode { get; set; }
        public E_FerryingType CurrentFerryingType { get; set; }
        public E_FlightMode MappingGuidanceSummarySelection { get; set; }
        public E_FlowController Connected { get; set; }
        public E_FalconuPExtCANDataSourceForSetup CANDataSource { get; set; }
        public E_CalculatorType CalculatorType { get; set; }
        public E_CalculatorUnitConversionType CalculatorUnitConversionType { get; set; }
        public E_IMUEditSection CurrentIMUEditView { get; set; }
        public E_MeterateActiveState LastMeterateActiveState { get; set; }
        public E_MeterateRPM_Error MeterateRPM_Error { get; set; }
        public E_DroppingObstacleLine DroppingObstacleLine { get; set; }
        public E_ObstacleSnoozeState ObstacleSnoozeState { get; set; }
        public E_NewWaypointState NewWaypointState { get; set; }
        public E_PinType NewWaypointType { get; set; }

        /// <summary>
        /// Every flag in this group starts false, so each one reads as off until some code sets it.
        /// </summary>
        public bool Applying { get; set; } = false;
        public bool AutoDispersalToleranceEnabled { get; set; } = false;
        public bool CAN_Enabled { get; set; } = false;
        public bool DryHalfRate { get; set; } = false;
        public bool LastDryHalfRate { get; set; } = false;
        public bool FalconGateBoomFlowing { get; set; } = false;
        public bool HopperMeteredLoading { get; set; } = false;
        public bool InDisplayDimmingReversion { get; set; } = false;
        public bool InMeterateCal { get; set; } = false;
        public bool MovingMapPaintNeedsUpdate { get; set; } = false;
        public bool OfferToClearTrim { get; set; } = false;
        public bool PolygonPatternCWAB { get; set; } = false;
        public bool RedoObstacleCheck { get; set; } = false;
        public bool SingleProfileGateLevelChanged { get; set; } = false;
        public bool SwappedLeftRight { get; set; } = false;
        public bool TLEGInNonDryMode { get; set; } = false;
        public bool TemporaryFentenorTestMode { get; set; } = false;

        /// <summary>
        /// The counters here start at 0 unless noted, except that SpraySize is a double among the
        /// ints.
        /// </summary>
        public int AddingToSingleProfileIndex { get; set; } = 0;
        public int AirplaneSize { get; set; } = 0;
        public double SpraySize { get; set; } = 0;
        public int CurrentVRTargetLevel { get; set; } = 0;
        public int FalconHopperPulseCount { get; set; } = 0;
        public int IF2HopperPulseCount { get; set; } = 0;
        public int ReabeHopperPulseCount { get; set; } = 0;
        public int GotoSinglePolyIndex { get; set; } = 0;
        public int LastCurrentGateLevelToLightbar { get; set; } = 0;
        public int LastTargetGateLevelToLightbar { get; set; } = 0;
        public int LastManualTrimToLightbar { get; set; } = 0;
        public int LastLightbarAOILED { get; set; } = 0;
        public int LastLightbarGuidanceLED { get; set; } = 0;
        public int LastLightbarXTrackLED { get; set; } = 0;
        public int LastMeterateVoltage { get; set; } = 0;
        /// <summary>
        /// MeterCalIndexUnderTest starts at -1, as do ReturnedMarkNumber and the two SelectedFalcon
        /// indexes below. That value lies below every zero-based list index, while the other
        /// counters start at 0.
        /// </summary>
        public int MeterCalIndexUnderTest { get; set; } = -1;
        public int PolygonPatternQuickTrackXSwaths { get; set; } = 0;
        public int PolygonPatternSelectedPolygon { get; set; } = 0;
        public int ReturnedMarkNumber { get; set; } = -1;
        public int SelectedFalconLineObstacle { get; set; } = -1;
        public int SelectedFalconPointObstacle { get; set; } = -1;
        public int SingleProfileChangedGateLevel { get; set; } = 0;
        /// <summary>
        /// Starts at int.MaxValue, the largest int; an unchecked increment from there wraps to
        /// int.MinValue.
        /// </summary>
        public int SwathVolWtSwathNumber { get; set; } = int.MaxValue;
        public int LastPaintTimeForTotalAreaTime { get; set; } = 0;
        public int LastPaintTimeForVolume { get; set; } = 0;
        /// <summary>
        /// XORed with the day number in the test-mode code check. Drawn at random for each run, so
        /// no fixed code passes that check.
        /// </summary>
        public int RandomKey { get; set; } = new Random().Next();

        public double LastObstacleCheckAltitude { get; set; } = 0;
        public double LastObstacleCheckLatRad { get; set; } = 0;
        public double LastObstacleCheckLonRad { get; set; } = 0;
        /// <summary>
        /// Starts at negative infinity, which compares below every finite heading. Arithmetic keeps
        /// it infinite: -infinity + 360 is still -infinity, and subtracting it from itself gives
        /// NaN.
        /// </summary>
        public double ReturnedMarkHeadingDeg { get; set; } = double.NegativeInfinity;
        public double ReversionDisplayDimmming { get; set; } = 0;
        public double TestDouble { get; set; } = 0;
        public double ZoomLevel { get; set; } = 0;
        public double LastZoomLevel { get; set; } = 0;

        /// <summary>
        /// Every string here starts empty rather than null, so Length and string methods can be
        /// called on them before anything is assigned.
        /// </summary>
        public string DryProfileImportingExtension { get; set; } = "";
        public string DryProfileImportingName { get; set; } = "";
        public string DryProfileImportingPath { get; set; } = "";
        public string GPSInitializationString { get; set; } = "";
        public string GuidingPolyText { get; set; } = "";
        public string NewWaypointName { get; set; } = "";
        public string NoticeChangedText { get; set; } = "";

        /// <summary>
        /// None of these timestamps has an initializer, so each starts at DateTime.MinValue. The
        /// time elapsed since any of them is then very large until it is first set.
        /// </summary>
        public DateTime DisplayDimmingReversionStartTime { get; set; }
        public DateTime LastADSBObstacleWarningCalculation { get; set; }
        public DateTime LastFlightDisplayUpdate { get; set; }
        public DateTime LastHopperSave { get; set; }
        public DateTime LastRetentionSave { get; set; }
        public DateTime LastObstacleCheck { get; set; }
        public DateTime NonMovingObstacleCheck { get; set; }
        public DateTime ObstactleSnoozeClick { get; set; }
        public DateTime ObstactleSnoozeEnd { get; set; }
        public DateTime StartPaintTime { get; set; }

        /// <summary>
        /// LastMark, ReturnedMarkLocation and CurrentPaint start as new empty objects. MidPoint and
        /// HomePin have no initializer and start null, so code that reads them must check for null
        /// first.
        /// </summary>
        public Mark LastMark { get; set; } = new Mark();
        public LocationPoint ReturnedMarkLocation { get; set; } = new LocationPoint();
        public LocationPoint MidPoint { get; set; }
        public SwathLine CurrentPaint { get; set; } = new SwathLine();
        public GeneralPin HomePin { get; set; }

        /// <summary>
        /// The decode tables sent to the device with SendDecode (eight rows of eight bytes and
        /// eight bytes); their values are not known here, so they start empty.
        /// </summary>
        public byte[,] PayloadDecodeActualPayload { get; set; } = new byte[8, 8];
        /// <summary>
        /// Eight bytes, all zero until filled, beside the 8 by 8 table above; indexes 0 to 7 are
        /// valid.
        /// </summary>
        public byte[] PayloadDecoder { get; set; } = new byte[8];
        /// <summary>
        /// No initializer, so this array is null until a caller assigns one of whatever length it
        /// needs.
        /// </summary>
        public E_TrackingDataSource[] SourceLog { get; set; }
        /// <summary>
        /// Holds 20 flags, all false, at indexes 0 to 19; index 20 throws IndexOutOfRangeException.
        /// </summary>
        public bool[] DryGateCalibrationEditedLine { get; set; } = new bool[20];
        #endregion Job and program state

        #region Lists
        /// <summary>
        /// Both dictionaries are keyed by Guid. Add with a key that is already present throws
        /// ArgumentException, while assigning through the indexer replaces the stored entry.
        /// </summary>
        public Dictionary<Guid, ADSBContact> ADSBContactList { get; set; } = new Dictionary<Guid, ADSBContact>();
        public Dictionary<Guid, Obstacle> NearbyObstacleList { get; set; } = new Dictionary<Guid, Obstacle>();
        /// <summary>
        /// Starts as an empty list; nothing here keeps it in any sort order.
        /// </summary>
        public List<IWarningContact> sortedContacts { get; set; } = new List<IWarningContact>();
        public List<LightbarADSBWarningPoint> _newLightbarADSBWarningPointList { get; set; } = new List<LightbarADSBWarningPoint>();
        public List<Guid> ActivePolyList { get; set; } = new List<Guid>();
        public List<string> BoomValveReduceSwathByPercentNeedsAttentionList { get; set; } = new List<string>();
        public List<LocationPoint> ClosePoints { get; set; } = new List<LocationPoint>();
        public List<Mark> Marks { get; set; } = new List<Mark>();
        public List<bool> MultiB2BFieldFinished { get; set; } = new List<bool>();
        public List<Swathing> TmpSwathingList { get; set; } = new List<Swathing>();
        public List<DryProduct> VariableRateSelectedProductList { get; set; } = new List<DryProduct>();
        /// <summary>
        /// This list and the next start with four IC_UNDEFINED entries, so indexes 0 to 3 can be
        /// read or overwritten at once; index 4 throws until more entries are added.
        /// </summary>
        public List<E_InputCircuitState> PilotInputCircuitStateList { get; set; } = new List<E_InputCircuitState> { E_InputCircuitState.IC_UNDEFINED, E_InputCircuitState.IC_UNDEFINED, E_InputCircuitState.IC_UNDEFINED, E_InputCircuitState.IC_UNDEFINED };
        public List<E_InputCircuitState> ValveFeedbackCircuitStateList { get; set; } = new List<E_InputCircuitState> { E_InputCircuitState.IC_UNDEFINED, E_InputCircuitState.IC_UNDEFINED, E_InputCircuitState.IC_UNDEFINED, E_InputCircuitState.IC_UNDEFINED };
        /// <summary>
        /// The List constructor copies a fresh four-element array, so the list starts with four
        /// entries, each E_BoomValveState's 0 value.
        /// </summary>
        public List<E_BoomValveState> SimulatorInputFlowStateList { get; set; } = new List<E_BoomValveState>(new E_BoomValveState[4]);
        #endregion Lists

        #region Values with units
        /// <summary>
        /// Each value is built from a label string, a starting number and an E_ValueUnitTypes
        /// member, and every starting number in this group is 0 except DisplayDimming's.
        /// </summary>
        public SLDouble ApplicationOffsetTestHeight { get; set; } = new SLDouble("Test Height", 0, E_ValueUnitTypes.LengthMedium);
        public SLDouble ApplicationOffsetTestWind { get; set; } = new SLDouble("Test Wind", 0, E_ValueUnitTypes.SpeedFast);
        public SLDouble CurrentMeterateRotorRPMTarget { get; set; } = new SLDouble("Target Rotor", 0, E_ValueUnitTypes.RPM);
        public SLDouble CurrentMeterateTachRPMTarget { get; set; } = new SLDouble("Target Tach", 0, E_ValueUnitTypes.RPM);
        public SLDouble CurrentMeterateVoltage { get; set; } = new SLDouble("Meterate Voltage", 0, E_ValueUnitTypes.Voltage);
        /// <summary>
        /// The only value here that starts at 100, and the only one built with the longer argument
        /// list: two E_ValueLimitType.None, then 0, 100 and 1.
        /// </summary>
        public SLDouble DisplayDimming { get; set; } = new SLDouble("Display Dimming", 100, E_ValueUnitTypes.Percent, E_ValueLimitType.None, E_ValueLimitType.None, 0, 100, 1);
        public SLDouble DistanceToEdge { get; set; } = new SLDouble("Distance To Edge", 0, E_ValueUnitTypes.LengthMedium);
        public SLDouble TimeToEdge { get; set; } = new SLDouble("Time To Edge", 0, E_ValueUnitTypes.TimeShortDuration);
        /// <summary>
        /// The latitude and longitude values, here and for the new waypoint, use
        /// E_ValueUnitTypes.None. They are tagged with no unit, unlike the lengths, speeds and
        /// volumes around them.
        /// </summary>
        public SLDouble DroppedLineStartLatitude { get; set; } = new SLDouble("Latitude", 0, E_ValueUnitTypes.None);
        public SLDouble DroppedLineStartLongitude { get; set; } = new SLDouble("Longitude", 0, E_ValueUnitTypes.None);
        public SLDouble NewWaypointLatitude { get; set; } = new SLDouble("Latitude", 0, E_ValueUnitTypes.None);
        public SLDouble NewWaypointLongitude { get; set; } = new SLDouble("Longitude", 0, E_ValueUnitTypes.None);
        public SLDouble EstimatedFlowRateMeterate { get; set; } = new SLDouble("Estimated Flow Rate", 0, E_ValueUnitTypes.DryFlowRate);
        public SLDouble JobArea { get; set; } = new SLDouble("Job Area", 0, E_ValueUnitTypes.Area);
        public SLDouble JobTime { get; set; } = new SLDouble("Job Time", 0, E_ValueUnitTypes.TimeLongDuration);
        public SLDouble JobLiquidVolume { get; set; } = new SLDouble("Job Liquid Volume", 0, E_ValueUnitTypes.LiquidVolume);
        public SLDouble JobDryGateWeight { get; set; } = new SLDouble("Job Dry Gate Weight", 0, E_ValueUnitTypes.DryWeight);
        public SLDouble JobDryMeteredWeight { get; set; } = new SLDouble("Job Dry Metered Weight", 0, E_ValueUnitTypes.DryWeight);
        public SLDouble PolygonPatternSwathWidth { get; set; } = new SLDouble("Swath Width", 0, E_ValueUnitTypes.LengthMedium);
        /// <summary>
        /// Liquid volume, dry gate weight and dry metered weight each come in three values: the
        /// current swath and the two swaths before it (Minus1, Minus2). All nine start at 0.
        /// </summary>
        public SLDouble SwathVolumeLiquid { get; set; } = new SLDouble("Swath Liquid Volume", 0, E_ValueUnitTypes.LiquidVolume);
        public SLDouble SwathMinus1VolumeLiquid { get; set; } = new SLDouble("Swath -1 Liquid Volume", 0, E_ValueUnitTypes.LiquidVolume);
        public SLDouble SwathMinus2VolumeLiquid { get; set; } = new SLDouble("Swath -2 Liquid Volume", 0, E_ValueUnitTypes.LiquidVolume);
        public SLDouble SwathWeightDryGate { get; set; } = new SLDouble("Swath Dry Gate Weight", 0, E_ValueUnitTypes.DryWeight);
        public SLDouble SwathMinus1WeightDryGate { get; set; } = new SLDouble("Swath -1 Dry Gate Weight", 0, E_ValueUnitTypes.DryWeight);
        public SLDouble SwathMinus2WeightDryGate { get; set; } = new SLDouble("Swath -2 Dry Gate Weight", 0, E_ValueUnitTypes.DryWeight);
        public SLDouble SwathWeightDryMetered { get; set; } = new SLDouble("Swath Dry Metered Weight", 0, E_ValueUnitTypes.DryWeight);
        public SLDouble SwathMinus1WeightDryMetered { get; set; } = new SLDouble("Swath -1 Dry Metered Weight", 0, E_ValueUnitTypes.DryWeight);
        public SLDouble SwathMinus2WeightDryMetered { get; set; } = new SLDouble("Swath -2 Dry Metered Weight", 0, E_ValueUnitTypes.DryWeight);
        #endregion Values with units
    }
}
