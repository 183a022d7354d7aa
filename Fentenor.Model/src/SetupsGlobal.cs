/*
 * Holds the program's fixed names and sizes in one place: size limits for left menu buttons,
 * dialog and display identifiers, setup screen titles paired with region names, then visibility
 * option labels and unlock feature labels. Nearly everything is a const, so each value is copied
 * into every assembly that reads it when that assembly is compiled, and a change here only reaches
 * a caller once it is rebuilt. The one mutable member is a static user-name property seeded from
 * the operating system and shared by the whole process. Nothing here links one constant to
 * another; each title and region pairing is kept only by naming and by the values chosen.
 */
using System;

namespace Fentenor.Model
{
    /// <summary>
    /// Serves only as a holder for const and static members; it has no instance state, so an
    /// instance adds nothing beyond what the type name already reaches.
    /// </summary>
    public class SetupsGlobal
    {
        //----------------------- Global Constants -------------------------------

        public const int CONST_LEFT_MENU_BUTTON_TEXT_WIDTH = 175;
        /// <summary>
        /// Keep this maximum at or above the minimum on the next line; with the current values a
        /// button font may range from 16 up to 25, a span of 9.
        /// </summary>
        public const float CONST_BUTTON_MAX_FONT_SIZE = 25f;
        public const float CONST_BUTTON_MIN_FONT_SIZE = 16f;

        /// <summary>
        /// Dialog and display identifiers, each a distinct string. Const strings with equal text
        /// refer to the same interned literal, so two constants given the same text here could not
        /// be told apart by any string comparison.
        /// </summary>
        public const string CONST_MESSAGE_DIALOG = "Message Dialog";
        public const string CONST_NUMERIC_INPUT_DIALOG = "Numeric Input Dialog";
        public const string CONST_SCIENTIFIC_INPUT_DIALOG = "Scientific Input Dialog";
        public const string CONST_MARK_INPUT_DIALOG = "Mark Input Dialog";
        public const string CONST_DROPDOWN_SELECTION_DIALOG = "Dropdown Selection Dialog";
        public const string CONST_DROPDOWN_LIST_DIALOG = "Dropdown List Dialog";
        public const string CONST_DROPDOWN_SELECTION_TAB_DIALOG = "Dropdown Selection Tab Dialog";
        public const string CONST_FALCON_UNLOCK_DIALOG = "Falcon Unlock Dialog";
        public const string CONST_PIN_VERIFY_DIALOG = "PIN Verify Dialog";
        public const string CONST_FRACTIONAL_ENCODER_INPUT_DIALOG = "Fractional Encoder Input Dialog";
        public const string CONST_COORDINATE_INPUT_DIALOG = "Coordinate Input Dialog";
        public const string CONST_BIG_BUTTON_DIALOG = "Big Button Dialog";
        public const string CONST_CANADIAN_LEGAL_LAND_DIALOG = "Canadian Legal Land Dialog";
        public const string CONST_MENU_BAR = "Menu Bar";
        public const string CONST_FLIGHT_DISPLAY = "Flight Display";

        /// <summary>
        /// The flyout key and the screen title differ only by the space ("MainSetup" versus "Main
        /// Setup"), and the region adds "Region", so the three values are not interchangeable; the
        /// quick settings group below follows the same shape.
        /// </summary>
        public const string CONST_FLYOUT_MAIN_SETUP = "MainSetup";
        public const string CONST_MAIN_SETUP = "Main Setup";
        public const string REGION_MAIN_SETUP = "MainSetupRegion";

        public const string CONST_FLYOUT_QUICK_SETTINGS = "QuickSettings";
        public const string CONST_QUICK_SETTINGS = "Quick Settings";
        public const string REGION_QUICK_SETTINGS = "QuickSettingsRegion";

        /// <summary>
        /// Unlike the two groups above, the flyout key and the title here are the identical text
        /// "Poly Pattern", so they compare equal and either one matches the other; the poly
        /// selection pair below is identical in the same way.
        /// </summary>
        public const string CONST_FLYOUT_ENTER_POLY_PATTERN = "Poly Pattern";
        public const string CONST_ENTER_POLY_PATTERN = "Poly Pattern";

        public const string CONST_FLYOUT_POLY_SELECTION = "Poly Selection";
        public const string CONST_POLY_SELECTION = "Poly Selection";

