using System.Linq;

namespace Fentenor.Enums
{
    /// <summary>
    /// Enumerates the Can Types the Falcon Can System can Decode from the Falcon uP
    /// </summary>
    public enum E_CANTypeFromFalconuP
    {
        /// <summary>
        /// Values are 0-8 implicitly. The explicit 9 on ButtonEvent matches its position, which
        /// makes Status 10 and InputStateEvent 11.
        /// </summary>
        Alive,                                  // CAN ID = 18 65 FF 87
        Heartbeat,                              // CAN ID = 18 66 FF 87
        DecoderReceived,                        // CAN ID = 18 67 FF 87
        Response,                               // CAN ID = 18 68 FF 87
        ExtCANBusData,                          // CAN ID = 18 69 FF 87
        UserEncoderRotation,                    // CAN ID = 18 6A FF 87
        UserInputButton,                        // CAN ID = 18 6B FF 87
        uPInfo,                                 // CAN ID = 18 6C FF 87
        SerialBusData,                          // CAN ID = 18 6D FF 87
        ButtonEvent = 9,                        // CAN ID = 18 73 FF 87
        Status,                                 // CAN ID = 18 74 FF 87
        InputStateEvent                         // CAN ID = 18 75 FF 87
    }
}
