/*
 * Gives the dry calibration info items consecutive codes from 0, since no member before the two
 * trailing aliases sets a value. The twenty openings take 0 to 19, the coil and valve gain items
 * follow, and Motor_Index_7_Size5 ends at 78. Inserting or reordering a member shifts the code of
 * every member after it.
 */
using System.Linq;

namespace Fentenor.Enums
{
    /// <summary>
    /// "CAN Dry Calibration Info Types from the Flow Controller to the Falcon Software"
    /// </summary>
    public enum E_CANDryCalibrationInfoFromFlowController
    {
        /// <summary>
        /// CalOpening0 to CalOpening19 hold 0 to 19, so CalOpening12 is 12.
        /// </summary>
        CalOpening0, CalOpening1, CalOpening2, CalOpening3, CalOpening4, CalOpening5, CalOpening6, CalOpening7, CalOpening8, 
        CalOpening9, CalOpening10, CalOpening11, CalOpening12, CalOpening13, CalOpening14, CalOpening15, CalOpening16, CalOpening17, CalOpening18, CalOpening19,
        /// <summary>
        /// Takes 20, the first code after the openings; the six coil items below run 21 to 26.
        /// </summary>
        CalState,
        OpenCoilIR,
        CloseCoilIR,
        OpenCoilCurrent,
        CloseCoilCurrent,
        OpenCoilDelayLimit,
        CloseCoilDelayLimit,
        /// <summary>
        /// The six open gains take 27 to 32.
        /// </summary>
        OpenValveBandwidthGain0, OpenValveBandwidthGain1, OpenValveBandwidthGain2, 
        OpenValveBandwidthGain3, OpenValveBandwidthGain4, OpenValveBandwidthGain5,
        /// <summary>
        /// The six close gains take 33 to 38, so EncoderCoeff below is 39.
        /// </summary>
        CloseValveBandwidthGain0, CloseValveBandwidthGain1, CloseValveBandwidthGain2, 
        CloseValveBandwidthGain3, CloseValveBandwidthGain4, CloseValveBandwidthGain5,
        EncoderCoeff,
        PWM2FreqCoeff,
        PWM2ndFreqCoeff,
        BaseSpeedGateAdjustLevelSpdIncrementMaxTargetGateLevel,
        TrimToggle,
        OpModeTaskMode,
        LiquidPumpInfo,
        GateEncSetting,
        /// <summary>
        /// Code 47; Motor_1_Size0 further down is 59, so the two Motor_1 entries are not adjacent.
        /// </summary>
        Motor_1_Override_ActuatorIndexZero_Size0,
        ExerciseMotor,
        RequestHealthReport,
        AnnunciatorCalibrationClose,
        AnnunciatorCalibrationOpen,
        AnnunciatorQueryCalibrationQOpen,
        AnnunciatorQueryCalibrationQClose,
        AnnunciatorQueryCalibrationQZero,
        AnnunciatorCalibrationZero,
        AnnunciatorRequestDataCancelledDuplicate,
        GateSettingResolutions,
        MotorMovedToIndex,
        Motor_1_Size0,
        Motor_2_Override_ActuatorIndexZero_Size0,
        Motor_2_Override_Size0,
        Motor_3_Override_ActuatorIndexZero_Size0,
        Motor_3_Size0,
        Motor_4_Override_ActuatorIndexZero_Size0,
        Motor_4_Override_Size0,
        Motor_5_Override_ActuatorIndexZero_Size0,
        Motor_5_Size0,
        Motor_6_Override_ActuatorIndexZero_Size0,
        Motor_6_Override_Size0,
        Motor_7_Override_ActuatorIndexZero_Size0,
        Motor_7_Size0,
        /// <summary>
        /// The seven Motor_Index entries take 72 to 78.
        /// </summary>
        Motor_Index_1_Size5,
        Motor_Index_2_Size5,
        Motor_Index_3_Size5,
        Motor_Index_4_Size5,
        Motor_Index_5_Size5,
        Motor_Index_6_Size5,
        Motor_Index_7_Size5,
        /// <summary>
        /// These explicit aliases add no new codes: this one equals 27 and the next equals 33. A
        /// member appended after them without a value would follow 33 and get 34, the same code as
        /// CloseValveBandwidthGain1.
        /// </summary>
        GATE_CLOSED_OPENING_COIL_BANDWIDTH_RATE_GAIN = OpenValveBandwidthGain0,
        GATE_CLOSED_CLOSING_COIL_BANDWIDTH_RATE_GAIN = CloseValveBandwidthGain0,
    }
}
