/*
 * Time formats 0 to 4. Only the 12-hour and 24-hour formats carry description keys.
 */
namespace Fentenor.Enums
{
    public enum E_LightbarTimeFormat : int
    {
        [LocalizedDescription("Enum_Time_12Hour")]  Time12Hour = 0,
        [LocalizedDescription("Enum_Time_24Hour")]  Time24Hour = 1,
        MinutesSeconds = 2,
        SecondsOnly = 3,
        eTF_h_mm = 4,
    }
}
