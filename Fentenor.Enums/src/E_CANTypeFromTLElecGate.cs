using System;

namespace Fentenor.Enums
{
    /// <summary>
    /// 18FF BYTE1 81 is the Gate Controller Command Destination Address, and 87 is the Source Address (IE the Flow Controller)
    /// Some Actions next to these values, some times for request without an action like request can stats
    /// BYTE 0 = SourceAddressElliplse list enumerated value
    /// BYTE 1 = Command Type
    /// Byte 2-7 = Data
    /// 
    /// Response CAN ID is 0980FF87 
    /// Info Response is 0900FF 87
    /// </summary>
    public enum E_CANTypeFromTLElecGate
    {
        //Response back BYTE 0 = G4 V Type
        StatusAndWarningsFromG4Version,
        /// <summary>
        /// Info takes 1, following StatusAndWarningsFromG4Version at 0.
        /// </summary>
        Info,
    }
}