        /// <summary>
        /// Has no matching title or region constant in this class.
        /// </summary>
        public const string CONST_FLYOUT_LOGPATT_SELECT = "Logged Pattern Select";


        /// <summary>
        /// Each setup screen pairs a title with a region name. The region strings mostly drop the
        /// spaces and add "Region". A few do not, for example "FentenorCloud", "LogExport", "XData"
        /// and "ImportJobs". So a region name cannot be derived from its title and must be taken
        /// from these constants.
        /// </summary>
        public const string CONST_SETUP_ADVANCED = "Advanced";
        public const string REGION_SETUP_ADVANCED = "AdvancedRegion";

        public const string CONST_SETUP_ADVANCED_UNLOCKS = "Unlocks";
        public const string REGION_SETUP_ADVANCED_UNLOCKS = "UnlocksRegion";

        public const string CONST_SETUP_ADVANCED_VISIBILITY = "Visibility";
        public const string REGION_SETUP_ADVANCED_VISIBILITY = "VisibilityRegion";

        public const string CONST_SETUP_ADVANCED_SETTINGS = "Advanced Settings";
        public const string REGION_SETUP_ADVANCED_SETTINGS = "AdvancedSettingsRegion";

        /// <summary>
        /// These four advanced entries, like "Clear All Jobs and Logs" below, have no REGION_
        /// partner in this class, so they carry a title only.
        /// </summary>
        public const string CONST_SETUP_ADVANCED_AUTHORIZE_UNLOCKS = "Authorize Unlocks";
        public const string CONST_SETUP_ADVANCED_VERIFY_PIN = "Verify PIN";
        public const string CONST_SETUP_ADVANCED_SOFTWARE_UPDATES = "Offline Software Updates";
        public const string CONST_SETUP_ADVANCED_CHECK_FOR_UPDATES = "Check For Updates";

        public const string CONST_SETUP_ADVANCED_DB_MAINTENANCE = "DB Maintenance";
        public const string REGION_SETUP_ADVANCED_DB_MAINTENANCE = "DBMaintenanceRegion";

        public const string CONST_SETUP_ADVANCED_SETUP_PROFILES = "Setup Profiles";
        public const string REGION_SETUP_ADVANCED_SETUP_PROFILES = "SetupProfilesRegion";

        public const string CONST_SETUP_ADVANCED_SOFTWARE_SETTINGS = "Software Settings";
        public const string REGION_SETUP_ADVANCED_SOFTWARE_SETTINGS = "SoftwareSettingsRegion";

        public const string CONST_SETUP_ADVANCED_UNIT_SETTINGS = "Unit Settings";
        public const string REGION_SETUP_ADVANCED_UNIT_SETTINGS = "UnitSettingsRegion";

        public const string CONST_SETUP_ADVANCED_CLEAR_ALL_JOB_LOGS = "Clear All Jobs and Logs";



        public const string CONST_SETUP_APP_INTERFACE = "Application Interface";
        public const string REGION_SETUP_APP_INTERFACE = "AppInterfaceRegion";

        public const string CONST_SETUP_APP_INTERFACE_BOOM_DISPERSAL = "Boom Dispersal";
        public const string REGION_SETUP_APP_INTERFACE_BOOM_DISPERSAL = "BoomDispersalRegion";

        public const string CONST_SETUP_APP_INTERFACE_SINGLE_PROFILE_SETTINGS = "Single Profile Settings";
        public const string REGION_SETUP_APP_INTERFACE_SINGLE_PROFILE_SETTINGS = "SingleProfileSettingsRegion";

        /// <summary>
        /// The title ends in the plural "Profiles", so removing its spaces and adding the suffix
        /// would give "VariableRateProfilesRegion", which does not equal the region text
        /// "VariableRateProfileRegion".
        /// </summary>
        public const string CONST_SETUP_APP_INTERFACE_VARIABLE_RATE_PROFILE_SETTINGS = "Variable Rate Profiles";
        public const string REGION_SETUP_APP_INTERFACE_VARIABLE_RATE_PROFILE_SETTINGS = "VariableRateProfileRegion";

