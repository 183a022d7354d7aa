using Fentenor.Languages;

namespace Fentenor.Enums
{
    /// <summary>
    /// How the map moves relative to the aircraft. Values are explicit and may be stored in
    /// settings, so keep them fixed.
    /// </summary>
    public enum E_ScreenMotion
    {
        [LocalizedDescription("Enum_Screen_AircraftStationary")]
        AircraftStationary = 0,

        [LocalizedDescription("Enum_Screen_BackgroundStationary")]
        BackgroundStationary = 1,

        [LocalizedDescription("Enum_Screen_AircraftStationaryZoom")]
        AircraftStationaryWithAutoZoom = 2,

        [LocalizedDescription("Enum_Screen_AircraftStationaryBottom")]
        AircraftStationaryAtMapBottom = 3
    }
}
