using System.Linq;

namespace Fentenor.Enums
{
    /// <summary>
    /// Enumerates the Can Types the Falcon Can System can Decode from the Falcon Software
    /// </summary>
    public enum E_CANTypeFromFalconSoftware
    {
        /// <summary>
        /// Values run 0-7. SnifferDecodeRaw jumps to 23, so Payload0Decoder through Payload7Decoder
        /// are 24-31.
        /// </summary>
        Heartbeat,                              // CAN ID = 0E04AA87
        SetupInformation,                       // CAN ID = 0E00AA87
        GlobalDoAction,                         // CAN ID = 0C00AA87,
        DoAction,                               // CAN ID = 0E01AA87, 
        Data,                                   // CAN ID = 0E02AA87, 
        SerialCommData,                         // CAN ID = 0C06AA87,
        ExtCANCommData,                         // CAN ID = 0C07AA87,
        ExtCANElectricGate,                     // CAN ID = 0C07AA87 used to be 0C07AA19
        SnifferDecodeRaw = 23,                  // CAN ID = 0E17AA87, This is a special command used by the sniffer.
        Payload0Decoder,                        // CAN ID = 0E18AA87
        Payload1Decoder,                        // CAN ID = 0E19AA87
        Payload2Decoder,                        // CAN ID = 0E1AAA87
        Payload3Decoder,                        // CAN ID = 0E1BAA87
        Payload4Decoder,                        // CAN ID = 0E1CAA87
        Payload5Decoder,                        // CAN ID = 0E1DAA87
        Payload6Decoder,                        // CAN ID = 0E1EAA87
        Payload7Decoder = 31,                   // CAN ID = 0E1FAA87
        InfoFromCANSim,
    }
}
