namespace Fentenor.Enums
{
    /// <summary>
    /// Command number of the ExtCANElectricGate frames (message type 7) passed through the Falcon
    /// uP to the TL electric gate; the numbers are those of E_CANExtTLElectricGateType.
    /// </summary>
    public enum E_TLEG_CANThroughSubTypes
    {
        ResSizeMaxLevelsTrim = E_CANExtTLElectricGateType.SetGateResSizeMaxLevelsTrim,          //6
        ManualJammedTorquesGateSpeed = E_CANExtTLElectricGateType.SetManualJammedTorquesGateSpeed, //7
        SetUnJamGateSettings = E_CANExtTLElectricGateType.SetUnJamGateSettings,                 //9
        CalPulseUpDnTrim = E_CANExtTLElectricGateType.CalPulse,                                 //10
        TrimToZero = E_CANExtTLElectricGateType.SetUpDnTrimToZero,                              //12
        TLEGResetWarnings = E_CANExtTLElectricGateType.ResetWarnings,                           //13
        ManualUnJam = E_CANExtTLElectricGateType.SetManualUnJam,                                //14
    }
}
