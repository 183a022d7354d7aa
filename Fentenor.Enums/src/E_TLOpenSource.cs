namespace Fentenor.Enums
{
    /// <summary>
    /// Command number of the ExtCANElectricGate frames (message type 7) sent straight to the
    /// Elvonor gate; the numbers are those of E_CANExtTLElectricGateType.
    /// </summary>
    public enum E_TLOpenSource
    {
        APPLICATION_TLEG_RESET = E_CANExtTLElectricGateType.Reset,                                  //2
        APPLICATION_TLEG_SETTINGS = E_CANExtTLElectricGateType.SetCalLevels,                        //4
        APPLICATION_TLEG_SPEEDS_MAXLEVEL = E_CANExtTLElectricGateType.SetGPSSpeedsMaxGateLevels,    //5
        APPLICATION_ENC_INDEX = E_CANExtTLElectricGateType.RequestEncoderAtIndex,                   //11
    }
}
