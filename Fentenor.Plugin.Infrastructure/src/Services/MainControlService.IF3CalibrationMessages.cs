/*
 * Decodes flow-controller CAN payloads into CurrentStatus.IntelliFlowStatus. The payloads cover
 * dry gate calibration, liquid primary settings, dry gate auto-tune progress and completion, dry
 * gate status and gate settings. The three settings-style handlers switch on data[0] as a sub-id
 * and rebuild multi-byte fields high byte first, scaling some of them by fixed divisors. They then
 * pass the sub-id to the matching request profile on _canMessageService and, if an update profile
 * has been started, disable it as succeeded. No handler touches views directly: each raises flags
 * on CurrentStatus (views needing update, status changes, actions needed). The two auto-tune
 * handlers share CalStep: completion advances the step, so later progress messages fill the next
 * step's slot.
 */
using Unity;
using Prism.Events;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.Units;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class MainControlService : IMainControlService
    {
        #region Methods - Private methods - 


        #region Methods - Private methods - CAN messages
        /// <summary>
        /// Handles one dry gate calibration record, selected by the sub-id in data[0]. Sub-ids with
        /// no matching case are ignored without any effect. Each case reads at most
        /// data[1]..data[4], so the payload must hold at least five bytes.
        /// </summary>
        private void ReceiveIF3DryGateCalibrationInfo(byte[] data)
        {
            // The same byte is used below both as the enum value and as a raw int, either as an
            // array index or as the value handed to MaybeGotoNext.
            switch ((E_CANDryCalibrationInfoFromFlowController)data[0])
            {
                // The twenty opening records share one body; the raw sub-id itself is the table
                // slot, so CalOpening0 fills index 0 of both tables.
                case E_CANDryCalibrationInfoFromFlowController.CalOpening0:
                case E_CANDryCalibrationInfoFromFlowController.CalOpening1:
                case E_CANDryCalibrationInfoFromFlowController.CalOpening2:
                case E_CANDryCalibrationInfoFromFlowController.CalOpening3:
                case E_CANDryCalibrationInfoFromFlowController.CalOpening4:
                case E_CANDryCalibrationInfoFromFlowController.CalOpening5:
                case E_CANDryCalibrationInfoFromFlowController.CalOpening6:
                case E_CANDryCalibrationInfoFromFlowController.CalOpening7:
                case E_CANDryCalibrationInfoFromFlowController.CalOpening8:
                case E_CANDryCalibrationInfoFromFlowController.CalOpening9:
                case E_CANDryCalibrationInfoFromFlowController.CalOpening10:
                case E_CANDryCalibrationInfoFromFlowController.CalOpening11:
                case E_CANDryCalibrationInfoFromFlowController.CalOpening12:
                case E_CANDryCalibrationInfoFromFlowController.CalOpening13:
                case E_CANDryCalibrationInfoFromFlowController.CalOpening14:
                case E_CANDryCalibrationInfoFromFlowController.CalOpening15:
                case E_CANDryCalibrationInfoFromFlowController.CalOpening16:
                case E_CANDryCalibrationInfoFromFlowController.CalOpening17:
                case E_CANDryCalibrationInfoFromFlowController.CalOpening18:
                case E_CANDryCalibrationInfoFromFlowController.CalOpening19:

                    // Two bytes, high byte first, form an unsigned 16-bit encoder count. For
                    // example, data[1]=0x01 and data[2]=0x2C give 256+44=300. The masks keep the
                    // result in 0..65535.
                    CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.EncoderAtPosition[data[0]].Value = ((data[1] << 8) & 0xFF00) | (data[2] & 0xFF);
                    // Position is assigned a plain int, unlike the wrapped .Value of the encoder
                    // table on the line above.
                    CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.Position[data[0]] = ((data[3] << 8) & 0xFF00) | (data[4] & 0xFF); ;
                    // Every opening record asks for the calibration table to be rebuilt, not only
                    // the last one.
                    CurrentStatus.DoActions.IntelliFlowDryGateCalRenewTable.SetActionNeeded();
                    // The raw sub-id is passed on, so the request profile learns which opening
                    // record has just arrived.
                    _canMessageService.FlowControlRequestGateCalibrationInfoProfile.MaybeGotoNext(data[0]);
                    // Only opening records complete the encoder update profile. All the
                    // coefficient records below complete FlowUpdateCalCoefficientsProfile instead.
                    if (_canMessageService.FlowUpdateCalibrationEncoderProfile.Started)
                    {
                        _canMessageService.FlowUpdateCalibrationEncoderProfile.Disable(E_UpdatingStatus.Succeeded);
                        CurrentStatus.ViewsNeedsUpdate.DevicesInitialGateSetup.SetViewNeedsUpdate();
                    }
                    break;
                // Coefficient cases from here on follow the same sequence: decode, report the
                // sub-id to the request profile, then finish the coefficients update if one is
                // running.
                case E_CANDryCalibrationInfoFromFlowController.CalState:
                    // Only data[1] is read; the byte is cast straight to E_IFCalibrationState
                    // without a range check.
                    CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CalState = (E_IFCalibrationState)data[1];
                    _canMessageService.FlowControlRequestGateCalibrationInfoProfile.MaybeGotoNext((int)E_CANDryCalibrationInfoFromFlowController.CalState);
                    if (_canMessageService.FlowUpdateCalCoefficientsProfile.Started)
                    {
                        _canMessageService.FlowUpdateCalCoefficientsProfile.Disable(E_UpdatingStatus.Succeeded);
                        CurrentStatus.ViewsNeedsUpdate.DevicesInitialGateSetup.SetViewNeedsUpdate();
                    }
                    break;
                case E_CANDryCalibrationInfoFromFlowController.OpenCoilIR:
                    // Inductance uses a divisor of 10000 and resistance a divisor of 100, so raw
                    // 300 becomes 0.03 and 3.0 respectively.
                    CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilInductance.Value = (((data[1] << 8) & 0xFF00) | (data[2] & 0xFF)) / 10000.0;
                    CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilResistance.Value = (((data[3] << 8) & 0xFF00) | (data[4] & 0xFF)) / 100.0;
                    _canMessageService.FlowControlRequestGateCalibrationInfoProfile.MaybeGotoNext((int)E_CANDryCalibrationInfoFromFlowController.OpenCoilIR);
                    if (_canMessageService.FlowUpdateCalCoefficientsProfile.Started)
                    {
                        _canMessageService.FlowUpdateCalCoefficientsProfile.Disable(E_UpdatingStatus.Succeeded);
                        CurrentStatus.ViewsNeedsUpdate.DevicesInitialGateSetup.SetViewNeedsUpdate();
                    }
                    break;
                // Same layout and scaling as the open coil record, written to the close coil
                // fields.
                case E_CANDryCalibrationInfoFromFlowController.CloseCoilIR:
                    CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilInductance.Value = (((data[1] << 8) & 0xFF00) | (data[2] & 0xFF)) / 10000.0;
                    CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilResistance.Value = (((data[3] << 8) & 0xFF00) | (data[4] & 0xFF)) / 100.0;
                    _canMessageService.FlowControlRequestGateCalibrationInfoProfile.MaybeGotoNext((int)E_CANDryCalibrationInfoFromFlowController.CloseCoilIR);
                    if (_canMessageService.FlowUpdateCalCoefficientsProfile.Started)
                    {
                        _canMessageService.FlowUpdateCalCoefficientsProfile.Disable(E_UpdatingStatus.Succeeded);
                        CurrentStatus.ViewsNeedsUpdate.DevicesInitialGateSetup.SetViewNeedsUpdate();
                    }
                    break;
                // Maximum comes from data[1..2] and minimum from data[3..4], both divided by 10.
                // For example, raw 125 becomes 12.5.
                case E_CANDryCalibrationInfoFromFlowController.OpenCoilCurrent:
                    CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilMaximumCurrent.Value = (((data[1] << 8) & 0xFF00) | (data[2] & 0xFF)) / 10.0;
                    CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilMinimumCurrent.Value = (((data[3] << 8) & 0xFF00) | (data[4] & 0xFF)) / 10.0;
                    _canMessageService.FlowControlRequestGateCalibrationInfoProfile.MaybeGotoNext((int)E_CANDryCalibrationInfoFromFlowController.OpenCoilCurrent);
                    if (_canMessageService.FlowUpdateCalCoefficientsProfile.Started)
                    {
                        _canMessageService.FlowUpdateCalCoefficientsProfile.Disable(E_UpdatingStatus.Succeeded);
                        CurrentStatus.ViewsNeedsUpdate.DevicesInitialGateSetup.SetViewNeedsUpdate();
                    }
                    break;
                case E_CANDryCalibrationInfoFromFlowController.CloseCoilCurrent:
                    CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilMaximumCurrent.Value = (((data[1] << 8) & 0xFF00) | (data[2] & 0xFF)) / 10.0;
                    CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilMinimumCurrent.Value = (((data[3] << 8) & 0xFF00) | (data[4] & 0xFF)) / 10.0;
                    _canMessageService.FlowControlRequestGateCalibrationInfoProfile.MaybeGotoNext((int)E_CANDryCalibrationInfoFromFlowController.CloseCoilCurrent);
                    if (_canMessageService.FlowUpdateCalCoefficientsProfile.Started)
                    {
                        _canMessageService.FlowUpdateCalCoefficientsProfile.Disable(E_UpdatingStatus.Succeeded);
                        CurrentStatus.ViewsNeedsUpdate.DevicesInitialGateSetup.SetViewNeedsUpdate();
                    }
                    break;
                case E_CANDryCalibrationInfoFromFlowController.OpenCoilDelayLimit:
                    // The delay counter is a single unscaled byte, so the 16-bit rate limit starts
                    // one byte earlier than in the other records, at data[2..3].
                    CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilDelayCounter.Value = data[1];
                    CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilRateLimit.Value = ((data[2] << 8) & 0xFF00) | (data[3] & 0xFF);
                    _canMessageService.FlowControlRequestGateCalibrationInfoProfile.MaybeGotoNext((int)E_CANDryCalibrationInfoFromFlowController.OpenCoilDelayLimit);
                    if (_canMessageService.FlowUpdateCalCoefficientsProfile.Started)
                    {
                        _canMessageService.FlowUpdateCalCoefficientsProfile.Disable(E_UpdatingStatus.Succeeded);
                        CurrentStatus.ViewsNeedsUpdate.DevicesInitialGateSetup.SetViewNeedsUpdate();
                    }
                    break;
                case E_CANDryCalibrationInfoFromFlowController.CloseCoilDelayLimit:
                    CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilDelayCounter.Value = data[1];
                    CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilRateLimit.Value = ((data[2] << 8) & 0xFF00) | (data[3] & 0xFF);
                    _canMessageService.FlowControlRequestGateCalibrationInfoProfile.MaybeGotoNext((int)E_CANDryCalibrationInfoFromFlowController.CloseCoilDelayLimit);
                    if (_canMessageService.FlowUpdateCalCoefficientsProfile.Started)
                    {
                        _canMessageService.FlowUpdateCalCoefficientsProfile.Disable(E_UpdatingStatus.Succeeded);
                        CurrentStatus.ViewsNeedsUpdate.DevicesInitialGateSetup.SetViewNeedsUpdate();
                    }
                    break;
                // The six opening-coil bandwidth and gain records share one body. The table index
                // is the sub-id's offset from GATE_CLOSED_OPENING_COIL_BANDWIDTH_RATE_GAIN, so
                // that first record always lands in slot 0.
                case E_CANDryCalibrationInfoFromFlowController.GATE_CLOSED_OPENING_COIL_BANDWIDTH_RATE_GAIN:
                case E_CANDryCalibrationInfoFromFlowController.OpenValveBandwidthGain1:
                case E_CANDryCalibrationInfoFromFlowController.OpenValveBandwidthGain2:
                case E_CANDryCalibrationInfoFromFlowController.OpenValveBandwidthGain3:
                case E_CANDryCalibrationInfoFromFlowController.OpenValveBandwidthGain4:
                case E_CANDryCalibrationInfoFromFlowController.OpenValveBandwidthGain5:
                    // Both bandwidth and rate gain use a divisor of 100. For example, raw 1500
                    // gives 15.0.
                    CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilBandwidth[data[0] - (int)E_CANDryCalibrationInfoFromFlowController.GATE_CLOSED_OPENING_COIL_BANDWIDTH_RATE_GAIN].Value = (((data[1] << 8) & 0xFF00) | (data[2] & 0xFF)) / 100.0;
                    CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilRateGain[data[0] - (int)E_CANDryCalibrationInfoFromFlowController.GATE_CLOSED_OPENING_COIL_BANDWIDTH_RATE_GAIN].Value = (((data[3] << 8) & 0xFF00) | (data[4] & 0xFF)) / 100.0;
                    _canMessageService.FlowControlRequestGateCalibrationInfoProfile.MaybeGotoNext(data[0]);
                    if (_canMessageService.FlowUpdateCalCoefficientsProfile.Started)
                    {
                        _canMessageService.FlowUpdateCalCoefficientsProfile.Disable(E_UpdatingStatus.Succeeded);
                        CurrentStatus.ViewsNeedsUpdate.DevicesInitialGateSetup.SetViewNeedsUpdate();
                    }
                    break;
                // Mirror of the opening-coil group, indexed from
                // GATE_CLOSED_CLOSING_COIL_BANDWIDTH_RATE_GAIN into the closing-coil tables.
                case E_CANDryCalibrationInfoFromFlowController.GATE_CLOSED_CLOSING_COIL_BANDWIDTH_RATE_GAIN:
                case E_CANDryCalibrationInfoFromFlowController.CloseValveBandwidthGain1:
                case E_CANDryCalibrationInfoFromFlowController.CloseValveBandwidthGain2:
                case E_CANDryCalibrationInfoFromFlowController.CloseValveBandwidthGain3:
                case E_CANDryCalibrationInfoFromFlowController.CloseValveBandwidthGain4:
                case E_CANDryCalibrationInfoFromFlowController.CloseValveBandwidthGain5:
                    CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilBandwidth[data[0] - (int)E_CANDryCalibrationInfoFromFlowController.GATE_CLOSED_CLOSING_COIL_BANDWIDTH_RATE_GAIN].Value = (((data[1] << 8) & 0xFF00) | (data[2] & 0xFF)) / 100.0;
                    CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilRateGain[data[0] - (int)E_CANDryCalibrationInfoFromFlowController.GATE_CLOSED_CLOSING_COIL_BANDWIDTH_RATE_GAIN].Value = (((data[3] << 8) & 0xFF00) | (data[4] & 0xFF)) / 100.0;
                    _canMessageService.FlowControlRequestGateCalibrationInfoProfile.MaybeGotoNext(data[0]);
                    if (_canMessageService.FlowUpdateCalCoefficientsProfile.Started)
                    {
                        _canMessageService.FlowUpdateCalCoefficientsProfile.Disable(E_UpdatingStatus.Succeeded);
                        CurrentStatus.ViewsNeedsUpdate.DevicesInitialGateSetup.SetViewNeedsUpdate();
                    }
                    // The dry gate calibration status change is raised only when the
                    // CloseValveBandwidthGain5 record arrives, not after each individual record.
                    if (data[0] == (int)E_CANDryCalibrationInfoFromFlowController.CloseValveBandwidthGain5)
                    {
                        CurrentStatus.StatusChanges.IntelliFlowDryGateCalInfo.SetStatusChange();
                    }
                    break;

            }
        }

        /// <summary>
        /// Handles one liquid primary settings record selected by data[0]; unmatched sub-ids are
        /// ignored. Unlike the dry gate handlers, each case raises its view flags whether or not an
        /// update profile was running.
        /// </summary>
        private void ReceiveIF3LiquidPrimarySettings(byte[] data)
        {
            switch ((E_CANPrimarySettingsFromFlowController)data[0])
            {
                // IF3 message(I/F -> LCD)
                case E_CANPrimarySettingsFromFlowController.ZCalAndTAD:
                    // Four bytes, high byte first, are added together into a 32-bit count. Because
                    // 0xFF000000 is a uint literal, the first term widens to long, so a high byte
                    // of 0x80 or more stays positive. For example, 00 00 27 10 gives 10000, which
                    // becomes 10.0 before the divide by SLDouble.LiquidVolumeConversionToEnglish.
                    // This case reads data[5], so it needs six bytes.
                    CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.FlowmeterZFactor.Value = (((data[1] << 24) & 0xFF000000) + ((data[2] << 16) & 0xFF0000) + ((data[3] << 8) & 0xFF00) + (data[4] & 0xFF)) / 1000.0 / SLDouble.LiquidVolumeConversionToEnglish;
                    // TAD is the single raw byte in data[5], with no scaling applied.
                    CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.TAD.Value = data[5];
                    _canMessageService.FlowControlRequestPrimaryLiquidSettingsProfile.MaybeGotoNext(data[0]);
                    // The update profile is disabled only when it was started, but the view flags
                    // below are raised either way.
                    if (_canMessageService.FlowUpdatePrimarySettingProfile.Started) _canMessageService.FlowUpdatePrimarySettingProfile.Disable(E_UpdatingStatus.Succeeded);
                    // The Z factor also feeds the calculator view, so that view is flagged along
                    // with the controller view.
                    CurrentStatus.ViewsNeedsUpdate.DevicesLiquidController.SetViewNeedsUpdate();
                    CurrentStatus.ViewsNeedsUpdate.Calculator.SetViewNeedsUpdate();
                    break;
                case E_CANPrimarySettingsFromFlowController.FlowPG:
                    CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.PGTSetting.FlowP.Value = ((data[1] << 8) & 0xFF00) | (data[2] & 0xFF);
                    CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.PGTSetting.FlowG.Value = ((data[3] << 8) & 0xFF00) | (data[4] & 0xFF);
                    _canMessageService.FlowControlRequestPrimaryLiquidSettingsProfile.MaybeGotoNext(data[0]);
                    if (_canMessageService.FlowUpdatePrimarySettingProfile.Started) _canMessageService.FlowUpdatePrimarySettingProfile.Disable(E_UpdatingStatus.Succeeded);
                    CurrentStatus.ViewsNeedsUpdate.DevicesLiquidController.SetViewNeedsUpdate();
                    break;
                case E_CANPrimarySettingsFromFlowController.FlowTAndDevices:
                    // FlowT uses a divisor of 10000. For example, raw 2500 gives 0.25.
                    CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.PGTSetting.FlowT.Value = (((data[1] << 8) & 0xFF00) | (data[2] & 0xFF)) / 10000.0;
                    // Any nonzero byte counts as true. This setting also affects the accessories
                    // view, so that view is flagged too.
                    CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.UseIntelliFlowPressureTransducer = data[3] > 0;
                    _canMessageService.FlowControlRequestPrimaryLiquidSettingsProfile.MaybeGotoNext(data[0]);
                    if (_canMessageService.FlowUpdatePrimarySettingProfile.Started) _canMessageService.FlowUpdatePrimarySettingProfile.Disable(E_UpdatingStatus.Succeeded);
                    CurrentStatus.ViewsNeedsUpdate.DevicesLiquidController.SetViewNeedsUpdate();
                    CurrentStatus.ViewsNeedsUpdate.DevicesLiquidAccessories.SetViewNeedsUpdate();
                    break;
                case E_CANPrimarySettingsFromFlowController.PositionPG:
                    CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.PGTSetting.PositionP.Value = ((data[1] << 8) & 0xFF00) | (data[2] & 0xFF);
                    CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.PGTSetting.PositionG.Value = ((data[3] << 8) & 0xFF00) | (data[4] & 0xFF);
                    _canMessageService.FlowControlRequestPrimaryLiquidSettingsProfile.MaybeGotoNext(data[0]);
                    if (_canMessageService.FlowUpdatePrimarySettingProfile.Started) _canMessageService.FlowUpdatePrimarySettingProfile.Disable(E_UpdatingStatus.Succeeded);
                    CurrentStatus.ViewsNeedsUpdate.DevicesLiquidController.SetViewNeedsUpdate();
                    break;
                case E_CANPrimarySettingsFromFlowController.PositionT:
                    // The raw count is mapped linearly onto 0..90, so raw 3000 gives 90 and raw
                    // 1500 gives 45. The result is written to UserValue, not Value.
                    CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.PGTSetting.PositionT.UserValue = (((data[1] << 8) & 0xFF00) | (data[2] & 0xFF)) / 3000.0 * 90;
                    _canMessageService.FlowControlRequestPrimaryLiquidSettingsProfile.MaybeGotoNext(data[0]);
                    if (_canMessageService.FlowUpdatePrimarySettingProfile.Started) _canMessageService.FlowUpdatePrimarySettingProfile.Disable(E_UpdatingStatus.Succeeded);
                    CurrentStatus.ViewsNeedsUpdate.DevicesLiquidController.SetViewNeedsUpdate();
                    break;
                // These encoder limits are stored in PrimaryLiquidStatus rather than
                // PrimaryLiquidSettings. This is the only case that raises a status change and
                // flags the diagnostics view.
                case E_CANPrimarySettingsFromFlowController.CloseOpenEncoder:
                    CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.ClosedEncoder.Value = ((data[1] << 8) & 0xFF00) | (data[2] & 0xFF);
                    CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.OpenEncoder.Value = ((data[3] << 8) & 0xFF00) | (data[4] & 0xFF);
                    _canMessageService.FlowControlRequestPrimaryLiquidSettingsProfile.MaybeGotoNext(data[0]);
                    if (_canMessageService.FlowUpdatePrimarySettingProfile.Started) _canMessageService.FlowUpdatePrimarySettingProfile.Disable(E_UpdatingStatus.Succeeded);
                    CurrentStatus.StatusChanges.IntelliFlowPrimaryLiquidSettings.SetStatusChange();
                    CurrentStatus.ViewsNeedsUpdate.DiagnosticsFlowController.SetViewNeedsUpdate();
                    CurrentStatus.ViewsNeedsUpdate.DevicesLiquidController.SetViewNeedsUpdate();
                    break;

            }
        }

        /// <summary>
        /// Records auto-tune progress from data[1] into the TuneProgressList slot of the current
        /// CalStep: full open is 0, half open 1, closed 2 and over closed 3.
        /// </summary>
        private void ReceiveIF3DryGateAutoTuneProgress(byte[] data)
        {
            // The slot comes from local state, not from the message. Outside the four tuning
            // steps, for example at NA, nothing is stored, but the view is still flagged.
            switch (CurrentStatus.IntelliFlowStatus.CalStep)
            {
                case E_IFCalStep.FULL_OPEN_TUNING:
                    CurrentStatus.IntelliFlowStatus.TuneProgressList[0] = data[1];
                    break;
                case E_IFCalStep.HALF_OPEN_TUNING:
                    CurrentStatus.IntelliFlowStatus.TuneProgressList[1] = data[1];
                    break;
                case E_IFCalStep.CLOSED_TUNING:
                    CurrentStatus.IntelliFlowStatus.TuneProgressList[2] = data[1];
                    break;
                case E_IFCalStep.OVER_CLOSED_TUNING:
                    CurrentStatus.IntelliFlowStatus.TuneProgressList[3] = data[1];
                    break;
            }
            CurrentStatus.ViewsNeedsUpdate.DevicesInitialGateSetup.SetViewNeedsUpdate();
        }

        /// <summary>
        /// Finishes the current auto-tune step. data[2] equal to 1 means success, and data[3] holds
        /// an error code stored as received.
        /// </summary>
        private void ReceiveIF3DryGateAutoTuneComplete(byte[] data)
        {
            // The view flag is raised first and without condition, so even a completion arriving
            // outside a tuning step refreshes the setup view.
            CurrentStatus.ViewsNeedsUpdate.DevicesInitialGateSetup.SetViewNeedsUpdate();
            switch (CurrentStatus.IntelliFlowStatus.CalStep)
            {
                case E_IFCalStep.FULL_OPEN_TUNING:
                    // Only a successful result moves CalStep on to the next step. After a failure
                    // the step stays where it was, and the calibration state change is not raised.
                    if (data[2] == 1)
                    {
                        CurrentStatus.IntelliFlowStatus.CalStep = E_IFCalStep.HALF_OPEN_TUNING;
                        CurrentStatus.StatusChanges.IntelliFlowCalibrationState.SetStatusChange();
                    }
                    
                    // The slot is forced to 100 whatever the outcome, so the progress display
                    // always shows a completed step.
                    CurrentStatus.IntelliFlowStatus.TuneProgressList[0] = 100;
                    CurrentStatus.IntelliFlowStatus.TuneSuccessList[0] = data[2] == 1;
                    CurrentStatus.IntelliFlowStatus.TuneErrorList[0] = data[3];
                    break;
                case E_IFCalStep.HALF_OPEN_TUNING:
                    if (data[2] == 1)
                    {
                        CurrentStatus.IntelliFlowStatus.CalStep = E_IFCalStep.CLOSED_TUNING;
                        CurrentStatus.StatusChanges.IntelliFlowCalibrationState.SetStatusChange();
                    }
                    
                    CurrentStatus.IntelliFlowStatus.TuneProgressList[1] = 100;
                    CurrentStatus.IntelliFlowStatus.TuneSuccessList[1] = data[2] == 1;
                    CurrentStatus.IntelliFlowStatus.TuneErrorList[1] = data[3];
                    break;
                case E_IFCalStep.CLOSED_TUNING:
                    if (data[2] == 1)
                    {
                        CurrentStatus.IntelliFlowStatus.CalStep = E_IFCalStep.OVER_CLOSED_TUNING;
                        CurrentStatus.StatusChanges.IntelliFlowCalibrationState.SetStatusChange();
                    }
                    
                    CurrentStatus.IntelliFlowStatus.TuneProgressList[2] = 100;
                    CurrentStatus.IntelliFlowStatus.TuneSuccessList[2] = data[2] == 1;
                    CurrentStatus.IntelliFlowStatus.TuneErrorList[2] = data[3];
                    break;
                // The last step ends calibration whatever the success byte says: dry calibration
                // mode is cleared and CalStep returns to NA.
                case E_IFCalStep.OVER_CLOSED_TUNING:
                    //end tuning
                    CurrentStatus.IntelliFlowStatus.DryCalMode = false;
                    CurrentStatus.IntelliFlowStatus.CalStep = E_IFCalStep.NA;
                    CurrentStatus.StatusChanges.IntelliFlowCalibrationState.SetStatusChange();
                    
                    CurrentStatus.IntelliFlowStatus.TuneProgressList[3] = 100;
                    CurrentStatus.IntelliFlowStatus.TuneSuccessList[3] = data[2] == 1;
                    CurrentStatus.IntelliFlowStatus.TuneErrorList[3] = data[3];

                    // After the final step, a flow-controller reset is requested as an action; it
                    // is not sent from here.
                    CurrentStatus.DoActions.CAN_IntelliFlowReset.SetActionNeeded();
                    break;
            }
        }

        /// <summary>
        /// Unpacks a dry gate status frame into a fresh DryGateStatus and hands it to the status
        /// change. The frame has no sub-id: data[0..1] hold the gate level, and data[2] and data[3]
        /// are bit fields.
        /// </summary>
        private void ReceiveIF3DryStatus(byte[] data)
        {
            DryGateStatus gatestatus;

            // A new object is built on every call, so each status change carries a complete
            // snapshot and nothing left over from earlier frames.
            gatestatus = new DryGateStatus();
            // Gate level is 16 bits, high byte first, with no scaling applied.
            gatestatus.CurrentGateLevel = ((data[0] << 8) & 0xFF00) | (data[1] & 0xFF);

            // Bit 0 of data[2] gives the switch state: 1 means Open and 0 means Close.
            if ((data[2] & 0x01) > 0) gatestatus.GateSwitchState = E_OpenClose.Open; else gatestatus.GateSwitchState = E_OpenClose.Close;
            // Bits 1-2 of data[2] form a two-bit state. Only the three listed enum values are
            // copied; any other value leaves GateStatus at the new object's default. For example,
            // data[2]=0x0B gives (0x0B>>1)&3 = 1.
            switch ((E_GateOpenState)(data[2] >> 1 & 0x3))
            {
                case E_GateOpenState.Open:
                    gatestatus.GateStatus = E_GateOpenState.Open;
                    break;
                case E_GateOpenState.Closed:
                    gatestatus.GateStatus = E_GateOpenState.Closed;
                    break;
                case E_GateOpenState.AUTORUN:
                    gatestatus.GateStatus = E_GateOpenState.AUTORUN;
                    break;
            }
            // Bits 3, 4 and 5 of data[2] are cast as raw 0/1 values to E_OnOff for the arm,
            // security and trigger switches.
            gatestatus.ArmSwitchState = (E_OnOff)(data[2] >> 3 & 0x01);
            gatestatus.SecuritySwitchState = (E_OnOff)(data[2] >> 4 & 0x01);
            gatestatus.TriggerSwitchState = (E_OnOff)(data[2] >> 5 & 0x01);
            // In data[3], bits 0-2 give pump, open and close, bits 3-4 give the level change and
            // encoder flags, and bits 5-6 give the operational state.
            gatestatus.PumpStatus = (E_OnOff)(data[3] & 0x01);
            gatestatus.OpenStatus = (E_OnOff)(data[3] >> 1 & 0x01);
            gatestatus.CloseStatus = (E_OnOff)(data[3] >> 2 & 0x01);
            gatestatus.GateLevelChange = (data[3] >> 3 & 0x01) > 0;
            gatestatus.GateEncoderOperative = (data[3] >> 4 & 0x01) > 0;
            // The two-bit value is cast directly, without the filtering that GateStatus gets.
            gatestatus.GateOperationalState = (E_GateOperationalState)(data[3] >> 5 & 0x3);
            CurrentStatus.StatusChanges.IntelliFlowDryGateStatus.SetStatusChange(gatestatus);
        }

        /// <summary>
        /// Handles one gate settings record selected by data[0]; unmatched sub-ids are ignored.
        /// GateTimeouts reads data[5], so that record needs six bytes.
        /// </summary>
        private void ReceiveIF3DryGateSettings(byte[] data)
        {
            switch ((E_CANGateSettingsFromFlowController)data[0])
            {
                // Bytes 1 to 5 are each cast straight to their enum. The gate type then decides
                // the encoder settings limit.
                case E_CANGateSettingsFromFlowController.EncoderAndDevices:
                    CurrentStatus.IntelliFlowStatus.GateSettings.EncoderType = (E_GateEncoderType)data[1];
                    CurrentStatus.IntelliFlowStatus.GateSettings.GateClosedPosition = (E_GateClosedPosition)data[2];
                    CurrentStatus.IntelliFlowStatus.GateSettings.ReverseEncoder = (E_GateReverseEncoder)data[3];
                    CurrentStatus.IntelliFlowStatus.GateSettings.DryGateDevices = (E_DryGateDevices)data[4];
                    CurrentStatus.IntelliFlowStatus.GateSettings.GateType = (E_GateType)data[5];
                    // Only these five gate types set GateMaxEncoderSettings, to 14, 18, 19, 1 and
                    // 1. Any other type keeps whatever value was stored before.
                    switch (CurrentStatus.IntelliFlowStatus.GateSettings.GateType)
                    {
                        case E_GateType.FBK240:
                            CurrentStatus.IntelliFlowStatus.GateSettings.GateMaxEncoderSettings = 14;
                            break;
                        case E_GateType.D2212Plus:
                            CurrentStatus.IntelliFlowStatus.GateSettings.GateMaxEncoderSettings = 18;
                            break;
                        case E_GateType.Cirrus:
                            CurrentStatus.IntelliFlowStatus.GateSettings.GateMaxEncoderSettings = 19;
                            break;
                        case E_GateType.FentenorFlatGate:
                            CurrentStatus.IntelliFlowStatus.GateSettings.GateMaxEncoderSettings = 1;
                            break;
                        case E_GateType.JacobsenUSA:
                            CurrentStatus.IntelliFlowStatus.GateSettings.GateMaxEncoderSettings = 1;
                            break;
                    }
                    // A change of encoder or gate type asks for the calibration table to be
                    // rebuilt, as the opening calibration records do.
                    CurrentStatus.DoActions.IntelliFlowDryGateCalRenewTable.SetActionNeeded();
                    _canMessageService.FlowControlRequestGateSettingsProfile.MaybeGotoNext(data[0]);
                    if (_canMessageService.FlowUpdateGateSettingProfile.Started)
                    {
                        _canMessageService.FlowUpdateGateSettingProfile.Disable(E_UpdatingStatus.Succeeded);
                        CurrentStatus.ViewsNeedsUpdate.DevicesInitialGateSetup.SetViewNeedsUpdate();
                    }
                    break;
                // Both values are unsigned 16-bit, high byte first, unscaled.
                case E_CANGateSettingsFromFlowController.SoftAndLatched:
                    CurrentStatus.IntelliFlowStatus.GateSettings.SoftEncoder.Value = ((data[1] << 8) & 0xFF00) | (data[2] & 0xFF);
                    CurrentStatus.IntelliFlowStatus.GateSettings.LatchedEncoder.Value = ((data[3] << 8) & 0xFF00) | (data[4] & 0xFF);
                    _canMessageService.FlowControlRequestGateSettingsProfile.MaybeGotoNext(data[0]);
                    if (_canMessageService.FlowUpdateGateSettingProfile.Started)
                    {
                        _canMessageService.FlowUpdateGateSettingProfile.Disable(E_UpdatingStatus.Succeeded);
                        CurrentStatus.ViewsNeedsUpdate.DevicesInitialGateSetup.SetViewNeedsUpdate();
                    }
                    break;
                case E_CANGateSettingsFromFlowController.GateOperatingLimits:
                    // These limits are built as uint, with the 0xFFu mask keeping the expression
                    // unsigned; the range is 0..65535.
                    CurrentStatus.IntelliFlowStatus.GateSettings.GateMaxOpLevel_thirtysecond = (((uint)data[1] << 8) & 0xFF00) | (data[2] & 0xFFu);
                    CurrentStatus.IntelliFlowStatus.GateSettings.GateMinOpLevel_thirtysecond = (((uint)data[3] << 8) & 0xFF00) | (data[4] & 0xFFu);
                    _canMessageService.FlowControlRequestGateSettingsProfile.MaybeGotoNext(data[0]);
                    if (_canMessageService.FlowUpdateGateSettingProfile.Started)
                    {
                        _canMessageService.FlowUpdateGateSettingProfile.Disable(E_UpdatingStatus.Succeeded);
                        CurrentStatus.ViewsNeedsUpdate.DevicesInitialGateSetup.SetViewNeedsUpdate();
                    }
                    break;
                // The physical maximum is completed by its own update profile,
                // FlowUpdateGateSettingsMaxPhysicalProfile, not by the general gate settings
                // profile.
                case E_CANGateSettingsFromFlowController.GatePhysicalMax:
                    CurrentStatus.IntelliFlowStatus.GateSettings.GateMaxPhysicalLevel_thirtysecond = (((uint)data[1] << 8) & 0xFF00) | (data[2] & 0xFFu);
                    _canMessageService.FlowControlRequestGateSettingsProfile.MaybeGotoNext(data[0]);
                    if (_canMessageService.FlowUpdateGateSettingsMaxPhysicalProfile.Started)
                    {
                        _canMessageService.FlowUpdateGateSettingsMaxPhysicalProfile.Disable(E_UpdatingStatus.Succeeded);
                        CurrentStatus.ViewsNeedsUpdate.DevicesInitialGateSetup.SetViewNeedsUpdate();
                    }
                    break;
                // Each timeout is a single byte scaled down. Open, close, over-close and open
                // duration are divided by 100, so 250 gives 2.5, while max auto runtime is divided
                // by 10, so 250 gives 25.0.
                case E_CANGateSettingsFromFlowController.GateTimeouts:
                    CurrentStatus.IntelliFlowStatus.GateSettings.GateTimeoutOpen.Value = data[1] / 100.0;
                    CurrentStatus.IntelliFlowStatus.GateSettings.GateTimeoutClose.Value = data[2] / 100.0;
                    CurrentStatus.IntelliFlowStatus.GateSettings.GateTimeoutOverClose.Value = data[3] / 100.0;
                    CurrentStatus.IntelliFlowStatus.GateSettings.GateMaxAutoRuntime.Value = data[4] / 10.0;
                    CurrentStatus.IntelliFlowStatus.GateSettings.GateOpenTimeDuration.Value = data[5] / 100.0;
                    _canMessageService.FlowControlRequestGateSettingsProfile.MaybeGotoNext(data[0]);
                    // Unlike the other gate settings cases, this one raises a status change every
                    // time, and it flags the setup view even when no update profile was running.
                    CurrentStatus.StatusChanges.IntelliFlowDryGateSettings.SetStatusChange();
                    if (_canMessageService.FlowUpdateGateSettingProfile.Started) _canMessageService.FlowUpdateGateSettingProfile.Disable(E_UpdatingStatus.Succeeded);
                    // A received nonzero max auto runtime triggers a resend of the timeouts, built
                    // from the values just decoded.
                    if (CurrentStatus.IntelliFlowStatus.GateSettings.GateMaxAutoRuntime.Value != 0)
                    {
                        // The list order must match the five received fields: open, close,
                        // over-close, max auto runtime, open duration.
                        List<double> list = new List<double>();
                        list.Add(CurrentStatus.IntelliFlowStatus.GateSettings.GateTimeoutOpen.Value);
                        list.Add(CurrentStatus.IntelliFlowStatus.GateSettings.GateTimeoutClose.Value);
                        list.Add(CurrentStatus.IntelliFlowStatus.GateSettings.GateTimeoutOverClose.Value);
                        list.Add(0);//MaxAutoRuntime is excluded from sending Gate Timeouts CAN messages it. 
                        list.Add(CurrentStatus.IntelliFlowStatus.GateSettings.GateOpenTimeDuration.Value);
                        // The list is handed over as the action payload; the send happens wherever
                        // that action is consumed.
                        CurrentStatus.DoActions.CAN_FlowControlSendNewGateTimeouts.SetActionNeeded(list);
                    }
                    
                    CurrentStatus.ViewsNeedsUpdate.DevicesInitialGateSetup.SetViewNeedsUpdate();
                    break;
            }
        }
        #endregion
        #endregion

    }
}
