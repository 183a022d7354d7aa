/*
 * Lists map motion and panning modes as contiguous values 0 to 20, with AircraftStationary as the
 * default. Only the first four members carry LocalizedDescription identifiers.
 */
using Fentenor.Languages;

namespace Fentenor.Enums
{
    public enum E_ScreenMotion
    {
        [LocalizedDescription("Enum_Screen_AircraftStationary")]
        AircraftStationary = 0,

        [LocalizedDescription("Enum_Screen_BackgroundStationary")]
        BackgroundStationary = 1,

        [LocalizedDescription("Enum_Screen_AircraftStationaryZoom")]
        AircraftStationaryWithAutoZoom = 2,

        [LocalizedDescription("Enum_Screen_AircraftStationaryBottom")]
        AircraftStationaryAtMapBottom = 3,

        /// <summary>
        /// From eManualPan on, no member has a description attribute, so a DescriptionAttribute
        /// read returns null. A member appended without an initializer would take 21.
        /// </summary>
        eManualPan = 4,

        AircraftTrackUp = 5,

        NorthUp = 6,

        ManualSettingDriver = 7,

        ManualSettingPilot = 8,

        ReturnToGPSOneShot = 9,

        ReturnToGPS = 10,

        CenterMap = 11,

        PanMap = 12,

        MoveToReCenter = 13,

        ZOOM = 14,

        Off = 15,

        PanCenter = 16,

        PanTopThird = 17,

        Stationary = 18,

        Push = 19,

        Pull = 20,
    }
}
