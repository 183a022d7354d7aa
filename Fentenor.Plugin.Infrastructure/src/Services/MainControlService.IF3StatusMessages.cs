/*
 * Decodes raw CAN payloads from the flow controller, plus one Falcon input-state frame, into
 * status values, and exports job log files. Most handlers turn big-endian byte fields and bit
 * flags into values, either on a new IntelliFlowStatus or directly on
 * CurrentStatus.IntelliFlowStatus, then pass the result to the matching
 * CurrentStatus.StatusChanges entry through SetStatusChange. The hardware-profile handlers call
 * FlowControlRequestHardwareProfile.MaybeGotoNext with 0 (hardware version), 1 (manufacture date),
 * 2 (serial number) and 3 (firmware), and the uptime handler disables that profile. The
 * gate-calibration handler passes 0 to 4 to its own profile. Heartbeat and alive messages raise
 * the CAN_Decode action, the heartbeat only while the stored status has no key. The public members
 * hold export state and copy log files from the app's Files/LogDataExport folder to a chosen path,
 * logging failures instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Fentenor.Model;
using Fentenor.Enums;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Prism.Events;
using Fentenor.Plugin.Infrastructure.Events;

namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class MainControlService : IMainControlService
    {
        #region Private Methods
        /// <summary>
        /// Handles the five-part gate calibration health reply: data[0] selects which part this
        /// frame carries, and data[1..5] hold its values. Each part writes straight into
        /// CurrentStatus.IntelliFlowStatus.GateCalibrationHealth and passes its own index, 0
        /// through 4, to the calibration-health profile's MaybeGotoNext. An unrecognised selector
        /// falls to default and changes nothing.
        /// </summary>
        private void ReceiveIF3DryGateCalibrationHealth(byte[] data)
        {
            switch ((E_CANCalibrationHealthFromFlowController)data[0])
            {
                case E_CANCalibrationHealthFromFlowController.TimeToTargetMeanMedian:
                    // Two bytes form one big-endian unsigned 16-bit value with the high byte
                    // first: data[1]=0x01 and data[2]=0x2C give 256 + 44 = 300. The same pattern
                    // repeats for every pair in this switch.
                    CurrentStatus.IntelliFlowStatus.GateCalibrationHealth.TimeToTargetMean.Value = (data[1] << 8 & 0xff00) | (data[2] & 0xff);
                    CurrentStatus.IntelliFlowStatus.GateCalibrationHealth.TimeToTargetMedian.Value = (data[3] << 8 & 0xff00) | (data[4] & 0xff);
                    _canMessageService.FlowControlRequestGateCalibrationHealthProfile.MaybeGotoNext(0);
                    break;
                case E_CANCalibrationHealthFromFlowController.TimeToTargetMinMax:
                    CurrentStatus.IntelliFlowStatus.GateCalibrationHealth.TimeToTargetMin.Value = (data[1] << 8 & 0xff00) | (data[2] & 0xff);
                    CurrentStatus.IntelliFlowStatus.GateCalibrationHealth.TimeToTargetMax.Value = (data[3] << 8 & 0xff00) | (data[4] & 0xff);
                    _canMessageService.FlowControlRequestGateCalibrationHealthProfile.MaybeGotoNext(1);
                    break;
                case E_CANCalibrationHealthFromFlowController.Overshoots:
                    // Overshoot counts are single bytes, so each ranges from 0 to 255.
                    CurrentStatus.IntelliFlowStatus.GateCalibrationHealth.NumOvershootMean.Value = data[1];
                    CurrentStatus.IntelliFlowStatus.GateCalibrationHealth.NumOvershootMedian.Value = data[2];
                    CurrentStatus.IntelliFlowStatus.GateCalibrationHealth.NumOvershootMin.Value = data[3];
                    CurrentStatus.IntelliFlowStatus.GateCalibrationHealth.NumOvershootMax.Value = data[4];
                    // The raw byte is halved as a double, so 7 becomes 3.5 rather than truncating
                    // to 3.
                    CurrentStatus.IntelliFlowStatus.GateCalibrationHealth.StepTestsWithZeroOvershoots.Value = (double)data[5] / 2;
                    _canMessageService.FlowControlRequestGateCalibrationHealthProfile.MaybeGotoNext(2);
                    break;
                case E_CANCalibrationHealthFromFlowController.MaxOvershootMeanMedian:
                    CurrentStatus.IntelliFlowStatus.GateCalibrationHealth.MaxOvershootMeanThirtySeconds = (data[1] << 8 & 0xff00) | (data[2] & 0xff);
                    CurrentStatus.IntelliFlowStatus.GateCalibrationHealth.MaxOvershootMedianThirtySeconds = (data[3] << 8 & 0xff00) | (data[4] & 0xff);
                    _canMessageService.FlowControlRequestGateCalibrationHealthProfile.MaybeGotoNext(3);
                    break;
                case E_CANCalibrationHealthFromFlowController.MaxOvershootMinMax:
                    CurrentStatus.IntelliFlowStatus.GateCalibrationHealth.MaxOvershootMinThirtySeconds = (data[1] << 8 & 0xff00) | (data[2] & 0xff);
                    CurrentStatus.IntelliFlowStatus.GateCalibrationHealth.MaxOvershootMaxThirtySeconds = (data[3] << 8 & 0xff00) | (data[4] & 0xff);
                    // Only this last part raises the status change, so listeners are notified once
                    // per set. The values from the other parts are whatever their frames last
                    // stored.
                    CurrentStatus.StatusChanges.IntelliFlowDryGateCalHealth.SetStatusChange();
                    _canMessageService.FlowControlRequestGateCalibrationHealthProfile.MaybeGotoNext(4);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The single-value handlers that follow (standard deviations, pressures, cumulative
        /// turbine pulses) receive numbers that are already decoded and forward them unchanged to
        /// their matching status change.
        /// </summary>
        private void ReceiveIF3PrimaryMaxStandardDeviation(double stdDev)
        {
            CurrentStatus.StatusChanges.IntelliFlowPrimaryMaxStandardDeviation.SetStatusChange(stdDev);
        }

        private void ReceiveIF3DualMaxStandardDeviation(double stdDev)
        {
            CurrentStatus.StatusChanges.IntelliFlowDualMaxStandardDeviation.SetStatusChange(stdDev);
        }

        private void ReceiveIF3PrimaryPressure(double pressure)
        {
            CurrentStatus.StatusChanges.IntelliFlowPrimaryPressure.SetStatusChange(pressure);
        }

        private void ReceiveIF3DualPressure(double pressure)
        {
            CurrentStatus.StatusChanges.IntelliFlowDualPressure.SetStatusChange(pressure);
        }

        private void ReceiveIF3PrimaryCumTurbinePulses(uint count)
        {
            CurrentStatus.StatusChanges.IntelliFlowPrimaryCumTurbinePulses.SetStatusChange(count);
        }

        private void ReceiveIF3DualCumTurbinePulses(uint count)
        {
            CurrentStatus.StatusChanges.IntelliFlowDualCumTurbinePulses.SetStatusChange(count);
        }

        private void ReceiveIF3HopperCumTurbinePulses(uint count)
        {
            CurrentStatus.StatusChanges.IntelliFlowHopperCumTurbinePulses.SetStatusChange(count);
        }

        /// <summary>
        /// Bits of the boom state byte set the primary and dual pressure switches and bypass flags
        /// on a fresh status object. Fields not set here keep their defaults, and bit 0x02 and the
        /// bits above 0x10 are not read.
        /// </summary>
        private void ReceiveIF3BoomState(byte state)
        {
            IntelliFlowStatus status = new IntelliFlowStatus();
            status.PrimaryLiquidStatus.PrimaryBoomPressureSwitch = (state & 0x01) > 0;
            // The bypass flags are inverted relative to the switches and become true when their
            // bit is clear. So state 0x00 reports both bypasses on and neither pressure switch.
            status.PrimaryLiquidStatus.PrimaryBoomBypassDuringApplicationDetected = (state & 0x04) == 0;
            status.DualLiquidStatus.DualBoomPressureSwitch = (state & 0x08) > 0;
            status.DualLiquidStatus.DualBoomBypass = (state & 0x10) == 0;
            CurrentStatus.StatusChanges.IntelliFlowBoomState.SetStatusChange(status);
        }
        /// <summary>
        /// Decodes two big-endian unsigned 32-bit rates from eight bytes: the flow rate from
        /// data[0..3] and the applied rate from data[4..7], each divided by 10000. The primary
        /// handler below uses the same layout.
        /// </summary>
        private void ReceiveIF3DualRates(byte[] data)
        {
            IntelliFlowStatus status = new IntelliFlowStatus();
            // Each masked term places one byte. The masks keep the result correct even though
            // data[0] << 24 is a negative int when data[0] is 0x80 or more. Bytes 00 01 86 A0 give
            // 100000, which is stored as 10.0.
            UInt32 value = (UInt32)(data[0] << 24 & 0xff000000) | (UInt32)(data[1] << 16 & 0x00ff0000) | (UInt32)(data[2] << 8 & 0x0000ff00) | (UInt32)(data[3] & 0x000000ff);
            status.DualLiquidStatus.DualFlowRate.Value = value / 10000.0;
            value = (UInt32)(data[4] << 24 & 0xff000000) | (UInt32)(data[5] << 16 & 0x00ff0000) | (UInt32)(data[6] << 8 & 0x0000ff00) | (UInt32)(data[7] & 0x000000ff);
            status.DualLiquidStatus.DualAppliedRate.Value = value / 10000.0;
            CurrentStatus.StatusChanges.IntelliFlowDualRates.SetStatusChange(status);
        }

        private void ReceiveIF3PrimaryRates(byte[] data)
        {
            IntelliFlowStatus status = new IntelliFlowStatus();
            UInt32 value = (UInt32)(data[0] << 24 & 0xff000000) | (UInt32)(data[1] << 16 & 0x00ff0000) | (UInt32)(data[2] << 8 & 0x0000ff00) | (UInt32)(data[3] & 0x000000ff);
            status.PrimaryLiquidStatus.PrimaryFlowRate.Value = value / 10000.0;
            value = (UInt32)(data[4] << 24 & 0xff000000) | (UInt32)(data[5] << 16 & 0x00ff0000) | (UInt32)(data[6] << 8 & 0x0000ff00) | (UInt32)(data[7] & 0x000000ff);
            status.PrimaryLiquidStatus.PrimaryAppliedRate.Value = value / 10000.0;
            CurrentStatus.StatusChanges.IntelliFlowPrimaryRates.SetStatusChange(status);
        }

        /// <summary>
        /// Encoder counts arrive as uint and are cast to int before publishing. The primary, dual
        /// and dry handlers differ only in which status change they feed.
        /// </summary>
        private void ReceiveIF3DualEncoder(uint encoder)
        {
            CurrentStatus.StatusChanges.IntelliFlowDualEncoder.SetStatusChange((int)encoder);
        }

        private void ReceiveIF3DryEncoder(uint encoder)
        {
            CurrentStatus.StatusChanges.IntelliFlowDryEncoder.SetStatusChange((int)encoder);
        }

        private void ReceiveIF3PrimaryEncoder(uint encoder)
        {
            CurrentStatus.StatusChanges.IntelliFlowPrimayEncoder.SetStatusChange((int)encoder);
        }

        /// <summary>
        /// The trim percentage is widened from float to double, whereas the dry trim carries
        /// integer steps.
        /// </summary>
        private void ReceiveIF3PrimaryTrimUpdate(float trimpercent)
        {
            CurrentStatus.StatusChanges.IntelliFlowPrimaryTrimUpdate.SetStatusChange((double)trimpercent);
        }

        private void ReceiveIF3DualTrimUpdate(float trimpercent)
        {
            CurrentStatus.StatusChanges.IntelliFlowDualTrimUpdate.SetStatusChange((double)trimpercent);
        }

        private void ReceiveIF3DryTrimUpdate(int steps)
        {
            CurrentStatus.StatusChanges.IntelliFlowDryTrimUpdate.SetStatusChange(steps);
        }

        /// <summary>
        /// Trim and GPS gate arrive in one frame here: data[1] feeds the same dry trim status
        /// change as ReceiveIF3DryTrimUpdate, and data[2] feeds the GPS gate update. data[0] is not
        /// read.
        /// </summary>
        private void ReceiveIF3DryTrimAndGPSUpdate(byte[] data)
        {
            CurrentStatus.StatusChanges.IntelliFlowDryTrimUpdate.SetStatusChange(data[1]);
            CurrentStatus.StatusChanges.IntelliFlowDryGPSGateUpdate.SetStatusChange(data[2]);
        }
                                    
        /// <summary>
        /// Frames that are not exactly seven bytes are dropped without publishing anything.
        /// </summary>
        private void ReceiveIF3Warnings(byte[] data)
        {
            if (data.Length != 7)
                return;

            // Warnings are collected in byte order 3, 2, 1, 4, 6, 5, and within each byte from bit
            // 0 upward, so the list order follows that scan. data[0] is not read.
            List<E_IF_Warnings> warnings = new List<E_IF_Warnings>();
            
            if ((data[3] & 0x01) > 0) warnings.Add(E_IF_Warnings.PrimaryDischargeSensorProblems);
            if ((data[3] & 0x02) > 0) warnings.Add(E_IF_Warnings.DualDischargeSensorProblems);
            if ((data[3] & 0x04) > 0) warnings.Add(E_IF_Warnings.PrimaryInlineFilterRestriction);
            if ((data[3] & 0x08) > 0) warnings.Add(E_IF_Warnings.DualInlineFilterRestriction);
            if ((data[3] & 0x10) > 0) warnings.Add(E_IF_Warnings.PrimaryTurbineSensorProblems);
            if ((data[3] & 0x20) > 0) warnings.Add(E_IF_Warnings.DualTurbineSensorProblems);
            if ((data[3] & 0x40) > 0) warnings.Add(E_IF_Warnings.DryTurbineSensorProblems);
            if ((data[3] & 0x80) > 0) warnings.Add(E_IF_Warnings.DryEncoderError);

            if ((data[2] & 0x01) > 0) warnings.Add(E_IF_Warnings.PrimaryTrimTargetNotAchieved);
            if ((data[2] & 0x02) > 0) warnings.Add(E_IF_Warnings.DualTrimTargetNotAchieved);
            if ((data[2] & 0x04) > 0) warnings.Add(E_IF_Warnings.TroubleseekingOptimalDryDynamicGain);
            if ((data[2] & 0x08) > 0) warnings.Add(E_IF_Warnings.DryGateCalibrationFailure);
            if ((data[2] & 0x10) > 0) warnings.Add(E_IF_Warnings.VehicleINVALIDGPS);
            if ((data[2] & 0x20) > 0) warnings.Add(E_IF_Warnings.GateFrozenInPlace);
            if ((data[2] & 0x40) > 0) warnings.Add(E_IF_Warnings.PrimaryVariableRateNotEnabled);
            if ((data[2] & 0x80) > 0) warnings.Add(E_IF_Warnings.DualVariableRateNotEnabled);

            // Byte 1 uses only bits 0 through 5, so 0x40 and 0x80 are ignored.
            if ((data[1] & 0x01) > 0) warnings.Add(E_IF_Warnings.PrimaryOffRateForTooLong);
            if ((data[1] & 0x02) > 0) warnings.Add(E_IF_Warnings.DualOffRateForTooLong);
            if ((data[1] & 0x04) > 0) warnings.Add(E_IF_Warnings.DryOffRateForTooLong);
            if ((data[1] & 0x08) > 0) warnings.Add(E_IF_Warnings.PrimaryRateLowerThanMinAchievableRate);
            if ((data[1] & 0x10) > 0) warnings.Add(E_IF_Warnings.DualRateLowerThanMinAchievableRate);
            if ((data[1] & 0x20) > 0) warnings.Add(E_IF_Warnings.SpeedLowerThanMinforValidRate);

            // Byte 4 uses only its low four bits.
            if ((data[4] & 0x01) > 0) warnings.Add(E_IF_Warnings.AllHoppersEmptyPrimaryFlowEnabled);
            if ((data[4] & 0x02) > 0) warnings.Add(E_IF_Warnings.LTEHopperEmptyPrimaryFlowEnabled);
            if ((data[4] & 0x04) > 0) warnings.Add(E_IF_Warnings.AllHoppersEmptyDualFlowEnabled);
            if ((data[4] & 0x08) > 0) warnings.Add(E_IF_Warnings.LTEHopperEmptyDualFlowEnabled);

            if ((data[6] & 0x01) > 0) warnings.Add(E_IF_Warnings.VR1MinRateLowForTooLong);
            if ((data[6] & 0x02) > 0) warnings.Add(E_IF_Warnings.VR2MinRateLowForTooLong);
            if ((data[6] & 0x04) > 0) warnings.Add(E_IF_Warnings.Primary2OffRateForTooLong);
            if ((data[6] & 0x08) > 0) warnings.Add(E_IF_Warnings.Dual2OffRateForTooLong);
            if ((data[6] & 0x10) > 0) warnings.Add(E_IF_Warnings.Primary2RateLowerThanMinAchievableRate);
            if ((data[6] & 0x20) > 0) warnings.Add(E_IF_Warnings.Dual2RateLowerThanMinAchievableRate);
            if ((data[6] & 0x40) > 0) warnings.Add(E_IF_Warnings.Clutch1SwitchStuckClosed);
            if ((data[6] & 0x80) > 0) warnings.Add(E_IF_Warnings.Clutch2SwitchStuckClosed);

            // Byte 5 uses bits 0 through 5 only.
            if ((data[5] & 0x01) > 0) warnings.Add(E_IF_Warnings.HopperEmptyPrimaryFlowEnabled);
            if ((data[5] & 0x02) > 0) warnings.Add(E_IF_Warnings.HopperEmptyPrimary2FlowEnabled);
            if ((data[5] & 0x04) > 0) warnings.Add(E_IF_Warnings.HopperEmptyDualFlowEnabled);
            if ((data[5] & 0x08) > 0) warnings.Add(E_IF_Warnings.HopperEmptyDual2FlowEnabled);
            if ((data[5] & 0x10) > 0) warnings.Add(E_IF_Warnings.Clutch1TimeoutforReadback);
            if ((data[5] & 0x20) > 0) warnings.Add(E_IF_Warnings.Clutch2TimeoutforReadback);
            
            // The list is published even when it is empty, so a frame with no flag bits set still
            // raises the status change with zero warnings.
            CurrentStatus.StatusChanges.IntelliFlowWarnings.SetStatusChange(warnings);
        }

        /// <summary>
        /// Expects seven bytes: a 16-bit big-endian error count in data[1..2] and a 32-bit
        /// big-endian message count in data[3..6]. data[0] is not read.
        /// </summary>
        private void ReceiveIF3CANStats(byte[] data)
        {
            if (data.Length != 7)
                return;

            IntelliFlowStatus status = new IntelliFlowStatus();
            
            // Bytes 0x01 and 0x02 give 1*256 + 2 = 258 errors.
            status.CANErrors = data[1] * 256 + data[2];
            status.CANMessages = (((UInt32)data[3]) << 24) + (((UInt32)data[4]) << 16) + (((UInt32)data[5]) << 8) + data[6];
            // The counts are written to the status log before the status change is raised.
            _loggingService.SaveStatusLog("IF3", "CAN Stats", status.CANErrors.ToString(), status.CANMessages.ToString());
            CurrentStatus.StatusChanges.IntelliFlowCANStats.SetStatusChange(status);
        }

        /// <summary>
        /// Reads a seven-byte diagnostics frame. Temperature is one raw byte, the two voltages are
        /// big-endian 16-bit values in tenths, and data[6] is the machine state.
        /// </summary>
        private void ReceiveIF3Diagnostics(byte[] data)
        {
            if (data.Length != 7)
                return;

            IntelliFlowStatus status = new IntelliFlowStatus();

            status.Temperature.Value = data[1];
            // Bytes 0x00 and 0x7B give 123, which is stored as 12.3.
            status.AircraftVoltage.Value = (data[2] * 256 + data[3]) / 10.0;
            status.UBVoltage.Value = (data[4] * 256 + data[5]) / 10.0;
            // The byte is cast directly, so a value with no matching enum member is kept as a bare
            // number.
            status.MachineState = (E_IF_Machine_State)data[6];

            CurrentStatus.StatusChanges.IntelliFlowDiagnostics.SetStatusChange(status);
        }

        /// <summary>
        /// Reads a four-byte frame of error bits: data[1] for primary liquid, data[2] for dual
        /// liquid and data[3] for the dry gate. Each bit from 0x1 upward sets one error flag, and
        /// the three raw bytes are also logged.
        /// </summary>
        private void ReceiveIF3ConnectionStatus(byte[] data)
        {
            if (data.Length != 4)
                return;

            IntelliFlowStatus status = new IntelliFlowStatus();

            status.PrimaryLiquidStatus.PrimaryMotorHBError = (data[1] & 0x1) > 0;
            status.PrimaryLiquidStatus.PrimaryValvePotError = (data[1] & 0x2) > 0;
            status.PrimaryLiquidStatus.PrimaryTurbineSensorError = (data[1] & 0x4) > 0;
            status.PrimaryLiquidStatus.PrimaryPressureTransducerError = (data[1] & 0x8) > 0;
            status.PrimaryLiquidStatus.PrimaryHopperError = (data[1] & 0x10) > 0;

            status.DualLiquidStatus.DualMotorHBError = (data[2] & 0x1) > 0;
            status.DualLiquidStatus.DualValvePotError = (data[2] & 0x2) > 0;
            status.DualLiquidStatus.DualTurbineSensorError = (data[2] & 0x4) > 0;
            status.DualLiquidStatus.DualPressureTransducerError = (data[2] & 0x8) > 0;
            status.DualLiquidStatus.DualHopperError = (data[2] & 0x10) > 0;

            status.DryGateStatus.DryEncoderError = (data[3] & 0x1) > 0;
            status.DryGateStatus.DryPumpMotorSolenoidError = (data[3] & 0x2) > 0;
            status.DryGateStatus.Dry_PWM_OPEN_SolenoidError = (data[3] & 0x4) > 0;
            status.DryGateStatus.Dry_PWM_CLOSE_SolenoidError = (data[3] & 0x8) > 0;
            _loggingService.SaveStatusLog("IF3", "Connection Status", data[1].ToString(), data[2].ToString(), data[3].ToString());
            CurrentStatus.StatusChanges.IntelliFlowConnectionStatus.SetStatusChange(status);
        }

        /// <summary>
        /// Storing the uptime ends the hardware request sequence. It disables
        /// FlowControlRequestHardwareProfile instead of calling MaybeGotoNext, then flags the flow
        /// controller diagnostics view for update.
        /// </summary>
        private void ReceiveIF3UpTimeMethod(int uptime)  // uptime is in Hours
        {
            CurrentStatus.IntelliFlowStatus.UpHours = uptime;
            _canMessageService.FlowControlRequestHardwareProfile.Disable();
            CurrentStatus.ViewsNeedsUpdate.DiagnosticsFlowController.SetViewNeedsUpdate();
            _loggingService.SaveStatusLog("IF3", "UpTime", CurrentStatus.IntelliFlowStatus.UpHours.ToString());
        }

        /// <summary>
        /// Accepts two layouts. Eight bytes carry three big-endian 16-bit parts in data[1..6] plus
        /// a one-byte fourth part; seven bytes carry the same three parts with the fourth set to 0.
        /// Other lengths make no MaybeGotoNext call and store nothing.
        /// </summary>
        private void ReceiveIF3FirmwareVersionMethod(byte[] payload)
        {
            if (payload.Length == 8)
            {
                _canMessageService.FlowControlRequestHardwareProfile.MaybeGotoNext(3);
                // payload[1..7] = 00 02 00 05 01 00 03 gives VersionInfo(2, 5, 256, 3).
                CurrentStatus.IntelliFlowStatus.FirmwwareVersionInfo = new VersionInfo((payload[1] << 8) + payload[2], (payload[3] << 8) + payload[4], (payload[5] << 8) + payload[6], payload[7]);
            }
            else if (payload.Length == 7)
            {
                _canMessageService.FlowControlRequestHardwareProfile.MaybeGotoNext(3);
                CurrentStatus.IntelliFlowStatus.FirmwwareVersionInfo = new VersionInfo((payload[1] << 8) + payload[2], (payload[3] << 8) + payload[4], (payload[5] << 8) + payload[6], 0);
            }
            // This log line runs for every length, so an unmatched length logs whatever version is
            // already stored.
            _loggingService.SaveStatusLog("IF3", "Firmware", CurrentStatus.IntelliFlowStatus.FirmwwareVersionInfo.ToString());

        }

        /// <summary>
        /// Handles the older seven-byte layout. The first two parts are single bytes at payload[1]
        /// and payload[3], and payload[2] and payload[4] are not read. Only the third part is
        /// 16-bit, and the fourth is always 0.
        /// </summary>
        private void ReceiveIF3FirmwareVersionMethodOld(byte[] payload)
        {
            if (payload.Length != 7)
                return;

            _canMessageService.FlowControlRequestHardwareProfile.MaybeGotoNext(3);
            CurrentStatus.IntelliFlowStatus.FirmwwareVersionInfo = new VersionInfo(payload[1], payload[3], (payload[5] << 8) + payload[6], 0);
            _loggingService.SaveStatusLog("IF3", "Firmware", CurrentStatus.IntelliFlowStatus.FirmwwareVersionInfo.ToString());

        }

        /// <summary>
        /// An empty serial number is neither stored nor logged, but MaybeGotoNext(2) is still
        /// called so the request sequence is not held up.
        /// </summary>
        private void ReceiveIF3HardwareSNMethod(string SN)
        {
            if(SN!="")
            {
                CurrentStatus.IntelliFlowStatus.SerialNumber = SN;
                _loggingService.SaveStatusLog("IF3", "SN", CurrentStatus.IntelliFlowStatus.SerialNumber);
            }
            _canMessageService.FlowControlRequestHardwareProfile.MaybeGotoNext(2);
        }

        /// <summary>
        /// Reads a four-byte frame holding year, month and day as packed decimal, one byte each.
        /// </summary>
        private void ReceiveIF3HardwareDateofMfgMethod(byte[] payload)
        {
            if (payload.Length != 4)
                return;

            _canMessageService.FlowControlRequestHardwareProfile.MaybeGotoNext(1);
            // Each byte holds two decimal digits, tens in the high nibble and units in the low
            // nibble, so 0x31 decodes to 3*10 + 1 = 31. The year adds its decoded value to 2000.
            CurrentStatus.IntelliFlowStatus.MfgYear = 2000 + (payload[1] & 0x0f) + ((payload[1] >> 4) & 0x0f) * 10;
            CurrentStatus.IntelliFlowStatus.MfgMonth = (payload[2] & 0x0f) + ((payload[2] >> 4) & 0x0f) * 10;
            CurrentStatus.IntelliFlowStatus.MfgDay = (payload[3] & 0x0f) + ((payload[3] >> 4) & 0x0f) * 10;
            _loggingService.SaveStatusLog("IF3", "Mfg Date", CurrentStatus.IntelliFlowStatus.MfgYear.ToString(), CurrentStatus.IntelliFlowStatus.MfgMonth.ToString(), CurrentStatus.IntelliFlowStatus.MfgDay.ToString());
        }

        /// <summary>
        /// Reads an eight-byte frame: data[1..4] form a big-endian 32-bit ID, data[5..6] a
        /// two-character revision and data[7] the device type. MaybeGotoNext(0) is called before
        /// any field is stored.
        /// </summary>
        private void ReceiveIF3HardwareVersionMethod(byte[] payload)
        {
            if (payload.Length != 8)
                return;

            _canMessageService.FlowControlRequestHardwareProfile.MaybeGotoNext(0);
            CurrentStatus.IntelliFlowStatus.HardwareID = (payload[1] << 24) + (payload[2] << 16) + (payload[3] << 8) + payload[4];
            // The two revision bytes are decoded with the platform's default text encoding.
            CurrentStatus.IntelliFlowStatus.HardwareRevision = System.Text.Encoding.Default.GetString(payload, 5, 2);
            
            // Type codes 0 and 1 both resolve to IF3, and any other code is stored as Unknown.
            switch (payload[7])
            {
                case 0:
                    CurrentStatus.IntelliFlowStatus.ConnectedCANIFType = E_FentenorFlowControllerAttachedToCAN.IF3;
                    break;
                case 1:
                    // Connection box
                    CurrentStatus.IntelliFlowStatus.ConnectedCANIFType = E_FentenorFlowControllerAttachedToCAN.IF3;
                    break;
                default:
                    CurrentStatus.IntelliFlowStatus.ConnectedCANIFType = E_FentenorFlowControllerAttachedToCAN.Unknown;
                    break;
            }

            // This flag is set after the type is chosen, so it is also true when the type is
            // Unknown.
            CurrentStatus.IntelliFlowStatus.ReceivedHardwareVersion = true;
            _loggingService.SaveStatusLog("IF3", "Hardware Version", CurrentStatus.IntelliFlowStatus.ConnectedCANIFType.ToString());
        }

        /// <summary>
        /// Publishes a status with HasKey set and LastHeartbeat stamped as UTC plus
        /// CurrentStatus.UTCOffset. Only the published copy is changed here, not CurrentStatus
        /// itself.
        /// </summary>
        private void ReceiveIF3DecoderConfirmation()
        {
            IntelliFlowStatus temp = new IntelliFlowStatus();
            temp.LastHeartbeat = DateTime.UtcNow + CurrentStatus.UTCOffset;
            temp.HasKey = true;
            _loggingService.SaveStatusLog("IF3", "Decode Received");
            CurrentStatus.StatusChanges.IntelliFlowDecodeConfirm.SetStatusChange(temp);
        }

        /// <summary>
        /// Each heartbeat publishes a fresh status carrying the timestamp and the reported
        /// milliseconds.
        /// </summary>
        private void ReceiveIF3Heartbeat(float msTime)
        {
            IntelliFlowStatus temp = new IntelliFlowStatus();
            temp.LastHeartbeat = DateTime.UtcNow + CurrentStatus.UTCOffset;
            temp.HeartBeating = true;
            temp.Alivems = msTime;
            CurrentStatus.StatusChanges.IntelliFlowHeartbeat.SetStatusChange(temp);
            // This checks the stored status, not the fresh one, so CAN_Decode is requested on
            // every heartbeat until CurrentStatus.IntelliFlowStatus.HasKey is true.
            if (!CurrentStatus.IntelliFlowStatus.HasKey)
            {
                // The extra log line is written only in test mode.
                if (CurrentStatus.TemporaryFentenorTestMode)
                {
                    string msg = string.Format("{0} : IF3 Heartbeat required CAN_Decode.", DateTime.UtcNow + CurrentStatus.UTCOffset);
                    _loggingService.SaveLogFile(msg, msg);
                }

                CurrentStatus.DoActions.CAN_Decode.SetActionNeeded();
            }
        }

        /// <summary>
        /// Unlike the heartbeat, an alive message requests CAN_Decode unconditionally, before
        /// raising its own status change.
        /// </summary>
        private void ReceiveIF3Alive()
        {
            if (CurrentStatus.TemporaryFentenorTestMode)
            {
                string msg = string.Format("{0} : IF3 Alive required CAN_Decode.", DateTime.UtcNow + CurrentStatus.UTCOffset);
                _loggingService.SaveLogFile(msg, msg);
            }

            CurrentStatus.DoActions.CAN_Decode.SetActionNeeded();
            CurrentStatus.StatusChanges.IntelliFlowAlive.SetStatusChange();
        }

        /// <summary>
        /// data[0] and data[1] are read without a length check, so callers must supply at least two
        /// bytes. data[2] is not read, and data[3] is read only when it is present.
        /// </summary>
        private void FalconuPInputStateMethod(byte[] data)
        {
            CurrentStatus.StatusChanges.FalconDispersalSensor.SetStatusChange((data[0] & 0x1) > 0 ? true : false); //Actual Sensor
            // The whole raw array is also passed on as output feedback.
            CurrentStatus.StatusChanges.FalconOutputFeedback.SetStatusChange(data);

            // Each bit of data[1] becomes a 0 or 1 circuit state: bits 0 to 3 for the four pilot
            // boom valves and bits 4 to 7 for the four feedback inputs. For data[1] = 0x21, pilot
            // valve 0 and feedback 1 read 1 and the rest read 0.
            CurrentStatus.StatusChanges.FalconPilotBoomValve0InputCircuitState.SetStatusChange((data[1]) & 0x01);
            CurrentStatus.StatusChanges.FalconPilotBoomValve1InputCircuitState.SetStatusChange(((data[1]) >> 1) & 0x01);
            CurrentStatus.StatusChanges.FalconPilotBoomValve2InputCircuitState.SetStatusChange(((data[1]) >> 2) & 0x01);
            CurrentStatus.StatusChanges.FalconPilotBoomValve3InputCircuitState.SetStatusChange(((data[1]) >> 3) & 0x01);
            CurrentStatus.StatusChanges.FalconBoomValveFeedback0InputCircuitState.SetStatusChange(((data[1]) >> 4) & 0x01);// 0 for closed
            CurrentStatus.StatusChanges.FalconBoomValveFeedback1InputCircuitState.SetStatusChange(((data[1]) >> 5) & 0x01);
            CurrentStatus.StatusChanges.FalconBoomValveFeedback2InputCircuitState.SetStatusChange(((data[1]) >> 6) & 0x01);
            CurrentStatus.StatusChanges.FalconBoomValveFeedback3InputCircuitState.SetStatusChange(((data[1]) >> 7) & 0x01);

            if (data.Length >= 4) //New boxtest thumbholder states
            {
                // data[3] bits 0 to 4 give the thumb-holder directions and centre, and bits 5 to 7
                // give three COM inputs.
                CurrentStatus.StatusChanges.FalconTHUp.SetStatusChange((data[3] & 0x1) > 0 ? true : false);
                CurrentStatus.StatusChanges.FalconTHRight.SetStatusChange((data[3] & 0x2) > 0 ? true : false);
                CurrentStatus.StatusChanges.FalconTHDown.SetStatusChange((data[3] & 0x4) > 0 ? true : false);
                CurrentStatus.StatusChanges.FalconTHLeft.SetStatusChange((data[3] & 0x8) > 0 ? true : false);
                CurrentStatus.StatusChanges.FalconTHCenter.SetStatusChange((data[3] & 0x10) > 0 ? true : false);
                CurrentStatus.StatusChanges.FalconCOMIn1.SetStatusChange((data[3] & 0x20) > 0 ? true : false);
                CurrentStatus.StatusChanges.FalconCOMIO1.SetStatusChange((data[3] & 0x40) > 0 ? true : false);
                CurrentStatus.StatusChanges.FalconCOM3FlowmeterIn.SetStatusChange((data[3] & 0x80) > 0 ? true : false);
            }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// ExportCombinedLogs uses this job's Id as the combined log file name and its Name to
        /// build the export name. Setters marked private are assigned only inside this class.
        /// </summary>
        public AssignmentData ExportData { get; private set; }
        public string ExportLogDataName { get; private set; }
        /// <summary>
        /// ExportCombinedLogs merges these entries, and their latest LastModifiedDate goes into the
        /// export name.
        /// </summary>
        public List<LogDataExportInfo> LogDataExportList { get; private set; }
        public List<LogDataExportInfo> LogDataLoadList { get; private set; }
        public LogDataExportInfo SelectedLogDataInfo { get; private set; }
        public ObservableCollection<string> LogDataExportNameList { get; private set; }
        public ObservableCollection<string> LogDataLoadNameList { get; private set; }
        public bool ReloadLogDataRequired { get; set; }
        public bool ReloadPushPinsRequired { get; set; }
        public bool ReloadObstaclesRequired { get; set; }
        public int LogIndexForLoadedSwathing { get; set; }
        public List<SwathingKeyFeatures> SwathingKeyFeaturesList { get; set; }
        public List<SwathingKeyFeatures> AllSwathingKeyFeaturesList { get; set; }
        public Swathing ReloadedSwathing { get; private set; }
        public bool AddExternalAircraftData { get; set; }
        public bool ClearXData { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Replaces DataSetupModel, optionally saves it, then publishes
        /// DataLogExportViewUpdateEvent. Any exception is logged with the model's text and
        /// swallowed. If saving throws, the model is already replaced but the event is not
        /// published.
        /// </summary>
        public void DataSetupModelChange(DataSetupModel data, bool saveData)
        {
            try
            {
                DataSetupModel = data;
                if(saveData)
                    _falconDataService.SaveDataSetup(data);
                _eventAggregator.GetEvent<DataLogExportViewUpdateEvent>().Publish();
            }
            catch (Exception e)
            {
                string msg1 = string.Format("{0} : Failed   : ExportLogDataNameChange [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, data);
                _loggingService.SaveLogFile(msg1, string.Format("{0} : Exception : {1}.", msg1, e.ToString()));
            }
        }
        /// <summary>
        /// Merges every entry of LogDataExportList into one file named after ExportData.Id, then
        /// copies it to exportPath. The copy's name is built from ExportData.Name and the newest
        /// modification time. A null or empty list is logged and returns false.
        /// </summary>
        public bool ExportCombinedLogs(string exportPath)
        {
            bool exported = false;
            try
            {
                if (LogDataExportList != null && LogDataExportList.Count > 0)
                {
                    DateTime maxTime = LogDataExportList.Max(a => a.LastModifiedDate);
                    string fileName = ExportData.Id.ToString();

                    string exportName = FormatLogExportName(ExportData.Name, string.Empty, maxTime);
                    // Splitting on invalid file-name characters and rejoining with underscores
                    // replaces each such character, so "A/B" becomes "A_B".
                    exportName = string.Join("_", exportName.Split(Path.GetInvalidFileNameChars()));

                    // The copy below reads the merged file from Files/LogDataExport/<fileName>.log
                    // under the app path.
                    exported = _dataTransformService.ExportDataToCombinedLogFormat(LogDataExportList, fileName);

                    if (exported)
                    {
                        string fromFilePath = Path.Combine(_appPath, "Files", "LogDataExport", fileName + ".log");
                        string toFilePath = Path.Combine(exportPath, exportName);
                        // Any existing file with the same name at the destination is overwritten.
                        File.Copy(fromFilePath, toFilePath, true);
                    }
                }
                else
                {
                    string exceptionMsg1 = string.Format("{0} : Failed   : ExportCombinedLogs [{1}|{2}].", DateTime.UtcNow + CurrentStatus.UTCOffset, ExportData.Name, ExportData.JobId);
                    _loggingService.SaveLogFile(exceptionMsg1, string.Format("{0} : Exception : LogDataExportList is empty.", exceptionMsg1));
                }
            }
            catch (Exception ex)
            {
                string exceptionMsg1 = string.Format("{0} : Failed   : ExportCombinedLogs [{1}|{2}].", DateTime.UtcNow + CurrentStatus.UTCOffset, ExportData.Name, ExportData.JobId);
                _loggingService.SaveLogFile(exceptionMsg1, string.Format("{0} : Exception : {1}.", exceptionMsg1, ex.ToString()));
            }
            return exported;
        }

        /// <summary>
        /// Copies each queued log marked CheckedForExport from the Files/LogDataExport folder to
        /// exportPath and skips unchecked entries. It returns true when at least one copy
        /// succeeded.
        /// </summary>
        public bool ExportMultipleJobs(string exportPath)
        {
            bool exported = false;
            try
            {
                int exportCount = 0;
                foreach (LogDataExportQueue file in LogDataExportCompleteList)
                {
                    if (file.CheckedForExport)
                    {
                        // The source file is looked up first by assignment id and, if that file
                        // does not exist, by DataName. Both names are sanitised the same way as
                        // the export name.
                        string fileName = file.AssignmentDataId.ToString() + ".log";
                        fileName = string.Join("_", fileName.Split(Path.GetInvalidFileNameChars()));
                        string sourcePathName = Path.Combine(_appPath, "Files", "LogDataExport", fileName);
                        if (!File.Exists(sourcePathName))
                        {
                            fileName = file.DataName + ".log";
                            fileName = string.Join("_", fileName.Split(Path.GetInvalidFileNameChars()));
                            sourcePathName = Path.Combine(_appPath, "Files", "LogDataExport", fileName);
                        }

                        // A non-empty NewDataName renames the export; otherwise the original
                        // DataName is used.
                        string chosenExportName = string.IsNullOrEmpty(file.NewDataName) ? file.DataName : file.NewDataName;
                        string exportName = FormatLogExportName(chosenExportName, string.Empty, file.LastModifiedDate);
                        exportName = string.Join("_", exportName.Split(Path.GetInvalidFileNameChars()));
                        string destPathName = Path.Combine(exportPath, exportName);
                        // Each copy has its own try, so a failing file is logged and the loop
                        // carries on with the rest.
                        try
                        {
                            File.Copy(sourcePathName, destPathName, true);
                            exportCount++;
                        }
                        catch (Exception e)
                        {
                            string msg1 = string.Format("{0} : Failed   : Error occur trying to export [{1}] in ExportMultipleJobs.", DateTime.UtcNow + CurrentStatus.UTCOffset, fileName);
                            _loggingService.SaveLogFile(msg1, string.Format("{0} : Exception : {1}.", msg1, e.ToString()));
                        }
                    }
                }
                // Three checked files of which one fails to copy leave exportCount at 2, which
                // still counts as exported.
                if (exportCount > 0)
                {
                    exported = true;
                }
                else
                {
                    // This branch is reached when nothing was checked or every copy failed.
                    string warningMsg1 = string.Format("{0} : Warning  : No file selected or available for export [{1}] in ExportMultipleJobs.", DateTime.UtcNow + CurrentStatus.UTCOffset, exportCount.ToString());
                    _loggingService.SaveLogFile(warningMsg1, string.Empty);
                }
            }
            catch (Exception e)
            {
                string msg1 = string.Format("{0} : Failed   : ExportMultipleJobs [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(msg1, string.Format("{0} : Exception : {1}.", msg1, e.ToString()));
            }
            return exported;
        }
        #endregion
    }
}