        /// <summary>
        /// The general flow control title has no region of its own; the variants that follow each
        /// pair a title with a region, and "No Flow Control" maps to "FlowControlNoneRegion", which
        /// reorders the words rather than only removing spaces.
        /// </summary>
        public const string CONST_SETUP_APP_INTERFACE_FLOW_CONTROL = "Flow Control";
        public const string CONST_SETUP_APP_INTERFACE_FLOW_CONTROL_DRY_GATE = "Flow Control Dry Gate";
        public const string REGION_SETUP_APP_INTERFACE_FLOW_CONTROL_DRY_GATE = "FlowControlDryGateRegion";

        public const string CONST_SETUP_APP_INTERFACE_FLOW_CONTROL_DRY_METERED = "Flow Control Dry Metered";
        public const string REGION_SETUP_APP_INTERFACE_FLOW_CONTROL_DRY_METERED = "FlowControlDryMeteredRegion";

        public const string CONST_SETUP_APP_INTERFACE_FLOW_CONTROL_LIQUID = "Flow Control Liquid";
        public const string REGION_SETUP_APP_INTERFACE_FLOW_CONTROL_LIQUID = "FlowControlLiquidRegion";

        public const string CONST_SETUP_APP_INTERFACE_FLOW_CONTROL_LIQUID_DUAL = "Flow Control Liquid Dual";
        public const string REGION_SETUP_APP_INTERFACE_FLOW_CONTROL_LIQUID_DUAL = "FlowControlLiquidDualRegion";

        public const string CONST_SETUP_APP_INTERFACE_FLOW_CONTROL_FIRE = "Flow Control Fire";
        public const string REGION_SETUP_APP_INTERFACE_FLOW_CONTROL_FIRE = "FlowControlFireRegion";

        public const string CONST_SETUP_APP_INTERFACE_FLOW_CONTROL_NONE = "No Flow Control";
        public const string REGION_SETUP_APP_INTERFACE_FLOW_CONTROL_NONE = "FlowControlNoneRegion";

        public const string CONST_SETUP_APP_INTERFACE_GATE_DISPERSAL = "Gate Dispersal";
        public const string REGION_SETUP_APP_INTERFACE_GATE_DISPERSAL = "GateDispersalRegion";

        public const string CONST_SETUP_APP_INTERFACE_METERED_DISPERSAL = "Metered Dispersal";
        public const string REGION_SETUP_APP_INTERFACE_METERED_DISPERSAL = "MeteredDispersalRegion";

        public const string CONST_SETUP_APP_INTERFACE_HOPPER = "Hopper";
        public const string REGION_SETUP_APP_INTERFACE_HOPPER = "HopperRegion";

        public const string CONST_SETUP_APP_INTERFACE_APPLICATION_OFFSET = "Application Offset";
        public const string REGION_SETUP_APP_INTERFACE_APPLICATION_OFFSET = "ApplicationOffsetRegion";

        public const string CONST_SETUP_APP_INTERFACE_CURRENT_WIND = "Current Wind";
        public const string REGION_SETUP_APP_INTERFACE_CURRENT_WIND = "CurrentWindRegion";


        /// <summary>
        /// Besides the examples already named above, "AdvancedLogExport" also lacks the suffix, so
        /// in this block only the group region "DataRegion" ends in "Region".
        /// </summary>
        public const string CONST_SETUP_DATA = "Data";
        public const string REGION_SETUP_DATA = "DataRegion";

        public const string CONST_SETUP_DATA_CLOUD = "Fentenor Cloud";
        public const string REGION_SETUP_DATA_CLOUD = "FentenorCloud";

        /// <summary>
        /// Holds the same text as the advanced log export visibility label near the end of this
        /// class, so the two constants compare equal as strings.
        /// </summary>
        public const string CONST_SETUP_EXPORT_DATA = "Advanced Log Export";
        public const string REGION_SETUP_EXPORT_DATA = "AdvancedLogExport";

        /// <summary>
        /// The constant name speaks of combining logs while its value is "Log Export". That text is
        /// also a substring of "Advanced Log Export" above, so a substring or Contains test on the
        /// shorter title matches both screens, while an equality test tells them apart.
        /// </summary>
        public const string CONST_SETUP_COMBINE_LOG = "Log Export";
        public const string REGION_SETUP_COMBINE_LOG = "LogExport";

