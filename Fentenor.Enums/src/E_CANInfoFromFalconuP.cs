using System.Linq;

namespace Fentenor.Enums
{
    /// <summary>
    /// "CAN Info Types from the Falcon uP to the Falcon Software"
    /// </summary>
    public enum E_CANInfoFromFalconuP
    {
        /// <summary>
        /// Implicit values 0-2.
        /// </summary>
        HardwareVersion,
        FirmwareVersion,
        I2CStatus
    }
}
