namespace Fentenor.Languages {
    internal partial class Resources {
        
        internal static string Global_Text_GuidanceMode {
            get {
                return ResourceManager.GetString("Global_Text_GuidanceMode", resourceCulture);
            }
        }
        
        internal static string Global_Text_H8 {
            get {
                return ResourceManager.GetString("Global_Text_H8", resourceCulture);
            }
        }
        
        internal static string Global_Text_Height {
            get {
                return ResourceManager.GetString("Global_Text_Height", resourceCulture);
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
        
        internal static string Global_Text_IF2 {
            get {
                return ResourceManager.GetString("Global_Text_IF2", resourceCulture);
            }
        }
        
        internal static string Global_Text_IF3 {
            get {
                return ResourceManager.GetString("Global_Text_IF3", resourceCulture);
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
        
        internal static string Global_Text_IncrementLoadsDry {
            get {
                return ResourceManager.GetString("Global_Text_IncrementLoadsDry", resourceCulture);
            }
        }
        
        internal static string Global_Text_IncrementLoadsLiquid {
            get {
                return ResourceManager.GetString("Global_Text_IncrementLoadsLiquid", resourceCulture);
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
        
        internal static string Global_Text_JobSelection {
            get {
                return ResourceManager.GetString("Global_Text_JobSelection", resourceCulture);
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
        
        internal static string Global_Text_LatestVersion {
            get {
                return ResourceManager.GetString("Global_Text_LatestVersion", resourceCulture);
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
        
        internal static string Global_Text_Loads {
            get {
                return ResourceManager.GetString("Global_Text_Loads", resourceCulture);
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
        
        internal static string Global_Text_LogExport {
            get {
                return ResourceManager.GetString("Global_Text_LogExport", resourceCulture);
            }
        }
        
        internal static string Global_Text_LoggingIntervalNoSpray {
            get {
                return ResourceManager.GetString("Global_Text_LoggingIntervalNoSpray", resourceCulture);
            }
        }
        
        internal static string Global_Text_LoggingIntervalSpray {
            get {
                return ResourceManager.GetString("Global_Text_LoggingIntervalSpray", resourceCulture);
            }
        }
        
        internal static string Global_Text_LoggingSpeed {
            get {
                return ResourceManager.GetString("Global_Text_LoggingSpeed", resourceCulture);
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
        
        internal static string Global_Text_Max {
            get {
                return ResourceManager.GetString("Global_Text_Max", resourceCulture);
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
        
        internal static string Global_Text_Micronair {
            get {
                return ResourceManager.GetString("Global_Text_Micronair", resourceCulture);
            }
        }
        
        internal static string Global_Text_Min {
            get {
                return ResourceManager.GetString("Global_Text_Min", resourceCulture);
            }
        }
        
        internal static string Global_Text_NA {
            get {
                return ResourceManager.GetString("Global_Text_NA", resourceCulture);
            }
        }
        
        internal static string Global_Text_NeedsUpdate {
            get {
                return ResourceManager.GetString("Global_Text_NeedsUpdate", resourceCulture);
            }
        }
        
        internal static string Global_Text_Night {
            get {
                return ResourceManager.GetString("Global_Text_Night", resourceCulture);
            }
        }
        
        internal static string Global_Text_NightMode {
            get {
                return ResourceManager.GetString("Global_Text_NightMode", resourceCulture);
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
        
        internal static string Global_Text_North {
            get {
                return ResourceManager.GetString("Global_Text_North", resourceCulture);
            }
        }
        
        internal static string Global_Text_Off {
            get {
                return ResourceManager.GetString("Global_Text_Off", resourceCulture);
            }
        }
        
        internal static string Global_Text_OfflineSoftwareUpdates {
            get {
                return ResourceManager.GetString("Global_Text_OfflineSoftwareUpdates", resourceCulture);
            }
        }
        
        internal static string Global_Text_Offset {
            get {
                return ResourceManager.GetString("Global_Text_Offset", resourceCulture);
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
        
        internal static string Global_Text_Overwrite {
            get {
                return ResourceManager.GetString("Global_Text_Overwrite", resourceCulture);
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
        
        internal static string Global_Text_PolyRate {
            get {
                return ResourceManager.GetString("Global_Text_PolyRate", resourceCulture);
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
        
        internal static string Global_Text_RefreshUploadStatus {
            get {
                return ResourceManager.GetString("Global_Text_RefreshUploadStatus", resourceCulture);
            }
        }
        
        internal static string Global_Text_Reset {
            get {
                return ResourceManager.GetString("Global_Text_Reset", resourceCulture);
            }
        }
        
        internal static string Global_Text_Restore {
            get {
                return ResourceManager.GetString("Global_Text_Restore", resourceCulture);
            }
        }
        
        internal static string Global_Text_RestoreJobOrJobs {
            get {
                return ResourceManager.GetString("Global_Text_RestoreJobOrJobs", resourceCulture);
            }
        }
        
        internal static string Global_Text_RestoreJobs {
            get {
                return ResourceManager.GetString("Global_Text_RestoreJobs", resourceCulture);
            }
        }
        
        internal static string Global_Text_Results {
            get {
                return ResourceManager.GetString("Global_Text_Results", resourceCulture);
            }
        }
        
        internal static string Global_Text_RetainLoadCountDry {
            get {
                return ResourceManager.GetString("Global_Text_RetainLoadCountDry", resourceCulture);
            }
        }
        
        internal static string Global_Text_RetainLoadCountLiquid {
            get {
                return ResourceManager.GetString("Global_Text_RetainLoadCountLiquid", resourceCulture);
            }
        }
        
        internal static string Global_Text_ReturnMark {
            get {
                return ResourceManager.GetString("Global_Text_ReturnMark", resourceCulture);
            }
        }
        
        internal static string Global_Text_RunningPolyPattAnalysis {
            get {
                return ResourceManager.GetString("Global_Text_RunningPolyPattAnalysis", resourceCulture);
            }
        }
        
        internal static string Global_Text_FentenorAIMMS {
            get {
                return ResourceManager.GetString("Global_Text_FentenorAIMMS", resourceCulture);
            }
        }
        
        internal static string Global_Text_Save {
            get {
                return ResourceManager.GetString("Global_Text_Save", resourceCulture);
            }
        }
        
        internal static string Global_Text_SaveLogReplayData {
            get {
                return ResourceManager.GetString("Global_Text_SaveLogReplayData", resourceCulture);
            }
        }
        
        internal static string Global_Text_SBC {
            get {
                return ResourceManager.GetString("Global_Text_SBC", resourceCulture);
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
        
        internal static string Global_Text_Search {
            get {
                return ResourceManager.GetString("Global_Text_Search", resourceCulture);
            }
        }
        
        internal static string Global_Text_Selected {
            get {
                return ResourceManager.GetString("Global_Text_Selected", resourceCulture);
            }
        }
        
        internal static string Global_Text_SelectedVersion {
            get {
                return ResourceManager.GetString("Global_Text_SelectedVersion", resourceCulture);
            }
        }
        
        internal static string Global_Text_SerialNumber {
            get {
                return ResourceManager.GetString("Global_Text_SerialNumber", resourceCulture);
            }
        }
        
        internal static string Global_Text_SetMark {
            get {
                return ResourceManager.GetString("Global_Text_SetMark", resourceCulture);
            }
        }
        
        internal static string Global_Text_SetupProfiles {
            get {
                return ResourceManager.GetString("Global_Text_SetupProfiles", resourceCulture);
            }
        }
        
        internal static string Global_Text_SetupProfileType {
            get {
                return ResourceManager.GetString("Global_Text_SetupProfileType", resourceCulture);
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
        
        internal static string Global_Text_SoftwareSettings {
            get {
                return ResourceManager.GetString("Global_Text_SoftwareSettings", resourceCulture);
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
        
        internal static string Global_Text_South {
            get {
                return ResourceManager.GetString("Global_Text_South", resourceCulture);
            }
        }
        
        internal static string Global_Text_SpreaderSetup {
            get {
                return ResourceManager.GetString("Global_Text_SpreaderSetup", resourceCulture);
            }
        }
        
        internal static string Global_Text_SwathNumber {
            get {
                return ResourceManager.GetString("Global_Text_SwathNumber", resourceCulture);
            }
        }
        
        internal static string Global_Text_TestMode {
            get {
                return ResourceManager.GetString("Global_Text_TestMode", resourceCulture);
            }
        }
        
        internal static string Global_Text_TLElectricGateMotor {
            get {
                return ResourceManager.GetString("Global_Text_TLElectricGateMotor", resourceCulture);
            }
        }
        
        internal static string Global_Text_Torque {
            get {
                return ResourceManager.GetString("Global_Text_Torque", resourceCulture);
            }
        }
        
        internal static string Global_Text_Total {
            get {
                return ResourceManager.GetString("Global_Text_Total", resourceCulture);
            }
        }
        
        internal static string Global_Text_True {
            get {
                return ResourceManager.GetString("Global_Text_True", resourceCulture);
            }
        }
        
        internal static string Global_Text_UnitSettings {
            get {
                return ResourceManager.GetString("Global_Text_UnitSettings", resourceCulture);
            }
        }
        
        internal static string Global_Text_UnitsSetup {
            get {
                return ResourceManager.GetString("Global_Text_UnitsSetup", resourceCulture);
            }
        }
        
        internal static string Global_Text_Unknown {
            get {
                return ResourceManager.GetString("Global_Text_Unknown", resourceCulture);
            }
        }
        
        internal static string Global_Text_Unlocked {
            get {
                return ResourceManager.GetString("Global_Text_Unlocked", resourceCulture);
            }
        }
        
        internal static string Global_Text_Unlocks {
            get {
                return ResourceManager.GetString("Global_Text_Unlocks", resourceCulture);
            }
        }
        
        internal static string Global_Text_UnlockSuccessful {
            get {
                return ResourceManager.GetString("Global_Text_UnlockSuccessful", resourceCulture);
            }
        }
        
        internal static string Global_Text_Updating {
            get {
                return ResourceManager.GetString("Global_Text_Updating", resourceCulture);
            }
        }
        
        internal static string Global_Text_Valve {
            get {
                return ResourceManager.GetString("Global_Text_Valve", resourceCulture);
            }
        }
        
        internal static string Global_Text_VariableRateProfile {
            get {
                return ResourceManager.GetString("Global_Text_VariableRateProfile", resourceCulture);
            }
        }
        
        internal static string Global_Text_VariableRateProfiles {
            get {
                return ResourceManager.GetString("Global_Text_VariableRateProfiles", resourceCulture);
            }
        }
        
        internal static string Global_Text_VerifyPIN {
            get {
                return ResourceManager.GetString("Global_Text_VerifyPIN", resourceCulture);
            }
        }
        
        internal static string Global_Text_Visibility {
            get {
                return ResourceManager.GetString("Global_Text_Visibility", resourceCulture);
            }
        }
        
        internal static string Global_Text_Warning {
            get {
                return ResourceManager.GetString("Global_Text_Warning", resourceCulture);
            }
        }
        
        internal static string Global_Text_Waypoint {
            get {
                return ResourceManager.GetString("Global_Text_Waypoint", resourceCulture);
            }
        }
        
        internal static string Global_Text_Waypoints {
            get {
                return ResourceManager.GetString("Global_Text_Waypoints", resourceCulture);
            }
        }
        
        internal static string Global_Text_West {
            get {
                return ResourceManager.GetString("Global_Text_West", resourceCulture);
            }
        }
        
        internal static string Global_Text_White {
            get {
                return ResourceManager.GetString("Global_Text_White", resourceCulture);
            }
        }
        
        internal static string Global_Text_WindowServiceVersion {
            get {
                return ResourceManager.GetString("Global_Text_WindowServiceVersion", resourceCulture);
            }
        }
        
        internal static string Global_Text_XSelected {
            get {
                return ResourceManager.GetString("Global_Text_XSelected", resourceCulture);
            }
        }
        
        internal static string Global_Text_Yellow {
            get {
                return ResourceManager.GetString("Global_Text_Yellow", resourceCulture);
            }
        }
        
        internal static string Global_Unit_A {
            get {
                return ResourceManager.GetString("Global_Unit_A", resourceCulture);
            }
        }
        
        internal static string Global_Unit_ac {
            get {
                return ResourceManager.GetString("Global_Unit_ac", resourceCulture);
            }
        }
        
        internal static string Global_Unit_acre {
            get {
                return ResourceManager.GetString("Global_Unit_acre", resourceCulture);
            }
        }
        
        internal static string Global_Unit_Amps {
            get {
                return ResourceManager.GetString("Global_Unit_Amps", resourceCulture);
            }
        }
        
        internal static string Global_Unit_atm {
            get {
                return ResourceManager.GetString("Global_Unit_atm", resourceCulture);
            }
        }
        
        internal static string Global_Unit_centimeters {
            get {
                return ResourceManager.GetString("Global_Unit_centimeters", resourceCulture);
            }
        }
        
        internal static string Global_Unit_cm {
            get {
                return ResourceManager.GetString("Global_Unit_cm", resourceCulture);
            }
        }
        
        internal static string Global_Unit_DegreeC {
            get {
                return ResourceManager.GetString("Global_Unit_DegreeC", resourceCulture);
            }
        }
        
        internal static string Global_Unit_DegreeF {
            get {
                return ResourceManager.GetString("Global_Unit_DegreeF", resourceCulture);
            }
        }
        
        internal static string Global_Unit_degrees {
            get {
                return ResourceManager.GetString("Global_Unit_degrees", resourceCulture);
            }
        }
        
        internal static string Global_Unit_DegreeSymbol {
            get {
                return ResourceManager.GetString("Global_Unit_DegreeSymbol", resourceCulture);
            }
        }
        
        internal static string Global_Unit_feet {
            get {
                return ResourceManager.GetString("Global_Unit_feet", resourceCulture);
            }
        }
        
        internal static string Global_Unit_fpm {
            get {
                return ResourceManager.GetString("Global_Unit_fpm", resourceCulture);
            }
        }
        
        internal static string Global_Unit_ft {
            get {
                return ResourceManager.GetString("Global_Unit_ft", resourceCulture);
            }
        }
        
        internal static string Global_Unit_ftss {
            get {
                return ResourceManager.GetString("Global_Unit_ftss", resourceCulture);
            }
        }
        
        internal static string Global_Unit_G {
            get {
                return ResourceManager.GetString("Global_Unit_G", resourceCulture);
            }
        }
        
        internal static string Global_Unit_gal {
            get {
                return ResourceManager.GetString("Global_Unit_gal", resourceCulture);
            }
        }
        
        internal static string Global_Unit_gallons {
            get {
                return ResourceManager.GetString("Global_Unit_gallons", resourceCulture);
            }
        }
        
        internal static string Global_Unit_galsac {
            get {
                return ResourceManager.GetString("Global_Unit_galsac", resourceCulture);
            }
        }
        
        internal static string Global_Unit_galsmin {
            get {
                return ResourceManager.GetString("Global_Unit_galsmin", resourceCulture);
            }
        }
        
        internal static string Global_Unit_ha {
            get {
                return ResourceManager.GetString("Global_Unit_ha", resourceCulture);
            }
        }
        
        internal static string Global_Unit_hectare {
            get {
                return ResourceManager.GetString("Global_Unit_hectare", resourceCulture);
            }
        }
        
        internal static string Global_Unit_hectopascal {
            get {
                return ResourceManager.GetString("Global_Unit_hectopascal", resourceCulture);
            }
        }
        
        internal static string Global_Unit_hour {
            get {
                return ResourceManager.GetString("Global_Unit_hour", resourceCulture);
            }
        }
        
        internal static string Global_Unit_hPa {
            get {
                return ResourceManager.GetString("Global_Unit_hPa", resourceCulture);
            }
        }
        
        internal static string Global_Unit_hr {
            get {
                return ResourceManager.GetString("Global_Unit_hr", resourceCulture);
            }
        }
        
        internal static string Global_Unit_in {
            get {
                return ResourceManager.GetString("Global_Unit_in", resourceCulture);
            }
        }
        
        internal static string Global_Unit_inches {
            get {
                return ResourceManager.GetString("Global_Unit_inches", resourceCulture);
            }
        }
        
        internal static string Global_Unit_inchesofmercury {
            get {
                return ResourceManager.GetString("Global_Unit_inchesofmercury", resourceCulture);
            }
        }
        
        internal static string Global_Unit_inchpound {
            get {
                return ResourceManager.GetString("Global_Unit_inchpound", resourceCulture);
            }
        }
        
        internal static string Global_Unit_inHg {
            get {
                return ResourceManager.GetString("Global_Unit_inHg", resourceCulture);
            }
        }
        
        internal static string Global_Unit_inlb {
            get {
                return ResourceManager.GetString("Global_Unit_inlb", resourceCulture);
            }
        }
        
        internal static string Global_Unit_kg {
            get {
                return ResourceManager.GetString("Global_Unit_kg", resourceCulture);
            }
        }
        
        internal static string Global_Unit_kgcum {
            get {
                return ResourceManager.GetString("Global_Unit_kgcum", resourceCulture);
            }
        }
        
        internal static string Global_Unit_kgsha {
            get {
                return ResourceManager.GetString("Global_Unit_kgsha", resourceCulture);
            }
        }
        
        internal static string Global_Unit_kgsmin {
            get {
                return ResourceManager.GetString("Global_Unit_kgsmin", resourceCulture);
            }
        }
        
        internal static string Global_Unit_kilograms {
            get {
                return ResourceManager.GetString("Global_Unit_kilograms", resourceCulture);
            }
        }
        
        internal static string Global_Unit_KilogramsPerCubicMeter {
            get {
                return ResourceManager.GetString("Global_Unit_KilogramsPerCubicMeter", resourceCulture);
            }
        }
        
        internal static string Global_Unit_kilometers {
            get {
                return ResourceManager.GetString("Global_Unit_kilometers", resourceCulture);
            }
        }
        
        internal static string Global_Unit_km {
            get {
                return ResourceManager.GetString("Global_Unit_km", resourceCulture);
            }
        }
        
        internal static string Global_Unit_knot {
            get {
                return ResourceManager.GetString("Global_Unit_knot", resourceCulture);
            }
        }
        
        internal static string Global_Unit_knots {
            get {
                return ResourceManager.GetString("Global_Unit_knots", resourceCulture);
            }
        }
        
        internal static string Global_Unit_kPa {
            get {
                return ResourceManager.GetString("Global_Unit_kPa", resourceCulture);
            }
        }
        
        internal static string Global_Unit_kph {
            get {
                return ResourceManager.GetString("Global_Unit_kph", resourceCulture);
            }
        }
        
        internal static string Global_Unit_kt {
            get {
                return ResourceManager.GetString("Global_Unit_kt", resourceCulture);
            }
        }
        
        internal static string Global_Unit_L {
            get {
                return ResourceManager.GetString("Global_Unit_L", resourceCulture);
            }
        }
        
        internal static string Global_Unit_lb {
            get {
                return ResourceManager.GetString("Global_Unit_lb", resourceCulture);
            }
        }
        
        internal static string Global_Unit_lbcuft {
            get {
                return ResourceManager.GetString("Global_Unit_lbcuft", resourceCulture);
            }
        }
        
        internal static string Global_Unit_lbsac {
            get {
                return ResourceManager.GetString("Global_Unit_lbsac", resourceCulture);
            }
        }
        
        internal static string Global_Unit_lbsmin {
            get {
                return ResourceManager.GetString("Global_Unit_lbsmin", resourceCulture);
            }
        }
        
        internal static string Global_Unit_liters {
            get {
                return ResourceManager.GetString("Global_Unit_liters", resourceCulture);
            }
        }
        
        internal static string Global_Unit_Lsha {
            get {
                return ResourceManager.GetString("Global_Unit_Lsha", resourceCulture);
            }
        }
        
        internal static string Global_Unit_Lsmin {
            get {
                return ResourceManager.GetString("Global_Unit_Lsmin", resourceCulture);
            }
        }
        
        internal static string Global_Unit_m {
            get {
                return ResourceManager.GetString("Global_Unit_m", resourceCulture);
            }
        }
        
        internal static string Global_Unit_MB {
            get {
                return ResourceManager.GetString("Global_Unit_MB", resourceCulture);
            }
        }
        
        internal static string Global_Unit_mbar {
            get {
                return ResourceManager.GetString("Global_Unit_mbar", resourceCulture);
            }
        }
        
        internal static string Global_Unit_meters {
            get {
                return ResourceManager.GetString("Global_Unit_meters", resourceCulture);
            }
        }
        
        internal static string Global_Unit_mgal {
            get {
                return ResourceManager.GetString("Global_Unit_mgal", resourceCulture);
            }
        }
        
        internal static string Global_Unit_mgalsac {
            get {
                return ResourceManager.GetString("Global_Unit_mgalsac", resourceCulture);
            }
        }
        
        internal static string Global_Unit_mi {
            get {
                return ResourceManager.GetString("Global_Unit_mi", resourceCulture);
            }
        }
        
        internal static string Global_Unit_miles {
            get {
                return ResourceManager.GetString("Global_Unit_miles", resourceCulture);
            }
        }
        
        internal static string Global_Unit_milligallons {
            get {
                return ResourceManager.GetString("Global_Unit_milligallons", resourceCulture);
            }
        }
        
        internal static string Global_Unit_milliliters {
            get {
                return ResourceManager.GetString("Global_Unit_milliliters", resourceCulture);
            }
        }
        
        internal static string Global_Unit_millisecond {
            get {
                return ResourceManager.GetString("Global_Unit_millisecond", resourceCulture);
            }
        }
        
        internal static string Global_Unit_min {
            get {
                return ResourceManager.GetString("Global_Unit_min", resourceCulture);
            }
        }
        
        internal static string Global_Unit_minute {
            get {
                return ResourceManager.GetString("Global_Unit_minute", resourceCulture);
            }
        }
        
        internal static string Global_Unit_mL {
            get {
                return ResourceManager.GetString("Global_Unit_mL", resourceCulture);
            }
        }
        
        internal static string Global_Unit_mLsha {
            get {
                return ResourceManager.GetString("Global_Unit_mLsha", resourceCulture);
            }
        }
        
        internal static string Global_Unit_mmHg {
            get {
                return ResourceManager.GetString("Global_Unit_mmHg", resourceCulture);
            }
        }
        
        internal static string Global_Unit_mph {
            get {
                return ResourceManager.GetString("Global_Unit_mph", resourceCulture);
            }
        }
        
        internal static string Global_Unit_mpm {
            get {
                return ResourceManager.GetString("Global_Unit_mpm", resourceCulture);
            }
        }
        
        internal static string Global_Unit_ms {
            get {
                return ResourceManager.GetString("Global_Unit_ms", resourceCulture);
            }
        }
        
        internal static string Global_Unit_mss {
            get {
                return ResourceManager.GetString("Global_Unit_mss", resourceCulture);
            }
        }
        
        internal static string Global_Unit_newtonmeter {
            get {
                return ResourceManager.GetString("Global_Unit_newtonmeter", resourceCulture);
            }
        }
        
        internal static string Global_Unit_Nm {
            get {
                return ResourceManager.GetString("Global_Unit_Nm", resourceCulture);
            }
        }
        
        internal static string Global_Unit_per {
            get {
                return ResourceManager.GetString("Global_Unit_per", resourceCulture);
            }
        }
    }
}