        public const string CONST_SETUP_XDATA = "External Data";
        public const string REGION_SETUP_XDATA = "XData";

        public const string CONST_SETUP_DEVICES = "Devices";
        public const string REGION_SETUP_DEVICES = "DevicesRegion";

        /// <summary>
        /// Holds the same text as the first visibility label at the end of this class, so the two
        /// compare equal as strings.
        /// </summary>
        public const string CONST_SETUP_DEVICES_AGLASER = "AgLaser";
        public const string REGION_SETUP_DEVICES_AGLASER = "AgLaserRegion";

        public const string CONST_SETUP_DEVICES_AIRCRAFT_SETUP = "Aircraft Setup";
        public const string REGION_SETUP_DEVICES_AIRCRAFT_SETUP = "AircraftSetupregion";

        public const string CONST_SETUP_DEVICES_BOOMS = "Booms";
        public const string REGION_SETUP_DEVICES_BOOMS = "BoomsRegion";

        public const string CONST_SETUP_DEVICES_FALCON_ADVANCED = "Falcon Advanced";
        public const string REGION_SETUP_DEVICES_FALCON_ADVANCED = "Falcon Advanced";

        public const string CONST_SETUP_DEVICES_LIQUID_ACCESSORIES = "Liquid Accessories";
        public const string REGION_SETUP_DEVICES_LIQUID_ACCESSORIES = "LiquidAccessoriesRegion";

        public const string CONST_SETUP_DEVICES_LIQUID_ADVANCED = "Liquid Advanced";
        public const string REGION_SETUP_DEVICES_LIQUID_ADVANCED = "LiquidAdvancedRegion";

        public const string CONST_SETUP_DEVICES_LIQUID_CONTROLLER = "Liquid Controller";
        public const string REGION_SETUP_DEVICES_LIQUID_CONTROLLER = "LiquidControllerRegion";

        public const string CONST_SETUP_DEVICES_GATE_SETUP = "Gate Setup";
        public const string REGION_SETUP_DEVICES_GATE_SETUP = "GateSetupRegion";

        public const string CONST_SETUP_DEVICES_ELECTRIC_GATE_SETUP = "Electric Gate Setup";
        public const string REGION_SETUP_DEVICES_ELECTRIC_GATE_SETUP = "ElectricGateSetupRegion";

        public const string CONST_SETUP_DEVICES_METERATE_SETUP = "Meterate Setup";
        public const string REGION_SETUP_DEVICES_METERATE_SETUP = "MeterateSetupRegion";

        public const string CONST_SETUP_DEVICES_SPREADER_SETUP = "Spreader Setup";
        public const string REGION_SETUP_DEVICES_SPREADER_SETUP = "SpreaderSetupRegion";

        public const string CONST_SETUP_DEVICES_INPUT = "Input";
        public const string REGION_SETUP_DEVICES_INPUT = "InputRegion";

        public const string CONST_SETUP_DEVICES_OUTPUT = "Output";
        public const string REGION_SETUP_DEVICES_OUTPUT = "OutputRegion";

        /// <summary>
        /// These two titles hold the same text as the first and fourth unlock labels further down,
        /// so a screen title and its unlock name compare equal.
        /// </summary>
        public const string CONST_SETUP_AIMMS = "AIMMS";
        public const string REGION_SETUP_AIMMS = "AIMMSRegion";

        public const string CONST_SETUP_MICRONAIR = "Micronair";
        public const string REGION_SETUP_MICRONAIR = "MicronairRegion";



        /// <summary>
        /// Titles in this group do not predict their regions. "Cloud" becomes
        /// "CloudDiagnosticsRegion" with the group word added, "CPU Diagnostics" becomes
        /// "CPUDianosticsRegion", and "ADS-B In" drops both the hyphen and "In", so every lookup
        /// has to use the matching REGION_ constant.
        /// </summary>
        public const string CONST_SETUP_DIAGNOSTICS = "Diagnostics";
        public const string REGION_SETUP_DIAGNOSTICS = "DiagnosticsRegion";

        public const string CONST_SETUP_DIAGNOSTICS_ADSB = "ADS-B In";
        public const string REGION_SETUP_DIAGNOSTICS_ADSB = "ADSBDianosticsRegion";

