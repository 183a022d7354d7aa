namespace Fentenor.Languages {
    internal partial class Resources {
        
        internal static string FlightDisplay_Button_IncReverse {
            get {
                return ResourceManager.GetString("FlightDisplay_Button_IncReverse", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Button_Menu {
            get {
                return ResourceManager.GetString("FlightDisplay_Button_Menu", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Button_Odds {
            get {
                return ResourceManager.GetString("FlightDisplay_Button_Odds", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Button_Set {
            get {
                return ResourceManager.GetString("FlightDisplay_Button_Set", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Button_Setup {
            get {
                return ResourceManager.GetString("FlightDisplay_Button_Setup", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Button_StartGuidance {
            get {
                return ResourceManager.GetString("FlightDisplay_Button_StartGuidance", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Button_StartQRT {
            get {
                return ResourceManager.GetString("FlightDisplay_Button_StartQRT", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Button_StartQTX {
            get {
                return ResourceManager.GetString("FlightDisplay_Button_StartQTX", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Button_StartRTK {
            get {
                return ResourceManager.GetString("FlightDisplay_Button_StartRTK", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Button_Undo {
            get {
                return ResourceManager.GetString("FlightDisplay_Button_Undo", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Message_EndRepeat {
            get {
                return ResourceManager.GetString("FlightDisplay_Message_EndRepeat", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Message_IMUNeedsOrient {
            get {
                return ResourceManager.GetString("FlightDisplay_Message_IMUNeedsOrient", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Message_NoPattern {
            get {
                return ResourceManager.GetString("FlightDisplay_Message_NoPattern", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Message_QRRtoB2B {
            get {
                return ResourceManager.GetString("FlightDisplay_Message_QRRtoB2B", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Message_ResetDryArea {
            get {
                return ResourceManager.GetString("FlightDisplay_Message_ResetDryArea", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Message_ResetDryLoadCount {
            get {
                return ResourceManager.GetString("FlightDisplay_Message_ResetDryLoadCount", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Message_ResetDryMeteredArea {
            get {
                return ResourceManager.GetString("FlightDisplay_Message_ResetDryMeteredArea", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Message_ResetDryMeteredLoadCount {
            get {
                return ResourceManager.GetString("FlightDisplay_Message_ResetDryMeteredLoadCount", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Message_ResetDryMeteredTime {
            get {
                return ResourceManager.GetString("FlightDisplay_Message_ResetDryMeteredTime", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Message_ResetDryTime {
            get {
                return ResourceManager.GetString("FlightDisplay_Message_ResetDryTime", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Message_ResetLiquidArea {
            get {
                return ResourceManager.GetString("FlightDisplay_Message_ResetLiquidArea", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Message_ResetLiquidLoadCount {
            get {
                return ResourceManager.GetString("FlightDisplay_Message_ResetLiquidLoadCount", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Message_ResetLiquidTime {
            get {
                return ResourceManager.GetString("FlightDisplay_Message_ResetLiquidTime", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Message_ResetLiquidVolume {
            get {
                return ResourceManager.GetString("FlightDisplay_Message_ResetLiquidVolume", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Name_EnterSwathNum {
            get {
                return ResourceManager.GetString("FlightDisplay_Name_EnterSwathNum", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Note_AdjustmentConstantOnly {
            get {
                return ResourceManager.GetString("FlightDisplay_Note_AdjustmentConstantOnly", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Note_ChangesToGate {
            get {
                return ResourceManager.GetString("FlightDisplay_Note_ChangesToGate", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Note_ChangesToGateTemporary {
            get {
                return ResourceManager.GetString("FlightDisplay_Note_ChangesToGateTemporary", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Note_ChangesToGateUpdate {
            get {
                return ResourceManager.GetString("FlightDisplay_Note_ChangesToGateUpdate", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_SimCtrl_E {
            get {
                return ResourceManager.GetString("FlightDisplay_SimCtrl_E", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_SimCtrl_Go {
            get {
                return ResourceManager.GetString("FlightDisplay_SimCtrl_Go", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_SimCtrl_Left {
            get {
                return ResourceManager.GetString("FlightDisplay_SimCtrl_Left", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_SimCtrl_LeftTurn {
            get {
                return ResourceManager.GetString("FlightDisplay_SimCtrl_LeftTurn", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_SimCtrl_N {
            get {
                return ResourceManager.GetString("FlightDisplay_SimCtrl_N", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_SimCtrl_NoTurn {
            get {
                return ResourceManager.GetString("FlightDisplay_SimCtrl_NoTurn", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_SimCtrl_PaintOff {
            get {
                return ResourceManager.GetString("FlightDisplay_SimCtrl_PaintOff", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_SimCtrl_PaintOn {
            get {
                return ResourceManager.GetString("FlightDisplay_SimCtrl_PaintOn", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_SimCtrl_Rev {
            get {
                return ResourceManager.GetString("FlightDisplay_SimCtrl_Rev", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_SimCtrl_Right {
            get {
                return ResourceManager.GetString("FlightDisplay_SimCtrl_Right", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_SimCtrl_RightTurn {
            get {
                return ResourceManager.GetString("FlightDisplay_SimCtrl_RightTurn", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_SimCtrl_S {
            get {
                return ResourceManager.GetString("FlightDisplay_SimCtrl_S", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_SimCtrl_SetLat {
            get {
                return ResourceManager.GetString("FlightDisplay_SimCtrl_SetLat", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_SimCtrl_SetLon {
            get {
                return ResourceManager.GetString("FlightDisplay_SimCtrl_SetLon", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_SimCtrl_ShiftLeft {
            get {
                return ResourceManager.GetString("FlightDisplay_SimCtrl_ShiftLeft", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_SimCtrl_ShiftRight {
            get {
                return ResourceManager.GetString("FlightDisplay_SimCtrl_ShiftRight", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_SimCtrl_SpeedDown {
            get {
                return ResourceManager.GetString("FlightDisplay_SimCtrl_SpeedDown", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_SimCtrl_SpeedUp {
            get {
                return ResourceManager.GetString("FlightDisplay_SimCtrl_SpeedUp", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_SimCtrl_Stop {
            get {
                return ResourceManager.GetString("FlightDisplay_SimCtrl_Stop", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_SimCtrl_W {
            get {
                return ResourceManager.GetString("FlightDisplay_SimCtrl_W", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_Actual {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_Actual", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_ActualRate {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_ActualRate", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_AIMMSLogging1 {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_AIMMSLogging1", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_AIMMSLogging2 {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_AIMMSLogging2", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_Applied {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_Applied", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_ARConstant {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_ARConstant", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_ARController {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_ARController", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_AtomizerX {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_AtomizerX", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_Base {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_Base", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_BaseGate {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_BaseGate", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_BaseLevel {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_BaseLevel", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_BaseLvl {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_BaseLvl", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_BaseSpeed {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_BaseSpeed", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_Bearing {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_Bearing", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_CancelWindCapture {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_CancelWindCapture", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_CapWind {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_CapWind", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_CheckBypass {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_CheckBypass", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_Cleanout {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_Cleanout", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_ClickToCleanout {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_ClickToCleanout", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_ClickToClose {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_ClickToClose", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_ContinueThisJob {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_ContinueThisJob", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_CreateNewJob {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_CreateNewJob", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_DryEncoder {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_DryEncoder", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_DryGate {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_DryGate", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_DryGateSwath {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_DryGateSwath", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_DryHalfRate {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_DryHalfRate", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_DryLevel {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_DryLevel", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_DryMetered {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_DryMetered", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_DryWholeRate {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_DryWholeRate", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_EdgeOffTime {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_EdgeOffTime", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_EdgeOnTime {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_EdgeOnTime", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_EndRepeat {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_EndRepeat", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_EstFlow {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_EstFlow", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_EverySpeed {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_EverySpeed", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_FDGDataLoaded {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_FDGDataLoaded", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_FDGDataLoadedConstant {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_FDGDataLoadedConstant", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_FDGDataLoadedNo {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_FDGDataLoadedNo", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_FDGDataLoadedVariable {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_FDGDataLoadedVariable", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_FireControllerNone {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_FireControllerNone", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_FireControllerNoSpeed {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_FireControllerNoSpeed", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_FireGate {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_FireGate", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_FireSwath {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_FireSwath", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_Flow {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_Flow", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_FlowError {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_FlowError", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_FlowmeterSD {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_FlowmeterSD", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_FlowOutOfTolerance {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_FlowOutOfTolerance", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_GotoEvens {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_GotoEvens", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_GotoOdds {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_GotoOdds", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_GPSAbbr {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_GPSAbbr", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_GPSStatus {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_GPSStatus", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_Heading {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_Heading", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_Inside {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_Inside", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_JamAutoCleanout {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_JamAutoCleanout", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_Job {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_Job", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_JobExistingDriftOffset {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_JobExistingDriftOffset", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_JobExpectsSwath {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_JobExpectsSwath", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_JobVolume {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_JobVolume", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_Liquid {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_Liquid", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_LiquidDual {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_LiquidDual", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_LiquidEncoder {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_LiquidEncoder", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_LiquidSwath {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_LiquidSwath", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_ManualWind {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_ManualWind", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_MarkAbbr {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_MarkAbbr", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_MnlWind {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_MnlWind", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_MotorControl {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_MotorControl", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_no {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_no", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_NoAIMMSData {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_NoAIMMSData", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_NoDryPMapVariable {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_NoDryPMapVariable", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_NoFDGUsingLevels {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_NoFDGUsingLevels", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_NoLiquidPMapVariable {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_NoLiquidPMapVariable", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_NoTLElectricGateControl {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_NoTLElectricGateControl", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_OffsetProduct {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_OffsetProduct", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_Outside {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_Outside", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_PatternVolume {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_PatternVolume", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_PMapRateMismatch {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_PMapRateMismatch", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_QTXSwaths {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_QTXSwaths", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_RearmToReset {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_RearmToReset", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_ReimportFDGData {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_ReimportFDGData", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_RetainAll {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_RetainAll", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_RetainCurrent {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_RetainCurrent", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_RetainCurrentCaps {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_RetainCurrentCaps", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_SecurityHoldingGate {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_SecurityHoldingGate", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_SecurityOverridden {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_SecurityOverridden", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_Speed {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_Speed", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_Swath {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_Swath", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_Target {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_Target", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_TargetApp {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_TargetApp", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_TargetDry {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_TargetDry", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_TargetGateLevel {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_TargetGateLevel", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_TargetLevel {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_TargetLevel", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_TargetLiquid {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_TargetLiquid", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_TargetLvl {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_TargetLvl", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_TargetRate {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_TargetRate", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_TargetRotor {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_TargetRotor", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_TargetTach {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_TargetTach", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_TLElectricGateError {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_TLElectricGateError", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_ToPin {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_ToPin", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_ToPoly {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_ToPoly", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_ToWaypoint {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_ToWaypoint", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_Trim {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_Trim", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_TrimAbbr {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_TrimAbbr", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_TurnRecipricalHeading {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_TurnRecipricalHeading", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_UseCurrentSwathAsAB {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_UseCurrentSwathAsAB", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_VR {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_VR", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_VRGateLevel {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_VRGateLevel", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_WillHoldUntilMotorTemp {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_WillHoldUntilMotorTemp", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_WindAnalysisFailed {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_WindAnalysisFailed", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_WindCaptureCancelled {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_WindCaptureCancelled", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_YES {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_YES", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Warning_LoggingCOMM {
            get {
                return ResourceManager.GetString("FlightDisplay_Warning_LoggingCOMM", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Warning_LoggingFunctionTimes {
            get {
                return ResourceManager.GetString("FlightDisplay_Warning_LoggingFunctionTimes", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Warning_TLEGError {
            get {
                return ResourceManager.GetString("FlightDisplay_Warning_TLEGError", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Warning_TLEGInitialStateError {
            get {
                return ResourceManager.GetString("FlightDisplay_Warning_TLEGInitialStateError", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Warning_TLEGOverTemp {
            get {
                return ResourceManager.GetString("FlightDisplay_Warning_TLEGOverTemp", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Warning_TLEGSafeMode {
            get {
                return ResourceManager.GetString("FlightDisplay_Warning_TLEGSafeMode", resourceCulture);
            }
        }
        
        internal static string FlowControl_Error_RatesNotMatched {
            get {
                return ResourceManager.GetString("FlowControl_Error_RatesNotMatched", resourceCulture);
            }
        }
        
        internal static string FlowControl_Label_VariableRateMode {
            get {
                return ResourceManager.GetString("FlowControl_Label_VariableRateMode", resourceCulture);
            }
        }
        
        internal static string FlowControl_Note_CalcRPM1 {
            get {
                return ResourceManager.GetString("FlowControl_Note_CalcRPM1", resourceCulture);
            }
        }
        
        internal static string FlowControl_Note_ElectricGateCon {
            get {
                return ResourceManager.GetString("FlowControl_Note_ElectricGateCon", resourceCulture);
            }
        }
        
        internal static string FlowControl_Note_FDGPMapReimport {
            get {
                return ResourceManager.GetString("FlowControl_Note_FDGPMapReimport", resourceCulture);
            }
        }
        
        internal static string FlowControl_Note_IF2DryCon {
            get {
                return ResourceManager.GetString("FlowControl_Note_IF2DryCon", resourceCulture);
            }
        }
        
        internal static string FlowControl_Note_IF2LiqCon {
            get {
                return ResourceManager.GetString("FlowControl_Note_IF2LiqCon", resourceCulture);
            }
        }
        
        internal static string FlowControl_Note_IF3DryCon {
            get {
                return ResourceManager.GetString("FlowControl_Note_IF3DryCon", resourceCulture);
            }
        }
        
        internal static string FlowControl_Note_IF3DualLiqCon {
            get {
                return ResourceManager.GetString("FlowControl_Note_IF3DualLiqCon", resourceCulture);
            }
        }
        
        internal static string FlowControl_Note_IF3LiqCon {
            get {
                return ResourceManager.GetString("FlowControl_Note_IF3LiqCon", resourceCulture);
            }
        }
        
        internal static string FlowControl_Note_JobNoFDGVRData {
            get {
                return ResourceManager.GetString("FlowControl_Note_JobNoFDGVRData", resourceCulture);
            }
        }
    }
}
