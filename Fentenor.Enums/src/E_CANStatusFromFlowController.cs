using System.Linq;

namespace Fentenor.Enums
{
    /// <summary>
    /// "CAN Status Types from the Flow Controller to the Falcon Software
    /// </summary>
    public enum E_CANStatusFromFlowController
    {
        /// <summary>
        /// Implicit values 0-6.
        /// </summary>
        ConnectionStatus,
        Diagnostics,
        CANStats,
        HardwareSystemWarnings,
        UpDnToggleSwitchStepsPrimary,
        UpDnToggleSwitchStepsDual,
        UpDnToggleSwitchAndGPSStepsDry
    }
}
