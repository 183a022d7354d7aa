/*
 * Valve failure modes with Description text. The values are sparse (-1, 0, 3, 4, 7, 13), so
 * casting another integer gives an unnamed value.
 */
using System.ComponentModel;

namespace Fentenor.Enums
{
    public enum E_KZValveFailureMode : int
    {
        [Description("Unknown")]  Unknown = -1,
        [Description("No Failures")]  None = 0,
        [Description("Over Voltage")]  OverVoltage = 3,
        [Description("Under Voltage")]  UnderVoltage = 4,
        [Description("Travel Timeout")]  TravelTimeout = 7,
        [Description("Calibration Error")]  CalibrationError = 13,
    }
}
