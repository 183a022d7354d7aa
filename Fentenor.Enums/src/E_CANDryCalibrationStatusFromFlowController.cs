using System.Linq;

namespace Fentenor.Enums
{
    /// <summary>
    /// "CAN Dry Calibration Status Types from the Flow Controller to the Falcon Software"
    /// </summary>
    public enum E_CANDryCalibrationStatusFromFlowController
    {
        /// <summary>
        /// Implicit values 0 and 1.
        /// </summary>
        CalibrationProgress,
        CalibrationComplete
    }
}
