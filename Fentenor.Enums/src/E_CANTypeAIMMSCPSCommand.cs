using System;
using System.Linq;

namespace Fentenor.Enums
{
    /// <summary>
    /// Enumerates the possible CAN Types within the Elvonor CAN System Individual commands like these three
    /// Extended Address = Type | Module ID | Destination Address, 4 bytes converted from hex
    /// Data is in the form of a single byte of this enum
    /// </summary>
    public enum E_CANTypeAIMMSCPSCommand
    {
        /// <summary>
        /// WriteDFlashSectorAck takes 7 implicitly. The write and erase codes are set explicitly,
        /// and their listed order does not follow their values: 131, 135, 133, 255.
        /// </summary>
        FirmwareVersionAck = 2,                  // CAN ID = 00130003
        ReadFlashBWords = 3,                     // CAN ID = 00130003
        Program_Complete_Ack = 5,                // CAN ID = 00130003
        ReadFlashAInfo = 6,                      // CAN ID = 00130003
        WriteDFlashSectorAck,                    // CAN ID = 00130003
        WriteFlashBWords = 131,                  // CAN ID = 00830003
        WriteFlashAInfo = 135,                   // CAN ID = 00870003
        Erase_Program_Command = 133,             // CAN ID = 00850003
        ProgramMemoryCommand = 255,              // CAN ID = 00FF0003
        EnterProgMode,
    }
}
