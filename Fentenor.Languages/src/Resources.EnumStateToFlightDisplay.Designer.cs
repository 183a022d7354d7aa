namespace Fentenor.Languages {
    
    
    internal partial class Resources {
        
        internal static string Enum_State_LiquidSensorFailure {
            get {
                return ResourceManager.GetString("Enum_State_LiquidSensorFailure", resourceCulture);
            }
        }
        
        internal static string Enum_State_ManualOverride {
            get {
                return ResourceManager.GetString("Enum_State_ManualOverride", resourceCulture);
            }
        }
        
        internal static string Enum_State_MessageWaiting {
            get {
                return ResourceManager.GetString("Enum_State_MessageWaiting", resourceCulture);
            }
        }
        
        internal static string Enum_State_NotArmed {
            get {
                return ResourceManager.GetString("Enum_State_NotArmed", resourceCulture);
            }
        }
        
        internal static string Enum_State_NotSet {
            get {
                return ResourceManager.GetString("Enum_State_NotSet", resourceCulture);
            }
        }
        
        internal static string Enum_State_NotValid {
            get {
                return ResourceManager.GetString("Enum_State_NotValid", resourceCulture);
            }
        }
        
        internal static string Enum_State_NotYetInitialized {
            get {
                return ResourceManager.GetString("Enum_State_NotYetInitialized", resourceCulture);
            }
        }
        
        internal static string Enum_State_NotYetReported {
            get {
                return ResourceManager.GetString("Enum_State_NotYetReported", resourceCulture);
            }
        }
        
        internal static string Enum_State_PendingActivation {
            get {
                return ResourceManager.GetString("Enum_State_PendingActivation", resourceCulture);
            }
        }
        
        internal static string Enum_State_Ready {
            get {
                return ResourceManager.GetString("Enum_State_Ready", resourceCulture);
            }
        }
        
        internal static string Enum_State_SecurityOverride {
            get {
                return ResourceManager.GetString("Enum_State_SecurityOverride", resourceCulture);
            }
        }
        
        internal static string Enum_State_SelfTest {
            get {
                return ResourceManager.GetString("Enum_State_SelfTest", resourceCulture);
            }
        }
        
        internal static string Enum_State_SelfTestError {
            get {
                return ResourceManager.GetString("Enum_State_SelfTestError", resourceCulture);
            }
        }
        
        internal static string Enum_State_UnknownState {
            get {
                return ResourceManager.GetString("Enum_State_UnknownState", resourceCulture);
            }
        }
        
        internal static string Enum_State_Unused {
            get {
                return ResourceManager.GetString("Enum_State_Unused", resourceCulture);
            }
        }
        
        internal static string Enum_State_Valid {
            get {
                return ResourceManager.GetString("Enum_State_Valid", resourceCulture);
            }
        }
        
        internal static string Enum_State_ValveTest {
            get {
                return ResourceManager.GetString("Enum_State_ValveTest", resourceCulture);
            }
        }
        
        internal static string Enum_Swath_CapturingAIMMSWind {
            get {
                return ResourceManager.GetString("Enum_Swath_CapturingAIMMSWind", resourceCulture);
            }
        }
        
        internal static string Enum_Swath_Guiding {
            get {
                return ResourceManager.GetString("Enum_Swath_Guiding", resourceCulture);
            }
        }
        
        internal static string Enum_Swath_PostABPreB2BWaitingOnC {
            get {
                return ResourceManager.GetString("Enum_Swath_PostABPreB2BWaitingOnC", resourceCulture);
            }
        }
        
        internal static string Enum_Swath_PostPatternB2B {
            get {
                return ResourceManager.GetString("Enum_Swath_PostPatternB2B", resourceCulture);
            }
        }
        
        internal static string Enum_Swath_PrePatternB2B {
            get {
                return ResourceManager.GetString("Enum_Swath_PrePatternB2B", resourceCulture);
            }
        }
        
        internal static string Enum_Swath_WaitingForPatternMarks {
            get {
                return ResourceManager.GetString("Enum_Swath_WaitingForPatternMarks", resourceCulture);
            }
        }
        
        internal static string Enum_Switch_InputNotRequired {
            get {
                return ResourceManager.GetString("Enum_Switch_InputNotRequired", resourceCulture);
            }
        }
        
        internal static string Enum_Switch_InputRequired {
            get {
                return ResourceManager.GetString("Enum_Switch_InputRequired", resourceCulture);
            }
        }
        
        internal static string Enum_Time_12Hour {
            get {
                return ResourceManager.GetString("Enum_Time_12Hour", resourceCulture);
            }
        }
        
        internal static string Enum_Time_24Hour {
            get {
                return ResourceManager.GetString("Enum_Time_24Hour", resourceCulture);
            }
        }
        
        internal static string Enum_Tracking_DirectGPSIMUInput {
            get {
                return ResourceManager.GetString("Enum_Tracking_DirectGPSIMUInput", resourceCulture);
            }
        }
        
        internal static string Enum_Tracking_DirectGPSInput {
            get {
                return ResourceManager.GetString("Enum_Tracking_DirectGPSInput", resourceCulture);
            }
        }
        
        internal static string Enum_Tracking_GPSInput {
            get {
                return ResourceManager.GetString("Enum_Tracking_GPSInput", resourceCulture);
            }
        }
        
        internal static string Enum_Tracking_InternalSimulator {
            get {
                return ResourceManager.GetString("Enum_Tracking_InternalSimulator", resourceCulture);
            }
        }
        
        internal static string Enum_Tracking_LogReplay {
            get {
                return ResourceManager.GetString("Enum_Tracking_LogReplay", resourceCulture);
            }
        }
        
        internal static string Enum_Trim_PercentTargetRate {
            get {
                return ResourceManager.GetString("Enum_Trim_PercentTargetRate", resourceCulture);
            }
        }
        
        internal static string Enum_Trim_RateIncrement {
            get {
                return ResourceManager.GetString("Enum_Trim_RateIncrement", resourceCulture);
            }
        }
        
        internal static string Enum_UnitSystem_Custom {
            get {
                return ResourceManager.GetString("Enum_UnitSystem_Custom", resourceCulture);
            }
        }
        
        internal static string Enum_UnitSystem_English {
            get {
                return ResourceManager.GetString("Enum_UnitSystem_English", resourceCulture);
            }
        }
        
        internal static string Enum_UnitSystem_Metric {
            get {
                return ResourceManager.GetString("Enum_UnitSystem_Metric", resourceCulture);
            }
        }
        
        internal static string Enum_UnitSystem_Nautical {
            get {
                return ResourceManager.GetString("Enum_UnitSystem_Nautical", resourceCulture);
            }
        }
        
        internal static string Enum_Unlock_AgDisplay {
            get {
                return ResourceManager.GetString("Enum_Unlock_AgDisplay", resourceCulture);
            }
        }
        
        internal static string Enum_Unlock_LegacyHQ {
            get {
                return ResourceManager.GetString("Enum_Unlock_LegacyHQ", resourceCulture);
            }
        }
        
        internal static string Enum_Unlock_MicroRPMLogger {
            get {
                return ResourceManager.GetString("Enum_Unlock_MicroRPMLogger", resourceCulture);
            }
        }
        
        internal static string Enum_Unlock_OfflineBackMap {
            get {
                return ResourceManager.GetString("Enum_Unlock_OfflineBackMap", resourceCulture);
            }
        }
        
        internal static string Enum_Unlock_PrescriptionMap {
            get {
                return ResourceManager.GetString("Enum_Unlock_PrescriptionMap", resourceCulture);
            }
        }
        
        internal static string Enum_Unlock_FentenorCloud {
            get {
                return ResourceManager.GetString("Enum_Unlock_FentenorCloud", resourceCulture);
            }
        }
        
        internal static string Enum_Unlock_VRFDGController {
            get {
                return ResourceManager.GetString("Enum_Unlock_VRFDGController", resourceCulture);
            }
        }
        
        internal static string Enum_Updating_Fail {
            get {
                return ResourceManager.GetString("Enum_Updating_Fail", resourceCulture);
            }
        }
        
        internal static string Enum_Updating_Idle {
            get {
                return ResourceManager.GetString("Enum_Updating_Idle", resourceCulture);
            }
        }
        
        internal static string Enum_Updating_Sending {
            get {
                return ResourceManager.GetString("Enum_Updating_Sending", resourceCulture);
            }
        }
        
        internal static string Enum_Updating_Waiting {
            get {
                return ResourceManager.GetString("Enum_Updating_Waiting", resourceCulture);
            }
        }
        
        internal static string Enum_ValueUnit_Angle {
            get {
                return ResourceManager.GetString("Enum_ValueUnit_Angle", resourceCulture);
            }
        }
        
        internal static string Enum_ValueUnit_Area {
            get {
                return ResourceManager.GetString("Enum_ValueUnit_Area", resourceCulture);
            }
        }
        
        internal static string Enum_ValueUnit_BarometricPressure {
            get {
                return ResourceManager.GetString("Enum_ValueUnit_BarometricPressure", resourceCulture);
            }
        }
        
        internal static string Enum_ValueUnit_Distance {
            get {
                return ResourceManager.GetString("Enum_ValueUnit_Distance", resourceCulture);
            }
        }
        
        internal static string Enum_ValueUnit_DryAppRate {
            get {
                return ResourceManager.GetString("Enum_ValueUnit_DryAppRate", resourceCulture);
            }
        }
        
        internal static string Enum_ValueUnit_DryDensity {
            get {
                return ResourceManager.GetString("Enum_ValueUnit_DryDensity", resourceCulture);
            }
        }
        
        internal static string Enum_ValueUnit_DryFlowRate {
            get {
                return ResourceManager.GetString("Enum_ValueUnit_DryFlowRate", resourceCulture);
            }
        }
        
        internal static string Enum_ValueUnit_DryProductDensity {
            get {
                return ResourceManager.GetString("Enum_ValueUnit_DryProductDensity", resourceCulture);
            }
        }
        
        internal static string Enum_ValueUnit_DryWeight {
            get {
                return ResourceManager.GetString("Enum_ValueUnit_DryWeight", resourceCulture);
            }
        }
        
        internal static string Enum_ValueUnit_Length {
            get {
                return ResourceManager.GetString("Enum_ValueUnit_Length", resourceCulture);
            }
        }
        
        internal static string Enum_ValueUnit_LiquidAppRate {
            get {
                return ResourceManager.GetString("Enum_ValueUnit_LiquidAppRate", resourceCulture);
            }
        }
        
        internal static string Enum_ValueUnit_LiquidFlowRate {
            get {
                return ResourceManager.GetString("Enum_ValueUnit_LiquidFlowRate", resourceCulture);
            }
        }
        
        internal static string Enum_ValueUnit_LiquidPressure {
            get {
                return ResourceManager.GetString("Enum_ValueUnit_LiquidPressure", resourceCulture);
            }
        }
        
        internal static string Enum_ValueUnit_LiquidVolume {
            get {
                return ResourceManager.GetString("Enum_ValueUnit_LiquidVolume", resourceCulture);
            }
        }
        
        internal static string Enum_ValueUnit_Percent {
            get {
                return ResourceManager.GetString("Enum_ValueUnit_Percent", resourceCulture);
            }
        }
        
        internal static string Enum_ValueUnit_Pressure {
            get {
                return ResourceManager.GetString("Enum_ValueUnit_Pressure", resourceCulture);
            }
        }
        
        internal static string Enum_ValueUnit_Speed {
            get {
                return ResourceManager.GetString("Enum_ValueUnit_Speed", resourceCulture);
            }
        }
        
        internal static string Enum_ValueUnit_Temperature {
            get {
                return ResourceManager.GetString("Enum_ValueUnit_Temperature", resourceCulture);
            }
        }
        
        internal static string Enum_ValueUnit_Time {
            get {
                return ResourceManager.GetString("Enum_ValueUnit_Time", resourceCulture);
            }
        }
        
        internal static string Enum_ValueUnit_Voltage {
            get {
                return ResourceManager.GetString("Enum_ValueUnit_Voltage", resourceCulture);
            }
        }
        
        internal static string Enum_Virtual_AllTextFields {
            get {
                return ResourceManager.GetString("Enum_Virtual_AllTextFields", resourceCulture);
            }
        }
        
        internal static string Enum_Virtual_AutoWhenNoL8 {
            get {
                return ResourceManager.GetString("Enum_Virtual_AutoWhenNoL8", resourceCulture);
            }
        }
        
        internal static string Enum_Virtual_InnerFields {
            get {
                return ResourceManager.GetString("Enum_Virtual_InnerFields", resourceCulture);
            }
        }
        
        internal static string Enum_Virtual_OuterFields {
            get {
                return ResourceManager.GetString("Enum_Virtual_OuterFields", resourceCulture);
            }
        }
        
        internal static string Enum_Virtual_SwathCrossTrack {
            get {
                return ResourceManager.GetString("Enum_Virtual_SwathCrossTrack", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_AbsPositionSensorError {
            get {
                return ResourceManager.GetString("Enum_Warning_AbsPositionSensorError", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_AppCRCError {
            get {
                return ResourceManager.GetString("Enum_Warning_AppCRCError", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_BootAttemptCountError {
            get {
                return ResourceManager.GetString("Enum_Warning_BootAttemptCountError", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_CANBusFailure {
            get {
                return ResourceManager.GetString("Enum_Warning_CANBusFailure", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_CenterSwitchClosed {
            get {
                return ResourceManager.GetString("Enum_Warning_CenterSwitchClosed", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_CloseSolenoidOvercurrent {
            get {
                return ResourceManager.GetString("Enum_Warning_CloseSolenoidOvercurrent", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_ContingencyMode {
            get {
                return ResourceManager.GetString("Enum_Warning_ContingencyMode", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_ControllerOverTemp {
            get {
                return ResourceManager.GetString("Enum_Warning_ControllerOverTemp", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_ControllerTestMode {
            get {
                return ResourceManager.GetString("Enum_Warning_ControllerTestMode", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_ControllerUnderTemp {
            get {
                return ResourceManager.GetString("Enum_Warning_ControllerUnderTemp", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_ControllerUnderVolt {
            get {
                return ResourceManager.GetString("Enum_Warning_ControllerUnderVolt", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_DualCalibrationError {
            get {
                return ResourceManager.GetString("Enum_Warning_DualCalibrationError", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_DualControllerOverTemp {
            get {
                return ResourceManager.GetString("Enum_Warning_DualControllerOverTemp", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_DualControllerUnderTemp {
            get {
                return ResourceManager.GetString("Enum_Warning_DualControllerUnderTemp", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_DualControllerUnderVolt {
            get {
                return ResourceManager.GetString("Enum_Warning_DualControllerUnderVolt", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_DualEncoderRange {
            get {
                return ResourceManager.GetString("Enum_Warning_DualEncoderRange", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_DualFlowmeterRange {
            get {
                return ResourceManager.GetString("Enum_Warning_DualFlowmeterRange", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_DualNoFlow {
            get {
                return ResourceManager.GetString("Enum_Warning_DualNoFlow", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_DualNotResponsive {
            get {
                return ResourceManager.GetString("Enum_Warning_DualNotResponsive", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_DualOvercurrent {
            get {
                return ResourceManager.GetString("Enum_Warning_DualOvercurrent", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_DualPreventCalibration {
            get {
                return ResourceManager.GetString("Enum_Warning_DualPreventCalibration", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_DualSwitchClosed {
            get {
                return ResourceManager.GetString("Enum_Warning_DualSwitchClosed", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_DualTransducerRange {
            get {
                return ResourceManager.GetString("Enum_Warning_DualTransducerRange", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_EEPROMCommFailure {
            get {
                return ResourceManager.GetString("Enum_Warning_EEPROMCommFailure", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_EncoderMalfunction {
            get {
                return ResourceManager.GetString("Enum_Warning_EncoderMalfunction", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_EncoderReportedError {
            get {
                return ResourceManager.GetString("Enum_Warning_EncoderReportedError", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_EncoderVarianceError {
            get {
                return ResourceManager.GetString("Enum_Warning_EncoderVarianceError", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_FalconCloseButToldOpen {
            get {
                return ResourceManager.GetString("Enum_Warning_FalconCloseButToldOpen", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_FalconInputCloseButToldOpen {
            get {
                return ResourceManager.GetString("Enum_Warning_FalconInputCloseButToldOpen", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_FalconInputOpenButToldClose {
            get {
                return ResourceManager.GetString("Enum_Warning_FalconInputOpenButToldClose", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_FalconNotReportInputState {
            get {
                return ResourceManager.GetString("Enum_Warning_FalconNotReportInputState", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_FalconOpenButToldClose {
            get {
                return ResourceManager.GetString("Enum_Warning_FalconOpenButToldClose", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_FlowmeterValveNotInit {
            get {
                return ResourceManager.GetString("Enum_Warning_FlowmeterValveNotInit", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_GateDriverCommError {
            get {
                return ResourceManager.GetString("Enum_Warning_GateDriverCommError", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_GateDriverReportedError {
            get {
                return ResourceManager.GetString("Enum_Warning_GateDriverReportedError", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_GateDriverWatchdogError {
            get {
                return ResourceManager.GetString("Enum_Warning_GateDriverWatchdogError", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_GateOutOfRange {
            get {
                return ResourceManager.GetString("Enum_Warning_GateOutOfRange", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_GPSTimeout {
            get {
                return ResourceManager.GetString("Enum_Warning_GPSTimeout", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_HopperFlowmeterRange {
            get {
                return ResourceManager.GetString("Enum_Warning_HopperFlowmeterRange", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_InitializationFailure {
            get {
                return ResourceManager.GetString("Enum_Warning_InitializationFailure", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_InputCloseButToldOpen {
            get {
                return ResourceManager.GetString("Enum_Warning_InputCloseButToldOpen", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_InputOpenButToldClose {
            get {
                return ResourceManager.GetString("Enum_Warning_InputOpenButToldClose", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_LeftSwitchClosed {
            get {
                return ResourceManager.GetString("Enum_Warning_LeftSwitchClosed", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_MfgDataCRCError {
            get {
                return ResourceManager.GetString("Enum_Warning_MfgDataCRCError", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_MotorExcessCurrent {
            get {
                return ResourceManager.GetString("Enum_Warning_MotorExcessCurrent", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_MotorOverload {
            get {
                return ResourceManager.GetString("Enum_Warning_MotorOverload", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_NoBoomControl {
            get {
                return ResourceManager.GetString("Enum_Warning_NoBoomControl", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_Obsolete {
            get {
                return ResourceManager.GetString("Enum_Warning_Obsolete", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_ObsoleteNoDetection {
            get {
                return ResourceManager.GetString("Enum_Warning_ObsoleteNoDetection", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_OpenSolenoidOvercurrent {
            get {
                return ResourceManager.GetString("Enum_Warning_OpenSolenoidOvercurrent", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_PrimaryCalibrationError {
            get {
                return ResourceManager.GetString("Enum_Warning_PrimaryCalibrationError", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_PrimaryEncoderRange {
            get {
                return ResourceManager.GetString("Enum_Warning_PrimaryEncoderRange", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_PrimaryFlowmeterRange {
            get {
                return ResourceManager.GetString("Enum_Warning_PrimaryFlowmeterRange", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_PrimaryNoFlow {
            get {
                return ResourceManager.GetString("Enum_Warning_PrimaryNoFlow", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_PrimaryOvercurrent {
            get {
                return ResourceManager.GetString("Enum_Warning_PrimaryOvercurrent", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_PrimaryPreventCalibration {
            get {
                return ResourceManager.GetString("Enum_Warning_PrimaryPreventCalibration", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_PrimarySwitchClosed {
            get {
                return ResourceManager.GetString("Enum_Warning_PrimarySwitchClosed", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_PrimaryTransducerRange {
            get {
                return ResourceManager.GetString("Enum_Warning_PrimaryTransducerRange", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_PumpSolenoidOvercurrent {
            get {
                return ResourceManager.GetString("Enum_Warning_PumpSolenoidOvercurrent", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_RAMTestFailure {
            get {
                return ResourceManager.GetString("Enum_Warning_RAMTestFailure", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_RightSwitchClosed {
            get {
                return ResourceManager.GetString("Enum_Warning_RightSwitchClosed", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_TempWarning110 {
            get {
                return ResourceManager.GetString("Enum_Warning_TempWarning110", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_TorqueSensorLinearityError {
            get {
                return ResourceManager.GetString("Enum_Warning_TorqueSensorLinearityError", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_TorqueSensorRangeError {
            get {
                return ResourceManager.GetString("Enum_Warning_TorqueSensorRangeError", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_VoltageError {
            get {
                return ResourceManager.GetString("Enum_Warning_VoltageError", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_VoltageHighError {
            get {
                return ResourceManager.GetString("Enum_Warning_VoltageHighError", resourceCulture);
            }
        }
        
        internal static string Enum_Warning_VoltageLowError {
            get {
                return ResourceManager.GetString("Enum_Warning_VoltageLowError", resourceCulture);
            }
        }
        
        internal static string Enum_Wind_ManualInput {
            get {
                return ResourceManager.GetString("Enum_Wind_ManualInput", resourceCulture);
            }
        }
        
        internal static string Enums_Color_MostlyBlue {
            get {
                return ResourceManager.GetString("Enums_Color_MostlyBlue", resourceCulture);
            }
        }
        
        internal static string Enums_Color_MostlyGreen {
            get {
                return ResourceManager.GetString("Enums_Color_MostlyGreen", resourceCulture);
            }
        }
        
        internal static string Enums_Color_MostlyRed {
            get {
                return ResourceManager.GetString("Enums_Color_MostlyRed", resourceCulture);
            }
        }
        
        internal static string Enums_Color_MostlyWhite {
            get {
                return ResourceManager.GetString("Enums_Color_MostlyWhite", resourceCulture);
            }
        }
        
        internal static string Enums_LatLon_Degrees {
            get {
                return ResourceManager.GetString("Enums_LatLon_Degrees", resourceCulture);
            }
        }
        
        internal static string Enums_LatLon_DegreesMinutes {
            get {
                return ResourceManager.GetString("Enums_LatLon_DegreesMinutes", resourceCulture);
            }
        }
        
        internal static string Enums_LatLon_DegreesMinutesSeconds {
            get {
                return ResourceManager.GetString("Enums_LatLon_DegreesMinutesSeconds", resourceCulture);
            }
        }
        
        internal static string FalconDevices_Button_CANTest {
            get {
                return ResourceManager.GetString("FalconDevices_Button_CANTest", resourceCulture);
            }
        }
        
        internal static string FalconDevices_Button_COM1Test {
            get {
                return ResourceManager.GetString("FalconDevices_Button_COM1Test", resourceCulture);
            }
        }
        
        internal static string FalconDevices_Button_COM2Test {
            get {
                return ResourceManager.GetString("FalconDevices_Button_COM2Test", resourceCulture);
            }
        }
        
        internal static string FalconDevices_Button_COM3Test {
            get {
                return ResourceManager.GetString("FalconDevices_Button_COM3Test", resourceCulture);
            }
        }
        
        internal static string FalconDevices_Label_COM3Select {
            get {
                return ResourceManager.GetString("FalconDevices_Label_COM3Select", resourceCulture);
            }
        }
        
        internal static string FalconDevices_Label_IO1Select {
            get {
                return ResourceManager.GetString("FalconDevices_Label_IO1Select", resourceCulture);
            }
        }
        
        internal static string FalconDevices_Radio_COM3 {
            get {
                return ResourceManager.GetString("FalconDevices_Radio_COM3", resourceCulture);
            }
        }
        
        internal static string FalconDevices_Radio_HopperMeter {
            get {
                return ResourceManager.GetString("FalconDevices_Radio_HopperMeter", resourceCulture);
            }
        }
        
        internal static string FalconDevices_Text_ExternalCAN {
            get {
                return ResourceManager.GetString("FalconDevices_Text_ExternalCAN", resourceCulture);
            }
        }
        
        internal static string FCDryGate_Button_ResetArea {
            get {
                return ResourceManager.GetString("FCDryGate_Button_ResetArea", resourceCulture);
            }
        }
        
        internal static string FCDryGate_Button_ResetTime {
            get {
                return ResourceManager.GetString("FCDryGate_Button_ResetTime", resourceCulture);
            }
        }
        
        internal static string FCDryGate_Label_ARGateConnected {
            get {
                return ResourceManager.GetString("FCDryGate_Label_ARGateConnected", resourceCulture);
            }
        }
        
        internal static string FCDryGate_Label_ARGateNotDetected {
            get {
                return ResourceManager.GetString("FCDryGate_Label_ARGateNotDetected", resourceCulture);
            }
        }
        
        internal static string FCDryMet_Button_ResetArea {
            get {
                return ResourceManager.GetString("FCDryMet_Button_ResetArea", resourceCulture);
            }
        }
        
        internal static string FCDryMet_Button_ResetTime {
            get {
                return ResourceManager.GetString("FCDryMet_Button_ResetTime", resourceCulture);
            }
        }
        
        internal static string FCLiquid_Button_ResetArea {
            get {
                return ResourceManager.GetString("FCLiquid_Button_ResetArea", resourceCulture);
            }
        }
        
        internal static string FCLiquid_Button_ResetTime {
            get {
                return ResourceManager.GetString("FCLiquid_Button_ResetTime", resourceCulture);
            }
        }
        
        internal static string FCLiquid_Button_ResetVolume {
            get {
                return ResourceManager.GetString("FCLiquid_Button_ResetVolume", resourceCulture);
            }
        }
        
        internal static string Filter_Label_LogDataFileTypes {
            get {
                return ResourceManager.GetString("Filter_Label_LogDataFileTypes", resourceCulture);
            }
        }
        
        internal static string Filter_Label_LookupTableFileTypes {
            get {
                return ResourceManager.GetString("Filter_Label_LookupTableFileTypes", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Box_Arm {
            get {
                return ResourceManager.GetString("FlightDisplay_Box_Arm", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Box_Motor {
            get {
                return ResourceManager.GetString("FlightDisplay_Box_Motor", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Box_MotorOutOfRange {
            get {
                return ResourceManager.GetString("FlightDisplay_Box_MotorOutOfRange", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Box_Pump {
            get {
                return ResourceManager.GetString("FlightDisplay_Box_Pump", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Box_Trigger {
            get {
                return ResourceManager.GetString("FlightDisplay_Box_Trigger", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Button_Aircraft {
            get {
                return ResourceManager.GetString("FlightDisplay_Button_Aircraft", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Button_AutoZoom {
            get {
                return ResourceManager.GetString("FlightDisplay_Button_AutoZoom", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Button_B2BSkipEvens {
            get {
                return ResourceManager.GetString("FlightDisplay_Button_B2BSkipEvens", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Button_B2BSkipOdds {
            get {
                return ResourceManager.GetString("FlightDisplay_Button_B2BSkipOdds", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Button_Background {
            get {
                return ResourceManager.GetString("FlightDisplay_Button_Background", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Button_Calculator {
            get {
                return ResourceManager.GetString("FlightDisplay_Button_Calculator", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Button_Dec {
            get {
                return ResourceManager.GetString("FlightDisplay_Button_Dec", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Button_EndRpt {
            get {
                return ResourceManager.GetString("FlightDisplay_Button_EndRpt", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Button_Evens {
            get {
                return ResourceManager.GetString("FlightDisplay_Button_Evens", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Button_FinishB2B {
            get {
                return ResourceManager.GetString("FlightDisplay_Button_FinishB2B", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Button_Inc {
            get {
                return ResourceManager.GetString("FlightDisplay_Button_Inc", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Button_IncForward {
            get {
                return ResourceManager.GetString("FlightDisplay_Button_IncForward", resourceCulture);
            }
        }
    }
}
