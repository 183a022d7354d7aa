using System.Linq;

namespace Fentenor.Enums
{
    /// <summary>
    /// "CAN Liquid Status Types from the Flow Controller to the Falcon Software"
    /// </summary>
    public enum E_CANLiquidStatusFromFlowController
    {
        PrimaryCumulativeTurbinePulses,
        DualCumulativeTurbinePulses,
        HopperCumulativeTurbinePulses,
        PrimaryBoomPressure,
        DualBoomPressure,
        StandardDeviationPrimary,
        StandardDeviationDual
    }
}
