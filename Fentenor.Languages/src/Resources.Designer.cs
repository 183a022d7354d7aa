namespace Fentenor.Languages {


    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal partial class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Fentenor.Languages.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string Advanced_Message_EnterUnlockCode {
            get {
                return ResourceManager.GetString("Advanced_Message_EnterUnlockCode", resourceCulture);
            }
        }
        
        internal static string Advanced_Message_UpdateFalconSoftware {
            get {
                return ResourceManager.GetString("Advanced_Message_UpdateFalconSoftware", resourceCulture);
            }
        }
        
        internal static string Advanced_Message_UpdatesFailed {
            get {
                return ResourceManager.GetString("Advanced_Message_UpdatesFailed", resourceCulture);
            }
        }
        
        internal static string Advanced_Name_FlyingSpeedThreshold {
            get {
                return ResourceManager.GetString("Advanced_Name_FlyingSpeedThreshold", resourceCulture);
            }
        }
        
        internal static string Advanced_Text_ZipFileType {
            get {
                return ResourceManager.GetString("Advanced_Text_ZipFileType", resourceCulture);
            }
        }
        
        internal static string AIMMS_Text__mph_ {
            get {
                return ResourceManager.GetString("AIMMS_Text_(mph)", resourceCulture);
            }
        }
        
        internal static string AIMMS_Text_AIRSPEED {
            get {
                return ResourceManager.GetString("AIMMS_Text_AIRSPEED", resourceCulture);
            }
        }
        
        internal static string AIMMS_Text_Altitude_ft_ {
            get {
                return ResourceManager.GetString("AIMMS_Text_Altitude(ft)", resourceCulture);
            }
        }
        
        internal static string AIMMS_Text_CrossTrack {
            get {
                return ResourceManager.GetString("AIMMS_Text_CrossTrack", resourceCulture);
            }
        }
        
        internal static string AIMMS_Text_Horizontal {
            get {
                return ResourceManager.GetString("AIMMS_Text_Horizontal", resourceCulture);
            }
        }
        
        internal static string AIMMS_Text_LEFTYAW {
            get {
                return ResourceManager.GetString("AIMMS_Text_LEFTYAW", resourceCulture);
            }
        }
        
        internal static string AIMMS_Text_MaintainAltitudeHeading {
            get {
                return ResourceManager.GetString("AIMMS_Text_MaintainAltitudeHeading", resourceCulture);
            }
        }
        
        internal static string AIMMS_Text_OnTrack {
            get {
                return ResourceManager.GetString("AIMMS_Text_OnTrack", resourceCulture);
            }
        }
        
        internal static string AIMMS_Text_PlusMinus08mph {
            get {
                return ResourceManager.GetString("AIMMS_Text_PlusMinus08mph", resourceCulture);
            }
        }
        
        internal static string AIMMS_Text_PlusMinus12mph {
            get {
                return ResourceManager.GetString("AIMMS_Text_PlusMinus12mph", resourceCulture);
            }
        }
        
        internal static string AIMMS_Text_PlusMinus18mph {
            get {
                return ResourceManager.GetString("AIMMS_Text_PlusMinus18mph", resourceCulture);
            }
        }
        
        internal static string AIMMS_Text_PlusMinus1mph {
            get {
                return ResourceManager.GetString("AIMMS_Text_PlusMinus1mph", resourceCulture);
            }
        }
        
        internal static string AIMMS_Text_Results {
            get {
                return ResourceManager.GetString("AIMMS_Text_Results", resourceCulture);
            }
        }
        
        internal static string AIMMS_Text_RIGHTYAW {
            get {
                return ResourceManager.GetString("AIMMS_Text_RIGHTYAW", resourceCulture);
            }
        }
        
        internal static string AIMMS_Text_StartDiagnosticSetup {
            get {
                return ResourceManager.GetString("AIMMS_Text_StartDiagnosticSetup", resourceCulture);
            }
        }
        
        internal static string AIMMS_Text_StartFlightCalibration {
            get {
                return ResourceManager.GetString("AIMMS_Text_StartFlightCalibration", resourceCulture);
            }
        }
        
        internal static string AIMMS_Text_StartFlightDataDisplay {
            get {
                return ResourceManager.GetString("AIMMS_Text_StartFlightDataDisplay", resourceCulture);
            }
        }
        
        internal static string AIMMS_Text_StartWindVerify {
            get {
                return ResourceManager.GetString("AIMMS_Text_StartWindVerify", resourceCulture);
            }
        }
        
        internal static string AIMMS_Text_StopDiagnosticSetup {
            get {
                return ResourceManager.GetString("AIMMS_Text_StopDiagnosticSetup", resourceCulture);
            }
        }
        
        internal static string AIMMS_Text_StopFlightCalibration {
            get {
                return ResourceManager.GetString("AIMMS_Text_StopFlightCalibration", resourceCulture);
            }
        }
        
        internal static string AIMMS_Text_StopFlightDataDisplay {
            get {
                return ResourceManager.GetString("AIMMS_Text_StopFlightDataDisplay", resourceCulture);
            }
        }
        
        internal static string AIMMS_Text_StopWindVerify {
            get {
                return ResourceManager.GetString("AIMMS_Text_StopWindVerify", resourceCulture);
            }
        }
        
        internal static string AIMMS_Text_TURBULENCE {
            get {
                return ResourceManager.GetString("AIMMS_Text_TURBULENCE", resourceCulture);
            }
        }
        
        internal static string AIMMS_Text_Turn180Deg {
            get {
                return ResourceManager.GetString("AIMMS_Text_Turn180Deg", resourceCulture);
            }
        }
        
        internal static string AIMMS_Text_Vertical {
            get {
                return ResourceManager.GetString("AIMMS_Text_Vertical", resourceCulture);
            }
        }
        
        internal static string AIMMS_Text_WINDERROR {
            get {
                return ResourceManager.GetString("AIMMS_Text_WINDERROR", resourceCulture);
            }
        }
        
        internal static string AppEngine_Label_BoomResults {
            get {
                return ResourceManager.GetString("AppEngine_Label_BoomResults", resourceCulture);
            }
        }
        
        internal static string AppEngine_Label_ReductionErrorPercent {
            get {
                return ResourceManager.GetString("AppEngine_Label_ReductionErrorPercent", resourceCulture);
            }
        }
        
        internal static string AppEngine_Label_ReductionErrorsValve {
            get {
                return ResourceManager.GetString("AppEngine_Label_ReductionErrorsValve", resourceCulture);
            }
        }
        
        internal static string AppEngine_Label_ReductionErrorSwath {
            get {
                return ResourceManager.GetString("AppEngine_Label_ReductionErrorSwath", resourceCulture);
            }
        }
        
        internal static string AppEngine_Note_BoomConflicts {
            get {
                return ResourceManager.GetString("AppEngine_Note_BoomConflicts", resourceCulture);
            }
        }
        
        internal static string AppEngine_Note_ClickValve {
            get {
                return ResourceManager.GetString("AppEngine_Note_ClickValve", resourceCulture);
            }
        }
        
        internal static string AppEngine_Note_ClickValveTwice {
            get {
                return ResourceManager.GetString("AppEngine_Note_ClickValveTwice", resourceCulture);
            }
        }
        
        internal static string AppEngine_Note_ClosedValveSwath {
            get {
                return ResourceManager.GetString("AppEngine_Note_ClosedValveSwath", resourceCulture);
            }
        }
        
        internal static string AppEngine_Note_ClosedValveSwathX {
            get {
                return ResourceManager.GetString("AppEngine_Note_ClosedValveSwathX", resourceCulture);
            }
        }
        
        internal static string AppEngine_Note_ClosedValveSwathXX {
            get {
                return ResourceManager.GetString("AppEngine_Note_ClosedValveSwathXX", resourceCulture);
            }
        }
        
        internal static string AppEngine_Note_ReductionExceeds {
            get {
                return ResourceManager.GetString("AppEngine_Note_ReductionExceeds", resourceCulture);
            }
        }
        
        internal static string AppEngine_Note_ReductionValuesPercent {
            get {
                return ResourceManager.GetString("AppEngine_Note_ReductionValuesPercent", resourceCulture);
            }
        }
        
        internal static string AppEngine_Note_ReductionValuesPercentXX {
            get {
                return ResourceManager.GetString("AppEngine_Note_ReductionValuesPercentXX", resourceCulture);
            }
        }
        
        internal static string AppEngine_Note_ReductionValuesSwath {
            get {
                return ResourceManager.GetString("AppEngine_Note_ReductionValuesSwath", resourceCulture);
            }
        }
        
        internal static string AppEngine_Note_ReductionValueSwath {
            get {
                return ResourceManager.GetString("AppEngine_Note_ReductionValueSwath", resourceCulture);
            }
        }
        
        internal static string AppEngine_Note_ValveClosedNone {
            get {
                return ResourceManager.GetString("AppEngine_Note_ValveClosedNone", resourceCulture);
            }
        }
        
        internal static string AppEngine_Text_Leftward {
            get {
                return ResourceManager.GetString("AppEngine_Text_Leftward", resourceCulture);
            }
        }
        
        internal static string AppEngine_Text_NoSwathShift {
            get {
                return ResourceManager.GetString("AppEngine_Text_NoSwathShift", resourceCulture);
            }
        }
        
        internal static string AppEngine_Text_Rightward {
            get {
                return ResourceManager.GetString("AppEngine_Text_Rightward", resourceCulture);
            }
        }
        
        internal static string AppEngine_Text_ValveClosed {
            get {
                return ResourceManager.GetString("AppEngine_Text_ValveClosed", resourceCulture);
            }
        }
        
        internal static string AppEngine_Text_ValveClosedX {
            get {
                return ResourceManager.GetString("AppEngine_Text_ValveClosedX", resourceCulture);
            }
        }
        
        internal static string AppEngine_Text_ValveClosedXOnly {
            get {
                return ResourceManager.GetString("AppEngine_Text_ValveClosedXOnly", resourceCulture);
            }
        }
        
        internal static string AppEngine_Text_ValveClosedXX {
            get {
                return ResourceManager.GetString("AppEngine_Text_ValveClosedXX", resourceCulture);
            }
        }
        
        internal static string AppEngine_Text_ValveIrrelevantX {
            get {
                return ResourceManager.GetString("AppEngine_Text_ValveIrrelevantX", resourceCulture);
            }
        }
        
        internal static string AppEngine_Text_ValveIrrelevantXX {
            get {
                return ResourceManager.GetString("AppEngine_Text_ValveIrrelevantXX", resourceCulture);
            }
        }
        
        internal static string Application_Name_AIMMSAnalysisWindSource {
            get {
                return ResourceManager.GetString("Application_Name_AIMMSAnalysisWindSource", resourceCulture);
            }
        }
        
        internal static string Application_Name_AIMMSAnalysisWindSpeed {
            get {
                return ResourceManager.GetString("Application_Name_AIMMSAnalysisWindSpeed", resourceCulture);
            }
        }
        
        internal static string Application_Name_AIMMSLeg2Offset {
            get {
                return ResourceManager.GetString("Application_Name_AIMMSLeg2Offset", resourceCulture);
            }
        }
        
        internal static string Application_Name_AIMMSPitch {
            get {
                return ResourceManager.GetString("Application_Name_AIMMSPitch", resourceCulture);
            }
        }
        
        internal static string Application_Name_AIMMSRemainingTime {
            get {
                return ResourceManager.GetString("Application_Name_AIMMSRemainingTime", resourceCulture);
            }
        }
        
        internal static string Application_Name_AIMMSRoll {
            get {
                return ResourceManager.GetString("Application_Name_AIMMSRoll", resourceCulture);
            }
        }
        
        internal static string Application_Name_AIMMSWindSource {
            get {
                return ResourceManager.GetString("Application_Name_AIMMSWindSource", resourceCulture);
            }
        }
        
        internal static string Application_Name_AIMMSWindSpeed {
            get {
                return ResourceManager.GetString("Application_Name_AIMMSWindSpeed", resourceCulture);
            }
        }
        
        internal static string Application_Name_AIMMSYaw {
            get {
                return ResourceManager.GetString("Application_Name_AIMMSYaw", resourceCulture);
            }
        }
        
        internal static string Application_Name_AircraftUBVoltage {
            get {
                return ResourceManager.GetString("Application_Name_AircraftUBVoltage", resourceCulture);
            }
        }
        
        internal static string Application_Name_AircraftVoltage {
            get {
                return ResourceManager.GetString("Application_Name_AircraftVoltage", resourceCulture);
            }
        }
        
        internal static string Application_Name_AOAPressDiff {
            get {
                return ResourceManager.GetString("Application_Name_AOAPressDiff", resourceCulture);
            }
        }
        
        internal static string Application_Name_AOI {
            get {
                return ResourceManager.GetString("Application_Name_AOI", resourceCulture);
            }
        }
        
        internal static string Application_Name_AOIDeviationTolerance {
            get {
                return ResourceManager.GetString("Application_Name_AOIDeviationTolerance", resourceCulture);
            }
        }
        
        internal static string Application_Name_ApplicationRate {
            get {
                return ResourceManager.GetString("Application_Name_ApplicationRate", resourceCulture);
            }
        }
        
        internal static string Application_Name_BaseRotorRPM {
            get {
                return ResourceManager.GetString("Application_Name_BaseRotorRPM", resourceCulture);
            }
        }
        
        internal static string Application_Name_BaseTachRPM {
            get {
                return ResourceManager.GetString("Application_Name_BaseTachRPM", resourceCulture);
            }
        }
        
        internal static string Application_Name_CorrectionFactor {
            get {
                return ResourceManager.GetString("Application_Name_CorrectionFactor", resourceCulture);
            }
        }
        
        internal static string Application_Name_CurrentAIMMSAltitude {
            get {
                return ResourceManager.GetString("Application_Name_CurrentAIMMSAltitude", resourceCulture);
            }
        }
        
        internal static string Application_Name_CurrentAIMMSHeading {
            get {
                return ResourceManager.GetString("Application_Name_CurrentAIMMSHeading", resourceCulture);
            }
        }
        
        internal static string Application_Name_CurrentEncoder {
            get {
                return ResourceManager.GetString("Application_Name_CurrentEncoder", resourceCulture);
            }
        }
        
        internal static string Application_Name_CurrentHopperLoad {
            get {
                return ResourceManager.GetString("Application_Name_CurrentHopperLoad", resourceCulture);
            }
        }
        
        internal static string Application_Name_DefaultHopperLoad {
            get {
                return ResourceManager.GetString("Application_Name_DefaultHopperLoad", resourceCulture);
            }
        }
        
        internal static string Application_Name_DistanceToEdge {
            get {
                return ResourceManager.GetString("Application_Name_DistanceToEdge", resourceCulture);
            }
        }
        
        internal static string Application_Name_EdgeOffLeadTime {
            get {
                return ResourceManager.GetString("Application_Name_EdgeOffLeadTime", resourceCulture);
            }
        }
        
        internal static string Application_Name_EdgeOnLeadTime {
            get {
                return ResourceManager.GetString("Application_Name_EdgeOnLeadTime", resourceCulture);
            }
        }
        
        internal static string Application_Name_EstDryFlowRate {
            get {
                return ResourceManager.GetString("Application_Name_EstDryFlowRate", resourceCulture);
            }
        }
        
        internal static string Application_Name_EstimatedFlowRate {
            get {
                return ResourceManager.GetString("Application_Name_EstimatedFlowRate", resourceCulture);
            }
        }
        
        internal static string Application_Name_GateCloseTimeout {
            get {
                return ResourceManager.GetString("Application_Name_GateCloseTimeout", resourceCulture);
            }
        }
        
        internal static string Application_Name_GateMaxAutoRuntime {
            get {
                return ResourceManager.GetString("Application_Name_GateMaxAutoRuntime", resourceCulture);
            }
        }
        
        internal static string Application_Name_GateOpenTimeDuration {
            get {
                return ResourceManager.GetString("Application_Name_GateOpenTimeDuration", resourceCulture);
            }
        }
        
        internal static string Application_Name_GateOpenTimeout {
            get {
                return ResourceManager.GetString("Application_Name_GateOpenTimeout", resourceCulture);
            }
        }
        
        internal static string Application_Name_GateOvercloseTimeout {
            get {
                return ResourceManager.GetString("Application_Name_GateOvercloseTimeout", resourceCulture);
            }
        }
        
        internal static string Application_Name_LastHopperLoad {
            get {
                return ResourceManager.GetString("Application_Name_LastHopperLoad", resourceCulture);
            }
        }
        
        internal static string Application_Name_LastSwathWidth {
            get {
                return ResourceManager.GetString("Application_Name_LastSwathWidth", resourceCulture);
            }
        }
        
        internal static string Application_Name_ManualApplicationRate {
            get {
                return ResourceManager.GetString("Application_Name_ManualApplicationRate", resourceCulture);
            }
        }
        
        internal static string Application_Name_MaxAutoRuntime {
            get {
                return ResourceManager.GetString("Application_Name_MaxAutoRuntime", resourceCulture);
            }
        }
        
        internal static string Application_Name_MoveFor {
            get {
                return ResourceManager.GetString("Application_Name_MoveFor", resourceCulture);
            }
        }
        
        internal static string Application_Name_MoveOnTurn {
            get {
                return ResourceManager.GetString("Application_Name_MoveOnTurn", resourceCulture);
            }
        }
        
        internal static string Application_Name_OffsetDirection {
            get {
                return ResourceManager.GetString("Application_Name_OffsetDirection", resourceCulture);
            }
        }
        
        internal static string Application_Name_OpenTimeDuration {
            get {
                return ResourceManager.GetString("Application_Name_OpenTimeDuration", resourceCulture);
            }
        }
        
        internal static string Application_Name_OvershootsMaximum {
            get {
                return ResourceManager.GetString("Application_Name_OvershootsMaximum", resourceCulture);
            }
        }
        
        internal static string Application_Name_OvershootsMean {
            get {
                return ResourceManager.GetString("Application_Name_OvershootsMean", resourceCulture);
            }
        }
        
        internal static string Application_Name_OvershootsMedian {
            get {
                return ResourceManager.GetString("Application_Name_OvershootsMedian", resourceCulture);
            }
        }
        
        internal static string Application_Name_OvershootsMinimum {
            get {
                return ResourceManager.GetString("Application_Name_OvershootsMinimum", resourceCulture);
            }
        }
        
        internal static string Application_Name_PolygonArea {
            get {
                return ResourceManager.GetString("Application_Name_PolygonArea", resourceCulture);
            }
        }
        
        internal static string Application_Name_PrimaryTargetAppRate {
            get {
                return ResourceManager.GetString("Application_Name_PrimaryTargetAppRate", resourceCulture);
            }
        }
        
        internal static string Application_Name_ProfileAppRate {
            get {
                return ResourceManager.GetString("Application_Name_ProfileAppRate", resourceCulture);
            }
        }
        
        internal static string Application_Name_ReciprocalHeading {
            get {
                return ResourceManager.GetString("Application_Name_ReciprocalHeading", resourceCulture);
            }
        }
        
        internal static string Application_Name_RotorRPMPerESpeed {
            get {
                return ResourceManager.GetString("Application_Name_RotorRPMPerESpeed", resourceCulture);
            }
        }
        
        internal static string Application_Name_SecondaryTargetAppRate {
            get {
                return ResourceManager.GetString("Application_Name_SecondaryTargetAppRate", resourceCulture);
            }
        }
        
        internal static string Application_Name_SideslipDiff {
            get {
                return ResourceManager.GetString("Application_Name_SideslipDiff", resourceCulture);
            }
        }
        
        internal static string Application_Name_SimulatedHeight {
            get {
                return ResourceManager.GetString("Application_Name_SimulatedHeight", resourceCulture);
            }
        }
        
        internal static string Application_Name_SimulatedWind {
            get {
                return ResourceManager.GetString("Application_Name_SimulatedWind", resourceCulture);
            }
        }
        
        internal static string Application_Name_StepTests0Overshoots {
            get {
                return ResourceManager.GetString("Application_Name_StepTests0Overshoots", resourceCulture);
            }
        }
        
        internal static string Application_Name_TachRPMPerESpeed {
            get {
                return ResourceManager.GetString("Application_Name_TachRPMPerESpeed", resourceCulture);
            }
        }
        
        internal static string Application_Name_TargetApplicationRate {
            get {
                return ResourceManager.GetString("Application_Name_TargetApplicationRate", resourceCulture);
            }
        }
        
        internal static string Application_Name_TargetVoltage {
            get {
                return ResourceManager.GetString("Application_Name_TargetVoltage", resourceCulture);
            }
        }
        
        internal static string Application_Name_TimeToEdge {
            get {
                return ResourceManager.GetString("Application_Name_TimeToEdge", resourceCulture);
            }
        }
        
        internal static string Application_Name_TimeToTargetMax {
            get {
                return ResourceManager.GetString("Application_Name_TimeToTargetMax", resourceCulture);
            }
        }
        
        internal static string Application_Name_TimeToTargetMean {
            get {
                return ResourceManager.GetString("Application_Name_TimeToTargetMean", resourceCulture);
            }
        }
        
        internal static string Application_Name_TimeToTargetMedian {
            get {
                return ResourceManager.GetString("Application_Name_TimeToTargetMedian", resourceCulture);
            }
        }
        
        internal static string Application_Name_TimeToTargetMin {
            get {
                return ResourceManager.GetString("Application_Name_TimeToTargetMin", resourceCulture);
            }
        }
        
        internal static string Application_Name_TrimUpDownFlowRate {
            get {
                return ResourceManager.GetString("Application_Name_TrimUpDownFlowRate", resourceCulture);
            }
        }
        
        internal static string Application_Name_VRApplicationRate {
            get {
                return ResourceManager.GetString("Application_Name_VRApplicationRate", resourceCulture);
            }
        }
        
        internal static string Application_Name_WindAnalysisAirspeedBias {
            get {
                return ResourceManager.GetString("Application_Name_WindAnalysisAirspeedBias", resourceCulture);
            }
        }
        
        internal static string Application_Name_WindAnalysisSideslipBias {
            get {
                return ResourceManager.GetString("Application_Name_WindAnalysisSideslipBias", resourceCulture);
            }
        }
        
        internal static string Application_Name_WindAnalysisVectorEast {
            get {
                return ResourceManager.GetString("Application_Name_WindAnalysisVectorEast", resourceCulture);
            }
        }
        
        internal static string Application_Name_WindAnalysisVectorNorth {
            get {
                return ResourceManager.GetString("Application_Name_WindAnalysisVectorNorth", resourceCulture);
            }
        }
        
        internal static string Application_Name_WindFlowVectorDown {
            get {
                return ResourceManager.GetString("Application_Name_WindFlowVectorDown", resourceCulture);
            }
        }
        
        internal static string Application_Name_WindFlowVectorEast {
            get {
                return ResourceManager.GetString("Application_Name_WindFlowVectorEast", resourceCulture);
            }
        }
        
        internal static string Application_Name_WindFlowVectorNorth {
            get {
                return ResourceManager.GetString("Application_Name_WindFlowVectorNorth", resourceCulture);
            }
        }
        
        internal static string Application_Name_WindHeading {
            get {
                return ResourceManager.GetString("Application_Name_WindHeading", resourceCulture);
            }
        }
        
        internal static string Application_Name_WindSource {
            get {
                return ResourceManager.GetString("Application_Name_WindSource", resourceCulture);
            }
        }
        
        internal static string Application_Name_WindSpeed {
            get {
                return ResourceManager.GetString("Application_Name_WindSpeed", resourceCulture);
            }
        }
        
        internal static string Application_Name_XTrack {
            get {
                return ResourceManager.GetString("Application_Name_XTrack", resourceCulture);
            }
        }
        
        internal static string Application_Name_XTrackDeviationTol {
            get {
                return ResourceManager.GetString("Application_Name_XTrackDeviationTol", resourceCulture);
            }
        }
        
        internal static string Application_Text_BarometricPress {
            get {
                return ResourceManager.GetString("Application_Text_BarometricPress", resourceCulture);
            }
        }
        
        internal static string AssignData_Name_ABHeading {
            get {
                return ResourceManager.GetString("AssignData_Name_ABHeading", resourceCulture);
            }
        }
        
        internal static string Boom_Message_FlowInconsistentAdjust {
            get {
                return ResourceManager.GetString("Boom_Message_FlowInconsistentAdjust", resourceCulture);
            }
        }
        
        internal static string Boom_Message_GreaterThanUpstreamFlow {
            get {
                return ResourceManager.GetString("Boom_Message_GreaterThanUpstreamFlow", resourceCulture);
            }
        }
        
        internal static string Boom_Message_GreaterThanUpstreamSwath {
            get {
                return ResourceManager.GetString("Boom_Message_GreaterThanUpstreamSwath", resourceCulture);
            }
        }
        
        internal static string Boom_Message_LessThanDownstreamFlow {
            get {
                return ResourceManager.GetString("Boom_Message_LessThanDownstreamFlow", resourceCulture);
            }
        }
        
        internal static string Boom_Message_LessThanDownstreamSwath {
            get {
                return ResourceManager.GetString("Boom_Message_LessThanDownstreamSwath", resourceCulture);
            }
        }
        
        internal static string Boom_Message_SwathInconsistentAdjust {
            get {
                return ResourceManager.GetString("Boom_Message_SwathInconsistentAdjust", resourceCulture);
            }
        }
        
        internal static string BoomControls_Button_Wizard {
            get {
                return ResourceManager.GetString("BoomControls_Button_Wizard", resourceCulture);
            }
        }
        
        internal static string BoomControls_Label_NoBoom {
            get {
                return ResourceManager.GetString("BoomControls_Label_NoBoom", resourceCulture);
            }
        }
        
        internal static string BoomDisp_Button_Boom {
            get {
                return ResourceManager.GetString("BoomDisp_Button_Boom", resourceCulture);
            }
        }
        
        internal static string BoomDisp_Note_InvalidCalc {
            get {
                return ResourceManager.GetString("BoomDisp_Note_InvalidCalc", resourceCulture);
            }
        }
        
        internal static string BoomDisp_Note_ReductionError {
            get {
                return ResourceManager.GetString("BoomDisp_Note_ReductionError", resourceCulture);
            }
        }
        
        internal static string BoomDisp_Note_ValveNotSet {
            get {
                return ResourceManager.GetString("BoomDisp_Note_ValveNotSet", resourceCulture);
            }
        }
        
        internal static string BoomDisp_Text_TrimNotIncluded {
            get {
                return ResourceManager.GetString("BoomDisp_Text_TrimNotIncluded", resourceCulture);
            }
        }
        
        internal static string Calculator_Label_ActualLiquidVolume {
            get {
                return ResourceManager.GetString("Calculator_Label_ActualLiquidVolume", resourceCulture);
            }
        }
        
        internal static string Calculator_Label_C {
            get {
                return ResourceManager.GetString("Calculator_Label_C", resourceCulture);
            }
        }
        
        internal static string Calculator_Label_CE {
            get {
                return ResourceManager.GetString("Calculator_Label_CE", resourceCulture);
            }
        }
        
        internal static string Calculator_Label_CorrectedCalFactor {
            get {
                return ResourceManager.GetString("Calculator_Label_CorrectedCalFactor", resourceCulture);
            }
        }
        
        internal static string Calculator_Label_CurrentCalFactor {
            get {
                return ResourceManager.GetString("Calculator_Label_CurrentCalFactor", resourceCulture);
            }
        }
        
        internal static string Calculator_Label_MaxApplicationRate {
            get {
                return ResourceManager.GetString("Calculator_Label_MaxApplicationRate", resourceCulture);
            }
        }
        
        internal static string Calculator_Label_MaxFlowRate {
            get {
                return ResourceManager.GetString("Calculator_Label_MaxFlowRate", resourceCulture);
            }
        }
        
        internal static string Calculator_Label_MC {
            get {
                return ResourceManager.GetString("Calculator_Label_MC", resourceCulture);
            }
        }
        
        internal static string Calculator_Label_MeasuredLiquidVolume {
            get {
                return ResourceManager.GetString("Calculator_Label_MeasuredLiquidVolume", resourceCulture);
            }
        }
        
        internal static string Calculator_Label_MinApplicationRate {
            get {
                return ResourceManager.GetString("Calculator_Label_MinApplicationRate", resourceCulture);
            }
        }
        
        internal static string Calculator_Label_MinFlowRate {
            get {
                return ResourceManager.GetString("Calculator_Label_MinFlowRate", resourceCulture);
            }
        }
        
        internal static string Calculator_Label_Mplus {
            get {
                return ResourceManager.GetString("Calculator_Label_Mplus", resourceCulture);
            }
        }
        
        internal static string Calculator_Label_MR {
            get {
                return ResourceManager.GetString("Calculator_Label_MR", resourceCulture);
            }
        }
        
        internal static string Calculator_Label_MS {
            get {
                return ResourceManager.GetString("Calculator_Label_MS", resourceCulture);
            }
        }
        
        internal static string Calculator_Label_PossibleValveSize {
            get {
                return ResourceManager.GetString("Calculator_Label_PossibleValveSize", resourceCulture);
            }
        }
        
        internal static string Calculator_Message_NoSizeMatches {
            get {
                return ResourceManager.GetString("Calculator_Message_NoSizeMatches", resourceCulture);
            }
        }
        
        internal static string Calculator_Message_OnlyX {
            get {
                return ResourceManager.GetString("Calculator_Message_OnlyX", resourceCulture);
            }
        }
        
        internal static string Calculator_Text_preferred {
            get {
                return ResourceManager.GetString("Calculator_Text_preferred", resourceCulture);
            }
        }
        
        internal static string Calculator_Type_FlowValveSizing {
            get {
                return ResourceManager.GetString("Calculator_Type_FlowValveSizing", resourceCulture);
            }
        }
        
        internal static string Calculator_Type_LiquidCalCorrection {
            get {
                return ResourceManager.GetString("Calculator_Type_LiquidCalCorrection", resourceCulture);
            }
        }
        
        internal static string Calculator_Type_LiquidFlowCalculations {
            get {
                return ResourceManager.GetString("Calculator_Type_LiquidFlowCalculations", resourceCulture);
            }
        }
        
        internal static string Calculator_Type_StandardCalculator {
            get {
                return ResourceManager.GetString("Calculator_Type_StandardCalculator", resourceCulture);
            }
        }
        
        internal static string Calculator_Type_UnitsConversion {
            get {
                return ResourceManager.GetString("Calculator_Type_UnitsConversion", resourceCulture);
            }
        }
        
        internal static string Cloud_Button_RefreshData {
            get {
                return ResourceManager.GetString("Cloud_Button_RefreshData", resourceCulture);
            }
        }
        
        internal static string Cloud_Label_LogUploadStatus {
            get {
                return ResourceManager.GetString("Cloud_Label_LogUploadStatus", resourceCulture);
            }
        }
        
        internal static string CombineLog_Button_ExportLog {
            get {
                return ResourceManager.GetString("CombineLog_Button_ExportLog", resourceCulture);
            }
        }
        
        internal static string CombineLog_Button_ExportSelected {
            get {
                return ResourceManager.GetString("CombineLog_Button_ExportSelected", resourceCulture);
            }
        }
        
        internal static string CombineLog_Button_SelectPath {
            get {
                return ResourceManager.GetString("CombineLog_Button_SelectPath", resourceCulture);
            }
        }
        
        internal static string CombineLog_Text_G4Legacy {
            get {
                return ResourceManager.GetString("CombineLog_Text_G4Legacy", resourceCulture);
            }
        }
        
        internal static string CombineLog_Text_NameFormat {
            get {
                return ResourceManager.GetString("CombineLog_Text_NameFormat", resourceCulture);
            }
        }
        
        internal static string CombineLog_Toggle_ExportMultiple {
            get {
                return ResourceManager.GetString("CombineLog_Toggle_ExportMultiple", resourceCulture);
            }
        }
        
        internal static string DB_Button_RebuildJobEntries {
            get {
                return ResourceManager.GetString("DB_Button_RebuildJobEntries", resourceCulture);
            }
        }
        
        internal static string DB_Button_RebuildSetupProfiles {
            get {
                return ResourceManager.GetString("DB_Button_RebuildSetupProfiles", resourceCulture);
            }
        }
    }
}
