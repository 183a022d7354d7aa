namespace Fentenor.Plugin.Styling.Languages {
    internal partial class Resources {
        
        internal static string FlightDisplay_Text_QTXSwaths {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_QTXSwaths", resourceCulture);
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
        
        internal static string FlightDisplay_Text_TargetDry {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_TargetDry", resourceCulture);
            }
        }
        
        internal static string FlightDisplay_Text_TargetLiquid {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_TargetLiquid", resourceCulture);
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
        
        internal static string FlightDisplay_Text_YES {
            get {
                return ResourceManager.GetString("FlightDisplay_Text_YES", resourceCulture);
            }
        }
        
        internal static string FlowControl_Note_CalcRPM1 {
            get {
                return ResourceManager.GetString("FlowControl_Note_CalcRPM1", resourceCulture);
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
        
        internal static string FlowControl_Note_MeterateCOM {
            get {
                return ResourceManager.GetString("FlowControl_Note_MeterateCOM", resourceCulture);
            }
        }
        
        internal static string FlowControl_Note_NoIF {
            get {
                return ResourceManager.GetString("FlowControl_Note_NoIF", resourceCulture);
            }
        }
        
        internal static string FlowControl_Note_NoMeterateCOM {
            get {
                return ResourceManager.GetString("FlowControl_Note_NoMeterateCOM", resourceCulture);
            }
        }
        
        internal static string FlowControl_Text_BaseLevel {
            get {
                return ResourceManager.GetString("FlowControl_Text_BaseLevel", resourceCulture);
            }
        }
        
        internal static string FlowControl_Text_Control {
            get {
                return ResourceManager.GetString("FlowControl_Text_Control", resourceCulture);
            }
        }
        
        internal static string FlowControl_Text_Controller {
            get {
                return ResourceManager.GetString("FlowControl_Text_Controller", resourceCulture);
            }
        }
        
        internal static string FlowControl_Text_ControllerState {
            get {
                return ResourceManager.GetString("FlowControl_Text_ControllerState", resourceCulture);
            }
        }
        
        internal static string FlowControl_Text_ControlMode {
            get {
                return ResourceManager.GetString("FlowControl_Text_ControlMode", resourceCulture);
            }
        }
        
        internal static string FlowControl_Text_DispSensor {
            get {
                return ResourceManager.GetString("FlowControl_Text_DispSensor", resourceCulture);
            }
        }
        
        internal static string FlowControl_Text_FlowDisp {
            get {
                return ResourceManager.GetString("FlowControl_Text_FlowDisp", resourceCulture);
            }
        }
        
        internal static string FlowControl_Text_Flowing {
            get {
                return ResourceManager.GetString("FlowControl_Text_Flowing", resourceCulture);
            }
        }
        
        internal static string FlowControl_Text_FlowMode {
            get {
                return ResourceManager.GetString("FlowControl_Text_FlowMode", resourceCulture);
            }
        }
        
        internal static string FlowControl_Text_FlowType {
            get {
                return ResourceManager.GetString("FlowControl_Text_FlowType", resourceCulture);
            }
        }
        
        internal static string FlowControl_Text_Gate {
            get {
                return ResourceManager.GetString("FlowControl_Text_Gate", resourceCulture);
            }
        }
        
        internal static string FlowControl_Text_NoFlow {
            get {
                return ResourceManager.GetString("FlowControl_Text_NoFlow", resourceCulture);
            }
        }
        
        internal static string FlowControl_Text_Product {
            get {
                return ResourceManager.GetString("FlowControl_Text_Product", resourceCulture);
            }
        }
        
        internal static string FlowControl_Text_Profile {
            get {
                return ResourceManager.GetString("FlowControl_Text_Profile", resourceCulture);
            }
        }
        
        internal static string FlowControl_Text_Spreader {
            get {
                return ResourceManager.GetString("FlowControl_Text_Spreader", resourceCulture);
            }
        }
        
        internal static string Global_Button_Change {
            get {
                return ResourceManager.GetString("Global_Button_Change", resourceCulture);
            }
        }
        
        internal static string Global_Button_Copy {
            get {
                return ResourceManager.GetString("Global_Button_Copy", resourceCulture);
            }
        }
        
        internal static string Global_Button_Delete {
            get {
                return ResourceManager.GetString("Global_Button_Delete", resourceCulture);
            }
        }
        
        internal static string Global_Button_Done {
            get {
                return ResourceManager.GetString("Global_Button_Done", resourceCulture);
            }
        }
        
        internal static string Global_Button_DoneEditing {
            get {
                return ResourceManager.GetString("Global_Button_DoneEditing", resourceCulture);
            }
        }
        
        internal static string Global_Button_Edit {
            get {
                return ResourceManager.GetString("Global_Button_Edit", resourceCulture);
            }
        }
        
        internal static string Global_Button_Load {
            get {
                return ResourceManager.GetString("Global_Button_Load", resourceCulture);
            }
        }
        
        internal static string Global_Button_New {
            get {
                return ResourceManager.GetString("Global_Button_New", resourceCulture);
            }
        }
        
        internal static string Global_Button_SelectAll {
            get {
                return ResourceManager.GetString("Global_Button_SelectAll", resourceCulture);
            }
        }
        
        internal static string Global_Button_SelectNone {
            get {
                return ResourceManager.GetString("Global_Button_SelectNone", resourceCulture);
            }
        }
        
        internal static string Global_Button_Start {
            get {
                return ResourceManager.GetString("Global_Button_Start", resourceCulture);
            }
        }
        
        internal static string Global_Button_Stop {
            get {
                return ResourceManager.GetString("Global_Button_Stop", resourceCulture);
            }
        }
        
        internal static string Global_Format_Date {
            get {
                return ResourceManager.GetString("Global_Format_Date", resourceCulture);
            }
        }
        
        internal static string Global_Language_English {
            get {
                return ResourceManager.GetString("Global_Language_English", resourceCulture);
            }
        }
        
        internal static string Global_Language_Portuguese {
            get {
                return ResourceManager.GetString("Global_Language_Portuguese", resourceCulture);
            }
        }
        
        internal static string Global_Language_Spanish {
            get {
                return ResourceManager.GetString("Global_Language_Spanish", resourceCulture);
            }
        }
        
        internal static string Global_Tab_Information {
            get {
                return ResourceManager.GetString("Global_Tab_Information", resourceCulture);
            }
        }
        
        internal static string Global_Tab_Status {
            get {
                return ResourceManager.GetString("Global_Tab_Status", resourceCulture);
            }
        }
        
        internal static string Global_Text_1 {
            get {
                return ResourceManager.GetString("Global_Text_1", resourceCulture);
            }
        }
        
        internal static string Global_Text_10 {
            get {
                return ResourceManager.GetString("Global_Text_10", resourceCulture);
            }
        }
        
        internal static string Global_Text_11 {
            get {
                return ResourceManager.GetString("Global_Text_11", resourceCulture);
            }
        }
        
        internal static string Global_Text_12 {
            get {
                return ResourceManager.GetString("Global_Text_12", resourceCulture);
            }
        }
        
        internal static string Global_Text_13 {
            get {
                return ResourceManager.GetString("Global_Text_13", resourceCulture);
            }
        }
        
        internal static string Global_Text_14 {
            get {
                return ResourceManager.GetString("Global_Text_14", resourceCulture);
            }
        }
        
        internal static string Global_Text_15 {
            get {
                return ResourceManager.GetString("Global_Text_15", resourceCulture);
            }
        }
        
        internal static string Global_Text_16 {
            get {
                return ResourceManager.GetString("Global_Text_16", resourceCulture);
            }
        }
        
        internal static string Global_Text_17 {
            get {
                return ResourceManager.GetString("Global_Text_17", resourceCulture);
            }
        }
        
        internal static string Global_Text_18 {
            get {
                return ResourceManager.GetString("Global_Text_18", resourceCulture);
            }
        }
        
        internal static string Global_Text_19 {
            get {
                return ResourceManager.GetString("Global_Text_19", resourceCulture);
            }
        }
        
        internal static string Global_Text_2 {
            get {
                return ResourceManager.GetString("Global_Text_2", resourceCulture);
            }
        }
        
        internal static string Global_Text_20 {
            get {
                return ResourceManager.GetString("Global_Text_20", resourceCulture);
            }
        }
        
        internal static string Global_Text_3 {
            get {
                return ResourceManager.GetString("Global_Text_3", resourceCulture);
            }
        }
        
        internal static string Global_Text_4 {
            get {
                return ResourceManager.GetString("Global_Text_4", resourceCulture);
            }
        }
        
        internal static string Global_Text_5 {
            get {
                return ResourceManager.GetString("Global_Text_5", resourceCulture);
            }
        }
        
        internal static string Global_Text_6 {
            get {
                return ResourceManager.GetString("Global_Text_6", resourceCulture);
            }
        }
        
        internal static string Global_Text_7 {
            get {
                return ResourceManager.GetString("Global_Text_7", resourceCulture);
            }
        }
        
        internal static string Global_Text_8 {
            get {
                return ResourceManager.GetString("Global_Text_8", resourceCulture);
            }
        }
        
        internal static string Global_Text_9 {
            get {
                return ResourceManager.GetString("Global_Text_9", resourceCulture);
            }
        }
        
        internal static string Global_Text_ADSBIn {
            get {
                return ResourceManager.GetString("Global_Text_ADSBIn", resourceCulture);
            }
        }
        
        internal static string Global_Text_ADSBSetup {
            get {
                return ResourceManager.GetString("Global_Text_ADSBSetup", resourceCulture);
            }
        }
        
        internal static string Global_Text_AdvancedSettings {
            get {
                return ResourceManager.GetString("Global_Text_AdvancedSettings", resourceCulture);
            }
        }
        
        internal static string Global_Text_AgLaser {
            get {
                return ResourceManager.GetString("Global_Text_AgLaser", resourceCulture);
            }
        }
        
        internal static string Global_Text_AIMMS {
            get {
                return ResourceManager.GetString("Global_Text_AIMMS", resourceCulture);
            }
        }
        
        internal static string Global_Text_AircraftSetup {
            get {
                return ResourceManager.GetString("Global_Text_AircraftSetup", resourceCulture);
            }
        }
        
        internal static string Global_Text_AirRepairGate {
            get {
                return ResourceManager.GetString("Global_Text_AirRepairGate", resourceCulture);
            }
        }
        
        internal static string Global_Text_Altitude {
            get {
                return ResourceManager.GetString("Global_Text_Altitude", resourceCulture);
            }
        }
        
        internal static string Global_Text_ApplicationInterface {
            get {
                return ResourceManager.GetString("Global_Text_ApplicationInterface", resourceCulture);
            }
        }
        
        internal static string Global_Text_Aqua {
            get {
                return ResourceManager.GetString("Global_Text_Aqua", resourceCulture);
            }
        }
        
        internal static string Global_Text_AuthorizeUnlocks {
            get {
                return ResourceManager.GetString("Global_Text_AuthorizeUnlocks", resourceCulture);
            }
        }
        
        internal static string Global_Text_AutoDispersal {
            get {
                return ResourceManager.GetString("Global_Text_AutoDispersal", resourceCulture);
            }
        }
        
        internal static string Global_Text_Automatic {
            get {
                return ResourceManager.GetString("Global_Text_Automatic", resourceCulture);
            }
        }
        
        internal static string Global_Text_Black {
            get {
                return ResourceManager.GetString("Global_Text_Black", resourceCulture);
            }
        }
        
        internal static string Global_Text_Blue {
            get {
                return ResourceManager.GetString("Global_Text_Blue", resourceCulture);
            }
        }
        
        internal static string Global_Text_Boom {
            get {
                return ResourceManager.GetString("Global_Text_Boom", resourceCulture);
            }
        }
        
        internal static string Global_Text_BoomDispersal {
            get {
                return ResourceManager.GetString("Global_Text_BoomDispersal", resourceCulture);
            }
        }
        
        internal static string Global_Text_Booms {
            get {
                return ResourceManager.GetString("Global_Text_Booms", resourceCulture);
            }
        }
        
        internal static string Global_Text_Brightness {
            get {
                return ResourceManager.GetString("Global_Text_Brightness", resourceCulture);
            }
        }
        
        internal static string Global_Text_Capstan {
            get {
                return ResourceManager.GetString("Global_Text_Capstan", resourceCulture);
            }
        }
        
        internal static string Global_Text_CapstanFlow {
            get {
                return ResourceManager.GetString("Global_Text_CapstanFlow", resourceCulture);
            }
        }
        
        internal static string Global_Text_CapstanFlowController {
            get {
                return ResourceManager.GetString("Global_Text_CapstanFlowController", resourceCulture);
            }
        }
        
        internal static string Global_Text_Close {
            get {
                return ResourceManager.GetString("Global_Text_Close", resourceCulture);
            }
        }
        
        internal static string Global_Text_Cloud {
            get {
                return ResourceManager.GetString("Global_Text_Cloud", resourceCulture);
            }
        }
        
        internal static string Global_Text_COM {
            get {
                return ResourceManager.GetString("Global_Text_COM", resourceCulture);
            }
        }
        
        internal static string Global_Text_CombineLogExport {
            get {
                return ResourceManager.GetString("Global_Text_CombineLogExport", resourceCulture);
            }
        }
        
        internal static string Global_Text_Communications {
            get {
                return ResourceManager.GetString("Global_Text_Communications", resourceCulture);
            }
        }
        
        internal static string Global_Text_Controller {
            get {
                return ResourceManager.GetString("Global_Text_Controller", resourceCulture);
            }
        }
        
        internal static string Global_Text_CPUDiagnostics {
            get {
                return ResourceManager.GetString("Global_Text_CPUDiagnostics", resourceCulture);
            }
        }
        
        internal static string Global_Text_DAAM {
            get {
                return ResourceManager.GetString("Global_Text_DAAM", resourceCulture);
            }
        }
        
        internal static string Global_Text_DAMM {
            get {
                return ResourceManager.GetString("Global_Text_DAMM", resourceCulture);
            }
        }
        
        internal static string Global_Text_DarkGray {
            get {
                return ResourceManager.GetString("Global_Text_DarkGray", resourceCulture);
            }
        }
        
        internal static string Global_Text_DarkGreen {
            get {
                return ResourceManager.GetString("Global_Text_DarkGreen", resourceCulture);
            }
        }
        
        internal static string Global_Text_Decrement {
            get {
                return ResourceManager.GetString("Global_Text_Decrement", resourceCulture);
            }
        }
        
        internal static string Global_Text_Default {
            get {
                return ResourceManager.GetString("Global_Text_Default", resourceCulture);
            }
        }
        
        internal static string Global_Text_DimBlue {
            get {
                return ResourceManager.GetString("Global_Text_DimBlue", resourceCulture);
            }
        }
        
        internal static string Global_Text_DimOrange {
            get {
                return ResourceManager.GetString("Global_Text_DimOrange", resourceCulture);
            }
        }
        
        internal static string Global_Text_DimPurple {
            get {
                return ResourceManager.GetString("Global_Text_DimPurple", resourceCulture);
            }
        }
        
        internal static string Global_Text_DimRed {
            get {
                return ResourceManager.GetString("Global_Text_DimRed", resourceCulture);
            }
        }
        
        internal static string Global_Text_DimWhite {
            get {
                return ResourceManager.GetString("Global_Text_DimWhite", resourceCulture);
            }
        }
        
        internal static string Global_Text_DisplayDiagnostics {
            get {
                return ResourceManager.GetString("Global_Text_DisplayDiagnostics", resourceCulture);
            }
        }
        
        internal static string Global_Text_DoubleSpray {
            get {
                return ResourceManager.GetString("Global_Text_DoubleSpray", resourceCulture);
            }
        }
        
        internal static string Global_Text_DynaNavController {
            get {
                return ResourceManager.GetString("Global_Text_DynaNavController", resourceCulture);
            }
        }
        
        internal static string Global_Text_DynaNavGate {
            get {
                return ResourceManager.GetString("Global_Text_DynaNavGate", resourceCulture);
            }
        }
        
        internal static string Global_Text_Encoder {
            get {
                return ResourceManager.GetString("Global_Text_Encoder", resourceCulture);
            }
        }
        
        internal static string Global_Text_Error {
            get {
                return ResourceManager.GetString("Global_Text_Error", resourceCulture);
            }
        }
        
        internal static string Global_Text_Errors {
            get {
                return ResourceManager.GetString("Global_Text_Errors", resourceCulture);
            }
        }
        
        internal static string Global_Text_ExternalData {
            get {
                return ResourceManager.GetString("Global_Text_ExternalData", resourceCulture);
            }
        }
        
        internal static string Global_Text_Falcon {
            get {
                return ResourceManager.GetString("Global_Text_Falcon", resourceCulture);
            }
        }
        
        internal static string Global_Text_FalconAdvanced {
            get {
                return ResourceManager.GetString("Global_Text_FalconAdvanced", resourceCulture);
            }
        }
        
        internal static string Global_Text_FalconPro {
            get {
                return ResourceManager.GetString("Global_Text_FalconPro", resourceCulture);
            }
        }
        
        internal static string Global_Text_FlightMode {
            get {
                return ResourceManager.GetString("Global_Text_FlightMode", resourceCulture);
            }
        }
        
        internal static string Global_Text_FlowControl {
            get {
                return ResourceManager.GetString("Global_Text_FlowControl", resourceCulture);
            }
        }
        
        internal static string Global_Text_FlowControlDryGate {
            get {
                return ResourceManager.GetString("Global_Text_FlowControlDryGate", resourceCulture);
            }
        }
        
        internal static string Global_Text_FlowControlDryMetered {
            get {
                return ResourceManager.GetString("Global_Text_FlowControlDryMetered", resourceCulture);
            }
        }
        
        internal static string Global_Text_FlowControlLiquid {
            get {
                return ResourceManager.GetString("Global_Text_FlowControlLiquid", resourceCulture);
            }
        }
        
        internal static string Global_Text_FlowControlLiquidDual {
            get {
                return ResourceManager.GetString("Global_Text_FlowControlLiquidDual", resourceCulture);
            }
        }
        
        internal static string Global_Text_FlowDiagnostics {
            get {
                return ResourceManager.GetString("Global_Text_FlowDiagnostics", resourceCulture);
            }
        }
        
        internal static string Global_Text_GateDispersal {
            get {
                return ResourceManager.GetString("Global_Text_GateDispersal", resourceCulture);
            }
        }
        
        internal static string Global_Text_GateSetup {
            get {
                return ResourceManager.GetString("Global_Text_GateSetup", resourceCulture);
            }
        }
        
        internal static string Global_Text_Gold {
            get {
                return ResourceManager.GetString("Global_Text_Gold", resourceCulture);
            }
        }
        
        internal static string Global_Text_Good {
            get {
                return ResourceManager.GetString("Global_Text_Good", resourceCulture);
            }
        }
        
        internal static string Global_Text_GPS {
            get {
                return ResourceManager.GetString("Global_Text_GPS", resourceCulture);
            }
        }
        
        internal static string Global_Text_GPSSetup {
            get {
                return ResourceManager.GetString("Global_Text_GPSSetup", resourceCulture);
            }
        }
        
        internal static string Global_Text_Gray {
            get {
                return ResourceManager.GetString("Global_Text_Gray", resourceCulture);
            }
        }
        
        internal static string Global_Text_Green {
            get {
                return ResourceManager.GetString("Global_Text_Green", resourceCulture);
            }
        }
        
        internal static string Global_Text_GroundSpeed {
            get {
                return ResourceManager.GetString("Global_Text_GroundSpeed", resourceCulture);
            }
        }
        
        internal static string Global_Text_H8 {
            get {
                return ResourceManager.GetString("Global_Text_H8", resourceCulture);
            }
        }
        
        internal static string Global_Text_Hopper {
            get {
                return ResourceManager.GetString("Global_Text_Hopper", resourceCulture);
            }
        }
        
        internal static string Global_Text_HotKeys {
            get {
                return ResourceManager.GetString("Global_Text_HotKeys", resourceCulture);
            }
        }
        
        internal static string Global_Text_ImportJobs {
            get {
                return ResourceManager.GetString("Global_Text_ImportJobs", resourceCulture);
            }
        }
        
        internal static string Global_Text_IMU {
            get {
                return ResourceManager.GetString("Global_Text_IMU", resourceCulture);
            }
        }
        
        internal static string Global_Text_Increment {
            get {
                return ResourceManager.GetString("Global_Text_Increment", resourceCulture);
            }
        }
        
        internal static string Global_Text_Input {
            get {
                return ResourceManager.GetString("Global_Text_Input", resourceCulture);
            }
        }
        
        internal static string Global_Text_IntelliFlow {
            get {
                return ResourceManager.GetString("Global_Text_IntelliFlow", resourceCulture);
            }
        }
        
        internal static string Global_Text_IntelliFlow2 {
            get {
                return ResourceManager.GetString("Global_Text_IntelliFlow2", resourceCulture);
            }
        }
        
        internal static string Global_Text_IntelliFlow3 {
            get {
                return ResourceManager.GetString("Global_Text_IntelliFlow3", resourceCulture);
            }
        }
        
        internal static string Global_Text_IntelliFlow3Dual {
            get {
                return ResourceManager.GetString("Global_Text_IntelliFlow3Dual", resourceCulture);
            }
        }
        
        internal static string Global_Text_IODiagnostics {
            get {
                return ResourceManager.GetString("Global_Text_IODiagnostics", resourceCulture);
            }
        }
        
        internal static string Global_Text_IsDefaultFor {
            get {
                return ResourceManager.GetString("Global_Text_IsDefaultFor", resourceCulture);
            }
        }
        
        internal static string Global_Text_JobLogSelection {
            get {
                return ResourceManager.GetString("Global_Text_JobLogSelection", resourceCulture);
            }
        }
        
        internal static string Global_Text_L7 {
            get {
                return ResourceManager.GetString("Global_Text_L7", resourceCulture);
            }
        }
        
        internal static string Global_Text_L8 {
            get {
                return ResourceManager.GetString("Global_Text_L8", resourceCulture);
            }
        }
        
        internal static string Global_Text_LanguageSetup {
            get {
                return ResourceManager.GetString("Global_Text_LanguageSetup", resourceCulture);
            }
        }
        
        internal static string Global_Text_Latched {
            get {
                return ResourceManager.GetString("Global_Text_Latched", resourceCulture);
            }
        }
        
        internal static string Global_Text_Latitude {
            get {
                return ResourceManager.GetString("Global_Text_Latitude", resourceCulture);
            }
        }
        
        internal static string Global_Text_LegacyIntelliFlow {
            get {
                return ResourceManager.GetString("Global_Text_LegacyIntelliFlow", resourceCulture);
            }
        }
        
        internal static string Global_Text_LightbarDiagnostics {
            get {
                return ResourceManager.GetString("Global_Text_LightbarDiagnostics", resourceCulture);
            }
        }
        
        internal static string Global_Text_LightbarDisplay {
            get {
                return ResourceManager.GetString("Global_Text_LightbarDisplay", resourceCulture);
            }
        }
        
        internal static string Global_Text_LightbarSetup {
            get {
                return ResourceManager.GetString("Global_Text_LightbarSetup", resourceCulture);
            }
        }
        
        internal static string Global_Text_LightBlue {
            get {
                return ResourceManager.GetString("Global_Text_LightBlue", resourceCulture);
            }
        }
        
        internal static string Global_Text_Lime {
            get {
                return ResourceManager.GetString("Global_Text_Lime", resourceCulture);
            }
        }
        
        internal static string Global_Text_LiquidAccessories {
            get {
                return ResourceManager.GetString("Global_Text_LiquidAccessories", resourceCulture);
            }
        }
        
        internal static string Global_Text_LiquidAdvanced {
            get {
                return ResourceManager.GetString("Global_Text_LiquidAdvanced", resourceCulture);
            }
        }
        
        internal static string Global_Text_Locked {
            get {
                return ResourceManager.GetString("Global_Text_Locked", resourceCulture);
            }
        }
        
        internal static string Global_Text_LogData {
            get {
                return ResourceManager.GetString("Global_Text_LogData", resourceCulture);
            }
        }
        
        internal static string Global_Text_Longitude {
            get {
                return ResourceManager.GetString("Global_Text_Longitude", resourceCulture);
            }
        }
        
        internal static string Global_Text_Manual {
            get {
                return ResourceManager.GetString("Global_Text_Manual", resourceCulture);
            }
        }
        
        internal static string Global_Text_MapSetup {
            get {
                return ResourceManager.GetString("Global_Text_MapSetup", resourceCulture);
            }
        }
        
        internal static string Global_Text_Mark {
            get {
                return ResourceManager.GetString("Global_Text_Mark", resourceCulture);
            }
        }
        
        internal static string Global_Text_Mauve {
            get {
                return ResourceManager.GetString("Global_Text_Mauve", resourceCulture);
            }
        }
        
        internal static string Global_Text_Meterate {
            get {
                return ResourceManager.GetString("Global_Text_Meterate", resourceCulture);
            }
        }
        
        internal static string Global_Text_MeterateSetup {
            get {
                return ResourceManager.GetString("Global_Text_MeterateSetup", resourceCulture);
            }
        }
        
        internal static string Global_Text_MeteredDispersal {
            get {
                return ResourceManager.GetString("Global_Text_MeteredDispersal", resourceCulture);
            }
        }
        
        internal static string Global_Text_NA {
            get {
                return ResourceManager.GetString("Global_Text_NA", resourceCulture);
            }
        }
        
        internal static string Global_Text_NoCOM {
            get {
                return ResourceManager.GetString("Global_Text_NoCOM", resourceCulture);
            }
        }
        
        internal static string Global_Text_NoError {
            get {
                return ResourceManager.GetString("Global_Text_NoError", resourceCulture);
            }
        }
        
        internal static string Global_Text_NoFlowControl {
            get {
                return ResourceManager.GetString("Global_Text_NoFlowControl", resourceCulture);
            }
        }
        
        internal static string Global_Text_None {
            get {
                return ResourceManager.GetString("Global_Text_None", resourceCulture);
            }
        }
        
        internal static string Global_Text_NoneSelected {
            get {
                return ResourceManager.GetString("Global_Text_NoneSelected", resourceCulture);
            }
        }
        
        internal static string Global_Text_Off {
            get {
                return ResourceManager.GetString("Global_Text_Off", resourceCulture);
            }
        }
        
        internal static string Global_Text_On {
            get {
                return ResourceManager.GetString("Global_Text_On", resourceCulture);
            }
        }
        
        internal static string Global_Text_Open {
            get {
                return ResourceManager.GetString("Global_Text_Open", resourceCulture);
            }
        }
        
        internal static string Global_Text_Orange {
            get {
                return ResourceManager.GetString("Global_Text_Orange", resourceCulture);
            }
        }
        
        internal static string Global_Text_Output {
            get {
                return ResourceManager.GetString("Global_Text_Output", resourceCulture);
            }
        }
        
        internal static string Global_Text_PartialBoom {
            get {
                return ResourceManager.GetString("Global_Text_PartialBoom", resourceCulture);
            }
        }
        
        internal static string Global_Text_PatternSwathSetup {
            get {
                return ResourceManager.GetString("Global_Text_PatternSwathSetup", resourceCulture);
            }
        }
        
        internal static string Global_Text_Pin {
            get {
                return ResourceManager.GetString("Global_Text_Pin", resourceCulture);
            }
        }
        
        internal static string Global_Text_Pins {
            get {
                return ResourceManager.GetString("Global_Text_Pins", resourceCulture);
            }
        }
        
        internal static string Global_Text_PolygonSelection {
            get {
                return ResourceManager.GetString("Global_Text_PolygonSelection", resourceCulture);
            }
        }
        
        internal static string Global_Text_PrescriptionMaps {
            get {
                return ResourceManager.GetString("Global_Text_PrescriptionMaps", resourceCulture);
            }
        }
        
        internal static string Global_Text_Purple {
            get {
                return ResourceManager.GetString("Global_Text_Purple", resourceCulture);
            }
        }
        
        internal static string Global_Text_ReabeGateController {
            get {
                return ResourceManager.GetString("Global_Text_ReabeGateController", resourceCulture);
            }
        }
        
        internal static string Global_Text_ReabeHopperGauge {
            get {
                return ResourceManager.GetString("Global_Text_ReabeHopperGauge", resourceCulture);
            }
        }
        
        internal static string Global_Text_Red {
            get {
                return ResourceManager.GetString("Global_Text_Red", resourceCulture);
            }
        }
        
        internal static string Global_Text_FentenorAIMMS {
            get {
                return ResourceManager.GetString("Global_Text_FentenorAIMMS", resourceCulture);
            }
        }
        
        internal static string Global_Text_ScreenControl {
            get {
                return ResourceManager.GetString("Global_Text_ScreenControl", resourceCulture);
            }
        }
        
        internal static string Global_Text_ScreenDisplays {
            get {
                return ResourceManager.GetString("Global_Text_ScreenDisplays", resourceCulture);
            }
        }
        
        internal static string Global_Text_Selected {
            get {
                return ResourceManager.GetString("Global_Text_Selected", resourceCulture);
            }
        }
        
        internal static string Global_Text_SetupProfiles {
            get {
                return ResourceManager.GetString("Global_Text_SetupProfiles", resourceCulture);
            }
        }
        
        internal static string Global_Text_SingleProfileSettings {
            get {
                return ResourceManager.GetString("Global_Text_SingleProfileSettings", resourceCulture);
            }
        }
        
        internal static string Global_Text_SoftClose {
            get {
                return ResourceManager.GetString("Global_Text_SoftClose", resourceCulture);
            }
        }
        
        internal static string Global_Text_Software {
            get {
                return ResourceManager.GetString("Global_Text_Software", resourceCulture);
            }
        }
        
        internal static string Global_Text_SoftwareUpdates {
            get {
                return ResourceManager.GetString("Global_Text_SoftwareUpdates", resourceCulture);
            }
        }
        
        internal static string Global_Text_SoftwareVersions {
            get {
                return ResourceManager.GetString("Global_Text_SoftwareVersions", resourceCulture);
            }
        }
        
        internal static string Global_Text_SpreaderSetup {
            get {
                return ResourceManager.GetString("Global_Text_SpreaderSetup", resourceCulture);
            }
        }
        
        internal static string Global_Text_TestMode {
            get {
                return ResourceManager.GetString("Global_Text_TestMode", resourceCulture);
            }
        }
    }
}
