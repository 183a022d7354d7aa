using System.Linq;

namespace Fentenor.Enums
{
    /// <summary>
    /// Enumerates the Can Types the Falcon Can System can Decode from the Flow Controller
    /// A Difference between the Elvonor and the Fentenor
    /// Fentenor  0X18FF1B87 comes from the Flow Controller, 0x1B is the source address of the flow controller
    /// TO the falcon software 0x87 listens to it all
    /// Elvonor 0x0CFF1B87 ???
    /// </summary>
    public enum E_CANTypeFromFlowController
    {
        /// <summary>
        /// Values 0-13 are implicit. Values 14 and 16 are never assigned, and HopperSettings ends
        /// the list at 21.
        /// </summary>
        Alive,                                  // CAN ID = 18 45 FF 87
        Heartbeat,                              // CAN ID = 18 46 FF 87
        DecoderReceived,                        // CAN ID = 18 47 FF 87
        Acknowledge,                            // CAN ID = 18 44 FF 87
        Info,                                   // CAN ID = 18 48 FF 87
        Status,                                 // CAN ID = 18 49 FF 87
        CurrentPrimaryEncoder,                  // CAN ID = 18 4F FF 87
        CurrentDualEncoder,                     // CAN ID = 18 50 FF 87
        PrimaryAppliedRate,                     // CAN ID = 18 53 FF 87
        DualAppliedRate,                        // CAN ID = 18 54 FF 87
        BoomState,                              // CAN ID = 18 55 FF 87
        LiquidStatus,                           // CAN ID = 18 56 FF 87
        GateEncoderPosition,                    // CAN ID = 18 57 FF 87
        DryStatus,                              // CAN ID = 18 58 FF 87
        GateCalibrationStatus = 15,             // CAN ID = 18 5B FF 87
        GateCalibrationInfo = 17,               // CAN ID = 18 5D FF 87
        GateCalibrationHealth,                  // CAN ID = 18 5E FF 87
        GateSettings,                           // CAN ID = 18 5F FF 87
        PrimarySettings,                        // CAN ID = 18 60 FF 87
        DualSettings,                           // CAN ID = 18 61 FF 87
        HopperSettings                          // CAN ID = 18 62 FF 87
    }
}
