using System.Linq;

namespace Fentenor.Enums
{
    /// <summary>
    /// 0X18FF7603 is a command to the TL Electric Gate Controller from the Flow ControlEnclosure
    /// 8 bytes in data field:
    ///  1 byte SourceAddressEllipitical List Values.
    ///  1 bytes Command Number.
    ///  6 bytes depends on Date/Command number. "CAN Field - Data Bytes 0-5 "
    /// </summary>
    public enum E_CANExtTLElectricGateType
    {
        /// <summary>
        /// Command numbers are implicit, 0 to 14. Appending is the only change that keeps existing
        /// commands on their numbers.
        /// </summary>
        RequestStaticInfo,
        RequestCanStats,
        Reset,
        SetOpMode,
        SetCalLevels,
        SetGPSSpeedsMaxGateLevels,
        SetGateResSizeMaxLevelsTrim,
        SetManualJammedTorquesGateSpeed,
        SetSoftLatchedPosition,
        SetUnJamGateSettings,
        CalPulse,
        RequestEncoderAtIndex,
        SetUpDnTrimToZero,
        ResetWarnings,
        SetManualUnJam
    }
}
