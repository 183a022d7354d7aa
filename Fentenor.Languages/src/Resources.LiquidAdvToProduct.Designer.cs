namespace Fentenor.Languages {
    
    internal partial class Resources {
        
        internal static string LiquidAdv_Toggle_ADStart {
            get {
                return ResourceManager.GetString("LiquidAdv_Toggle_ADStart", resourceCulture);
            }
        }
        
        internal static string LiquidAdv_Toggle_Move {
            get {
                return ResourceManager.GetString("LiquidAdv_Toggle_Move", resourceCulture);
            }
        }
        
        internal static string LiquidAdv_Toggle_Optimize {
            get {
                return ResourceManager.GetString("LiquidAdv_Toggle_Optimize", resourceCulture);
            }
        }
        
        internal static string LiquidAdv_Toggle_OutsidePoly {
            get {
                return ResourceManager.GetString("LiquidAdv_Toggle_OutsidePoly", resourceCulture);
            }
        }
        
        internal static string LiquidCon_Label_Factors {
            get {
                return ResourceManager.GetString("LiquidCon_Label_Factors", resourceCulture);
            }
        }
        
        internal static string LiquidCon_Label_Flowing {
            get {
                return ResourceManager.GetString("LiquidCon_Label_Flowing", resourceCulture);
            }
        }
        
        internal static string LiquidCon_Label_NoIF {
            get {
                return ResourceManager.GetString("LiquidCon_Label_NoIF", resourceCulture);
            }
        }
        
        internal static string LiquidCon_Label_NonFlowing {
            get {
                return ResourceManager.GetString("LiquidCon_Label_NonFlowing", resourceCulture);
            }
        }
        
        internal static string Log_Format_DateTime {
            get {
                return ResourceManager.GetString("Log_Format_DateTime", resourceCulture);
            }
        }
        
        internal static string Log_Label_LogSelection {
            get {
                return ResourceManager.GetString("Log_Label_LogSelection", resourceCulture);
            }
        }
        
        internal static string Log_Label_SelectedJob {
            get {
                return ResourceManager.GetString("Log_Label_SelectedJob", resourceCulture);
            }
        }
        
        internal static string Log_Label_SelectedLog {
            get {
                return ResourceManager.GetString("Log_Label_SelectedLog", resourceCulture);
            }
        }
        
        internal static string LogExport_Button_ExportAll {
            get {
                return ResourceManager.GetString("LogExport_Button_ExportAll", resourceCulture);
            }
        }
        
        internal static string LogExport_Button_ExportSelected {
            get {
                return ResourceManager.GetString("LogExport_Button_ExportSelected", resourceCulture);
            }
        }
        
        internal static string LogExport_Button_SelectPath {
            get {
                return ResourceManager.GetString("LogExport_Button_SelectPath", resourceCulture);
            }
        }
        
        internal static string LogExport_Label_Count {
            get {
                return ResourceManager.GetString("LogExport_Label_Count", resourceCulture);
            }
        }
        
        internal static string LogExport_Label_LogInfo {
            get {
                return ResourceManager.GetString("LogExport_Label_LogInfo", resourceCulture);
            }
        }
        
        internal static string LogExport_Label_Modified {
            get {
                return ResourceManager.GetString("LogExport_Label_Modified", resourceCulture);
            }
        }
        
        internal static string LogExport_Label_Name {
            get {
                return ResourceManager.GetString("LogExport_Label_Name", resourceCulture);
            }
        }
        
        internal static string LogExport_Toggle_ShiftOffsetOnly {
            get {
                return ResourceManager.GetString("LogExport_Toggle_ShiftOffsetOnly", resourceCulture);
            }
        }
        
        internal static string MainControl_Label_CannotAlterDrySwath {
            get {
                return ResourceManager.GetString("MainControl_Label_CannotAlterDrySwath", resourceCulture);
            }
        }
        
        internal static string MainSetup_Message_EnterPINToAuthorizeCloud {
            get {
                return ResourceManager.GetString("MainSetup_Message_EnterPINToAuthorizeCloud", resourceCulture);
            }
        }
        
        internal static string MainSetup_Message_ExitToWindows {
            get {
                return ResourceManager.GetString("MainSetup_Message_ExitToWindows", resourceCulture);
            }
        }
        
        internal static string MainSetup_Message_Shutdown {
            get {
                return ResourceManager.GetString("MainSetup_Message_Shutdown", resourceCulture);
            }
        }
        
        internal static string MainSetup_Tile_Advanced {
            get {
                return ResourceManager.GetString("MainSetup_Tile_Advanced", resourceCulture);
            }
        }
        
        internal static string MainSetup_Tile_Application {
            get {
                return ResourceManager.GetString("MainSetup_Tile_Application", resourceCulture);
            }
        }
        
        internal static string MainSetup_Tile_Data {
            get {
                return ResourceManager.GetString("MainSetup_Tile_Data", resourceCulture);
            }
        }
        
        internal static string MainSetup_Tile_Devices {
            get {
                return ResourceManager.GetString("MainSetup_Tile_Devices", resourceCulture);
            }
        }
        
        internal static string MainSetup_Tile_Diagnostics {
            get {
                return ResourceManager.GetString("MainSetup_Tile_Diagnostics", resourceCulture);
            }
        }
        
        internal static string MainSetup_Tile_Display {
            get {
                return ResourceManager.GetString("MainSetup_Tile_Display", resourceCulture);
            }
        }
        
        internal static string MainSetup_Tile_ExitToWindows {
            get {
                return ResourceManager.GetString("MainSetup_Tile_ExitToWindows", resourceCulture);
            }
        }
        
        internal static string MainSetup_Tile_Jobs {
            get {
                return ResourceManager.GetString("MainSetup_Tile_Jobs", resourceCulture);
            }
        }
        
        internal static string MainSetup_Tile_Lightbar {
            get {
                return ResourceManager.GetString("MainSetup_Tile_Lightbar", resourceCulture);
            }
        }
        
        internal static string MainSetup_Tile_Mapping {
            get {
                return ResourceManager.GetString("MainSetup_Tile_Mapping", resourceCulture);
            }
        }
        
        internal static string MainSetup_Tile_Pattern {
            get {
                return ResourceManager.GetString("MainSetup_Tile_Pattern", resourceCulture);
            }
        }
        
        internal static string MainSetup_Tile_Shutdown {
            get {
                return ResourceManager.GetString("MainSetup_Tile_Shutdown", resourceCulture);
            }
        }
        
        internal static string MapADSB_Button_AddPartnerIgnore {
            get {
                return ResourceManager.GetString("MapADSB_Button_AddPartnerIgnore", resourceCulture);
            }
        }
        
        internal static string MapADSB_Button_RemovePartnerSign {
            get {
                return ResourceManager.GetString("MapADSB_Button_RemovePartnerSign", resourceCulture);
            }
        }
        
        internal static string MapADSB_Text_ADSBTransmitterAddress {
            get {
                return ResourceManager.GetString("MapADSB_Text_ADSBTransmitterAddress", resourceCulture);
            }
        }
        
        internal static string MapADSB_Text_CircleWarningPattern {
            get {
                return ResourceManager.GetString("MapADSB_Text_CircleWarningPattern", resourceCulture);
            }
        }
        
        internal static string MapADSB_Text_LightbarCircleWarnColor {
            get {
                return ResourceManager.GetString("MapADSB_Text_LightbarCircleWarnColor", resourceCulture);
            }
        }
        
        internal static string MapADSB_Text_LightbarCircleWarningPattern {
            get {
                return ResourceManager.GetString("MapADSB_Text_LightbarCircleWarningPattern", resourceCulture);
            }
        }
        
        internal static string MapADSB_Toggle_ADSB {
            get {
                return ResourceManager.GetString("MapADSB_Toggle_ADSB", resourceCulture);
            }
        }
        
        internal static string MapADSB_Toggle_GroundAlert {
            get {
                return ResourceManager.GetString("MapADSB_Toggle_GroundAlert", resourceCulture);
            }
        }
        
        internal static string MapADSB_Toggle_IgnoreCall {
            get {
                return ResourceManager.GetString("MapADSB_Toggle_IgnoreCall", resourceCulture);
            }
        }
        
        internal static string MapADSB_Toggle_LogADSB {
            get {
                return ResourceManager.GetString("MapADSB_Toggle_LogADSB", resourceCulture);
            }
        }
        
        internal static string MapGPS_Button_GPSSetup {
            get {
                return ResourceManager.GetString("MapGPS_Button_GPSSetup", resourceCulture);
            }
        }
        
        internal static string MapGPS_Button_IMUSetupWizard {
            get {
                return ResourceManager.GetString("MapGPS_Button_IMUSetupWizard", resourceCulture);
            }
        }
        
        internal static string MapGPS_Button_ResetOrientation {
            get {
                return ResourceManager.GetString("MapGPS_Button_ResetOrientation", resourceCulture);
            }
        }
        
        internal static string MapGPS_Label_IMUOrientation {
            get {
                return ResourceManager.GetString("MapGPS_Label_IMUOrientation", resourceCulture);
            }
        }
        
        internal static string MapGPS_Toggle_IMUEnabled {
            get {
                return ResourceManager.GetString("MapGPS_Toggle_IMUEnabled", resourceCulture);
            }
        }
        
        internal static string MapObst_Note_NotAllObstacles {
            get {
                return ResourceManager.GetString("MapObst_Note_NotAllObstacles", resourceCulture);
            }
        }
        
        internal static string MapObst_Toggle_ObstacleWarnActive {
            get {
                return ResourceManager.GetString("MapObst_Toggle_ObstacleWarnActive", resourceCulture);
            }
        }
        
        internal static string Mapping_Button_SetAsHomeWaypoint {
            get {
                return ResourceManager.GetString("Mapping_Button_SetAsHomeWaypoint", resourceCulture);
            }
        }
        
        internal static string Mapping_Label_AccelerationNotReceived {
            get {
                return ResourceManager.GetString("Mapping_Label_AccelerationNotReceived", resourceCulture);
            }
        }
        
        internal static string Mapping_Label_AutomaticGuidanceSettings {
            get {
                return ResourceManager.GetString("Mapping_Label_AutomaticGuidanceSettings", resourceCulture);
            }
        }
        
        internal static string Mapping_Label_GuidanceModeSummary {
            get {
                return ResourceManager.GetString("Mapping_Label_GuidanceModeSummary", resourceCulture);
            }
        }
        
        internal static string Mapping_Label_HomeOnlyIfWaypointSet {
            get {
                return ResourceManager.GetString("Mapping_Label_HomeOnlyIfWaypointSet", resourceCulture);
            }
        }
        
        internal static string Mapping_Label_NoIMUDetected {
            get {
                return ResourceManager.GetString("Mapping_Label_NoIMUDetected", resourceCulture);
            }
        }
        
        internal static string Mapping_Label_WhenInGuidanceMode {
            get {
                return ResourceManager.GetString("Mapping_Label_WhenInGuidanceMode", resourceCulture);
            }
        }
        
        internal static string Mapping_Name_ADSBContactLimit {
            get {
                return ResourceManager.GetString("Mapping_Name_ADSBContactLimit", resourceCulture);
            }
        }
        
        internal static string Mapping_Name_ADSBContactMaxAltDiff {
            get {
                return ResourceManager.GetString("Mapping_Name_ADSBContactMaxAltDiff", resourceCulture);
            }
        }
        
        internal static string Mapping_Name_ADSBLightbarAlertRadius {
            get {
                return ResourceManager.GetString("Mapping_Name_ADSBLightbarAlertRadius", resourceCulture);
            }
        }
        
        internal static string Mapping_Name_EnteringPolyRadius {
            get {
                return ResourceManager.GetString("Mapping_Name_EnteringPolyRadius", resourceCulture);
            }
        }
        
        internal static string Mapping_Name_EnteringWaypointRadius {
            get {
                return ResourceManager.GetString("Mapping_Name_EnteringWaypointRadius", resourceCulture);
            }
        }
        
        internal static string Mapping_Name_ExitingPolyRadius {
            get {
                return ResourceManager.GetString("Mapping_Name_ExitingPolyRadius", resourceCulture);
            }
        }
        
        internal static string Mapping_Name_ExitingWaypointRadius {
            get {
                return ResourceManager.GetString("Mapping_Name_ExitingWaypointRadius", resourceCulture);
            }
        }
        
        internal static string Mapping_Name_NoseToTailOffset {
            get {
                return ResourceManager.GetString("Mapping_Name_NoseToTailOffset", resourceCulture);
            }
        }
        
        internal static string Mapping_Name_PinLatitude {
            get {
                return ResourceManager.GetString("Mapping_Name_PinLatitude", resourceCulture);
            }
        }
        
        internal static string Mapping_Name_PinLongitude {
            get {
                return ResourceManager.GetString("Mapping_Name_PinLongitude", resourceCulture);
            }
        }
        
        internal static string Mapping_Name_SideToSideOffset {
            get {
                return ResourceManager.GetString("Mapping_Name_SideToSideOffset", resourceCulture);
            }
        }
        
        internal static string Mapping_Name_SkipUntilInPoly {
            get {
                return ResourceManager.GetString("Mapping_Name_SkipUntilInPoly", resourceCulture);
            }
        }
        
        internal static string Mapping_Name_SwathLineExtention {
            get {
                return ResourceManager.GetString("Mapping_Name_SwathLineExtention", resourceCulture);
            }
        }
        
        internal static string Mapping_Name_TrackingSmoothingFactor {
            get {
                return ResourceManager.GetString("Mapping_Name_TrackingSmoothingFactor", resourceCulture);
            }
        }
        
        internal static string Mapping_Name_VerticalOffset {
            get {
                return ResourceManager.GetString("Mapping_Name_VerticalOffset", resourceCulture);
            }
        }
        
        internal static string Mapping_Name_VisualSwathPaintOverlap {
            get {
                return ResourceManager.GetString("Mapping_Name_VisualSwathPaintOverlap", resourceCulture);
            }
        }
        
        internal static string Mapping_Name_WaypointLatitude {
            get {
                return ResourceManager.GetString("Mapping_Name_WaypointLatitude", resourceCulture);
            }
        }
        
        internal static string Mapping_Name_WaypointLongitude {
            get {
                return ResourceManager.GetString("Mapping_Name_WaypointLongitude", resourceCulture);
            }
        }
        
        internal static string Mapping_Name_XTrackForwardPrediction {
            get {
                return ResourceManager.GetString("Mapping_Name_XTrackForwardPrediction", resourceCulture);
            }
        }
        
        internal static string Mapping_Note_ExitingGreaterEnteringPoly {
            get {
                return ResourceManager.GetString("Mapping_Note_ExitingGreaterEnteringPoly", resourceCulture);
            }
        }
        
        internal static string Mapping_Note_ExitingGreaterEnteringWaypoint {
            get {
                return ResourceManager.GetString("Mapping_Note_ExitingGreaterEnteringWaypoint", resourceCulture);
            }
        }
        
        internal static string Mapping_Note_IfNoDefault {
            get {
                return ResourceManager.GetString("Mapping_Note_IfNoDefault", resourceCulture);
            }
        }
        
        internal static string Mapping_Text_Actual {
            get {
                return ResourceManager.GetString("Mapping_Text_Actual", resourceCulture);
            }
        }
        
        internal static string Mapping_Text_Home {
            get {
                return ResourceManager.GetString("Mapping_Text_Home", resourceCulture);
            }
        }
        
        internal static string Mapping_Text_HomeWaypoint {
            get {
                return ResourceManager.GetString("Mapping_Text_HomeWaypoint", resourceCulture);
            }
        }
        
        internal static string Mapping_Text_IMUMeasuredAngles {
            get {
                return ResourceManager.GetString("Mapping_Text_IMUMeasuredAngles", resourceCulture);
            }
        }
        
        internal static string Mapping_Text_Inputs {
            get {
                return ResourceManager.GetString("Mapping_Text_Inputs", resourceCulture);
            }
        }
        
        internal static string Mapping_Text_JustAbove0 {
            get {
                return ResourceManager.GetString("Mapping_Text_JustAbove0", resourceCulture);
            }
        }
        
        internal static string Mapping_Text_Nominal {
            get {
                return ResourceManager.GetString("Mapping_Text_Nominal", resourceCulture);
            }
        }
        
        internal static string Mapping_Text_NoneDefault {
            get {
                return ResourceManager.GetString("Mapping_Text_NoneDefault", resourceCulture);
            }
        }
        
        internal static string Mapping_Text_Pitch {
            get {
                return ResourceManager.GetString("Mapping_Text_Pitch", resourceCulture);
            }
        }
        
        internal static string Mapping_Text_ReplaceCurrentHome {
            get {
                return ResourceManager.GetString("Mapping_Text_ReplaceCurrentHome", resourceCulture);
            }
        }
        
        internal static string Mapping_Text_Roll {
            get {
                return ResourceManager.GetString("Mapping_Text_Roll", resourceCulture);
            }
        }
        
        internal static string Mapping_Text_Vertical {
            get {
                return ResourceManager.GetString("Mapping_Text_Vertical", resourceCulture);
            }
        }
        
        internal static string Mapping_Text_WaypointType {
            get {
                return ResourceManager.GetString("Mapping_Text_WaypointType", resourceCulture);
            }
        }
        
        internal static string Mapping_Text_Yaw {
            get {
                return ResourceManager.GetString("Mapping_Text_Yaw", resourceCulture);
            }
        }
        
        internal static string MappingMap_Text_SimStartAtPin {
            get {
                return ResourceManager.GetString("MappingMap_Text_SimStartAtPin", resourceCulture);
            }
        }
        
        internal static string MappingMap_Text_SimStartAtWaypoint {
            get {
                return ResourceManager.GetString("MappingMap_Text_SimStartAtWaypoint", resourceCulture);
            }
        }
        
        internal static string Mark_Text_EnterMarkNumber {
            get {
                return ResourceManager.GetString("Mark_Text_EnterMarkNumber", resourceCulture);
            }
        }
        
        internal static string Mark_Text_Mark0 {
            get {
                return ResourceManager.GetString("Mark_Text_Mark0", resourceCulture);
            }
        }
        
        internal static string Mark_Text_MarkExists {
            get {
                return ResourceManager.GetString("Mark_Text_MarkExists", resourceCulture);
            }
        }
        
        internal static string Mark_Text_NewMark {
            get {
                return ResourceManager.GetString("Mark_Text_NewMark", resourceCulture);
            }
        }
        
        internal static string Mark_Text_NoMarkX {
            get {
                return ResourceManager.GetString("Mark_Text_NoMarkX", resourceCulture);
            }
        }
        
        internal static string Mark_Text_ReturnX {
            get {
                return ResourceManager.GetString("Mark_Text_ReturnX", resourceCulture);
            }
        }
        
        internal static string Meterate_Button_CorrectErrors {
            get {
                return ResourceManager.GetString("Meterate_Button_CorrectErrors", resourceCulture);
            }
        }
        
        internal static string Meterate_Button_DoneEditing {
            get {
                return ResourceManager.GetString("Meterate_Button_DoneEditing", resourceCulture);
            }
        }
        
        internal static string Meterate_Button_EditCalibration {
            get {
                return ResourceManager.GetString("Meterate_Button_EditCalibration", resourceCulture);
            }
        }
        
        internal static string Meterate_Button_EditingError {
            get {
                return ResourceManager.GetString("Meterate_Button_EditingError", resourceCulture);
            }
        }
        
        internal static string Meterate_Button_SetAllDefaultRPM {
            get {
                return ResourceManager.GetString("Meterate_Button_SetAllDefaultRPM", resourceCulture);
            }
        }
        
        internal static string Meterate_Name_MotorVoltage {
            get {
                return ResourceManager.GetString("Meterate_Name_MotorVoltage", resourceCulture);
            }
        }
        
        internal static string Meterate_Name_RPMAt {
            get {
                return ResourceManager.GetString("Meterate_Name_RPMAt", resourceCulture);
            }
        }
        
        internal static string Meterate_Text_Size {
            get {
                return ResourceManager.GetString("Meterate_Text_Size", resourceCulture);
            }
        }
        
        internal static string Meterate_Text_Test {
            get {
                return ResourceManager.GetString("Meterate_Text_Test", resourceCulture);
            }
        }
        
        internal static string Meterate_Text_TestingAt {
            get {
                return ResourceManager.GetString("Meterate_Text_TestingAt", resourceCulture);
            }
        }
        
        internal static string Output_Label_COMIO1Out {
            get {
                return ResourceManager.GetString("Output_Label_COMIO1Out", resourceCulture);
            }
        }
        
        internal static string Output_Label_COMOut1 {
            get {
                return ResourceManager.GetString("Output_Label_COMOut1", resourceCulture);
            }
        }
        
        internal static string Output_Label_IOOut1 {
            get {
                return ResourceManager.GetString("Output_Label_IOOut1", resourceCulture);
            }
        }
        
        internal static string Output_Label_IORelay {
            get {
                return ResourceManager.GetString("Output_Label_IORelay", resourceCulture);
            }
        }
        
        internal static string Output_Label_ValveActuation {
            get {
                return ResourceManager.GetString("Output_Label_ValveActuation", resourceCulture);
            }
        }
        
        internal static string Output_Note_SetBooms {
            get {
                return ResourceManager.GetString("Output_Note_SetBooms", resourceCulture);
            }
        }
        
        internal static string Output_Text_Actuated {
            get {
                return ResourceManager.GetString("Output_Text_Actuated", resourceCulture);
            }
        }
        
        internal static string Output_Text_ActuateTestStart {
            get {
                return ResourceManager.GetString("Output_Text_ActuateTestStart", resourceCulture);
            }
        }
        
        internal static string Output_Text_ActuateTestStop {
            get {
                return ResourceManager.GetString("Output_Text_ActuateTestStop", resourceCulture);
            }
        }
        
        internal static string Output_Text_ActuationLow {
            get {
                return ResourceManager.GetString("Output_Text_ActuationLow", resourceCulture);
            }
        }
        
        internal static string Output_Text_AcutationHigh {
            get {
                return ResourceManager.GetString("Output_Text_AcutationHigh", resourceCulture);
            }
        }
        
        internal static string Output_Text_BoomValve {
            get {
                return ResourceManager.GetString("Output_Text_BoomValve", resourceCulture);
            }
        }
        
        internal static string Output_Text_COMIO1Out {
            get {
                return ResourceManager.GetString("Output_Text_COMIO1Out", resourceCulture);
            }
        }
        
        internal static string Output_Text_COMOutput1 {
            get {
                return ResourceManager.GetString("Output_Text_COMOutput1", resourceCulture);
            }
        }
        
        internal static string Output_Text_Flowing {
            get {
                return ResourceManager.GetString("Output_Text_Flowing", resourceCulture);
            }
        }
        
        internal static string Output_Text_IOOutput1 {
            get {
                return ResourceManager.GetString("Output_Text_IOOutput1", resourceCulture);
            }
        }
        
        internal static string Output_Text_NoFalconControl {
            get {
                return ResourceManager.GetString("Output_Text_NoFalconControl", resourceCulture);
            }
        }
        
        internal static string Output_Text_NotActuated {
            get {
                return ResourceManager.GetString("Output_Text_NotActuated", resourceCulture);
            }
        }
        
        internal static string Output_Text_NotFlowing {
            get {
                return ResourceManager.GetString("Output_Text_NotFlowing", resourceCulture);
            }
        }
        
        internal static string Output_Text_OutputTestStart {
            get {
                return ResourceManager.GetString("Output_Text_OutputTestStart", resourceCulture);
            }
        }
        
        internal static string Output_Text_OutputTestStop {
            get {
                return ResourceManager.GetString("Output_Text_OutputTestStop", resourceCulture);
            }
        }
        
        internal static string Output_Text_RelayActuateClose {
            get {
                return ResourceManager.GetString("Output_Text_RelayActuateClose", resourceCulture);
            }
        }
        
        internal static string Output_Text_RelayActuateOpen {
            get {
                return ResourceManager.GetString("Output_Text_RelayActuateOpen", resourceCulture);
            }
        }
        
        internal static string Output_Text_RelayFlowClose {
            get {
                return ResourceManager.GetString("Output_Text_RelayFlowClose", resourceCulture);
            }
        }
        
        internal static string Output_Text_RelayFlowOpen {
            get {
                return ResourceManager.GetString("Output_Text_RelayFlowOpen", resourceCulture);
            }
        }
        
        internal static string Output_Text_SmallRelay {
            get {
                return ResourceManager.GetString("Output_Text_SmallRelay", resourceCulture);
            }
        }
        
        internal static string Output_Text_TestStart {
            get {
                return ResourceManager.GetString("Output_Text_TestStart", resourceCulture);
            }
        }
        
        internal static string Output_Text_TestStop {
            get {
                return ResourceManager.GetString("Output_Text_TestStop", resourceCulture);
            }
        }
        
        internal static string Output_Text_ToActuateSetRelay {
            get {
                return ResourceManager.GetString("Output_Text_ToActuateSetRelay", resourceCulture);
            }
        }
        
        internal static string Output_Text_ToActuateSetValue {
            get {
                return ResourceManager.GetString("Output_Text_ToActuateSetValue", resourceCulture);
            }
        }
        
        internal static string Output_Text_ToFlowSetRelay {
            get {
                return ResourceManager.GetString("Output_Text_ToFlowSetRelay", resourceCulture);
            }
        }
        
        internal static string Pattern_Button_EnterDistance {
            get {
                return ResourceManager.GetString("Pattern_Button_EnterDistance", resourceCulture);
            }
        }
        
        internal static string Pattern_Label_ChangesFuturePatterns {
            get {
                return ResourceManager.GetString("Pattern_Label_ChangesFuturePatterns", resourceCulture);
            }
        }
        
        internal static string Pattern_Label_DistanceABtoC {
            get {
                return ResourceManager.GetString("Pattern_Label_DistanceABtoC", resourceCulture);
            }
        }
        
        internal static string Pattern_Note_FlexBoomNotAlter {
            get {
                return ResourceManager.GetString("Pattern_Note_FlexBoomNotAlter", resourceCulture);
            }
        }
        
        internal static string Pattern_Note_QTXResultingDistance {
            get {
                return ResourceManager.GetString("Pattern_Note_QTXResultingDistance", resourceCulture);
            }
        }
        
        internal static string Pattern_Text_FlexSubPattern {
            get {
                return ResourceManager.GetString("Pattern_Text_FlexSubPattern", resourceCulture);
            }
        }
        
        internal static string Pattern_Text_InitialPatternDirection {
            get {
                return ResourceManager.GetString("Pattern_Text_InitialPatternDirection", resourceCulture);
            }
        }
        
        internal static string Pattern_Text_Pattern {
            get {
                return ResourceManager.GetString("Pattern_Text_Pattern", resourceCulture);
            }
        }
        
        internal static string Pattern_Text_Rotation {
            get {
                return ResourceManager.GetString("Pattern_Text_Rotation", resourceCulture);
            }
        }
        
        internal static string Pattern_Toggle_EndB2B {
            get {
                return ResourceManager.GetString("Pattern_Toggle_EndB2B", resourceCulture);
            }
        }
        
        internal static string Pattern_Toggle_ImportAsFlex {
            get {
                return ResourceManager.GetString("Pattern_Toggle_ImportAsFlex", resourceCulture);
            }
        }
        
        internal static string Pattern_Toggle_Repeat {
            get {
                return ResourceManager.GetString("Pattern_Toggle_Repeat", resourceCulture);
            }
        }
        
        internal static string Pattern_Toggle_StartB2B {
            get {
                return ResourceManager.GetString("Pattern_Toggle_StartB2B", resourceCulture);
            }
        }
        
        internal static string Pattern_Toggle_StartRepeating {
            get {
                return ResourceManager.GetString("Pattern_Toggle_StartRepeating", resourceCulture);
            }
        }
        
        internal static string Pattern_Toggle_UseSameForAll {
            get {
                return ResourceManager.GetString("Pattern_Toggle_UseSameForAll", resourceCulture);
            }
        }
        
        internal static string PatternSwath_Name_TotalFields {
            get {
                return ResourceManager.GetString("PatternSwath_Name_TotalFields", resourceCulture);
            }
        }
        
        internal static string PolygonSel_Text_Exc {
            get {
                return ResourceManager.GetString("PolygonSel_Text_Exc", resourceCulture);
            }
        }
        
        internal static string PolygonSel_Text_Inc {
            get {
                return ResourceManager.GetString("PolygonSel_Text_Inc", resourceCulture);
            }
        }
        
        internal static string PolygonSel_Text_PolygonList {
            get {
                return ResourceManager.GetString("PolygonSel_Text_PolygonList", resourceCulture);
            }
        }
        
        internal static string PolyPattern_Button_AddPatternToJob {
            get {
                return ResourceManager.GetString("PolyPattern_Button_AddPatternToJob", resourceCulture);
            }
        }
        
        internal static string PolyPattern_Button_RunAnalysis {
            get {
                return ResourceManager.GetString("PolyPattern_Button_RunAnalysis", resourceCulture);
            }
        }
        
        internal static string PolyPattern_Button_SwapAB {
            get {
                return ResourceManager.GetString("PolyPattern_Button_SwapAB", resourceCulture);
            }
        }
        
        internal static string PolyPattern_Text_AnalyzeForPolygon {
            get {
                return ResourceManager.GetString("PolyPattern_Text_AnalyzeForPolygon", resourceCulture);
            }
        }
        
        internal static string PolyPattern_Text_Direction {
            get {
                return ResourceManager.GetString("PolyPattern_Text_Direction", resourceCulture);
            }
        }
        
        internal static string PolyPattern_Text_LessPasses {
            get {
                return ResourceManager.GetString("PolyPattern_Text_LessPasses", resourceCulture);
            }
        }
        
        internal static string PolyPattern_Text_LongerPolyLine {
            get {
                return ResourceManager.GetString("PolyPattern_Text_LongerPolyLine", resourceCulture);
            }
        }
        
        internal static string PolyPattern_Text_MaxPasses {
            get {
                return ResourceManager.GetString("PolyPattern_Text_MaxPasses", resourceCulture);
            }
        }
        
        internal static string PolyPattern_Text_MinPasses {
            get {
                return ResourceManager.GetString("PolyPattern_Text_MinPasses", resourceCulture);
            }
        }
        
        internal static string PolyPattern_Text_MorePasses {
            get {
                return ResourceManager.GetString("PolyPattern_Text_MorePasses", resourceCulture);
            }
        }
        
        internal static string PolyPattern_Text_PassesLeftAt {
            get {
                return ResourceManager.GetString("PolyPattern_Text_PassesLeftAt", resourceCulture);
            }
        }
        
        internal static string PolyPattern_Text_PassesRightAt {
            get {
                return ResourceManager.GetString("PolyPattern_Text_PassesRightAt", resourceCulture);
            }
        }
        
        internal static string PolyPattern_Text_QuickTrackXPasses {
            get {
                return ResourceManager.GetString("PolyPattern_Text_QuickTrackXPasses", resourceCulture);
            }
        }
        
        internal static string PolyPattern_Text_ShorterPolyLine {
            get {
                return ResourceManager.GetString("PolyPattern_Text_ShorterPolyLine", resourceCulture);
            }
        }
        
        internal static string PolyPattern_Text_SortBy {
            get {
                return ResourceManager.GetString("PolyPattern_Text_SortBy", resourceCulture);
            }
        }
        
        internal static string PolyPattern_Text_UseApplicationSwath {
            get {
                return ResourceManager.GetString("PolyPattern_Text_UseApplicationSwath", resourceCulture);
            }
        }
        
        internal static string PolyPattern_Text_UsingApplicationSwath {
            get {
                return ResourceManager.GetString("PolyPattern_Text_UsingApplicationSwath", resourceCulture);
            }
        }
        
        internal static string PolyPattern_Toggle_AnalyzeAllPolys {
            get {
                return ResourceManager.GetString("PolyPattern_Toggle_AnalyzeAllPolys", resourceCulture);
            }
        }
        
        internal static string Product_Name_DryRice {
            get {
                return ResourceManager.GetString("Product_Name_DryRice", resourceCulture);
            }
        }
        
        internal static string Product_Name_DryRice2_5Bush {
            get {
                return ResourceManager.GetString("Product_Name_DryRice2_5Bush", resourceCulture);
            }
        }
        
        internal static string Product_Name_DryRice2Bush {
            get {
                return ResourceManager.GetString("Product_Name_DryRice2Bush", resourceCulture);
            }
        }
        
        internal static string Product_Name_DryRice3Bush {
            get {
                return ResourceManager.GetString("Product_Name_DryRice3Bush", resourceCulture);
            }
        }
        
        internal static string Product_Name_Sulfate {
            get {
                return ResourceManager.GetString("Product_Name_Sulfate", resourceCulture);
            }
        }
        
        internal static string Product_Name_Urea {
            get {
                return ResourceManager.GetString("Product_Name_Urea", resourceCulture);
            }
        }
        
        internal static string Product_Name_UreaSulfate8020 {
            get {
                return ResourceManager.GetString("Product_Name_UreaSulfate8020", resourceCulture);
            }
        }
        
        internal static string Product_Name_WheatSeed {
            get {
                return ResourceManager.GetString("Product_Name_WheatSeed", resourceCulture);
            }
        }
    }
}
