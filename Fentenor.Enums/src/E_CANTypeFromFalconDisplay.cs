using System.Linq;

namespace Fentenor.Enums
{
    /// <summary>
    /// Enumerates the Can Types the Falcon Can System can Decode from the Falcon Display
    /// </summary>
    public enum E_CANTypeFromFalconDisplay
    {
        /// <summary>
        /// Values run 0-3. ButtonEvent skips to 5, then TemperatureStatus is 6 and Info is 7.
        /// </summary>
        Alive,                                  // CAN ID = 1845FD87
        Heartbeat,                              // CAN ID = 1846FD87
        DecoderReceived,                        // CAN ID = 1847FD87
        UserEncoderRotation,                    // CAN ID = 18FE1D87
        ButtonEvent = 5,                        // CAN ID = 18C8FD87
        TemperatureStatus,                      // CAN ID = 18C9FD87
        Info = 7                                // CAN ID = 18CAFD87
    }
}
