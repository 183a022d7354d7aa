using System.Linq;

namespace Fentenor.Enums
{
    /// <summary>
    /// "CAN Data Types To the Flow Controller from the Falcon Software
    /// </summary>
    public enum E_CANDataToFlowController
    {
        /// <summary>
        /// Values are explicit and non-contiguous. E_CANFlowControlData reuses 4, 7 and 8 from
        /// here, so keep both in step.
        /// </summary>
        CalibrationSet = 4,
        GateSettingsSet = 7,
        //Direct Set Messages
        PrimarySettingsSet = 8,
        DualSettingsSet = 9,
        HopperSettingsSet = 10
    }
}
