/*
 * Enumerates list-style selection dialog kinds with implicit values 0 to 20 in declaration order;
 * Boom is 0 and the default. Inserting a member shifts every later value.
 */
namespace Fentenor.Enums
{
    public enum E_SelectionListDialogType
    {
        Boom,
        HotKeys,
        Lightbar,
        PGT,
        ScreenDisplay,
        TrackingInput,
        GeneralPins,
        SimStartPin,
        DryProductProfile,
        SavingToDryProductProfile,
        DryProduct,
        LogPatternSelection,
        DevicesInput,
        GotoSinglePolygonSelection,
        VariableRateProfileSelection,
        ApplicationOffsetLookupTable,
        FalconPointObstacle,
        FalconLineObstacle,
        DRYGATELEVEL,
        DRYGATELEVEL_SINGLE,
        DRYAPPSELECT,
    }
}
