/*
 * Enumerates tabbed selection dialog kinds, numbered implicitly from DisplayLeft (0) to
 * AppFlowControlRateTargetStyle2 (16). The aliases at the end reuse earlier values.
 */
namespace Fentenor.Enums
{
    public enum E_SelectionTabDialogType
    {
        //Display
        DisplayLeft,
        DisplayTop,

        HotKeySelection,
        LightbarMatrixSelection,
        MomentaryInputSelection,

        //Gate
        GateSingleOpen,

        GotoWaypoint,

        LightbarAlternateMatrixSelection,

        CanadianLegalLandSection,
        CanadianLegalLandTownship,
        CanadianLegalLandRange,

        FalconPointObstacleType,

        SBASPRNSelection,
        TrackSVPRNSelection,

        Controller,

        Mute,

        AppFlowControlRateTargetStyle2,

        /// <summary>
        /// GPSYSndTrackSVPRN and DeviceGIUTracking both equal TrackSVPRNSelection (13), and
        /// DeviceGIUSBASSet equals SBASPRNSelection (12).
        /// </summary>
        GPSYSndTrackSVPRN = TrackSVPRNSelection,
        DeviceGIUSBASSet = SBASPRNSelection,
        DeviceGIUTracking = TrackSVPRNSelection,
    }
}
