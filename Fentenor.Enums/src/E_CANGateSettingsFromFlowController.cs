using System.Linq;

namespace Fentenor.Enums
{
    /// <summary>
    /// "CAN Gate Settings Types from the Flow Controller to the Falcon Software"
    /// </summary>
    public enum E_CANGateSettingsFromFlowController
    {
        /// <summary>
        /// Implicit values 0-4.
        /// </summary>
        EncoderAndDevices,
        SoftAndLatched,
        GateOperatingLimits,
        GatePhysicalMax,
        GateTimeouts
    }
}
