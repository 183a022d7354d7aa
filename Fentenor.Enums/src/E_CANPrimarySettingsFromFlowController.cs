using System.Linq;

namespace Fentenor.Enums
{
    /// <summary>
    /// "CAN Primary Settings Types from the Flow Controller to the Falcon Software"
    /// </summary>
    public enum E_CANPrimarySettingsFromFlowController
    {
        /// <summary>
        /// Implicit values 0-5, identical in layout to E_CANDualSettingsFromFlowController.
        /// </summary>
        ZCalAndTAD,
        FlowPG,
        FlowTAndDevices,
        PositionPG,
        PositionT,
        CloseOpenEncoder
    }
}
