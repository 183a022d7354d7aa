using System;
using System.Collections.Generic;
using System.Linq;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fentenor.Model
{
    /// <summary>
    /// Data structure to store Electric Gate extended characteristics.
    /// </summary>
    /// <see cref="BaseObject"/>
    [Serializable]
    public class TLElectricGateStatus : BaseObjectNonActive
    {
        /// <summary>
        /// NotMapped keeps this out of the Entity Framework model, so the last heartbeat time is
        /// not persisted and starts at DateTime.MinValue on a new instance.
        /// </summary>
        [NotMapped]
        public DateTime LastHeartbeat { get; set; }

        #region Communication Variables
        /// <summary>
        /// Entity Framework maps properties and not fields, so this public field and the other
        /// public fields and arrays in this class are not stored in the database.
        /// </summary>
        public bool WaitingForMessageWait = true;

        /// <summary>
        /// Keeps track of board resets
        /// </summary>
        public bool SentFirstReset { get; set; } = false;
        /// <summary>
        /// Keeps track of heartbeating status
        /// </summary>
        [NotMapped]
        public E_TLEGHeartbeatingStatus HeartBeating { get; set; } = E_TLEGHeartbeatingStatus.None;  // Don't reset at page reload, after we first receive a heart beat

        #endregion
        #region Calibration Related Variables
        /// <summary>
        /// Initial calibration table that's loaded at send
        /// </summary>
        public SLDouble[] EncoderAtPosition = new SLDouble[]
        {
            new SLDouble("Gate Level 1", -1, E_ValueUnitTypes.Angle, E_ValueLimitType.LimitCalculated, E_ValueLimitType.LimitCalculated, 0, 400 * Math.PI / 180, Math.PI/360, E_FormatSpecifiers.AngleDegrees, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.ValueNone, double.MinValue,double.MaxValue,0, E_FormatSpecifiers.ValueNone),
            new SLDouble("Gate Level 2", -1, E_ValueUnitTypes.Angle, E_ValueLimitType.LimitCalculated, E_ValueLimitType.LimitCalculated, 0, 400 * Math.PI / 180, Math.PI/360, E_FormatSpecifiers.AngleDegrees, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.ValueNone, double.MinValue,double.MaxValue,0, E_FormatSpecifiers.ValueNone),
            new SLDouble("Gate Level 3", -1, E_ValueUnitTypes.Angle, E_ValueLimitType.LimitCalculated, E_ValueLimitType.LimitCalculated, 0, 400 * Math.PI / 180, Math.PI/360, E_FormatSpecifiers.AngleDegrees, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.ValueNone, double.MinValue,double.MaxValue,0, E_FormatSpecifiers.ValueNone),
            new SLDouble("Gate Level 4", -1, E_ValueUnitTypes.Angle, E_ValueLimitType.LimitCalculated, E_ValueLimitType.LimitCalculated, 0, 400 * Math.PI / 180, Math.PI/360, E_FormatSpecifiers.AngleDegrees, double.MinValue, double.MaxValue, 0,E_FormatSpecifiers.ValueNone, double.MinValue,double.MaxValue,0, E_FormatSpecifiers.ValueNone),
            new SLDouble("Gate Level 5", -1, E_ValueUnitTypes.Angle, E_ValueLimitType.LimitCalculated, E_ValueLimitType.LimitCalculated, 0, 400 * Math.PI / 180, Math.PI/360, E_FormatSpecifiers.AngleDegrees, double.MinValue, double.MaxValue, 0,E_FormatSpecifiers.ValueNone, double.MinValue,double.MaxValue,0, E_FormatSpecifiers.ValueNone),
            new SLDouble("Gate Level 6", -1, E_ValueUnitTypes.Angle, E_ValueLimitType.LimitCalculated, E_ValueLimitType.LimitCalculated, 0, 400 * Math.PI / 180, Math.PI/360, E_FormatSpecifiers.AngleDegrees, double.MinValue, double.MaxValue, 0,E_FormatSpecifiers.ValueNone, double.MinValue,double.MaxValue,0, E_FormatSpecifiers.ValueNone),
            new SLDouble("Gate Level 7", -1, E_ValueUnitTypes.Angle, E_ValueLimitType.LimitCalculated, E_ValueLimitType.LimitCalculated, 0, 400 * Math.PI / 180, Math.PI/360, E_FormatSpecifiers.AngleDegrees, double.MinValue, double.MaxValue, 0,E_FormatSpecifiers.ValueNone, double.MinValue,double.MaxValue,0, E_FormatSpecifiers.ValueNone),
            new SLDouble("Gate Level 8", -1, E_ValueUnitTypes.Angle, E_ValueLimitType.LimitCalculated, E_ValueLimitType.LimitCalculated, 0, 400 * Math.PI / 180, Math.PI/360, E_FormatSpecifiers.AngleDegrees, double.MinValue, double.MaxValue, 0,E_FormatSpecifiers.ValueNone, double.MinValue,double.MaxValue,0, E_FormatSpecifiers.ValueNone),
            new SLDouble("Gate Level 9", -1, E_ValueUnitTypes.Angle, E_ValueLimitType.LimitCalculated, E_ValueLimitType.LimitCalculated, 0, 400 * Math.PI / 180, Math.PI/360, E_FormatSpecifiers.AngleDegrees, double.MinValue, double.MaxValue, 0,E_FormatSpecifiers.ValueNone, double.MinValue,double.MaxValue,0, E_FormatSpecifiers.ValueNone),
            new SLDouble("Gate Level 10", -1, E_ValueUnitTypes.Angle, E_ValueLimitType.LimitCalculated, E_ValueLimitType.LimitCalculated, 0, 400 * Math.PI / 180, Math.PI/360, E_FormatSpecifiers.AngleDegrees, double.MinValue, double.MaxValue, 0,E_FormatSpecifiers.ValueNone, double.MinValue,double.MaxValue,0, E_FormatSpecifiers.ValueNone),
            new SLDouble("Gate Level 11", -1, E_ValueUnitTypes.Angle, E_ValueLimitType.LimitCalculated, E_ValueLimitType.LimitCalculated, 0, 400 * Math.PI / 180, Math.PI/360, E_FormatSpecifiers.AngleDegrees, double.MinValue, double.MaxValue, 0,E_FormatSpecifiers.ValueNone, double.MinValue,double.MaxValue,0, E_FormatSpecifiers.ValueNone),
            new SLDouble("Gate Level 12", -1, E_ValueUnitTypes.Angle, E_ValueLimitType.LimitCalculated, E_ValueLimitType.LimitCalculated, 0, 400 * Math.PI / 180, Math.PI/360, E_FormatSpecifiers.AngleDegrees, double.MinValue, double.MaxValue, 0,E_FormatSpecifiers.ValueNone, double.MinValue,double.MaxValue,0, E_FormatSpecifiers.ValueNone),
            new SLDouble("Gate Level 13", -1, E_ValueUnitTypes.Angle, E_ValueLimitType.LimitCalculated, E_ValueLimitType.LimitCalculated, 0, 400 * Math.PI / 180, Math.PI/360, E_FormatSpecifiers.AngleDegrees, double.MinValue, double.MaxValue, 0,E_FormatSpecifiers.ValueNone, double.MinValue,double.MaxValue,0, E_FormatSpecifiers.ValueNone),
            new SLDouble("Gate Level 14", -1, E_ValueUnitTypes.Angle, E_ValueLimitType.LimitCalculated, E_ValueLimitType.LimitCalculated, 0, 400 * Math.PI / 180, Math.PI/360, E_FormatSpecifiers.AngleDegrees, double.MinValue, double.MaxValue, 0,E_FormatSpecifiers.ValueNone, double.MinValue,double.MaxValue,0, E_FormatSpecifiers.ValueNone),
            new SLDouble("Gate Level 15", -1, E_ValueUnitTypes.Angle, E_ValueLimitType.LimitCalculated, E_ValueLimitType.LimitCalculated, 0, 400 * Math.PI / 180, Math.PI/360, E_FormatSpecifiers.AngleDegrees, double.MinValue, double.MaxValue, 0,E_FormatSpecifiers.ValueNone, double.MinValue,double.MaxValue,0, E_FormatSpecifiers.ValueNone),
            new SLDouble("Gate Level 16", -1, E_ValueUnitTypes.Angle, E_ValueLimitType.LimitCalculated, E_ValueLimitType.LimitCalculated, 0, 400 * Math.PI / 180, Math.PI/360, E_FormatSpecifiers.AngleDegrees, double.MinValue, double.MaxValue, 0,E_FormatSpecifiers.ValueNone, double.MinValue,double.MaxValue,0, E_FormatSpecifiers.ValueNone),
            new SLDouble("Gate Level 17", -1, E_ValueUnitTypes.Angle, E_ValueLimitType.LimitCalculated, E_ValueLimitType.LimitCalculated, 0, 400 * Math.PI / 180, Math.PI/360, E_FormatSpecifiers.AngleDegrees, double.MinValue, double.MaxValue, 0,E_FormatSpecifiers.ValueNone, double.MinValue,double.MaxValue,0, E_FormatSpecifiers.ValueNone)
        };

        /// <summary>
        /// List of calibrations in case someone backs out in the middle of calibration editing. + 1 for total gate calibration
        /// </summary>
        public SLDouble[] CalibrationEncoderAtPosition = new SLDouble[]
        {
            new SLDouble("Gate Level 1", -1, E_ValueUnitTypes.Angle, E_ValueLimitType.LimitCalculated, E_ValueLimitType.LimitCalculated, 0, 400 * Math.PI / 180, Math.PI/360, E_FormatSpecifiers.AngleDegrees, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.ValueNone, double.MinValue,double.MaxValue,0, E_FormatSpecifiers.ValueNone),
            new SLDouble("Gate Level 2", -1, E_ValueUnitTypes.Angle, E_ValueLimitType.LimitCalculated, E_ValueLimitType.LimitCalculated, 0, 400 * Math.PI / 180, Math.PI/360, E_FormatSpecifiers.AngleDegrees, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.ValueNone, double.MinValue,double.MaxValue,0, E_FormatSpecifiers.ValueNone),
            new SLDouble("Gate Level 3", -1, E_ValueUnitTypes.Angle, E_ValueLimitType.LimitCalculated, E_ValueLimitType.LimitCalculated, 0, 400 * Math.PI / 180, Math.PI/360, E_FormatSpecifiers.AngleDegrees, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.ValueNone, double.MinValue,double.MaxValue,0, E_FormatSpecifiers.ValueNone),
            new SLDouble("Gate Level 4", -1, E_ValueUnitTypes.Angle, E_ValueLimitType.LimitCalculated, E_ValueLimitType.LimitCalculated, 0, 400 * Math.PI / 180, Math.PI/360, E_FormatSpecifiers.AngleDegrees, double.MinValue, double.MaxValue, 0,E_FormatSpecifiers.ValueNone, double.MinValue,double.MaxValue,0, E_FormatSpecifiers.ValueNone),
            new SLDouble("Gate Level 5", -1, E_ValueUnitTypes.Angle, E_ValueLimitType.LimitCalculated, E_ValueLimitType.LimitCalculated, 0, 400 * Math.PI / 180, Math.PI/360, E_FormatSpecifiers.AngleDegrees, double.MinValue, double.MaxValue, 0,E_FormatSpecifiers.ValueNone, double.MinValue,double.MaxValue,0, E_FormatSpecifiers.ValueNone),
            new SLDouble("Gate Level 6", -1, E_ValueUnitTypes.Angle, E_ValueLimitType.LimitCalculated, E_ValueLimitType.LimitCalculated, 0, 400 * Math.PI / 180, Math.PI/360, E_FormatSpecifiers.AngleDegrees, double.MinValue, double.MaxValue, 0,E_FormatSpecifiers.ValueNone, double.MinValue,double.MaxValue,0, E_FormatSpecifiers.ValueNone),
            new SLDouble("Gate Level 7", -1, E_ValueUnitTypes.Angle, E_ValueLimitType.LimitCalculated, E_ValueLimitType.LimitCalculated, 0, 400 * Math.PI / 180, Math.PI/360, E_FormatSpecifiers.AngleDegrees, double.MinValue, double.MaxValue, 0,E_FormatSpecifiers.ValueNone, double.MinValue,double.MaxValue,0, E_FormatSpecifiers.ValueNone),
            new SLDouble("Gate Level 8", -1, E_ValueUnitTypes.Angle, E_ValueLimitType.LimitCalculated, E_ValueLimitType.LimitCalculated, 0, 400 * Math.PI / 180, Math.PI/360, E_FormatSpecifiers.AngleDegrees, double.MinValue, double.MaxValue, 0,E_FormatSpecifiers.ValueNone, double.MinValue,double.MaxValue,0, E_FormatSpecifiers.ValueNone),
            new SLDouble("Gate Level 9", -1, E_ValueUnitTypes.Angle, E_ValueLimitType.LimitCalculated, E_ValueLimitType.LimitCalculated, 0, 400 * Math.PI / 180, Math.PI/360, E_FormatSpecifiers.AngleDegrees, double.MinValue, double.MaxValue, 0,E_FormatSpecifiers.ValueNone, double.MinValue,double.MaxValue,0, E_FormatSpecifiers.ValueNone),
            new SLDouble("Gate Level 10", -1, E_ValueUnitTypes.Angle, E_ValueLimitType.LimitCalculated, E_ValueLimitType.LimitCalculated, 0, 400 * Math.PI / 180, Math.PI/360, E_FormatSpecifiers.AngleDegrees, double.MinValue, double.MaxValue, 0,E_FormatSpecifiers.ValueNone, double.MinValue,double.MaxValue,0, E_FormatSpecifiers.ValueNone),
            new SLDouble("Gate Level 11", -1, E_ValueUnitTypes.Angle, E_ValueLimitType.LimitCalculated, E_ValueLimitType.LimitCalculated, 0, 400 * Math.PI / 180, Math.PI/360, E_FormatSpecifiers.AngleDegrees, double.MinValue, double.MaxValue, 0,E_FormatSpecifiers.ValueNone, double.MinValue,double.MaxValue,0, E_FormatSpecifiers.ValueNone),
            new SLDouble("Gate Level 12", -1, E_ValueUnitTypes.Angle, E_ValueLimitType.LimitCalculated, E_ValueLimitType.LimitCalculated, 0, 400 * Math.PI / 180, Math.PI/360, E_FormatSpecifiers.AngleDegrees, double.MinValue, double.MaxValue, 0,E_FormatSpecifiers.ValueNone, double.MinValue,double.MaxValue,0, E_FormatSpecifiers.ValueNone),
            new SLDouble("Gate Level 13", -1, E_ValueUnitTypes.Angle, E_ValueLimitType.LimitCalculated, E_ValueLimitType.LimitCalculated, 0, 400 * Math.PI / 180, Math.PI/360, E_FormatSpecifiers.AngleDegrees, double.MinValue, double.MaxValue, 0,E_FormatSpecifiers.ValueNone, double.MinValue,double.MaxValue,0, E_FormatSpecifiers.ValueNone),
            new SLDouble("Gate Level 14", -1, E_ValueUnitTypes.Angle, E_ValueLimitType.LimitCalculated, E_ValueLimitType.LimitCalculated, 0, 400 * Math.PI / 180, Math.PI/360, E_FormatSpecifiers.AngleDegrees, double.MinValue, double.MaxValue, 0,E_FormatSpecifiers.ValueNone, double.MinValue,double.MaxValue,0, E_FormatSpecifiers.ValueNone),
            new SLDouble("Gate Level 15", -1, E_ValueUnitTypes.Angle, E_ValueLimitType.LimitCalculated, E_ValueLimitType.LimitCalculated, 0, 400 * Math.PI / 180, Math.PI/360, E_FormatSpecifiers.AngleDegrees, double.MinValue, double.MaxValue, 0,E_FormatSpecifiers.ValueNone, double.MinValue,double.MaxValue,0, E_FormatSpecifiers.ValueNone),
            new SLDouble("Gate Level 16", -1, E_ValueUnitTypes.Angle, E_ValueLimitType.LimitCalculated, E_ValueLimitType.LimitCalculated, 0, 400 * Math.PI / 180, Math.PI/360, E_FormatSpecifiers.AngleDegrees, double.MinValue, double.MaxValue, 0,E_FormatSpecifiers.ValueNone, double.MinValue,double.MaxValue,0, E_FormatSpecifiers.ValueNone),
            new SLDouble("Gate Level 17", -1, E_ValueUnitTypes.Angle, E_ValueLimitType.LimitCalculated, E_ValueLimitType.LimitCalculated, 0, 400 * Math.PI / 180, Math.PI/360, E_FormatSpecifiers.AngleDegrees, double.MinValue, double.MaxValue, 0,E_FormatSpecifiers.ValueNone, double.MinValue,double.MaxValue,0, E_FormatSpecifiers.ValueNone)
        };

        /// <summary>
        /// Calibration table values in thirty seconds.
        /// </summary>
        public List<double> CalTableThirtySecondsMin;

        /// <summary>
        /// To keep track of what is being edited in the cal dialog
        /// </summary>
        public int CalibrationEncoderInEdit = 0;

        /// <summary>
        /// To keep track of what is being edited in the cal dialog
        /// </summary>
        public E_TLElectricGateEditCalMode EditingCal = E_TLElectricGateEditCalMode.Full;

        /// <summary>
        /// Used to remember the last cal sent time to timout the attempt if no ack comes back.
        /// </summary>
        public DateTime CalibrationSentTime { get; set; } = DateTime.MinValue;

        /// <summary>
        /// Used to remember the last cal ack'd flag in case it has to send it again.
        /// </summary>
        public bool[] CalibrationAckd = new bool[] { true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true };
        /// <summary>
        /// Used to remember the last cal ack'd flag in case it has to send it again.
        /// </summary>
        public DateTime SetGPSSpeedsMaxGateLevelsSentTime { get; set; } = DateTime.MinValue;

        /// <summary>
        /// The bool to use to make sure the ack came back from the TLEG confirming gate alwaysrun settings and may start a run
        /// </summary>
        public bool SetGPSSpeedsMaxGateLevelsAckd { get; set; } = false;

        /// <summary>
        /// Used to remember the last cal ack'd flag in case it has to send it again.
        /// </summary>
        public DateTime SetGateResSizeMaxLevelsTrimSentTime { get; set; } = DateTime.MinValue;

        /// <summary>
        /// The bool to use to make sure the ack came back from the TLEG confirming gate resolution needed and may start a run
        /// </summary>
        public bool SetGateResSizeMaxLevelsTrimAckd { get; set; } = false;

        /// <summary>
        /// Used to remember the last cal ack'd flag in case it has to send it again.
        /// </summary>
        public DateTime SetManualJammedTorqueGateSpeedSentTime { get; set; } = DateTime.MinValue;

        /// <summary>
        /// The bool to use to make sure the ack came back from the TLEG confirming the manual and jammed torque is set
        /// </summary>
        public bool SetManualJammedTorqueGateSpeedAckd { get; set; } = false;

        /// <summary>
        /// Used to remember the last cal ack'd flag in case it has to send it again.
        /// </summary>
        public DateTime SetUpDnTrimSwitchCountToZeroSentTime { get; set; } = DateTime.MinValue;

        /// <summary>
        /// The bool to use to make sure the ack came back from the TLEG confirming the gate has set the manual jogs to zero
        /// </summary>
        public bool SetUpDnTrimSwitchCountToZeroAckd { get; set; } = false;

        /// <summary>
        /// Used to remember the last cal ack'd flag in case it has to send it again.
        /// </summary>
        public DateTime SetResetTLEGWarningsSentTime { get; set; } = DateTime.MinValue;

        /// <summary>
        /// The bool to use to make sure the ack came back from the TLEG confirming gate warning reset
        /// </summary>
        public bool SetResetTLEGWarningsAckd { get; set; } = false;

        /// <summary>
        /// Once we're ok being at the latched. Wait 10 more seconds to see if other calible messages may pop up.
        /// </summary>
        public bool StartSoftLatchedPositionsProfile { get; set; } = false;

        /// <summary>
        /// Used to remember the last cal ack'd flag in case it has to send it again.
        /// </summary>
        public DateTime SetUnJamGateSettingsSentTime { get; set; } = DateTime.MinValue;

        /// <summary>
        /// The bool to use to make sure the ack came back from the TLEG confirming gate warning reset
        /// </summary>
        public bool SetUnJamGateSettingsAckd { get; set; } = false;

        /// <summary>
        /// Used to remember where the gate is currently in dry mode from gate messages.
        /// </summary>
        public SLDouble DryEncoderCurrent { get; set; } = new SLDouble(TranslationSource.Instance["FlightDisplay_Text_DryEncoder"], -1, E_ValueUnitTypes.Angle, E_ValueLimitType.LimitCalculated, E_ValueLimitType.LimitCalculated, double.MinValue, double.MaxValue, 1, E_FormatSpecifiers.AngleDegrees, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.ValueNone, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.ValueNone);
        /// <summary>
        /// Used to know if a run has started and the gate moves or not
        /// </summary>
        public bool GateMoved { get; set; } = false;
        /// <summary>
        /// Used to know if encoder readings are good
        /// </summary>
        public bool EncoderGood { get; set; } = false;
        /// <summary>
        /// Safety derating mode
        /// </summary>
        public bool DeratingMode { get; set; } = false;
        /// <summary>
        /// Safety Jam mode
        /// </summary>
        public bool Jam { get; set; } = false;
        /// <summary>
        /// Keeps track if the "are you sure you're jammed" diaogubox is open
        /// </summary>
        public bool ManualJamDialogOpen { get; set; } = false;
        /// <summary>
        /// Motor load in gate messages
        /// </summary>
        public int CurrentMotorLoad { get; set; } = -1;
        /// <summary>
        /// Whether the gate is open
        /// </summary>
        public bool GateOpen { get; set; } = false;
        /// <summary>
        /// This grace period state belongs to the instance and is shared by every GateCalGood call,
        /// whatever gate type or arguments are passed. A table error seen with one set of arguments
        /// keeps the timer running for the next call.
        /// </summary>
        private DateTime errorStartTime = DateTime.MinValue; // Track when the error starts
        private bool isErrorSustained = false; // Track if the error is active

        /// <summary>
        /// Check if the encoder readings are bad and return good to go accordingly. Revised on 3/31/2025 to delay if error is set.
        /// </summary>
        /// <param name="GateType">Gate type</param>
        /// <param name="Ratio">For 7.5" gate we need to know which gear ratio we're using</param>
        /// <param name="ClosedPosition">Are we closed to the latched or soft position</param>
        /// <param name="LatchedAngle">The latched angle set by user</param>
        /// <param name="SoftAngle">The soft angle set by the user</param>
        /// <param name="MinCal5">The min angle when calibrating 5" gate</param>
        /// <param name="MaxCal5">The max angle when calibrating 5" gate</param>
        /// <param name="MinCal7_5">The min angle when calibrating 7.5" gate</param>
        /// <param name="MaxCal7_5">The max angle when calibrating 7.5" gate</param>
        /// <param name="Variance">How far off the latched and soft angles are supposed to be</param>
        /// <param name="allowDelay">Whether to allow delay in setting the ErrorMessage or not.</param>
        /// <param name="ErrorMessage">Output for the error message</param>
        /// <returns>Boolean flag gate calibration and encoder reading good or not</returns>
        public bool GateCalGood(E_GateType GateType, E_7_5_GateGearRatio Ratio, E_GateClosedPosition ClosedPosition, double LatchedAngle, double SoftAngle, double MinCal5, double MaxCal5, double MinCal7_5, double MaxCal7_5, double Variance, bool allowDelay, out string ErrorMessage)
        {
            bool EncoderCalReasonableError = false;
            string EncoderCalReasonableErrorMessage = "";
            // Only the five inch and seven and a half inch types are validated. Any other type
            // returns false straight away with the gate type error. The five inch branch checks
            // the first 15 table entries and the seven and a half inch branch checks all 17.
            if (GateType == E_GateType.FiveInch)
            {
                if (ClosedPosition == E_GateClosedPosition.Soft)
                {
                    // The latched angle is checked before the soft angle is compared with it, so a
                    // non-positive latched angle is reported as such and not as a soft/latched
                    // spacing problem.
                    if (LatchedAngle <= 0)
                    {
                        // Programming error. The latched position is wrong. Return false
                        ErrorMessage = TranslationSource.Instance["ElectricGate_Message_LatchedEncoderError"];
                        // The early returns here and below report immediately and never go through
                        // the delay logic. They also leave errorStartTime and isErrorSustained as
                        // they were, so a table error that was already pending keeps its original
                        // start time.
                        return false;
                    }
                    else if (SoftAngle <= (LatchedAngle + Variance))
                    {
                        // User considerations, the latched angle and soft angle are under the tolerances levels set. Return false bc sliding the crank back and forth accidentally
                        // could end up here. Program needs error handling
                        ErrorMessage = String.Format(TranslationSource.Instance["ElectricGate_Message_SoftMustGreaterLatched"], Variance.ToString("F2"), TranslationSource.Instance["Global_Unit_DegreeSymbol"]);
                        // The soft angle must exceed the latched angle by more than Variance. For
                        // example, with LatchedAngle 10 and Variance 2, a SoftAngle of 12 fails
                        // and 12.1 passes.
                        return false;
                    }
                    else if (EncoderAtPosition[0].UserValue <= SoftAngle)
                    {
                        // The message text is built by joining the translated soft encoder name
                        // with a literal suffix, and it is not passed through String.Format.
                        EncoderCalReasonableErrorMessage = TranslationSource.Instance["Devices_Name_SoftEncoder"] + @" >= 1/16""";
                        EncoderCalReasonableError = true;
                    }
                }
                else
                {
                    if (LatchedAngle <= 0)
                    {
                        // Programming error. The latched position is wrong. Return false
                        ErrorMessage = TranslationSource.Instance["ElectricGate_Message_LatchedEncoderError"];
                        return false;
                    }
                    else if (EncoderAtPosition[0].UserValue <= (LatchedAngle + Variance))
                    {
                        EncoderCalReasonableErrorMessage = String.Format(TranslationSource.Instance["ElectricGate_Message_16thMustGreaterLatched"], Variance.ToString("F2"), TranslationSource.Instance["Global_Unit_DegreeSymbol"]);
                        EncoderCalReasonableError = true;
                    }
                }
                // The range check for entry 0 runs only when the position check above passed. The
                // loop below starts at index 1, so this is the only min/max check entry 0 gets.
                if (!EncoderCalReasonableError)
                {
                    if (EncoderAtPosition[0].UserValue < MinCal5)
                    {
                        // This limit message is built directly from a literal format string,
                        // unlike the translated messages above.
                        EncoderCalReasonableErrorMessage = string.Format("A calibration value is below the minimum limit ({0}{1}) for 5\" Gate.", MinCal5, TranslationSource.Instance["Global_Unit_DegreeSymbol"]);
                        EncoderCalReasonableError = true;
                    }
                    else if (EncoderAtPosition[0].UserValue > MaxCal5)
                    {
                        EncoderCalReasonableErrorMessage = string.Format("A calibration value is above the maximum limit ({0}{1}) for 5\" Gate.", MaxCal5, TranslationSource.Instance["Global_Unit_DegreeSymbol"]);
                        EncoderCalReasonableError = true;
                    }
                }
                if (!EncoderCalReasonableError) 
                {
                    // Entries 1 to 14 are each compared with the one before them. Equal neighbours
                    // count as not ascending, so 20, 20 fails. The first failure stops the loop,
                    // so only one message is reported even when several entries are bad.
                    for (int i = 1; i < 15; i++)
                    {
                        if (EncoderAtPosition[i].UserValue <= EncoderAtPosition[i - 1].UserValue)
                        {
                            EncoderCalReasonableErrorMessage = TranslationSource.Instance["ElectricGate_Message_CalNotAscendingOrder"];
                            // The break stops the loop so that a later entry cannot overwrite this
                            // message.
                            EncoderCalReasonableError = true; break;
                        }
                        else if (EncoderAtPosition[i].UserValue < MinCal5)
                        {
                            EncoderCalReasonableErrorMessage = string.Format("A calibration value is below the minimum limit ({0}{1}) for 5\" Gate.", MinCal5, TranslationSource.Instance["Global_Unit_DegreeSymbol"]);
                            EncoderCalReasonableError = true; break;
                        }
                        else if (EncoderAtPosition[i].UserValue > MaxCal5)
                        {
                            EncoderCalReasonableErrorMessage = string.Format("A calibration value is above the maximum limit ({0}{1}) for 5\" Gate.", MaxCal5, TranslationSource.Instance["Global_Unit_DegreeSymbol"]);
                            EncoderCalReasonableError = true; break;
                        }
                    }
                }
            }
            else if (GateType == E_GateType.Gate_7_5)
            {
                // A seven and a half inch gate with an unknown gear ratio is rejected before any
                // angle is examined. Ratio is otherwise not used in this method.
                if (Ratio == E_7_5_GateGearRatio.Unknown)
                {
                    ErrorMessage = TranslationSource.Instance["ElectricGate_Message_GearRatioNotSet7_5"];
                    return false;
                }
                // The soft and latched rules are the same as in the five inch branch.
                if (ClosedPosition == E_GateClosedPosition.Soft)
                {
                    if (LatchedAngle <= 0)
                    {
                        // Programming error. The latched position is wrong. Return false
                        ErrorMessage = TranslationSource.Instance["ElectricGate_Message_LatchedEncoderError"];
                        return false;
                    }
                    else if (SoftAngle <= (LatchedAngle + Variance))
                    {
                        // User considerations, the latched angle and soft angle are under the tolerances levels set. Return false bc sliding the crank back and forth accidentally
                        // could end up here. Program needs error handling
                        ErrorMessage = String.Format(TranslationSource.Instance["ElectricGate_Message_SoftMustGreaterLatched"], Variance.ToString("F2"), TranslationSource.Instance["Global_Unit_DegreeSymbol"]);
                        return false;
                    }
                    else if (EncoderAtPosition[0].UserValue <= SoftAngle)
                    {
                        EncoderCalReasonableErrorMessage = TranslationSource.Instance["Devices_Name_SoftEncoder"] + @" >= 1/16""";
                        EncoderCalReasonableError = true;
                    }
                }
                else
                {
                    if (LatchedAngle <= 0)
                    {
                        // Programming error. The latched position is wrong. Return false
                        ErrorMessage = TranslationSource.Instance["ElectricGate_Message_LatchedEncoderError"];
                        return false;
                    }
                    else if (EncoderAtPosition[0].UserValue <= (LatchedAngle + Variance))
                    {
                        EncoderCalReasonableErrorMessage = String.Format(TranslationSource.Instance["ElectricGate_Message_16thMustGreaterLatched"], Variance.ToString("F2"), TranslationSource.Instance["Global_Unit_DegreeSymbol"]);
                        EncoderCalReasonableError = true;
                    }
                }
                // These checks mirror the five inch branch but use the seven and a half inch
                // limits.
                if (!EncoderCalReasonableError)
                {
                    if (EncoderAtPosition[0].UserValue < MinCal7_5)
                    {
                        EncoderCalReasonableErrorMessage = string.Format("A calibration value is below the minimum limit ({0}{1}) for 7.5\" Gate.", MinCal7_5, TranslationSource.Instance["Global_Unit_DegreeSymbol"]);
                        EncoderCalReasonableError = true;
                    }
                    else if (EncoderAtPosition[0].UserValue > MaxCal7_5)
                    {
                        EncoderCalReasonableErrorMessage = string.Format("A calibration value is above the maximum limit ({0}{1}) for 7.5\" Gate.", MaxCal7_5, TranslationSource.Instance["Global_Unit_DegreeSymbol"]);
                        EncoderCalReasonableError = true;
                    }
                }

                if (!EncoderCalReasonableError)
                {
                    // This covers entries 1 to 16, so all 17 table entries must be strictly
                    // ascending and within MinCal7_5..MaxCal7_5.
                    for (int i = 1; i < 17; i++)
                    {
                        if (EncoderAtPosition[i].UserValue <= EncoderAtPosition[i - 1].UserValue)
                        {
                            EncoderCalReasonableErrorMessage = TranslationSource.Instance["ElectricGate_Message_CalNotAscendingOrder"];
                            EncoderCalReasonableError = true; break;
                        }
                        else if (EncoderAtPosition[i].UserValue < MinCal7_5)
                        {
                            EncoderCalReasonableErrorMessage = string.Format("A calibration value is below the minimum limit ({0}{1}) for 7.5\" Gate.", MinCal7_5, TranslationSource.Instance["Global_Unit_DegreeSymbol"]);
                            EncoderCalReasonableError = true; break;
                        }
                        else if (EncoderAtPosition[i].UserValue > MaxCal7_5)
                        {
                            EncoderCalReasonableErrorMessage = string.Format("A calibration value is above the maximum limit ({0}{1}) for 7.5\" Gate.", MaxCal7_5, TranslationSource.Instance["Global_Unit_DegreeSymbol"]);
                            EncoderCalReasonableError = true; break;
                        }
                    }
                }
            }
            else
            {
                // This is returned without touching the delay state.
                ErrorMessage = TranslationSource.Instance["ElectricGate_Message_CalGateTypeError"];
                return false;
            }

            // Set the comminication delay based on the allowDelay parameter
            double communicationDelaySeconds = allowDelay ? 4.0 : 0.0;

            // Error detection and delay logic
            if (EncoderCalReasonableError)
            {
                // This marks the start of the grace period only on the first failing call. Later
                // failing calls keep the original errorStartTime, so the delay is measured from
                // the first occurrence and not from the latest one.
                if (!isErrorSustained) // First occurrence of the error
                {
                    // This is the start of the grace period, in the same offset-adjusted time used
                    // for the comparison below.
                    errorStartTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    isErrorSustained = true;
                }
                // Both sides of this subtraction add the same UTCOffset, so the offset cancels and
                // only the real elapsed time counts. With allowDelay true, an error first seen at
                // time t makes calls up to t+4 s fall through and return true with an empty
                // message. The first call at or after t+4 s returns false. With allowDelay false
                // the threshold is zero, so the first call with an error already returns false.
                if ((DateTime.UtcNow + CurrentStatus.UTCOffset - errorStartTime) >= TimeSpan.FromSeconds(communicationDelaySeconds))
                {
                    // The error has persisted for delay seconds, display the error
                    ErrorMessage = EncoderCalReasonableErrorMessage;
                    return false;
                }
            }
            else  // Error condition resolved
            {
                // A passing check clears the timer. An error that comes back later starts a fresh
                // grace period.
                if (isErrorSustained)
                {
                    // Reset the state if the error condition resolves
                    errorStartTime = DateTime.MinValue;
                    isErrorSustained = false;
                }
            }

            // If no error condition exists, return true and no error message
            ErrorMessage = "";
            return true;
        }
        #endregion
        #region Error Handling Variables
        /// <summary>
        /// To determine if the gate firmware version is too low to function.
        /// </summary>
        public bool TLEGFirmwareSufficient { get; set; } = false;     // Need to re-evaluate on reload
        /// <summary>
        /// To determine if the gate input settings were setup.
        /// </summary>
        public bool InputsSetup { get; set; } = false; // Need to re-evaluate on reload
        #endregion
        #region CAN Communication Related Variables
        /// <summary>
        /// This variables stores the last CAN stat request time
        /// </summary>
        public DateTime LastCANStats { get; set; } = DateTime.UtcNow + CurrentStatus.UTCOffset;
        /// <summary>
        /// This variables stores the last time we requested CAN stats.
        /// </summary>
        public DateTime LastCanStatsRequest { get; set; } = DateTime.UtcNow + CurrentStatus.UTCOffset;

        /// <summary>
        /// Check last static data request time
        /// </summary>
        public DateTime LastStaticInfoRequest { get; set; } = DateTime.UtcNow + CurrentStatus.UTCOffset; //Set to UTCTime in case something else fails
        /// <summary>
        /// The number of CAN errors received from the gate.
        /// </summary>
        public int CANErrors { get; set; } = -1;
        /// <summary>
        /// The number of CAN messages received by the gate.
        /// </summary>
        public int CANMessages { get; set; } = -1;
        #endregion
        #region Static Information Variables
        /// <summary>
        /// The TLEG hardware version from TLEG.
        /// </summary>
        public string HardwareVersion { get; set; } = "";
        /// <summary>
        /// The TLEG manufactured year 
        /// </summary>
        public int MfgYear { get; set; } = 0;
        /// <summary>
        /// The TLEG manufactured month
        /// </summary>
        public int MfgMonth { get; set; } = 0;
        /// <summary>
        /// The TLEG manufactured day
        /// </summary>
        public int MfgDay { get; set; } = 0;
        /// <summary>
        /// The TLEG controller type.
        /// </summary>
        public int ControllerType { get; set; } = -1;
        /// <summary>
        /// The TLEG Up Hours from gate static.
        /// </summary>
        public int UpHours { get; set; } = -1;
        /// <summary>
        /// The TLEG serial number from the board.
        /// </summary>
        public long SerialNumber { get; set; } = -1;
        /// <summary>
        /// The TLEG software version from TLEG.
        /// </summary>
        public VersionInfo FirmwwareVersionInfo { get; set; } = new VersionInfo();
        /// <summary>
        /// Checks if whole static info was received
        /// </summary>
        /// <returns></returns>
        public bool StaticInfoReceived()
        {
            // UpHours may be zero, while the date fields and serial number must be positive.
            // ControllerType is not part of this check.
            return HardwareVersion.Length > 0
                        && MfgYear > 0 
                        && MfgMonth > 0
                        && MfgDay > 0
                        && UpHours >= 0
                        && SerialNumber > 0
                        && FirmwwareVersionInfo.IsSet;
        }
        #endregion

        #region Digital Inputs/Outputs Variables
        /// <summary>
        /// The voltage read by the gate controller.
        /// </summary>
        public SLDouble Voltage = new SLDouble(TranslationSource.Instance["Enum_ValueUnit_Voltage"], 0, E_ValueUnitTypes.Electric, E_ValueLimitType.LimitNone, E_ValueLimitType.LimitNone,
            double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.Decimal_1,
            double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.ValueNone,
            double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.ValueNone);
        /// <summary>
        /// The current temperature of the gate controller.
        /// </summary>
        public SLDouble Temperature = new SLDouble(TranslationSource.Instance["DiagGPS_Text_InternalTemperature"], 0, E_ValueUnitTypes.Temperature, E_ValueLimitType.LimitNone, E_ValueLimitType.LimitNone,
            double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.Decimal_0,
            double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.Decimal_0,
            double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.ValueNone);
        /// <summary>
        /// Trigger switch
        /// </summary>
        public bool Trigger { get; set; } = false;
        /// <summary>
        /// Arming switch
        /// </summary>
        public bool Arm { get; set; } = false;
        /// <summary>
        /// Manual clean out switch
        /// </summary>
        public bool ManualCleanout { get; set; } = false;
        /// <summary>
        /// Initial state checks. Need to confirm we're not spraying when board is first connected. If disengaged, spraying should be off, so no need to reset initial values.
        /// The moment connection is reset, we should evaluate these initial values. If unsuccessful, we should display a warning.
        /// </summary>
        public bool InitialNotArmed = false;
        /// <summary>
        /// Set from the switch state at connection, like InitialNotArmed above.
        /// </summary>
        public bool InitialNotCleanout = false;
        /// <summary>
        /// Set from the trigger switch state at connection. It is only required in dry mode.
        /// </summary>
        public bool InitialNotTrigger = false;
        /// <summary>
        /// In dry mode the arm, trigger and cleanout switches must all have started disengaged.
        /// Otherwise only the cleanout switch is required.
        /// </summary>
        public bool SetInitialStatesGood(bool drymode)
        {
            if (drymode)
            {
                // All three switches must have started disengaged.
                return (InitialNotArmed && InitialNotCleanout && InitialNotTrigger);
            }
            else
            {
                // Outside dry mode, arm and trigger are not part of this check.
                return (InitialNotCleanout);  //Nondry mode we only care about cleanout switch
            }
        }
        /// <summary>
        /// This message matches the rule in SetInitialStatesGood. Each combination of switches
        /// still engaged maps to its own text.
        /// </summary>
        public string InitialStateFailExplanation(bool drymode)
        {
            if (drymode)
            {
                if (!InitialNotArmed)
                {
                    if (!InitialNotCleanout)
                    {
                        if (!InitialNotTrigger)
                        {
                            return (TranslationSource.Instance["ElectricGate_Message_DisengageArmTrigClean"]);
                        }
                        else
                        {
                            return (TranslationSource.Instance["ElectricGate_Message_DisengageArmClean"]);
                        }
                    }
                    else
                    {
                        if (!InitialNotTrigger)
                        {
                            return (TranslationSource.Instance["ElectricGate_Message_DisengageArmTrig"]);
                        }
                        else
                        {
                            return (TranslationSource.Instance["ElectricGate_Message_DisengageArm"]);
                        }
                    }
                }
                else
                {
                    if (!InitialNotCleanout)
                    {
                        if (!InitialNotTrigger)
                        {
                            return (TranslationSource.Instance["ElectricGate_Message_DisengageCleanTrig"]);
                        }
                        else
                        {
                            return (TranslationSource.Instance["ElectricGate_Message_DisengageClean"]);
                        }
                    }
                    else
                    {
                        if (!InitialNotTrigger)
                        {
                            return (TranslationSource.Instance["ElectricGate_Message_DisengageTrig"]);
                        }
                        else
                        {
                            // This is reached only when all three flags are true, which
                            // SetInitialStatesGood treats as good.
                            return (TranslationSource.Instance["ElectricGate_Message_DisengageUnknownAll"]);
                        }
                    }
                }
            }
            else
            {
                // Outside dry mode only cleanout matters. When it is fine, a generic message is
                // returned.
                if (!InitialNotCleanout)
                    return (TranslationSource.Instance["ElectricGate_Message_DisengageClean"]);
                else
                    return TranslationSource.Instance["ElectricGate_Message_DisengageUnknownClean"];
            }
        }

        #endregion
        #region Operating Variables
        /// <summary>
        /// Keeps track if at lest one control has requested an opmode change 
        /// </summary>
        public bool ReArmedAfterManualOverride { get; set; } = false;
        /// <summary>
        /// This variable gets set by RaiseMessageGateStatus. This is needed since this model is used for all gates. When an EG,
        /// this tells us what to send back to the TLEG.
        /// </summary>
        public E_TLElectricGateType GateType { get; set; } = E_TLElectricGateType.Other;
        /// <summary>
        /// The operating mode of the gate.
        /// </summary>
        public E_TLElectricGateOpMode ReceivedOpMode { get; set; } = E_TLElectricGateOpMode.Disengaged;
        /// <summary>
        /// The OpMode timoeout count
        /// </summary>
        public int IncorrectOpModeCounts { get; set; } = 0;
        /// <summary>
        /// The operating mode we control off of and request from the gate.
        /// </summary>
        public E_TLElectricGateOpMode OpMode { get; set; } = E_TLElectricGateOpMode.Disengaged;
        /// <summary>
        /// For communication, this retains the last received operation mode. We command the servo to set the operation mode,
        /// and when we receive a different operation mode we can know for sure it happened. The original state is set to -1 to
        /// trigger the state machine to request an update.
        /// </summary>
        public E_TLElectricGateOpMode LastOpMode { get; set; } = E_TLElectricGateOpMode.None;
        /// <summary>
        /// Keep track if we're in over temp mode
        /// </summary>
        public bool OverTempMode { get; set; } = false;
        /// <summary>
        /// Gate Machine State
        /// </summary>
        public E_TLElectricGateMachineState MachineState { get; set; } = E_TLElectricGateMachineState.NotConnected;
        /// <summary>
        /// Gate target level is the integer the user enters in the operator screen, or the integer received by GPS.
        /// </summary>
        public byte TargetGateLevel { get; set; } = 0;
        /// <summary>
        /// For communication, the last received target gate level.
        /// </summary>
        public int LastTargetGateLevel { get; set; } = -1;
        /// <summary>
        /// The trim steps part is-800 to 800
        /// </summary>
        public int GPSTrimSteps { get; set; } = 0;  // The gps trim steps is-800 to 800
        /// <summary>
        /// Whether commanded to be soft or latched.
        /// </summary>
        public E_GateClosedPosition TargetLatchedState { get; set; } = E_GateClosedPosition.Latched;
        /// <summary>
        /// For communication, the last received target latch state.
        /// </summary>
        public E_GateClosedPosition LastTargetLatchedState { get; set; } = E_GateClosedPosition.Unknown;
        /// <summary>
        /// The gate's current level position based on its received encoder value and last closed position.
        /// </summary>
        public byte CurrentGateLevel { get; set; } = 0;
        /// <summary>
        /// from -100-100 which maps to -50-50 follow E087, E088
        /// </summary>
        public int ManualTrimSteps { get; set; } = 0;  // from -100-100 which maps to -50-50 follow E087, E088
        /// <summary>
        /// The latch and reset state
        /// </summary>
        public E_TLElectricGateLatchAndResetState LatchAndReset { get; set; } = E_TLElectricGateLatchAndResetState.Latch;
        /// <summary>
        /// Keep track of when we did the latch disarm
        /// </summary>
        public DateTime LatchAndResetTime { get; set; }
        /// <summary>
        /// In latch a disarm keep track of
        /// </summary>
        public bool InLatchDisarm { get; set; } = false;
        /// <summary>
        /// For communication, the last target rate, which is controlled by the machine state machine.
        /// </summary>
        public float LastTargetRate { get; set; } = -1;// This has to start with something not achievable to trigger the state machine to request an update.
        /// <summary>
        /// Tells the machien state machine that we requested a cal first time by the timestap being set in CalibrationSentTime
        /// </summary>
        public int RequestedCalIndex = -1;
        /// <summary>
        /// Keeps track if the gate is waiting to disarm the arm button due to security or due to calibration
        /// </summary>
        public bool WaitingCalDisarm { get; set; } = false;
        #endregion
        #region Gate Warnings
        /// <summary>
        /// The list of warnings returned by the electric gate. They are in the order reported by the electric gate.
        /// </summary>
        public List<E_TLElectricGateWarnings> WarningList = new List<E_TLElectricGateWarnings>();
        /// <summary>
        /// This is the list of warnings used to hold warnings displayed/hidden so they're displayed longer than communication cycle.
        /// </summary>
        public List<E_TLElectricGateWarnings> HoldingWarningList = new List<E_TLElectricGateWarnings>();
        /// <summary>
        /// The last warning received.
        /// </summary>
        public E_TLElectricGateWarnings LastWarning { get; set; } = E_TLElectricGateWarnings.None;
        #endregion
        #region Config and Operational Variables
        /// <summary>
        /// The TLEG operating swath width.
        /// </summary>
        public SLDouble VRSwathWidth { get; set; } = new SLDouble("VR Swath Width", 22.86000000009144, E_ValueUnitTypes.DistanceFeet, E_ValueLimitType.LimitLowInstance, E_ValueLimitType.LimitCalculated,
            0, 10000, 10, E_FormatSpecifiers.Decimal_0,
            0, 330000, 10, E_FormatSpecifiers.Decimal_0,
            double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.ValueNone);
        #endregion
        #region Safety Lockout Conditions
        /// <summary>
        /// Track if we're manual trimming the ElectricGate 
        /// </summary>
        public bool ManualCleanoutPastDelay { get; set; } = false;
        /// <summary>
        /// Time the manual cleanout started.
        /// </summary>
        public DateTime ManualCleanoutStartTime;
        /// <summary>
        /// Security.  Communication must have heart beat restored.
        /// </summary>
        public bool Security { get; set; } = true;  // E0M15 Every 20 Sec
        /// <summary>
        /// Override security dialog for troubleshooting
        /// </summary>
        public bool IgnoreSecurity { get; set; } = false;
        #endregion
        #region Security Mode Status Save Variables
        /// <summary>
        /// Security. Target level must match delegate configs.
        /// </summary>
        public byte SecurityTargetLevel { get; set; } = 0;
        /// <summary>
        /// Security. Target level must match delegate configs.
        /// </summary>
        public E_GateClosedPosition SecurityTargetLatchedState { get; set; } = E_GateClosedPosition.Latched;
        /// <summary>
        /// Security.  Trigger delegate configs.  Need to re-evaluate on reload
        /// </summary>
        public bool SecurityTrigger { get; set; } = false;
        /// <summary>
        /// Secuirty.  Arm delegate configs.  Need to re-evaluate on reload.
        /// </summary>
        public bool SecurityArm { get; set; } = false;
        /// <summary>
        /// Security. Opmode must match delegate configs.
        /// </summary>
        public E_TLElectricGateOpMode SecurityOpMode { get; set; } = E_TLElectricGateOpMode.Disengaged;

        #endregion
        #region Display Related variables
        /// <summary>
        /// Trim list or levels to control changing gate level
        /// </summary>
        public byte[] LevelAtPosition = new byte[] { 2, 8, 16, 24, 32, 40, 48, 56, 64, 72, 80, 88, 96, 112, 128, 144, 152 };
        /// <returns>Whether the device is good to run or not.</returns>
        public bool GoodToRun()
        {
            // This reads the InitialStatesGood field and not SetInitialStatesGood. The field has
            // to be set elsewhere from that method's result before a run can start.
            return HeartBeating == E_TLEGHeartbeatingStatus.Heartbeating && TLEGFirmwareSufficient && InputsSetup && InitialStatesGood;
        }
        
        /// <summary>
        /// The soft encoder reading for level
        /// </summary>
        public double SoftEncoder { get; set; } = 0;
        /// <summary>
        /// The latched encoder reading for level
        /// </summary>
        public double LatchedEncoder { get; set; } = 0;
        /// <summary>
        /// To determine if we're confirmed/good to run. 
        /// </summary>
        public bool InitialStatesGood = false;
        /// <summary>
        /// The non dry tleg stage it is currently in
        /// </summary>
        public E_NonDryTLEGState NonDryTLEGState = E_NonDryTLEGState.Disabled;
        #endregion
        #region "Reset to defaults" function
        /// <summary>
        /// Since the electric gates are static for gate manager, this just resets some variables when the gate is booting so these resets
        /// do not affect gate managager/operator screen etc. Ignores some variables that gate manager or operator screen uses/needs.
        /// </summary>
        public void ResetValues()
        {
            // HeartBeating is set to Unknown here and not to the NotHeartbeating default, so a
            // rebooted gate can be told apart from one that has never been heard from.
            HeartBeating = E_TLEGHeartbeatingStatus.None;
            LastHeartbeat = DateTime.MinValue;
            MachineState = E_TLElectricGateMachineState.NotConnected;
            ReceivedOpMode = E_TLElectricGateOpMode.Disengaged;
            WaitingForMessageWait = true;
            // This runs last so that the reset of calibration, acknowledgements and static info is
            // also applied on every full reset.
            ResetAtMessageWait();
        }

        /// <summary>
        /// To reset to default depending on what's passed here.
        /// </summary>
        public void ResetAtMessageWait()
        {
            // Every entry is reset, including those that NeedCalIndex ignores for a five inch
            // gate.
            for (int i = 0; i < EncoderAtPosition.Length; i++)
            {
                // Setting the raw Value to -1 makes every entry count as uncalibrated.
                // NeedCalIndex then returns 0 until the table is received again.
                EncoderAtPosition[i].Value = -1;
            }
            // Clearing these flags makes AllSetupsAckd return false until every setup message has
            // been acknowledged again after the reboot. CalibrationAckd is not touched here.
            SetGPSSpeedsMaxGateLevelsAckd = false;
            SetGateResSizeMaxLevelsTrimAckd = false;
            SetManualJammedTorqueGateSpeedAckd = false;
            SetUpDnTrimSwitchCountToZeroAckd = false;
            SetResetTLEGWarningsAckd = false;
            // This is set to true, unlike the acknowledgement flags around it, so the soft/latched
            // position profile is started again after a reset.
            StartSoftLatchedPositionsProfile = true;
            SetUnJamGateSettingsAckd = false;
            // New list instances are created here instead of clearing the existing ones. Code
            // still holding the old lists keeps their contents.
            WarningList = new List<E_TLElectricGateWarnings>();
            HoldingWarningList = new List<E_TLElectricGateWarnings>();
            LastWarning = E_TLElectricGateWarnings.None;
            // SerialNumber -1 and an empty HardwareVersion alone make StaticInfoReceived return
            // false, so static info is requested again. The manufacturing date fields keep their
            // old values.
            SerialNumber = -1;
            FirmwwareVersionInfo.Reset();
            HardwareVersion = "";
            // These sentinel values cannot match any received value, so the next comparison always
            // differs and the state machine sends the target level, op mode and latch state again.
            LastTargetGateLevel = -1;
            LastOpMode = E_TLElectricGateOpMode.None;
            LastTargetLatchedState = E_GateClosedPosition.Unknown;
            ManualCleanout = false;
            ManualCleanoutPastDelay = false;
            LatchAndReset = E_TLElectricGateLatchAndResetState.Latch;
            // -1 marks the motor load as not received yet, the same as its default.
            CurrentMotorLoad = -1;
        }
        /// <summary>
        /// Check to see if all the cals are good before we start
        /// </summary>
        /// <returns></returns>
        public bool AllSetupsAckd()
        {
            // CalibrationAckd starts as 17 true values, so only entries explicitly set to false
            // can block this. The loop keeps going after a false entry, but the && keeps the
            // result false.
            bool ret = true;
            for (int i = 0; i < CalibrationAckd.Length; i++) 
            { 
                ret = ret && CalibrationAckd[i];
            }
            // Every one of these setup acknowledgements must also be true. ResetAtMessageWait
            // clears all of them.
            ret = ret && SetGPSSpeedsMaxGateLevelsAckd;
            ret = ret && SetGateResSizeMaxLevelsTrimAckd;
            ret = ret && SetManualJammedTorqueGateSpeedAckd;
            ret = ret && SetUpDnTrimSwitchCountToZeroAckd;
            ret = ret && SetResetTLEGWarningsAckd;
            ret = ret && SetUnJamGateSettingsAckd;
            return ret;
        }

        /// <summary>
        /// Checks if the table needs calibration or not by checking if any values in the cal table are -1.
        /// </summary>
        /// <param name="GateType">Gate type</param>
        /// <returns></returns>
        public int NeedCalIndex(E_GateType GateType) 
        {
            // This returns the index of the first entry whose raw Value is zero or below, so 0
            // after a reset. It returns -1 when the whole range is set, so -1 means nothing needs
            // calibrating.
            if (GateType == E_GateType.FiveInch)
            {
                // A five inch gate only checks the first 15 entries. Entries 15 and 16 are ignored
                // for it, matching GateCalGood.
                for (int i = 0; i < 15; i++)  
                {
                    if (EncoderAtPosition[i].Value <= 0)
                        return i;
                }
                return -1;
            }
            else if (GateType == E_GateType.Gate_7_5)
            {
                // A seven and a half inch gate needs all 17 entries set.
                for (int i = 0; i < 17; i++)
                {
                    if (EncoderAtPosition[i].Value <= 0)
                        return i;
                }
                return -1;
            }
            else
                return -1;
        }
        #endregion
    }
}