        public const string CONST_SETUP_DIAGNOSTICS_CLOUD = "Cloud";
        public const string REGION_SETUP_DIAGNOSTICS_CLOUD = "CloudDiagnosticsRegion";

        public const string CONST_SETUP_DIAGNOSTICS_COMMUNICATIONS = "Communications";
        public const string REGION_SETUP_DIAGNOSTICS_COMMUNICATIONS = "CommunicationsDianosticsRegion";

        public const string CONST_SETUP_DIAGNOSTICS_CPU = "CPU Diagnostics";
        public const string REGION_SETUP_DIAGNOSTICS_CPU = "CPUDianosticsRegion";

        public const string CONST_SETUP_DIAGNOSTICS_DISPLAY = "Display Diagnostics";
        public const string REGION_SETUP_DIAGNOSTICS_DISPLAY = "DisplayDianosticsRegion";

        public const string CONST_SETUP_DIAGNOSTICS_FLOW_CONTROL = "Flow Diagnostics";
        public const string REGION_SETUP_DIAGNOSTICS_FLOW_CONTROL = "FlowControlDiagnosticsRegion";

        public const string CONST_SETUP_DIAGNOSTICS_GPS = "GPS";
        public const string REGION_SETUP_DIAGNOSTICS_GPS = "GPSDianosticsRegion";

        public const string CONST_SETUP_DIAGNOSTICS_VERSIONS = "Software Versions";
        public const string REGION_SETUP_DIAGNOSTICS_VERSIONS = "VersionsDiagnosticsRegion";

        public const string CONST_SETUP_DIAGNOSTICS_SOFTWARE = "Software";
        public const string REGION_SETUP_DIAGNOSTICS_SOFTWARE = "SoftwareDiagnosticsRegion";

        /// <summary>
        /// Has no REGION_ partner here, and its text differs from the "Flow Diagnostics" title
        /// above, so the two do not compare equal.
        /// </summary>
        public const string CONST_SETUP_DIAGNOSTICS_FLOW_CONTROL_DIAGNOSTICS = "Flow Control Diagnostics";

        

        /// <summary>
        /// The title spells "Lightbar" with a lower-case b while its region spells "LightBar", so a
        /// case-sensitive comparison between title-derived text and the region text fails; the
        /// lightbar group below has the same split.
        /// </summary>
        public const string CONST_SETUP_DIAGNOSTICS_LIGHTBAR = "Lightbar Diagnostics";
        public const string REGION_SETUP_DIAGNOSTICS_LIGHTBAR = "LightBarDiagnosticsRegion";

        public const string CONST_SETUP_DIAGNOSTICS_IO_TEST = "IO Diagnostics";
        public const string REGION_SETUP_DIAGNOSTICS_IO_TEST = "IODiagnosticsRegion";


        public const string CONST_SETUP_DISPLAY = "Display";
        public const string REGION_SETUP_DISPLAY = "DisplayRegion";

        public const string CONST_SETUP_DISPLAY_HOTKEYS = "HotKeys";
        public const string REGION_SETUP_DISPLAY_HOTKEYS = "HotKeysRegion";

        /// <summary>
        /// The title ends in "Setup" but the region drops that word: "Language Setup" maps to
        /// "LanguageRegion", and "Units Setup" below maps to "UnitsRegion".
        /// </summary>
        public const string CONST_SETUP_DISPLAY_LANGUAGE = "Language Setup";
        public const string REGION_SETUP_DISPLAY_LANGUAGE = "LanguageRegion";

        public const string CONST_SETUP_DISPLAY_SCREEN_CONTROL = "Screen Control";
        public const string REGION_SETUP_DISPLAY_SCREEN_CONTROL = "ScreenControlRegion";

        public const string CONST_SETUP_DISPLAY_SCREEN_DISPLAYS = "Screen Displays";
        public const string REGION_SETUP_DISPLAY_SCREEN_DISPLAYS = "ScreenDisplaysRegion";

        public const string CONST_SETUP_DISPLAY_UNITS = "Units Setup";
        public const string REGION_SETUP_DISPLAY_UNITS = "UnitsRegion";

        


        public const string CONST_SETUP_JOBS = "Jobs";
        public const string REGION_SETUP_JOBS = "JobsRegion";

