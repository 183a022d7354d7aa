/*
 * Names the kinds of string entry dialog, numbered 0 to 46 by position, with three trailing
 * aliases that reuse earlier values.
 */
namespace Fentenor.Enums
{
    /// <summary>
    /// The type of string dialog.
    /// </summary>
    public enum E_StringDialogType
    {
        BoomDescription = 0,
        CallSignSetting,
        IgnoreADSBListNew,
        DisplayDescription,
        HotKeySetDescription,
        JobDescription,
        LightbarDisplayDescription,
        PGTDescription,
        GeneralPinDescription,
        NewWaypointDescription,
        DryProductProfileDescription,
        DryProductProfileImportingDescription,
        DryProductDescription,
        AddingToDryProductProfileDescription,
        TestModePassword,
        DevicesInputDescription,
        DryProductVariableRateProfileDescription,
        PilotSetting,
        ReuseSwathingNewJobMultiplePattern,
        ReuseSwathingNewJobSinglePattern,
        StringInputAction,
        PointObstacleDescription,
        LineObstacleDescription,
        GeneralWaypoint,
        AircraftTailNumber,
        AddIgnoreADSB,
        NameDisplayScreenDisplay,
        NameHotKeyPagedSet,
        JobName,
        NameDisplayLightbarDisplay,
        NameBoom,
        NameWaypoint,
        InputPinDescription,
        NameSingleProfile,
        ImportDryProfileName,
        SingleProduct,
        NameDryProductVariableRate,
        FentenorCodeEntry,
        NameDevicesInput,
        PilotInitials,
        NewJobReUseAreaNewRatesNewSwathingName,
        NewJobKeepGrownAreaReUseRatesNewSwathingName,
        PostAction,
        DryProductGeneratedFromSelected,
        FalconPointObstacle,
        FalconLineObstacle,
        GeneralJobJobNameUsed,
        /// <summary>
        /// Each alias takes the value of the member it names, so this one is 34 like
        /// ImportDryProfileName; for a shared value, Enum.ToString may return either name.
        /// </summary>
        RenameDryProfileForImport = ImportDryProfileName,
        DRYPRODUCT_SELECT = DryProductGeneratedFromSelected,
        /// <summary>
        /// An implicit member added after this alias would get 33, one past InputPinDescription
        /// (32), and collide with NameSingleProfile; new members belong before the aliases.
        /// </summary>
        WaypointNew = InputPinDescription,
    }
}
