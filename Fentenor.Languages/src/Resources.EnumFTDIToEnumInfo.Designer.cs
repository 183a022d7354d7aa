namespace Fentenor.Languages {
    internal partial class Resources {
        
        internal static string Enum_FTDI_CPUEEPROMNotProgram {
            get {
                return ResourceManager.GetString("Enum_FTDI_CPUEEPROMNotProgram", resourceCulture);
            }
        }
        
        internal static string Enum_FTDI_CPUEEPROMReadFail {
            get {
                return ResourceManager.GetString("Enum_FTDI_CPUEEPROMReadFail", resourceCulture);
            }
        }
        
        internal static string Enum_FTDI_CPUEEPROMWriteFail {
            get {
                return ResourceManager.GetString("Enum_FTDI_CPUEEPROMWriteFail", resourceCulture);
            }
        }
        
        internal static string Enum_FTDI_CPUFailedtoWrite {
            get {
                return ResourceManager.GetString("Enum_FTDI_CPUFailedtoWrite", resourceCulture);
            }
        }
        
        internal static string Enum_FTDI_CPUInsuffResources {
            get {
                return ResourceManager.GetString("Enum_FTDI_CPUInsuffResources", resourceCulture);
            }
        }
        
        internal static string Enum_FTDI_CPUInvalidArgs {
            get {
                return ResourceManager.GetString("Enum_FTDI_CPUInvalidArgs", resourceCulture);
            }
        }
        
        internal static string Enum_FTDI_CPUInvalidBaudRate {
            get {
                return ResourceManager.GetString("Enum_FTDI_CPUInvalidBaudRate", resourceCulture);
            }
        }
        
        internal static string Enum_FTDI_CPUInvalidHandle {
            get {
                return ResourceManager.GetString("Enum_FTDI_CPUInvalidHandle", resourceCulture);
            }
        }
        
        internal static string Enum_FTDI_CPUInvalidParameter {
            get {
                return ResourceManager.GetString("Enum_FTDI_CPUInvalidParameter", resourceCulture);
            }
        }
        
        internal static string Enum_FTDI_CPUIOError {
            get {
                return ResourceManager.GetString("Enum_FTDI_CPUIOError", resourceCulture);
            }
        }
        
        internal static string Enum_FTDI_CPUNotInitialized {
            get {
                return ResourceManager.GetString("Enum_FTDI_CPUNotInitialized", resourceCulture);
            }
        }
        
        internal static string Enum_FTDI_CPUOtherError {
            get {
                return ResourceManager.GetString("Enum_FTDI_CPUOtherError", resourceCulture);
            }
        }
        
        internal static string Enum_FTDI_FirmwareRestart {
            get {
                return ResourceManager.GetString("Enum_FTDI_FirmwareRestart", resourceCulture);
            }
        }
        
        internal static string Enum_FTDI_HardwareRestart {
            get {
                return ResourceManager.GetString("Enum_FTDI_HardwareRestart", resourceCulture);
            }
        }
        
        internal static string Enum_FTDI_NotInitialized {
            get {
                return ResourceManager.GetString("Enum_FTDI_NotInitialized", resourceCulture);
            }
        }
        
        internal static string Enum_FTDI_PowerOnStartup {
            get {
                return ResourceManager.GetString("Enum_FTDI_PowerOnStartup", resourceCulture);
            }
        }
        
        internal static string Enum_FTDI_WatchdogRestart {
            get {
                return ResourceManager.GetString("Enum_FTDI_WatchdogRestart", resourceCulture);
            }
        }
        
        internal static string Enum_Gate_10inch {
            get {
                return ResourceManager.GetString("Enum_Gate_10inch", resourceCulture);
            }
        }
        
        internal static string Enum_Gate_5inch {
            get {
                return ResourceManager.GetString("Enum_Gate_5inch", resourceCulture);
            }
        }
        
        internal static string Enum_Gate_75inch {
            get {
                return ResourceManager.GetString("Enum_Gate_75inch", resourceCulture);
            }
        }
        
        internal static string Enum_Gate_AirRepair5 {
            get {
                return ResourceManager.GetString("Enum_Gate_AirRepair5", resourceCulture);
            }
        }
        
        internal static string Enum_Gate_AirRepair75 {
            get {
                return ResourceManager.GetString("Enum_Gate_AirRepair75", resourceCulture);
            }
        }
        
        internal static string Enum_Gate_AirRepair75inch {
            get {
                return ResourceManager.GetString("Enum_Gate_AirRepair75inch", resourceCulture);
            }
        }
        
        internal static string Enum_Gate_BackupTimeout {
            get {
                return ResourceManager.GetString("Enum_Gate_BackupTimeout", resourceCulture);
            }
        }
        
        internal static string Enum_Gate_Calibration {
            get {
                return ResourceManager.GetString("Enum_Gate_Calibration", resourceCulture);
            }
        }
        
        internal static string Enum_Gate_CloseGate {
            get {
                return ResourceManager.GetString("Enum_Gate_CloseGate", resourceCulture);
            }
        }
        
        internal static string Enum_Gate_CloseGateTorque {
            get {
                return ResourceManager.GetString("Enum_Gate_CloseGateTorque", resourceCulture);
            }
        }
        
        internal static string Enum_Gate_EncoderOffset {
            get {
                return ResourceManager.GetString("Enum_Gate_EncoderOffset", resourceCulture);
            }
        }
        
        internal static string Enum_Gate_FaultTimeout {
            get {
                return ResourceManager.GetString("Enum_Gate_FaultTimeout", resourceCulture);
            }
        }
        
        internal static string Enum_Gate_HoldPosition {
            get {
                return ResourceManager.GetString("Enum_Gate_HoldPosition", resourceCulture);
            }
        }
        
        internal static string Enum_Gate_IFGateCable {
            get {
                return ResourceManager.GetString("Enum_Gate_IFGateCable", resourceCulture);
            }
        }
        
        internal static string Enum_Gate_IFGateControl {
            get {
                return ResourceManager.GetString("Enum_Gate_IFGateControl", resourceCulture);
            }
        }
        
        internal static string Enum_Gate_LevelsOnly {
            get {
                return ResourceManager.GetString("Enum_Gate_LevelsOnly", resourceCulture);
            }
        }
        
        internal static string Enum_Gate_ManualAssistMode {
            get {
                return ResourceManager.GetString("Enum_Gate_ManualAssistMode", resourceCulture);
            }
        }
        
        internal static string Enum_Gate_Normal {
            get {
                return ResourceManager.GetString("Enum_Gate_Normal", resourceCulture);
            }
        }
        
        internal static string Enum_Gate_OpenGate {
            get {
                return ResourceManager.GetString("Enum_Gate_OpenGate", resourceCulture);
            }
        }
        
        internal static string Enum_Gate_OpenGateTorque {
            get {
                return ResourceManager.GetString("Enum_Gate_OpenGateTorque", resourceCulture);
            }
        }
        
        internal static string Enum_Gate_OverrideRecovery {
            get {
                return ResourceManager.GetString("Enum_Gate_OverrideRecovery", resourceCulture);
            }
        }
        
        internal static string Enum_Gate_Reversed {
            get {
                return ResourceManager.GetString("Enum_Gate_Reversed", resourceCulture);
            }
        }
        
        internal static string Enum_Gate_SingleProfile {
            get {
                return ResourceManager.GetString("Enum_Gate_SingleProfile", resourceCulture);
            }
        }
        
        internal static string Enum_Gate_Soft {
            get {
                return ResourceManager.GetString("Enum_Gate_Soft", resourceCulture);
            }
        }
        
        internal static string Enum_Gate_TLElectricGate {
            get {
                return ResourceManager.GetString("Enum_Gate_TLElectricGate", resourceCulture);
            }
        }
        
        internal static string Enum_Gate_Trans10inch {
            get {
                return ResourceManager.GetString("Enum_Gate_Trans10inch", resourceCulture);
            }
        }
        
        internal static string Enum_Gate_Transland10 {
            get {
                return ResourceManager.GetString("Enum_Gate_Transland10", resourceCulture);
            }
        }
        
        internal static string Enum_Gate_Transland5 {
            get {
                return ResourceManager.GetString("Enum_Gate_Transland5", resourceCulture);
            }
        }
        
        internal static string Enum_Gate_Transland75 {
            get {
                return ResourceManager.GetString("Enum_Gate_Transland75", resourceCulture);
            }
        }
        
        internal static string Enum_Gate_UserTimeout {
            get {
                return ResourceManager.GetString("Enum_Gate_UserTimeout", resourceCulture);
            }
        }
        
        internal static string Enum_Gear_1_5to1GearRatio {
            get {
                return ResourceManager.GetString("Enum_Gear_1_5to1GearRatio", resourceCulture);
            }
        }
        
        internal static string Enum_Gear_2to1GearRatio {
            get {
                return ResourceManager.GetString("Enum_Gear_2to1GearRatio", resourceCulture);
            }
        }
        
        internal static string Enum_GPS_BaudRateChanged {
            get {
                return ResourceManager.GetString("Enum_GPS_BaudRateChanged", resourceCulture);
            }
        }
        
        internal static string Enum_GPS_BaudRateChangeSent {
            get {
                return ResourceManager.GetString("Enum_GPS_BaudRateChangeSent", resourceCulture);
            }
        }
        
        internal static string Enum_GPS_BaudRateRequested {
            get {
                return ResourceManager.GetString("Enum_GPS_BaudRateRequested", resourceCulture);
            }
        }
        
        internal static string Enum_GPS_BaudRateSent {
            get {
                return ResourceManager.GetString("Enum_GPS_BaudRateSent", resourceCulture);
            }
        }
        
        internal static string Enum_GPS_InitializationComplete {
            get {
                return ResourceManager.GetString("Enum_GPS_InitializationComplete", resourceCulture);
            }
        }
        
        internal static string Enum_GPS_InitializationStart {
            get {
                return ResourceManager.GetString("Enum_GPS_InitializationStart", resourceCulture);
            }
        }
        
        internal static string Enum_GPS_InitializationStarted {
            get {
                return ResourceManager.GetString("Enum_GPS_InitializationStarted", resourceCulture);
            }
        }
        
        internal static string Enum_GPS_InitializationStartSent {
            get {
                return ResourceManager.GetString("Enum_GPS_InitializationStartSent", resourceCulture);
            }
        }
        
        internal static string Enum_GPS_Initialized {
            get {
                return ResourceManager.GetString("Enum_GPS_Initialized", resourceCulture);
            }
        }
        
        internal static string Enum_GPS_InitializeSettingsSent {
            get {
                return ResourceManager.GetString("Enum_GPS_InitializeSettingsSent", resourceCulture);
            }
        }
        
        internal static string Enum_GPS_InitSettingsRequested {
            get {
                return ResourceManager.GetString("Enum_GPS_InitSettingsRequested", resourceCulture);
            }
        }
        
        internal static string Enum_GPS_InitSettingsSent {
            get {
                return ResourceManager.GetString("Enum_GPS_InitSettingsSent", resourceCulture);
            }
        }
        
        internal static string Enum_GPS_NoSolution {
            get {
                return ResourceManager.GetString("Enum_GPS_NoSolution", resourceCulture);
            }
        }
        
        internal static string Enum_GPS_WaitingSteadyToInit {
            get {
                return ResourceManager.GetString("Enum_GPS_WaitingSteadyToInit", resourceCulture);
            }
        }
        
        internal static string Enum_GPS_WaitingUserApproveInit {
            get {
                return ResourceManager.GetString("Enum_GPS_WaitingUserApproveInit", resourceCulture);
            }
        }
        
        internal static string Enum_Hopper_FalconFlowmeter {
            get {
                return ResourceManager.GetString("Enum_Hopper_FalconFlowmeter", resourceCulture);
            }
        }
        
        internal static string Enum_Hopper_IF2Flowmeter {
            get {
                return ResourceManager.GetString("Enum_Hopper_IF2Flowmeter", resourceCulture);
            }
        }
        
        internal static string Enum_Hopper_ReabeHopperGauge {
            get {
                return ResourceManager.GetString("Enum_Hopper_ReabeHopperGauge", resourceCulture);
            }
        }
        
        internal static string Enum_Hotkey_ActivateSmoker {
            get {
                return ResourceManager.GetString("Enum_Hotkey_ActivateSmoker", resourceCulture);
            }
        }
        
        internal static string Enum_Hotkey_B2BSkipOddEven {
            get {
                return ResourceManager.GetString("Enum_Hotkey_B2BSkipOddEven", resourceCulture);
            }
        }
        
        internal static string Enum_Hotkey_ButtonIncDec {
            get {
                return ResourceManager.GetString("Enum_Hotkey_ButtonIncDec", resourceCulture);
            }
        }
        
        internal static string Enum_Hotkey_CalFactor {
            get {
                return ResourceManager.GetString("Enum_Hotkey_CalFactor", resourceCulture);
            }
        }
        
        internal static string Enum_Hotkey_ClearPaint {
            get {
                return ResourceManager.GetString("Enum_Hotkey_ClearPaint", resourceCulture);
            }
        }
        
        internal static string Enum_Hotkey_ClearTracks {
            get {
                return ResourceManager.GetString("Enum_Hotkey_ClearTracks", resourceCulture);
            }
        }
        
        internal static string Enum_Hotkey_COMLog60 {
            get {
                return ResourceManager.GetString("Enum_Hotkey_COMLog60", resourceCulture);
            }
        }
        
        internal static string Enum_Hotkey_CompleteJob {
            get {
                return ResourceManager.GetString("Enum_Hotkey_CompleteJob", resourceCulture);
            }
        }
        
        internal static string Enum_Hotkey_DirectHome {
            get {
                return ResourceManager.GetString("Enum_Hotkey_DirectHome", resourceCulture);
            }
        }
        
        internal static string Enum_Hotkey_DisableAutoDispTol {
            get {
                return ResourceManager.GetString("Enum_Hotkey_DisableAutoDispTol", resourceCulture);
            }
        }
        
        internal static string Enum_Hotkey_DropPin {
            get {
                return ResourceManager.GetString("Enum_Hotkey_DropPin", resourceCulture);
            }
        }
        
        internal static string Enum_Hotkey_DropWaypoint {
            get {
                return ResourceManager.GetString("Enum_Hotkey_DropWaypoint", resourceCulture);
            }
        }
        
        internal static string Enum_Hotkey_FinishJob {
            get {
                return ResourceManager.GetString("Enum_Hotkey_FinishJob", resourceCulture);
            }
        }
        
        internal static string Enum_Hotkey_GoHome {
            get {
                return ResourceManager.GetString("Enum_Hotkey_GoHome", resourceCulture);
            }
        }
        
        internal static string Enum_Hotkey_GoToPoly {
            get {
                return ResourceManager.GetString("Enum_Hotkey_GoToPoly", resourceCulture);
            }
        }
        
        internal static string Enum_Hotkey_GoToSwath {
            get {
                return ResourceManager.GetString("Enum_Hotkey_GoToSwath", resourceCulture);
            }
        }
        
        internal static string Enum_Hotkey_LoadHopper {
            get {
                return ResourceManager.GetString("Enum_Hotkey_LoadHopper", resourceCulture);
            }
        }
        
        internal static string Enum_Hotkey_LoadJob {
            get {
                return ResourceManager.GetString("Enum_Hotkey_LoadJob", resourceCulture);
            }
        }
        
        internal static string Enum_Hotkey_LoggedPattern {
            get {
                return ResourceManager.GetString("Enum_Hotkey_LoggedPattern", resourceCulture);
            }
        }
        
        internal static string Enum_Hotkey_LogSmoker {
            get {
                return ResourceManager.GetString("Enum_Hotkey_LogSmoker", resourceCulture);
            }
        }
        
        internal static string Enum_Hotkey_NewJob {
            get {
                return ResourceManager.GetString("Enum_Hotkey_NewJob", resourceCulture);
            }
        }
        
        internal static string Enum_Hotkey_NewPattern {
            get {
                return ResourceManager.GetString("Enum_Hotkey_NewPattern", resourceCulture);
            }
        }
        
        internal static string Enum_Hotkey_NextJob {
            get {
                return ResourceManager.GetString("Enum_Hotkey_NextJob", resourceCulture);
            }
        }
        
        internal static string Enum_Hotkey_PatternMenu {
            get {
                return ResourceManager.GetString("Enum_Hotkey_PatternMenu", resourceCulture);
            }
        }
        
        internal static string Enum_Hotkey_PolyPattern {
            get {
                return ResourceManager.GetString("Enum_Hotkey_PolyPattern", resourceCulture);
            }
        }
        
        internal static string Enum_Hotkey_ReuseSwathing {
            get {
                return ResourceManager.GetString("Enum_Hotkey_ReuseSwathing", resourceCulture);
            }
        }
        
        internal static string Enum_Hotkey_SelectPin {
            get {
                return ResourceManager.GetString("Enum_Hotkey_SelectPin", resourceCulture);
            }
        }
        
        internal static string Enum_Hotkey_SelectPolys {
            get {
                return ResourceManager.GetString("Enum_Hotkey_SelectPolys", resourceCulture);
            }
        }
        
        internal static string Enum_Hotkey_SelectWaypoint {
            get {
                return ResourceManager.GetString("Enum_Hotkey_SelectWaypoint", resourceCulture);
            }
        }
        
        internal static string Enum_Hotkey_SetHopperLoad {
            get {
                return ResourceManager.GetString("Enum_Hotkey_SetHopperLoad", resourceCulture);
            }
        }
        
        internal static string Enum_Hotkey_StartPattern {
            get {
                return ResourceManager.GetString("Enum_Hotkey_StartPattern", resourceCulture);
            }
        }
        
        internal static string Enum_Hotkey_SwitchScreenMotion {
            get {
                return ResourceManager.GetString("Enum_Hotkey_SwitchScreenMotion", resourceCulture);
            }
        }
        
        internal static string Enum_IF_AcceptSettings {
            get {
                return ResourceManager.GetString("Enum_IF_AcceptSettings", resourceCulture);
            }
        }
        
        internal static string Enum_IF_CalibrationComplete {
            get {
                return ResourceManager.GetString("Enum_IF_CalibrationComplete", resourceCulture);
            }
        }
        
        internal static string Enum_IF_CloseValve {
            get {
                return ResourceManager.GetString("Enum_IF_CloseValve", resourceCulture);
            }
        }
        
        internal static string Enum_IF_NotCalibrated {
            get {
                return ResourceManager.GetString("Enum_IF_NotCalibrated", resourceCulture);
            }
        }
        
        internal static string Enum_IF_OpenValve {
            get {
                return ResourceManager.GetString("Enum_IF_OpenValve", resourceCulture);
            }
        }
        
        internal static string Enum_IF_PositionCoilsComplete {
            get {
                return ResourceManager.GetString("Enum_IF_PositionCoilsComplete", resourceCulture);
            }
        }
        
        internal static string Enum_IF_PositionCoilsCurrComplete {
            get {
                return ResourceManager.GetString("Enum_IF_PositionCoilsCurrComplete", resourceCulture);
            }
        }
        
        internal static string Enum_IF_PositionCoilsCurrGainsComplete {
            get {
                return ResourceManager.GetString("Enum_IF_PositionCoilsCurrGainsComplete", resourceCulture);
            }
        }
        
        internal static string Enum_IF_PositionComplete {
            get {
                return ResourceManager.GetString("Enum_IF_PositionComplete", resourceCulture);
            }
        }
        
        internal static string Enum_IF_RemindMe {
            get {
                return ResourceManager.GetString("Enum_IF_RemindMe", resourceCulture);
            }
        }
        
        internal static string Enum_IF_ResetController {
            get {
                return ResourceManager.GetString("Enum_IF_ResetController", resourceCulture);
            }
        }
        
        internal static string Enum_IF_VerifySettings {
            get {
                return ResourceManager.GetString("Enum_IF_VerifySettings", resourceCulture);
            }
        }
        
        internal static string Enum_Info_AgLaserHeight {
            get {
                return ResourceManager.GetString("Enum_Info_AgLaserHeight", resourceCulture);
            }
        }
        
        internal static string Enum_Info_AoAPressureDifferentialAbs {
            get {
                return ResourceManager.GetString("Enum_Info_AoAPressureDifferentialAbs", resourceCulture);
            }
        }
        
        internal static string Enum_Info_AppOffsetLookupTable {
            get {
                return ResourceManager.GetString("Enum_Info_AppOffsetLookupTable", resourceCulture);
            }
        }
        
        internal static string Enum_Info_AppRateDry {
            get {
                return ResourceManager.GetString("Enum_Info_AppRateDry", resourceCulture);
            }
        }
        
        internal static string Enum_Info_AppRateLiquid {
            get {
                return ResourceManager.GetString("Enum_Info_AppRateLiquid", resourceCulture);
            }
        }
        
        internal static string Enum_Info_AppRateLiquidDual {
            get {
                return ResourceManager.GetString("Enum_Info_AppRateLiquidDual", resourceCulture);
            }
        }
        
        internal static string Enum_Info_AppRateLiquidPrimary {
            get {
                return ResourceManager.GetString("Enum_Info_AppRateLiquidPrimary", resourceCulture);
            }
        }
        
        internal static string Enum_Info_Atomizer1 {
            get {
                return ResourceManager.GetString("Enum_Info_Atomizer1", resourceCulture);
            }
        }
        
        internal static string Enum_Info_Atomizer10 {
            get {
                return ResourceManager.GetString("Enum_Info_Atomizer10", resourceCulture);
            }
        }
        
        internal static string Enum_Info_Atomizer2 {
            get {
                return ResourceManager.GetString("Enum_Info_Atomizer2", resourceCulture);
            }
        }
        
        internal static string Enum_Info_Atomizer3 {
            get {
                return ResourceManager.GetString("Enum_Info_Atomizer3", resourceCulture);
            }
        }
        
        internal static string Enum_Info_Atomizer4 {
            get {
                return ResourceManager.GetString("Enum_Info_Atomizer4", resourceCulture);
            }
        }
        
        internal static string Enum_Info_Atomizer5 {
            get {
                return ResourceManager.GetString("Enum_Info_Atomizer5", resourceCulture);
            }
        }
        
        internal static string Enum_Info_Atomizer6 {
            get {
                return ResourceManager.GetString("Enum_Info_Atomizer6", resourceCulture);
            }
        }
        
        internal static string Enum_Info_Atomizer7 {
            get {
                return ResourceManager.GetString("Enum_Info_Atomizer7", resourceCulture);
            }
        }
        
        internal static string Enum_Info_Atomizer8 {
            get {
                return ResourceManager.GetString("Enum_Info_Atomizer8", resourceCulture);
            }
        }
        
        internal static string Enum_Info_Atomizer9 {
            get {
                return ResourceManager.GetString("Enum_Info_Atomizer9", resourceCulture);
            }
        }
        
        internal static string Enum_Info_Blank {
            get {
                return ResourceManager.GetString("Enum_Info_Blank", resourceCulture);
            }
        }
        
        internal static string Enum_Info_BoomPressure {
            get {
                return ResourceManager.GetString("Enum_Info_BoomPressure", resourceCulture);
            }
        }
        
        internal static string Enum_Info_CanLegLand {
            get {
                return ResourceManager.GetString("Enum_Info_CanLegLand", resourceCulture);
            }
        }
        
        internal static string Enum_Info_CapturedWind {
            get {
                return ResourceManager.GetString("Enum_Info_CapturedWind", resourceCulture);
            }
        }
        
        internal static string Enum_Info_CrossTrack {
            get {
                return ResourceManager.GetString("Enum_Info_CrossTrack", resourceCulture);
            }
        }
        
        internal static string Enum_Info_CurrentHopperDry {
            get {
                return ResourceManager.GetString("Enum_Info_CurrentHopperDry", resourceCulture);
            }
        }
        
        internal static string Enum_Info_CurrentHopperLiquid {
            get {
                return ResourceManager.GetString("Enum_Info_CurrentHopperLiquid", resourceCulture);
            }
        }
        
        internal static string Enum_Info_CurrentJob {
            get {
                return ResourceManager.GetString("Enum_Info_CurrentJob", resourceCulture);
            }
        }
        
        internal static string Enum_Info_CurrentLog {
            get {
                return ResourceManager.GetString("Enum_Info_CurrentLog", resourceCulture);
            }
        }
        
        internal static string Enum_Info_DailyArea {
            get {
                return ResourceManager.GetString("Enum_Info_DailyArea", resourceCulture);
            }
        }
        
        internal static string Enum_Info_DailyLiquidVolume {
            get {
                return ResourceManager.GetString("Enum_Info_DailyLiquidVolume", resourceCulture);
            }
        }
        
        internal static string Enum_Info_DailyLoadCount {
            get {
                return ResourceManager.GetString("Enum_Info_DailyLoadCount", resourceCulture);
            }
        }
        
        internal static string Enum_Info_DailyTime {
            get {
                return ResourceManager.GetString("Enum_Info_DailyTime", resourceCulture);
            }
        }
        
        internal static string Enum_Info_DailyVolume {
            get {
                return ResourceManager.GetString("Enum_Info_DailyVolume", resourceCulture);
            }
        }
        
        internal static string Enum_Info_DateTime {
            get {
                return ResourceManager.GetString("Enum_Info_DateTime", resourceCulture);
            }
        }
        
        internal static string Enum_Info_DistanceToPin {
            get {
                return ResourceManager.GetString("Enum_Info_DistanceToPin", resourceCulture);
            }
        }
        
        internal static string Enum_Info_DistanceToPoly {
            get {
                return ResourceManager.GetString("Enum_Info_DistanceToPoly", resourceCulture);
            }
        }
        
        internal static string Enum_Info_DryGateBaseLevel {
            get {
                return ResourceManager.GetString("Enum_Info_DryGateBaseLevel", resourceCulture);
            }
        }
        
        internal static string Enum_Info_DryGateBaseSpeed {
            get {
                return ResourceManager.GetString("Enum_Info_DryGateBaseSpeed", resourceCulture);
            }
        }
        
        internal static string Enum_Info_DryGateEverySpeed {
            get {
                return ResourceManager.GetString("Enum_Info_DryGateEverySpeed", resourceCulture);
            }
        }
        
        internal static string Enum_Info_DryGateTargetLevel {
            get {
                return ResourceManager.GetString("Enum_Info_DryGateTargetLevel", resourceCulture);
            }
        }
        
        internal static string Enum_Info_DryMeteredActiveMode {
            get {
                return ResourceManager.GetString("Enum_Info_DryMeteredActiveMode", resourceCulture);
            }
        }
        
        internal static string Enum_Info_DryMeteredBaseSpeed {
            get {
                return ResourceManager.GetString("Enum_Info_DryMeteredBaseSpeed", resourceCulture);
            }
        }
        
        internal static string Enum_Info_DryMeteredEverySpeed {
            get {
                return ResourceManager.GetString("Enum_Info_DryMeteredEverySpeed", resourceCulture);
            }
        }
        
        internal static string Enum_Info_DryMeteredMotorVoltage {
            get {
                return ResourceManager.GetString("Enum_Info_DryMeteredMotorVoltage", resourceCulture);
            }
        }
        
        internal static string Enum_Info_DryMeteredTargetRotorRPM {
            get {
                return ResourceManager.GetString("Enum_Info_DryMeteredTargetRotorRPM", resourceCulture);
            }
        }
        
        internal static string Enum_Info_DryMeteredTargetTachRPM {
            get {
                return ResourceManager.GetString("Enum_Info_DryMeteredTargetTachRPM", resourceCulture);
            }
        }
        
        internal static string Enum_Info_DryTargetLevelWithTrim {
            get {
                return ResourceManager.GetString("Enum_Info_DryTargetLevelWithTrim", resourceCulture);
            }
        }
        
        internal static string Enum_Info_EdgeDistance {
            get {
                return ResourceManager.GetString("Enum_Info_EdgeDistance", resourceCulture);
            }
        }
        
        internal static string Enum_Info_EdgeTime {
            get {
                return ResourceManager.GetString("Enum_Info_EdgeTime", resourceCulture);
            }
        }
        
        internal static string Enum_Info_ElecGateCleanout {
            get {
                return ResourceManager.GetString("Enum_Info_ElecGateCleanout", resourceCulture);
            }
        }
        
        internal static string Enum_Info_EstFlowRateDry {
            get {
                return ResourceManager.GetString("Enum_Info_EstFlowRateDry", resourceCulture);
            }
        }
        
        internal static string Enum_Info_EstimatedDryFlowRate {
            get {
                return ResourceManager.GetString("Enum_Info_EstimatedDryFlowRate", resourceCulture);
            }
        }
        
        internal static string Enum_Info_FireAutoTargetLevel {
            get {
                return ResourceManager.GetString("Enum_Info_FireAutoTargetLevel", resourceCulture);
            }
        }
        
        internal static string Enum_Info_FireGateLevel {
            get {
                return ResourceManager.GetString("Enum_Info_FireGateLevel", resourceCulture);
            }
        }
        
        internal static string Enum_Info_FireGateMode {
            get {
                return ResourceManager.GetString("Enum_Info_FireGateMode", resourceCulture);
            }
        }
        
        internal static string Enum_Info_FlowmeterCalFactor {
            get {
                return ResourceManager.GetString("Enum_Info_FlowmeterCalFactor", resourceCulture);
            }
        }
        
        internal static string Enum_Info_FlowmeterStandardDeviation {
            get {
                return ResourceManager.GetString("Enum_Info_FlowmeterStandardDeviation", resourceCulture);
            }
        }
        
        internal static string Enum_Info_FlowRateLiquid {
            get {
                return ResourceManager.GetString("Enum_Info_FlowRateLiquid", resourceCulture);
            }
        }
        
        internal static string Enum_Info_GPSAltitude {
            get {
                return ResourceManager.GetString("Enum_Info_GPSAltitude", resourceCulture);
            }
        }
        
        internal static string Enum_Info_GPSBearing {
            get {
                return ResourceManager.GetString("Enum_Info_GPSBearing", resourceCulture);
            }
        }
        
        internal static string Enum_Info_GPSGroundSpeed {
            get {
                return ResourceManager.GetString("Enum_Info_GPSGroundSpeed", resourceCulture);
            }
        }
        
        internal static string Enum_Info_GPSMSLAltitude {
            get {
                return ResourceManager.GetString("Enum_Info_GPSMSLAltitude", resourceCulture);
            }
        }
        
        internal static string Enum_Info_GPSSatelliteCount {
            get {
                return ResourceManager.GetString("Enum_Info_GPSSatelliteCount", resourceCulture);
            }
        }
        
        internal static string Enum_Info_GuidanceDistance {
            get {
                return ResourceManager.GetString("Enum_Info_GuidanceDistance", resourceCulture);
            }
        }
        
        internal static string Enum_Info_GuidanceHeading {
            get {
                return ResourceManager.GetString("Enum_Info_GuidanceHeading", resourceCulture);
            }
        }
        
        internal static string Enum_Info_GuidanceTime {
            get {
                return ResourceManager.GetString("Enum_Info_GuidanceTime", resourceCulture);
            }
        }
        
        internal static string Enum_Info_HalfDryRate {
            get {
                return ResourceManager.GetString("Enum_Info_HalfDryRate", resourceCulture);
            }
        }
        
        internal static string Enum_Info_HeadingToPin {
            get {
                return ResourceManager.GetString("Enum_Info_HeadingToPin", resourceCulture);
            }
        }
        
        internal static string Enum_Info_HeadingToPoly {
            get {
                return ResourceManager.GetString("Enum_Info_HeadingToPoly", resourceCulture);
            }
        }
        
        internal static string Enum_Info_InstantaneousWindSource {
            get {
                return ResourceManager.GetString("Enum_Info_InstantaneousWindSource", resourceCulture);
            }
        }
        
        internal static string Enum_Info_InstantaneousWindSpeed {
            get {
                return ResourceManager.GetString("Enum_Info_InstantaneousWindSpeed", resourceCulture);
            }
        }
        
        internal static string Enum_Info_JobArea {
            get {
                return ResourceManager.GetString("Enum_Info_JobArea", resourceCulture);
            }
        }
        
        internal static string Enum_Info_JobLiquidVolume {
            get {
                return ResourceManager.GetString("Enum_Info_JobLiquidVolume", resourceCulture);
            }
        }
        
        internal static string Enum_Info_JobTime {
            get {
                return ResourceManager.GetString("Enum_Info_JobTime", resourceCulture);
            }
        }
        
        internal static string Enum_Info_LoadCountPlus {
            get {
                return ResourceManager.GetString("Enum_Info_LoadCountPlus", resourceCulture);
            }
        }
        
        internal static string Enum_Info_LogAreaAppRateLiquid {
            get {
                return ResourceManager.GetString("Enum_Info_LogAreaAppRateLiquid", resourceCulture);
            }
        }
        
        internal static string Enum_Info_OutsideAirTemp {
            get {
                return ResourceManager.GetString("Enum_Info_OutsideAirTemp", resourceCulture);
            }
        }
        
        internal static string Enum_Info_PatternArea {
            get {
                return ResourceManager.GetString("Enum_Info_PatternArea", resourceCulture);
            }
        }
    }
}
