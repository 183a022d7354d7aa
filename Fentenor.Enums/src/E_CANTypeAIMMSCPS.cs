using System;
using System.Linq;

namespace Fentenor.Enums
{
    /// <summary>
    /// Enumerates the Can Types for the AIMMS CPS
    /// </summary>
    public enum E_CANTypeAIMMSCPS
    {
        /// <summary>
        /// Commands is 0, Status jumps to 9, and the following members run 10-17. CommandResponse
        /// is set explicitly to 31.
        /// </summary>
        Commands,               // 0x000000 Sent to the CPS
        Status = 9,             // 0x0A0000 Received from the CPS
        DateTime,               // 0x0B0000 " "
        GPSSpeed,               // 0x0C0000 " " 
        WindData,               // 0x0D0000 " "
        NavData,                // 0x0E0000 " "
        GeneralSystemPacket,    // 0x0F0000 " " 
        KeyStatus,              // 0x100000 "
        Alive,                  // 0x110000 " "
        Info,                   // 0x120000 " "
        CommandResponse = 31,    // 0x140000 Once a Command is Received this is the Response it Sends out
        VelocityPacket,
        PositionPacket,
        PositionVelocityPacket,
        ErrorStatusPacket,
    };
}
