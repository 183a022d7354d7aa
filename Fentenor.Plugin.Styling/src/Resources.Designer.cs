namespace Fentenor.Plugin.Styling.Languages {
    
    
    internal partial class Resources {
        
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
        
        internal static string Enum_Hotkey_ClearTracks {
            get {
                return ResourceManager.GetString("Enum_Hotkey_ClearTracks", resourceCulture);
            }
        }
        
        internal static string Enum_Hotkey_CloseJob {
            get {
                return ResourceManager.GetString("Enum_Hotkey_CloseJob", resourceCulture);
            }
        }
        
        internal static string Enum_Hotkey_DirectHome {
            get {
                return ResourceManager.GetString("Enum_Hotkey_DirectHome", resourceCulture);
            }
        }
        
        internal static string Enum_Hotkey_DropPin {
            get {
                return ResourceManager.GetString("Enum_Hotkey_DropPin", resourceCulture);
            }
        }
        
        internal static string Enum_Hotkey_FinishJob {
            get {
                return ResourceManager.GetString("Enum_Hotkey_FinishJob", resourceCulture);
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
        
        internal static string Enum_IF_ResetController {
            get {
                return ResourceManager.GetString("Enum_IF_ResetController", resourceCulture);
            }
        }
        
        internal static string Enum_Info_AgLaserHeight {
            get {
                return ResourceManager.GetString("Enum_Info_AgLaserHeight", resourceCulture);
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
        
        internal static string Enum_Info_Blank {
            get {
                return ResourceManager.GetString("Enum_Info_Blank", resourceCulture);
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
        
        internal static string Enum_Info_DailyTime {
            get {
                return ResourceManager.GetString("Enum_Info_DailyTime", resourceCulture);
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
        
        internal static string Enum_Info_JobArea {
            get {
                return ResourceManager.GetString("Enum_Info_JobArea", resourceCulture);
            }
        }
        
        internal static string Enum_Info_JobTime {
            get {
                return ResourceManager.GetString("Enum_Info_JobTime", resourceCulture);
            }
        }
        
        internal static string Enum_Info_LogAreaAppRateLiquid {
            get {
                return ResourceManager.GetString("Enum_Info_LogAreaAppRateLiquid", resourceCulture);
            }
        }
        
        internal static string Enum_Info_PatternArea {
            get {
                return ResourceManager.GetString("Enum_Info_PatternArea", resourceCulture);
            }
        }
        
        internal static string Enum_Info_PatternAreaAppRateLiquid {
            get {
                return ResourceManager.GetString("Enum_Info_PatternAreaAppRateLiquid", resourceCulture);
            }
        }
        
        internal static string Enum_Info_PatternDirection {
            get {
                return ResourceManager.GetString("Enum_Info_PatternDirection", resourceCulture);
            }
        }
        
        internal static string Enum_Info_PatternTime {
            get {
                return ResourceManager.GetString("Enum_Info_PatternTime", resourceCulture);
            }
        }
        
        internal static string Enum_Info_QuickTrackXTotalSwaths {
            get {
                return ResourceManager.GetString("Enum_Info_QuickTrackXTotalSwaths", resourceCulture);
            }
        }
        
        internal static string Enum_Info_SwathAbsolute {
            get {
                return ResourceManager.GetString("Enum_Info_SwathAbsolute", resourceCulture);
            }
        }
        
        internal static string Enum_Info_SwathRelative {
            get {
                return ResourceManager.GetString("Enum_Info_SwathRelative", resourceCulture);
            }
        }
        
        internal static string Enum_Info_SwathWidth {
            get {
                return ResourceManager.GetString("Enum_Info_SwathWidth", resourceCulture);
            }
        }
        
        internal static string Enum_Info_TargetAppRateDry {
            get {
                return ResourceManager.GetString("Enum_Info_TargetAppRateDry", resourceCulture);
            }
        }
        
        internal static string Enum_Info_TargetAppRateLiquid {
            get {
                return ResourceManager.GetString("Enum_Info_TargetAppRateLiquid", resourceCulture);
            }
        }
        
        internal static string Enum_Info_TargetAppRateLiquidDual {
            get {
                return ResourceManager.GetString("Enum_Info_TargetAppRateLiquidDual", resourceCulture);
            }
        }
        
        internal static string Enum_Info_TargetAppRateLiquidPrimary {
            get {
                return ResourceManager.GetString("Enum_Info_TargetAppRateLiquidPrimary", resourceCulture);
            }
        }
        
        internal static string Enum_Info_TimeToPin {
            get {
                return ResourceManager.GetString("Enum_Info_TimeToPin", resourceCulture);
            }
        }
        
        internal static string Enum_Info_TimeToPoly {
            get {
                return ResourceManager.GetString("Enum_Info_TimeToPoly", resourceCulture);
            }
        }
        
        internal static string Enum_Info_TotalArea {
            get {
                return ResourceManager.GetString("Enum_Info_TotalArea", resourceCulture);
            }
        }
        
        internal static string Enum_Info_TotalTime {
            get {
                return ResourceManager.GetString("Enum_Info_TotalTime", resourceCulture);
            }
        }
        
        internal static string Enum_Info_ValveEncoder {
            get {
                return ResourceManager.GetString("Enum_Info_ValveEncoder", resourceCulture);
            }
        }
        
        internal static string Enum_JobShow_Show10 {
            get {
                return ResourceManager.GetString("Enum_JobShow_Show10", resourceCulture);
            }
        }
        
        internal static string Enum_JobShow_Show100 {
            get {
                return ResourceManager.GetString("Enum_JobShow_Show100", resourceCulture);
            }
        }
        
        internal static string Enum_JobShow_Show20 {
            get {
                return ResourceManager.GetString("Enum_JobShow_Show20", resourceCulture);
            }
        }
        
        internal static string Enum_JobShow_Show50 {
            get {
                return ResourceManager.GetString("Enum_JobShow_Show50", resourceCulture);
            }
        }
        
        internal static string Enum_JobShow_ShowAll {
            get {
                return ResourceManager.GetString("Enum_JobShow_ShowAll", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_AgLaserOffset {
            get {
                return ResourceManager.GetString("Enum_Lightbar_AgLaserOffset", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_AlwaysOff {
            get {
                return ResourceManager.GetString("Enum_Lightbar_AlwaysOff", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_AlwaysOn {
            get {
                return ResourceManager.GetString("Enum_Lightbar_AlwaysOn", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_AOIOffset {
            get {
                return ResourceManager.GetString("Enum_Lightbar_AOIOffset", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_Blink {
            get {
                return ResourceManager.GetString("Enum_Lightbar_Blink", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_BlinkAll {
            get {
                return ResourceManager.GetString("Enum_Lightbar_BlinkAll", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_BlinkMatrixTextOnly {
            get {
                return ResourceManager.GetString("Enum_Lightbar_BlinkMatrixTextOnly", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_BlinkRGBLEDsOnly {
            get {
                return ResourceManager.GetString("Enum_Lightbar_BlinkRGBLEDsOnly", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_BothBarsCentered {
            get {
                return ResourceManager.GetString("Enum_Lightbar_BothBarsCentered", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_BottomBarCentered {
            get {
                return ResourceManager.GetString("Enum_Lightbar_BottomBarCentered", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_HeadingToPinOffset {
            get {
                return ResourceManager.GetString("Enum_Lightbar_HeadingToPinOffset", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_HeadingToPolyOffset {
            get {
                return ResourceManager.GetString("Enum_Lightbar_HeadingToPolyOffset", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_MatrixSetup {
            get {
                return ResourceManager.GetString("Enum_Lightbar_MatrixSetup", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_MatrixValueLimits {
            get {
                return ResourceManager.GetString("Enum_Lightbar_MatrixValueLimits", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_Motion {
            get {
                return ResourceManager.GetString("Enum_Lightbar_Motion", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_NoBlinking {
            get {
                return ResourceManager.GetString("Enum_Lightbar_NoBlinking", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_RGBLevelingValues {
            get {
                return ResourceManager.GetString("Enum_Lightbar_RGBLevelingValues", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_RGBSetup {
            get {
                return ResourceManager.GetString("Enum_Lightbar_RGBSetup", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_SingleLED {
            get {
                return ResourceManager.GetString("Enum_Lightbar_SingleLED", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_Solid {
            get {
                return ResourceManager.GetString("Enum_Lightbar_Solid", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_SolidBar {
            get {
                return ResourceManager.GetString("Enum_Lightbar_SolidBar", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_Standard {
            get {
                return ResourceManager.GetString("Enum_Lightbar_Standard", resourceCulture);
            }
        }
        
        internal static string Enum_Lightbar_TopBarCentered {
            get {
                return ResourceManager.GetString("Enum_Lightbar_TopBarCentered", resourceCulture);
            }
        }
        
        internal static string Enum_Meterate_AutomaticMode {
            get {
                return ResourceManager.GetString("Enum_Meterate_AutomaticMode", resourceCulture);
            }
        }
        
        internal static string Enum_Meterate_CalcArmToRotorRatio {
            get {
                return ResourceManager.GetString("Enum_Meterate_CalcArmToRotorRatio", resourceCulture);
            }
        }
        
        internal static string Enum_Meterate_CalculatedRPM {
            get {
                return ResourceManager.GetString("Enum_Meterate_CalculatedRPM", resourceCulture);
            }
        }
        
        internal static string Enum_Meterate_EnterArmToRotorRatio {
            get {
                return ResourceManager.GetString("Enum_Meterate_EnterArmToRotorRatio", resourceCulture);
            }
        }
        
        internal static string Enum_Meterate_ManualMode {
            get {
                return ResourceManager.GetString("Enum_Meterate_ManualMode", resourceCulture);
            }
        }
        
        internal static string Enum_Meterate_Meterate38 {
            get {
                return ResourceManager.GetString("Enum_Meterate_Meterate38", resourceCulture);
            }
        }
        
        internal static string Enum_Meterate_Meterate41 {
            get {
                return ResourceManager.GetString("Enum_Meterate_Meterate41", resourceCulture);
            }
        }
        
        internal static string Enum_Meterate_RPMTooHigh {
            get {
                return ResourceManager.GetString("Enum_Meterate_RPMTooHigh", resourceCulture);
            }
        }
        
        internal static string Enum_Meterate_RPMTooLow {
            get {
                return ResourceManager.GetString("Enum_Meterate_RPMTooLow", resourceCulture);
            }
        }
        
        internal static string Enum_Meterate_SetArmatureRPM {
            get {
                return ResourceManager.GetString("Enum_Meterate_SetArmatureRPM", resourceCulture);
            }
        }
        
        internal static string Enum_Meterate_SetRotorRPM {
            get {
                return ResourceManager.GetString("Enum_Meterate_SetRotorRPM", resourceCulture);
            }
        }
        
        internal static string Enum_Meterate_UserValues {
            get {
                return ResourceManager.GetString("Enum_Meterate_UserValues", resourceCulture);
            }
        }
        
        internal static string Enum_Pattern_BackToBack {
            get {
                return ResourceManager.GetString("Enum_Pattern_BackToBack", resourceCulture);
            }
        }
        
        internal static string Enum_Pattern_BackToBackMulti {
            get {
                return ResourceManager.GetString("Enum_Pattern_BackToBackMulti", resourceCulture);
            }
        }
        
        internal static string Enum_Pattern_BackToBackSkip {
            get {
                return ResourceManager.GetString("Enum_Pattern_BackToBackSkip", resourceCulture);
            }
        }
        
        internal static string Enum_Pattern_Expand {
            get {
                return ResourceManager.GetString("Enum_Pattern_Expand", resourceCulture);
            }
        }
        
        internal static string Enum_Pattern_Full {
            get {
                return ResourceManager.GetString("Enum_Pattern_Full", resourceCulture);
            }
        }
        
        internal static string Enum_Pattern_Half {
            get {
                return ResourceManager.GetString("Enum_Pattern_Half", resourceCulture);
            }
        }
        
        internal static string Enum_Pattern_Left {
            get {
                return ResourceManager.GetString("Enum_Pattern_Left", resourceCulture);
            }
        }
        
        internal static string Enum_Pattern_QuickRacetrackOnce {
            get {
                return ResourceManager.GetString("Enum_Pattern_QuickRacetrackOnce", resourceCulture);
            }
        }
        
        internal static string Enum_Pattern_QuickRacetrackRepeat {
            get {
                return ResourceManager.GetString("Enum_Pattern_QuickRacetrackRepeat", resourceCulture);
            }
        }
        
        internal static string Enum_Pattern_QuickTrackX {
            get {
                return ResourceManager.GetString("Enum_Pattern_QuickTrackX", resourceCulture);
            }
        }
        
        internal static string Enum_Pattern_RacetrackOnce {
            get {
                return ResourceManager.GetString("Enum_Pattern_RacetrackOnce", resourceCulture);
            }
        }
        
        internal static string Enum_Pattern_RacetrackRepeatPattern {
            get {
                return ResourceManager.GetString("Enum_Pattern_RacetrackRepeatPattern", resourceCulture);
            }
        }
        
        internal static string Enum_Pattern_RacetrackRepeatTraditional {
            get {
                return ResourceManager.GetString("Enum_Pattern_RacetrackRepeatTraditional", resourceCulture);
            }
        }
        
        internal static string Enum_Pattern_ReverseRacetrack {
            get {
                return ResourceManager.GetString("Enum_Pattern_ReverseRacetrack", resourceCulture);
            }
        }
        
        internal static string Enum_Pattern_Right {
            get {
                return ResourceManager.GetString("Enum_Pattern_Right", resourceCulture);
            }
        }
        
        internal static string Enum_Pattern_SqueezeOnce {
            get {
                return ResourceManager.GetString("Enum_Pattern_SqueezeOnce", resourceCulture);
            }
        }
        
        internal static string Enum_Pattern_SqueezeRepeat {
            get {
                return ResourceManager.GetString("Enum_Pattern_SqueezeRepeat", resourceCulture);
            }
        }
        
        internal static string Enum_Pattern_SwathLinesEven {
            get {
                return ResourceManager.GetString("Enum_Pattern_SwathLinesEven", resourceCulture);
            }
        }
        
        internal static string Enum_Pattern_SwathLinesOdd {
            get {
                return ResourceManager.GetString("Enum_Pattern_SwathLinesOdd", resourceCulture);
            }
        }
        
        internal static string Enum_Port_TestLoopback {
            get {
                return ResourceManager.GetString("Enum_Port_TestLoopback", resourceCulture);
            }
        }
        
        internal static string Enum_Product_Dry {
            get {
                return ResourceManager.GetString("Enum_Product_Dry", resourceCulture);
            }
        }
        
        internal static string Enum_Product_Liquid {
            get {
                return ResourceManager.GetString("Enum_Product_Liquid", resourceCulture);
            }
        }
        
        internal static string Enum_Screen_ABLineUp {
            get {
                return ResourceManager.GetString("Enum_Screen_ABLineUp", resourceCulture);
            }
        }
        
        internal static string Enum_Screen_AircraftStationary {
            get {
                return ResourceManager.GetString("Enum_Screen_AircraftStationary", resourceCulture);
            }
        }
        
        internal static string Enum_Screen_AircraftStationaryZoom {
            get {
                return ResourceManager.GetString("Enum_Screen_AircraftStationaryZoom", resourceCulture);
            }
        }
        
        internal static string Enum_Screen_Auto {
            get {
                return ResourceManager.GetString("Enum_Screen_Auto", resourceCulture);
            }
        }
        
        internal static string Enum_Screen_BackgroundStationary {
            get {
                return ResourceManager.GetString("Enum_Screen_BackgroundStationary", resourceCulture);
            }
        }
        
        internal static string Enum_Screen_CourseUp {
            get {
                return ResourceManager.GetString("Enum_Screen_CourseUp", resourceCulture);
            }
        }
        
        internal static string Enum_Screen_Dark {
            get {
                return ResourceManager.GetString("Enum_Screen_Dark", resourceCulture);
            }
        }
        
        internal static string Enum_Screen_DownloadData {
            get {
                return ResourceManager.GetString("Enum_Screen_DownloadData", resourceCulture);
            }
        }
        
        internal static string Enum_Screen_Normal {
            get {
                return ResourceManager.GetString("Enum_Screen_Normal", resourceCulture);
            }
        }
        
        internal static string Enum_Screen_NorthUp {
            get {
                return ResourceManager.GetString("Enum_Screen_NorthUp", resourceCulture);
            }
        }
        
        internal static string Enum_Screen_Satellite {
            get {
                return ResourceManager.GetString("Enum_Screen_Satellite", resourceCulture);
            }
        }
        
        internal static string Enum_Screen_StreetMap {
            get {
                return ResourceManager.GetString("Enum_Screen_StreetMap", resourceCulture);
            }
        }
        
        internal static string Enum_Spreader_Breckenridge {
            get {
                return ResourceManager.GetString("Enum_Spreader_Breckenridge", resourceCulture);
            }
        }
        
        internal static string Enum_Spreader_Generic {
            get {
                return ResourceManager.GetString("Enum_Spreader_Generic", resourceCulture);
            }
        }
        
        internal static string Enum_Spreader_SuperSwathMaster {
            get {
                return ResourceManager.GetString("Enum_Spreader_SuperSwathMaster", resourceCulture);
            }
        }
        
        internal static string Enum_Spreader_SwathMaster {
            get {
                return ResourceManager.GetString("Enum_Spreader_SwathMaster", resourceCulture);
            }
        }
        
        internal static string Enum_Spreader_TranslandStandard {
            get {
                return ResourceManager.GetString("Enum_Spreader_TranslandStandard", resourceCulture);
            }
        }
        
        internal static string Enum_State_Active {
            get {
                return ResourceManager.GetString("Enum_State_Active", resourceCulture);
            }
        }
        
        internal static string Enum_State_Bypass {
            get {
                return ResourceManager.GetString("Enum_State_Bypass", resourceCulture);
            }
        }
        
        internal static string Enum_State_BypassRecovery {
            get {
                return ResourceManager.GetString("Enum_State_BypassRecovery", resourceCulture);
            }
        }
        
        internal static string Enum_State_DryConfiguration {
            get {
                return ResourceManager.GetString("Enum_State_DryConfiguration", resourceCulture);
            }
        }
        
        internal static string Enum_State_DryMode {
            get {
                return ResourceManager.GetString("Enum_State_DryMode", resourceCulture);
            }
        }
        
        internal static string Enum_State_DrySecuritySwitchOverride {
            get {
                return ResourceManager.GetString("Enum_State_DrySecuritySwitchOverride", resourceCulture);
            }
        }
        
        internal static string Enum_State_DrySystemNotArmed {
            get {
                return ResourceManager.GetString("Enum_State_DrySystemNotArmed", resourceCulture);
            }
        }
        
        internal static string Enum_State_DualLiquidMode {
            get {
                return ResourceManager.GetString("Enum_State_DualLiquidMode", resourceCulture);
            }
        }
        
        internal static string Enum_State_Idle {
            get {
                return ResourceManager.GetString("Enum_State_Idle", resourceCulture);
            }
        }
        
        internal static string Enum_State_Inactive {
            get {
                return ResourceManager.GetString("Enum_State_Inactive", resourceCulture);
            }
        }
        
        internal static string Enum_State_Initialization {
            get {
                return ResourceManager.GetString("Enum_State_Initialization", resourceCulture);
            }
        }
        
        internal static string Enum_State_LiquidConfiguration {
            get {
                return ResourceManager.GetString("Enum_State_LiquidConfiguration", resourceCulture);
            }
        }
        
        internal static string Enum_State_LiquidHopperFlowmeterMode {
            get {
                return ResourceManager.GetString("Enum_State_LiquidHopperFlowmeterMode", resourceCulture);
            }
        }
        
        internal static string Enum_State_LiquidMode {
            get {
                return ResourceManager.GetString("Enum_State_LiquidMode", resourceCulture);
            }
        }
        
        internal static string Enum_State_LiquidSensorFailure {
            get {
                return ResourceManager.GetString("Enum_State_LiquidSensorFailure", resourceCulture);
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
    }
}
