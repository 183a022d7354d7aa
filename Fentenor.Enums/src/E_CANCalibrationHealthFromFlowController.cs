using System.Linq;

namespace Fentenor.Enums
{
    /// <summary>
    /// "CAN Calibration Health Types from the Flow Controller to the Falcon Software"
    /// </summary>
    public enum E_CANCalibrationHealthFromFlowController
    {
        /// <summary>
        /// Members take implicit values 0-4, so inserting a member shifts every later code.
        /// </summary>
        TimeToTargetMeanMedian,
        TimeToTargetMinMax,
        Overshoots,
        MaxOvershootMeanMedian,
        MaxOvershootMinMax,
    }
}
