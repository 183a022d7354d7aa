namespace Fentenor.Enums
{
    /// <summary>
    /// Command number of the ExtCANElectricGate frames (message type 7) to the TL electric gate;
    /// the numbers are those of E_CANExtTLElectricGateType.
    /// </summary>
    public enum E_TLElectricGateSubMsg
    {
        eSetOpMode = E_CANExtTLElectricGateType.SetOpMode,                          //3
        eSetSoftLatchedPositions = E_CANExtTLElectricGateType.SetSoftLatchedPosition //8
    }
}