        /// <summary>
        /// The parentheses in "Import Job(s)" are removed along with the space, so the region text
        /// has letters only.
        /// </summary>
        public const string CONST_SETUP_JOBS_IMPORT = "Import Job(s)";
        public const string REGION_SETUP_JOBS_IMPORT = "ImportJobs";

        public const string CONST_SETUP_JOBS_SELECTION = "Job Selection";
        public const string REGION_SETUP_JOBS_SELECTION = "JobSelectionRegion";

        public const string CONST_SETUP_JOBS_POLYGON_SELECTION = "Polygon Selection";
        public const string REGION_SETUP_JOBS_POLYGON_SELECTION = "PolygonSelectionRegion";

        public const string CONST_SETUP_JOBS_POLYGON_PATTERN = "Polygon Pattern";
        public const string REGION_SETUP_JOBS_POLYGON_PATTERN = "PolygonPatternRegion";

        public const string CONST_SETUP_JOBS_DELETE = "Delete Jobs";
        public const string REGION_SETUP_JOBS_DELETE = "DeleteJobsRegion";

        public const string CONST_SETUP_JOBS_RESTORE = "Restore Jobs";
        public const string REGION_SETUP_JOBS_RESTORE = "RestoreJobsRegion";


        public const string CONST_SETUP_LIGHTBAR = "Lightbar";
        public const string REGION_SETUP_LIGHTBAR = "LightBarRegion";

        public const string CONST_SETUP_LIGHTBAR_DISPLAY = "Lightbar Display";
        public const string REGION_SETUP_LIGHTBAR_DISPLAY = "LightBarDisplayRegion";

        public const string CONST_SETUP_LIGHTBAR_SETUP = "Lightbar Setup";
        public const string REGION_SETUP_LIGHTBAR_SETUP = "LightBarSetupRegion";

        

        public const string CONST_SETUP_MAPPING = "Mapping";
        public const string REGION_SETUP_MAPPING = "MappingRegion";

        public const string CONST_SETUP_MAPPING_MAP_SETUP = "Map Setup";
        public const string REGION_SETUP_MAPPING_MAP_SETUP = "MapSetupRegion";

        public const string CONST_SETUP_MAPPING_GUIDANCE_MODE = "Guidance Mode";
        /// <summary>
        /// Some regions in the mapping group gain a "Map" prefix: "Guidance Mode" becomes
        /// "MapGuidanceModeRegion" and "Waypoints" becomes "MapWaypointsRegion", even though the
        /// constant for the latter is named PINS.
        /// </summary>
        public const string REGION_SETUP_MAPPING_GUIDANCE_MODE = "MapGuidanceModeRegion";

        public const string CONST_SETUP_MAPPING_PINS = "Waypoints";
        public const string REGION_SETUP_MAPPING_PINS = "MapWaypointsRegion";

        public const string CONST_SETUP_MAPPING_OBSTACLES = "Obstacles";
        public const string REGION_SETUP_MAPPING_OBSTACLES = "ObstaclesRegion";

        /// <summary>
        /// Stripping "GPS/IMU Setup" removes the slash as well as the space, which gives
        /// "GPSIMUSetupRegion".
        /// </summary>
        public const string CONST_SETUP_MAPPING_GPS_SETUP = "GPS/IMU Setup";
        public const string REGION_SETUP_MAPPING_GPS_SETUP = "GPSIMUSetupRegion";

        public const string CONST_SETUP_MAPPING_ADSB_SETUP = "ADS-B In Setup";
        public const string REGION_SETUP_MAPPING_ADSB_SETUP = "ADSBSetupRegion";

        



        /// <summary>
        /// The group title "Pattern Swath Setup" maps to "PatternSwathRegion", dropping "Setup",
        /// while the two child screens "Pattern" and "Swath" keep the plain pattern.
        /// </summary>
        public const string CONST_SETUP_PATTERN_SWATH = "Pattern Swath Setup";
        public const string REGION_SETUP_PATTERN_SWATH = "PatternSwathRegion";

        public const string CONST_SETUP_PATTERN_SWATH_PATTERN = "Pattern";
        public const string REGION_SETUP_PATTERN_SWATH_PATTERN = "PatternRegion";

        public const string CONST_SETUP_PATTERN_SWATH_SWATH = "Swath";
        public const string REGION_SETUP_PATTERN_SWATH_SWATH = "SwathRegion";

