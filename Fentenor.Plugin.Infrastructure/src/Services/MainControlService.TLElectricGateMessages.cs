/*
 * Decodes two kinds of CAN message from the electric gate controller and drives the gate's setup
 * handshake from them. The status handler only parses once the first reset has been sent; until
 * then it queues a reset and drops the message. Each status message is unpacked into a new status
 * object and published, and then at most one pending setup command is queued: the first
 * unacknowledged item in a fixed order, resent after more than 20 ms. The info handler sorts
 * messages by their first byte into diagnostics, hardware and firmware details, calibration table
 * reports, and the acknowledgements that mark setup items done. Status messages therefore advance
 * the setup sequence, and info messages record its progress through shared acknowledgement flags
 * and sent times on CurrentStatus.TLElectricGateStatus.
 */
using Prism.Events;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.Units;
using System;
using System.Windows;
using Fentenor.Enums;
using System.Collections.Generic;
using System.Linq;

namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class MainControlService : IMainControlService
    {
        #region Gate Messages being received Method.
        /// <summary>
        /// Handles the periodic status and warnings frame. The payload needs at least eight bytes.
        /// After publishing the decoded status, the frame also acts as a clock for the setup
        /// sequence, so commands go out only as status frames arrive.
        /// </summary>
        void ReceiveTLElectGateG4VersionStatusAndWarningsMethod(byte[] payload)
        {
            // Any exception, including an IndexOutOfRangeException from a payload shorter than
            // eight bytes, is caught below and logged. The frame is then dropped and nothing
            // further is published for it.
            try
            {
                // No status is decoded until the first reset has been sent. Each frame that
                // arrives before then just raises the reset action again and returns early.
                if (!CurrentStatus.TLElectricGateStatus.SentFirstReset)
                {
                    CurrentStatus.DoActions.CAN_TLElectricGateReset.SetActionNeeded();
                    //Stop further processing, till reset is done.
                    return;
                }

                // A new object is built for every frame, so only the fields set below carry data
                // from this message. The shared CurrentStatus.TLElectricGateStatus is not changed
                // by this part of the method.
                TLElectricGateStatus mTLElectricGateStatus = new TLElectricGateStatus();

                // Timestamps use UtcNow plus CurrentStatus.UTCOffset, the same clock that the
                // sent-time comparisons below use.
                mTLElectricGateStatus.LastHeartbeat = DateTime.UtcNow + CurrentStatus.UTCOffset;
                mTLElectricGateStatus.HeartBeating = E_TLEGHeartbeatingStatus.Heartbeating;
                mTLElectricGateStatus.GateType = E_TLElectricGateType.G4TLEG;

                // Only the low four bits of byte 0 hold the operating mode. For example, 0x23
                // gives mode value 3.
                mTLElectricGateStatus.ReceivedOpMode = (E_TLElectricGateOpMode)(payload[0] & 0x0F);
                mTLElectricGateStatus.CurrentGateLevel = payload[1];
                // Bytes 2 and 3 form a big-endian 16-bit count that is divided by 25. For example,
                // 0x01 and 0x90 give 400, and 400 / 25 = 16.0. The soft and latched positions
                // below use the inverse step, multiplying by 25.
                mTLElectricGateStatus.DryEncoderCurrent.UserValue = (((payload[2] << 8) + payload[3]) / 25.0);
                // Byte 4 is a bit field: bit 0 (0x01) is GateMoved, bit 1 (0x02) is EncoderGood
                // and bit 4 (0x10) is DeratingMode. The other bits are not read.
                mTLElectricGateStatus.GateMoved = (payload[4] & 0x01) > 0;
                mTLElectricGateStatus.EncoderGood = (payload[4] & 0x02) > 0;
                mTLElectricGateStatus.DeratingMode = (payload[4] & 0x10) > 0;
                // Byte 5 is read the same way: bit 1 (0x02) is GateOpen and bit 4 (0x10) is Jam.
                mTLElectricGateStatus.GateOpen = (payload[5] & 0x02) > 0;
                mTLElectricGateStatus.Jam = (payload[5] & 0x10) > 0;

                // Bytes 6 and 7 form a big-endian 16-bit warning value that is cast directly to
                // the warnings enum. For example, 0x00 and 0x04 give 4.
                mTLElectricGateStatus.LastWarning = (E_TLElectricGateWarnings)((payload[6] << 8) + payload[7]);

                // The decoded status is handed on before any setup work, so status updates still
                // appear while the setup sequence is incomplete.
                CurrentStatus.StatusChanges.TLElectricGateStatus.SetStatusChange(mTLElectricGateStatus);


                // A one-shot request. The flag is cleared before the actions are queued, so later
                // status frames do not queue them again until the flag is set once more.
                if (CurrentStatus.TLElectricGateStatus.StartSoftLatchedPositionsProfile)
                {
                    //Stop further procesing
                    CurrentStatus.TLElectricGateStatus.StartSoftLatchedPositionsProfile = false;

                    List<object> values = new List<object>();

                    // Positions are converted back to controller counts by multiplying by 25 and
                    // truncating to int. For example, 16.0 becomes 400 and 16.03 becomes 400
                    // (400.75 truncated).
                    values.Add((int)(DevicesElectricGateSetupModel.SoftEncoder.UserValue * 25));
                    values.Add((int)(DevicesElectricGateSetupModel.LatchedEncoder.UserValue * 25));

                    // The soft and latched positions go first, and then a calibration table
                    // renewal is requested after them.
                    CurrentStatus.DoActions.CAN_TLElectricGateSetSoftLatchedPositions.SetActionNeeded(values);

                    CurrentStatus.DoActions.TLElectricGateCalRenewTable.SetActionNeeded();
                }


                // The setup sequence runs only while some item is unacknowledged and the status is
                // not waiting at the message-wait point. The else-if chain picks the first
                // unacknowledged item in this order: calibration points 0 to 16, GPS speeds, gate
                // size and trim, torque and speed, unjam settings, trim count reset, and warnings
                // reset. At most one action is queued per status frame, so later items wait until
                // the earlier ones are acknowledged.
                if (!CurrentStatus.TLElectricGateStatus.AllSetupsAckd() && !CurrentStatus.TLElectricGateStatus.WaitingForMessageWait)
                {
                    // Calibration point 0. Every calibration branch has the same form and differs
                    // only in its index.
                    if (!CurrentStatus.TLElectricGateStatus.CalibrationAckd[0])
                    {
                        // The command is queued again only when more than 20 ms have passed since
                        // CalibrationSentTime. For example, if it was sent at 10:00:00.000, a
                        // frame at .015 does nothing and a frame at .025 queues it again. All
                        // seventeen calibration points share this one sent time.
                        if ((((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.TLElectricGateStatus.CalibrationSentTime).TotalMilliseconds) > 20.00)
                        {
                            List<object> values = new List<object>();

                            // The calibration payload holds the encoder value for the point,
                            // followed by the point index as a byte.
                            values.Add(CurrentStatus.TLElectricGateStatus.CalibrationEncoderAtPosition[0].UserValue);
                            values.Add((byte)0);

                            CurrentStatus.DoActions.CAN_TLElectricGateSetCal.SetActionNeeded(values);
                        }
                    }
                    else if (!CurrentStatus.TLElectricGateStatus.CalibrationAckd[1])
                    {
                        if ((((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.TLElectricGateStatus.CalibrationSentTime).TotalMilliseconds) > 20.00)
                        {
                            List<object> values = new List<object>();

                            values.Add(CurrentStatus.TLElectricGateStatus.CalibrationEncoderAtPosition[1].UserValue);
                            values.Add((byte)1);

                            CurrentStatus.DoActions.CAN_TLElectricGateSetCal.SetActionNeeded(values);
                        }
                    }
                    else if (!CurrentStatus.TLElectricGateStatus.CalibrationAckd[2])
                    {
                        if ((((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.TLElectricGateStatus.CalibrationSentTime).TotalMilliseconds) > 20.00)
                        {
                            List<object> values = new List<object>();

                            values.Add(CurrentStatus.TLElectricGateStatus.CalibrationEncoderAtPosition[2].UserValue);
                            values.Add((byte)2);

                            CurrentStatus.DoActions.CAN_TLElectricGateSetCal.SetActionNeeded(values);
                        }
                    }
                    else if (!CurrentStatus.TLElectricGateStatus.CalibrationAckd[3])
                    {
                        if ((((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.TLElectricGateStatus.CalibrationSentTime).TotalMilliseconds) > 20.00)
                        {
                            List<object> values = new List<object>();

                            values.Add(CurrentStatus.TLElectricGateStatus.CalibrationEncoderAtPosition[3].UserValue);
                            values.Add((byte)3);

                            CurrentStatus.DoActions.CAN_TLElectricGateSetCal.SetActionNeeded(values);
                        }
                    }
                    else if (!CurrentStatus.TLElectricGateStatus.CalibrationAckd[4])
                    {
                        if ((((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.TLElectricGateStatus.CalibrationSentTime).TotalMilliseconds) > 20.00)
                        {
                            List<object> values = new List<object>();

                            values.Add(CurrentStatus.TLElectricGateStatus.CalibrationEncoderAtPosition[4].UserValue);
                            values.Add((byte)4);

                            CurrentStatus.DoActions.CAN_TLElectricGateSetCal.SetActionNeeded(values);
                        }
                    }
                    else if (!CurrentStatus.TLElectricGateStatus.CalibrationAckd[5])
                    {
                        if ((((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.TLElectricGateStatus.CalibrationSentTime).TotalMilliseconds) > 20.00)
                        {
                            List<object> values = new List<object>();

                            values.Add(CurrentStatus.TLElectricGateStatus.CalibrationEncoderAtPosition[5].UserValue);
                            values.Add((byte)5);

                            CurrentStatus.DoActions.CAN_TLElectricGateSetCal.SetActionNeeded(values);
                        }
                    }
                    else if (!CurrentStatus.TLElectricGateStatus.CalibrationAckd[6])
                    {
                        if ((((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.TLElectricGateStatus.CalibrationSentTime).TotalMilliseconds) > 20.00)
                        {
                            List<object> values = new List<object>();

                            values.Add(CurrentStatus.TLElectricGateStatus.CalibrationEncoderAtPosition[6].UserValue);
                            values.Add((byte)6);

                            CurrentStatus.DoActions.CAN_TLElectricGateSetCal.SetActionNeeded(values);
                        }
                    }
                    else if (!CurrentStatus.TLElectricGateStatus.CalibrationAckd[7])
                    {
                        if ((((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.TLElectricGateStatus.CalibrationSentTime).TotalMilliseconds) > 20.00)
                        {
                            List<object> values = new List<object>();

                            values.Add(CurrentStatus.TLElectricGateStatus.CalibrationEncoderAtPosition[7].UserValue);
                            values.Add((byte)7);

                            CurrentStatus.DoActions.CAN_TLElectricGateSetCal.SetActionNeeded(values);
                        }
                    }
                    else if (!CurrentStatus.TLElectricGateStatus.CalibrationAckd[8])
                    {
                        if ((((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.TLElectricGateStatus.CalibrationSentTime).TotalMilliseconds) > 20.00)
                        {
                            List<object> values = new List<object>();

                            values.Add(CurrentStatus.TLElectricGateStatus.CalibrationEncoderAtPosition[8].UserValue);
                            values.Add((byte)8);

                            CurrentStatus.DoActions.CAN_TLElectricGateSetCal.SetActionNeeded(values);
                        }
                    }
                    else if (!CurrentStatus.TLElectricGateStatus.CalibrationAckd[9])
                    {
                        if ((((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.TLElectricGateStatus.CalibrationSentTime).TotalMilliseconds) > 20.00)
                        {
                            List<object> values = new List<object>();

                            values.Add(CurrentStatus.TLElectricGateStatus.CalibrationEncoderAtPosition[9].UserValue);
                            values.Add((byte)9);

                            CurrentStatus.DoActions.CAN_TLElectricGateSetCal.SetActionNeeded(values);
                        }
                    }
                    else if (!CurrentStatus.TLElectricGateStatus.CalibrationAckd[10])
                    {
                        if ((((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.TLElectricGateStatus.CalibrationSentTime).TotalMilliseconds) > 20.00)
                        {
                            List<object> values = new List<object>();

                            values.Add(CurrentStatus.TLElectricGateStatus.CalibrationEncoderAtPosition[10].UserValue);
                            values.Add((byte)10);

                            CurrentStatus.DoActions.CAN_TLElectricGateSetCal.SetActionNeeded(values);
                        }
                    }
                    else if (!CurrentStatus.TLElectricGateStatus.CalibrationAckd[11])
                    {
                        if ((((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.TLElectricGateStatus.CalibrationSentTime).TotalMilliseconds) > 20.00)
                        {
                            List<object> values = new List<object>();

                            values.Add(CurrentStatus.TLElectricGateStatus.CalibrationEncoderAtPosition[11].UserValue);
                            values.Add((byte)11);

                            CurrentStatus.DoActions.CAN_TLElectricGateSetCal.SetActionNeeded(values);
                        }
                    }
                    else if (!CurrentStatus.TLElectricGateStatus.CalibrationAckd[12])
                    {
                        if ((((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.TLElectricGateStatus.CalibrationSentTime).TotalMilliseconds) > 20.00)
                        {
                            List<object> values = new List<object>();

                            values.Add(CurrentStatus.TLElectricGateStatus.CalibrationEncoderAtPosition[12].UserValue);
                            values.Add((byte)12);

                            CurrentStatus.DoActions.CAN_TLElectricGateSetCal.SetActionNeeded(values);
                        }
                    }
                    else if (!CurrentStatus.TLElectricGateStatus.CalibrationAckd[13])
                    {
                        if ((((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.TLElectricGateStatus.CalibrationSentTime).TotalMilliseconds) > 20.00)
                        {
                            List<object> values = new List<object>();

                            values.Add(CurrentStatus.TLElectricGateStatus.CalibrationEncoderAtPosition[13].UserValue);
                            values.Add((byte)13);

                            CurrentStatus.DoActions.CAN_TLElectricGateSetCal.SetActionNeeded(values);
                        }
                    }
                    else if (!CurrentStatus.TLElectricGateStatus.CalibrationAckd[14])
                    {
                        if ((((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.TLElectricGateStatus.CalibrationSentTime).TotalMilliseconds) > 20.00)
                        {
                            List<object> values = new List<object>();

                            values.Add(CurrentStatus.TLElectricGateStatus.CalibrationEncoderAtPosition[14].UserValue);
                            values.Add((byte)14);

                            CurrentStatus.DoActions.CAN_TLElectricGateSetCal.SetActionNeeded(values);
                        }
                    }
                    else if (!CurrentStatus.TLElectricGateStatus.CalibrationAckd[15])
                    {
                        if ((((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.TLElectricGateStatus.CalibrationSentTime).TotalMilliseconds) > 20.00)
                        {
                            List<object> values = new List<object>();

                            values.Add(CurrentStatus.TLElectricGateStatus.CalibrationEncoderAtPosition[15].UserValue);
                            values.Add((byte)15);

                            CurrentStatus.DoActions.CAN_TLElectricGateSetCal.SetActionNeeded(values);
                        }
                    }
                    else if (!CurrentStatus.TLElectricGateStatus.CalibrationAckd[16])
                    {
                        // The last calibration point. Besides sending it, this branch also
                        // requests a calibration table renewal, so the renewal is requested again
                        // each time point 16 is resent.
                        if ((((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.TLElectricGateStatus.CalibrationSentTime).TotalMilliseconds) > 20.00)
                        {
                            List<object> values = new List<object>();

                            values.Add(CurrentStatus.TLElectricGateStatus.CalibrationEncoderAtPosition[16].UserValue);
                            values.Add((byte)16);

                            CurrentStatus.DoActions.CAN_TLElectricGateSetCal.SetActionNeeded(values);

                            CurrentStatus.DoActions.TLElectricGateCalRenewTable.SetActionNeeded();
                        }
                    }

                    else if (!CurrentStatus.TLElectricGateStatus.SetGPSSpeedsMaxGateLevelsAckd)
                    {
                        // The GPS speed and maximum level command has its own sent time, but it
                        // uses the same 20 ms resend rule.
                        if ((((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.TLElectricGateStatus.SetGPSSpeedsMaxGateLevelsSentTime).TotalMilliseconds) > 20.00)
                        {
                            List<object> values = new List<object>();

                            // The base speed is multiplied by 1000 and divided by 3600. For
                            // example, 7.2 gives 2.0.
                            values.Add(CurrentStatus.LastDryGatePreparation.BaseSpeed.Value * 1000.00 / 60.00 / 60.00);
                            // This second value is a constant: 10.0 / 25.4 × 1000 / 3600 works out
                            // to about 0.10936.
                            values.Add(10.0 / 25.4 * 1000.0 / 60.0 / 60.0);
                            // The last two entries are the GPS adjust level and the maximum level,
                            // each cast to a byte.
                            values.Add((byte)DevicesElectricGateSetupModel.GPSAdjustLevel_thirtysecond);
                            values.Add((byte)ApplicationFlowControlDryGateModel.MaxLevel);

                            CurrentStatus.DoActions.CAN_TLElectricGateSetGPSSpeedsMaxGateLevels.SetActionNeeded(values);
                        }
                    }
                    else if (!CurrentStatus.TLElectricGateStatus.SetGateResSizeMaxLevelsTrimAckd)
                    {
                        if ((((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.TLElectricGateStatus.SetGateResSizeMaxLevelsTrimSentTime).TotalMilliseconds) > 20.00)
                        {
                            List<object> values = new List<object>();

                            // The gate type selects a 16-bit size value: 128 for Butterfly, 160
                            // for Cone and 0 for any other type.
                            values.Add((ushort)(DevicesElectricGateSetupModel.GateType == E_GateType.Butterfly ? 128 : DevicesElectricGateSetupModel.GateType == E_GateType.Cone ? 160 : 0));
                            values.Add((byte)DevicesElectricGateSetupModel.GateMaxOpLevel_thirtysecond);
                            values.Add((byte)DevicesElectricGateSetupModel.GateMinOpLevel_thirtysecond);
                            values.Add((byte)DevicesElectricGateSetupModel.TrimToggleStepsPer_thirtysecond);
                            values.Add((byte)DevicesElectricGateSetupModel.GateType);
                            // The final value is the configured deadband only in ByWeight flow
                            // mode. In any other mode it is fixed at 16.
                            values.Add((ushort)(ApplicationFlowControlModel.FlowMode == E_FlowMode.ByWeight ? DevicesElectricGateSetupModel.NoJamDeadband_thirtysecond : 16));


                            CurrentStatus.DoActions.CAN_TLElectricGateSetGateResSizeMaxLevelsTrim.SetActionNeeded(values);

                        }
                    }
                    else if (!CurrentStatus.TLElectricGateStatus.SetManualJammedTorqueGateSpeedAckd)
                    {
                        if ((((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.TLElectricGateStatus.SetManualJammedTorqueGateSpeedSentTime).TotalMilliseconds) > 20.00)
                        {
                            List<object> values = new List<object>();

                            // The manual dump torque is scaled by
                            // SLDouble.TorqueConversionToEnglish and then cast to a byte.
                            values.Add((byte)(DevicesElectricGateSetupModel.ManualDumpTorque.Value * SLDouble.TorqueConversionToEnglish));

                            // In ByWeight mode the jammed torque is the scaled setting. In any
                            // other mode the setting's MaxValueEnglish is sent.
                            values.Add((ushort)(ApplicationFlowControlModel.FlowMode == E_FlowMode.ByWeight ? (DevicesElectricGateSetupModel.JammedGateTorque.Value * SLDouble.TorqueConversionToEnglish) : DevicesElectricGateSetupModel.JammedGateTorque.MaxValueEnglish));

                            // The configured gate speed is used only while NonDryTLEGState is the
                            // enum's zero value. Any other state sends a fixed speed of 30.
                            if (CurrentStatus.TLElectricGateStatus.NonDryTLEGState == (E_NonDryTLEGState)0)
                            {
                                values.Add((byte)DevicesElectricGateSetupModel.GateSpeed.Value);
                            }
                            else
                            {
                                values.Add((byte)30);
                            }

                            // The open and close timeouts are multiplied by 100 before the byte
                            // cast. For example, 1.5 becomes 150.
                            values.Add((byte)(DevicesElectricGateSetupModel.GateTimeoutOpen.Value * 100.0));
                            values.Add((byte)(DevicesElectricGateSetupModel.GateTimeoutClose.Value * 100.0));

                            CurrentStatus.DoActions.CAN_TLElectricGateSetManualJammedTorquesGateSpeed.SetActionNeeded(values);
                        }
                    }
                    else if (!CurrentStatus.TLElectricGateStatus.SetUnJamGateSettingsAckd)
                    {
                        if ((((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.TLElectricGateStatus.SetUnJamGateSettingsSentTime).TotalMilliseconds) > 20.00)
                        {
                            List<object> values = new List<object>();

                            // Outside ByWeight mode the unjam settings are fixed: mode 1 and open
                            // time 50. The open level always comes from the setup model.
                            values.Add((ApplicationFlowControlModel.FlowMode == E_FlowMode.ByWeight ? (byte)DevicesElectricGateSetupModel.JamMode : (byte)1));
                            values.Add((byte)DevicesElectricGateSetupModel.JamOpenLevel_thirtysecond);
                            values.Add((byte)(ApplicationFlowControlModel.FlowMode == E_FlowMode.ByWeight ? (byte)DevicesElectricGateSetupModel.JamOpenTime.Value : 50));

                            CurrentStatus.DoActions.CAN_TLElectricGateSetUnJamGateSettings.SetActionNeeded(values);
                        }
                    }
                    else if (!CurrentStatus.TLElectricGateStatus.SetUpDnTrimSwitchCountToZeroAckd)
                    {
                        if ((((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.TLElectricGateStatus.SetUpDnTrimSwitchCountToZeroSentTime).TotalMilliseconds) > 20.00)
                        {

                            // The trim count reset and the warnings reset carry no values. They
                            // only use the same 20 ms resend rule against their own sent times.
                            CurrentStatus.DoActions.CAN_TLElectricGateSetUpDnTrimToZero.SetActionNeeded();
                        }
                    }
                    else if (!CurrentStatus.TLElectricGateStatus.SetResetTLEGWarningsAckd)
                    {
                        if ((((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.TLElectricGateStatus.SetResetTLEGWarningsSentTime).TotalMilliseconds) > 20.00)
                        {

                            CurrentStatus.DoActions.CAN_TLElectricGateResetWarnings.SetActionNeeded();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The log line holds the adjusted timestamp, the handler's name and the exception
                // text. The exception is not rethrown.
                var desc = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : ReceiveTLElectGateG4VersionStatusAndWarningsMethod [{ex.ToString()}].";
                _loggingService.SaveLogFile(desc, $"{desc} : Exception : {ex.ToString()}.");
            }
        }

        /// <summary>
        /// Handles the information frame. Byte 0 selects the subtype, and most subtypes need an
        /// exact payload length. A frame with the wrong length is ignored without error.
        /// Acknowledgement subtypes set the flags that the status handler's setup chain checks.
        /// </summary>
        void ReceiveTLElectGateG4VersioInfoMethod(byte[] payload)
        {
            try
            {
                // An empty payload has no subtype byte, so it is skipped entirely.
                if (payload.Length > 0)
                {
                    // A type byte that matches none of the cases falls through the switch and does
                    // nothing.
                    switch ((E_CANTypeInfoFromTLElecGate)payload[0])
                    {
                        case E_CANTypeInfoFromTLElecGate.SystemDiagnostics:

                            // Temperature, voltage and machine state need at least five bytes. The
                            // motor load check below runs even when this block is skipped.
                            if (payload.Length >= 5)
                            {
                                bool writtenToServer = false;

                                // The diagnostics are logged only when the reported machine state
                                // differs from the stored one, or when more than 30 seconds have
                                // passed since the last diagnostics log. The comparison has to run
                                // before MachineState is overwritten below.
                                if ((int)CurrentStatus.TLElectricGateStatus.MachineState != payload[4] || (((DateTime.UtcNow + CurrentStatus.UTCOffset) - LastTLEGDiagnosticSave).TotalSeconds > 30))
                                    writtenToServer = true;

                                CurrentStatus.TLElectricGateStatus.Temperature.Value = payload[1];
                                // Bytes 2 and 3 form a big-endian value in tenths. For example,
                                // 0x00 and 0x7B give 123, which becomes 12.3.
                                CurrentStatus.TLElectricGateStatus.Voltage.Value = ((payload[2] * 256) + payload[3]) / 10.0;

                                //The prior state was not calibrating.  TLEG has now just booted & needed a calibration state to get back.

                                if (CurrentStatus.TLElectricGateStatus.MachineState != E_TLElectricGateMachineState.Calibration && payload[4] == (int)E_TLElectricGateMachineState.Calibration)
                                {
                                    // On a move into the Calibration state from any other state,
                                    // the message-wait state is reset and WaitingForMessageWait is
                                    // cleared. This lets the status handler's setup chain run
                                    // again on the next status frame.
                                    CurrentStatus.TLElectricGateStatus.ResetAtMessageWait();
                                    CurrentStatus.TLElectricGateStatus.WaitingForMessageWait = false;
                                }

                                // The new state is stored only after the transition check, which
                                // needs the previous value.
                                CurrentStatus.TLElectricGateStatus.MachineState = (E_TLElectricGateMachineState)payload[4];

                                // LastTLEGDiagnosticSave is updated only when a log is written, so
                                // the 30-second window counts from the last log that was actually
                                // saved.
                                if (writtenToServer)
                                {
                                    _loggingService.SaveStatusLog("TLEG", "Diagnostics", CurrentStatus.TLElectricGateStatus.Temperature.Value.ToString(), CurrentStatus.TLElectricGateStatus.Voltage.Value.ToString(), ((E_TLElectricGateMachineState)payload[4]).ToString());
                                    //Save last time saved to server
                                    LastTLEGDiagnosticSave = DateTime.UtcNow + CurrentStatus.UTCOffset;
                                }
                            }

                            // The motor load is present only in a six-byte frame. A frame of any
                            // other length, including a five-byte diagnostics frame, sets it to
                            // -1.
                            if (payload.Length == 6)
                            {
                                CurrentStatus.TLElectricGateStatus.CurrentMotorLoad = payload[5];
                            }
                            else
                            {
                                CurrentStatus.TLElectricGateStatus.CurrentMotorLoad = -1;
                            }

                            break;

                        case E_CANTypeInfoFromTLElecGate.HardwareVersion://Hardware Version
                            if (payload.Length == 7)
                            {
                                TLElectricGateStatus mTLElectricGateStatus = new TLElectricGateStatus();

                                // Bytes 1 to 4 form a big-endian 32-bit number. For example, 0, 0,
                                // 1 and 2 give 258. Because the sum is a signed int, a first byte
                                // of 0x80 or more gives a negative number.
                                int mult = (payload[1] << 24) + (payload[2] << 16) + (payload[3] << 8) + payload[4];

                                // The version text is the number, a space, and then bytes 5 and 6
                                // shown as characters.
                                mTLElectricGateStatus.HardwareVersion = String.Format("{0} {1}{2}", mult, (char)payload[5], (char)payload[6]);

                                CurrentStatus.StatusChanges.TLElectricGateInfoHardwareVersion.SetStatusChange(mTLElectricGateStatus);
                                _loggingService.SaveStatusLog("TLEG", "Hardware Version", mTLElectricGateStatus.HardwareVersion);
                            }

                            break;

                        case E_CANTypeInfoFromTLElecGate.HardwareDate://Mfg Date
                            if (payload.Length == 5)
                            {
                                TLElectricGateStatus mTLElectricGateStatus = new TLElectricGateStatus();

                                // Bytes 1 to 3 are stored as year, month and day exactly as
                                // received, and byte 4 as the controller type. The log joins the
                                // three date parts with slashes.
                                mTLElectricGateStatus.MfgYear = payload[1];
                                mTLElectricGateStatus.MfgMonth = payload[2];
                                mTLElectricGateStatus.MfgDay = payload[3];
                                mTLElectricGateStatus.ControllerType = payload[4];

                                CurrentStatus.StatusChanges.TLElectricGateInfoHardwareDate.SetStatusChange(mTLElectricGateStatus);
                                _loggingService.SaveStatusLog("TLEG", "Hardware Date/Type", String.Format("{0}/{1}/{2}", mTLElectricGateStatus.MfgYear, mTLElectricGateStatus.MfgMonth, mTLElectricGateStatus.MfgDay), mTLElectricGateStatus.ControllerType.ToString());
                            }

                            break;

                        case E_CANTypeInfoFromTLElecGate.CumUpTime://Cum Uptime
                            if (payload.Length == 3)
                            {
                                TLElectricGateStatus mTLElectricGateStatus = new TLElectricGateStatus();

                                // The uptime is the big-endian 16-bit value in bytes 1 and 2, so
                                // its range is 0 to 65535.
                                mTLElectricGateStatus.UpHours = (payload[1] << 8) + payload[2];

                                CurrentStatus.StatusChanges.TLElectricGateInfoCumUpTime.SetStatusChange(mTLElectricGateStatus);
                                _loggingService.SaveStatusLog("TLEG", "Cum Up time", mTLElectricGateStatus.UpHours.ToString());
                            }

                            break;

                        case E_CANTypeInfoFromTLElecGate.HardwareSN://SN
                            if (payload.Length == 7)
                            {
                                TLElectricGateStatus mTLElectricGateStatus = new TLElectricGateStatus();

                                Int64 SerialNumber = 0;
                                // Only the low four bits of each of bytes 1 to 6 are used, each as
                                // one decimal digit, with byte 1 the most significant. For
                                // example, low nibbles 1, 2, 3, 4, 5 and 6 build 123456. A nibble
                                // above 9 still adds its value times its place.
                                SerialNumber += (payload[6] & 0x0F);
                                SerialNumber += (payload[5] & 0x0F) * 10;
                                SerialNumber += (payload[4] & 0x0F) * 100;
                                SerialNumber += (payload[3] & 0x0F) * 1000;
                                SerialNumber += (payload[2] & 0x0F) * 10000;
                                SerialNumber += (payload[1] & 0x0F) * 100000;

                                mTLElectricGateStatus.SerialNumber = SerialNumber;

                                CurrentStatus.StatusChanges.TLElectricGateInfoHardwareSN.SetStatusChange(mTLElectricGateStatus);
                                _loggingService.SaveStatusLog("TLEG", "SN", mTLElectricGateStatus.SerialNumber.ToString());
                            }

                            break;

                        case E_CANTypeInfoFromTLElecGate.FirmwareVersion://Firmware Version
                            if (payload.Length == 7)
                            {
                                TLElectricGateStatus mTLElectricGateStatus = new TLElectricGateStatus();

                                // Only bytes 1 to 4 go into the version info. Bytes 5 and 6 are
                                // required by the length check but are not read.
                                mTLElectricGateStatus.FirmwwareVersionInfo = new VersionInfo(payload[1], payload[2], payload[3], payload[4]);


                                CurrentStatus.StatusChanges.TLElectricGateInfoFirmwareVersion.SetStatusChange(mTLElectricGateStatus);
                                _loggingService.SaveStatusLog("TLEG", "Firmware Version", mTLElectricGateStatus.FirmwwareVersionInfo.ToString());
                            }

                            break;

                        case E_CANTypeInfoFromTLElecGate.CanStats://Stats
                            if (payload.Length == 7)
                            {
                                TLElectricGateStatus mTLElectricGateStatus = new TLElectricGateStatus();

                                mTLElectricGateStatus.CANErrors = (payload[1] << 8) + payload[2];
                                // The error count is a big-endian 16-bit value from bytes 1 and 2.
                                // The message count is a big-endian 32-bit value from bytes 3 to
                                // 6, which has the same signed-int limit as the hardware version.
                                mTLElectricGateStatus.CANMessages = (payload[3] << 24) + (payload[4] << 16) + (payload[5] << 8) + payload[6];

                                CurrentStatus.StatusChanges.TLElectricGateInfoCANStats.SetStatusChange(mTLElectricGateStatus);
                                _loggingService.SaveStatusLog("TLEG", "CAN Stats", mTLElectricGateStatus.CANErrors.ToString(), mTLElectricGateStatus.CANMessages.ToString());
                            }

                            break;

                        case E_CANTypeInfoFromTLElecGate.AckCalLevels://Ack a TLEG Config/Setup
                            if (payload.Length == 4)
                            {
                                // The calibration acknowledgement is a 17-bit mask. Bits 0 to 7 of
                                // byte 3 mark points 0 to 7, bits 0 to 7 of byte 2 mark points 8
                                // to 15, and bit 0 of byte 1 marks point 16. For example, byte 3 =
                                // 0x05 acknowledges points 0 and 2. Flags are only ever set to
                                // true here, never cleared.
                                if ((payload[3] & (1)) > 0)
                                {
                                    CurrentStatus.TLElectricGateStatus.CalibrationAckd[0] = true;
                                }
                                if ((payload[3] & (1 << 1)) > 0)
                                {
                                    CurrentStatus.TLElectricGateStatus.CalibrationAckd[1] = true;
                                }
                                if ((payload[3] & (1 << 2)) > 0)
                                {
                                    CurrentStatus.TLElectricGateStatus.CalibrationAckd[2] = true;
                                }
                                if ((payload[3] & (1 << 3)) > 0)
                                {
                                    CurrentStatus.TLElectricGateStatus.CalibrationAckd[3] = true;
                                }
                                if ((payload[3] & (1 << 4)) > 0)
                                {
                                    CurrentStatus.TLElectricGateStatus.CalibrationAckd[4] = true;
                                }
                                if ((payload[3] & (1 << 5)) > 0)
                                {
                                    CurrentStatus.TLElectricGateStatus.CalibrationAckd[5] = true;
                                }
                                if ((payload[3] & (1 << 6)) > 0)
                                {
                                    CurrentStatus.TLElectricGateStatus.CalibrationAckd[6] = true;
                                }
                                if ((payload[3] & (1 << 7)) > 0)
                                {
                                    CurrentStatus.TLElectricGateStatus.CalibrationAckd[7] = true;
                                }

                                // Byte 2 covers points 8 to 15 in the same bit order.
                                if ((payload[2] & (1)) > 0)
                                {
                                    CurrentStatus.TLElectricGateStatus.CalibrationAckd[8] = true;
                                }
                                if ((payload[2] & (1 << 1)) > 0)
                                {
                                    CurrentStatus.TLElectricGateStatus.CalibrationAckd[9] = true;
                                }
                                if ((payload[2] & (1 << 2)) > 0)
                                {
                                    CurrentStatus.TLElectricGateStatus.CalibrationAckd[10] = true;
                                }
                                if ((payload[2] & (1 << 3)) > 0)
                                {
                                    CurrentStatus.TLElectricGateStatus.CalibrationAckd[11] = true;
                                }
                                if ((payload[2] & (1 << 4)) > 0)
                                {
                                    CurrentStatus.TLElectricGateStatus.CalibrationAckd[12] = true;
                                }
                                if ((payload[2] & (1 << 5)) > 0)
                                {
                                    CurrentStatus.TLElectricGateStatus.CalibrationAckd[13] = true;
                                }
                                if ((payload[2] & (1 << 6)) > 0)
                                {
                                    CurrentStatus.TLElectricGateStatus.CalibrationAckd[14] = true;
                                }
                                if ((payload[2] & (1 << 7)) > 0)
                                {
                                    CurrentStatus.TLElectricGateStatus.CalibrationAckd[15] = true;
                                }

                                // Bit 0 of byte 1 marks point 16, and the other bits of byte 1 are
                                // ignored. After the mask is applied, CalibrationSentTime is set
                                // to DateTime.MinValue. This makes the 20 ms check pass on the
                                // next status frame, so the next unacknowledged point is sent
                                // without waiting.
                                if ((payload[1] & 1) > 0)
                                {
                                    CurrentStatus.TLElectricGateStatus.CalibrationAckd[16] = true;
                                }

                                //Quickly send any remaining queue'd messages
                                CurrentStatus.TLElectricGateStatus.CalibrationSentTime = DateTime.MinValue;
                            }

                            break;

                        case E_CANTypeInfoFromTLElecGate.AckGPSSpeedsMaxGateLevel://Speed and Gate Levels
                            // These acknowledgement subtypes have no length check, so any frame
                            // with the matching type byte marks the item done.
                            CurrentStatus.TLElectricGateStatus.SetGPSSpeedsMaxGateLevelsAckd = true;

                            break;

                        case E_CANTypeInfoFromTLElecGate.AckGateResSizemaxLevelsTrim://Gate Size and Trims
                            CurrentStatus.TLElectricGateStatus.SetGateResSizeMaxLevelsTrimAckd = true;

                            break;

                        case E_CANTypeInfoFromTLElecGate.AckManualJammedTorqueGateSpeed://Jammed Gate Info
                            CurrentStatus.TLElectricGateStatus.SetManualJammedTorqueGateSpeedAckd = true;

                            break;

                        // This subtype is matched on purpose and changes nothing.
                        case E_CANTypeInfoFromTLElecGate.AckSoftLatchedPositionState://In reality there is no ack, so ignore really.
                            break;

                        case E_CANTypeInfoFromTLElecGate.AckUnJamGateSettings://UnJam Gate
                            CurrentStatus.TLElectricGateStatus.SetUnJamGateSettingsAckd = true;

                            break;

                        case E_CANTypeInfoFromTLElecGate.ReportEncoderAtIndex://Cal Table from the TLEG
                            // A calibration table entry is accepted only while a request is
                            // pending, meaning RequestedCalIndex is between 0 and 16.
                            if (payload.Length == 4)
                            {
                                // The value is stored at the index the gate reports in byte 1,
                                // which may differ from the requested index, as long as it is
                                // between 0 and 16.
                                if (CurrentStatus.TLElectricGateStatus.RequestedCalIndex >= 0 && CurrentStatus.TLElectricGateStatus.RequestedCalIndex <= 16)
                                {
                                    //Just write no matter  what was expected.
                                    if (payload[1] >= 0 && payload[1] <= 16)
                                    {
                                        // The same scaling as the status encoder value: bytes 0x01
                                        // and 0x90 give 400 / 25 = 16.0.
                                        double val = (((payload[2] << 8) + payload[3]) / 25.0);

                                        CurrentStatus.TLElectricGateStatus.EncoderAtPosition[payload[1]].UserValue = val;
                                        // The pending request is cleared by setting
                                        // RequestedCalIndex to -1, so a repeated report is ignored
                                        // until a new index is requested.
                                        CurrentStatus.TLElectricGateStatus.RequestedCalIndex = -1;

                                        _loggingService.SaveStatusLog("TLEG", "Cal Table", payload[1].ToString(), val.ToString());
                                    }
                                }
                            }

                            break;
                        case E_CANTypeInfoFromTLElecGate.AckSetUpDnTrimToZero://Up/Down Trim Count To Zero
                            // The last two acknowledgements complete the setup chain. When all
                            // items are acknowledged, the status handler stops queuing setup
                            // commands.
                            CurrentStatus.TLElectricGateStatus.SetUpDnTrimSwitchCountToZeroAckd = true;

                            break;

                        case E_CANTypeInfoFromTLElecGate.AckResetWarnings://Reset Warnings
                            CurrentStatus.TLElectricGateStatus.SetResetTLEGWarningsAckd = true;

                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // This uses the same logging as the status handler. The exception is swallowed, so
                // a malformed frame does not stop later frames from being handled.
                var desc = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : ReceiveTLElectGateG4VersioInfoMethod [{ex.ToString()}].";
                _loggingService.SaveLogFile(desc, $"{desc} : Exception : {ex.ToString()}.");
            }
        }

        #endregion
    }
}
