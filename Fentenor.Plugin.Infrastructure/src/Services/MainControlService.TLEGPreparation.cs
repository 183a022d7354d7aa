/*
 * Works out, on each call of GetTLEGPreparation, the level, latched state and operating mode to
 * command the electric dry gate, and writes them into CurrentStatus.LastDryGatePreparation. The
 * decision draws on error, security, calibration, cleanout, arming, trigger, ground speed and
 * temperature state. The encoder-to-level helpers turn a raw encoder reading into a calibrated
 * level index, and the preparation step uses them to tell whether the gate is in its closed range.
 * The LastTLEG fields hold state between calls so the control log is written only on change or
 * every 30 seconds. The remaining members swap application models, flag each change through
 * CurrentStatus.ModelChanges and optionally save it, and build swath width, shift and
 * flow-reduction values that prefer a good boom valve calculation result.
 */
using System;
using System.Threading.Tasks;
using System.Windows;


using Prism.Events;
using Prism.Regions;

using Microsoft.Win32;

using Fentenor.Model;
using static Fentenor.Model.Polygons;

using Fentenor.Units;

using Fentenor.Languages;

using Fentenor.Plugin.Infrastructure.Interfaces;


namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class MainControlService : IMainControlService
    {
        /// <summary>
        /// Tests conditions in a fixed priority order and stops at the first match: initial-state
        /// error locked, security switch, re-arm after manual override, calibration editing,
        /// calibration error locked, latch-and-reset in progress, manual cleanout, disarmed, then
        /// the armed rate logic. IPI is read only by the polygon-dependent flow types. A null IPI
        /// counts as outside, so those flows never request a rate change without it.
        /// </summary>
        private void GetTLEGPreparation(InsidePolyInfo IPI = null)
        {
            // Chosen by gate type further down and added to LatchedEncoder, it decides when the
            // gate is close enough to latched for the motor to be switched off.
            Double TLEGLatchDeadBand;

            // A locked initial-state error forces a closed, latched, neutral command. This path
            // also skips the latch-disarm check and leaves InLatchDisarm as it was.
            if (Errors.TLElectricGateInitialState.ErrorState == Fentenor.Enums.E_ErrorState.Locked)
            {
                CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = 0;
                CurrentStatus.LastDryGatePreparation.TLEGTargetLatchedState = Enums.E_GateClosedPosition.Latched;
                CurrentStatus.LastDryGatePreparation.TLEGOpMode = Enums.E_TLElectricGateOpMode.Neutral;
            }
            else
            {
                // The security targets take over only when three things hold: the setup requires
                // the switch, the switch is active, and it is not being ignored. If any one fails,
                // control falls through to the normal chain.
                if (DevicesElectricGateSetupModel.RequireSecuritySwitch == Fentenor.Enums.E_SecuritySwitchUsage.Required &&
                    CurrentStatus.TLElectricGateStatus.Security &&
                    CurrentStatus.TLElectricGateStatus.IgnoreSecurity == false)
                {
                    CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = CurrentStatus.TLElectricGateStatus.SecurityTargetLevel;
                    CurrentStatus.LastDryGatePreparation.TLEGOpMode = CurrentStatus.TLElectricGateStatus.SecurityOpMode;
                    CurrentStatus.LastDryGatePreparation.TLEGTargetLatchedState = CurrentStatus.TLElectricGateStatus.SecurityTargetLatchedState;
                }
                else
                {
                    if (CurrentStatus.TLElectricGateStatus.ReArmedAfterManualOverride)
                    {
                        // Clearing the flag first makes this branch a one-shot. The next call goes
                        // on to the other branches while the CAN reset requested here is carried
                        // out.
                        CurrentStatus.TLElectricGateStatus.ReArmedAfterManualOverride = false;
                        CurrentStatus.DoActions.CAN_TLElectricGateReset.SetActionNeeded();
                        CurrentStatus.LastDryGatePreparation.TLEGOpMode = Enums.E_TLElectricGateOpMode.Neutral;
                        _loggingService.SaveStatusLog("TLEG", "Rearmed after Manual Override");
                    }
                    else if (CurrentStatus.TLElectricGateStatus.EditingCal != Enums.E_TLElectricGateEditCalMode.Off)
                    {
                        // While calibration is being edited only the mode is set, so the level and
                        // latched state keep whatever LastDryGatePreparation already holds.
                        CurrentStatus.LastDryGatePreparation.TLEGOpMode = Enums.E_TLElectricGateOpMode.ManualTrim;
                    }
                    else if (Errors.TLElectricGateCalibration.ErrorState == Fentenor.Enums.E_ErrorState.Locked)
                    {
                        // This branch writes TLElectricGateStatus.OpMode directly instead of the
                        // prepared mode, and flags WaitingCalDisarm alongside the closed, latched
                        // target.
                        CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = 0;
                        CurrentStatus.LastDryGatePreparation.TLEGTargetLatchedState = Enums.E_GateClosedPosition.Latched;
                        CurrentStatus.TLElectricGateStatus.OpMode = Enums.E_TLElectricGateOpMode.Calibration;
                        CurrentStatus.TLElectricGateStatus.WaitingCalDisarm = true;
                    }
                    else if (CurrentStatus.TLElectricGateStatus.LatchAndReset is Enums.E_TLElectricGateLatchAndResetState.Resetting)
                    {
                        // Any negative level re-requests the reset: -1 for the closed range, or -2
                        // for a missing table or a reading that maps to nothing. The three-second
                        // timeout is checked only once the encoder reports a real level.
                        if (GetElectricDryGateLevelThirtySecondFromEncoder() < 0)
                        {
                            CurrentStatus.DoActions.CAN_TLElectricGateReset.SetActionNeeded();
                        }
                        else if ((DateTime.UtcNow + Fentenor.Model.CurrentStatus.UTCOffset - CurrentStatus.TLElectricGateStatus.LatchAndResetTime).TotalSeconds > 3.0d)
                        {
                            CurrentStatus.TLElectricGateStatus.LatchAndReset = Enums.E_TLElectricGateLatchAndResetState.None;
                        }
                        else
                        {
                            CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = 0;
                            CurrentStatus.LastDryGatePreparation.TLEGTargetLatchedState = Enums.E_GateClosedPosition.Latched;
                            CurrentStatus.LastDryGatePreparation.TLEGOpMode = Enums.E_TLElectricGateOpMode.ManualOn;
                        }
                    }
                    else
                    {
                        // Cleanout opens only after CleanoutHoldoffTime, compared in milliseconds,
                        // has passed since ManualCleanoutStartTime. For example, a holdoff of 2000
                        // opens on the first call more than 2 s after the start.
                        // ManualCleanoutPastDelay then latches, so later calls open without
                        // checking the time again.
                        if (CurrentStatus.TLElectricGateStatus.ManualCleanout && (CurrentStatus.TLElectricGateStatus.ManualCleanoutPastDelay || (DateTime.UtcNow + Fentenor.Model.CurrentStatus.UTCOffset - CurrentStatus.TLElectricGateStatus.ManualCleanoutStartTime).TotalMilliseconds > DevicesElectricGateSetupModel.CleanoutHoldoffTime.Value))
                        {

                            CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = (Int32)DevicesElectricGateSetupModel.DryCleanoutLevel_thirtysecond;
                            CurrentStatus.TLElectricGateStatus.ManualCleanoutPastDelay = true;
                            CurrentStatus.LastDryGatePreparation.TLEGOpMode = Enums.E_TLElectricGateOpMode.Open;
                        }
                        else if (!CurrentStatus.TLElectricGateStatus.Arm)
                        {
                            // A disarmed gate is commanded closed and latched at level 0, whatever
                            // the trigger state.
                            CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = 0;
                            CurrentStatus.LastDryGatePreparation.TLEGTargetLatchedState = Enums.E_GateClosedPosition.Latched;
                            CurrentStatus.LastDryGatePreparation.TLEGOpMode = Enums.E_TLElectricGateOpMode.ManualOn;
                        }
                        else
                        {
                            // Flow types not listed in this switch leave RequestedRateChange false
                            // and fall into the closing branch below.
                            bool RequestedRateChange = false;
                            switch (ApplicationFlowControlDryGateModel.FlowTypeDryGate)
                            {
                                case Enums.E_FlowType.TrackSpeed:
                                    RequestedRateChange = CurrentStatus.TLElectricGateStatus.Trigger;
                                    break;
                                case Enums.E_FlowType.GateRateReductionFixed:
                                    // With auto dispersal, the fixed rate-reduction flow also
                                    // requires being inside the polygon. Without it, the trigger
                                    // alone decides, as for TrackSpeed.
                                    if (ApplicationGateDispersalModel.AutoDispersal)
                                    {
                                        RequestedRateChange =
                                            IPI != null && IPI.Inside &&
                                            CurrentStatus.TLElectricGateStatus.Trigger;
                                    }
                                    else
                                    {
                                        RequestedRateChange = CurrentStatus.TLElectricGateStatus.Trigger;
                                    }
                                    break;
                                case Enums.E_FlowType.Swath:
                                    RequestedRateChange = IPI != null && IPI.Inside &&
                                              CurrentStatus.TLElectricGateStatus.Trigger;
                                    break;
                            }

                            // Under arm, only a requested rate change can open the gate. Every
                            // path of the else branch commands ManualOn at level 0.
                            if (RequestedRateChange)
                            {
                                switch (ApplicationFlowControlDryGateModel.FlowTypeDryGate)
                                {
                                    case Enums.E_FlowType.GateRateReductionFixed:
                                    case Enums.E_FlowType.TrackSpeed:
                                        {
                                            // The new level builds on the value
                                            // LastDryGatePreparation already holds, adding manual
                                            // trim steps and GPS steps. For example, 10 + 2 + -1
                                            // gives 11 thirty-seconds.
                                            CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds + CurrentStatus.TLElectricGateStatus.ManualTrimSteps + CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds;
                                            CurrentStatus.LastDryGatePreparation.TLEGOpMode = Enums.E_TLElectricGateOpMode.Open;
                                            break;
                                        }
                                    case Enums.E_FlowType.Swath:
                                        {
                                            // Swath opens only when the held level is positive. At
                                            // zero or below, no trims are applied and the gate is
                                            // closed and latched instead.
                                            if (CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds > 0)
                                            {
                                                CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds + CurrentStatus.TLElectricGateStatus.ManualTrimSteps + CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds;
                                                CurrentStatus.LastDryGatePreparation.TLEGOpMode = Enums.E_TLElectricGateOpMode.Open;
                                            }
                                            else
                                            {
                                                CurrentStatus.LastDryGatePreparation.TLEGOpMode = Enums.E_TLElectricGateOpMode.ManualOn;
                                                CurrentStatus.LastDryGatePreparation.TLEGTargetLatchedState = Enums.E_GateClosedPosition.Latched;
                                            }
                                            break;
                                        }
                                }

                                // Counts calls where the gate is commanded Open but reports
                                // ManualOn. Once the count exceeds 5, the command falls back to
                                // ManualOn and the count restarts. The count is cleared only by a
                                // rate-change call without the mismatch, so calls without a rate
                                // change leave it unchanged.
                                if (CurrentStatus.LastDryGatePreparation.TLEGOpMode == Enums.E_TLElectricGateOpMode.Open && CurrentStatus.TLElectricGateStatus.ReceivedOpMode == Enums.E_TLElectricGateOpMode.ManualOn)
                                {
                                    CurrentStatus.TLElectricGateStatus.IncorrectOpModeCounts++;
                                    if (CurrentStatus.TLElectricGateStatus.IncorrectOpModeCounts > 5)
                                    {
                                        CurrentStatus.LastDryGatePreparation.TLEGOpMode = Enums.E_TLElectricGateOpMode.ManualOn;
                                        CurrentStatus.TLElectricGateStatus.IncorrectOpModeCounts = 0;
                                        _loggingService.SaveStatusLog(APP_FALCON, "TLEG", "Commanded Open but still reporting Closed in loop times: 5");
                                    }
                                }
                                else
                                {
                                    CurrentStatus.TLElectricGateStatus.IncorrectOpModeCounts = 0;
                                }
                            }
                            else
                            {
                                // Without a rate change, a recent average ground speed below
                                // 64.368, in whatever units the tracking data returns, forces the
                                // gate closed and latched whatever the temperature.
                                if (CurrentStatus.TrackingData.RecentGroundSpeedAverage(_configManagerService.TrackingInput).Value < 64.368)
                                {
                                    CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = 0;
                                    CurrentStatus.LastDryGatePreparation.TLEGTargetLatchedState = Enums.E_GateClosedPosition.Latched;
                                    CurrentStatus.LastDryGatePreparation.TLEGOpMode = Enums.E_TLElectricGateOpMode.ManualOn;
                                }
                                else
                                {
                                    // Temperature uses hysteresis: a reading of 65.0 or more sets
                                    // OverTempMode, and the mode clears only once the reading
                                    // drops below 55.0. For example, 60 with OverTempMode set
                                    // stays latched, while 54 clears the mode and applies the
                                    // configured closed position.
                                    if (CurrentStatus.TLElectricGateStatus.Temperature.Value < 65.0d)
                                    {
                                        if (CurrentStatus.TLElectricGateStatus.OverTempMode)
                                        {
                                            if (CurrentStatus.TLElectricGateStatus.Temperature.Value < 55.0d)
                                            {
                                                CurrentStatus.TLElectricGateStatus.OverTempMode = false;
                                                CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = 0;
                                                // A configured Open closed position is honoured only
                                                // in SpreadFlight. In any other flight mode the gate
                                                // is latched instead.
                                                if (DevicesElectricGateSetupModel.GateClosedPosition == Enums.E_GateClosedPosition.Open &&
                                                    CurrentStatus.CurrentFlightMode != Fentenor.Enums.E_FlightMode.SpreadFlight)
                                                {
                                                    CurrentStatus.LastDryGatePreparation.TLEGTargetLatchedState = Enums.E_GateClosedPosition.Latched;
                                                }
                                                else
                                                {
                                                    CurrentStatus.LastDryGatePreparation.TLEGTargetLatchedState = DevicesElectricGateSetupModel.GateClosedPosition;
                                                }
                                                CurrentStatus.LastDryGatePreparation.TLEGOpMode = Enums.E_TLElectricGateOpMode.ManualOn;
                                            }
                                            else
                                            {
                                                CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = 0;
                                                CurrentStatus.LastDryGatePreparation.TLEGTargetLatchedState = Enums.E_GateClosedPosition.Latched;
                                                CurrentStatus.LastDryGatePreparation.TLEGOpMode = Enums.E_TLElectricGateOpMode.ManualOn;
                                            }
                                        }
                                        else
                                        {
                                            CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = 0;
                                            if (DevicesElectricGateSetupModel.GateClosedPosition == Enums.E_GateClosedPosition.Open &&
                                                CurrentStatus.CurrentFlightMode != Fentenor.Enums.E_FlightMode.SpreadFlight)
                                            {
                                                CurrentStatus.LastDryGatePreparation.TLEGTargetLatchedState = Enums.E_GateClosedPosition.Latched;
                                            }
                                            else
                                            {
                                                CurrentStatus.LastDryGatePreparation.TLEGTargetLatchedState = DevicesElectricGateSetupModel.GateClosedPosition;
                                            }
                                            CurrentStatus.LastDryGatePreparation.TLEGOpMode = Enums.E_TLElectricGateOpMode.ManualOn;
                                        }
                                    }
                                    else
                                    {
                                        // Entering over-temperature gives the same closed command
                                        // as low speed: level 0, latched, ManualOn.
                                        CurrentStatus.TLElectricGateStatus.OverTempMode = true;
                                        CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = 0;
                                        CurrentStatus.LastDryGatePreparation.TLEGTargetLatchedState = Enums.E_GateClosedPosition.Latched;
                                        CurrentStatus.LastDryGatePreparation.TLEGOpMode = Enums.E_TLElectricGateOpMode.ManualOn;
                                    }
                                }
                            }
                        }
                    }
                }

                // Only the 5-inch gate and the two listed 7.5-inch gear ratios have a deadband
                // setting. Any other gate type or ratio keeps 0, so the disarm below then needs
                // the encoder strictly under LatchedEncoder.
                TLEGLatchDeadBand = 0.0d;
                switch (DevicesElectricGateSetupModel.GateType)
                {
                    case Enums.E_GateType.Gate_5:
                        TLEGLatchDeadBand = DevicesElectricGateSetupModel.LatchDeadband_5Inch.UserValue;
                        break;
                    case Enums.E_GateType.Gate_7_5:
                        switch (DevicesElectricGateSetupModel.GateGearRatio_7_5)
                        {
                            case Enums.E_7_5_GateGearRatio.Ratio_1_5_to_1:
                                TLEGLatchDeadBand = DevicesElectricGateSetupModel.LatchDeadband_7_5Inch_1_5_to_1_Gearing.UserValue;
                                break;
                            case Enums.E_7_5_GateGearRatio.Ratio_2_to_1:
                                TLEGLatchDeadBand = DevicesElectricGateSetupModel.LatchDeadband_7_5Inch_2_to_1_Gearing.UserValue;
                                break;
                        }
                        break;
                }

                // Cleared on every pass so it reflects only this call. When the prepared command
                // is closed, latched and ManualOn, and the encoder is already below LatchedEncoder
                // plus the deadband, the mode becomes Off. For example, with LatchedEncoder 100
                // and deadband 5, a reading of 103 switches off while 106 keeps driving.
                CurrentStatus.TLElectricGateStatus.InLatchDisarm = false;
                if (CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds == 0 &&
                    CurrentStatus.LastDryGatePreparation.TLEGTargetLatchedState == Fentenor.Enums.E_GateClosedPosition.Latched &&
                    CurrentStatus.LastDryGatePreparation.TLEGOpMode == Fentenor.Enums.E_TLElectricGateOpMode.ManualOn)
                {
                    if (CurrentStatus.TLElectricGateStatus.DryEncoderCurrent.UserValue < DevicesElectricGateSetupModel.LatchedEncoder.UserValue + TLEGLatchDeadBand)
                    {
                        CurrentStatus.LastDryGatePreparation.TLEGOpMode = Fentenor.Enums.E_TLElectricGateOpMode.Off;
                        CurrentStatus.TLElectricGateStatus.InLatchDisarm = true;
                    }
                }
            }

            // Writes a control log line in three cases: more than 30 seconds have passed since the
            // last one, any of target latched state, target level, mode or over-temperature mode
            // differs from the last logged value, or the derating mode changed. These compare
            // TLElectricGateStatus fields, not the prepared values written above. The LastTLEG
            // fields change only when a line is written.
            if (!((DateTime.UtcNow + Fentenor.Model.CurrentStatus.UTCOffset - LastTLEGLogTime).TotalSeconds <= 30 &&
                 LastTLEGLatchedState == CurrentStatus.TLElectricGateStatus.TargetLatchedState &&
                LastTLEGTargetGateLevel == CurrentStatus.TLElectricGateStatus.TargetGateLevel &&
                LastTLEGOpMode == CurrentStatus.TLElectricGateStatus.OpMode &&
                LastTLEGOverTempMode == CurrentStatus.TLElectricGateStatus.OverTempMode) ||
                LastTLEGReportedDeratingMode != CurrentStatus.TLElectricGateStatus.DeratingMode)
            {
                _loggingService.SaveStatusLog("TLEG", "Control", CurrentStatus.TLElectricGateStatus.TargetLatchedState.ToString(), CurrentStatus.TLElectricGateStatus.TargetGateLevel.ToString(), CurrentStatus.TLElectricGateStatus.OpMode.ToString(), CurrentStatus.TLElectricGateStatus.OverTempMode.ToString(), CurrentStatus.TLElectricGateStatus.DeratingMode.ToString());
                LastTLEGLogTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
                LastTLEGLatchedState = CurrentStatus.TLElectricGateStatus.TargetLatchedState;
                LastTLEGTargetGateLevel = CurrentStatus.TLElectricGateStatus.TargetGateLevel;
                LastTLEGOpMode = CurrentStatus.TLElectricGateStatus.OpMode;
                LastTLEGOverTempMode = CurrentStatus.TLElectricGateStatus.OverTempMode;
                LastTLEGReportedDeratingMode = CurrentStatus.TLElectricGateStatus.DeratingMode;
            }

        }
        /// <summary>
        /// Finds the smallest multiplier OS for which BaseSpeed divided by GateLevel, times OS,
        /// reaches MinESpeedKPH, and returns that speed with OS. OS steps by 1 in thirty-seconds
        /// mode and by 2 otherwise, so it stays even there. For example, BaseSpeed 100, GateLevel
        /// 20 and minimum 12 give 5, 10, 15, so OS 3 and speed 15; with ThirtySeconds false they
        /// give 10, 20, so OS 4 and speed 20.
        /// </summary>
        public (SLDouble EveryMappingSpeed, Int32 DryGateLevel32nd) GetDryGateEverySpeed(SLDouble BaseSpeed, Int32 GateLevel, Boolean ThirtySeconds, Double MinESpeedKPH)
        {
            // The constructed value is replaced on every path below; only the limits, unit type
            // and format settings carry through.
            SLDouble SpeedEVery = new SLDouble("Every Speed", 6.43737599997238, Enums.E_ValueUnitTypes.Speed, Enums.E_ValueLimitType.LowLimit, Enums.E_ValueLimitType.LowLimit, 32.1868799998619, 321.868799998619, 5.0, Enums.E_FormatSpecifiers.TwoDecimalPlaces, 20.0, 200.0, 5.0, Enums.E_FormatSpecifiers.TwoDecimalPlaces);
            Int32 rv = 1;

            // These guards keep the loops finite: with BaseSpeed above 1 and GateLevel above 0,
            // each step raises the speed by a positive amount until it reaches the positive
            // minimum.
            if (BaseSpeed.Value > 1 &&
                GateLevel > 0 &&
                MinESpeedKPH > 0)
            {
                if (ThirtySeconds)
                {
                    Double eSpeed = BaseSpeed.Value / GateLevel;
                    Int32 OS = 1;
                    while (eSpeed < MinESpeedKPH)
                    {
                        OS += 1;
                        eSpeed = (BaseSpeed.Value / GateLevel) * OS;
                    }
                    SpeedEVery.Value = eSpeed;
                    SpeedEVery.TextLabel = FractionalConversionClass.ThirtySecondValueToString(OS) + " Every Speed";
                    rv = OS;
                }
                else
                {

                    Double eSpeed = BaseSpeed.Value / GateLevel * 2;
                    Int32 OS = 2;
                    while (eSpeed < MinESpeedKPH)
                    {
                        OS += 2;
                        eSpeed = (BaseSpeed.Value / GateLevel) * OS;
                    }
                    SpeedEVery.Value = eSpeed;
                    SpeedEVery.TextLabel = FractionalConversionClass.ThirtySecondValueToString(OS) + " Every Speed";
                    rv = OS;
                }
            }
            else
            {
                // When any guard fails, no scaling is done. A zero base speed becomes 1, any other
                // value passes through unchanged (negatives and values up to 1 included), and the
                // multiplier is the smallest step for the mode.
                if (BaseSpeed.Value == 0.0)
                {
                    SpeedEVery.Value = 1;
                }
                else
                {
                    SpeedEVery.Value = BaseSpeed.Value;
                }

                if (ThirtySeconds)
                {
                    rv = 1;
                }
                else
                {
                    rv = 2;
                }
                SpeedEVery.TextLabel = FractionalConversionClass.ThirtySecondValueToString(rv) + " Every Speed";
            }

            return (SpeedEVery, rv);
        }
        /// <summary>
        /// Maps the IntelliFlow gate encoder reading to a sixteenth level using
        /// CalTableSixteenthsMin, whose entries are treated as the minimum encoder count for each
        /// index. Returns -2 for a missing table, -1 for the closed range, 0 for the open-position
        /// special case, and otherwise the highest index reached. Indexes 1 and 2 are read without
        /// a count check, so the table needs at least three entries.
        /// </summary>
        public Int32 GetDryGateLevelSixteenthFromEncoder()
        {

            Int32 encoder = CurrentStatus.IntelliFlowStatus.DryGateStatus.DryEncoderCurrent.Value;
            Int32 rv = -2;

            // Check for an invalid calibration table
            if (CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CalTableSixteenthsMin == null)
                return rv;

            // Check whether gate is in the closed position and in the closed range
            if (CurrentStatus.IntelliFlowStatus.GateSettings.GateClosedPosition == Fentenor.Enums.E_GateClosedPosition.Closed)
            {
                // For a Closed closed position, readings from 0 up to the start of index 2 count
                // as closed. A negative reading skips this test and goes to the scan below.
                if (encoder >= 0 && encoder < CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CalTableSixteenthsMin[2])
                    return -1;
            }
            else
            {
                // With an Open closed position, readings from 0 to below table[1] are closed, and
                // anything else below table[2], negatives included, reports level 0.
                if(encoder >= 0 && encoder < CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CalTableSixteenthsMin[1])
                    // Special case
                    return -1;
                if (encoder < CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CalTableSixteenthsMin[2])
                    // Special case
                    return 0;
            }

            // Either the gate is in the open position or the encoder wasn't in the closed range
            // Run through the rest of the range
            for (Int32 sixteenth = 2; sixteenth < CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CalTableSixteenthsMin.Count; ++sixteenth)
            {
                // The scan assumes ascending entries: it keeps the last index whose minimum the
                // reading reaches and stops at the first entry above it. For entries 100, 150, 200
                // and 260 at indexes 2 to 5, a reading of 210 gives 4. A reading below index 2
                // reaches this scan only when it is negative in Closed mode, and then leaves -2.
                if (encoder >= CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CalTableSixteenthsMin[sixteenth])
                    rv = sixteenth;
                else
                    break;
            }

            return rv;
        }
        /// <summary>
        /// Same mapping as the sixteenth version, but for the TL electric gate: it reads the
        /// encoder's UserValue as a double against CalTableThirtySecondsMin. A missing table also
        /// requests a calibration table renewal before returning -2, so the latch-and-reset check
        /// keeps seeing a negative level until a table exists.
        /// </summary>
        public Int32 GetElectricDryGateLevelThirtySecondFromEncoder()
        {

            Double encoder = CurrentStatus.TLElectricGateStatus.DryEncoderCurrent.UserValue;
            Int32 rv = -2;

            if (CurrentStatus.TLElectricGateStatus.CalTableThirtySecondsMin == null)
            {
                CurrentStatus.DoActions.TLElectricGateCalRenewTable.SetActionNeeded();
                return rv;
            }

            // Check whether gate is in the closed position and in the closed range
            if (DevicesElectricGateSetupModel.GateClosedPosition == Fentenor.Enums.E_GateClosedPosition.Closed)
            {
                if (encoder >= 0 && encoder < CurrentStatus.TLElectricGateStatus.CalTableThirtySecondsMin[2])
                    return -1;
            }
            else
            {
                if (encoder >= 0 && encoder < CurrentStatus.TLElectricGateStatus.CalTableThirtySecondsMin[1])
                    // Special case
                    return -1;
                if (encoder < CurrentStatus.TLElectricGateStatus.CalTableThirtySecondsMin[2])
                    // Special case
                    return 0;
            }

            // Either the gate is in the open position or the encoder wasn't in the closed range
            // Run through the rest of the range
            for (Int32 thirtysecond = 2; thirtysecond < CurrentStatus.TLElectricGateStatus.CalTableThirtySecondsMin.Count; ++thirtysecond)
            {
                if (encoder >= CurrentStatus.TLElectricGateStatus.CalTableThirtySecondsMin[thirtysecond])
                    rv = thirtysecond;
                else
                    break;
            }

            return rv;
        }

        /// <summary>
        /// Replaces the hopper model, flags it as changed, then starts a save that is not awaited,
        /// so the call returns before the data is written. While SavingHopperModel is still set by
        /// an earlier save, this call does not start another one.
        /// </summary>
        public void ApplicationHopperChange(ApplicationHopperModel data, Boolean saveData)
        {
            try
            {
                ApplicationHopperModel = data;
                CurrentStatus.ModelChanges.ApplicationHopper.SetModelChanged();
                if (saveData && !SavingHopperModel)
                    SaveHopperModelAsync(data);
            }
            catch (Exception ex)
            {
                // Failures are logged with the offset timestamp and the model's ToString text, and
                // are not rethrown to the caller.
                _loggingService.LogMessage = string.Format("{0} : Failed  : HopperChange [{1}].", (DateTime.UtcNow + Fentenor.Model.CurrentStatus.UTCOffset), data);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", _loggingService.LogMessage, ex.ToString());
                _loggingService.SaveLogFile();
            }
        }
        /// <summary>
        /// Swaps in the single-profile model and clears any manual trim so the new profile starts
        /// without the previous trim offset. It then optionally saves synchronously, and only after
        /// that flags the change. A save that throws skips the change flag and is logged instead.
        /// </summary>
        public void ApplicationDryGateSingleProfilesChange(ApplicationDryGateSingleProfileModel data, Boolean saveData)
        {
            try
            {
                ApplicationDryGateSingleProfileModel = data;

                ResetTLEGManualTrim();

                if (saveData)
                    _falconDataService.SaveDryGateSingleProfiles(data);

                CurrentStatus.ModelChanges.ApplicationDryGateSingleProfile.SetModelChanged();
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : ApplicationDryGateSingleProfilesChange [{1}].", (DateTime.UtcNow + Fentenor.Model.CurrentStatus.UTCOffset), data);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", _loggingService.LogMessage, ex.ToString());
                _loggingService.SaveLogFile();
            }
        }

        /// <summary>
        /// Trim is zeroed only in dry rate reduction with the manual-trim controller. In other
        /// modes ManualTrimSteps is left as it is even if nonzero, and it still feeds the level sum
        /// in the preparation step.
        /// </summary>
        public void ResetTLEGManualTrim()
        {
            if (ApplicationFlowControlModel.FlowMode == Enums.E_FlowMode.DryRateReduction &&
                ApplicationFlowControlDryGateModel.FlowControllerDryGate == Enums.E_FlowController.TLElectricGateManualTrim &&
                CurrentStatus.TLElectricGateStatus.ManualTrimSteps != 0)
            {
                CurrentStatus.TLElectricGateStatus.ManualTrimSteps = 0;
            }
        }
        /// <summary>
        /// Holds SavingHopperModel set for the whole run, waits 0.2 s and then saves. The finally
        /// block clears the flag even after a failure, so later hopper changes can start a save
        /// again. ConfigureAwait(false) lets the save continue after the delay without returning to
        /// the caller's context.
        /// </summary>
        async private Task SaveHopperModelAsync(ApplicationHopperModel data)
        {
            int startTime = 0;
            // loopCall takes callSHMA before it is incremented, so the start and stop log entries
            // of one run share the same number.
            int loopCall = callSHMA;
            try
            {
                SavingHopperModel = true;
                if (Fentenor.Model.CurrentStatus.TemporaryLogAll)
                {
                    callSHMA++;
                    LoggingService.StartThreadLog(out startTime, loopCall, "SaveHopperModelAsync", CODE_FILE, true);
                }
                await Task.Delay(TimeSpan.FromSeconds(0.2)).ConfigureAwait(false);

                _falconDataService.SaveHopper(data);
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : SaveHopperModelAsync [{1}].", (DateTime.UtcNow + Fentenor.Model.CurrentStatus.UTCOffset), data);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", _loggingService.LogMessage, ex.ToString());
                _loggingService.SaveLogFile();
            }
            finally
            {
                // The stop entry is written when logging is on or a start time was recorded,
                // matching the start entry written above.
                if (Fentenor.Model.CurrentStatus.TemporaryLogAll || startTime != 0)
                    LoggingService.StopThreadLog(startTime, loopCall, "SaveHopperModelAsync", CODE_FILE, true);

                SavingHopperModel = false;
            }
        }
        /// <summary>
        /// Unlike the hopper change, this save runs synchronously, and the log file is written in
        /// finally, so a success or failure line is saved either way. A failed save skips the
        /// change flag.
        /// </summary>
        public void ApplicationBoomDispersalChange(ApplicationBoomDispersalModel data, Boolean saveData)
        {
            try
            {
                ApplicationBoomDispersalModel = data;
                if (saveData)
                    _falconDataService.SaveBoomDispersal(data);

                CurrentStatus.ModelChanges.ApplicationBoomDispersal.SetModelChanged();
                _loggingService.LogMessage = string.Format("{0} : Success  : BoomDispersalChange [{1}].", (DateTime.UtcNow + Fentenor.Model.CurrentStatus.UTCOffset), data);
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : BoomDispersalChange [{1}].", (DateTime.UtcNow + Fentenor.Model.CurrentStatus.UTCOffset), data);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", _loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        /// <summary>
        /// Returns a new percentage value: the boom calculation's total flow reduction when the
        /// active boom is valve-controlled and the latest result is Good, otherwise 0. HasBoom is
        /// tested first, and &amp;&amp; short-circuits, so ActiveBoom is called only when a boom
        /// exists.
        /// </summary>
        public SLDouble GetActualPercentFlowReduction()
        {
            SLDouble pFlowReduction = new SLDouble(
              TranslationSource.Instance["EngineModel_Name_FlowReductionTotal"],
              0.0,
              Enums.E_ValueUnitTypes.Percent,
              Enums.E_ValueLimitType.LowLimit,
              Enums.E_ValueLimitType.LowLimit,
              0.0,
              100.0,
              1.0,
              Fentenor.Enums.E_FormatSpecifiers.TwoDecimalPlaces);

            if (DevicesBoomsModel.HasBoom() && 
                DevicesBoomsModel.ActiveBoom().BoomControl == Fentenor.Enums.E_BoomControl.BoomValves &&
                BoomControlInputCalculationResult != null &&
                BoomControlInputCalculationResult.Status == Fentenor.Enums.E_EngineResultStatus.Good)
            {
                // The cast relies on ResultData holding BoomCalculationResults whenever the status
                // is Good.
                BoomCalculationResults bcr = (BoomCalculationResults)BoomControlInputCalculationResult.ResultData;
                pFlowReduction.Value = bcr.FlowReductionPercentTotal.Value;
            }
            else
            {
                pFlowReduction.Value = 0.0;
            }

            return pFlowReduction;
        }
        /// <summary>
        /// Chooses the swath width by flow mode, and a Flex pattern with a set width always uses
        /// the current swathing width. Otherwise, dry rate reduction returns the value held in
        /// LastDryGatePreparation.SwathWidth instead of the one built here. Flow modes not listed
        /// return the constructor's default.
        /// </summary>
        public SLDouble GetActualSwathWidth(Boolean IgnoreBoomValves = false)
        {
            SLDouble pSwathWidth = new SLDouble(
              TranslationSource.Instance["Enum_Info_SwathWidth"],
              22.86000000009144,
              Enums.E_ValueUnitTypes.Distance,
              Enums.E_ValueLimitType.HighLimit,
              Enums.E_ValueLimitType.LowLimit,
              0.0d,
              10000.0d,
              10.0d,
              Enums.E_FormatSpecifiers.Decimal_0,
              0.0d,
              330000.0d,
              10.0d,
              Enums.E_FormatSpecifiers.TwoDecimalPlaces);


            if (ApplicationFlowControlModel.FlowMode is Fentenor.Enums.E_FlowMode.DryRateReduction)
            {
                if (CurrentStatus.Swathing.CurrentPattern == Enums.E_PatternType.Flex)
                {
                    if (CurrentStatus.Swathing.FlexSwathWidthSet)
                    {
                        pSwathWidth.Value = CurrentStatus.Swathing.SwathWidth.Value;
                    }
                    else
                    {
                        return CurrentStatus.LastDryGatePreparation.SwathWidth;
                    }
                }
                else
                {
                    return CurrentStatus.LastDryGatePreparation.SwathWidth;
                }
            }
            else if (ApplicationFlowControlModel.FlowMode is Fentenor.Enums.E_FlowMode.LiquidRateReduction)
            {
                if (CurrentStatus.Swathing.CurrentPattern == Enums.E_PatternType.Flex)
                {
                    if (CurrentStatus.Swathing.FlexSwathWidthSet)
                    {
                        pSwathWidth.Value = CurrentStatus.Swathing.SwathWidth.Value;
                    }
                    else
                    {
                        pSwathWidth.Value = PatternSwathSwathModel.LiquidSwathWidth.Value;
                    }
                }
                else if (!IgnoreBoomValves &&
                    DevicesBoomsModel.HasBoom() &&
                    DevicesBoomsModel.ActiveBoom().BoomControl == Fentenor.Enums.E_BoomControl.BoomValves &&
                    BoomControlInputCalculationResult != null &&
                    BoomControlInputCalculationResult.Status == Fentenor.Enums.E_EngineResultStatus.Good)
                {
                    BoomCalculationResults bcr = (BoomCalculationResults)BoomControlInputCalculationResult.ResultData;

                    // With IgnoreBoomValves false and a good valve result, the liquid width is
                    // reduced by the total swath reduction. For example, a width of 30 less a
                    // reduction of 6 gives 24.
                    pSwathWidth.Value = PatternSwathSwathModel.LiquidSwathWidth.Value - bcr.SwathReductionTotal.Value;
                }
                else
                {
                    pSwathWidth.Value = PatternSwathSwathModel.LiquidSwathWidth.Value;
                }
            }
            else if (ApplicationFlowControlModel.FlowMode is Fentenor.Enums.E_FlowMode.DryGate)
            {
                if (CurrentStatus.Swathing.CurrentPattern == Enums.E_PatternType.Flex)
                {
                    if (CurrentStatus.Swathing.FlexSwathWidthSet)
                    {
                        pSwathWidth.Value = CurrentStatus.Swathing.SwathWidth.Value;
                    }
                    else
                    {
                        pSwathWidth.Value = PatternSwathSwathModel.DryMeteredSwathWidth.Value;
                    }
                }
                else
                {
                    pSwathWidth.Value = PatternSwathSwathModel.DryMeteredSwathWidth.Value;
                }
            }
            else if (ApplicationFlowControlModel.FlowMode is Fentenor.Enums.E_FlowMode.Fire)
            {
                if (CurrentStatus.Swathing.CurrentPattern == Enums.E_PatternType.Flex)
                {
                    if (CurrentStatus.Swathing.FlexSwathWidthSet)
                    {
                        pSwathWidth.Value = CurrentStatus.Swathing.SwathWidth.Value;
                    }
                    else
                    {
                        pSwathWidth.Value = PatternSwathSwathModel.FireSwathWidth.Value;
                    }
                }
                else
                {
                    pSwathWidth.Value = PatternSwathSwathModel.FireSwathWidth.Value;
                }
            }

            return pSwathWidth;
        }
        /// <summary>
        /// The shift is nonzero only for liquid rate reduction outside a Flex pattern with a good,
        /// valve-controlled boom result; every other case returns 0.
        /// </summary>
        public SLDouble GetSwathCenterlineShift()
        {
            SLDouble pSwathShift = new SLDouble(
              TranslationSource.Instance["EngineModel_Name_SwathShift"],
              0.0,
              Enums.E_ValueUnitTypes.Distance,
              Enums.E_ValueLimitType.LowLimit,
              Enums.E_ValueLimitType.LowLimit,
              0.0,
              1000.0,
              5.0,
              Fentenor.Enums.E_FormatSpecifiers.TwoDecimalPlaces,
              0.0,
              500.0,
              1.0,
              Fentenor.Enums.E_FormatSpecifiers.TwoDecimalPlaces);

            if (ApplicationFlowControlModel.FlowMode is Fentenor.Enums.E_FlowMode.LiquidRateReduction &&
                !(CurrentStatus.Swathing.CurrentPattern == Enums.E_PatternType.Flex))
            {
                if (DevicesBoomsModel.HasBoom() &&
                    DevicesBoomsModel.ActiveBoom().BoomControl == Fentenor.Enums.E_BoomControl.BoomValves &&
                    BoomControlInputCalculationResult != null &&
                    BoomControlInputCalculationResult.Status == Fentenor.Enums.E_EngineResultStatus.Good)
                {
                    BoomCalculationResults bcr = (BoomCalculationResults)BoomControlInputCalculationResult.ResultData;
                    pSwathShift.Value = bcr.SwathShift.Value;
                }
                else
                {
                    pSwathShift.Value = 0.0;
                }
            }
            else
            {
                pSwathShift.Value = 0.0;
            }

            return pSwathShift;
        }
        /// <summary>
        /// Turns the signed shift into a magnitude with a direction label. A negative shift such as
        /// -3 becomes 3 with the left label, a positive one keeps its value with the right label,
        /// and zero keeps the default label. The right-hand check calls GetSwathCenterlineShift
        /// again instead of reusing the first result.
        /// </summary>
        public SLDouble GetSwathCenterlineShiftCorrectedText()
        {
            SLDouble pSwathShift = GetSwathCenterlineShift();
            if (pSwathShift.Value < 0.0)
            {
                pSwathShift.Value = -1.0 * pSwathShift.Value;
                pSwathShift.TextLabel = TranslationSource.Instance["EngineModel_Name_SwathShiftLeft"];
            }
            else if (GetSwathCenterlineShift().Value != 0.0)
            {
                pSwathShift.TextLabel = TranslationSource.Instance["EngineModel_Name_SwathShiftRight"];
            }

            return pSwathShift;
        }
    }
}
