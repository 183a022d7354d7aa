using System.Linq;

namespace Fentenor.Enums
{
    /// <summary>
    /// "CAN Dry Calibration Info Types from the Flow Controller to the Falcon Software"
    /// </summary>
    public enum E_CANDryCalibrationInfoFromFlowController
    {
        /// <summary>
        /// The twenty CalOpening members take 0-19, which puts CalState at 20. Anything inserted
        /// above CalState shifts every later code.
        /// </summary>
        CalOpening0, CalOpening1, CalOpening2, CalOpening3, CalOpening4, CalOpening5, CalOpening6, CalOpening7, CalOpening8, 
        CalOpening9, CalOpening10, CalOpening11, CalOpening12, CalOpening13, CalOpening14, CalOpening15, CalOpening16, CalOpening17, CalOpening18, CalOpening19,
        CalState,
        OpenCoilIR,
        CloseCoilIR,
        OpenCoilCurrent,
        CloseCoilCurrent,
        OpenCoilDelayLimit,
        CloseCoilDelayLimit,
        /// <summary>
        /// The six gains per direction continue the implicit run, with Open at 27-32 and Close at
        /// 33-38.
        /// </summary>
        OpenValveBandwidthGain0, OpenValveBandwidthGain1, OpenValveBandwidthGain2, 
        OpenValveBandwidthGain3, OpenValveBandwidthGain4, OpenValveBandwidthGain5,
        CloseValveBandwidthGain0, CloseValveBandwidthGain1, CloseValveBandwidthGain2, 
        CloseValveBandwidthGain3, CloseValveBandwidthGain4, CloseValveBandwidthGain5,
    }
}
