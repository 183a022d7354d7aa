/*
 * Names action codes: Reset is 0, then values jump to 3, so the request members that follow take
 * values 4 through 10.
 */
namespace Fentenor.Enums
{
    public enum E_IF3GlobalDoAction : int
    {
        Reset = 0,
        SetEEPPROMDefaultAndReset = 3,
        RequestGateCalInfo,
        RequestGateCalHealthData,
        RequestHardwareData,
        RequestGateSettings,
        RequestPrimarySettings,
        RequestDualSettings,
        RequestHopperSettings,
    }
}
