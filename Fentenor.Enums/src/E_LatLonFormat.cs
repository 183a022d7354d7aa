/*
 * Coordinate formats. The three degree formats, 0 to 2, have description keys, while 3 to 5 have
 * none.
 */
namespace Fentenor.Enums
{
    public enum E_LatLonFormat : int
    {
        [LocalizedDescription("Enums_LatLon_Degrees")]  Degrees = 0,
        [LocalizedDescription("Enums_LatLon_DegreesMinutes")]  DegreesMinutes = 1,
        [LocalizedDescription("Enums_LatLon_DegreesMinutesSeconds")]  DegreesMinutesSeconds = 2,
        DECIMAL_FHD = 3,
        DEGREE_DMH = 4,
        PPM = 5,
    }
}
