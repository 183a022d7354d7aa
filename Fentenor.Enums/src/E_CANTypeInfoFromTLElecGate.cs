using System;
using System.Linq;

namespace Fentenor.Enums
{
    /// <summary>
    /// 0980FF87 is the CAN Info response from the Controller 
    /// BYTE0 = Type of Data
    /// Byte 1+ depends on data type...
    /// 
    /// 18ECFF87
    /// </summary>
    public enum E_CANTypeInfoFromTLElecGate
    {
        //Data Types to CC and GC
        SystemDiagnostics,
        /// <summary>
        /// Implicit values 0-6 hold the data types, 7-12 the acknowledgments and 13-15 the reports.
        /// </summary>
        HardwareVersion,
        HardwareDate,
        CumUpTime,
        HardwareSN,
        FirmwareVersion,
        CanStats,

        //Acknolwedgments
        AckCalLevels,
        AckGPSSpeedsMaxGateLevel,
        AckGateResSizemaxLevelsTrim,
        AckManualJammedTorqueGateSpeed,
        AckSoftLatchedPositionState,
        AckUnJamGateSettings,

        //Other report stuff
        ReportEncoderAtIndex,
        AckSetUpDnTrimToZero,
        AckResetWarnings, //0980FF87
    }
}
