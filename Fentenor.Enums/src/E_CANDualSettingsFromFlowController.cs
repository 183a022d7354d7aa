using System.Linq;

namespace Fentenor.Enums
{
    /// <summary>
    /// "CAN Dual Settings Types from the Flow Controller to the Falcon Software"
    /// </summary>
    public enum E_CANDualSettingsFromFlowController
    {
        /// <summary>
        /// Implicit values 0-5. They match E_CANPrimarySettingsFromFlowController member for
        /// member.
        /// </summary>
        ZCalAndTAD,
        FlowPG,
        FlowTAndDevices,
        PositionPG,
        PositionT,
        CloseOpenEncoder
    }
}
