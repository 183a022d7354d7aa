using System.Linq;

namespace Fentenor.Enums
{
    /// <summary>
    /// "CAN Info Types from the Falcon Display to the Falcon Software"
    /// </summary>
    public enum E_CANInfoFromFalconDisplay
    {
        /// <summary>
        /// Implicit values 0 and 1.
        /// </summary>
        HardwareVersion,
        FirmwareVersion,
    }
}
