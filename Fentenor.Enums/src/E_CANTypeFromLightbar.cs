using System.Linq;

namespace Fentenor.Enums
{
    /// <summary>
    /// Enumerates the Can Types the Falcon Can System can Decode from the Lightbar
    /// </summary>
    public enum E_CANTypeFromLightbar
    {
        /// <summary>
        /// Implicit values 0-5.
        /// </summary>
        Alive,                                  // CAN ID = 18 85 FF 87
        Heartbeat,                              // CAN ID = 18 86 FF 87
        DecoderReceived,                        // CAN ID = 18 87 FF 87
        Response,                               // CAN ID = 18 88 FF 87
        HardwareVersionInfo,                    // CAN ID = 18 89 FF 87
        FirmwareVersionInfo                     // CAN ID = 18 8A FF 87
    }
}