        /// <summary>
        /// Visibility labels are readable option names, several grouped by a "Controller: " or
        /// "Control Mode: " prefix ahead of the specific name. This first label and the advanced
        /// log export label at the end repeat setup titles above, so those pairs hold equal
        /// strings.
        /// </summary>
        public const string VISIBILITY_AGLASER = "AgLaser";
        public const string VISIBILITY_CONTROLLER_LEGACY_INTELLIFLOW = "Controller: Legacy IntelliFlow";
        public const string VISIBILITY_CONTROLLER_INTELLIFLOW = "Controller: IntelliFlow";
        public const string VISIBILITY_CONTROLLER_FALCON_LIQUID = "Controller: Falcon Liquid";
        public const string VISIBILITY_CONTROLLER_TRANSLAND_METERATE = "Controller: Transland Meterate";
        public const string VISIBILITY_CONTROLLER_TRANSLAND_ELECTRIC_GATE = "Controller: Transland Electric Gate";
        public const string VISIBILITY_CONTROLLER_TRANSLAND_FIRE_II = "Controller: Transland Fire II";
        public const string VISIBILITY_CONTROL_MODE_LIQUID = "Control Mode: Liquid";
        public const string VISIBILITY_CONTROL_MODE_DRY_GATE = "Control Mode: Dry Gate";
        public const string VISIBILITY_CONTROL_MODE_DRY_METERED = "Control Mode: Dry Metered";
        public const string VISIBILITY_HOPPER_METER = "Hopper Meter";
        public const string VISIBILITY_DUAL_ENCODER = "Dual Encoder Cable";
        public const string VISIBILITY_FLEX_PATTERN = "Flex Pattern";
        public const string VISIBILITY_ADVANCED_LOG_EXPORT = "Advanced Log Export";

        /// <summary>
        /// Unlock labels use the same "Controller: " prefix style as the visibility labels. This
        /// first label and the fourth one repeat setup titles above, so each of those pairs
        /// compares equal.
        /// </summary>
        public const string UNLOCK_AIMMS = "AIMMS";
        public const string UNLOCK_AIR_REPAIR_GATE = "AirRepair Gate";
        public const string UNLOCK_AUTODISPERSAL = "Auto Dispersal";
        public const string UNLOCK_MICRONAIR = "Micronair";
        public const string UNLOCK_FALCON_PRO = "Falcon Pro";
        /// <summary>
        /// Holds exactly the same text as the visibility label for the same controller, so a string
        /// comparison cannot tell the unlock entry from the visibility entry.
        /// </summary>
        public const string UNLOCK_CONTROLLER_FALCON_LIQUID = "Controller: Falcon Liquid";
        public const string UNLOCK_CONTROLLER_CAPSTAN_FLOW = "Controller: Capstan Flow";
        public const string UNLOCK_CONTROLLER_DYNANAV_GATE = "Controller: DynaNav Ag Gate";
        public const string UNLOCK_DAMM = "DAMM";
        public const string UNLOCK_PARTIAL_BOOM = "Partial Boom";
        public const string UNLOCK_PRESCRIPTION_MAPS = "Prescription Maps";
        public const string UNLOCK_FENTENOR_AIMMS = "Fentenor-AIMMS";
        public const string UNLOCK_NMEA_RMC = "NMEA RMC";
        public const string UNLOCK_FENTENOR_APPLICATION_OFFSET_LOOKUP_TABLE = "Application Offset Lookup Table";
        public const string UNLOCK_FENTENOR_APPLICATION_OFFSET_AGDISP = "Application Offset AgDisp";
        public const string UNLOCK_CANADIAN_LEGAL_LAND = "Canadian Legal Land Description";
        public const string UNLOCK_TEST_MODE = "Test Mode";

        /// <summary>
        /// Seeded from Environment.UserName once, when the class's static state is initialized, so
        /// a later change of the logged-on account is not picked up unless code assigns this
        /// property. Reading the const members does not trigger that initialization, because their
        /// values are compiled into the caller. The setter is public and not synchronized, and
        /// every reader in the process sees the last value written.
        /// </summary>
        public static string CURRENT_USER_NAME { get; set; } = Environment.UserName;
    }
}
