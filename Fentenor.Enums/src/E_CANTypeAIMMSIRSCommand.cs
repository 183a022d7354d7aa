using System;
using System.Linq;

namespace Fentenor.Enums
{
    /// <summary>
    /// Enumerates the possible CAN Types within the Elvonor AIMMSIRS
    /// Extended Address = Type | Module ID | Destination Address, 4 bytes converted from hex
    /// Data is in the form of a single byte of this enum
    /// </summary>
    public enum E_CANTypeAIMMSIRSCommand
    {
        /// <summary>
        /// This uses the same code set as E_CANTypeAIMMSCPSCommand. WriteDFlashSectorAck is 7, and
        /// members are listed in declaration order rather than value order.
        /// </summary>
        FirmwareVersionAck = 2,                  // 0x000C0001
        ReadFlashBWords = 3,                     // 0x000C0001
        Program_Complete_Ack = 5,                // 0x000C0001
        ReadFlashAInfo = 6,                      // 0x000C0001
        WriteDFlashSectorAck,                    // 0x000C0001
        WriteFlashBWords = 131,                  // 0x008C0001
        WriteFlashAInfo = 135,                   // 0x008C0001
        Erase_Program_Command = 133,             // 0x008C0001
        ProgramMemoryCommand = 255,              // 0x00FF0001
        FromAIMMS_CDS_EnterProgMode,
    };
}
